/*
 * Models a meter as one two-node circuit cell with resistance gr, and each frame turns the current
 * the solver puts through that cell into the Z rotation of a child object. InitCircuit builds the
 * cell, reserves the persisted value slots, picks a unique display name and sets up a two-entry
 * menu. Start reads the slots back, which may hold loaded values, and registers three named
 * program variables. After every circuit update the fields are saved to the same slots, the child
 * object moves toward a current-dependent angle, and resistance, current and voltage are written
 * to the variables. WriteBLToObj and ApplyPropertyPanel push an edited resistance back into the
 * cell and mark the circuit changed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lab.Electrics;
using Lab.Electrics.Kernel;

public class _YiBiao_ZhiZhengShi_WeiAnBiao_S : ElectricsDevice
{
    GameObject zhi_zhen; DampedVibrationMotion motion;

    /// <summary>
    /// gr is the cell resistance in ohms and fIMaxg the full-scale current in amperes (the panel
    /// edits it in mA); angle_current and fSpeed carry the Z angle and its speed from one frame to
    /// the next.
    /// </summary>
    float gr, fIMaxg, over_i, offset, angle_current, angle_stable, fSpeed;
    protected override void InitCircuit()
    {
        // Slot order here (floatDates 0 to 3, boolDates 0) must match the reads in Start and the
        // writes in AfterCircuitUpdate; these calls reserve the slots.
        labObj.floatDates.Add(gr); labObj.floatDates.Add(fIMaxg); labObj.floatDates.Add(over_i);
        labObj.floatDates.Add(offset);

        labObj.boolDates.Add(isShowParam);

        zhi_zhen = transform.Find("default").Find("zhi_zhen").gameObject;

        motion = new DampedVibrationMotion();

        // Only the bounds of this range are read later, to clamp the angle in AfterCircuitUpdate.
        motion.SetRange(-52, 52);
        motion.ResetTarget(angle_current, angle_stable);

        nodes = new CircuitNode[2];

        nodes[0] = new CircuitNode();

        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        // One cell between the two new nodes, of type U with resistance gr and value 0; adding it
        // to the shared circuit lets the solver fill in its i and u.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, gr, 0);

        RunElectrics.Circuit.AddCell(cells[0]);

        SetParamText();

        // A new name is chosen only when not loading, so loaded objects keep their saved names.
        if (!Lab3D.isLoading)
        {
            int number = 0;
            bool isNameUsed;

            do
            {
                // The number starts at Lab3D.ObjNameNO - 1 and rises by one while any other object
                // already has the name; with ObjNameNO 3 it tries 2, then 3, and so on until the
                // name is free.
                labObj.showName = "Î¢°²±í" + (Lab3D.ObjNameNO - 1 + number);

                isNameUsed = false;
                for (int i = 0; i < Lab3D.labObjs.Count; i++)
                {
                    if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        isNameUsed = true;
                        number++;
                        break;
                    }
                }
            } while (isNameUsed);
        }

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();

        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // iCount and both array sizes must agree: two entries, each given state 2.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];

        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "Êä³ö";
        labObj.labMenu.iMenuState[0] = 2;

        labObj.labMenu.strMenu[1] = "Ô¤Áô";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "_YiBiao_ZhiZhengShi_WeiAnBiao_Form";
    }


    public override void Start()
    {
        LabProgram.BL bL;

        base.Start();

        // Reads back the reserved slots in the same order, then pushes gr into the cell so a
        // loaded resistance takes effect.
        gr = labObj.floatDates[0]; fIMaxg = labObj.floatDates[1]; over_i = labObj.floatDates[2];
        offset = labObj.floatDates[3];

        isShowParam = labObj.boolDates[0];

        cells[0].r = gr;
        cells[0].value = 0; //ÏµÍ³Ç¿ÖÆË¢ÐÂ

        SetParamText();//³ÌÐò¿ªÊ¼ºóÐèÒªË¢ÐÂÒ»ÏÂ

        SetShowParam(isShowParam);

        bL = new LabProgram.BL();

        // Each variable is named showName plus a suffix; later lookups compare the text before the
        // last underscore with showName.
        bL.name = labObj.showName + "_ÄÚ×è";
        bL.strType = string.Empty;
        bL.strNote = "ÄÚ×è";
        bL.strInitValue = gr.ToString();

        bL.strValue = bL.strInitValue;

        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();

        // Both output variables use the type marker that WriteBLToObj skips, so program writes to
        // them are ignored; AfterCircuitUpdate refreshes their values.
        bL.name = labObj.showName + "_Iout";
        bL.strType = "D„";
        bL.strNote = "µçÁ÷¸ºÖµ";
        bL.strInitValue = cells[0].i.ToString();

        bL.strValue = bL.strInitValue;

        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();

        bL.name = labObj.showName + "_Uout";
        bL.strType = "D„";
        bL.strNote = "¶Ë×ÓµçÑ¹¸ºÖµ";
        bL.strInitValue = cells[0].u.ToString();

        bL.strValue = bL.strInitValue;

        LabProgram.BLs.Add(bL);
    }

    /// <summary>
    /// Uses only a variable whose name before the last underscore equals showName and that ends
    /// with the resistance suffix.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        int i;

        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "D„") continue;

            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;


            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith("_ÄÚ×è"))
            {
                // float.Parse throws on text that is not a number; a negative result is clamped to
                // 0 before it reaches the cell.
                gr = float.Parse(LabProgram.BLs[i].strValue);

                if (gr < 0.0f) { gr = 0.0F; }

                cells[0].r = gr;
                cells[0].value = 0;
                // Resetting value and raising hasChanged makes the solver recompute with the new
                // resistance; the loop stops at the first match.
                RunElectrics.Circuit.hasChanged = true;
                return;
            }
        }
    }
    
    protected override void AfterCircuitUpdate()
    {
        float offset_v;

        // Saving every update keeps the persisted slots in step with live edits.
        labObj.floatDates[0] = gr;
        labObj.floatDates[1] = fIMaxg;

        labObj.floatDates[2] = over_i;        
        labObj.floatDates[3] = offset;

        labObj.boolDates[0] = isShowParam;

        // The target angle is 44.5 minus 89 times -i/fIMaxg, taken relative to the current angle:
        // zero current targets 44.5, -i equal to fIMaxg targets -44.5, and a zero fIMaxg keeps the
        // target at 44.5 instead of dividing by zero.
        offset_v = (44.5f - (fIMaxg != 0.0f ? (-cells[0].i) / fIMaxg : 0.0f) * 22.25f * 4.0f)
                   - angle_current;

        float fAccel;
        // Every branch yields offset_v minus fSpeed: a pull toward the target damped in proportion
        // to speed.
        if (fSpeed > 0.0f)
            fAccel = offset_v - Mathf.Abs(fSpeed * 1.0f);
        else if (fSpeed < 0.0f)
            fAccel = offset_v + Mathf.Abs(fSpeed * 1.0f);
        else
            fAccel = offset_v;

        float fSpeed_0 = fSpeed;

        fSpeed += fAccel * Time.deltaTime * 13.0f;

        // Speed is updated first and the angle advances by the mean of old and new speed, both
        // scaled by deltaTime and 13, so motion depends on frame timing; offset_v 10 from rest
        // with deltaTime 0.02 gives fSpeed 2.6 and an angle step of 0.338.
        angle_current += (fSpeed_0 + fSpeed) * 0.5f * Time.deltaTime * 13.0f;

        // Clamping stops the angle at ±52, but fSpeed is not reset, so later frames pull back from
        // the bound.
        if (angle_current > motion.RangeMax) angle_current = motion.RangeMax;
        if (angle_current < motion.RangeMin) angle_current = motion.RangeMin;

        // The Unity null check skips the rotation once the child object has been destroyed.
        if (zhi_zhen)
        {
            Quaternion q = zhi_zhen.transform.localRotation;

            zhi_zhen.transform.localRotation = Quaternion.Euler(q.x, q.y, angle_current);
        }

        SetParamText();

        SetShowParam(isShowParam);

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Current and voltage are published negated, the same sign used for the angle.
            if (LabProgram.BLs[i].name.Contains("_"))
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith("_ÄÚ×è"))
                    LabProgram.BLs[i].strValue = gr.ToString();
                else if (LabProgram.BLs[i].name.EndsWith("_Iout"))
                    LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
                else if (LabProgram.BLs[i].name.EndsWith("_Uout"))
                    LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
            }
        }
    }

    protected override void SetParamText()
    {
        string str = string.Empty;

        // fIMaxg is stored in amperes and shown times 1000 as mA; over_i is shown as stored.
        str = "¶î¶¨µçÁ÷£º" + (fIMaxg * 1000).ToString() + "mA";
        str = str + "ÄÚ×è£º " + gr.ToString() + "¦¸";
        str = str + "¹ýÔØµçÁ÷£º" + over_i.ToString() + "mA";

        SetParamText(str);
    }

    void XiuFu()
    {
    }

    protected override void SetPropertyPanel()
    {
        PropertySet propertySet;

        // The panel is rebuilt from scratch; the add order below is the index order
        // ApplyPropertyPanel reads back.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);

        Lab3D.isPropertySetsFormHasBLButton = true;

        Lab3D.isPropertySetsFormHasInitButton = true;

        //=====================

        propertySet = new PropertySet();

        propertySet.strName = "Ãû×Ö£º";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "string";
        propertySet.strPlaceholder = string.Empty;

        propertySet.strProperty = labObj.showName;

        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;

        Lab3D.propertySets.Add(propertySet);
        //=========================================

        propertySet = new PropertySet();

        propertySet.strName = "¶î¶¨µçÁ÷(mA)£º";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;

        propertySet.isCanInit = true;

        propertySet.fInitProperty = 0.19999999f;
        // Edited in mA; entering 0.2 becomes fIMaxg 0.0002 in ApplyPropertyPanel.
        propertySet.fProperty = fIMaxg * 1000;

        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;

        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);
        //=======================================

        propertySet = new PropertySet();

        propertySet.strName = "ÄÚ×è£¨¦¸£©£º";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;

        propertySet.isCanInit = true;

        propertySet.fInitProperty = 100;
        propertySet.fProperty = gr;

        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;

        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);
        //=======================================

        propertySet = new PropertySet();

        propertySet.strName = "¹ýÔØ£¨mA£©£º";
        propertySet.strEnd = "mA";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;

        propertySet.isCanInit = true;

        propertySet.fInitProperty = 0.0005f;
        propertySet.fProperty = over_i;

        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;

        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);
        //=======================================

        propertySet = new PropertySet();

        propertySet.strName = "ShowParam:";
        propertySet.strType = "bool";

        propertySet.isCanInit = true;

        propertySet.bInitProperty = false;
        propertySet.bProperty = isShowParam;

        Lab3D.propertySets.Add(propertySet);
    }

    protected override void ApplyPropertyPanel()
    {
        int i = 0;

        // Indices follow SetPropertyPanel's add order: name, rated current, resistance, overload,
        // show flag.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        fIMaxg = Lab3D.propertySets[i++].fProperty / 1000.0f;
        gr = Lab3D.propertySets[i++].fProperty;
        over_i = Lab3D.propertySets[i++].fProperty;

        isShowParam = Lab3D.propertySets[i++].bProperty;

        // Unlike WriteBLToObj, the cell value is not reset here; only r changes before the circuit
        // is flagged for recompute.
        if (cells.Length > 0)
            cells[0].r = gr;
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);
    }
}
