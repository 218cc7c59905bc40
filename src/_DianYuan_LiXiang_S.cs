/*
 * Models an ideal voltage source with an internal resistance as a single circuit cell between two
 * nodes. The resistance, voltage and show-parameter flag are saved in the lab object's float and
 * bool lists at fixed indices, and Start reads them back into the fields and the cell. Start also
 * publishes five program variables, each named after the object's display name plus a suffix.
 * WriteBLToObj pulls edited r and u values from those variables into the cell, and
 * AfterCircuitUpdate writes the current values and the solved results back into them. The property
 * panel is built and read back in one fixed order.
 */
using System;
using UnityEngine;
using Lab;
using Lab.Electrics;
using Lab.Electrics.Kernel;

public class _DianYuan_LiXiang_S : ElectricsDevice
{
    /// <summary>
    /// Internal resistance in ohms, also stored in the cell's r. Setters keep it at 0 or above.
    /// </summary>
    private float resistance;
    /// <summary>
    /// Source voltage as shown to the user. The cell stores it negated in value.
    /// </summary>
    private float voltage;

    protected override void InitCircuit()
    {
        int name_no;
        int i;

        // Order matters: Start and AfterCircuitUpdate use floatDates[0] for resistance,
        // floatDates[1] for voltage and boolDates[0] for the flag.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(voltage);
        labObj.boolDates.Add(isShowParam);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // The voltage goes into the cell with its sign flipped, so a positive user voltage becomes
        // a negative cell value.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, -voltage);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
        SetParamText();

        // Default names are only assigned when the object is newly placed, not while a saved lab
        // is loading.
        if (!Lab3D.isLoading)
        {
            name_no = 0;
            labObj.showName = "理想电源" + (Lab3D.ObjNameNO - 1 + name_no);

            for (i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (!ReferenceEquals(Lab3D.labObjs[i], labObj) && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    name_no++;
                    labObj.showName = "理想电源" + (Lab3D.ObjNameNO - 1 + name_no);
                    // Resetting to -1 restarts the scan from the first object after each rename,
                    // so the new name is checked against every object again. For example, with
                    // ObjNameNO 3 the first try is "理想电源2". If that name is taken it becomes
                    // "理想电源3", and the whole list is rescanned.
                    i = -1;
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
        labObj.labMenu.strMenu[0] = "菜单项1";
        labObj.labMenu.iMenuState[0] = (int)LabMenu.MenuState.menuEditState;
        labObj.labMenu.strMenu[1] = "菜单项2";
        labObj.labMenu.iMenuState[1] = (int)LabMenu.MenuState.menuEditState;
        labObj.settingDialogName = "设置对话框";
    }

    public override void Start()
    {
        LabProgram.BL new_BL;

        base.Start();

        resistance = labObj.floatDates[0];
        voltage = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];
        cells[0].r = resistance;
        cells[0].value = -voltage;
        SetParamText();
        SetShowParam(isShowParam);

        // Each variable is named "<showName>/<suffix>". Entries with an empty type (r, u) are
        // editable inputs, and "float" entries (i, U, P) are solved outputs.
        new_BL = new LabProgram.BL();
        new_BL.name = labObj.showName + "/r";
        new_BL.strType = string.Empty;
        new_BL.strNote = "电阻阻值";
        new_BL.strInitValue = resistance.ToString();
        new_BL.strValue = new_BL.strInitValue;
        LabProgram.BLs.Add(new_BL);

        new_BL = new LabProgram.BL();
        new_BL.name = labObj.showName + "/u";
        new_BL.strType = string.Empty;
        new_BL.strNote = "外部电压";
        new_BL.strInitValue = voltage.ToString();
        new_BL.strValue = new_BL.strInitValue;
        LabProgram.BLs.Add(new_BL);

        new_BL = new LabProgram.BL();
        new_BL.name = labObj.showName + "/i";
        new_BL.strType = "float";
        new_BL.strNote = "电流";
        new_BL.strInitValue = cells[0].i.ToString();
        new_BL.strValue = new_BL.strInitValue;
        LabProgram.BLs.Add(new_BL);

        new_BL = new LabProgram.BL();
        new_BL.name = labObj.showName + "/U";
        new_BL.strType = "float";
        new_BL.strNote = "电压";
        new_BL.strInitValue = cells[0].u.ToString();
        new_BL.strValue = new_BL.strInitValue;
        LabProgram.BLs.Add(new_BL);

        new_BL = new LabProgram.BL();
        new_BL.name = labObj.showName + "/P";
        new_BL.strType = "float";
        new_BL.strNote = "电阻功率";
        // Power in the resistance is i²·r. For example, i = 0.5 A and r = 4 Ω gives 1 W.
        new_BL.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        new_BL.strValue = new_BL.strInitValue;
        LabProgram.BLs.Add(new_BL);
    }

    public void WriteBLToObj(string strSubBL)
    {
        int i;

        // Entries typed "float" are the computed outputs, so they are skipped and only r and u are
        // read back.
        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "float")
            {
            }
            else if (LabProgram.BLs[i].name.Contains("/"))
            {
                // Only the text before the first "/" is compared. A display name that itself
                // contains "/" therefore never matches.
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("/")) == labObj.showName)
                {
                    if (LabProgram.BLs[i].name.EndsWith("/r"))
                    {
                        // float.Parse throws if the stored text is not a number.
                        resistance = float.Parse(LabProgram.BLs[i].strValue);

                        if (resistance < 0)
                        {
                            resistance = 0;
                        }

                        cells[0].r = resistance;
                        cells[0].value = -voltage;
                    }
                    else if (LabProgram.BLs[i].name.EndsWith("/u"))
                    {
                        voltage = float.Parse(LabProgram.BLs[i].strValue);
                        cells[0].r = resistance;
                        cells[0].value = -voltage;
                    }
                }
                else;
            }
            else;
        }
        // Marks the circuit as changed so the solver runs again with the new cell values.
        RunElectrics.Circuit.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        int i;

        // Keeps the saved lists in step with the fields after every circuit update, so a save
        // stores the current values.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = voltage;
        labObj.boolDates[0] = isShowParam;
        SetParamText();
        SetShowParam(isShowParam);

        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].name.Contains("/"))
            {
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("/")) == labObj.showName)
                {
                    if (LabProgram.BLs[i].name.EndsWith("/r"))
                    {
                        LabProgram.BLs[i].strValue = resistance.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith("/u"))
                    {
                        LabProgram.BLs[i].strValue = voltage.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith("/i"))
                    {
                        LabProgram.BLs[i].strValue = cells[0].i.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith("/U"))
                    {
                        // The cell voltage is negated back, matching the sign flip used for the
                        // source value.
                        LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith("/P"))
                    {
                        LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                    }
                    else;
                }
                else;
            }
            else;
        }
    }

    public float GetR()
    {
        return resistance;
    }

    /// <summary>
    /// A negative resistance is rejected with a message and the cell is left untouched. Otherwise
    /// it returns true with an empty message.
    /// </summary>
    public bool SetR(float r, out string msg)
    {
        if (r < 0)
        {
            msg = "电阻值不得小于0";
            return false;
        }
        else;

        // The cell is removed and re-added around the change so the circuit registers it again.
        RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
        resistance = r;
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
        cells[0].r = resistance;
        msg = string.Empty;
        SetParamText();

        return true;
    }

    public bool SetU(float voltage, out string msg)
    {
        // Uses the same remove/re-add pattern as SetR and always reports success.
        RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
        cells[0].value = -voltage;
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
        msg = string.Empty;
        SetParamText();

        return true;
    }

    /// <summary>
    /// Builds a two-line label with the voltage first and the resistance second.
    /// </summary>
    protected override void SetParamText()
    {
        string param_string = string.Empty;

        param_string = param_string + "电压值：" + voltage.ToString() + "\r\n";
        param_string = param_string + "电阻值：" + resistance.ToString() + "\r\n";

        SetParamText(param_string);
    }

    protected override void SetPropertyPanel()
    {
        PropertySet new_propertySet;

        // The four entries are added in a fixed order: name, voltage, resistance, show flag.
        // ApplyPropertyPanel reads them back by that same index order, so both methods must change
        // together.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 155);
        Lab3D.isPropertySetsFormHasBLButton = true;

        new_propertySet = new PropertySet();
        new_propertySet.strName = "模型名称";
        new_propertySet.strEnd = string.Empty;
        new_propertySet.strType = "string";
        new_propertySet.strPlaceholder = string.Empty;
        new_propertySet.strProperty = labObj.showName;
        new_propertySet.isStrCannotEmpty = true;
        new_propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(new_propertySet);

        new_propertySet = new PropertySet();
        new_propertySet.strName = "电压值";
        new_propertySet.strEnd = "V";
        new_propertySet.strType = "float";
        new_propertySet.strPlaceholder = string.Empty;
        new_propertySet.fProperty = voltage;
        new_propertySet.isStrCannotEmpty = true;
        // The voltage entry is limited to 0 up to float.MaxValue, both ends included.
        new_propertySet.isdMinMax = true;
        new_propertySet.dmin = 0;
        new_propertySet.isdminInclude = true;
        new_propertySet.dmax = float.MaxValue;
        new_propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(new_propertySet);

        new_propertySet = new PropertySet();
        new_propertySet.strName = "电阻阻值";
        new_propertySet.strEnd = "Ω";
        new_propertySet.strType = "float";
        new_propertySet.strPlaceholder = string.Empty;
        new_propertySet.fProperty = resistance;
        new_propertySet.isStrCannotEmpty = true;
        new_propertySet.isdMinMax = true;
        new_propertySet.dmin = 0;
        new_propertySet.isdminInclude = true;
        new_propertySet.dmax = float.MaxValue;
        new_propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(new_propertySet);

        new_propertySet = new PropertySet();
        new_propertySet.strName = "显示参数";
        new_propertySet.strType = "bool";
        new_propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(new_propertySet);
    }

    protected override void ApplyPropertyPanel()
    {
        int read_bit;
        string msg;

        read_bit = 0;
        // read_bit walks the panel entries in the order SetPropertyPanel added them.
        labObj.showName = Lab3D.propertySets[read_bit++].strProperty;

        voltage = Lab3D.propertySets[read_bit++].fProperty;
        resistance = Lab3D.propertySets[read_bit++].fProperty;

        isShowParam = Lab3D.propertySets[read_bit++].bProperty;
        SetShowParam(isShowParam);

        // Voltage is applied before resistance. Any rejection message from SetR is discarded.
        SetU(voltage, out msg);
        SetR(resistance, out msg);
    }
}
