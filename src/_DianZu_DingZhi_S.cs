/*
 * Models a fixed resistor in the circuit lab as one R cell between two nodes, with a current limit
 * past which it burns out and leaves the circuit. InitCircuit records the parameters in labObj's
 * float and bool lists, picks a unique display name and builds the context menu. Start reads those
 * lists back by the same indices and registers five named program variables. AfterCircuitUpdate
 * runs the burnout check after each solve, saves state back to the lists and refreshes the
 * variables. WriteBLToObj and ApplyPropertyPanel push edited values into the cell.
 */
using UnityEngine;
using Lab.Electrics;
using Lab.Electrics.Kernel;

public class _DianZu_DingZhi_S : ElectricsDevice
{
    /// <summary>
    /// Ohms; also written into the cell's r and value.
    /// </summary>
    private float resistance = 0.0001f;
    /// <summary>
    /// Current limit in amperes; compared against the absolute cell current, so the sign of the
    /// current does not matter.
    /// </summary>
    private float over_i = 2f;
    /// <summary>
    /// True once the cell has been removed from the circuit for exceeding over_i.
    /// </summary>
    private bool burnout = false;

    protected override void InitCircuit()
    {
        // Slot order matters: float 0 is resistance, float 1 is over_i, bool 0 is isShowParam,
        // bool 1 is burnout. Start and AfterCircuitUpdate use the same indices.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_i);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(burnout);

        nodes = new CircuitNode[2]; 
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, resistance);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
        SetParamText();

        // While loading, the saved name is kept and no new one is chosen.
        if (!Lab3D.isLoading)
        {
            // Starts from ObjNameNO - 1 and raises the suffix until no other object shares the
            // name. For example, with ObjNameNO 5 it tries "DianZu4"; if that name is taken it
            // tries "DianZu5", and so on.
            int num = 0;
            labObj.showName = "DianZu" + (Lab3D.ObjNameNO - 1 + num);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj == Lab3D.labObjs[i])
                {
                    continue;
                }
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    num++;
                    labObj.showName = "DianZu" + (Lab3D.ObjNameNO - 1 + num);
                    // Set to -1 so the loop increment gives 0 and every object is checked again
                    // against the new name.
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // Three entries, each starting with state 2; AfterCircuitUpdate later switches entry 1
        // between 2 and 0 according to burnout.
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "修复设备";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "自查接线";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "考核评价";
        labObj.labMenu.iMenuState[2] = 2;

        labObj.settingDialogName = "SettingDialog4";
    }

    public override void Start()
    {
        base.Start();
        // The stored list values replace the field defaults, so a loaded object keeps its saved
        // resistance, limit and burnout state.
        resistance = labObj.floatDates[0];
        over_i = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];
        burnout = labObj.boolDates[1];
        cells[0].r = resistance;
        cells[0].value = resistance;
        SetParamText();
        SetShowParam(isShowParam);

        // Each variable is named "<showName>.<suffix>". Only ".dianzu" has an empty strType;
        // WriteBLToObj reads back only entries whose type is not "f".
        LabProgram.BL bl = new LabProgram.BL();
        bl.name = labObj.showName + ".dianzu";
        bl.strType = "";
        bl.strNote = "电阻值";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".xuanze_dianliu";
        bl.strType = "f";
        bl.strNote = "选择电流表";
        // Reciprocal of resistance, i.e. conductance; with the default 0.0001 Ω this is 10000.
        bl.strInitValue = (1f / resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".dianliu";
        bl.strType = "f";
        bl.strNote = "电流读数";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".dianyabiao";
        bl.strType = "f";
        bl.strNote = "电压表读数";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".gonglv";
        bl.strType = "f";
        bl.strNote = "功率值";
        // Power from P = I²R; for example, 2 A through 5 Ω gives 20.
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    public void WriteBLToObj(string strSubBL)
    {
        // Finds this object's ".dianzu" variable by checking that the text before the first '.'
        // equals showName. It then parses strValue, clamps negative values to 0, updates the cell,
        // marks the circuit as changed and stops at the first match.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "f")
                continue;
            if (!LabProgram.BLs[i].name.Contains("."))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)
                continue;
            if (LabProgram.BLs[i].name.EndsWith(".dianzu"))
            {
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                if (resistance < 0f)
                    resistance = 0f;
                cells[0].r = resistance;
                cells[0].value = resistance;
                RunElectrics.Circuit.hasChanged = true;
                return;
            }
        }
    }

    protected override void SetParamText()
    {
        string text = "电压值: " + resistance.ToString("f3") + "Ω";
        SetParamText(text);
    }

    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = over_i;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = burnout;

        // While burnt out, the cell stays out of the circuit; only the menu state is updated.
        if (this.burnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;
            // For example, with over_i 2 a current of -2.5 A gives an absolute value of 2.5, which
            // sets burnout. The cell is removed and its current is zeroed, so the readings below
            // show 0.
            if (Mathf.Abs(cells[0].i) > over_i)
            {
                burnout = true;
                RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
                cells[0].i = 0f;
                SetMsgText("电阻短路！");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
        }

        SetParamText();
        SetShowParam(isShowParam);
        // Rewrites all five of this object's variables from the latest solution. Current, voltage
        // and power are stored as absolute values.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("."))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)
                continue;
            if (LabProgram.BLs[i].name.EndsWith(".dianzu"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if(LabProgram.BLs[i].name.EndsWith(".xuanze_dianliu"))
            {
                LabProgram.BLs[i].strValue = (1f / resistance).ToString();
            }
            else if(LabProgram.BLs[i].name.EndsWith(".dianliu"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
            }
            else if(LabProgram.BLs[i].name.EndsWith(".dianyabiao"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
            }
            else if(LabProgram.BLs[i].name.EndsWith(".gonglv"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
            }
        }
    }

    /// <summary>
    /// Clears burnout and puts the same cell back into the circuit, undoing the removal done in
    /// AfterCircuitUpdate.
    /// </summary>
    private void XiuFu()
    {
        burnout = false;
        SetTextColor(Color.white);
        SetShowMsg(false);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }

    protected override void SetPropertyPanel()
    {
        // Builds four entries in a fixed order: name, resistance, max current, show flag.
        // ApplyPropertyPanel reads them back by position, so the two lists must stay in step.
        Lab3D.propertySets.Clear();
        var p = new PropertySet();

        p = new PropertySet();
        p.strType = Lab3D.strPropertyDefaultType_Input_String;
        p.strName = "名称";
        p.strEnd = "";
        p.strPlaceholder = "";
        p.strProperty = labObj.showName;
        p.isStrCannotEmpty = true;
        p.isNameOrder = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = Lab3D.strPropertyDefaultType_Float;
        p.strName = "电阻";
        p.strEnd = "Ω";
        p.strPlaceholder = "";
        p.fProperty = resistance;
        p.isStrCannotEmpty = true;
        // Both numeric fields accept 0 up to float.MaxValue, with both ends included.
        p.isdMinMax = true;
        p.dmin = 0;
        p.dmax = float.MaxValue;
        p.isdminInclude = true;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = Lab3D.strPropertyDefaultType_Float;
        p.strName = "最大电流";
        p.strEnd = "A";
        p.strPlaceholder = "";
        p.fProperty = over_i;
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = 0;
        p.dmax = float.MaxValue;
        p.isdminInclude = true;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = Lab3D.strPropertyDefaultType_Boolean;
        p.strName = "显示参数";
        p.bProperty = isShowParam;
        Lab3D.propertySets.Add(p);

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 155);
        Lab3D.isPropertySetsFormHasBLButton = true;
    }

    protected override void ApplyPropertyPanel()
    {
        int num = 0;
        // Reads the entries in the same order SetPropertyPanel added them.
        labObj.showName = Lab3D.propertySets[num++].strProperty;
        resistance = Lab3D.propertySets[num++].fProperty;
        over_i = Lab3D.propertySets[num++].fProperty;
        isShowParam = Lab3D.propertySets[num++].bProperty;

        if (cells.Length > 0)
        {
            cells[0].value = resistance;
        }
        // Marks the circuit as changed so the new resistance is used in the next solve.
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
