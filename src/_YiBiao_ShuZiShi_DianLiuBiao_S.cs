/*
 * Models a digital ammeter as a single resistive circuit cell and shows the current through it on
 * a four-digit display. InitCircuit builds the menu, picks a unique display name, seeds the
 * persisted value lists and adds the cell to the shared circuit. Start reads those lists back into
 * the fields and registers four program variables under the display name. After each solve,
 * AfterCircuitUpdate scales the reading, drives the overload lamp and refreshes those variables.
 * The property panel and WriteBLToObj feed edits back into the cell and flag the circuit for a new
 * solve.
 */
using Lab.Electrics.Kernel;
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// 电流表(EL-003) 脚本_电流表_S
/// </summary>
public class _YiBiao_ShuZiShi_DianLiuBiao_S : ElectricsDevice {

    /// <summary>
    /// Display that receives the scaled current reading in AfterCircuitUpdate.
    /// </summary>
    private Common_Digit_4_S Digit_4_S;

    /// <summary>
    /// Chooses the display scale: mA multiplies by 1000, uA by 1000000, and any other value leaves
    /// the reading in amperes.
    /// </summary>
    private int unit;

    /// <summary>
    /// Overload indicator mesh, recoloured red or grey after each solve.
    /// </summary>
    private GameObject ZhiShiDeng_GuoZai;
    /// <summary>
    /// Not assigned in this class, so it must be set before AfterCircuitUpdate runs and must carry
    /// a Light component.
    /// </summary>
    public GameObject gmePointLight;

    /// <summary>
    /// Internal resistance of the meter, in ohms, used as the cell's resistance.
    /// </summary>
    private float resistance;
    /// <summary>
    /// Last reading in amperes, with the cell current's sign flipped.
    /// </summary>
    private float current;
    /// <summary>
    /// Overload threshold in amperes, compared with the unscaled cell current whatever the display
    /// unit.
    /// </summary>
    private float over_i;


    protected override void InitCircuit() {

        Digit_4_S = transform.Find("Mesh/DigitalYiBiao_DianLiu").GetComponent<Common_Digit_4_S>();

        labObj.labMenu = new LabMenu();
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "关于知识点";
        labObj.labMenu.strMenu[1] = "参数设置";
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = (int)MenuState.参数弹窗;
        labObj.labMenu.iMenuState[1] = (int)MenuState.参数弹窗;
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.isShowing = false;

        ZhiShiDeng_GuoZai = transform.Find("Mesh/LightBengAndZhiShiDeng").gameObject;


        labObj.settingDialogName = "原理图_数字式电压表3.0";


        // Naming runs only for newly placed devices; while a scene loads, the saved name is kept.
        // The suffix starts at ObjNameNO - 1 and grows by one on each clash. Setting j to -1
        // restarts the scan, so a new suffix is checked against every object again. For example,
        // with ObjNameNO 5 and suffix 4 already taken, the name ends in 5 unless that is taken
        // too.
        if (!Lab3D.isLoading) {
            int index = 0;
            labObj.showName = "数字式电压表_" + (Lab3D.ObjNameNO - 1 + index);
            for (int j = 0; j < Lab3D.labObjs.Count; j++) {
                if (Lab3D.labObjs[j] != labObj && labObj.showName == Lab3D.labObjs[j].showName) {
                    index++;
                    labObj.showName = "数字式电压表_" + (Lab3D.ObjNameNO - 1 + index);
                    j = -1;
                }
            }
        }

        // The fields still hold their defaults here. These slots exist so Start can read saved
        // values by index: 0 is resistance, 1 is over_i, and bool 0 is isShowParam.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_i);
        labObj.boolDates.Add(isShowParam);

        labObj.isMenuEnable = true;

        nodes = new CircuitNode[2];

        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];

        // One resistor cell between the two nodes stands for the meter, so its resistance affects
        // the circuit it is placed in.
        cells[0] = new CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.R, 0f, resistance);

        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });


    }

    private void XiuFu() {
    }

    protected override void SetParamText() {
        string strParams = AheadPlan.AiVF0Wc6T(0x6fc2) + resistance.ToString() + AheadPlan.AiVF0Wc6T(0x51b8) + AheadPlan.AiVF0Wc6T(0x5d06) + over_i.ToString() + AheadPlan.AiVF0Wc6T(0x5d18);
        SetParamText(strParams);
    }

    public override void Start() {

        base.Start();

        // Start runs after InitCircuit, so these reads return either the seeded defaults or values
        // restored from a saved scene.
        resistance = labObj.floatDates[0];
        over_i = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];

        cells[0].r = resistance;
        cells[0].value = resistance;

        SetParamText();

        SetShowParam(isShowParam);

        LabProgram.BL bl;

        // Four variables are registered, each named showName plus a suffix: resistance, current,
        // voltage and power (i²·R). Only the first has an empty strType, which is what lets
        // WriteBLToObj treat it as writable.
        bl = new LabProgram.BL();
        bl.name = labObj.showName + AheadPlan.AiVF0Wc6T(0x5054); bl.strType = ""; bl.strNote = AheadPlan.AiVF0Wc6T(0x6fd0); bl.strInitValue = resistance.ToString(); bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + AheadPlan.AiVF0Wc6T(0x506a); bl.strType = AheadPlan.AiVF0Wc6T(0x2fb2); bl.strNote = AheadPlan.AiVF0Wc6T(0x5072); bl.strInitValue = cells[0].i.ToString(); bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + AheadPlan.AiVF0Wc6T(0x507a); bl.strType = AheadPlan.AiVF0Wc6T(0x2fb2); bl.strNote = AheadPlan.AiVF0Wc6T(0x5082); bl.strInitValue = cells[0].u.ToString(); bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + AheadPlan.AiVF0Wc6T(0x508a); bl.strType = AheadPlan.AiVF0Wc6T(0x2fb2); bl.strNote = AheadPlan.AiVF0Wc6T(0x5092); bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString(); bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }



    /// <summary>
    /// 将变量设置写入物体
    /// </summary>
    /// <param name="strSubBL">子仿真变量名</param>
    public void WriteBLToObj(string strSubBL) {
        for (int i = 0; i < LabProgram.BLs.Count; i++) {
            // Entries with the shared strType are output-only and are skipped, so only the
            // resistance variable can be written back.
            if (LabProgram.BLs[i].strType != AheadPlan.AiVF0Wc6T(0x2fb2)) {
                // Only entries whose text before the last underscore equals showName belong to
                // this device.
                if (LabProgram.BLs[i].name.Contains("_") && LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) == labObj.showName) {
                    if (LabProgram.BLs[i].name.EndsWith(AheadPlan.AiVF0Wc6T(0x5054))) {
                        // float.Parse throws on non-numeric text. Negative values are clamped to
                        // 0. The method returns after the first match, so a duplicate entry is
                        // never read.
                        resistance = float.Parse(LabProgram.BLs[i].strValue);
                        if (resistance < 0) {
                            resistance = 0;
                        }
                        cells[0].r = resistance;
                        cells[0].value = resistance;
                        // Marks the circuit as needing a new solve so the new resistance takes
                        // effect.
                        RunElectrics.Circuit.hasChanged = true;
                        return;
                    }
                }
            }
        }
    }

    protected override void AfterCircuitUpdate() {

        // Copies the current values into the persisted lists so a save captures them.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = over_i;
        labObj.boolDates[0] = isShowParam;

        // Negating the cell current gives the displayed sign. For example, i = -0.0025 becomes
        // 0.0025 A, which shows as 2.5 in mA mode.
        current = -cells[0].i;

        float v = current;

        switch (unit) {
            case (int)UnitType.mA:
                v *= 1000;
                break;
            case (int)UnitType.uA:
                v *= 1000000;
                break;
        }

        Digit_4_S.Value = v;

        // Strict comparison on the magnitude, so with over_i at 0 any nonzero current lights the
        // lamp.
        bool bel = over_i < Mathf.Abs(cells[0].i);

        if (bel) {
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(1f, 0.2f, 0.2f);
            ZhiShiDeng_GuoZai.GetComponent<MeshRenderer>().material.SetColor(AheadPlan.AiVF0Wc6T(0x5c08), new Color(1f, 0f, 0f));
            gmePointLight.GetComponent<Light>().enabled = true;
        } else {
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(233.0f / 255.0f, 233.0f / 255.0f, 233.0f / 255.0f);
            ZhiShiDeng_GuoZai.GetComponent<MeshRenderer>().material.SetColor(AheadPlan.AiVF0Wc6T(0x5c08), new Color(0.01f, 0.01f, 0.01f));
            gmePointLight.GetComponent<Light>().enabled = false;
        }



        SetParamText();

        SetShowParam(isShowParam);

        // Pushes live values into this device's variables. Current and voltage are negated to
        // match the display sign, and power is i²·R made non-negative.
        for (int m = 0; m < LabProgram.BLs.Count; m++) {
            if (LabProgram.BLs[m].name.Contains("_") && LabProgram.BLs[m].name.Substring(0, LabProgram.BLs[m].name.LastIndexOf("_")) == labObj.showName) {
                if (LabProgram.BLs[m].name.EndsWith(AheadPlan.AiVF0Wc6T(0x5054))) {
                    LabProgram.BLs[m].strValue = (resistance).ToString();
                } else if (LabProgram.BLs[m].name.EndsWith(AheadPlan.AiVF0Wc6T(0x506a))) {
                    LabProgram.BLs[m].strValue = (-cells[0].i).ToString();
                } else if (LabProgram.BLs[m].name.EndsWith(AheadPlan.AiVF0Wc6T(0x507a))) {
                    LabProgram.BLs[m].strValue = (-cells[0].u).ToString();
                } else if (LabProgram.BLs[m].name.EndsWith(AheadPlan.AiVF0Wc6T(0x508a))) {
                    LabProgram.BLs[m].strValue = (Mathf.Abs(cells[0].i * cells[0].i * resistance)).ToString();
                }
            }
        }

    }



    protected override void SetPropertyPanel() {
        PropertySet ps;

        // Rows are added in a fixed order of name, resistance, threshold and show flag.
        // ApplyPropertyPanel reads them back by that same index order, so the two methods must
        // change together.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 155);

        Lab3D.isPropertySetsFormHasBLButton = true;

        ps = new PropertySet();
        ps.strName = AheadPlan.AiVF0Wc6T(0x50d8);
        ps.strEnd = "";
        ps.strType = AheadPlan.AiVF0Wc6T(0x1c60);
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = AheadPlan.AiVF0Wc6T(0x6fc2);
        ps.strEnd = "Ω";
        ps.strType = AheadPlan.AiVF0Wc6T(0x1c70);
        ps.strPlaceholder = "";
        ps.fProperty = resistance;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // Resistance is limited to the range 0 through float.MaxValue, both ends included.
        ps.dmin = 0f;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = AheadPlan.AiVF0Wc6T(0x5790);
        ps.strEnd = "A";
        ps.strType = AheadPlan.AiVF0Wc6T(0x1c70);
        ps.strPlaceholder = "";
        ps.fProperty = over_i;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // The threshold has the same inclusive limits, from 0 to float.MaxValue.
        ps.dmin = 0d;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = AheadPlan.AiVF0Wc6T(0x5112);
        ps.strType = AheadPlan.AiVF0Wc6T(0x1c98);
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);

    }

    protected override void ApplyPropertyPanel() {
        int k = 0;

        // k steps through the rows in the order SetPropertyPanel built them.
        labObj.showName = Lab3D.propertySets[k].strProperty; k++;

        resistance = Lab3D.propertySets[k].fProperty; k++;

        over_i = Lab3D.propertySets[k].fProperty; k++;

        isShowParam = Lab3D.propertySets[k].bProperty; k++;

        if (cells.Length > 0) {
            cells[0].value = resistance;
        }

        // Requests a new circuit solve so the edited resistance is used in the next
        // AfterCircuitUpdate.
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);
    }
}
