/*
 * Models an adjustable capacitor in a circuit lab as one capacitor cell between two nodes, whose
 * capacitance is interpolated linearly from a minimum to a maximum by a 0–1 slider fraction.
 * Parameters travel through labObj.floatDates and boolDates by fixed index, so InitCircuit, Start
 * and AfterCircuitUpdate must agree on the order. After each circuit update the fraction comes
 * from labObj.fSwitch1, which turns the knob model, sets the cell value and refreshes the program
 * labels named after showName. The property panel builds five entries that ApplyPropertyPanel
 * reads back in the same order.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

/// <summary>
/// 可调电容类
/// </summary>
public class _DianRong_KeBian_S : ElectricsDevice
{
    private bool isBreak;
    private float resistance;   //电阻
    /// <summary>
    /// ApplyPropertyPanel swaps these two when they are entered the wrong way round, so afterwards
    /// capacity_min is never above capacity_max.
    /// </summary>
    private float capacity_min;   //电容最小值
    private float capacity_max;   //电容最大值
    private float percent;  //滑段变阻器滑片的相对位置（取值0~1）
    private float angle;
    private float over_U;   //过压报警
    /// <summary>
    /// Rotated about Z to 90 + 180·percent degrees, so a fraction from 0 to 1 sweeps it from 90 to
    /// 270 degrees; 0.5 gives 180.
    /// </summary>
    public GameObject gmeZhuanZhou;
    protected override void InitCircuit()
    {
        //将参数添加到面板属性
        labObj.floatDates.Add(capacity_min);
        labObj.floatDates.Add(capacity_max);
        labObj.floatDates.Add(percent);
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_U);
        labObj.boolDates.Add(isShowParam);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];

        // Capacitance is min + (max − min)·percent, for example min 1, max 3 and percent 0.25 give
        // 1 + 2·0.25 = 1.5.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.C, resistance, capacity_min + (capacity_max - capacity_min) * percent);

        RunElectrics.Circuit.AddCell(cells);

        SetParamText();

        // Skipped while loading, so names restored with a saved scene are kept as they are.
        if (!Lab3D.isLoading)
        {
            //名称重复时递增编号，直到名称唯一
            int index = 0;
            bool isRepeated = true;
            while (isRepeated)
            {
                // With ObjNameNO 5 the first try is suffix 4; if another object already has that
                // name, index becomes 1 and the loop retries with suffix 5.
                labObj.showName = "可变电容" + (Lab3D.ObjNameNO - 1 + index);
                isRepeated = false;
                for (int i = 0; i < Lab3D.labObjs.Count; i++)
                {
                    // The object itself is in labObjs, so it is skipped or it would always clash
                    // with its own name.
                    if (Lab3D.labObjs[i] == labObj)
                        continue;
                    if (labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        index++;
                        isRepeated = true;
                        break;
                    }
                }
            }
        }

        //面板属性菜单
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;

        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "查看参数";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "设置属性";
        labObj.labMenu.iMenuState[1] = 2;

        //唯一标识
        labObj.settingDialogName = "Panel_KeBianDianRong";
        // fSwitch1 holds the fraction that AfterCircuitUpdate reads back as percent on every
        // update.
        labObj.fSwitch1 = percent;
    }
    public override void Start()
    {
        base.Start();

        capacity_min = labObj.floatDates[0];
        capacity_max = labObj.floatDates[1];
        percent = labObj.floatDates[2];
        resistance = labObj.floatDates[3];
        over_U = labObj.floatDates[4];
        isShowParam = labObj.boolDates[0];
        // Whatever resistance was stored, the cell's r is set to this fixed 1e-08 here.
        resistance = 1e-08f;
        cells[0].r = resistance;
        cells[0].value = capacity_min + (capacity_max - capacity_min) * percent;
        SetParamText();
        SetShowParam(isShowParam);
        labObj.fSwitch1 = percent;

        // Three labels are named showName plus a suffix; AfterCircuitUpdate finds them again by
        // that prefix and suffix.
        LabProgram.BL b = new LabProgram.BL();
        b.name = labObj.showName + "_RopeLength";
        b.strType = "Label";
        b.strNote = "电阻的长度";
        b.strInitValue = cells[0].value.ToString();
        b.strValue = b.strInitValue;
        LabProgram.BLs.Add(b);

        b = new LabProgram.BL();
        b.name = labObj.showName + "_Switch1";
        b.strType = "Label";
        b.strNote = "流经电容的I";
        b.strInitValue = cells[0].i.ToString();
        b.strValue = resistance.ToString();
        LabProgram.BLs.Add(b);

        b = new LabProgram.BL();
        b.name = labObj.showName + "_Electromotive";
        b.strType = "Label";
        b.strNote = "电容端电压U";
        b.strInitValue = cells[0].u.ToString();
        b.strValue = resistance.ToString();
        LabProgram.BLs.Add(b);
    }
    protected override void AfterCircuitUpdate()
    {
        int i;

        // Whatever fSwitch1 holds at this point decides the knob angle, the cell value and the
        // stored fraction.
        percent = labObj.fSwitch1;
        gmeZhuanZhou.transform.eulerAngles = new Vector3(0, 0, 90 + 180 * percent);
        cells[0].value = capacity_min + (capacity_max - capacity_min) * percent;

        // Writing the current values back keeps the stored lists matching the live state, at the
        // indexes InitCircuit set up.
        labObj.floatDates[0] = capacity_min;
        labObj.floatDates[1] = capacity_max;
        labObj.floatDates[2] = percent;
        labObj.floatDates[3] = resistance;
        labObj.floatDates[4] = over_U;
        labObj.boolDates[0] = isShowParam;

        SetParamText();
        SetShowParam(isShowParam);

        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            string name = LabProgram.BLs[i].name;
            if (!name.Contains("_"))
                continue;
            // Only the text before the last underscore is compared with showName.
            if (name.Substring(0, name.LastIndexOf("_")) != labObj.showName)
                continue;

            // Each label gets the live value for its suffix: capacitance worked out from the
            // fraction, or the cell's current i or voltage u.
            if (name.EndsWith("_RopeLength"))
            {
                float capacity;
                capacity = capacity_min + (capacity_max - capacity_min) * percent;
                LabProgram.BLs[i].strValue = capacity.ToString();
            }
            else if (name.EndsWith("_Switch1"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            else if (name.EndsWith("_Electromotive"))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
            }
        }
    }
    protected override void SetParamText()
    {
        float c;
        string s;
        // The "f2" format keeps two decimals, so a capacitance such as 0.004 is shown as 0.00.
        c = capacity_min + (capacity_max - capacity_min) * percent;
        s = "可变电容电容大小为： " + c.ToString("f2") + "  F";
        SetParamText(s);
    }

    void XiuFu()
    { }

    protected override void SetPropertyPanel()
    {
        PropertySet p;
        // Clearing first matters because ApplyPropertyPanel reads the entries by position, so the
        // adds below must stay in this order.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

        p = new PropertySet();
        p.strName = "名称";
        p.strEnd = string.Empty;
        p.strType = Lab3D.strPropertyDefaultType_Input_String;
        p.strPlaceholder = string.Empty;
        p.strProperty = labObj.showName;
        p.isStrCannotEmpty = true;
        p.isNameOrder = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "最小电容";
        p.strEnd = "(F)";
        p.strType = Lab3D.strPropertyDefaultType_Float;
        p.strPlaceholder = string.Empty;
        p.fProperty = capacity_min;
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = 0;
        p.isdminInclude = true;
        p.dmax = float.MaxValue;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "最大电容";
        p.strEnd = "(F)";
        p.strType = Lab3D.strPropertyDefaultType_Float;
        p.strPlaceholder = string.Empty;
        p.fProperty = capacity_max;
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = 0;
        p.isdminInclude = true;
        p.dmax = float.MaxValue;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "滑片位置";
        p.strEnd = "(%)";
        p.strType = Lab3D.strPropertyDefaultType_Slider;
        p.strPlaceholder = string.Empty;
        // The slider works in 0–100 while percent is 0–1; ApplyPropertyPanel multiplies by 0.01 to
        // undo this, so 25 becomes 0.25.
        p.fProperty = percent * 100;
        p.isdMinMax = true;
        p.dmin = 0;
        p.isdminInclude = true;
        p.dmax = 100;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "显示参数";
        p.strType = Lab3D.strPropertyDefaultType_Boolean;
        p.bProperty = isShowParam;
        Lab3D.propertySets.Add(p);
    }
    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        float ftmp = 0;

        labObj.showName = Lab3D.propertySets[i++].strProperty;
        capacity_min = Lab3D.propertySets[i++].fProperty;
        capacity_max = Lab3D.propertySets[i++].fProperty;
        percent = Lab3D.propertySets[i++].fProperty * 0.01f;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        // For example, min 5 and max 2 become min 2 and max 5, which keeps the interpolation
        // rising with the fraction.
        if (capacity_min > capacity_max)
        {
            ftmp = capacity_max;
            capacity_max = capacity_min;
            capacity_min = ftmp;
        }

        // Storing the fraction in fSwitch1 keeps the next AfterCircuitUpdate from resetting
        // percent to the old slider value.
        labObj.fSwitch1 = percent;
        gmeZhuanZhou.transform.eulerAngles = new Vector3(0, 0, 90 + 180 * percent);

        // The check skips the cell update when the cells array is empty.
        if (cells.Length > 0)
        {
            cells[0].value = capacity_min + (capacity_max - capacity_min) * percent;
        }
        // The circuit is marked as changed once the cell has its new capacitance.
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);
    }
}
