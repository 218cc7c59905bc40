/*
 * Models a two-terminal element as one resistor cell and turns a child object according to the
 * current the solver reports through that cell. InitCircuit builds and registers the cell and
 * seeds the saved-data lists. Start reads those lists back and publishes four LabProgram BL
 * entries. AfterCircuitUpdate runs after a circuit solve: it saves state, tests the current
 * against QiZhuangI and over_current, turns the child object and refreshes the BL values. A
 * current above over_current removes the cell from the circuit until XiuFu adds it back, and
 * resistance edits from the panel or the writable BL entry set hasChanged so the circuit
 * re-solves.
 */
using Lab.Electrics.Kernel;
using UnityEngine;

public class _DianCi_ZhiLiuDianDongJi_S : ElectricsDevice
{
    /// <summary>
    /// The five floats are stored in labObj.floatDates at indices 0 to 4 in declaration order here
    /// (resistance, fTpower, fZaShu, QiZhuangI, over_current), with isShowParam at boolDates[0];
    /// InitCircuit, Start and AfterCircuitUpdate all depend on that order.
    /// </summary>
    private float resistance;
    private float fTpower;
    private float fZaShu;
    private float over_current;

    /// <summary>
    /// Accumulated rotation in degrees, applied to the local X axis of gmeObjZhuanZi and kept
    /// between -720 and 720.
    /// </summary>
    private float angle;
    private float QiZhuangI;
    /// <summary>
    /// Set when current exceeds over_current and cleared only by XiuFu; while it is set,
    /// AfterCircuitUpdate skips the threshold tests and rotation.
    /// </summary>
    private bool isBurnout;
    private GameObject gmeObjZhuanZi;

    protected override void InitCircuit()
    {
        // Transform.Find returns null when no child has that name, and reading .gameObject on it
        // then throws.
        gmeObjZhuanZi = transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21362)).gameObject;

        // Seeds the lists with whatever the fields hold at this point; Start reads the same
        // indices back.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(fTpower);
        labObj.floatDates.Add(fZaShu);
        labObj.floatDates.Add(QiZhuangI);
        labObj.floatDates.Add(over_current);
        labObj.boolDates.Add(isShowParam);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];

        // The single resistor cell across both nodes carries all the electrical behaviour, and
        // Start sets its resistance again from the stored value.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);

        RunElectrics.Circuit.AddCell(cells);

        // Skipped while Lab3D.isLoading is set.
        if (!Lab3D.isLoading)
        {
            int iTemp = 0;
            // The name is a prefix plus a number; for example, with ObjNameNO 3 the first try ends
            // in 2, and each clash with another object raises it to 3, 4 and so on.
            labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21412) + (Lab3D.ObjNameNO - 1 + iTemp);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj == Lab3D.labObjs[i])
                {
                    continue;
                }
                else if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    iTemp++;
                    labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21412) + (Lab3D.ObjNameNO - 1 + iTemp);
                    // Setting i to -1 restarts the scan at index 0 after the loop increment, so
                    // each new candidate is checked against every object, including those already
                    // passed.
                    i = -1;
                }
            }
        }

        // Three menu entries, all starting in state 2; AfterCircuitUpdate later switches entry 1
        // between 2 and 0 depending on isBurnout.
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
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

    public override void Start()
    {
        base.Start();

        // Reads back the stored values in the same index order InitCircuit used to add them.
        resistance = labObj.floatDates[0];
        fTpower = labObj.floatDates[1];
        fZaShu = labObj.floatDates[2];
        QiZhuangI = labObj.floatDates[3];
        over_current = labObj.floatDates[4];
        isShowParam = labObj.boolDates[0];

        // Both r and value are updated because the cell was built with resistance in its value
        // argument.
        cells[0].r = resistance;
        cells[0].value = resistance;

        SetParamText();
        SetShowParam(isShowParam);

        LabProgram.BL bl;

        // Four BL entries named showName plus a suffix; the first has an empty strType and the
        // other three share AiVF0Wc6T(12210) as their type, which WriteBLToObj uses to skip them.
        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20564);
        bl.strType = string.Empty;
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21426);
        bl.strInitValue = resistance.ToString();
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
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20626);
        // Initial power is i squared times resistance, computed from the cell's current as it
        // stands in Start.
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    /// <summary>
    /// Copies a user-edited BL value back into the resistance; only entries whose type differs from
    /// AiVF0Wc6T(12210) are considered, which leaves the resistance entry created in Start.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210)) continue;
            if (!LabProgram.BLs[i].name.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) continue;

            // An entry belongs to this object when the text before the first AiVF0Wc6T(8840)
            // equals showName, and it ends with the resistance suffix.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) == labObj.showName && LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20564)))
            {
                // float.Parse throws on text that is not a number, and negative results are
                // clamped to 0.
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                if (resistance < 0) resistance = 0;
                cells[0].r = resistance;
                cells[0].value = resistance;
                // Flags the circuit so it is solved again with the new resistance; the method
                // returns after the first matching entry.
                RunElectrics.Circuit.hasChanged = true;
                return;
            }
        }
    }

    protected override void AfterCircuitUpdate()
    {
        // Saves the current state back to the persistence lists after each solve.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = fTpower;
        labObj.floatDates[2] = fZaShu;
        labObj.floatDates[3] = QiZhuangI;
        labObj.floatDates[4] = over_current;
        labObj.boolDates[0] = isShowParam;

        if (isBurnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;
            SetTextColor(Color.white);

            // A current magnitude above over_current burns the element out and removes its cell
            // from the circuit; with over_current at 0, any nonzero current does this.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                RunElectrics.Circuit.RemoveCell(cells);
                SetMsgText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21444));
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
            else if (Mathf.Abs(cells[0].i) >= QiZhuangI && Mathf.Abs(cells[0].i) < over_current)
            {
                // Example: fTpower 2, fZaShu 3 and current 0.5 give t = 3, and with deltaTime 0.02
                // the step is -3 × 0.02 × 100 = -6 degrees; the sign of the current sets the
                // direction, and the step is clamped to ±50 degrees.
                float t = fTpower * fZaShu * cells[0].i;
                float step = -t * Time.deltaTime * 100;
                if (step < -50) { step = -50; }
                else if (step > 50) { step = 50; }
                angle = angle + step;

                // Wraps by whole multiples of 720 degrees, so 730 becomes 10 and -725 becomes -5.
                while (angle > 720) { angle = angle - 720; }
                while (angle < -720) { angle = angle + 720; }
                gmeObjZhuanZi.transform.localEulerAngles = new Vector3(angle, 0, 0);
            }
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Refreshes this object's BL entries, matched by the same prefix rule as WriteBLToObj and
        // dispatched by suffix.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) != labObj.showName) continue;

            if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20564)))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20586)))
            {
                // Current and voltage are published with their signs inverted relative to the
                // cell's values.
                LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20602)))
            {
                LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20618)))
            {
                // Power is i squared times resistance, wrapped in Abs.
                float resistancePower = Mathf.Abs(cells[0].i * cells[0].i * resistance);
                LabProgram.BLs[i].strValue = resistancePower.ToString();
            }
        }
    }

    /// <summary>
    /// Clears the burnout state and adds the same cell instance back to the circuit; the next
    /// AfterCircuitUpdate returns menu entry 1 to state 0.
    /// </summary>
    void XiuFu()
    {
        SetShowMsg(false);
        isBurnout = false;

        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }

    /// <summary>
    /// Builds the parameter text from three labelled values: resistance, QiZhuangI and
    /// over_current.
    /// </summary>
    protected override void SetParamText()
    {
        string strParam = string.Empty;

        strParam = strParam + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20906) + resistance.ToString() + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20666);
        strParam = strParam + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21458) + QiZhuangI.ToString() + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20690);
        strParam = strParam + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21476) + over_current.ToString() + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20690);
        SetParamText(strParam);
    }

    /// <summary>
    /// Property rows are added in a fixed order (name, resistance, fTpower, fZaShu, QiZhuangI,
    /// over_current, isShowParam), which ApplyPropertyPanel reads back by position.
    /// </summary>
    protected override void SetPropertyPanel()
    {
        PropertySet ps;

        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 230);

        Lab3D.isPropertySetsFormHasBLButton = true;

        ps = new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20696);
        ps.strEnd = string.Empty;
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7264);
        ps.strPlaceholder = string.Empty;
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20906);
        ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20710);
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
        ps.strPlaceholder = string.Empty;
        ps.fProperty = resistance;
        ps.isStrCannotEmpty = true;
        // Resistance is limited to zero or more, with both bounds inclusive.
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21494);
        ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21508);
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7352);
        ps.strPlaceholder = string.Empty;
        ps.fProperty = fTpower;
        ps.isStrCannotEmpty = true;
        // fTpower, and fZaShu below, are limited to the range 1 to 9 inclusive.
        ps.isdMinMax = true;
        ps.dmin = 1;
        ps.isdminInclude = true;
        ps.dmax = 9;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21300);
        ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21508);
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7352);
        ps.strPlaceholder = string.Empty;
        ps.fProperty = fZaShu;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 1;
        ps.isdminInclude = true;
        ps.dmax = 9;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21520);
        ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20732);
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
        ps.strPlaceholder = string.Empty;
        ps.fProperty = QiZhuangI;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21534);
        ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20732);
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
        ps.strPlaceholder = string.Empty;
        ps.fProperty = over_current;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //是否显示参数
        ps = new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20754);
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7320);
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }

    protected override void ApplyPropertyPanel()
    {
        // Reads the rows by a running index, so any row added to or reordered in SetPropertyPanel
        // must be matched here.
        int i = 0;

        labObj.showName = Lab3D.propertySets[i++].strProperty;

        resistance = Lab3D.propertySets[i++].fProperty;
        cells[0].r = resistance;
        cells[0].value = resistance;
        // Sets hasChanged so the circuit is solved again with the new resistance.
        RunElectrics.Circuit.hasChanged = true;
        fTpower = Lab3D.propertySets[i++].fProperty;
        fZaShu = Lab3D.propertySets[i++].fProperty;
        QiZhuangI = Lab3D.propertySets[i++].fProperty;
        over_current = Lab3D.propertySets[i++].fProperty;

        isShowParam = Lab3D.propertySets[i++].bProperty;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
