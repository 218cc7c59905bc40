/*
 * Simulates a metal rod lying on rails in a magnet's field, driven by the current of one circuit
 * cell. InitCircuit appends the device settings to labObj's float, int and bool lists, builds the
 * two-node cell and registers it with the shared circuit. Start reads those settings back and
 * publishes them as LabProgram variables. WriteBLToObj later pulls the writable variables back
 * into the fields. On each AfterCircuitUpdate the fields are saved, the rod's acceleration is
 * computed from the cell current, speed and position are stepped, the arrows are placed and the
 * variables are refreshed. SetPropertyPanel and ApplyPropertyPanel exchange settings with the
 * editor panel through a list whose entries are matched by position.
 */
using Lab.Electrics.Kernel;
using System;
using System.Linq;
using UnityEngine;

public class _DianCi_JinShuGanYuCiChang_S : ElectricsDevice
{
    //流通电路标志
    private int ci_tie;

    //电路电阻
    private float resistance;

    //T线圈电压
    private float fTPower;

    //过载电流限度
    private float over_i;

    //T线圈长度
    private float length;

    //金属棒质量
    private float fMass;

    //金属棒速度
    private float speed;

    //金属棒位置限制
    private float minPosX;
    private float maxPosX;

    //金属棒当前位置
    private float curPosX;

    //金属棒加速度
    private float fA;

    /// <summary>
    /// 是否显示电流标识
    /// </summary>
    private bool isShowCurrentArrow;
    /// <summary>
    /// 是否显示安培力标识
    /// </summary>
    private bool isShowForceArrow;

    //游戏物体
    private GameObject gmeObjCiTie;
    private GameObject gmeObjJinShuBang;

    //感应电动势的箭头 游戏对象
    public GameObject gmeArrowCurrent;

    //感应电流的箭头 游戏对象
    public GameObject gmeArrowForce;

    //被选中标志
    private bool _BeSelected;

    //金属棒是否掉落
    private bool _diaoluo;

    //初始化电路
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // i is the numeric offset added to the name suffix, and j walks the lab object list while
        // looking for name clashes.
        int i;
        int j;

        //面板显示的内容 是为了让预览实验零件展示
        this.labObj.floatDates.Add(resistance);
        // The Add order fixes the indices that Start and AfterCircuitUpdate use: floatDates holds
        // 0 resistance, 1 over_i, 2 fTPower, 3 length and 4 fMass; intDates holds 0 ci_tie;
        // boolDates holds 0 current arrow, 1 force arrow and 2 isShowParam. Inserting or
        // reordering any Add shifts every later index.
        this.labObj.floatDates.Add(over_i);
        this.labObj.floatDates.Add(fTPower);
        this.labObj.floatDates.Add(length);
        this.labObj.floatDates.Add(fMass);
        this.labObj.intDates.Add(ci_tie);
        this.labObj.boolDates.Add(isShowCurrentArrow);
        this.labObj.boolDates.Add(isShowForceArrow);
        this.labObj.boolDates.Add(isShowParam);

        //查找磁铁 子物体
        gmeObjCiTie = base.transform.Find("CiTie").gameObject;

        //查找金属棒 子物体
        gmeObjJinShuBang = base.transform.Find("JinShuBang").gameObject;

        // The device is a single cell between two private nodes, a source of type U with
        // resistance r and value 0, so its current comes from whatever else the circuit connects
        // to these nodes.
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        //金属棒一端的极点连接到一个电阻  电阻的另一端和另一个极点连接起来 这种情况适合所有实验器材
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, 0);
        // Registration puts the cell into the shared circuit. AfterCircuitUpdate later removes it
        // while the rod has fallen and adds it again while the rod is on the rails.
        RunElectrics.Circuit.AddCell(cells);

        SetParamText();

        //名称与其他同类器件重复时递增编号
        if (!Lab3D.isLoading)
        {
            // The first candidate name uses suffix ObjNameNO - 1. On each clash i grows and j is
            // set to -1, so after j++ the scan restarts at 0 and checks the new name against every
            // object. For example, with ObjNameNO 5 and names ending in 4 and 5 already taken, the
            // tries end in 4, then 5, then 6, and 6 is kept.
            i = 0;
            this.labObj.showName = "_dianCi_JinShuGanYuCiChang_S" + (Lab3D.ObjNameNO - 1 + i);
            for (j = 0; j < Lab3D.labObjs.Count; j++)
            {
                // The device's own entry is skipped so that its current name never counts as a
                // clash.
                if (Lab3D.labObjs[j] == this.labObj)
                {
                    continue;
                }
                if (this.labObj.showName == Lab3D.labObjs[j].showName)
                {
                    i++;
                    this.labObj.showName = "_dianCi_JinShuGanYuCiChang_S" + (Lab3D.ObjNameNO - 1 + i);
                    j = -1;
                }
            }
        }

        //在属性面板中显示设置
        this.labObj.isMenuEnable = true;
        // The context menu has two entries, start and reset, and both get menu state 2.
        this.labObj.labMenu = new LabMenu();
        this.labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        this.labObj.labMenu.iCount = 2;
        this.labObj.labMenu.strMenu = new string[2];
        this.labObj.labMenu.iMenuState = new int[2];
        this.labObj.labMenu.isShowing = false;
        this.labObj.labMenu.strMenu[0] = "开始";
        this.labObj.labMenu.iMenuState[0] = 2;
        this.labObj.labMenu.strMenu[1] = "重置";
        this.labObj.labMenu.iMenuState[1] = 2;
        this.labObj.settingDialogName = "MeasuringTool/_SetWidnow_JinShuGanYuCiChang_S";
    }

    //开始时添加一些数据
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Start()
    {
        // fPosX is reused here only as a temporary that holds the initial power.
        float fPosX;

        //LabProgram 状态管理  BL保存设备的状态
        LabProgram.BL bl;

        // The base Start runs first, and the fields are then reloaded from labObj, so values saved
        // in the lists replace the field values InitCircuit stored.
        base.Start();

        // Both arrows start hidden. AfterCircuitUpdate turns them on only while the rod is on the
        // rails and the current is beyond the dead band.
        gmeArrowCurrent.SetActive(false);
        gmeArrowForce.SetActive(false);

        resistance = this.labObj.floatDates[0];
        over_i = this.labObj.floatDates[1];
        fTPower = this.labObj.floatDates[2];
        length = this.labObj.floatDates[3];
        fMass = this.labObj.floatDates[4];
        ci_tie = this.labObj.intDates[0];
        isShowCurrentArrow = this.labObj.boolDates[0];
        isShowForceArrow = this.labObj.boolDates[1];
        isShowParam = this.labObj.boolDates[2];

        // The cell's resistance is synced to the reloaded setting and its source value is reset to
        // 0.
        cells[0].r = resistance;
        cells[0].value = 0;

        SetParamText();
        SetShowParam(isShowParam);

        // Six variables are named showName plus a suffix. Three of them (resistance, voltage,
        // totalLength) have an empty strType, so WriteBLToObj accepts them as inputs. The other
        // three (J, U, PA) are BL_R, so they are output-only and are rewritten after every circuit
        // update.
        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + ".resistance";
        bl.strType = string.Empty;
        bl.strNote = "电阻（Ω）";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + ".voltage";
        bl.strType = string.Empty;
        bl.strNote = "电压（Ω）";
        bl.strInitValue = fTPower.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + ".totalLength";
        bl.strType = string.Empty;
        bl.strNote = "线圈长度（m）";
        bl.strInitValue = length.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + ".J";
        bl.strType = LabProgram.BL_R;
        bl.strNote = "电流（A）";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + ".U";
        bl.strType = LabProgram.BL_R;
        bl.strNote = "电压（V）";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + ".PA";
        bl.strType = LabProgram.BL_R;
        bl.strNote = "功率（W）";
        // Power is published as an absolute value, so i = 2 and u = -3 gives 6 no matter which way
        // the current flows.
        fPosX = Mathf.Abs(cells[0].i * cells[0].u);
        bl.strInitValue = fPosX.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    /// <summary>
    /// 将程序变量写入设备参数
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        int i;

        // Only entries whose text before the first dot equals this device's showName are applied,
        // so variables of other devices are left alone.
        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Output-only BL_R entries are skipped, so a program cannot overwrite current, voltage
            // or power.
            if (LabProgram.BLs[i].strType == LabProgram.BL_R)
            {
                continue;
            }
            // A name without a dot is skipped before Substring runs, because IndexOf would return
            // -1 there.
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) == this.labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith(".resistance"))
                {
                    // float.Parse throws on text that is not a number. Negative results are raised
                    // to 0, so "-5" becomes a resistance of 0.
                    resistance = float.Parse(LabProgram.BLs[i].strValue);
                    if (resistance < 0)
                    {
                        resistance = 0;
                    }
                    // The resistance goes straight into the cell. Voltage and length are only
                    // stored, and they act only through the force formula in AfterCircuitUpdate.
                    cells[0].r = resistance;
                    continue;
                }
                else if (LabProgram.BLs[i].name.EndsWith(".voltage"))
                {
                    fTPower = float.Parse(LabProgram.BLs[i].strValue);
                }
                else if (LabProgram.BLs[i].name.EndsWith(".totalLength"))
                {
                    length = float.Parse(LabProgram.BLs[i].strValue);
                }
            }
        }
        // Setting hasChanged asks the circuit to recompute with the new values.
        RunElectrics.Circuit.hasChanged = true;
    }

    //电流改变后
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // Copying the fields back to the same list indices keeps saved state and preview data
        // equal to the live settings.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = over_i;
        labObj.floatDates[2] = fTPower;
        labObj.floatDates[3] = length;
        labObj.floatDates[4] = fMass;
        labObj.intDates[0] = ci_tie;
        labObj.boolDates[0] = isShowCurrentArrow;
        labObj.boolDates[1] = isShowForceArrow;
        labObj.boolDates[2] = isShowParam;

        float fPosX;
        float _speed;
        int i;

        //磁铁方向
        if (ci_tie == 0)
        {
            // ci_tie 0 leaves the magnet unrotated, and any other value turns it 180 degrees about
            // x to show the reversed field.
            gmeObjCiTie.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        else
        {
            gmeObjCiTie.transform.localEulerAngles = new Vector3(180, 0, 0);
        }

        // The rod's drag controller is enabled only while the rod is on the "physic" layer.
        if (gmeObjJinShuBang.layer != LayerMask.NameToLayer("physic"))
        {
            gmeObjJinShuBang.transform.GetComponent<TranslateControler>().enabled = false;
        }
        else
        {
            gmeObjJinShuBang.transform.GetComponent<TranslateControler>().enabled = true;
        }

        // A rod that is held with mouseState 1 on the physic layer counts as selected. A selected
        // rod gets zero speed and zero rigidbody velocity, so it does not drift while being
        // dragged.
        if (Lab3D.mouseState == 1 && gmeObjJinShuBang.layer == LayerMask.NameToLayer("physic"))
        {
            _BeSelected = true;
        }
        else
        {
            _BeSelected = false;
        }

        //金属棒掉落时断开电路
        if (gmeObjJinShuBang.transform.localPosition.x <= -0.09f)
        {
            // A rod at local x of -0.09 or below counts as fallen. It is snapped to a fixed
            // resting spot, its cell is removed from the circuit, and its current is forced to 0
            // so that the force and the arrows read zero.
            _diaoluo = true;
            gmeObjJinShuBang.transform.localPosition = new Vector3(-0.1013f, 0.016f, 0);
            RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
            cells[0].i = 0;
        }
        else
        {
            _diaoluo = false;
            RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
        }

        //受力
        if (!_diaoluo)
        {
            // The acceleration is current times coil voltage times length divided by mass. For
            // example, i = 2, fTPower = 0.5, length = 0.1 and fMass = 0.05 gives 2·0.5·0.1/0.05 =
            // 2. The magnet state 1 reverses the sign.
            fA = cells[0].i * fTPower * length / fMass;
            if (ci_tie == 1)
            {
                fA = -fA;
            }
            // Values with a magnitude below 1e-13 are snapped to 0, so float noise does not show
            // as a tiny force or creep the rod.
            if (Mathf.Abs(fA) < 1e-13)
            {
                fA = 0;
            }
        }

        if (_BeSelected)
        {
            speed = 0;
            gmeObjJinShuBang.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        }
        else if (!_diaoluo)
        {
            // Position advances by the average of the old and new speed, which is trapezoid
            // integration. For example, speed 0, fA 2 and dt 0.02 give a new speed of 0.04 and a
            // step of (0 + 0.04)/2·0.02 = 0.0004.
            _speed = speed;
            speed += fA * Time.deltaTime;

            fPosX = gmeObjJinShuBang.transform.localPosition.x;
            fPosX += (_speed + speed) / 2 * Time.deltaTime;
            // At either stop the position is clamped to the limit and the speed is zeroed, so the
            // rod does not keep building speed against the end.
            if (fPosX < minPosX)
            {
                speed = 0;
                fPosX = minPosX;
            }
            else if (fPosX > maxPosX)
            {
                speed = 0;
                fPosX = maxPosX;
            }
            // Only x changes here. y and z are fixed, so the rod stays on the rail line.
            gmeObjJinShuBang.transform.localPosition = new Vector3(fPosX, 0.0762f, 0);
        }

        // Arrows are drawn only while the rod is on the rails and at least one of the two arrow
        // options is on.
        if ((isShowCurrentArrow || isShowForceArrow) && !_diaoluo)
        {
            if (isShowCurrentArrow && !gmeArrowCurrent.activeSelf)
            {
                gmeArrowCurrent.SetActive(true);
            }
            if (isShowForceArrow && !gmeArrowForce.activeSelf)
            {
                gmeArrowForce.SetActive(true);
            }

            // A dead band of ±1e-10 A counts very small currents as zero. The current's sign
            // chooses whether the current arrow points up or down. The force arrow's side is the
            // product of the current sign and ci_tie: a positive current with ci_tie 0 puts it at
            // +2.12, with ci_tie 1 at -2.12, and a negative current swaps these. This matches the
            // sign of fA.
            if (cells[0].i > 1e-10f)
            {
                if (isShowCurrentArrow)
                {
                    gmeArrowCurrent.transform.localPosition = new Vector3(0.2f, 0.35f, -1.96f);
                    gmeArrowCurrent.transform.localEulerAngles = new Vector3(0, 90, -90);
                }
                if (isShowForceArrow)
                {
                    if (ci_tie == 0)
                    {
                        gmeArrowForce.transform.localPosition = new Vector3(2.12f, 0, 0);
                        gmeArrowForce.transform.localEulerAngles = new Vector3(-90, 0, 0);
                    }
                    else
                    {
                        gmeArrowForce.transform.localPosition = new Vector3(-2.12f, 0, 0);
                        gmeArrowForce.transform.localEulerAngles = new Vector3(-90, 0, 180);
                    }
                }
            }
            else if (cells[0].i < -1e-10f)
            {
                if (isShowCurrentArrow)
                {
                    gmeArrowCurrent.transform.localPosition = new Vector3(0.2f, -0.35f, -1.96f);
                    gmeArrowCurrent.transform.localEulerAngles = new Vector3(0, 90, 90);
                }
                if (isShowForceArrow)
                {
                    if (ci_tie == 0)
                    {
                        gmeArrowForce.transform.localPosition = new Vector3(-2.12f, 0, 0);
                        gmeArrowForce.transform.localEulerAngles = new Vector3(-90, 0, 180);
                    }
                    else
                    {
                        gmeArrowForce.transform.localPosition = new Vector3(2.12f, 0, 0);
                        gmeArrowForce.transform.localEulerAngles = new Vector3(-90, 0, 0);
                    }
                }
            }
            else
            {
                // Arrows are hidden by moving them far off and deactivating them. The activeSelf
                // checks above turn them back on in a later update.
                gmeArrowCurrent.transform.position = new Vector3(10000, 10000, 10000);
                gmeArrowCurrent.SetActive(false);
                gmeArrowForce.transform.position = new Vector3(10000, 10000, 10000);
                gmeArrowForce.SetActive(false);
            }
        }
        else
        {
            gmeArrowCurrent.transform.position = new Vector3(10000, 10000, 10000);
            gmeArrowCurrent.SetActive(false);
            gmeArrowForce.transform.position = new Vector3(10000, 10000, 10000);
            gmeArrowForce.SetActive(false);
        }

        if (_diaoluo)
        {
            // A fallen rod has its shown force cleared. Its motion step is skipped, so no earlier
            // acceleration is applied while it is off the rails.
            fA = 0;
        }

        SetParamText();
        SetShowParam(isShowParam);

        // All six variables of this device are refreshed, the output ones included, so a program
        // reads the present current, voltage and |u·i|.
        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) == this.labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith(".resistance"))
                {
                    LabProgram.BLs[i].strValue = resistance.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith(".voltage"))
                {
                    LabProgram.BLs[i].strValue = fTPower.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith(".totalLength"))
                {
                    LabProgram.BLs[i].strValue = length.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith(".J"))
                {
                    LabProgram.BLs[i].strValue = cells[0].i.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith(".U"))
                {
                    LabProgram.BLs[i].strValue = cells[0].u.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith(".PA"))
                {
                    LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u * cells[0].i).ToString();
                }
            }
        }
    }

    /// <summary>
    /// 设置参数文本
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // The label text lists resistance, voltage, length, mass and force, one per line. Only the
        // force uses Lab3D.strNumberRule for formatting, and the other values use their default
        // ToString.
        string strText = string.Empty;

        strText = strText + "电阻：" + resistance.ToString() + "Ω\n";

        strText = strText + "电压：" + fTPower.ToString() + "V\n";

        strText = strText + "线圈长度：" + length.ToString() + "cm\n";

        strText = strText + "金属棒质量：" + fMass.ToString() + "g\n";

        strText = strText + "受力：" + fA.ToString(Lab3D.strNumberRule) + "N\n";

        SetParamText(strText);
    }

    //设置物体对应的属性面板
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        PropertySet propertySet;

        /*设置完property设备 显示的属性面板*/   //每个propertySet就是一个栏目
        Lab3D.propertySets.Clear();

        // ApplyPropertyPanel reads entries purely by position, in this order: name, resistance,
        // voltage, length, mass, the dropdown, then three bools. Any new entry must go in at the
        // same position in both methods.
        propertySet = new PropertySet();
        propertySet.strName = "名称";
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3D.strPropertyDefaultType_Input_String;
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "电阻";
        propertySet.strEnd = "Ω";
        propertySet.strType = "float";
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
        propertySet.strName = "线圈电压";
        propertySet.strEnd = "V";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = fTPower;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "线圈长度";
        propertySet.strEnd = "m";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = length;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "金属棒质量";
        propertySet.strEnd = "m";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = fMass;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "箔片状态";
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3D.strPropertyDefaultType_Dropdown_String;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dropdownLists.Add("断开");
        propertySet.dropdownLists.Add("接通");
        // The dropdown shows its second option for any nonzero ci_tie and its first option for 0.
        if (ci_tie != 0)
        {
            propertySet.strProperty = "接通";
        }
        else
        {
            propertySet.strProperty = "断开";
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "电流";
        propertySet.strType = "bool";
        propertySet.bProperty = isShowCurrentArrow;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "安培力";
        propertySet.strType = "bool";
        propertySet.bProperty = isShowForceArrow;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "标识";
        propertySet.strType = "bool";
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);

        // The panel size is set, and the flag at the end of the method lets the panel offer its
        // program-variable button.
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 230);

        Lab3D.isPropertySetsFormHasBLButton = true;
    }

    //应用属性面板
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        // i moves through propertySets in the same order that SetPropertyPanel added them.
        int i = 0;
        string strType;

        this.labObj.showName = Lab3D.propertySets[i++].strProperty;

        resistance = Lab3D.propertySets[i++].fProperty;
        fTPower = Lab3D.propertySets[i++].fProperty;
        length = Lab3D.propertySets[i++].fProperty;
        fMass = Lab3D.propertySets[i++].fProperty;

        strType = Lab3D.propertySets[i++].strProperty;
        // Only the first dropdown option gives ci_tie 0, and any other text gives 1.
        if (strType == "断开")
        {
            ci_tie = 0;
        }
        else
        {
            ci_tie = 1;
        }

        isShowCurrentArrow = Lab3D.propertySets[i++].bProperty;
        isShowForceArrow = Lab3D.propertySets[i++].bProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        // The guard keeps the cell write from failing if no cell exists yet.
        if (cells.Length > 0)
        {
            cells[0].r = resistance;
        }
        // hasChanged makes the circuit recompute with the new resistance before the next
        // AfterCircuitUpdate.
        RunElectrics.Circuit.hasChanged = true;

        // The label and its visibility are refreshed at once, so panel edits show without waiting
        // for a circuit update.
        SetParamText();
        SetShowParam(isShowParam);
    }
}
