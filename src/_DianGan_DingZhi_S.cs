/*
 * Models an inductor part for the circuit simulation. InitCircuit builds one L-type cell between
 * two new nodes, adds it to the shared circuit, gives the part a unique display name and sets up
 * its menu. Start restores saved values from labObj's float and bool lists and publishes three
 * named entries to LabProgram.BLs: inductance, current and voltage. After each circuit update, the
 * part writes its state back to those lists and refreshes the entries, and WriteBLToObj reads an
 * edited inductance back in. The property panel and ApplyPropertyPanel pass the name, inductance
 * and display flag through Lab3D.propertySets by position.
 */
using Lab.Electrics;
using Lab.Electrics.Kernel;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class _DianGan_DingZhi_S : ElectricsDevice
{
    
    bool isBreak = false;
    float resistance = 0.00000001f;            //内阻
    float henry = 1;                   //亨亨
    float over_i;            //初始电流

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        #region CellInit
        //面板等赋值
        labObj.floatDates.Add(henry);
        // Together with the henry Add above, these set the slot layout: floatDates 0 = henry, 1 =
        // resistance, 2 = over_i, and boolDates 0 = isShowParam. Start and AfterCircuitUpdate use
        // the same indices, so reorder all three places together.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_i);
        labObj.boolDates.Add(isShowParam);

        //单元初始化
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // The cell's value carries the inductance and r the internal resistance; Start,
        // WriteBLToObj and ApplyPropertyPanel later update cells[0] in place.
        cells[0] = new CircuitCell(nodes[0], nodes[1],
           CircuitCellType.L, resistance, henry);

        //串接
        RunElectrics.Circuit.AddCell(cells);
        SetParamText();

        if (!(Lab3D.isLoading))
        {
            // Example: with ObjNameNO = 3 the first try is "电感2"; if another object already uses
            // it, index becomes 1 and the name becomes "电感3".
            int index = 0;
            labObj.showName = "电感" + (Lab3D.ObjNameNO - 1 + index);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (!ReferenceEquals(Lab3D.labObjs[i], labObj) && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    index++;
                    labObj.showName = "电感" + (Lab3D.ObjNameNO - 1 + index);
                    // Setting i to -1 restarts the scan from 0 after the loop increment, so each
                    // new candidate is checked against every object again.
                    i = -1;
                }
            }
        }

        //器件面板初始化
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0);
        // iCount sizes both the strMenu and iMenuState arrays, and entries 0 and 1 are filled
        // below.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[labObj.labMenu.iCount];
        labObj.labMenu.iMenuState = new int[labObj.labMenu.iCount];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "仿真参数";
        labObj.labMenu.iMenuState[0] = (int)MenuState.输入;
        labObj.labMenu.strMenu[1] = "可动PropertyPanel";
        labObj.labMenu.iMenuState[1] = (int)MenuState.输入;
        labObj.settingDialogName = "AddPackage";
        #endregion
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();
        // These reads follow the Add order in InitCircuit.
        henry = labObj.floatDates[0];
        resistance = labObj.floatDates[1];
        over_i = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        // The restored resistance is overwritten with the fixed 1e-8, so only henry, over_i and
        // the display flag come from saved data.
        resistance = 0.00000001f;
        cells[0].r = resistance;
        cells[0].value = henry;
        SetParamText();
        SetShowParam(isShowParam);
        #region 程式化代码
        //以下面板BL类型
        LabProgram.BL bL = new LabProgram.BL();
        {
            // Each entry name is showName plus a five-character suffix; WriteBLToObj and
            // AfterCircuitUpdate find entries by that exact shape.
            bL.name = labObj.showName + "电感器电感";
            bL.strInitValue = henry.ToString();
            bL.strType = string.Empty;
            bL.strValue = henry.ToString();
            bL.strNote = "电感器上的电流";
            LabProgram.BLs.Add(bL);
        }

        bL = new LabProgram.BL();
        {
            bL.name = labObj.showName + "电感器电流";
            // The current and voltage entries take cells[0] values at start time;
            // AfterCircuitUpdate refreshes them after each update.
            bL.strInitValue = cells[0].i.ToString();
            bL.strType = "resistance:F_18E";
            bL.strValue = resistance.ToString();
            bL.strNote = "电感器上的电流";
            LabProgram.BLs.Add(bL);
        }

        bL = new LabProgram.BL();
        {
            bL.name = labObj.showName + "电感器电压";
            bL.strInitValue = cells[0].u.ToString();
            bL.strType = "resistance:F_18E";
            bL.strValue = resistance.ToString();
            bL.strNote = "电感器上的电流";
            LabProgram.BLs.Add(bL);
        }
        #endregion
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!(LabProgram.BLs[i].name.Contains("电"))) continue;
            // An entry belongs to this part only when its name is showName followed by a
            // five-character suffix.
            if (!(LabProgram.BLs[i].name.StartsWith(labObj.showName) && LabProgram.BLs[i].name.Length == labObj.showName.Length + 5))
            {
                continue;
            }
            if (!(LabProgram.BLs[i].name.EndsWith("电感器电感")))
            {
                continue;
            }
            // float.Parse throws on non-numeric text. A negative value is clamped to 0, and only
            // the first matching entry is applied before returning.
            henry = float.Parse(LabProgram.BLs[i].strValue);
            if (henry < 0)
            {
                henry = 0;
            }
            cells[0].value = henry;
            // Flagging the circuit as changed makes the new inductance take effect in the shared
            // circuit.
            RunElectrics.Circuit.hasChanged = true;
            return;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = henry;
        labObj.floatDates[1] = resistance;
        labObj.floatDates[2] = over_i;
        labObj.boolDates[0] = isShowParam;
        SetParamText();
        SetShowParam(isShowParam);
        // The inductance entry gets henry, and the current and voltage entries get the cell's
        // latest i and u.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!(LabProgram.BLs[i].name.Contains("电"))) continue;
            if (!(LabProgram.BLs[i].name.StartsWith(labObj.showName) && LabProgram.BLs[i].name.Length == labObj.showName.Length + 5))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith("电感器电感"))
            {
                LabProgram.BLs[i].strValue = henry.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith("电感器电流"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith("电感器电压"))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
                continue;
            }
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // With henry = 1, the label reads "L:1H".
        string strParam = "L:" + henry.ToString() + "H";
        SetParamText(strParam);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void XiuFu()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        // The list is rebuilt in a fixed order of name, inductance and display flag.
        // ApplyPropertyPanel reads it back by index, so both must change together.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 130);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet propertySet = new PropertySet();
        propertySet.strName = "显示名称";
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3D.strPropertyDefaultType_Input_String;
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "L:";
        propertySet.strEnd = "F";
        propertySet.strType = Lab3D.strPropertyDefaultType_Float;
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = henry;
        propertySet.isStrCannotEmpty = true;
        // Inductance is limited to the range 0 to float.MaxValue, both ends inclusive.
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "是否显示参数";
        propertySet.strType = Lab3D.strPropertyDefaultType_Boolean;
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        // The index advances once per read, in the same order SetPropertyPanel added the entries.
        int i = 0;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        henry = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;
        // The guard skips the cell update when no cell was created.
        if (cells.Length > 0)
        {
            cells[0].value = henry;

        }

        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
