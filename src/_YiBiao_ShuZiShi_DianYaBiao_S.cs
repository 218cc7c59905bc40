/*
 * Models a digital meter as one resistive cell between two circuit nodes, shows the voltage across
 * it on a four-digit display, and lights an indicator and a point light when the current's
 * magnitude exceeds a threshold. InitCircuit builds the menu, the saved-data slots, the cell and
 * the scene references, and picks a unique display name. Start then loads the saved values into
 * the fields and the cell and registers four named program variables. AfterCircuitUpdate runs
 * after a solve: it saves the fields, updates the display and indicator, and refreshes those
 * variables. WriteBLToObj and ApplyPropertyPanel push edits back into the cell and mark the
 * circuit as changed.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;
using UnityEngine.UI;



public class _YiBiao_ShuZiShi_DianYaBiao_S : ElectricsDevice {

    /// <summary>
    /// Found by child name in InitCircuit; receives the scaled voltage each circuit update.
    /// </summary>
    Common_Digit_4_S Digit_4_S;

    /// <summary>
    /// Only 2 (multiply by 1000) and 3 (divide by 1000) change the displayed value; at 0 the
    /// voltage is shown unscaled.
    /// </summary>
    int unit = 0;

    /// <summary>
    /// Indicator whose colours switch between red and grey depending on the over-current test.
    /// </summary>
    GameObject ZhiShiDeng_GuoZai;

    /// <summary>
    /// Public, so it is assigned outside this class; enabled only while the current exceeds over_i.
    /// </summary>
    public GameObject gmePointLight;

    /// <summary>
    /// over_i is the current threshold for the indicator; voltage keeps the last measured node
    /// difference.
    /// </summary>
    float resistance, voltage, over_i;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit() {
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = StringStore.Instance.Get(9942);
        labObj.labMenu.strMenu[1] = StringStore.Instance.Get(10032);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;

        // The order of these Adds fixes the slot indexes: float 0 is resistance, float 1 is
        // over_i, bool 0 is isShowParam. Start and AfterCircuitUpdate rely on this order.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_i);

        labObj.boolDates.Add(isShowParam);

        nodes = new Lab.Electrics.Kernel.CircuitNode[2];
        nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
        nodes[1] = new Lab.Electrics.Kernel.CircuitNode();
        cells = new Lab.Electrics.Kernel.CircuitCell[1];
        // Start later overwrites the cell's r and value with the saved resistance.
        cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.R, 0, resistance);

        RunElectrics.Circuit.AddCell(cells[0]);

        Digit_4_S = transform.Find(StringStore.Instance.Get(28544)).GetComponent<Common_Digit_4_S>();
        ZhiShiDeng_GuoZai = transform.Find(StringStore.Instance.Get(28562)).gameObject;

        // When not loading, the name is a fixed prefix plus ObjNameNO - 1 + nameNo. On a clash,
        // nameNo grows and the scan restarts. Example: with ObjNameNO 3 it first tries 2, and if
        // another object already has 2 it tries 3 and checks every object again.
        if (!Lab3D.isLoading) {
            int nameNo = 0;
            labObj.showName = StringStore.Instance.Get(28638) + (Lab3D.ObjNameNO - 1 + nameNo);
            for (int i = 0; i < Lab3D.labObjs.Count; i++) {
                if (Lab3D.labObjs[i] == labObj) continue;
                if (labObj.showName == Lab3D.labObjs[i].showName) {
                    nameNo++;
                    labObj.showName = StringStore.Instance.Get(28638) + (Lab3D.ObjNameNO - 1 + nameNo);
                    // Set to -1 so that the loop's i++ restarts the scan at index 0.
                    i = -1;
                    continue;
                }
            }
        }
        labObj.settingDialogName = StringStore.Instance.Get(20434);
        PropertyPanelViewModel.Title = StringStore.Instance.Get(28648); 
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText() {
        string strText = StringStore.Instance.Get(28610) + resistance.ToString() + StringStore.Instance.Get(20920);
        strText += StringStore.Instance.Get(23814) + over_i.ToString() + StringStore.Instance.Get(23832);
        SetParamText(strText);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start() {
        base.Start();

        // For a new object these are the values InitCircuit just added.
        resistance = labObj.floatDates[0];
        over_i = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];

        cells[0].r = resistance;
        cells[0].value = resistance;

        SetParamText();
        SetShowParam(isShowParam);
        // Each variable is named showName plus a suffix. Only the first has an empty type; the
        // other three carry the type string that WriteBLToObj skips, so only resistance is read
        // back into the device.
        LabProgram.BL bl;
        bl = new LabProgram.BL();
        bl.name = labObj.showName + StringStore.Instance.Get(20564);
        bl.strType = string.Empty;
        bl.strNote = StringStore.Instance.Get(28624);
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + StringStore.Instance.Get(20586);
        bl.strType = StringStore.Instance.Get(12210);
        bl.strNote = StringStore.Instance.Get(20594);
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + StringStore.Instance.Get(20602);
        bl.strType = StringStore.Instance.Get(12210);
        bl.strNote = StringStore.Instance.Get(20610);
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + StringStore.Instance.Get(20618);
        bl.strType = StringStore.Instance.Get(12210);
        bl.strNote = StringStore.Instance.Get(20626);
        // Power is taken as i squared times R.
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    /// <summary>
    /// Applies the first matching variable of this object ending in the resistance suffix, parsing
    /// its text. A negative result is clamped to 0, and text that float.Parse cannot read throws.
    /// hasChanged is set even when nothing matched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL) {
        for (int i = 0; i < LabProgram.BLs.Count; i++) {
            if (LabProgram.BLs[i].strType == StringStore.Instance.Get(12210)) continue;
            if (!LabProgram.BLs[i].name.Contains(StringStore.Instance.Get(8840))) continue;
            // The whole part before the separator must equal showName, so another object whose
            // name only begins with this one does not match.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(StringStore.Instance.Get(8840))) != labObj.showName) continue;
            if (!LabProgram.BLs[i].name.EndsWith(StringStore.Instance.Get(20564))) continue;
            resistance = float.Parse(LabProgram.BLs[i].strValue);
            if (resistance < 0) {
                resistance = 0;
            }
            cells[0].r = resistance;
            cells[0].value = resistance;
            break;
        }
        RunElectrics.Circuit.hasChanged = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate() {
        float fValue = 0;

        // Keeps the saved slots in step with the current fields after every solve.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = over_i;
        labObj.boolDates[0] = isShowParam;

        // Gives Node2 minus Node1. Example: Node1 at 2 and Node2 at 5 gives 3.
        fValue = -(cells[0].Node1.v - cells[0].Node2.v);
        if (voltage != fValue) {
            voltage = fValue;
        }
        // Example: 3 becomes 3000 with unit 2, or 0.003 with unit 3.
        if (unit == 2) {
            fValue *= 1000;
        } else if (unit == 3) {
            fValue /= 1000;
        }
        Digit_4_S.Value = fValue;

        // The magnitude is compared, so either direction of current trips the indicator, but a
        // current exactly equal to over_i does not. With over_i at 0, any nonzero current lights
        // it.
        if (over_i < Mathf.Abs(cells[0].i)) {
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(1f, 0.2f, 0.2f, 1f);
            // Sets a named colour property as well as the base colour, so both shading channels
            // follow the state.
            ZhiShiDeng_GuoZai.GetComponent<MeshRenderer>().material.SetColor(StringStore.Instance.Get(23560), new Color(1, 0, 0, 1));
            gmePointLight.GetComponent<Light>().enabled = true;
        }
        else {
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(0.9137255f, 0.9137255f, 0.9137255f, 1f);
            ZhiShiDeng_GuoZai.GetComponent<MeshRenderer>().material.SetColor(StringStore.Instance.Get(23560), new Color(0.01f, 0.01f, 0.01f, 1));
            gmePointLight.GetComponent<Light>().enabled = false;
        }
        SetParamText();
        SetShowParam(isShowParam);

        // Refreshes this object's variables using the same name-prefix test as WriteBLToObj.
        // Current and voltage are negated to match the sign used for the display, and power is
        // reported as a magnitude.
        for (int i = 0; i < LabProgram.BLs.Count; i++) {
            if (!LabProgram.BLs[i].name.Contains(StringStore.Instance.Get(8840))) continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(StringStore.Instance.Get(8840))) != labObj.showName) continue;
            if (LabProgram.BLs[i].name.EndsWith(StringStore.Instance.Get(20564))) {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(StringStore.Instance.Get(20586))) {
                LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(StringStore.Instance.Get(20602))) {
                LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(StringStore.Instance.Get(20618))) {
                LabProgram.BLs[i].strValue = (Mathf.Abs(cells[0].i * cells[0].i * resistance)).ToString();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void XiuFu() {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel() {
        PropertySet ps;

        // Rebuilds the shared panel with four entries. ApplyPropertyPanel reads them back by
        // position, so their order must stay the same in both methods.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 155);
        Lab3D.isPropertySetsFormHasBLButton = true;

        ps = new PropertySet();
        ps.strName = StringStore.Instance.Get(20696);
        ps.strEnd = string.Empty;
        ps.strType = StringStore.Instance.Get(7264);
        ps.strPlaceholder = string.Empty;
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = StringStore.Instance.Get(28610);
        ps.strEnd = StringStore.Instance.Get(20710);
        ps.strType = StringStore.Instance.Get(7280);
        ps.strPlaceholder = string.Empty;
        ps.fProperty = resistance;
        ps.isStrCannotEmpty = true;
        // Resistance is limited to the inclusive range from 0 to float.MaxValue.
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = StringStore.Instance.Get(22416);
        ps.strEnd = StringStore.Instance.Get(20732);
        ps.strType = StringStore.Instance.Get(7280);
        ps.strPlaceholder = string.Empty;
        ps.fProperty = over_i;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = StringStore.Instance.Get(20754);
        ps.strType = StringStore.Instance.Get(7320);
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel() {
        int iIndex = 0;

        // Reads the entries in the order SetPropertyPanel added them: name, resistance, threshold,
        // then the visibility flag.
        labObj.showName = Lab3D.propertySets[iIndex++].strProperty;
        resistance = Lab3D.propertySets[iIndex++].fProperty;
        over_i = Lab3D.propertySets[iIndex++].fProperty;
        isShowParam = Lab3D.propertySets[iIndex++].bProperty;

        if (cells.Length > 0) {
            cells[0].value = resistance;
        }
        // Marks the circuit so the new resistance is included in the next solve.
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }

}
