/*
 * Simulates a pointer multimeter. It is one circuit cell between two nodes, and UpdateData sets
 * the cell's source value and resistance from the selected gear. The cell's current then drives a
 * swinging needle. The gear comes from hot-area clicks, from the property panel or from the values
 * saved in labObj, and every change ends in UpdateData, which also turns the knob model.
 * FixedUpdate samples the current into a ring buffer each physics step. AfterCircuitUpdate reads
 * that buffer back for the AV gears as a 0.3 s peak, turns the result into a target angle and
 * moves the needle toward it with a damped spring step. Settings live in labObj lists at fixed
 * positions (intDates[0] gear; floatDates[0..2] r_A, r_V, fTiaoLing; boolDates[0] isShowParam),
 * which InitCircuit creates, Start reads and AfterCircuitUpdate rewrites, so all three must keep
 * the same order.
 */
using Lab.Electrics.Kernel;
using System;
using UnityEngine;

public class _YiBiao_ZhiZhengShi_DuoYongDianBiao_S : ElectricsDevice
{
    /// <summary>
    /// Each value is also the knob's local Y rotation in degrees (see UpdateData), spaced 20 apart
    /// from DA100 at 20 to DA10 at 360, so one number serves as dial position and as the integer
    /// saved in labObj.intDates[0].
    /// </summary>
    public enum XuanNiuGear
    {
        OFF = 40,
        Rx1K = 60,
        Rx100 = 80,
        Rx10 = 100,
        Rx1 = 120,
        AV2_5 = 140,
        AV10 = 160,
        AV50 = 180,
        AV250 = 200,
        AV500 = 220,
        DV500 = 240,
        DV250 = 260,
        DV50 = 280,
        DV10 = 300,
        DV2_5 = 320,
        DA1 = 340,
        DA10 = 360,
        DA100 = 20,
    }

    /// <summary>
    /// InitCircuit resets this to OFF and Start then replaces it with the saved value.
    /// </summary>
    public XuanNiuGear xuanNiuGear;
    public GameObject gmeXuanNiuOuMuTiaoLing;
    public GameObject zhi_zhen;
    public GameObject xuan_niu;
    private DampedVibrationMotion motion;
    private float r;
    private float u;
    private float r_A;
    /// <summary>
    /// Resistance given to the cell on every AV and DV gear and divisor of their full-scale
    /// current; the property panel keeps it above zero.
    /// </summary>
    private float r_V = 100000f;
    /// <summary>
    /// Current that deflects the needle fully, set per gear in UpdateData; negative on the Rx gears
    /// because u is negative there.
    /// </summary>
    private float fIMaxg;
    /// <summary>
    /// Multiplier for the resistance-gear reading, kept between 0.937 and 1.063 by the hot-area
    /// buttons and the panel slider.
    /// </summary>
    private float fTiaoLing = 1f;
    private float over_i;
    private float offset;
    private float angle_current;
    private float angle_stable;
    private float fSpeed;
    /// <summary>
    /// Ring buffers of 1000 samples holding the recorded current and the Time.fixedTime it was
    /// taken at; a time of 0 marks a slot never written.
    /// </summary>
    private float[] gIs;
    private float[] gITimes;
    /// <summary>
    /// Slot of the newest sample, advanced before each write in FixedUpdate.
    /// </summary>
    private int index;

    protected override void InitCircuit()
    {
        motion = new DampedVibrationMotion();
        // Only RangeMin and RangeMax of this object are read later, as the needle clamp of -58 to
        // 58 degrees.
        motion.SetRange(-58, 58);

        gIs = new float[1000];
        gITimes = new float[1000];
        for (int i = 0; i < 1000; i++)
        {
            gIs[i] = 0;
            gITimes[i] = 0;
        }
        index = 0;

        // Adds one slot per list in the order Start and AfterCircuitUpdate index them; the gear
        // stored here is the field's value before the reset to OFF below.
        labObj.intDates.Add((int)xuanNiuGear);
        labObj.floatDates.Add(r_A);
        labObj.floatDates.Add(r_V);
        labObj.floatDates.Add(fTiaoLing);
        labObj.boolDates.Add(isShowParam);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // UpdateData below overwrites this cell's value and r, so the numbers passed here only
        // hold until then.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, 0, -1.5f);
        xuanNiuGear = XuanNiuGear.OFF;
        xuan_niu.transform.localEulerAngles = new Vector3(0, (int)xuanNiuGear, 0);
        UpdateData();
        Debug.Log(cells[0].value + " " + cells[0].r);
        // The cell joins the shared circuit only after UpdateData has given it the OFF settings.
        RunElectrics.Circuit.AddCell(cells[0]);

        SetParamText();
        // Keeps the text after the last '/': for "Lab/Meters/M1" LastIndexOf gives 10, and the
        // substring from 11 of length 13-10-1=2 is "M1"; with no '/' LastIndexOf is -1 and the
        // whole name is kept.
        labObj.showName = string.Empty + labObj.name.Substring(labObj.name.LastIndexOf("/") + 1, labObj.name.Length - labObj.name.LastIndexOf("/") - 1);

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "退出";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "调整";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "多用表";
    }

    public override void Start()
    {
        base.Start();
        // Maps the saved integer back to a gear; a number matching no case leaves xuanNiuGear
        // unchanged.
        switch ((XuanNiuGear)labObj.intDates[0])
        {
            case XuanNiuGear.OFF: xuanNiuGear = XuanNiuGear.OFF; break;
            case XuanNiuGear.Rx1K: xuanNiuGear = XuanNiuGear.Rx1K; break;
            case XuanNiuGear.Rx100: xuanNiuGear = XuanNiuGear.Rx100; break;
            case XuanNiuGear.Rx10: xuanNiuGear = XuanNiuGear.Rx10; break;
            case XuanNiuGear.Rx1: xuanNiuGear = XuanNiuGear.Rx1; break;
            case XuanNiuGear.AV2_5: xuanNiuGear = XuanNiuGear.AV2_5; break;
            case XuanNiuGear.AV10: xuanNiuGear = XuanNiuGear.AV10; break;
            case XuanNiuGear.AV50: xuanNiuGear = XuanNiuGear.AV50; break;
            case XuanNiuGear.AV250: xuanNiuGear = XuanNiuGear.AV250; break;
            case XuanNiuGear.AV500: xuanNiuGear = XuanNiuGear.AV500; break;
            case XuanNiuGear.DV500: xuanNiuGear = XuanNiuGear.DV500; break;
            case XuanNiuGear.DV250: xuanNiuGear = XuanNiuGear.DV250; break;
            case XuanNiuGear.DV50: xuanNiuGear = XuanNiuGear.DV50; break;
            case XuanNiuGear.DV10: xuanNiuGear = XuanNiuGear.DV10; break;
            case XuanNiuGear.DV2_5: xuanNiuGear = XuanNiuGear.DV2_5; break;
            case XuanNiuGear.DA1: xuanNiuGear = XuanNiuGear.DA1; break;
            case XuanNiuGear.DA10: xuanNiuGear = XuanNiuGear.DA10; break;
            case XuanNiuGear.DA100: xuanNiuGear = XuanNiuGear.DA100; break;
        }
        // Reads the floats and the flag from the positions InitCircuit added them at.
        r_A = labObj.floatDates[0];
        r_V = labObj.floatDates[1];
        fTiaoLing = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];

        // Pushes the restored gear and resistances into the cell and knob before the text and its
        // visibility are refreshed.
        UpdateData();
        SetParamText();
        SetShowParam(isShowParam);
    }

    void FixedUpdate()
    {
        // Advancing first leaves index on the newest sample, which AfterCircuitUpdate starts from;
        // 999 wraps to 0.
        index++;
        if (index == 1000)
        {
            index = 0;
        }

        // Only the five AV gears record the negated cell current. Every other gear writes 0, so
        // after switching into an AV gear the older samples in the window are zeros and cannot
        // raise the peak.
        if (xuanNiuGear == XuanNiuGear.AV2_5)
        {
            gIs[index] = -cells[0].i;
        }
        else if (xuanNiuGear == XuanNiuGear.AV10)
        {
            gIs[index] = -cells[0].i;
        }
        else if (xuanNiuGear == XuanNiuGear.AV50)
        {
            gIs[index] = -cells[0].i;
        }
        else if (xuanNiuGear == XuanNiuGear.AV250)
        {
            gIs[index] = -cells[0].i;
        }
        else if (xuanNiuGear == XuanNiuGear.AV500)
        {
            gIs[index] = -cells[0].i;
        }
        else
        {
            gIs[index] = 0;
        }
        // The time is stamped on every step whatever the gear, so the 0.3 s window always measures
        // real sample times.
        gITimes[index] = Time.fixedTime;
    }

    protected override void AfterCircuitUpdate()
    {
        // Writes the current settings into the labObj slots InitCircuit created, in the same
        // order.
        labObj.intDates[0] = (int)xuanNiuGear;
        labObj.floatDates[0] = r_A;
        labObj.floatDates[1] = r_V;
        labObj.floatDates[2] = fTiaoLing;
        labObj.boolDates[0] = isShowParam;

        float current = cells[0].i;

        // For AV gears, walks backward from the newest slot and keeps the largest absolute sample.
        // The walk stops at an unwritten slot (time 0) or at a sample more than 0.3 s older than
        // the newest.
        if (xuanNiuGear == XuanNiuGear.AV2_5 || xuanNiuGear == XuanNiuGear.AV10 || xuanNiuGear == XuanNiuGear.AV50 || xuanNiuGear == XuanNiuGear.AV250 || xuanNiuGear == XuanNiuGear.AV500)
        {
            float mainCurrent = 0f;
            float time = gITimes[index];
            int iSlot = index;

            for (int j = 0; j <= 1000; j++)
            {
                // Wraps the backward walk from slot 0 to the end of the ring.
                if (iSlot == -1)
                {
                    iSlot = 999;
                }

                if (gITimes[iSlot] == 0)
                {
                    break;
                }

                if (time - gITimes[iSlot] > 0.3f)
                {
                    break;
                }

                if (Mathf.Abs(gIs[iSlot]) > mainCurrent)
                {
                    mainCurrent = Mathf.Abs(gIs[iSlot]);
                }
                iSlot--;
            }

            // Multiplying a peak by 1/√2 gives the RMS of a sine with that peak: a 0.0001 A peak
            // reads as about 0.0000707 A.
            current = mainCurrent * 0.70710677f;//有效值
        }

        if (xuanNiuGear == XuanNiuGear.Rx1 || xuanNiuGear == XuanNiuGear.Rx10 || xuanNiuGear == XuanNiuGear.Rx100 || xuanNiuGear == XuanNiuGear.Rx1K)
        {
            // Negated and scaled by fTiaoLing; since fIMaxg is -0.0001 on every Rx gear, current /
            // fIMaxg below equals cell current × fTiaoLing ÷ 0.0001, so 0.00005 A with fTiaoLing 1
            // gives 0.5 and a target of 0 degrees.
            current = -current * fTiaoLing;
        }

        // Target angle runs linearly from 51.4 at zero current to -51.4 at full scale (current
        // equal to fIMaxg), with 0 at half scale. Currents past full scale or of the opposite sign
        // aim beyond ±51.4 until the clamp.
        float max = 51.4f - current / fIMaxg * 51.4f * 2;
        float delta = max - angle_current;
        float force;
        // All three branches give delta - fSpeed, so the speed acts as damping against the pull
        // toward the target.
        if (fSpeed > 0)
        {
            force = delta - Mathf.Abs(fSpeed);
        }
        else if (fSpeed < 0)
        {
            force = delta + Mathf.Abs(fSpeed);
        }
        else
        {
            force = delta;
        }

        float lastSpeed = fSpeed;
        // Speed updates first, then the angle advances by the average of old and new speed. Both
        // steps scale by Time.deltaTime × 13, so the factor 13 speeds up the whole swing.
        fSpeed += force * Time.deltaTime * 13;
        angle_current += (lastSpeed + fSpeed) * 0.5f * Time.deltaTime * 13;

        // Clamps to the motion range of -58 to 58 degrees, a little beyond the ±51.4 scale ends.
        if (angle_current > motion.RangeMax)
        {
            angle_current = motion.RangeMax;
        }
        if (angle_current < motion.RangeMin)
        {
            angle_current = motion.RangeMin;
        }

        // Unity's bool conversion is false for a missing or destroyed needle object, which skips
        // the rotation.
        if ((bool)zhi_zhen)
        {
            Quaternion angles = zhi_zhen.transform.localRotation;
            // Only the Z angle carries the needle position.
            angles = Quaternion.Euler(angles.x, angles.y, angle_current);
            zhi_zhen.transform.localRotation = angles;
        }
    }

    /// <summary>
    /// Sets the source value u, resistance r and full-scale current fIMaxg for the current gear,
    /// turns the knob and marks the circuit as changed. Every gear or settings change ends here.
    /// </summary>
    void UpdateData()
    {
        XuanNiuGear meterGearType = xuanNiuGear;
        switch (meterGearType)
        {
            case XuanNiuGear.OFF:
                // OFF uses a large resistance and no source, with fIMaxg 1 so the angle formula
                // never divides by zero.
                r = 1e8f;
                u = 0;

                fIMaxg = 1;
                break;
            case XuanNiuGear.Rx1K:
                // All four Rx gears keep u/r at -0.0001 (-1.5/15000, -0.15/1500, -0.015/150,
                // -0.0015/15), so the full-scale current stays the same and only the resistance
                // changes.
                r = 15000f;
                u = -1.5f;// u全称voltage，电压

                fIMaxg = u / r;
                break;
            case XuanNiuGear.Rx100:
                r = 1500f;
                u = -0.15f;

                fIMaxg = u / r;
                break;
            case XuanNiuGear.Rx10:
                r = 150f;
                u = -0.015f;

                fIMaxg = u / r;
                break;
            case XuanNiuGear.Rx1:
                r = 15f;
                u = -0.0015f;

                fIMaxg = u / r;
                break;
            case XuanNiuGear.AV2_5:
                // Voltage gears use r_V as resistance and range/r_V as full scale; with r_V
                // 100000, AV10 gives 10/100000 = 0.0001 A.
                r = r_V;
                u = 0;

                fIMaxg = 2.5f / r_V;
                break;
            case XuanNiuGear.AV10:
                r = r_V;
                u = 0;

                fIMaxg = 10f / r_V;
                break;
            case XuanNiuGear.AV50:
                r = r_V;
                u = 0;

                fIMaxg = 50f / r_V;
                break;
            case XuanNiuGear.AV250:
                r = r_V;
                u = 0;

                fIMaxg = 250f / r_V;
                break;
            case XuanNiuGear.AV500:
                r = r_V;
                u = 0;

                fIMaxg = 500f / r_V;
                break;
            // The DV gears use the same numbers as the AV gears of equal range; only the
            // peak-and-RMS path in AfterCircuitUpdate treats them differently.
            case XuanNiuGear.DV500:
                r = r_V;
                u = 0;

                fIMaxg = 500f / r_V;
                break;
            case XuanNiuGear.DV250:
                r = r_V;
                u = 0;

                fIMaxg = 250f / r_V;
                break;
            case XuanNiuGear.DV50:
                r = r_V;
                u = 0;

                fIMaxg = 50f / r_V;
                break;
            case XuanNiuGear.DV10:
                r = r_V;
                u = 0;

                fIMaxg = 10f / r_V;
                break;
            case XuanNiuGear.DV2_5:
                r = r_V;
                u = 0;

                fIMaxg = 2.5f / r_V;
                break;
            case XuanNiuGear.DA1:
                // Current gears use r_A as resistance, with fixed full scales of 0.001, 0.01 and
                // 0.1 A.
                r = r_A;
                u = 0;

                fIMaxg = 0.001f;
                break;
            case XuanNiuGear.DA10:
                r = r_A;
                u = 0;

                fIMaxg = 0.01f;
                break;
            case XuanNiuGear.DA100:
                r = r_A;
                u = 0;

                fIMaxg = 0.1f;
                break;
        }
        // The enum value is the knob's Y angle, so Rx100 turns it to 80 degrees.
        xuan_niu.transform.localEulerAngles = new Vector3(0, (int)xuanNiuGear, 0);
        cells[0].value = u;
        cells[0].r = r;
        // Marks the shared circuit as changed after the cell's value and r have been replaced.
        RunElectrics.Circuit.hasChanged = true;
    }

    /// <summary>
    /// Handles clicks on named hot areas: two of them adjust fTiaoLing, two step the gear, and
    /// every name ends in UpdateData.
    /// </summary>
    void OnMouseDownDeviceHotArea(string name)
    {
        if (name == "ZengJia")
        {
            // From the default 1, steps of 0.003 reach the 1.063 cap after 21 presses. The knob
            // model turns 5 degrees about Z only while the value stays inside the range, with its
            // X and Y set to fixed angles.
            fTiaoLing += 0.003f;

            if (fTiaoLing > 1.063f)
            {
                fTiaoLing = 1.063f;
            }
            else
            {
                GameObject gmeKnob = this.gmeXuanNiuOuMuTiaoLing;
                float x = 339.2137f, y = -180f;
                Vector3 localEulerAngles = this.gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles;
                gmeKnob.transform.localEulerAngles = new Vector3(x, y, localEulerAngles.z + 5f);
            }
        }

        else if (name == "JianShao")
        {
            // Mirror of the step above, going down to 0.937 and turning the knob back 5 degrees.
            fTiaoLing -= 0.003f;

            if (fTiaoLing < 0.937f)
            {
                fTiaoLing = 0.937f;
            }
            else
            {
                GameObject gmeKnob = this.gmeXuanNiuOuMuTiaoLing;
                float x = 339.2137f, y = -180f;
                Vector3 localEulerAngles = this.gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles;
                gmeKnob.transform.localEulerAngles = new Vector3(x, y, localEulerAngles.z - 5f);
            }
        }

        else if (name == "XuanNiuJian")
        {
            // Steps one position back along the dial, with OFF wrapping to DA100.
            switch (xuanNiuGear)
            {
                case XuanNiuGear.OFF: xuanNiuGear = XuanNiuGear.DA100; break;
                case XuanNiuGear.DA100: xuanNiuGear = XuanNiuGear.DA10; break;
                case XuanNiuGear.DA10: xuanNiuGear = XuanNiuGear.DA1; break;
                case XuanNiuGear.DA1: xuanNiuGear = XuanNiuGear.DV2_5; break;
                case XuanNiuGear.DV2_5: xuanNiuGear = XuanNiuGear.DV10; break;
                case XuanNiuGear.DV10: xuanNiuGear = XuanNiuGear.DV50; break;
                case XuanNiuGear.DV50: xuanNiuGear = XuanNiuGear.DV250; break;
                case XuanNiuGear.DV250: xuanNiuGear = XuanNiuGear.DV500; break;
                case XuanNiuGear.DV500: xuanNiuGear = XuanNiuGear.AV500; break;
                case XuanNiuGear.AV500: xuanNiuGear = XuanNiuGear.AV250; break;
                case XuanNiuGear.AV250: xuanNiuGear = XuanNiuGear.AV50; break;
                case XuanNiuGear.AV50: xuanNiuGear = XuanNiuGear.AV10; break;
                case XuanNiuGear.AV10: xuanNiuGear = XuanNiuGear.AV2_5; break;
                case XuanNiuGear.AV2_5: xuanNiuGear = XuanNiuGear.Rx1; break;
                case XuanNiuGear.Rx1: xuanNiuGear = XuanNiuGear.Rx10; break;
                case XuanNiuGear.Rx10: xuanNiuGear = XuanNiuGear.Rx100; break;
                case XuanNiuGear.Rx100: xuanNiuGear = XuanNiuGear.Rx1K; break;
                case XuanNiuGear.Rx1K: xuanNiuGear = XuanNiuGear.OFF; break;
            }
        }

        else if (name == "XuanNiuJia")
        {
            // Steps forward in increasing enum value from OFF (40) to DA10 (360), then to DA100
            // (20) and back to OFF, the exact reverse of the cycle above.
            switch (xuanNiuGear)
            {
                case XuanNiuGear.OFF: xuanNiuGear = XuanNiuGear.Rx1K; break;
                case XuanNiuGear.Rx1K: xuanNiuGear = XuanNiuGear.Rx100; break;
                case XuanNiuGear.Rx100: xuanNiuGear = XuanNiuGear.Rx10; break;
                case XuanNiuGear.Rx10: xuanNiuGear = XuanNiuGear.Rx1; break;
                case XuanNiuGear.Rx1: xuanNiuGear = XuanNiuGear.AV2_5; break;
                case XuanNiuGear.AV2_5: xuanNiuGear = XuanNiuGear.AV10; break;
                case XuanNiuGear.AV10: xuanNiuGear = XuanNiuGear.AV50; break;
                case XuanNiuGear.AV50: xuanNiuGear = XuanNiuGear.AV250; break;
                case XuanNiuGear.AV250: xuanNiuGear = XuanNiuGear.AV500; break;
                case XuanNiuGear.AV500: xuanNiuGear = XuanNiuGear.DV500; break;
                case XuanNiuGear.DV500: xuanNiuGear = XuanNiuGear.DV250; break;
                case XuanNiuGear.DV250: xuanNiuGear = XuanNiuGear.DV50; break;
                case XuanNiuGear.DV50: xuanNiuGear = XuanNiuGear.DV10; break;
                case XuanNiuGear.DV10: xuanNiuGear = XuanNiuGear.DV2_5; break;
                case XuanNiuGear.DV2_5: xuanNiuGear = XuanNiuGear.DA1; break;
                case XuanNiuGear.DA1: xuanNiuGear = XuanNiuGear.DA10; break;
                case XuanNiuGear.DA10: xuanNiuGear = XuanNiuGear.DA100; break;
                case XuanNiuGear.DA100: xuanNiuGear = XuanNiuGear.OFF; break;
            }
        }

        // Runs for every name, including unmatched ones, and re-applies the current gear to the
        // cell.
        UpdateData();
    }

    void XiuFu()
    {
    }

    protected override void SetParamText()
    {
        // Puts showName on the first line and r_A and r_V after it, then hands the text to the
        // base overload.
        string strInfo = string.Empty;
        strInfo = labObj.showName;
        strInfo = strInfo + "\n" + "内阻:" + r_A + "A";
        strInfo = strInfo + "直流电压:" + r_V + "V";
        SetParamText(strInfo);
    }

    /// <summary>
    /// Fills Lab3D.propertySets with six entries in a fixed order: name, gear, r_A, r_V, fTiaoLing
    /// and isShowParam. ApplyPropertyPanel reads them back by position, so both methods must change
    /// together.
    /// </summary>
    protected override void SetPropertyPanel()
    {
        PropertySet ps;

        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);

        Lab3D.isPropertySetsFormHasInitButton = true;

        ps = new PropertySet();
        ps.strName = "名称";
        ps.strEnd = string.Empty;
        ps.strType = Lab3D.strPropertyDefaultType_Input_String;
        ps.strPlaceholder = string.Empty;
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "选档";
        ps.strEnd = "";
        ps.strType = Lab3D.strPropertyDefaultType_Dropdown_String;
        ps.strPlaceholder = string.Empty;
        // These strings must match both the enum names and the comparisons in ApplyPropertyPanel.
        ps.dropdownLists.Add("OFF");
        ps.dropdownLists.Add("Rx1K");
        ps.dropdownLists.Add("Rx100");
        ps.dropdownLists.Add("Rx10");
        ps.dropdownLists.Add("Rx1");
        ps.dropdownLists.Add("AV2_5");
        ps.dropdownLists.Add("AV10");
        ps.dropdownLists.Add("AV50");
        ps.dropdownLists.Add("AV250");
        ps.dropdownLists.Add("AV500");
        ps.dropdownLists.Add("DV500");
        ps.dropdownLists.Add("DV250");
        ps.dropdownLists.Add("DV50");
        ps.dropdownLists.Add("DV10");
        ps.dropdownLists.Add("DV2_5");
        ps.dropdownLists.Add("DA1");
        ps.dropdownLists.Add("DA10");
        ps.dropdownLists.Add("DA100");
        // Preselects the entry whose text equals the current gear's enum name.
        switch (xuanNiuGear)
        {
            case XuanNiuGear.OFF: ps.strProperty = "OFF"; break;
            case XuanNiuGear.Rx1K: ps.strProperty = "Rx1K"; break;
            case XuanNiuGear.Rx100: ps.strProperty = "Rx100"; break;
            case XuanNiuGear.Rx10: ps.strProperty = "Rx10"; break;
            case XuanNiuGear.Rx1: ps.strProperty = "Rx1"; break;
            case XuanNiuGear.AV2_5: ps.strProperty = "AV2_5"; break;
            case XuanNiuGear.AV10: ps.strProperty = "AV10"; break;
            case XuanNiuGear.AV50: ps.strProperty = "AV50"; break;
            case XuanNiuGear.AV250: ps.strProperty = "AV250"; break;
            case XuanNiuGear.AV500: ps.strProperty = "AV500"; break;
            case XuanNiuGear.DV2_5: ps.strProperty = "DV2_5"; break;
            case XuanNiuGear.DV10: ps.strProperty = "DV10"; break;
            case XuanNiuGear.DV50: ps.strProperty = "DV50"; break;
            case XuanNiuGear.DV250: ps.strProperty = "DV250"; break;
            case XuanNiuGear.DV500: ps.strProperty = "DV500"; break;
            case XuanNiuGear.DA1: ps.strProperty = "DA1"; break;
            case XuanNiuGear.DA10: ps.strProperty = "DA10"; break;
            case XuanNiuGear.DA100: ps.strProperty = "DA100"; break;
        }
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "比较电阻";
        ps.strEnd = "Ω上";
        ps.strType = Lab3D.strPropertyDefaultType_Float;
        ps.strPlaceholder = string.Empty;
        // r_A defaults to 0.1 and may be zero, since dmin 0 is included.
        ps.isCanInit = true;
        ps.fInitProperty = 0.1f;
        ps.fProperty = r_A;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "直流电源";
        ps.strEnd = "Ω上";
        ps.strType = Lab3D.strPropertyDefaultType_Float;
        ps.strPlaceholder = string.Empty;
        ps.isCanInit = true;
        ps.fInitProperty = 100000f;
        ps.fProperty = r_V;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // r_V must stay above zero, with dmin excluded, because UpdateData divides by it for every
        // voltage gear.
        ps.dmin = 0;
        ps.isdminInclude = false;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "养发";
        ps.strEnd = string.Empty;
        ps.strType = Lab3D.strPropertyDefaultType_Slider;
        ps.strPlaceholder = string.Empty;
        ps.isCanInit = true;
        ps.fInitProperty = 1f;
        ps.fProperty = fTiaoLing;
        ps.isdMinMax = true;
        // The slider limits match the 0.937 and 1.063 clamps used by the hot-area buttons.
        ps.dmin = 0.937;
        ps.isdminInclude = true;
        ps.dmax = 1.063;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "电度表显示";
        ps.strType = Lab3D.strPropertyDefaultType_Boolean;
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }


    protected override void ApplyPropertyPanel()
    {
        // i walks the entries in the order SetPropertyPanel added them.
        int i = 0;

        labObj.showName = Lab3D.propertySets[i++].strProperty;

        // A string matching no gear leaves the gear unchanged.
        var strGear = Lab3D.propertySets[i++].strProperty;
        if (strGear == "OFF")
        {
            xuanNiuGear = XuanNiuGear.OFF;
        }
        else if (strGear == "Rx1K")
        {
            xuanNiuGear = XuanNiuGear.Rx1K;
        }
        else if (strGear == "Rx100")
        {
            xuanNiuGear = XuanNiuGear.Rx100;
        }
        else if (strGear == "Rx10")
        {
            xuanNiuGear = XuanNiuGear.Rx10;
        }
        else if (strGear == "Rx1")
        {
            xuanNiuGear = XuanNiuGear.Rx1;
        }
        else if (strGear == "AV2_5")
        {
            xuanNiuGear = XuanNiuGear.AV2_5;
        }
        else if (strGear == "AV10")
        {
            xuanNiuGear = XuanNiuGear.AV10;
        }
        else if (strGear == "AV50")
        {
            xuanNiuGear = XuanNiuGear.AV50;
        }
        else if (strGear == "AV250")
        {
            xuanNiuGear = XuanNiuGear.AV250;
        }
        else if (strGear == "AV500")
        {
            xuanNiuGear = XuanNiuGear.AV500;
        }
        else if (strGear == "DV500")
        {
            xuanNiuGear = XuanNiuGear.DV500;
        }
        else if (strGear == "DV250")
        {
            xuanNiuGear = XuanNiuGear.DV250;
        }
        else if (strGear == "DV50")
        {
            xuanNiuGear = XuanNiuGear.DV50;
        }
        else if (strGear == "DV10")
        {
            xuanNiuGear = XuanNiuGear.DV10;
        }
        else if (strGear == "DV2_5")
        {
            xuanNiuGear = XuanNiuGear.DV2_5;
        }
        else if (strGear == "DA1")
        {
            xuanNiuGear = XuanNiuGear.DA1;
        }
        else if (strGear == "DA10")
        {
            xuanNiuGear = XuanNiuGear.DA10;
        }
        else if (strGear == "DA100")
        {
            xuanNiuGear = XuanNiuGear.DA100;
        }

        r_A = Lab3D.propertySets[i++].fProperty;
        r_V = Lab3D.propertySets[i++].fProperty;
        fTiaoLing = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        SetParamText();
        SetShowParam(isShowParam);
        // UpdateData runs last so the cell receives the new gear, r_A and r_V in one change.
        UpdateData();
    }


}
