/*
 * Models a meter as one voltage-source circuit cell with internal resistance, wired between two
 * nodes, and shows the measured ratio of node voltage difference to cell current on a four-digit
 * display. InitCircuit builds the nodes, cell, save slots and menu. Start then restores saved
 * values into the cell and registers four named program variables. After each circuit solve,
 * AfterCircuitUpdate saves state, updates the display and the overload indicator, and refreshes
 * those variables. The property panel and WriteBLToObj feed new settings back into the cell and
 * mark the circuit as changed so it is solved again.
 */
using UnityEngine;
using System;
using Lab.Electrics.Kernel;

// 数字式欧姆表
public class _YiBiao_ShuZiShi_OuMuBiao_S : ElectricsDevice
{
    /// <summary>
    /// Digit display found under "Main/DigitParent"; AfterCircuitUpdate writes the scaled reading
    /// to it.
    /// </summary>
    Common_Digit_4_S Digit_4_S;
    /// <summary>
    /// Display scale: 2 divides the reading by 1000 and 3 by 1,000,000; any other value leaves it
    /// unscaled.
    /// </summary>
    int unit = 0;
    GameObject ZhiShiDeng_GuoZai;

    /// <summary>
    /// The resistance, voltage and over_i values are kept in labObj.floatDates slots 0, 1 and 2, in
    /// that order, and isShowParam in boolDates slot 0.
    /// </summary>
    float resistance;
    float voltage;
    float current;
    float over_i;

    protected override void InitCircuit()
    {
        Digit_4_S = this.transform.Find("Main/DigitParent").GetComponent<Common_Digit_4_S>();
        ZhiShiDeng_GuoZai = this.transform.Find("Main/Front/ZhiShiDeng_GuoDian").gameObject;
        UnityEngine.Debug.Log("eee444:" + labObj.name);
        // Adds the slots with the fields' current values, which are still the float defaults here;
        // Start reads them back, so saved values win when an object is loaded.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(voltage);
        labObj.floatDates.Add(over_i);
        labObj.boolDates.Add(isShowParam);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        
        cells = new Lab.Electrics.Kernel.CircuitCell[1];
        
        // The cell is created with the not-yet-restored values; Start overwrites r and value once
        // the saved data is read.
        cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, voltage);
        RunElectrics.Circuit.AddCell(cells[0]);

        // Only new objects are renamed; loaded ones keep their saved showName.
        if (!Lab3D.isLoading)
        {
            int iCount = 0;
            // Starts at "PowerSupply_" plus ObjNameNO - 1, e.g. ObjNameNO 5 gives "PowerSupply_4".
            labObj.showName = "PowerSupply" + "_" + (Lab3D.ObjNameNO - 1 + iCount);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (!ReferenceEquals(Lab3D.labObjs[i], labObj) && labObj.showName == Lab3D.labObjs[i].showName) //前边设备里有
                {
                    iCount++;
                    labObj.showName = "PowerSupply" + "_" + (Lab3D.ObjNameNO - 1 + iCount);
                    // Resetting to -1 restarts the scan after each clash, so the new suffix is
                    // checked against every object again, e.g. _4 taken then _5 taken ends at _6.
                    i = -1;
                }
            }
            // 重命名好了...
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0);
        // Two menu entries; iCount must match the lengths of strMenu and iMenuState.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "设置";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "属性";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "_YiBiao_ShuZiShi_OuMuBiao_S";
        PropertyPanelViewModel.Title = "数字式欧姆表";
    }

    protected override void SetParamText()
    {
        // Builds three lines, voltage, resistance and maximum current, for the base class's text
        // display.
        string str = "";

        str += "电压:" + voltage + "V" + "\n\n";
        str += "电阻:" + resistance + "Ω" + "\n\n";
        str += "最大电流:" + over_i + "A" + "\n";

        SetParamText(str);
    }

    public override void Start()
    {
        base.Start();
        UnityEngine.Debug.Log("eee555:" + labObj.name);

        // Index order must match the order the slots were added in InitCircuit.
        resistance = labObj.floatDates[0];
        voltage = labObj.floatDates[1];
        over_i = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];

        cells[0].r = resistance;
        cells[0].value = voltage;

        SetParamText();
        SetShowParam(isShowParam);

        LabProgram.BL bLObj;
        bLObj = new LabProgram.BL();
        // Names are showName + "_" + suffix; lookups compare the text before the last "_" with
        // showName and the ending with the suffix.
        bLObj.name = labObj.showName + "_" + "阻值";
        bLObj.strType = string.Empty;
        bLObj.strNote = "Volt_OhmMeter_AnalogMeter_S1,Ω";
        bLObj.strInitValue = resistance.ToString();
        bLObj.strValue = bLObj.strInitValue;
        LabProgram.BLs.Add(bLObj);

        bLObj = new LabProgram.BL();
        bLObj.name = labObj.showName + "_" + "电流";
        bLObj.strType = "open_joint";
        bLObj.strNote = "Volt_OhmMeter_AnalogMeter_S1,A";
        // Initial current and terminal voltage come from whatever the cell holds when Start runs.
        bLObj.strInitValue = cells[0].i.ToString();
        bLObj.strValue = bLObj.strInitValue;
        LabProgram.BLs.Add(bLObj);

        bLObj = new LabProgram.BL();
        bLObj.name = labObj.showName + "_" + "端电压";
        bLObj.strType = "open_joint";
        bLObj.strNote = "Volt_OhmMeter_AnalogMeter_S1,V";
        bLObj.strInitValue = cells[0].u.ToString();
        bLObj.strValue = bLObj.strInitValue;
        LabProgram.BLs.Add(bLObj);

        bLObj = new LabProgram.BL();
        bLObj.name = labObj.showName + "_" + "功率";
        bLObj.strType = "open_joint";
        bLObj.strNote = "Volt_OhmMeter_AnalogMeter_S1,W";
        // Power is i squared times the device's own resistance, e.g. 0.5 A through 4 Ω gives 1 W.
        bLObj.strInitValue = (((cells[0].i * cells[0].i) * resistance).ToString());
        bLObj.strValue = bLObj.strInitValue;
        LabProgram.BLs.Add(bLObj);
    }

    /// <summary>
    /// Scans the program variables for this object's resistance entry and applies its value to the
    /// cell. Entries typed "open_joint" are skipped, so of the four registered in Start only the
    /// resistance entry, with an empty type, can match.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].name.Contains("_"))
            {
                if (LabProgram.BLs[i].strType != "open_joint")
                {
                    if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) == labObj.showName)
                    {
                        if (LabProgram.BLs[i].name.EndsWith("_" + "阻值"))
                        {
                            // float.Parse throws on text that is not a number.
                            resistance = float.Parse(LabProgram.BLs[i].strValue);

                            // Negative values are clamped to zero before reaching the cell.
                            if (resistance < 0)
                            {
                                resistance = 0;
                            }
                            cells[0].r = resistance;
                            cells[0].value = voltage;
                            RunElectrics.Circuit.hasChanged = true;
                            // Stops at the first match, so later entries with the same name are
                            // ignored.
                            return;
                        }
                    }
                }
            }
        }
    }

    protected override void AfterCircuitUpdate()
    {
        float mulValue;
        bool isOver;

        // Copies the live values into the save slots after every solve so they persist.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = voltage;
        labObj.floatDates[2] = over_i;
        labObj.boolDates[0] = isShowParam;

        if (current != cells[0].i)
        {
            current = cells[0].i;
        }

        // With zero current the ratio is undefined, so the display gets float.MaxValue.
        if (cells[0].i == 0)
        {
            mulValue = float.MaxValue;
        }
        else
        {
            // Example: node voltages 5 V and 2 V with 0.003 A give 1000; with unit 2 this becomes
            // 1.0 and with unit 3 it becomes 0.001.
            mulValue = Mathf.Abs((nodes[0].v - nodes[1].v) / cells[0].i);
        }

        if (unit == 2)
        {
            mulValue = mulValue / 1000f;
        }
        else if (unit == 3)
        {
            mulValue = mulValue / 1000000.0f;
        }

        Digit_4_S.Value = mulValue;

        // The comparison is strict, so a current exactly equal to over_i does not count as
        // overload; the sign of the current is ignored.
        isOver = over_i < Mathf.Abs(cells[0].i);
        if (isOver)
        {
            // Red marks overload; white is the normal colour.
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(1, 0, 0);
        }
        else
        {
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(1, 1, 1);
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Unlike WriteBLToObj, this loop does not filter by type, so all four entries for this
        // object are refreshed with absolute values.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].name.Contains("_"))
            {
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) == labObj.showName)
                {
                    if (LabProgram.BLs[i].name.EndsWith("_" + "阻值"))
                    {
                        LabProgram.BLs[i].strValue = resistance.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith("_" + "电流"))
                    {
                        LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith("_" + "端电压"))
                    {
                        LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith("_" + "功率"))
                    {
                        LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
                    }
                }
            }
        }
    }

    void XiuFu()
    {
    }

    protected override void SetPropertyPanel()
    {
        // Builds five panel entries whose order must match the index order that ApplyPropertyPanel
        // reads them back in.
        PropertySet propertySetObj;

        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 180f);
        Lab3D.isPropertySetsFormHasBLButton = true;

        propertySetObj = new PropertySet();
        propertySetObj.strName = "命名";
        propertySetObj.strEnd = string.Empty;
        propertySetObj.strType = "int";
        propertySetObj.strPlaceholder = string.Empty;
        propertySetObj.strProperty = labObj.showName;
        propertySetObj.isStrCannotEmpty = true;
        propertySetObj.isNameOrder = true;
        Lab3D.propertySets.Add(propertySetObj);

        propertySetObj = new PropertySet();
        propertySetObj.strName = "电压:";
        propertySetObj.strEnd = "V";
        propertySetObj.strType = "float";
        propertySetObj.strPlaceholder = string.Empty;
        propertySetObj.fProperty = voltage;
        propertySetObj.isStrCannotEmpty = true;
        // Voltage, resistance and maximum current are each limited to the inclusive range 0 to
        // float.MaxValue.
        propertySetObj.isdMinMax = true;
        propertySetObj.dmin = 0d;
        propertySetObj.isdminInclude = true;
        propertySetObj.dmax = float.MaxValue;
        propertySetObj.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySetObj);

        propertySetObj = new PropertySet();
        propertySetObj.strName = "阻值";
        propertySetObj.strEnd = "Ω";
        propertySetObj.strType = "float";
        propertySetObj.strPlaceholder = string.Empty;
        propertySetObj.fProperty = resistance;
        propertySetObj.isStrCannotEmpty = true;
        propertySetObj.isdMinMax = true;
        propertySetObj.dmin = 0d;
        propertySetObj.isdminInclude = true;
        propertySetObj.dmax = float.MaxValue;
        propertySetObj.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySetObj);

        propertySetObj = new PropertySet();
        propertySetObj.strName = "最大电流";
        propertySetObj.strEnd = "A";
        propertySetObj.strType = "float";
        propertySetObj.strPlaceholder = string.Empty;
        propertySetObj.fProperty = over_i;
        propertySetObj.isStrCannotEmpty = true;
        propertySetObj.isdMinMax = true;
        propertySetObj.dmin = 0d;
        propertySetObj.isdminInclude = true;
        propertySetObj.dmax = float.MaxValue;
        propertySetObj.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySetObj);

        propertySetObj = new PropertySet();
        propertySetObj.strName = "显示";
        propertySetObj.strType = "bool";
        propertySetObj.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySetObj);
    }

    protected override void ApplyPropertyPanel()
    {
        // Reads entries by position in the order SetPropertyPanel added them: name, voltage,
        // resistance, maximum current, display flag.
        int i = 0;

        labObj.showName = Lab3D.propertySets[i++].strProperty;
        voltage = Lab3D.propertySets[i++].fProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        over_i = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        if (cells.Length > 0)
        {
            cells[0].value = voltage;
            cells[0].r = resistance;
        }
        // Flags the circuit so the new voltage and resistance take effect on the next solve.
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();

        SetShowParam(isShowParam);
    }
}
