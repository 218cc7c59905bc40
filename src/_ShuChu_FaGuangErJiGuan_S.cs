/*
 * Models a light-emitting part as one resistive cell between two nodes. FixedUpdate sets that
 * cell's resistance from the voltage across it and from a type tag that InitCircuit takes from the
 * scene object's name. After each circuit update, AfterCircuitUpdate reads the cell's current. Too
 * much current in either direction removes the cell and latches a broken state. Enough negative
 * current switches on both lights and an emission colour chosen by the tag. InitCircuit must run
 * first, because the other methods index cells[0] and labObj.labMenu, and XiuFu is what clears the
 * broken state.
 */
using System.Runtime.CompilerServices;
using Lab.Electrics.Kernel;
using UnityEngine;

public class _ShuChu_FaGuangErJiGuan_S : ElectricsDevice
{
    public GameObject gmeSphere;

    public Light lightDot;

    public Light lightMain;

    private string strType;

    private bool isBreakdown;

    private float breakdown_current;

    private float breakdown_back_V;

    private float resistance;

    private float QiLiangDianliu;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // If the name matches none of the three checks, strType keeps its prior value, which is
        // null on a first call, so it matches no tag below.
        if (labObj.gmeObj.name.Contains("LED回路接物"))
        {
            strType = "LED回路接物";
        }
        else if (labObj.gmeObj.name.Contains("LED回路线索"))
        {
            strType = "LED回路线索";
        }
        else if (!labObj.gmeObj.name.Contains("接线柱台灯"))
        {
            strType = string.Empty;
        }
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // Built with the current resistance field; FixedUpdate overwrites r and value on the next
        // physics step.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, resistance, resistance);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
        SetParamText();
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // AfterCircuitUpdate later switches entry 0's state between 0 and 2 to follow the
        // breakdown flag.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "LED回路线索";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "拆卸";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = string.Empty;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();
        SetParamText();
        SetShowParam(isShowParam);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FixedUpdate()
    {
        // The sign is flipped, so a negative cell voltage counts as forward. For example, u = -3
        // with tag "LED回路接物" gives fVoltage 3 and 220 ohms.
        float fVoltage = -cells[0].u;
        float fOldResistance = resistance;
        if (fVoltage >= 0f)
        {
            if (strType == "LED回路连接")
            {
                resistance = 170f;
            }
            else if (strType == "LED回路接物")
            {
                resistance = 220f;
            }
            else if (strType == "LED回路线索")
            {
                resistance = 310f;
            }
            else if (strType == string.Empty)
            {
                resistance = 300f;
            }
        }
        else if (fVoltage < breakdown_back_V)
        {
            resistance = 300f;
            SetMsgText("电路已恢复正常");
            SetTextColor(Color.yellow);
            SetShowMsg(true);
        }
        else
        {
            resistance = 300000f;
            SetShowMsg(false);
        }
        cells[0].r = resistance;
        cells[0].value = resistance;
        // The shared change flag is raised only when the value actually moved, so a steady state
        // leaves it alone.
        if (resistance != fOldResistance)
        {
            ElectricsCommon.hasChanged = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // Once broken, every later call only keeps the lights off and returns until XiuFu resets
        // the flag.
        if (isBreakdown)
        {
            if (lightDot != null)
            {
                lightDot.enabled = false;
            }
            if (lightMain != null)
            {
                lightMain.enabled = false;
            }
            labObj.labMenu.iMenuState[0] = 2;
            return;
        }
        labObj.labMenu.iMenuState[0] = 0;
        // This is checked on the magnitude, so reverse current can break the part too.
        if (Mathf.Abs(cells[0].i) > breakdown_current)
        {
            isBreakdown = true;
            RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
            SetMsgText("发光二极管已击穿");
            SetTextColor(Color.yellow);
            SetShowMsg(true);
        }
        // The !isBreakdown test stops lighting in the same call that just latched the breakdown.
        if (-cells[0].i > QiLiangDianliu && !isBreakdown)
        {
            if (strType != string.Empty)
            {
                // Brightness is linear in current: 0.02 A gives intensity 2. The "LED回路接物" tag
                // then emits green 2/3, about 0.67.
                float fIntensity = Mathf.Abs(cells[0].i) * 100f;
                lightDot.enabled = true;
                lightMain.enabled = true;
                lightDot.intensity = fIntensity;
                lightMain.intensity = fIntensity;
                if (strType == "LED回路连接")
                {
                    gmeSphere.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(fIntensity * 1.5f / 3f, 0f, 0f));
                }
                else if (strType == "LED回路接物")
                {
                    gmeSphere.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0f, fIntensity / 3f, 0f));
                }
                else if (strType == "LED回路线索")
                {
                    gmeSphere.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0f, 0f, fIntensity * 1.5f / 3f));
                }
            }
            SetTextColor(Color.white);
            SetShowMsg(false);
        }
        else if (strType != string.Empty)
        {
            lightDot.enabled = false;
            lightMain.enabled = false;
            lightDot.intensity = 0f;
            lightMain.intensity = 0f;
            gmeSphere.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        string strParamText = string.Empty;
        if (strType == "LED回路连接")
        {
            strParamText = "SetParamText:已连接LED回路";
            strParamText += "\r\n\r\n长按灯泡接线柱，\r\n即可拆LED回路线索";
        }
        else if (strType == "LED回路接物")
        {
            strParamText = "SetParamText:线索限流0.25安";
            strParamText += "\r\n一节干电池，\r\n将电池靠近LED回路接物，\r\n即可连接LED回路线索。";
        }
        else if (strType == "LED回路线索")
        {
            strParamText = "SetParamText:LED回路线索";
            strParamText += "\r\n\r\n长按LED回路线索，\r\n即可拆卸LED回路线索";
        }
        else
        {
            strParamText = "SetParamText:请连接LED回路";
            strParamText += "\r\n\r\n双击灯泡接线柱，\r\n再使灯泡靠近底座接线柱，\r\n即可连接LED回路。";
        }
        strParamText += "\r\n\r\n\r\n有一盏LED台灯，长按台灯电源线，\r\n使台灯接物，\r\n将台灯靠近“接线柱台灯”，\r\n即可连接台灯。\r\n\r\n双击台灯接线柱，\r\n即可拆卸台灯。";
        SetParamText(strParamText);
    }

    /// <summary>
    /// Undoes a breakdown by putting back the cell removed in AfterCircuitUpdate, at 20000 ohms
    /// until FixedUpdate recomputes the resistance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
        isBreakdown = false;
        SetShowMsg(false);
        resistance = 20000f;
        cells[0].r = resistance;
        cells[0].value = resistance;
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }
}
