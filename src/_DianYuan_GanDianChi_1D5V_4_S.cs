/*
 * Models a battery as one voltage-source cell with internal resistance in the shared circuit. It
 * persists its settings through labObj's float and bool lists and exposes its values to the lab
 * program as named BL entries. InitCircuit builds the cell and the context menu and gives the
 * object a unique name. Start reloads the saved values and registers the BLs. After each solve,
 * AfterCircuitUpdate saves state, checks for burnout and publishes the results. The setters and
 * the property panel change the cell by taking it out of the circuit and putting it back.
 */
using UnityEngine;
using UnityEngine.UI;
using Lab.Electrics.Kernel;

public class _DianYuan_GanDianChi_1D5V_4_S : ElectricsDevice
{
    /// <summary>
    /// These fields live in labObj.floatDates[0..2] and boolDates[1]. InitCircuit, Start and
    /// AfterCircuitUpdate all use the same index order, so adding or reordering a field means
    /// changing all three together.
    /// </summary>
    private float resistance;
    private float voltage;
    private float over_current;
    private bool isBurnout;
    //初始化
    protected override void InitCircuit()
    {
        //显示参数
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(voltage);
        labObj.floatDates.Add(over_current);
        //显示参数
        labObj.boolDates.Add(isShowParam);
        //是否已烧毁
        labObj.boolDates.Add(isBurnout);

		// The two nodes are the battery's terminals. The single U-type cell between them holds the
		// internal resistance and the emf stored negated, so a 1.5 V source has value -1.5.
		nodes = new CircuitNode[2];
		nodes[0] = new CircuitNode();
		nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, -voltage);

        RunElectrics.Circuit.AddCell(cells[0]);
        SetParamText();

        // Gives a new object a unique name; loading skips this so saved names are kept. For
        // example, with ObjNameNO = 5 the first try ends in "_4"; if another object already has
        // that name, count becomes 1 and the name ends in "_5".
        if (Lab3D.isLoading == false)
        {
            int count = 0;
            labObj.showName = "_DianYuan_GanDianChi_1.5V_4_" + (Lab3D.ObjNameNO - 1 + count);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (object.ReferenceEquals(Lab3D.labObjs[i], labObj))
                    continue;
                // The object's own entry is skipped above so it never counts as a clash with
                // itself.
                if (labObj.showName == Lab3D.labObjs[i].showName) 
                {
                    count++;
                    labObj.showName = "_DianYuan_GanDianChi_1.5V_4_" + (Lab3D.ObjNameNO - 1 + count);
                    //改名后重新检查
                    i = -1;
                }
            }
        }

        //生成属性按钮
        labObj.isMenuEnable = true;
        // The three entries are fixed at indices 0 to 2. AfterCircuitUpdate toggles entry 1 by
        // index.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[labObj.labMenu.iCount];
        labObj.labMenu.iMenuState = new int[labObj.labMenu.iCount];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "属性...";
        labObj.labMenu.iMenuState[0] = (int)LabMenu.State.InvokeMethod;
        labObj.labMenu.strMenu[1] = "编程...";
        labObj.labMenu.iMenuState[1] = (int)LabMenu.State.InvokeMethod;
        labObj.labMenu.strMenu[2] = "显示参数...";
        labObj.labMenu.iMenuState[2] = (int)LabMenu.State.InvokeMethod;

        labObj.settingDialogName = "电源-干电池_1.5V_4_属性";
    }


    // Use this for initialization
    public override void Start()
    {
        base.Start();

        LabProgram.BL bl;

        // Reads back the indices that InitCircuit wrote, then pushes them into the cell so a
        // loaded object matches its saved state.
        resistance = labObj.floatDates[0];
        voltage = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];
        cells[0].r = resistance;
        cells[0].value = -voltage;
        SetParamText();
        SetShowParam(isShowParam);

        // 参数1 
        {
            // Each BL is named showName plus a suffix, and WriteBLToObj and AfterCircuitUpdate
            // match on that suffix. _R and _U have an empty strType so the program can write them;
            // the RPP ones are outputs only.
            bl = new LabProgram.BL();
            bl.name = labObj.showName + "_R";
            bl.strType = "";
            bl.strNote = "内阻";
            bl.strInitValue = resistance.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }
        // 参数2 
        {
            bl = new LabProgram.BL();
            bl.name = labObj.showName + "_U";
            bl.strType = "";
            bl.strNote = "电动势";
            bl.strInitValue = voltage.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }
        // 参数3 
        {
            bl = new LabProgram.BL();
            bl.name = labObj.showName + "_I";
            bl.strType = "RPP";
            bl.strNote = "电流";
            bl.strInitValue = cells[0].i.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }
        // 参数4 
        {
            bl = new LabProgram.BL();
            bl.name = labObj.showName + "_Pstate";
            bl.strType = "RPP";
            bl.strNote = "电动势计算值";
            bl.strInitValue = cells[0].u.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }
        // 参数5 
        {
            bl = new LabProgram.BL();
            bl.name = labObj.showName + "_P";
            bl.strType = "RPP";
            bl.strNote = "功率";
            // Power dissipated in the internal resistance, I²·R; for example 0.5 A through 2 Ω
            // gives 0.5.
            bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }
    }


    /// <summary>
    /// Pulls program-written values back into the battery. Only BLs whose name, up to its last
    /// underscore, equals showName are used, and RPP entries are skipped.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; ++i)
        {
            if (LabProgram.BLs[i].strType == "RPP")
                continue;
            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;
            // Uses LastIndexOf because showName itself contains underscores; only the final
            // segment is the suffix.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_"))
                == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith("_R"))
                {
                    // float.Parse throws on text that is not a number. A negative result is
                    // clamped to 0 rather than rejected.
                    resistance = float.Parse(LabProgram.BLs[i].strValue);
                    if (resistance < 0)
                        resistance = 0;
                    cells[0].r = resistance;
                    cells[0].value = -voltage;
                }
                else if (LabProgram.BLs[i].name.EndsWith("_U"))
                {
                    voltage = float.Parse(LabProgram.BLs[i].strValue);
                    cells[0].r = resistance;
                    cells[0].value = -voltage;
                }
            }
        }
        // Flags the circuit so it is solved again with the new r and value.
        RunElectrics.Circuit.hasChanged = true;
    }


    /// <summary>
    /// Runs after each solve: saves the fields to labObj, checks for burnout, then publishes the
    /// results to the program BLs.
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        //以下是给程序输入输出信息用的
        //显示参数
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = voltage;
        labObj.floatDates[2] = over_current;
        labObj.boolDates[0] = isShowParam;//显示参数
        labObj.boolDates[1] = isBurnout;//是否已烧毁

        //烧毁判断
        if (isBurnout == true)
        {
            // A burnt-out battery re-enables menu entry 1; a working one keeps it inactive.
            labObj.labMenu.iMenuState[1] = (int)LabMenu.State.InvokeMethod;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = (int)LabMenu.State.NoActive;
            // Burns out when the current magnitude exceeds over_current in either direction; for
            // example -2.5 A against a limit of 2 A trips it.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                SetMsgText("电源已烧毁");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
                // Once it is removed, SetR, SetU and SetOverI no longer re-add the cell while
                // isBurnout is true; XiuFu is what clears the flag and adds it back.
                RunElectrics.Circuit.RemoveCell(cells[0]);
            }
        }
        SetParamText();
        SetShowParam(isShowParam);

        //输出给微程序的解
        for (int i = 0; i < LabProgram.BLs.Count; ++i)
        {
            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;
            //给仪表的数据赋值
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_"))
                       == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith("_R"))
                {
                    LabProgram.BLs[i].strValue = resistance.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("_U"))
                {
                    LabProgram.BLs[i].strValue = voltage.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("_I"))
                {
                    LabProgram.BLs[i].strValue = cells[0].i.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("_Pstate"))
                {
                    // Publishes the solved cell voltage with its sign flipped, matching the
                    // negated value stored in the cell.
                    LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("_P"))
                {
                    LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                }
            }
        }
    }

    public bool SetR(float r, out string msg)
    {
        // Only strictly positive resistances are accepted; each rejection returns false with a
        // message and leaves the cell unchanged.
        if (r < 0)
        {
            msg = "内阻不能负数！";
            return false;
        }
        else if (r == 0)
        {
            msg = "内阻不能为0！";
            return false;
        }

        resistance = r;
        // The cell is removed before r is changed and added back afterwards, but only if it has
        // not burnt out.
        RunElectrics.Circuit.RemoveCell(cells[0]);
        cells[0].r = resistance;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells[0]);

        SetParamText();

        msg = null;
        return true;
    }

    public bool SetU(float voltage, out string msg)
    {
        // No range check is made, so any voltage, including a negative one, is accepted and true
        // is always returned.
        RunElectrics.Circuit.RemoveCell(cells[0]);
        this.voltage = voltage;
        cells[0].value = -voltage;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells[0]);
        SetParamText();

        msg = null;
        return true;
    }

    public bool SetOverI(float i, out string msg)
    {
        // Rejects limits of zero or below. On success only the field changes; the cell is removed
        // and re-added but its r and value stay the same.
        if (i <= 0)
        {
            msg = "电流值过小，会烧毁！";
            return false;
        }
        else
        {
            RunElectrics.Circuit.RemoveCell(cells[0]);
            over_current = i;
            if (!isBurnout)
                RunElectrics.Circuit.AddCell(cells[0]);
        }

        msg = null;
        return true;
    }

    public bool IsBurnout()
    {
        return isBurnout;
    }

    protected override void SetParamText()
    {
        string strParam = null;
        // Produces two lines, for example "V = 1.5\nR = 0.5\n".
        strParam = "V = " + voltage.ToString() + "\n";
        strParam = strParam + "R = " + resistance.ToString() + "\n";
        SetParamText(strParam);
    }

    private void XiuFu()
    {
        // Clears the burnout state, hides the message and returns the cell to the circuit.
        isBurnout = false;
        SetShowMsg(false);
        SetTextColor(Color.white);
        RunElectrics.Circuit.AddCell(cells[0]);
    }



    protected override void SetPropertyPanel()
    {
        // Entries are added in a fixed order: name, emf, resistance, burnout current, flag.
        // ApplyPropertyPanel reads them back by position.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 180f);
        Lab3D.isPropertySetsFormHasBLButton = true;
        PropertySet ps;
        // 物体名
        ps = new PropertySet();
        ps.strName = "物体名";
        ps.strEnd = "";
        ps.strType = "string";
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        //电压
        ps = new PropertySet();
        ps.strName = "电动势";
        ps.strEnd = "V";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.fProperty = voltage;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = System.Single.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //内阻
        ps = new PropertySet();
        ps.strName = "内阻";
        ps.strEnd = "Ω";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.fProperty = resistance;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = System.Single.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //多少电流烧毁
        ps = new PropertySet();
        ps.strName = "烧毁电流";
        ps.strEnd = "A,-1=不自动烧毁";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.fProperty = over_current;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = System.Single.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //显示参数
        ps = new PropertySet();
        ps.strName = "烧毁为短路";
        ps.strType = "bool";
        // This checkbox is bound to isShowParam, and ApplyPropertyPanel writes it back there.
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }

    protected override void ApplyPropertyPanel()
    {
        int ind = 0;
        string msg = "";
        // Reads the panel entries back in the order SetPropertyPanel added them.
        labObj.showName = Lab3D.propertySets[ind++].strProperty;
        voltage = Lab3D.propertySets[ind++].fProperty;
        resistance = Lab3D.propertySets[ind++].fProperty;
        over_current = Lab3D.propertySets[ind++].fProperty;
        isShowParam = Lab3D.propertySets[ind++].bProperty;
        SetShowParam(isShowParam);
        // Each setter's message is written to msg, overwritten by the next call and never read
        // here. A resistance that SetR rejects is still kept in the field from the earlier
        // assignment, while the cell keeps its old r.
        SetU(voltage, out msg);
        SetOverI(over_current, out msg);
        SetR(resistance, out msg);
    }
}
