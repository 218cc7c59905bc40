/*
 * Models a DC generator in the circuit lab as one voltage-source cell between two nodes. Each
 * frame after the circuit solve, it recomputes the EMF from fTPower, the angular speed and the
 * small rotor's angle, then turns both rotor models. InitCircuit stores the persisted values in
 * labObj's float and bool lists, and Start reads them back by index, so the order of the Add calls
 * and the order of the reads must stay matched. Start also publishes variables named showName plus
 * a suffix in LabProgram.BLs. WriteBLToObj pulls the writable ones into the fields, and
 * AfterCircuitUpdate writes every one of them back.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
using UnityEngine.UI;
using System;

public class _DianCi_ZhiLiuFaDianJi_S : ElectricsDevice
{
    bool isBurnout;
    float resistance;       //电阻
    float over_i = 2f;      //流过的过载电流
    /// <summary>
    /// Scales the EMF linearly, since E is fTPower times fAngleSpeed times the sine of the small
    /// rotor's angle.
    /// </summary>
    float fTPower;          //T1用于求E  T1越大，E越大。
    /// <summary>
    /// The wheel turns by this many radians per unit of Lab3D.fdeltaTime and the small rotor turns
    /// ten times as fast. The panel slider limits it to the range -10 to 10.
    /// </summary>
    float fAngleSpeed;      //用于显示转速
    float fE;               //计算的电动势
    /// <summary>
    /// Radians, never wrapped; only its sine is used for the EMF, and it is converted to degrees
    /// for the model.
    /// </summary>
    float fAngleXiao;       //小转子绕过的角度
    float fAngleDa;       //大转子绕过的角度
    GameObject gmeObjZhuanZi;   //小转子对象
    GameObject gmeObjZhuanLun;  //大转子对象
    /// <summary>
    /// Chooses the EMF formula in AfterCircuitUpdate; any value other than "U", including null,
    /// takes the sinusoidal branch.
    /// </summary>
    string strType;  //类型               U  或 I
    int i;
    protected override void InitCircuit()
    {
        if (gameObject.name.Contains("_U"))
        {
            strType = "U";
        }
        else if (gameObject.name.Contains("_I"))
        {
            strType = @"I";//电流计
        }
        else
        {
            Debug.LogError("直流发电机类型未知");
        }

        // These Add calls fix the indices read in Start: floats 0 resistance, 1 over_i, 2 fTPower,
        // 3 fAngleSpeed; bools 0 isShowParam, 1 isBurnout.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_i);
        labObj.floatDates.Add(fTPower);
        labObj.floatDates.Add(fAngleSpeed);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(isBurnout);

        // If either child path is missing, Find returns null and .gameObject throws.
        gmeObjZhuanLun = transform.Find("帽0.001/轮/轮0.001").gameObject;
        gmeObjZhuanZi = transform.Find("帽0.001/转子/帽0.001").gameObject;

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // The source value starts at 0 and is replaced by the EMF on the first AfterCircuitUpdate.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, 0);

        RunElectrics.Circuit.AddCell(cells);

        SetParamText();

        // Objects being loaded keep their saved name. New ones try numbers starting at ObjNameNO -
        // 1 until no other labObj has that showName; with ObjNameNO 3 and an existing U2, it tries
        // U2 and then takes U3.
        if (!Lab3D.isLoading)
        {
            int iMax = 0;
            while (true)
            {
                if (strType == "U")
                {
                    labObj.showName = "直流发电机U" + (Lab3D.ObjNameNO - 1 + iMax);
                }
                else
                {
                    labObj.showName = "直流发电机I" + (Lab3D.ObjNameNO - 1 + iMax);
                }

                bool isRepeat = false;
                for (int j = 0; j < Lab3D.labObjs.Count; j++)
                {
                    if (Lab3D.labObjs[j] != labObj && labObj.showName == Lab3D.labObjs[j].showName)
                    {
                        isRepeat = true;
                        break;
                    }
                }
                if (!isRepeat)
                {
                    break;
                }
                iMax++;
            }
        }

        // Only menu entries 0 and 2 get text and state 2; settingDialogName selects the dialog
        // opened for settings.
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.strMenu[0] = "电路元件参数";
        labObj.labMenu.strMenu[2] = "求解电路";
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.isShowing = false;
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[2] = 2;

        labObj.settingDialogName = "DlgCircuit5";
    }
    public override void Start()
    {
        base.Start();

        // Saved values overwrite the field defaults using the indices set in InitCircuit, and the
        // cell's source value is reset to 0 until the next update.
        resistance = labObj.floatDates[0];
        over_i = labObj.floatDates[1];
        fTPower = labObj.floatDates[2];
        fAngleSpeed = labObj.floatDates[3];
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];

        cells[0].r = resistance;
        cells[0].value = 0;

        SetParamText();
        SetShowParam(isShowParam);

        // Publishes seven entries named showName + ":" + suffix. The four marked 只读 (E, current,
        // voltage, power) are skipped by WriteBLToObj, so only resistance, TPower and speed can be
        // written from a program.
        LabProgram.BL BL;
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ":电阻";
        BL.strType = "";
        BL.strNote = "该线路的电阻";
        BL.strInitValue = resistance.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ":TPower";
        BL.strType = "";
        BL.strNote = "该线路直流发电机的参数TPower";
        BL.strInitValue = fTPower.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ":转速";
        BL.strType = "";
        BL.strNote = "该线路直流发电机的转速";
        BL.strInitValue = fAngleSpeed.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ":E";
        BL.strType = "只读";
        BL.strNote = "该线路直流发电机的电动势";
        BL.strInitValue = fE.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ":电流";
        BL.strType = "只读";
        BL.strNote = "该线路的电流";
        BL.strInitValue = cells[0].i.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ":电压";
        BL.strType = "只读";
        BL.strNote = "绿色端子的电压";
        BL.strInitValue = cells[0].u.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ":功率";
        BL.strType = "只读";
        BL.strNote = "该线路的功率";
        // Power is i²·r over the internal resistance; for example i = 0.5 and r = 4 gives 1.
        BL.strInitValue = (cells[0].i * cells[0].i * cells[0].r).ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
    }
    /// <summary>
    /// Only entries whose text before the last ':' equals showName match, so a name that itself
    /// contains a colon still works. For example, "Gen:A:电阻" has the prefix "Gen:A".
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "只读")
            {
                continue;
            }
            if (!LabProgram.BLs[i].name.Contains(":"))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf(":")) != labObj.showName)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith(":电阻"))
            {
                // float.Parse throws on non-numeric text. A negative result is raised to 0 before
                // it reaches the cell.
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                if (resistance < 0) { resistance = 0; }
                cells[0].r = resistance;
                continue;
            }
            else if (LabProgram.BLs[i].name.EndsWith(":TPower"))
            {
                // TPower and speed only update the fields; the EMF follows on the next
                // AfterCircuitUpdate.
                fTPower = float.Parse(LabProgram.BLs[i].strValue);
            }
            else if (LabProgram.BLs[i].name.EndsWith(":转速"))
            {
                fAngleSpeed = float.Parse(LabProgram.BLs[i].strValue);
            }
        }
        // Marks the circuit so the solver runs again with the new resistance.
        RunElectrics.Circuit.hasChanged = true;
    }

    /// <summary>
    /// For U, the EMF keeps one sign for as long as the speed keeps its sign: it is negative or
    /// zero for positive speed and positive or zero for negative speed. For I, it alternates with
    /// the sine. For example, T = 2, speed = 1 and angle π/2 give -2 for U and 2 for I.
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        if (strType == "U")
        {
            fE = -Mathf.Abs(fTPower * fAngleSpeed * Mathf.Sin(fAngleXiao));
            if (fAngleSpeed < 0)
            {
                fE = -fE;
            }
        }
        else
        {
            fE = fTPower * fAngleSpeed * Mathf.Sin(fAngleXiao);
        }
        // The EMF above uses the angle from before this step, so the angle's effect on the output
        // lags one frame behind.
        fAngleDa += fAngleSpeed * Lab3D.fdeltaTime;
        fAngleXiao += fAngleSpeed * 10 * Lab3D.fdeltaTime;

        if (cells.Length > 0)
        {
            cells[0].r = resistance;
            cells[0].value = fE;
        }
        // Setting this every frame keeps the solver running each frame while the EMF changes with
        // the angle.
        RunElectrics.Circuit.hasChanged = true;

        // The current comes from the last solve. Burnout is latched: it triggers once and drops
        // the cell from the circuit until XiuFu adds it back. It burns above over_i, 2 A.
        if (!isBurnout && Mathf.Abs(cells[0].i) > over_i)
        {
            isBurnout = true;
            SetMsgText("已烧坏");
            SetTextColor(Color.yellow);
            RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
            SetShowMsg(true);
        }

        // Both angles are stored in radians and converted to degrees for the z rotation.
        gmeObjZhuanZi.transform.localEulerAngles = new Vector3(0, 0, fAngleXiao * Mathf.Rad2Deg);
        gmeObjZhuanLun.transform.localEulerAngles = new Vector3(0, 0, fAngleDa * Mathf.Rad2Deg);
        SetParamText();
        SetShowParam(isShowParam);

        // Refreshes every matching entry, writable ones included, so after each update the BLs
        // mirror the device's current field and cell values.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(":"))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf(":")) != labObj.showName)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith(":电阻"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(":TPower"))
            {
                LabProgram.BLs[i].strValue = fTPower.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(":转速"))
            {
                LabProgram.BLs[i].strValue = fAngleSpeed.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(":E"))
            {
                LabProgram.BLs[i].strValue = fE.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(":电流"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(":电压"))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(":功率"))
            {
                LabProgram.BL BL = LabProgram.BLs[i];
                BL.strValue = (cells[0].i * cells[0].i * cells[0].r).ToString();
            }
        }
    }

    protected override void SetParamText()
    {
        string label3Text = "";
        label3Text = label3Text + "r=" + resistance.ToString() + "Ω,\n";
        label3Text = label3Text + "fTPower = " + fTPower.ToString() + ",\n";
        // Shows ten times fAngleSpeed with two decimals; a speed of 1.5 shows as "15.00".
        label3Text = label3Text + "ω=" + (fAngleSpeed * 10).ToString("f2") + "周/分,\n";
        SetParamText(label3Text);
    }
    /// <summary>
    /// 修复烧坏状态
    /// </summary>
    void XiuFu() 
    {
        // Re-adds the same cells[0], which keeps the resistance and value last written to it.
        isBurnout = false;
        SetShowMsg(false);
        SetTextColor(Color.white);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }
    protected override void SetPropertyPanel()
    {
        PropertySet propertySet;

        // ApplyPropertyPanel reads these five entries back by index, so their order (name, r, T,
        // speed, show-params) must match there.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

        propertySet = new PropertySet();
        propertySet.strName = "名称";
        propertySet.strEnd = "";
        propertySet.strType = Lab3D.strPropertyDefaultType_Input_String;
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "r=";
        propertySet.strEnd = "Ω";
        propertySet.strType = Lab3D.strPropertyDefaultType_Float;
        propertySet.strPlaceholder = "";
        propertySet.fProperty = resistance;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "T";
        propertySet.strEnd = "";
        propertySet.strType = Lab3D.strPropertyDefaultType_Float;
        propertySet.strPlaceholder = "";
        propertySet.fProperty = fTPower;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "转速";
        propertySet.strEnd = "";
        propertySet.strType = Lab3D.strPropertyDefaultType_Slider;
        propertySet.strPlaceholder = "";
        // Maps speed -10..10 onto the slider's 0..100; a speed of 2 shows as 60.
        propertySet.fProperty = fAngleSpeed * 5 + 50;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 100;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "显示模块参数";
        propertySet.strType = Lab3D.strPropertyDefaultType_Boolean;
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    protected override void ApplyPropertyPanel()
    {
        int n = 0;
        labObj.showName = Lab3D.propertySets[n++].strProperty;
        resistance = Lab3D.propertySets[n++].fProperty;
        fTPower = Lab3D.propertySets[n++].fProperty;
        // Reverses the slider mapping; a slider value of 60 gives (60 - 50) / 5 = 2.
        fAngleSpeed = (Lab3D.propertySets[n++].fProperty - 50) / 5f;
        isShowParam = Lab3D.propertySets[n++].bProperty;
        // Only the resistance goes to the cell here; the new T and speed reach it through the EMF
        // on the next update.
        if (cells.Length > 0)
        {
            cells[0].r = resistance;
        }
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
