/*
 * Models a bell as a single resistor in the shared circuit: it rings while current reaches a set
 * level and burns out, dropping its cell from the circuit, once current passes a higher limit.
 * InitCircuit runs first, building nodes, the cell, name, menu and the labObj data slots that
 * Start then reads back. After each circuit solve, AfterCircuitUpdate applies the ring and burnout
 * thresholds and publishes readings to LabProgram.BLs, while FixedUpdate animates the hammer from
 * the ring flag. The property panel and WriteBLToObj feed edited values back into the cell.
 */
using Lab.Electrics.Kernel;
using UnityEngine.Networking;
using UnityEngine;
using System;
using Object = UnityEngine.Object;
using Valve.VR;
using LabExperiment;
using logU = UnityEngine.Debug;

public class _ShuChu_ZhiLiuDianLing_S : ElectricsDevice
{
    /// <summary>
    /// Resistance in the cell; rated_current is the ring threshold and over_current the burnout
    /// limit, both compared against the absolute cell current.
    /// </summary>
    private float resistance;
    private float rated_current;
    private float over_current;

    private bool isBurnout = false; //是否已烧坏
    private bool isRing = false;    //是否报警
    /// <summary>
    /// Enabled only while ringing, so enabling the component is what makes the sound play.
    /// </summary>
    private AudioSource audioSrc;

    /// <summary>
    /// Hammer model found by child path in InitCircuit; FixedUpdate reads it every step, so that
    /// child must exist.
    /// </summary>
    private Transform tfTieChui;
    ElecPropertyItemInputFloat itemI = null;

    protected override void InitCircuit()
    {
        //初始化的数值
        labObj.floatDates.Add(resistance);
        // Slots are appended in the order resistance, rated, over, show flag; Start and
        // AfterCircuitUpdate use these fixed indices, so the order must not change. On a fresh
        // instance the fields still hold 0 here.
        labObj.floatDates.Add(rated_current);
        labObj.floatDates.Add(over_current);
        labObj.boolDates.Add(isShowParam);

        audioSrc = GetComponent<AudioSource>();
        tfTieChui = this.transform.Find("模型/铃铛/锤");

        //- 01. 初始化节点，默认两个节点
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        //- 02. 初始化链接点的导线 - 一般是一根
        cells = new CircuitCell[1];
        // One resistive cell joins the two nodes; its resistance is still the default here and
        // Start overwrites it from the stored slot.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);

        //- 03. 将改变的线添加到曾经存在的线
        RunElectrics.Circuit.AddCell(cells);

        //实例的名称
        if (!Lab3D.isLoading)
        {
            int tmpa = 0;
            // Suffix starts at ObjNameNO - 1 and grows on each clash; setting i to -1 restarts the
            // scan after the loop increment, so the new name is checked against every object
            // again. Example: ObjNameNO 3 with names ending 2 and 3 taken ends with suffix 4.
            labObj.showName = "直流电铃" + (Lab3D.ObjNameNO - 1 + tmpa);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj != Lab3D.labObjs[i] && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    tmpa++;
                    labObj.showName = "直流电铃" + (Lab3D.ObjNameNO - 1 + tmpa);
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();

        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.strMenu[0] = "[FC89001]";
        labObj.labMenu.strMenu[1] = "[FC89002]";
        labObj.labMenu.strMenu[2] = "[FC89005]";

        labObj.labMenu.iMenuState = new int[3];
        // All three entries start in state 2; AfterCircuitUpdate later switches entry 1 between 2
        // and 0 by burnout state.
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.iMenuState[2] = 2;
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 3;
        labObj.labMenu.isShowing = false;

        //属性框
        labObj.settingDialogName = "[DLG3D89007]";
    }
    public override void Start()
    {
        LabProgram.BL oBl;

        base.Start();

        //读取保存的数值
        resistance = labObj.floatDates[0];
        rated_current = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];

        // Both r and value carry the resistance; every place that changes resistance sets both.
        cells[0].r = resistance;
        cells[0].value = resistance;

        SetParamText();
        SetShowParam(isShowParam);

        //0
        oBl = new LabProgram.BL();

        oBl.name = labObj.showName + "-电阻" + "-阻值";
        oBl.strNote = "V";
        oBl.strType = "";
        // Only this entry has an empty strType, which is what lets WriteBLToObj accept it; the
        // other three are typed "float" and are outputs only.
        oBl.strValue = oBl.strInitValue = resistance.ToString();

        LabProgram.BLs.Add(oBl);

        //1
        oBl = new LabProgram.BL();

        oBl.name = labObj.showName + "-导线" + "-电流大小";
        oBl.strNote = "米";
        oBl.strType = "float";
        oBl.strValue = oBl.strInitValue = cells[0].i.ToString();

        LabProgram.BLs.Add(oBl);

        //2
        oBl = new LabProgram.BL();

        oBl.name = labObj.showName + "-导线" + "-电压";
        oBl.strNote = "V";
        oBl.strType = "float";
        oBl.strValue = oBl.strInitValue = cells[0].u.ToString();

        LabProgram.BLs.Add(oBl);

        //3
        oBl = new LabProgram.BL();

        oBl.name = labObj.showName + "-导线" + "-功率";
        oBl.strNote = "W";
        oBl.strType = "float";
        // Power is i squared times R, e.g. 0.5 A through 10 gives 2.5.
        oBl.strValue = oBl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();

        LabProgram.BLs.Add(oBl);
    }
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Typed entries are readings published by this device and are never written back.
            if (LabProgram.BLs[i].strType == "float")
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Contains("-"))
            {
                // Entries are matched by the text before the first '-' equalling this object's
                // name, so other devices' variables are ignored.
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("-")) == labObj.showName)
                {
                    if (LabProgram.BLs[i].name.EndsWith("-电阻" + "-阻值"))
                    {
                        // float.Parse throws if the text is not a number; the first matching entry
                        // ends the search.
                        resistance = float.Parse(LabProgram.BLs[i].strValue);
                        cells[0].r = resistance;
                        cells[0].value = resistance;

                        break;
                    }
                }
            }
        }
        // Set even when nothing matched, so the circuit is re-solved after every call.
        RunElectrics.Circuit.hasChanged = true;
    }

    protected virtual void FixedUpdate()
    {
        Vector3 euler = tfTieChui.localEulerAngles;
        if (isRing)
        {
            // While ringing, each physics step flips the hammer between rest and a small tilt,
            // giving a vibration at the fixed-step rate.
            if (euler.z == 0)
            {
                tfTieChui.localEulerAngles = new Vector3(euler.x, euler.y, -1.8922f);
            }
            else
            {
                tfTieChui.localEulerAngles = new Vector3(euler.x, euler.y, 0);
            }
        }
        else
        {
            tfTieChui.localEulerAngles = new Vector3(euler.x, euler.y, 0);
        }
    }
    protected override void AfterCircuitUpdate()
    {
        // Copies current values back into the slots read by Start, keeping the saved data in step
        // with edits.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = rated_current;
        labObj.floatDates[2] = over_current;
        labObj.boolDates[0] = isShowParam;

        //若发生烧毁情况
        if (isBurnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;

            //若电流超过标定电流，则发生烧毁
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                isRing = false;
                audioSrc.enabled = false;

                //断电
                RunElectrics.Circuit.RemoveCell(cells);

                SetMsgText("[FC890011]");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
            else
            {
                SetShowMsg(false);
                SetTextColor(Color.white);
            }

            // Ringing uses >= to start and < to stop at the same threshold. With rated 0.2 and
            // over 0.5, 0.3 A rings, 0.1 A stops it and 0.6 A burns out. The !isBurnout guard
            // keeps a bell that just burned out in this call from ringing.
            if (isRing)
            {
                if (Mathf.Abs(cells[0].i) < rated_current)
                {
                    isRing = false;
                    audioSrc.enabled = false;
                }
            }
            else if (!isBurnout && Mathf.Abs(cells[0].i) >= rated_current)
            {
                isRing = true;
                audioSrc.enabled = true;
            }
        }

        SetParamText();
        SetShowParam(isShowParam);

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].name.Contains("-"))
            {
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("-")) == labObj.showName)
                {
                    //-00. 更新数据 - 阻值
                    if (LabProgram.BLs[i].name.EndsWith("-电阻" + "-阻值"))
                    {
                        LabProgram.BLs[i].strValue = resistance.ToString();
                        continue;
                    }
                    //-01. 更新数据 - 电流大小
                    if (LabProgram.BLs[i].name.EndsWith("-导线" + "-电流大小"))
                    {
                        // Readings are published as absolute values, so current direction is not
                        // visible to programs.
                        LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
                        continue;
                    }
                    //-02. 更新数据 - 电压
                    if (LabProgram.BLs[i].name.EndsWith("-导线" + "-电压"))
                    {
                        LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
                        continue;
                    }
                    //-03. 更新数据 - 功率
                    if (LabProgram.BLs[i].name.EndsWith("-导线" + "-功率"))
                    {
                        LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
                        continue;
                    }
                }
            }
        }
    }

    void XiuFu()
    {
        //修复烧坏状态
        isBurnout = false;

        // Message is hidden but the text colour set on burnout is not reset here; the next
        // AfterCircuitUpdate sets it white if current is under the limit.
        SetShowMsg(false);

        //重新连通电路
        RunElectrics.Circuit.AddCell(cells);
    }
    protected override void SetParamText()
    {
        string strParam = "";

        // The bracketed tokens are passed through unchanged to the base SetParamText.
        strParam += "[FC8900002]" + resistance.ToString() + "[DLG3D89021]"; //阻值
        strParam += "\n" + "[FC8900004]: " + rated_current.ToString() + "[DLG3D89018]"; //- 满偏电流

        strParam += "\n" + "[FC8900010]: " + over_current.ToString() + "[DLG3D89018]"; //- 最大电流

        SetParamText(strParam);
    }
    protected override void SetPropertyPanel()
    {
        // Items are added in the order name, resistance, rated current, max current, show flag;
        // ApplyPropertyPanel reads them back by position, so both methods must change together.
        Lab3D.propertySets.Clear();

        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet oPropItem;

        //00. 名称
        oPropItem = new PropertySet();

        oPropItem.strName = "[FC8900006]";
        oPropItem.strType = enumAttribute.strString;//string
        oPropItem.strProperty = labObj.showName;
        oPropItem.isNameOrder = true;
        oPropItem.isStrCannotEmpty = true;
        oPropItem.strPlaceholder = "";
        oPropItem.strEnd = "";

        Lab3D.propertySets.Add(oPropItem);

        //01. 阻值
        oPropItem = new PropertySet();

        oPropItem.strName = "[FC8900002]";
        oPropItem.strType = enumAttribute.strFloat;  //float
        oPropItem.fProperty = resistance;
        // All three numeric fields are bounded to [0, float.MaxValue], inclusive at both ends.
        oPropItem.dmin = 0;
        oPropItem.dmax = float.MaxValue;
        oPropItem.isdMinMax = true;
        oPropItem.isdminInclude = true;
        oPropItem.isdmaxInclude = true;
        oPropItem.isStrCannotEmpty = true;
        oPropItem.strPlaceholder = "";
        oPropItem.strEnd = "[DLG3D89021]"; //Ω

        Lab3D.propertySets.Add(oPropItem);

        //02. 满偏电流
        oPropItem = new PropertySet();

        oPropItem.strName = "[FC8900004]";
        oPropItem.strType = enumAttribute.strFloat;  //float
        oPropItem.fProperty = rated_current;
        oPropItem.dmin = 0;
        oPropItem.dmax = float.MaxValue;
        oPropItem.isdMinMax = true;
        oPropItem.isdminInclude = true;
        oPropItem.isdmaxInclude = true;
        oPropItem.isStrCannotEmpty = true;
        oPropItem.strPlaceholder = "";
        oPropItem.strEnd = "[DLG3D89018]";

        Lab3D.propertySets.Add(oPropItem);

        //03. 最大电流
        oPropItem = new PropertySet();

        oPropItem.strName = "[FC8900010]";
        oPropItem.strType = enumAttribute.strFloat;  //float
        oPropItem.fProperty = over_current;
        oPropItem.dmin = 0;
        oPropItem.dmax = float.MaxValue;
        oPropItem.isdMinMax = true;
        oPropItem.isdminInclude = true;
        oPropItem.isdmaxInclude = true;
        oPropItem.isStrCannotEmpty = true;
        oPropItem.strPlaceholder = "";
        oPropItem.strEnd = "[DLG3D89018]";

        Lab3D.propertySets.Add(oPropItem);

        //04. 显示参数
        oPropItem = new PropertySet();

        oPropItem.strName = "[Io89017]";
        oPropItem.strType = enumAttribute.strBool;  //bool
        oPropItem.bProperty = isShowParam;

        Lab3D.propertySets.Add(oPropItem);

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
    }
    protected override void ApplyPropertyPanel()
    {
        //- 重建数据
        int i = 0;

        // The index advances once per item in the panel's build order.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        {
            //阻值
            resistance = Lab3D.propertySets[i++].fProperty;
            cells[0].r = resistance;
            cells[0].value = resistance;
            // Only a resistance change needs a new solve; the new thresholds take effect at the
            // next AfterCircuitUpdate.
            RunElectrics.Circuit.hasChanged = true;
            //满偏电流
            rated_current = Lab3D.propertySets[i++].fProperty;
            //最大电流
            over_current = Lab3D.propertySets[i++].fProperty;
        }
        isShowParam = Lab3D.propertySets[i++].bProperty;

        SetParamText();
        SetShowParam(isShowParam);
    }

}
