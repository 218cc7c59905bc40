/*
 * Models a two-terminal element that adds one type-U cell to the shared circuit, using an internal
 * resistance and the negated voltage as the cell value. It keeps three floats and two bools in
 * labObj.floatDates and labObj.boolDates: InitCircuit appends them in a fixed order, Start reads
 * them back by index and AfterCircuitUpdate writes them back by index. Start publishes five named
 * entries to LabProgram.BLs, WriteBLToObj reads edits of the two untyped entries back into the
 * cell, and AfterCircuitUpdate refreshes all five after each solve. If the absolute cell current
 * exceeds over_current, the element marks itself burnt out and removes its cell, and the setters
 * re-add the cell only while it is not burnt out.
 */
using System; using System.Runtime.CompilerServices; using Lab.Electrics.Kernel;
public class _DianYuan_XuDianChi_1_S : ElectricsDevice
{
    /// <summary>
    /// Stored at floatDates[0] and copied into cells[0].r.
    /// </summary>
    private float resistance;
    private float voltage;
    /// <summary>
    /// Threshold that AfterCircuitUpdate compares against the absolute cell current with a strict
    /// greater-than.
    /// </summary>
    private float over_current;
    /// <summary>
    /// Stored at boolDates[1]. Once set, it stays set until XiuFu clears it, and while it is set
    /// the setters leave the cell out of the circuit.
    /// </summary>
    private bool isBurnout;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // The order of these Add calls fixes the indices that Start and AfterCircuitUpdate use:
        // floats 0 resistance, 1 voltage, 2 over_current; bools 0 isShowParam, 1 isBurnout.
        // Reordering them would swap values on restore.
        labObj.floatDates.Add(resistance); labObj.floatDates.Add(voltage); labObj.floatDates.Add(over_current);
        labObj.boolDates.Add(isShowParam); labObj.boolDates.Add(isBurnout);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // The cell joins nodes[0] to nodes[1] and stores the voltage negated, the same sign
        // convention that Start, SetU and WriteBLToObj use for cells[0].value.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance * 1, -voltage * 1);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
        SetParamText();

        // Naming is skipped while loading, so a name restored with the object is kept.
        if (!Lab3D.isLoading)
        {
            int num = 0;
            // The candidate name is a fixed prefix plus (ObjNameNO - 1 + num). For example, with
            // ObjNameNO 5, another object already named prefix+4 makes num 1 and the candidate
            // prefix+5.
            labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22990) + (((Lab3D.ObjNameNO - 1) + num));
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                {
                    // The object's own entry is skipped so it does not clash with itself.
                    continue;
                }
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    num++;
                    labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22990) + (((Lab3D.ObjNameNO - 1) + num));
                    // After the loop's i++, setting i to -1 restarts the scan at index 0, so each
                    // new candidate is checked against every object again.
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new UnityEngine.Vector3(30, 30, 0);
        // Three menu entries all start in state 2. AfterCircuitUpdate later switches entry 1
        // between 2 while burnt out and 0 otherwise.
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9942);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20346);
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10032);
        labObj.labMenu.iMenuState[2] = 2;
        labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20434);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        LabProgram.BL bl;
        // base.Start runs first. The lines after it then overwrite the fields and the cell with
        // whatever the labObj lists hold.
        base.Start();

        resistance = labObj.floatDates[0];
        voltage = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];
        cells[0].r = resistance;
        cells[0].value = -voltage;
        SetParamText();
        SetShowParam(isShowParam);

        // Each entry is named showName plus a suffix. The first two have an empty strType, and the
        // last three share one type string that WriteBLToObj skips, so only resistance and voltage
        // can be written back from outside.
        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20564);
        bl.strType = string.Empty;
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23000);
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21832);
        bl.strType = string.Empty;
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23016);
        bl.strInitValue = voltage.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20586);
        bl.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20594);
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20602);
        bl.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20610);
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20618);
        bl.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22290);
        // The initial power is i²·R. For example, i = 2 and resistance 0.5 give 2.
        bl.strInitValue =( cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        int i;
        // Only entries whose name contains the separator string and whose text before the first
        // separator equals showName apply to this object. The suffix then picks the field.
        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
                if (LabProgram.BLs[i].strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210))
                {
                    continue;
                }
                if (!LabProgram.BLs[i].name.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840)))
                {
                    continue;
                }
                // The Contains check above ensures IndexOf is not -1, so Substring gets a valid
                // length.
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) != labObj.showName)
                {
                    continue;
                }
                if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20564)))
                {
                    // float.Parse throws a FormatException if strValue is not numeric. A negative
                    // resistance is clamped to 0, while voltage below is not clamped.
                    resistance = float.Parse(LabProgram.BLs[i].strValue);
                    if (resistance < 0)
                    {
                        resistance = 0;
                    }
                    cells[0].r = resistance;
                    cells[0].value = -voltage;
                    continue;
                }

                if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21832)))
                {
                    voltage = float.Parse(LabProgram.BLs[i].strValue);
                    cells[0].r = resistance;
                    cells[0].value = -voltage;
                    continue;
                }
        }
        // Marks the circuit as changed after the loop, even when no entry matched.
        RunElectrics.Circuit.hasChanged = true;
    }

    /// <summary>
    /// 更新电路后查询相应的接口更新mod的状态
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = voltage;
        labObj.floatDates[2] = over_current;

        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = isBurnout;

        // A burnt-out element only keeps its menu state, because its cell is already out of the
        // circuit.
        if (isBurnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;
            // The check uses the absolute value, so current in either direction counts. For
            // example, with over_current 1.5, i = -2 trips it because 2 > 1.5. With over_current
            // 0, any nonzero current trips it.
            if (UnityEngine.Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                SetMsgText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22312));
                SetTextColor(UnityEngine.Color.yellow);
                SetShowMsg(true);
                // Once removed, the cell stays out of the solve until XiuFu re-adds it, because
                // the setters skip AddCell while isBurnout is true.
                RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
            }
        }
        SetParamText();
        SetShowParam(isShowParam);

        int i;
        // Uses the same prefix matching as WriteBLToObj but without the type filter, so all five
        // entries for this object are refreshed.
        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
                if (!LabProgram.BLs[i].name.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840)))
                {
                    continue;
                }
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) == labObj.showName)
                {
                    if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20564)))
                    {
                        LabProgram.BLs[i].strValue = resistance.ToString();
                        continue;
                    }

                    if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21832)))
                    {
                        LabProgram.BLs[i].strValue = voltage.ToString();
                        continue;
                    }

                    if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20586)))
                    {
                        LabProgram.BLs[i].strValue = cells[0].i.ToString();
                        continue;
                    }

                    if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20602)))
                    {
                        // The reported voltage is the negated cell u, which flips the sign to
                        // match the negated cell value.
                        LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
                        continue;
                    }

                    if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20618)))
                    {
                        LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                        continue;
                    }
                }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool SetR(float r, out string msg)
    {
        // No range check is done here, unlike the clamp to 0 in WriteBLToObj.
        resistance = r;
        // The cell is removed and, unless burnt out, re-added so the circuit takes in the changed value.
        RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
        cells[0].r = resistance;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
        SetParamText();
        msg = string.Empty;
        // Always reports success with an empty message.
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool SetU(float voltage, out string msg)
    {
        // Follows the same remove, update and conditional re-add steps as SetR, writing the
        // negated value into the cell.
        RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
        cells[0].value = -voltage;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
        SetParamText();
        msg = string.Empty;
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public float GetOverI()
    {
        return over_current;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool SetOverI(float i, out string msg)
    {
        // Zero and negative thresholds are rejected with a message, and over_current keeps its old
        // value.
        if (i <= 0)
        {
            msg = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22330);
            return false;
        }
        over_current = i;
        msg = string.Empty;
        // No cell field changes here. The cell is still removed and re-added unless burnt out, as
        // in the other setters.
        RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
        return true;
    }

    /// <summary>
    /// 查询当前状态是否烧毁
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsBurnout()
    {
        return isBurnout;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // The label is built only from the voltage and resistance fields, each placed between
        // fixed text fragments. The cell's current and voltage are not shown.
        string text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22352) + voltage.ToString() + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22364) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22372) + resistance.ToString() + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20920);
        SetParamText(text);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
        // Clears the burnt-out state, restores the white text colour, hides the message and
        // re-adds the cell unconditionally. The menu entry state is reset on the next
        // AfterCircuitUpdate.
        isBurnout = false;
        SetTextColor(UnityEngine.Color.white);
        SetShowMsg(false);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        // Five entries are added in this order: name, voltage, resistance, over_current, show
        // flag. ApplyPropertyPanel reads them back by that same index order, so the two methods
        // must stay in step.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new UnityEngine.Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet propertySet = new PropertySet();
        // 保存的是名称
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20696);
        propertySet.strEnd = string.Empty;
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7264);
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        // Along with isStrCannotEmpty, this marks the name entry for the panel's own name
        // handling; the name is applied back to labObj.showName in ApplyPropertyPanel.
        propertySet.isNameOrder = true;

        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        // 保存的是数字
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22388);
        propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22398);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = voltage;
        propertySet.isStrCannotEmpty = true;

        // Each numeric entry allows the inclusive range from 0 to float.MaxValue.
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        // 保存的是数字
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22406);
        propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20710);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);

        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = resistance;
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22416);
        propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20732);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = over_current;
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20754);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7320);
        propertySet.bProperty = isShowParam;

        Lab3D.propertySets.Add(propertySet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        String msg = string.Empty;
        int i = 0;

        // Each line takes the next index, so this order mirrors SetPropertyPanel.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        voltage = Lab3D.propertySets[i++].fProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        over_current = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        SetShowParam(isShowParam);
        // The fields are assigned above before the setters run. The setters' return values and
        // messages are not checked, and SetR runs last, so the cell ends up with the panel's
        // resistance.
        SetU(voltage, out msg);
        SetOverI(over_current, out msg); 
        SetR(resistance, out msg);
    }
}
