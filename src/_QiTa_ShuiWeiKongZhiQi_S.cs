/*
 * A resistor whose circuit cell is connected only while a water plane sits at or above a height
 * threshold. InitCircuit appends the persisted values and builds the single cell, and Start then
 * reads them back by position and publishes four program variables. These are resistance, current,
 * voltage and power, each named after the object. AfterCircuitUpdate reads the plane height,
 * connects or removes the cell, and refreshes those variables. WriteBLToObj is the reverse path,
 * pulling an edited resistance back into the cell, while the property panel methods edit name,
 * resistance and display flag.
 */
using Lab.Electrics.Kernel;
using UnityEngine;
using System;
using JLSGUbWRWlHBPFk832;
using System.Runtime.CompilerServices;

public class _QiTa_ShuiWeiKongZhiQi_S : ElectricsDevice
{
    private float resistance;
    /// <summary>
    /// posY mirrors the water plane's local Y and is compared with posOn to decide whether the
    /// resistor is in the circuit.
    /// </summary>
    private float posY, posMixY, posMaxY, posOn;
    public GameObject gmeWaterPlane;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // The order of these Adds fixes the indices: floatDates[0] is resistance, floatDates[1] is
        // posY and boolDates[0] is isShowParam, which Start and AfterCircuitUpdate read and write
        // by position.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(posY);
        labObj.boolDates.Add(isShowParam);
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // One resistor-type cell between the two nodes, with resistance as its value.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0.0F, resistance);
        RunElectrics.Circuit.AddCell(cells[0]);
        SetParamText();
        // The name is only generated for new objects; loaded objects keep their stored showName.
        if (!Lab3D.isLoading)
        {
            int iNameN = 0;
            // The name is a fixed prefix plus ObjNameNO-1 plus a counter, e.g. ObjNameNO 5 gives
            // prefix+4, and a clash bumps the counter to give prefix+5.
            labObj.showName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27384) + (Lab3D.ObjNameNO-1 + iNameN);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj) continue;
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    iNameN++;
                    labObj.showName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27384) + (Lab3D.ObjNameNO-1 + iNameN);
                    // Resetting i to -1 restarts the scan, so each new candidate is checked
                    // against every object again.
                    i = -1;
                }
            }
        }
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // iCount must match the length of strMenu and iMenuState.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9942);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10032);
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20434);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        LabProgram.BL bl;

        base.Start();
        // These indices match the Add order in InitCircuit; on a load they hold the stored values.
        resistance = labObj.floatDates[0];
        posY = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];
        cells[0].r = resistance;
        cells[0].value = resistance;
        // Only Y is restored; X and Z of the plane are kept.
        gmeWaterPlane.transform.localPosition = new Vector3(gmeWaterPlane.transform.localPosition.x, posY, gmeWaterPlane.transform.localPosition.z);
        SetParamText();
        SetShowParam(isShowParam);

        bl = new LabProgram.BL();
        // Variable names are showName plus a suffix, which is how WriteBLToObj and
        // AfterCircuitUpdate find this object's entries.
        bl.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20564);
        bl.strType = string.Empty;
        bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20842);
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20586);
        // The current, voltage and power entries share this type string, which WriteBLToObj skips,
        // so only resistance can be written back.
        bl.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
        bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20594);
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20602);
        bl.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
        bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20610);
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20618);
        bl.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
        bl.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20626);
        // Power is i²·R, e.g. i = 0.5 and R = 4 gives 1.
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        // A variable matches when the text before the first separator equals showName and the name
        // ends with the resistance suffix; only the first match is applied.
        for (int j = 0; j < LabProgram.BLs.Count; j++)
        {
            if (LabProgram.BLs[j].strType == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210)) continue;
            if (!LabProgram.BLs[j].name.Contains(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) continue;
            if (LabProgram.BLs[j].name.Substring(0, LabProgram.BLs[j].name.IndexOf(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) != labObj.showName) continue;
            if (LabProgram.BLs[j].name.EndsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20564)))
            {
                // float.Parse throws if strValue is not a number in the current culture.
                resistance = float.Parse(LabProgram.BLs[j].strValue);
                cells[0].r = resistance;
                cells[0].value = resistance;
                // Setting hasChanged makes the circuit recompute with the new resistance.
                RunElectrics.Circuit.hasChanged = true;
                return;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // The plane can be moved elsewhere, so its height is read back and persisted each update.
        posY = gmeWaterPlane.transform.localPosition.y;
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = posY;
        labObj.boolDates[0] = isShowParam;
        // This is the switch behaviour: the cell is added at or above posOn and removed below it,
        // on every update.
        if (posY >= posOn)
        {
            RunElectrics.Circuit.AddCell(cells);
        }
        else
        {
            RunElectrics.Circuit.RemoveCell(cells);
        }
        SetParamText();
        SetShowParam(isShowParam);
        // Current, voltage and power are published as absolute values, so the direction of current
        // is not shown.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) != labObj.showName) continue;
            if (LabProgram.BLs[i].name.EndsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20564)))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20586)))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20602)))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20618)))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // The label is a prefix, the resistance, then a unit suffix.
        string strParamText = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27398) + resistance.ToString() + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20920);
        SetParamText(strParamText);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        // Entries are added as name, resistance, then show flag; ApplyPropertyPanel reads them
        // back by that index order.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 130);
        Lab3D.isPropertySetsFormHasBLButton = true;
        PropertySet ps_obj_name = new PropertySet();
        ps_obj_name.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20696);
        ps_obj_name.strEnd = string.Empty;
        ps_obj_name.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7264);
        ps_obj_name.strPlaceholder = string.Empty;
        ps_obj_name.strProperty = labObj.showName;
        ps_obj_name.isStrCannotEmpty = true;
        ps_obj_name.isNameOrder = true;
        Lab3D.propertySets.Add(ps_obj_name);
        PropertySet ps_Res = new PropertySet();
        ps_Res.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20906);
        ps_Res.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20710);
        ps_Res.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
        ps_Res.strPlaceholder = string.Empty;
        ps_Res.fProperty = resistance;
        ps_Res.isStrCannotEmpty = true;
        // Resistance is limited to the inclusive range 0 to float.MaxValue.
        ps_Res.isdMinMax = true;
        ps_Res.dmin = 0;
        ps_Res.isdminInclude = true;
        ps_Res.dmax = float.MaxValue;
        ps_Res.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps_Res);
        PropertySet ps_Param = new PropertySet();
        ps_Param.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20754);
        ps_Param.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7320);
        ps_Param.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps_Param);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        // idx walks the entries in the order SetPropertyPanel added them, so adding or reordering
        // an entry needs both methods changed.
        int idx = 0;
        labObj.showName = Lab3D.propertySets[idx++].strProperty;
        resistance = Lab3D.propertySets[idx++].fProperty;
        isShowParam = Lab3D.propertySets[idx++].bProperty;
        SetParamText();
        SetShowParam(isShowParam);
        // The guard keeps this from touching a cell when none has been created.
        if (cells.Length > 0)
        {
            cells[0].r = resistance;
            cells[0].value = resistance;
        }
    }
}
