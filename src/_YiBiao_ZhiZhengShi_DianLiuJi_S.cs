/*
 * Simulates a pointer galvanometer as a circuit device: a U-type cell holding the internal
 * resistance g0r sits in series with an R-type cell set by g1r, across three nodes. InitCircuit
 * builds the cells, stores five float settings and one bool in labObj's lists, gives the device a
 * unique name and sets up its menu. Start then reads those lists back by index and publishes six
 * program variables. After each circuit solve, AfterCircuitUpdate saves the settings, drives the
 * needle angle from the current through cell 0 with a damped spring step, and refreshes the
 * program variables, while the property panel and WriteBLToObj change the resistances and mark the
 * circuit for re-solving.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Lab.Electrics.Kernel;

public class _YiBiao_ZhiZhengShi_DianLiuJi_S : ElectricsDevice {

    #region *常规属性字段

    /// <summary>
    /// Needle object found in InitCircuit; every rotation write checks it for null first.
    /// </summary>
    private GameObject zhi_zhen;

    /// <summary>
    /// Its Move steps drive only the sway in Movepos, while its -50..50 range, set in InitCircuit,
    /// also clamps the current-driven angle in AfterCircuitUpdate.
    /// </summary>
    private DampedVibrationMotion motion = new DampedVibrationMotion();

    /// <summary>
    /// 500uA电流表内阻
    /// </summary>
    private float
        g0r = 240f,

    /// <summary>
    /// 500uA
    /// </summary>
        fIMaxg = 0.0005f,

    /// <summary>
    /// Rg
    /// </summary>
        g1r = 900f,

    /// <summary>
    /// 过载倍数
    /// </summary>
        over_i = 0.3f,

    /// <summary>
    /// 零位调整值
    /// </summary>
        offset = 0f,

    /// <summary>
    /// 现在读取的数值
    /// </summary>
        angle_current,

    /// <summary>
    /// 指针的期望值
    /// </summary>
        angle_stable = 0,

    /// <summary>
    /// 根据前后偏振摇动时的速度
    /// </summary>
        fSpeed;

    /// <summary>
    /// Positions sampled by Movepos on successive calls; cha is their difference and keeps its
    /// previous value while oldPos is still the zero vector.
    /// </summary>
    public Vector3 newPos, oldPos, cha;

    private float _moved = 0;
    #endregion

    #region *重载方法

    /// <summary>
    /// Start and AfterCircuitUpdate index floatDates 0..4 and boolDates 0 in the order they are
    /// added here, so adding or reordering a setting must change all three places together.
    /// </summary>
    protected override void InitCircuit() {
        zhi_zhen = transform.Find("GB/zhizhenchaohao").Find("zhizhen_gao").gameObject;
        motion = new DampedVibrationMotion();
        motion.SetRange(-50, 50);
        motion.ResetTarget(angle_current, angle_stable);

        labObj.floatDates.Add(g0r);
        labObj.floatDates.Add(fIMaxg);
        labObj.floatDates.Add(g1r);
        labObj.floatDates.Add(over_i);
        labObj.floatDates.Add(offset);

        labObj.boolDates.Add(isShowParam);

        // Cell 0 spans nodes 0 to 1 and cell 1 spans nodes 1 to 2, so node 1 joins them in series.
        nodes = new CircuitNode[3];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        nodes[2] = new CircuitNode();
        cells = new CircuitCell[2];

        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, g0r, 0f);
        cells[1] = new CircuitCell(nodes[1], nodes[2], CircuitCellType.R, 0f, g1r);
        RunElectrics.Circuit.AddCell(cells);

        SetParamText();

        #region *连线
        // Skipped while a scene is loading, so stored names stay. Otherwise it tries
        // DianLiuJi(ObjNameNO-1+i); on any clash with another object it bumps i and restarts the
        // scan (j = -1, then j++ gives 0), so the final name differs from every other object's.
        // For example, with ObjNameNO 3 and DianLiuJi2 already taken, it settles on DianLiuJi3 if
        // that name is free.
        if (!Lab3D.isLoading) {
            int i = 0, j;

            labObj.showName = "DianLiuJi" + (Lab3D.ObjNameNO - 1 + i);
            for (j = 0; j < Lab3D.labObjs.Count; j++) {
                if (Lab3D.labObjs[j] != labObj && labObj.showName == Lab3D.labObjs[j].showName) {
                    i++;
                    labObj.showName = "DianLiuJi" + (Lab3D.ObjNameNO - 1 + i);
                    j = -1;
                }
            }
        }
        #endregion

        labObj.isMenuEnable = true;

        // Two-entry context menu; iCount and both arrays must stay the same length.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "零点调节";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "断电归零";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "按键设置/Dialog_YiBiao_ZhiZhengShi_DianLiuJi_S";
    }

    /// <summary>
    /// Overwrites the field defaults with the stored values, then pushes the resistances into the
    /// cells: cell 0 gets value 0 and cell 1 gets a value equal to its resistance, the same pattern
    /// WriteBLToObj and ApplyPropertyPanel use.
    /// </summary>
    public override void Start() {
        base.Start();

        g0r = labObj.floatDates[0];
        fIMaxg = labObj.floatDates[1];
        g1r = labObj.floatDates[2];
        over_i = labObj.floatDates[3];
        offset = labObj.floatDates[4];
        isShowParam = labObj.boolDates[0];

        cells[0].r = g0r;
        cells[0].value = 0;
        cells[1].r = g1r;
        cells[1].value = cells[1].r;

        SetParamText();

        SetShowParam(isShowParam);

        LabProgram.BL bl;

        // Each variable is named showName + "_yc" + suffix; WriteBLToObj and AfterCircuitUpdate
        // find this device's variables by the text before the first "_yc", so they match only
        // while showName equals the prefix used here.
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_ycdouble_I_MaxGr";
        bl.strType = "double";
        bl.strNote = "所设置的满偏电流值(单位:安)";
        bl.strValue = bl.strInitValue = g0r.ToString();
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_ycI_m";
        bl.strType = "int";
        bl.strNote = "所检测到的电流值(单位:uA)";
        bl.strValue = bl.strInitValue = cells[0].i.ToString();
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_ycUg";
        bl.strType = "int";
        bl.strNote = "所检测到的电压值(单位:V)";
        bl.strValue = bl.strInitValue = cells[0].u.ToString();
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_ycdouble_Rg";
        bl.strType = "double";
        bl.strNote = "设置的液晶可变电阻极小值(单位:欧)";
        bl.strValue = bl.strInitValue = g1r.ToString();
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_ycI_g";
        bl.strType = "int";
        bl.strNote = "所设置的液晶可变电阻极小值(单位:欧)";
        bl.strValue = bl.strInitValue = cells[1].i.ToString();
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_ycRg_r";
        bl.strType = "int";
        bl.strNote = "所设置的液晶可变电阻当前值(单位:欧)";
        bl.strValue = bl.strInitValue = cells[1].u.ToString();
        LabProgram.BLs.Add(bl);
    }

    /// <summary>
    /// Only the two non-int variables, g0r and g1r, are applied. Each is parsed with float.Parse,
    /// which throws on non-numeric text, and negative values are clamped to 0. hasChanged is set
    /// even when nothing matched, forcing a new solve.
    /// </summary>
    public void WriteBLToObj(string strSubBL) {
        for (int a = 0; a < LabProgram.BLs.Count; a++) {
            if (LabProgram.BLs[a].strType == "int") {
                continue;
            }
            if (LabProgram.BLs[a].name.Contains("_yc")) {
                // For a device named DianLiuJi1, "DianLiuJi1_ycdouble_Rg" yields the prefix
                // DianLiuJi1 and matches, while the variables of DianLiuJi10 do not.
                if (LabProgram.BLs[a].name.Substring(0, LabProgram.BLs[a].name.IndexOf("_yc")) == labObj.showName) {
                    if (LabProgram.BLs[a].name.EndsWith("double_I_MaxGr")) {
                        g0r = float.Parse(LabProgram.BLs[a].strValue);

                        if (g0r < 0f) {
                            g0r = 0f;
                        }
                        cells[0].r = g0r;
                        cells[0].value = 0;
                    } else if (LabProgram.BLs[a].name.EndsWith("double_Rg")) {
                        g1r = float.Parse(LabProgram.BLs[a].strValue);

                        if (g1r < 0f) {
                            g1r = 0f;
                        }
                        cells[1].r = g1r;
                        cells[1].value = cells[1].r;
                    }
                }
            }
        }
        RunElectrics.Circuit.hasChanged = true;
    }

    /// <summary>
    /// Writes the settings back at the same indices Start reads, so the stored copy follows any
    /// panel or program changes.
    /// </summary>
    protected override void AfterCircuitUpdate() {
        labObj.floatDates[0] = g0r;
        labObj.floatDates[1] = fIMaxg;
        labObj.floatDates[2] = g1r;
        labObj.floatDates[3] = over_i;
        labObj.floatDates[4] = offset;

        labObj.boolDates[0] = isShowParam;

        float i = cells[0].i, g, diff, damping, acc, lastSpeed;

        // Full-scale current maps to 14.8*3 = 44.4 degrees; for example, i = 0.00025 with fIMaxg =
        // 0.0005 gives 22.2. A zero fIMaxg yields 0 instead of dividing by zero.
        g = fIMaxg != 0f ? i / fIMaxg * 14.8f * 3f : 0f;
        diff = g - angle_current;
        damping = fSpeed * 1f;

        // All three branches reduce to acc = diff - fSpeed: a spring pulling toward g with damping
        // proportional to speed, which comes to rest only with zero speed at the target.
        if (fSpeed > 0) {
            acc = diff - Mathf.Abs(damping);
        } else if (fSpeed < 0) {
            acc = diff + Mathf.Abs(damping);
        } else {
            acc = diff;
        }

        // Speed is stepped first, then the angle advances by the mean of the old and new speed
        // (trapezoid rule), both scaled by deltaTime*13; a larger factor makes the needle respond
        // faster.
        lastSpeed = fSpeed;
        fSpeed += acc * Time.deltaTime * 13f;
        angle_current += (lastSpeed + fSpeed) * 0.5f * Time.deltaTime * 13f;

        // Because of this clamp, currents above about 1.13 times full scale (50/44.4) pin the
        // needle at 50.
        if (angle_current > motion.RangeMax) {
            angle_current = motion.RangeMax;
        }
        if (angle_current < motion.RangeMin) {
            angle_current = motion.RangeMin;
        }

        if (zhi_zhen) {
            Quaternion angles = zhi_zhen.transform.localRotation;
            zhi_zhen.transform.localRotation = Quaternion.Euler(angles.x, angles.y, angle_current);
        }

        // With practically no current flowing, moving the device makes the needle swing.
        if (Mathf.Abs(i) < 1e-06f) {
            Movepos();
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Readings are published as the negated cell currents and voltages. The double_I_MaxGr
        // test comes first and the suffixes end differently, so each variable hits exactly one
        // branch.
        for (int a = 0; a < LabProgram.BLs.Count; a++) {
            if (LabProgram.BLs[a].name.Contains("_yc")) {
                if (LabProgram.BLs[a].name.Substring(0, LabProgram.BLs[a].name.IndexOf("_yc")) == labObj.showName) {
                    if (LabProgram.BLs[a].name.EndsWith("double_I_MaxGr")) {
                        LabProgram.BLs[a].strValue = g0r.ToString();
                    } else if (LabProgram.BLs[a].name.EndsWith("I_m")) {
                        LabProgram.BLs[a].strValue = (-cells[0].i).ToString();
                    } else if (LabProgram.BLs[a].name.EndsWith("Ug")) {
                        LabProgram.BLs[a].strValue = (-cells[0].u).ToString();
                    } else if (LabProgram.BLs[a].name.EndsWith("double_Rg")) {
                        LabProgram.BLs[a].strValue = g1r.ToString();
                    } else if (LabProgram.BLs[a].name.EndsWith("I_g")) {
                        LabProgram.BLs[a].strValue = (-cells[1].i).ToString();
                    } else if (LabProgram.BLs[a].name.EndsWith("Rg_r")) {
                        LabProgram.BLs[a].strValue = (-cells[1].u).ToString();
                    }
                }
            }
        }
    }

    /// <summary>
    /// ii is the xz distance moved since the previous call, scaled by 1480 into opposite start and
    /// target angles whose kick points against the x motion. For example, a move of 0.02 in +x
    /// gives start 29.6 and target -29.6. Moves with no x change, or of 0.01 or less (|angle| ≤
    /// 14.8), do nothing, and the first call only records oldPos.
    /// </summary>
    void Movepos() {
        float ii, target, start;
        newPos = transform.position;
        if (oldPos != Vector3.zero) {
            cha = newPos - oldPos;
        }
        oldPos = newPos;
        ii = Mathf.Sqrt(Mathf.Pow(cha.x, 2) + Mathf.Pow(cha.z, 2));
        if (cha.x != 0) {
            if (cha.x > 0) {
                target = -ii * 14.8f * 100;
                start = ii * 14.8f * 100;
            } else {
                target = ii * 14.8f * 100;
                start = -ii * 14.8f * 100;
            }

            // Resets the motion only when the target changes, takes one Move step unless it is
            // already stable, and shows the angle at once.
            if (Mathf.Abs(target) > 14.8f || Mathf.Abs(start) > 14.8f) {
                angle_stable = target;
                angle_current = start;
                if (motion.Balance != angle_stable) {
                    motion.ResetTarget(angle_current, angle_stable);
                }
                if (!motion.IsStable()) {
                    angle_current = motion.Move();
                }
                if (zhi_zhen) {
                    Quaternion angles = zhi_zhen.transform.localRotation;
                    zhi_zhen.transform.localRotation = Quaternion.Euler(angles.x, angles.y, angle_current);
                }
            }
        }
    }

    /// <summary>
    /// The full-scale line uses fIMaxg*1000, the same scale the property panel shows, followed by
    /// over_i and g1r.
    /// </summary>
    protected override void SetParamText() {
        string text = "满偏电流: Ig = " + (fIMaxg * 1000f).ToString() + "μA\n";
        text = text + "过载倍数: " + over_i.ToString() + "\n";
        text = text + "滑动电阻\nR1 = " + g1r.ToString() + "\n";
        text = text + "过载倍数: " + over_i.ToString() + "倍";

        SetParamText(text);
    }

    void XiuFu() {
    }
    #endregion

    #region *窗体
    /// <summary>
    /// Adds six entries in the fixed order ApplyPropertyPanel reads back by index. Every number is
    /// limited to the range 0 to float.MaxValue, both inclusive, and fInitProperty holds each
    /// entry's initial value.
    /// </summary>
    protected override void SetPropertyPanel() {
        PropertySet ps;

        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);

        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasInitButton = true;

        ps = new PropertySet();
        ps.strName = "标签";
        ps.strEnd = "+数字x";
        ps.strType = "string";
        ps.strPlaceholder = string.Empty;
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "检流计满偏值";
        ps.strEnd = "(μA)";
        ps.strType = Lab3D.strPropertyDefaultType_Float;
        ps.strPlaceholder = string.Empty;
        ps.isCanInit = true;
        ps.fInitProperty = 0.3f;
        // Shown as fIMaxg*1000; ApplyPropertyPanel divides by 1000 when storing it.
        ps.fProperty = fIMaxg * 1000;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "满偏电流值";
        ps.strEnd = "(Ω)";
        ps.strType = Lab3D.strPropertyDefaultType_Float;
        ps.strPlaceholder = string.Empty;
        ps.isCanInit = true;
        ps.fInitProperty = 100;
        ps.fProperty = g0r;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "R1[最大值=9999]";
        ps.strEnd = "(Ω)";
        ps.strType = Lab3D.strPropertyDefaultType_Float;
        ps.strPlaceholder = string.Empty;
        ps.isCanInit = true;
        ps.fInitProperty = 2400;
        ps.fProperty = g1r;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "过载倍数";
        ps.strEnd = "(倍)";
        ps.strType = Lab3D.strPropertyDefaultType_Float;
        ps.strPlaceholder = string.Empty;
        ps.isCanInit = true;
        ps.fInitProperty = 0.0006f;
        ps.fProperty = over_i;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "是否显示调零界面";
        ps.strType = Lab3D.strPropertyDefaultType_Boolean;
        ps.isCanInit = true;
        ps.bInitProperty = false;
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }
    /// <summary>
    /// Reads the entries by position in SetPropertyPanel's order, pushes the resistances into the
    /// cells as Start does, and sets hasChanged so the circuit is solved again with the new values.
    /// </summary>
    protected override void ApplyPropertyPanel() {
        int a = 0;

        labObj.showName = Lab3D.propertySets[a++].strProperty;
        fIMaxg = Lab3D.propertySets[a++].fProperty / 1000f;
        g0r = Lab3D.propertySets[a++].fProperty;
        g1r = Lab3D.propertySets[a++].fProperty;
        over_i = Lab3D.propertySets[a++].fProperty;
        isShowParam = Lab3D.propertySets[a++].bProperty;

        if (cells.Length > 0) {
            cells[0].r = g0r;
            cells[0].value = 0;
            cells[1].r = g1r;
            cells[1].value = cells[1].r;
        }
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);
    }
    #endregion
}
