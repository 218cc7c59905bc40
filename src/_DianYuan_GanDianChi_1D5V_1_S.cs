/*
 * Models a battery as one voltage-source circuit cell with an internal resistance between two
 * nodes. It ties that cell to the object's saved bool and float lists, a three-entry menu, a
 * property panel and a shared table of named program values. InitCircuit pushes the fields into
 * the saved lists and registers the cell. Start reads the values back by the same indices and adds
 * five table entries. After each circuit update, AfterCircuitUpdate stores the fields again,
 * checks the current against the overload limit and refreshes this object's table entries. SetR,
 * SetU and SetOverI remove the cell and add it back, and they leave it out of the circuit while
 * the battery is burnt out.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Lab.Electrics.Kernel;

public class _DianYuan_GanDianChi_1D5V_1_S:ElectricsDevice 
{
    /// <summary>
    /// Internal resistance in ohms, mirrored into cells[0].r and labObj.floatDates[0].
    /// </summary>
    private float resistance;
    /// <summary>
    /// EMF in volts; the cell stores it negated in cells[0].value, and labObj.floatDates[1] keeps
    /// the positive value.
    /// </summary>
    private float voltage;
    //过电流保护
    private float over_current;
    //烧坏
    private bool isBurnout;

    /// <summary>
    /// 初始化电路
    /// </summary>
    protected override void InitCircuit()
    {
        //显示参数+烧坏判定+过电流参数
        labObj.boolDates.Add(isShowParam);
        // The order of these Adds fixes the indices used in Start and AfterCircuitUpdate: bool 0
        // is the show flag and bool 1 is burnout.
        labObj.boolDates.Add(isBurnout);
        // Float 0 is resistance, float 1 is voltage and float 2 is the over-current limit; a new
        // entry must be appended so these positions do not shift.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(voltage);
        labObj.floatDates.Add(over_current);
        //参数灯
        SetParamText();
        //菜单字符串
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // Entry 1 ("显示参数") is the only menu state changed later, in AfterCircuitUpdate; all three
        // start at 2.
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.strMenu[0] = "隐藏参数";
        labObj.labMenu.strMenu[1] = "显示参数";
        labObj.labMenu.strMenu[2] = "恢复";
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.iMenuState[2] = 2;
        labObj.isMenuEnable = true;
        labObj.labMenu.iCount = 3;
        // Picks a unique display name. Example: ObjNameNO=5 with 干电池4 and 干电池5 already present
        // tries 4, collides, tries 5, collides, and settles on 干电池6.
        if (!Lab3D.isLoading)
        {
            int value = 0;
            labObj.showName = "干电池" + (Lab3D.ObjNameNO - 1 + value);
            for (int j = 0; j < Lab3D.labObjs.Count; j++)
            {
                if (Lab3D.labObjs[j] != labObj && labObj.showName == Lab3D.labObjs[j].showName)
                {
                    value++;
                    labObj.showName = "干电池" + (Lab3D.ObjNameNO - 1 + value);
                    // Setting j to -1 restarts the scan after each bump, so the new candidate is
                    // checked against every object, including those already passed.
                    j = -1;
                }
            }
        }
        labObj.settingDialogName = "0028100";


        //内部线
        //节点
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        //每一个电子原件相当于电池本体,包含内阻，理想电压参数
        cells = new CircuitCell[1];
        // Type U cell from node 0 to node 1 with the EMF negated; the same sign is used in Start,
        // WriteBLToObj and SetU, and the terminal-voltage entry reads -u.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, -voltage);
        RunElectrics.Circuit.AddCell(cells[0]);
    }

    /// <summary>
    /// 运行前初始化设置
    /// </summary>
    public override void Start()
    {
        base.Start();
        // Runs after InitCircuit or a load, so the saved lists already hold values at these
        // indices.
        resistance = labObj.floatDates[0];
        voltage = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        cells[0].r = resistance;
        cells[0].value = -voltage;
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];
        SetParamText();
        SetShowParam(isShowParam);

        // Registers table entries named showName plus a suffix; WriteBLToObj and
        // AfterCircuitUpdate find them again by that prefix and suffix, so renaming the object
        // orphans earlier entries.
        LabProgram.BL bl = null;
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_等效电阻";
        bl.strType = "";
        bl.strNote = "R";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_电压";
        bl.strType = "";
        bl.strNote = "U";
        bl.strInitValue = voltage.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_电流";
        bl.strType = "isReadOnly";
        bl.strNote = "I";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_端电压";
        bl.strType = "isReadOnly";
        bl.strNote = "Ud";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_功率";
        bl.strType = "isReadOnly";
        bl.strNote = "P";
        {
            // Power dissipated in the internal resistance, i²·r; for example i=0.5 A and r=2 Ω
            // give 0.5 W.
            float _temp = cells[0].i * cells[0].i * resistance;
            bl.strInitValue = _temp.ToString();
        }
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    /// <summary>
    /// 从表格获得参数值
    /// </summary>
    /// <param name="strSubBL">表格的信号地址</param>
    public void WriteBLToObj(string strSubBL)
    {
        // Only the writable entries (voltage and equivalent resistance) can reach this object;
        // read-only ones are skipped first.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "isReadOnly")
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Contains("_"))
            {
                // Only entries whose name, up to the last "_", equals this cell's showName are
                // applied.
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) == labObj.showName)
                {
                    if (LabProgram.BLs[i].name.EndsWith("_电压"))
                    {
                        // float.Parse throws on text that is not a number. Here the circuit is
                        // flagged with hasChanged instead of removing the cell and adding it back.
                        voltage = float.Parse(LabProgram.BLs[i].strValue);
                        cells[0].r = resistance;
                        cells[0].value = -voltage;
                        RunElectrics.Circuit.hasChanged = true;
                    }
                    else if (LabProgram.BLs[i].name.EndsWith("_等效电阻"))
                    {
                        resistance = float.Parse(LabProgram.BLs[i].strValue);
                        // Negative resistance is clamped to 0; voltage from the table gets no such
                        // clamp.
                        if (resistance < 0)
                        {
                            resistance = 0;
                        }
                        cells[0].r = resistance;
                        cells[0].value = -voltage;
                        RunElectrics.Circuit.hasChanged = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 电路数值更新
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        // Writes the live fields back so saved data matches the current state at the positions set
        // up in InitCircuit.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = voltage;
        labObj.floatDates[2] = over_current;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = isBurnout;

        if (isBurnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;
            // The absolute value makes current in either direction count; the limit itself is
            // allowed. With a 2 A limit, -2.5 A burns the battery out, and the cell is removed
            // until XiuFu adds it back.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                SetMsgText("电池已烧坏");
                SetTextColor(Color.yellow);
                RunElectrics.Circuit.RemoveCell(cells[0]);
                SetShowMsg(true);
            }
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Refreshes every entry whose prefix is this object's name, including the read-only
        // current, terminal-voltage and power entries.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].name.Contains("_"))
            {
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) == labObj.showName)
                {
                    if (LabProgram.BLs[i].name.EndsWith("_电压"))
                    {
                        LabProgram.BLs[i].strValue = voltage.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith("_电流"))
                    {
                        LabProgram.BLs[i].strValue = cells[0].i.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith("_等效电阻"))
                    {
                        LabProgram.BLs[i].strValue = resistance.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith("_端电压"))
                    {
                        // Negated to undo the cell's sign convention so the table shows the
                        // terminal voltage with the EMF's sign.
                        LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith("_功率"))
                    {
                        LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置电源内阻
    /// </summary>
    /// <param name="r">内阻</param>
    /// <param name="msg">出错信息</param>
    /// <returns></returns>
    public bool SetR(float r, out string msg)
    {
        // The cell is removed before the change and added back only if the battery is not burnt
        // out, so a burnt-out battery stays out of the circuit. No check is made; the result is
        // always true with an empty message.
        RunElectrics.Circuit.RemoveCell(cells[0]);
        resistance = r;
        cells[0].r = resistance;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells[0]);
        SetParamText();
        msg = "";
        return true;
    }

    /// <summary>
    /// 设置电源的电动势
    /// </summary>
    /// <param name="voltage">电源的电动势</param>
    /// <param name="msg">出错信息</param>
    /// <returns></returns>
    public bool SetU(float voltage, out string msg)
    {
        RunElectrics.Circuit.RemoveCell(cells[0]);
        // The parameter shadows the field, hence this.voltage.
        this.voltage = voltage;
        cells[0].value = -this.voltage;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells[0]);
        SetParamText();
        msg = "";
        return true;
    }

    /// <summary>
    /// 设定电流最大值
    /// </summary>
    /// <param name="i">电流最大值</param>
    /// <param name="msg">出错信息</param>
    /// <returns></returns>
    public bool SetOverI(float i, out string msg)
    {
        msg = "";
        // A zero or negative limit is rejected: the field is unchanged and false is returned with
        // a message.
        if (i <= 0)
        {
            msg = "电流过小";
            return false;
        }
        else
        {
            this.over_current = i;
            // The cell goes out and back in the same way as in SetR; a burnt-out cell stays out.
            RunElectrics.Circuit.RemoveCell(cells[0]);
            if (!isBurnout)
                RunElectrics.Circuit.AddCell(cells[0]);
        }
        return true;
    }

    /// <summary>
    /// 电池是否损坏
    /// </summary>
    /// <returns></returns>
    public bool IsBurnout()
    {
        return isBurnout;
    }

    /// <summary>
    /// 设置显示数值
    /// </summary>
    protected override void SetParamText()
    {
        string strText = "";
        // Produces text such as "U=1.5V\nr=0.1Ω".
        strText = strText + "U=" + voltage.ToString() + "V";
        strText = strText + "\nr=" + resistance.ToString() + "Ω";
        base.SetParamText(strText);
    }

    /// <summary>
    /// 恢复原始状态
    /// </summary>
    private void XiuFu()
    {
        // Clears burnout and puts the cell back in the circuit; it does not remove the cell first.
        isBurnout = false;
        SetShowMsg(false);
        SetTextColor(Color.white);
        RunElectrics.Circuit.AddCell(cells[0]);
    }

    /// <summary>
    /// 属性面板
    /// </summary>
    protected override void SetPropertyPanel()
    {
        // Panel rows in order: name, EMF, internal resistance, overload, show flag.
        // ApplyPropertyPanel reads them back by these same positions.
        Lab3D.propertySets.Clear();
        PropertySet pSet = null;
        pSet = new PropertySet();
        pSet.strType = PropertySetType._String;
        pSet.strName = "名称";
        pSet.strProperty = labObj.showName;
        pSet.strEnd = "";
        pSet.strPlaceholder = "";
        pSet.isStrCannotEmpty = true;
        pSet.isNameOrder = true;
        Lab3D.propertySets.Add(pSet);
        pSet = new PropertySet();
        pSet.strType = Lab3D.strPropertyDefaultType_Float;
        pSet.strName = "电动势";
        pSet.fProperty = voltage;
        pSet.strEnd = "V";
        pSet.strPlaceholder = "";
        pSet.isStrCannotEmpty = true;
        pSet.isdminInclude = true;
        pSet.isdmaxInclude = true;
        pSet.dmin = 0;
        // The upper bound is float.MaxValue, so only the lower bound of 0 restricts input.
        pSet.dmax = 3.4028234663852886E+38f;
        pSet.isdMinMax = true;
        Lab3D.propertySets.Add(pSet);
        pSet = new PropertySet();
        pSet.strType = Lab3D.strPropertyDefaultType_Float;
        pSet.strName = "等效内阻";
        pSet.fProperty = resistance;
        pSet.strEnd = "Ω";
        pSet.strPlaceholder = "";
        pSet.isStrCannotEmpty = true;
        pSet.isdminInclude = true;
        pSet.isdmaxInclude = true;
        pSet.dmin = 0;
        pSet.dmax = 3.4028234663852886E+38f;
        pSet.isdMinMax = true;
        Lab3D.propertySets.Add(pSet);
        pSet = new PropertySet();
        pSet.strType = Lab3D.strPropertyDefaultType_Float;
        pSet.strName = "过载";
        pSet.fProperty = over_current;
        pSet.strEnd = "A";
        pSet.strPlaceholder = "";
        pSet.isStrCannotEmpty = true;
        pSet.isdminInclude = true;
        pSet.isdmaxInclude = true;
        pSet.dmin = 0;
        pSet.dmax = 3.4028234663852886E+38f;
        pSet.isdMinMax = true;
        Lab3D.propertySets.Add(pSet);
        pSet = new PropertySet();
        pSet.strType = PropertySetType._Bool;
        pSet.strName = "参数显示";
        pSet.bProperty = isShowParam;
        Lab3D.propertySets.Add(pSet);

        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.rectPropertyRect = new Rect(0, 0, 230f, 180f);
    }

    /// <summary>
    /// 属性获取
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        // The index advances in the same row order that SetPropertyPanel built. over_current is
        // assigned here before SetOverI runs, so the field already holds the panel value whatever
        // SetOverI returns.
        int i = 0;
        string strMsg = "";
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        voltage = Lab3D.propertySets[i++].fProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        over_current = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;
        SetShowParam(isShowParam);
        // The three setters each remove the cell and add it back in turn, and each refreshes the
        // parameter text except SetOverI.
        SetU(voltage, out strMsg);
        SetOverI(over_current, out strMsg);
        SetR(resistance, out strMsg);
    }
}
