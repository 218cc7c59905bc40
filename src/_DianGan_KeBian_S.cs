/*
 * Models an adjustable inductor as one inductive circuit cell between two nodes, whose inductance
 * is henry_min + (henry_max - henry_min) * percent. InitCircuit builds the cell and appends the
 * settings to labObj's float and bool lists. Start reads them back by fixed index, so both must
 * keep the same order: min, max, percent, resistance, over_i, then the show flag. After each
 * circuit update, percent is taken from labObj.fSwitch1, the core model is moved, the cell value
 * is refreshed, and the settings and three program variables are written back. The property panel
 * lists five settings that ApplyPropertyPanel reads back by position.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Lab.Electrics.Kernel;

public class _DianGan_KeBian_S : ElectricsDevice
{
    bool isBreak = false;

    public GameObject gmeTieXin;

    float resistance;
    float henry_min, henry_max;
    /// <summary>
    /// Core position as a fraction; the property panel shows it times 100 and limits that to
    /// 0..100.
    /// </summary>
    float percent;

    float over_i;

    protected override void InitCircuit()
    {
        // Appended in this order; Start reads and AfterCircuitUpdate writes indices 0 to 4, so
        // this order fixes what each slot means.
        labObj.floatDates.Add(henry_min);
        labObj.floatDates.Add(henry_max);
        labObj.floatDates.Add(percent);
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_i);

        labObj.boolDates.Add(isShowParam);

        nodes = new Lab.Electrics.Kernel.CircuitNode[2];
        nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
        nodes[1] = new Lab.Electrics.Kernel.CircuitNode();

        cells = new Lab.Electrics.Kernel.CircuitCell[1];
        // The cell gets the current resistance and the interpolated inductance; e.g. min 0.1 H,
        // max 0.5 H and percent 0.25 give 0.1 + 0.4 * 0.25 = 0.2 H.
        cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.L, resistance, henry_min + (henry_max - henry_min) * percent);
        RunElectrics.Circuit.AddCell(cells);

        SetParamText();

        if (!Lab3D.isLoading)
        {
            // A display name is built from Lab3D.ObjNameNO - 1 plus a counter. Each clash with
            // another object's name raises the counter, and i = -1 restarts the scan at index 0,
            // so the loop ends only once the name differs from every other object's.
            int obnum = 0;
            labObj.showName = "符号" + (Lab3D.ObjNameNO - 1 + obnum);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] != labObj)
                {
                    if (labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        obnum++;
                        labObj.showName = "符号" + (Lab3D.ObjNameNO - 1 + obnum);
                        i = -1;
                    }
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // iCount and the lengths of both arrays must agree.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "设为断开状态";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "设为闭合状态";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "cddszdp";

        // Seeds fSwitch1 with percent, since AfterCircuitUpdate takes percent back from fSwitch1.
        labObj.fSwitch1 = percent;
    }

    /// <summary>
    ///
    ///         用于编程变量的操作
    /// 
    /// </summary>
    public override void Start()
    {
        base.Start();

        // Restores the settings from the same indices InitCircuit appended them at.
        henry_min = labObj.floatDates[0];
        henry_max = labObj.floatDates[1];
        percent = labObj.floatDates[2];
        resistance = labObj.floatDates[3];
        over_i = labObj.floatDates[4];

        isShowParam = labObj.boolDates[0];

        // The restored resistance is replaced by a fixed 1e-08 for the cell, so a stored value
        // does not reach the circuit; AfterCircuitUpdate later writes this value back to slot 3.
        resistance = 1e-08f;
        cells[0].r = resistance;
        cells[0].value = henry_min + (henry_max - henry_min) * percent;

        SetParamText();
        SetShowParam(isShowParam);

        labObj.fSwitch1 = percent;

        {
            //写入模拟变量
            LabProgram.BL a = new LabProgram.BL();
            // Registers three program variables named after the current display name with suffixes
            // .now, .i and .u. AfterCircuitUpdate finds them again by that prefix, so variables
            // registered under an earlier name no longer match after a rename.
            a.name = labObj.showName + ".now";
            a.strType = "L";
            a.strNote = "电路->当前电感，H";
            a.strInitValue = cells[0].value.ToString();
            a.strValue = a.strInitValue.ToString();
            LabProgram.BLs.Add(a);

            a = new LabProgram.BL();
            a.name = labObj.showName + ".i";
            a.strType = "L";
            a.strNote = "电路->当前电流，A";
            a.strInitValue = cells[0].i.ToString();
            a.strValue = cells[0].i.ToString();
            LabProgram.BLs.Add(a);

            a = new LabProgram.BL();
            a.name = labObj.showName + ".u";
            a.strType = "L";
            a.strNote = "电路->电压差，V";
            a.strInitValue = cells[0].u.ToString();
            a.strValue = cells[0].u.ToString();
            LabProgram.BLs.Add(a);
        }
    }

    protected override void AfterCircuitUpdate()
    {
        // fSwitch1 is read on every update, so any change made to it is picked up here.
        percent = labObj.fSwitch1;

        // Moves the core model down as percent rises: y is 0.05 at 0, 0.0405 at 0.5 and 0.031 at
        // 1.
        gmeTieXin.transform.localPosition = new Vector3(0, 0.05f - 0.019f * (percent), 0);

        cells[0].value = henry_min + (henry_max - henry_min) * percent;

        // Writes the live values back into the same slots so the stored data matches the device.
        labObj.floatDates[0] = henry_min;
        labObj.floatDates[1] = henry_max;
        labObj.floatDates[2] = percent;
        labObj.floatDates[3] = resistance;
        labObj.floatDates[4] = over_i;

        labObj.boolDates[0] = isShowParam;

        SetParamText();

        SetShowParam(isShowParam);

        for (int j = 0; j < LabProgram.BLs.Count; j++)
        {
            //实验室变量名
            if (!LabProgram.BLs[j].name.Contains(".")) continue;
            // Only variables whose text before the first dot equals this device's name are
            // updated; e.g. for name L1, "L1.i" matches but "L12.i" does not.
            if (LabProgram.BLs[j].name.Substring(0, LabProgram.BLs[j].name.IndexOf('.')) != labObj.showName) continue;

            // The suffix is tested as .now, then .i, then .u; a variable with none of these
            // suffixes is left unchanged.
            if (LabProgram.BLs[j].name.EndsWith(".now"))
            {
                float ii = henry_min + (henry_max - henry_min) * percent;
                LabProgram.BLs[j].strValue = ii.ToString();
            }
            else if (LabProgram.BLs[j].name.EndsWith(".i"))
            {
                LabProgram.BLs[j].strValue = cells[0].i.ToString();
            }
            else if (LabProgram.BLs[j].name.EndsWith(".u"))
            {
                LabProgram.BLs[j].strValue = cells[0].u.ToString();
            }
        }
    }

    protected override void SetParamText()
    {
        // Shows the current inductance in scientific notation with three decimals; e.g. 0.2 H
        // gives "l=2.000E-001 H".
        float hh = henry_min + (henry_max - henry_min) * percent;
        string img = "";
        img =
            "l=" + hh.ToString("E3") + " H";
        SetParamText(img);
    }

    void XiuFu()
    {

    }

    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

        {
            // The entries are added in the order name, min, max, position, show flag.
            // ApplyPropertyPanel reads them back by that index, so adding or moving one means
            // changing both methods.
            PropertySet propertySet = new PropertySet();

            propertySet.strName = "名称";

            propertySet.strEnd = string.Empty;

            propertySet.strType = Lab3D.strPropertyDefaultType_Input_String;
            propertySet.strPlaceholder = string.Empty;
            propertySet.strProperty = labObj.showName;

            propertySet.isStrCannotEmpty = true;

            propertySet.isNameOrder = true;

            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();

            propertySet.strName = "最小电感";

            propertySet.strEnd = "H";

            propertySet.strType = Lab3D.strPropertyDefaultType_Float;
            propertySet.strPlaceholder = string.Empty;
            propertySet.fProperty = henry_min;

            propertySet.isStrCannotEmpty = true;

            propertySet.isdMinMax = true;
            propertySet.dmin = 0;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;

            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();

            propertySet.strName = "最大电感";

            propertySet.strEnd = "H";

            propertySet.strType = Lab3D.strPropertyDefaultType_Float;
            propertySet.strPlaceholder = string.Empty;
            propertySet.fProperty = henry_max;

            propertySet.isStrCannotEmpty = true;

            propertySet.isdMinMax = true;
            propertySet.dmin = 0;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;

            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();

            propertySet.strName = "铁心位置";

            propertySet.strEnd = "%";

            propertySet.strType = Lab3D.strPropertyDefaultType_Float;

            propertySet.strPlaceholder = string.Empty;

            // Shown as a percentage, e.g. a fraction of 0.25 appears as 25.
            propertySet.fProperty = percent * 100;

            propertySet.isdMinMax = true;
            propertySet.dmin = 0;
            propertySet.isdminInclude = true;
            propertySet.dmax = 100;
            propertySet.isdmaxInclude = true;

            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();

            propertySet.strName = "显示参数";

            propertySet.strType = Lab3D.strPropertyDefaultType_Boolean;

            propertySet.bProperty = isShowParam;

            Lab3D.propertySets.Add(propertySet);
        }
    }

    protected override void ApplyPropertyPanel()
    {
        int index = 0;
        labObj.showName = Lab3D.propertySets[index++].strProperty;
        henry_min = Lab3D.propertySets[index++].fProperty;
        henry_max = Lab3D.propertySets[index++].fProperty;
        // Converts the panel percentage back to a fraction, e.g. 25 becomes 0.25.
        percent = Lab3D.propertySets[index++].fProperty * 0.01f;
        isShowParam = Lab3D.propertySets[index++].bProperty;

        // Swaps reversed bounds so the interpolation runs from the smaller value to the larger;
        // e.g. min 0.5 and max 0.1 become 0.1 and 0.5.
        if (henry_min > henry_max)
        {
            float temp = henry_max;
            henry_max = henry_min;
            henry_min = temp;
        }

        // Keeps fSwitch1 in step; without this, the next AfterCircuitUpdate would restore the old
        // position from it.
        labObj.fSwitch1 = percent;
        gmeTieXin.transform.localPosition = new Vector3(0, 0.05f - 0.019f * (percent), 0);

        if (cells.Length > 0)
        {
            cells[0].value = henry_min + (henry_max - henry_min) * percent;
        }

        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
