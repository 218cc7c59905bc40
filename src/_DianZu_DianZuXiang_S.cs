/*
 * Models an adjustable resistor in the lab circuit: one R cell between two nodes, whose resistance
 * r is set by five digit knobs (thousands down to tenths), by the property panel or by a program
 * variable. r, the burnout current over_i, the show-parameter flag and the burnout state live in
 * labObj's float and bool lists. InitCircuit fills those lists, Start reads them back, and
 * AfterCircuitUpdate rewrites them after each solve. AfterCircuitUpdate also checks for burnout,
 * publishes readings as program variables and arms FixedUpdate, which pulls in a resistance
 * changed by a program. The knobs follow r through UpdateRToModel whenever needUpdateToModel is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;
using Lab;
using Lab.Electrics.Kernel;

public class _DianZu_DianZuXiang_S : ElectricsDevice
{
    float r;
    float over_i;

    /// <summary>
    /// Once true, the over-current check is skipped and the cell stays out of the circuit until
    /// XiuFu clears it.
    /// </summary>
    bool burnout;

    /// <summary>
    /// Set by each AfterCircuitUpdate, so the program-variable check in FixedUpdate runs once per
    /// solve rather than every physics step.
    /// </summary>
    bool isFirstFixedUpdate;

    protected override void InitCircuit()
    {
        // The order here fixes the indexes Start and AfterCircuitUpdate use: floatDates[0]=r,
        // [1]=over_i, boolDates[0]=isShowParam, [1]=burnout.
        labObj.floatDates.Add(r);
        labObj.floatDates.Add(over_i);

        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(burnout);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, r);

        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });

        needUpdateToModel = true;

        UpdateRToModel();
        SetParamText();

        if (!Lab3D.isLoading)
        {
            // On a name clash, the counter rises and i = -1 restarts the scan, so the final name
            // differs from every other object's. Example: with ObjNameNO 3 and "电阻2" taken, the
            // name becomes "电阻3". Loaded objects keep their saved names.
            int no = 0;
            labObj.showName = "电阻" + (Lab3D.ObjNameNO - 1 + no);

            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj != Lab3D.labObjs[i])
                {
                    if (labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        no++;
                        labObj.showName = "电阻" + (Lab3D.ObjNameNO - 1 + no);
                        i = -1;
                    }
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "调节阻值";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "电阻参数";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "_DianZu_DianZuXiang_S";
    }

    public override void Start()
    {
        base.Start();

        // Reading the lists back lets saved values replace the field defaults that InitCircuit
        // stored.
        r = labObj.floatDates[0];
        over_i = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];
        burnout = labObj.boolDates[1];

        cells[0].r = r;
        cells[0].value = r;

        needUpdateToModel = true;
        UpdateRToModel();
        SetParamText();
        SetShowParam(isShowParam);

        // Five variables are registered, each named showName plus a two-character suffix;
        // AfterCircuitUpdate relies on that suffix length when it matches them.
        LabProgram.BL bL = new LabProgram.BL();
        bL.name = labObj.showName + "阻值";
        bL.strType = "浮点数";
        bL.strNote = "Ω";
        bL.strInitValue = r.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

         bL = new LabProgram.BL();
        bL.name = labObj.showName + "电导";
        bL.strType = "浮点数";
        bL.strNote = "S";
        bL.strInitValue = (1 / r).ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

         bL = new LabProgram.BL();
        bL.name = labObj.showName + "电流";
        bL.strType = "浮点数";
        bL.strNote = "A";
        bL.strInitValue = cells[0].i.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

         bL = new LabProgram.BL();
        bL.name = labObj.showName+"电压";
        bL.strType = "浮点数";
        bL.strNote = "V";
        bL.strInitValue = cells[0].u.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

         bL = new LabProgram.BL();
        bL.name = labObj.showName + "功率";
        bL.strType = "浮点数";
        bL.strNote = "W";
        bL.strInitValue = (cells[0].i * cells[0].i * r).ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
    }

    protected virtual void FixedUpdate()
    {
        if (isFirstFixedUpdate)
        {
            isFirstFixedUpdate = false;

            // Only the float variable named exactly showName + "阻值" is matched; the Substring
            // keeps the text before the first "阻值".
            for (int i = 0; i < LabProgram.BLs.Count; i++)
            {
                if (LabProgram.BLs[i].strType != "浮点数")
                {
                    continue;
                }

                if (!LabProgram.BLs[i].name.Contains("阻值"))
                {
                    continue;
                }

                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("阻值")) == labObj.showName
                    && LabProgram.BLs[i].name.EndsWith("阻值"))
                {
                    // Only a value other than the one AfterCircuitUpdate published (kept in
                    // floatDates[0]) comes from a program; the knobs and the panel set r in between,
                    // and reading the old value back would undo them.
                    float value = float.Parse(LabProgram.BLs[i].strValue);
                    if (value == labObj.floatDates[0])
                    {
                        return;
                    }
                    r = value;
                    cells[0].r = r;
                    cells[0].value = r;
                    RunElectrics.Circuit.hasChanged = true;
                    return;
                }
            }
        }
    }

    protected override void Update()
    {
        base.Update();

        // Cheap on most frames, because UpdateRToModel returns at once unless needUpdateToModel is
        // set.
        UpdateRToModel();
    }

    protected override void AfterCircuitUpdate()
    {
        // Persist the current state first, so a saved scene and the FixedUpdate comparison see
        // this solve's values.
        isFirstFixedUpdate = true;

        labObj.floatDates[0] = r;
        labObj.floatDates[1] = over_i;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = burnout;

        // The strict > means a current exactly equal to over_i does not burn the resistor.
        if (!burnout && Mathf.Abs(cells[0].i) > over_i)
        {
            burnout = true;

            // Removing the cell opens the branch for later solves; the current is zeroed so the
            // readouts below show 0.
            RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
            cells[0].i = 0;

            SetMsgText("电阻烧坏 " + "\r\n" + "请恢复");

            SetTextColor(Color.yellow);

            SetShowMsg(true);
        }

        SetParamText();

        SetShowParam(isShowParam);

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].name.Length < 2)
            {
                continue;
            }

            // The last two characters are the suffix; the rest must equal showName, which skips
            // variables of other devices.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.Length - 2) != labObj.showName)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("阻值"))
            {
                LabProgram.BLs[i].strValue = r.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("电压"))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("电流"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("电导"))
            {
                LabProgram.BLs[i].strValue = (1.0f / r).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("功率"))
            {
                // Power is i²·r, reported as a magnitude.
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * r).ToString();
            }
        }
    }

    protected override void SetParamText()
    {
        string str = "当前电阻阻值：" + r + "Ω";
        SetParamText(str);
    }

    public override void TrunXuanNiu(string flag, int gear, bool low)
    {
        // gear is only range-checked here; the step size comes from flag alone.
        if (gear < 0 || gear > 9)
        {
            Debug.Log("1选档程序出错,请联系开发人员　"+gear+"不可能有负数值出现");
            return;
        }

        if (flag == "百")
        {
            Trun(100, low);
        }
        else if (flag == "十")
        {
            Trun(10, low);
        }
        else if (flag == "个")
        {
            Trun(1, low);
        }
        else if (flag == "零点")
        {
            Trun(0.1f, low);
        }
        else if (flag == "千")
        {
            Trun(1000, low);
        }
        else
        {
            Debug.Log("标记为空" + flag+"程序出错,请联系开发人员");
            return;
        }
    }

    /// <summary>
    /// 通过电阻箱
    /// </summary>
    /// <param name="gear">0.1，1，10，100，1000</param>
    /// <param name="left">反向</param>
    void Trun(float gear, bool left)
    {
        // Work in tenths of an ohm so every knob is a whole decimal digit. bw % 10 is this knob's
        // current digit, and carry is ten times the step.
        int w = Mathf.RoundToInt(r * 10);
        int wgear = Mathf.RoundToInt(gear * 10);
        int bw = w / wgear;
        int ggear = bw % 10;

        float carry = 0;
        if (gear == 1000)
        {
            carry = 10000;
        }
        else if (gear == 100)
        {
            carry = 1000;
        }
        else if (gear == 10)
        {
            carry = 100;
        }
        else if (gear == 1)
        {
            carry = 10;
        }
        else if (gear == 0.1f)
        {
            carry = 1;
        }

        // Digits wrap without borrowing from or carrying into the next knob. Example, gear 10:
        // r=5.3 turned left has digit 0, so r becomes 105.3 - 10 = 95.3. r=95.3 turned right has
        // digit 9, so r becomes -4.7 + 10 = 5.3.
        if (left && ggear == 0)
        {
            r += carry;
        }
        else if (!left && ggear == 9)
        {
            r -= carry;
        }

        // left lowers the value; otherwise it rises by one step.
        r = !left ? r + gear : r - gear;
        // Rounding through a one-decimal string clears float drift from repeated ±0.1 steps.
        r = float.Parse(r.ToString("#0.0"));

        cells[0].value = r;

        // Flags the solver to recompute with the new resistance.
        RunElectrics.Circuit.hasChanged = true;

        UpdateRToUI();

        SetParamText();
    }

    bool needUpdateToModel;

    void UpdateRToModel()
    {
        if (!needUpdateToModel) return;

        // Splits r·10 into five digits, highest first, one per knob. Example: r=1234.5 gives
        // R=12345, so 千=1, 百=2, 十=3, 个=4, 零点=5. Each child must exist under those names with the
        // knob component.
        int R = Mathf.RoundToInt(r * 10);

        int gear_Ten_Thousand = R / 10000;
        int gear_Thousand = (R % 10000) / 1000;
        int gear_Hundred = (R % 1000) / 100;
        int gear_Ten = (R % 100) / 10;
        int gear_One = (R % 10);

        transform.Find("零点").GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>()
    .SetGear(gear_One);

        transform.Find("个").GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>()
    .SetGear(gear_Ten);

        transform.Find("十").GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>()
    .SetGear(gear_Hundred);

        transform.Find("百").GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>()
    .SetGear(gear_Thousand);

        transform.Find("千").GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>()
            .SetGear(gear_Ten_Thousand);

        // Cleared so later Update calls leave the knobs alone until a new value arrives.
        needUpdateToModel = false;
    }

    void UpdateRToUI()
    {
        int R = Mathf.RoundToInt(r * 10);

        int gear_Ten_Thousand = R / 10000;
        int gear_Thousand = (R % 10000) / 1000;
        int gear_Hundred = (R % 1000) / 100;
        int gear_Ten = (R % 100) / 10;
        int gear_One = (R % 10);
    }

    void XiuFu()
    {
        // Undoes the burnout state: normal text colour, message hidden, and the cell removed at
        // burnout added back to the circuit.
        burnout = false;
        SetTextColor(Color.white);
        SetShowMsg(false);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }

    protected override void SetPropertyPanel()
    {
        // Entries are added in a fixed order: name, resistance, burnout current, show flag.
        // ApplyPropertyPanel reads them back by that same position.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 155);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet nameProperty = new PropertySet();
        nameProperty.strName = "名称";
        nameProperty.strEnd = string.Empty;
        nameProperty.strType = Lab3D.strPropertyDefaultType_Input_String;
        nameProperty.strPlaceholder = string.Empty;
        nameProperty.strProperty = labObj.showName;
        nameProperty.isStrCannotEmpty = true;
        nameProperty.isNameOrder = true;
        Lab3D.propertySets.Add(nameProperty);

        PropertySet pariity = new PropertySet();
        pariity.strName = "设定阻值";
        pariity.strEnd = "Ω";
        pariity.strType = Lab3D.strPropertyDefaultType_Float;
        pariity.strPlaceholder = string.Empty;
        pariity.fProperty = r;
        pariity.isStrCannotEmpty = true;
        pariity.isdMinMax = true;
        pariity.dmin = 0;
        pariity.isdminInclude = true;
        // 9999.9 is the largest value the five knobs can show.
        pariity.dmax = 9999.9f;
        pariity.isdmaxInclude = true;
        Lab3D.propertySets.Add(pariity);

        PropertySet overPariity = new PropertySet();
        overPariity.strName = "烧断电流";
        overPariity.strEnd = "A";
        overPariity.strType = Lab3D.strPropertyDefaultType_Float;
        overPariity.strPlaceholder = string.Empty;
        overPariity.fProperty = over_i;
        overPariity.isStrCannotEmpty = true;
        overPariity.isdMinMax = true;
        overPariity.dmin = 0;
        overPariity.isdminInclude = true;
        overPariity.dmax = float.MaxValue;
        overPariity.isdmaxInclude = true;
        Lab3D.propertySets.Add(overPariity);

        PropertySet isShowPartiy = new PropertySet();
        isShowPartiy.strName = "显示参数"; isShowPartiy.strType = Lab3D.strPropertyDefaultType_Boolean;
        isShowPartiy.bProperty = isShowParam;
        Lab3D.propertySets.Add(isShowPartiy);
    }

    protected override void ApplyPropertyPanel()
    {
        int propertyNo = 0;
        labObj.showName = Lab3D.propertySets[propertyNo++].strProperty;
        r = Lab3D.propertySets[propertyNo++].fProperty;
        over_i = Lab3D.propertySets[propertyNo++].fProperty;
        isShowParam = Lab3D.propertySets[propertyNo++].bProperty;

        // Rebuilding r from its digits rounds it to 0.1 Ω, the knobs' resolution. Example: 12.37
        // gives n=124, so r becomes 12.4.
        int n = Mathf.RoundToInt(r * 10);

        int Qian = n / 10000;
        int Bhai = n % 10000 / 1000;
        int Shi = n % 1000 / 100;
        int Ge = n % 100 / 10;
        int Lhai = n % 10;

        r = Qian * 1000f + Bhai * 100f + Shi * 10f + Ge + Lhai * 0.1f;

        needUpdateToModel = true;
        UpdateRToModel();

        if (cells.Length > 0)
        {
            cells[0].value = r;
        }

        // After the cell is updated, the circuit is marked changed so the next solve uses the new
        // value.
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();

        SetShowParam(isShowParam);
    }
}
