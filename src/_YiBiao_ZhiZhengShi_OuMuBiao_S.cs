/*
 * Simulates an analog resistance meter as one voltage-source cell between two nodes, then turns
 * the solved cell current into a swinging pointer angle. The cell's internal resistance and
 * voltage come from the selected range. InitCircuit builds the nodes, the cell and the menu, and
 * seeds the labObj int, float and bool lists; Start then reads slot 0 of each list back into the
 * range, zero-adjust factor and display flag. Range changes from hot-area clicks or the property
 * panel go through UpdateData, which writes r and u into the cell and marks the circuit as
 * changed. After each solve, AfterCircuitUpdate saves state to those slots and moves the pointer
 * toward its target angle.
 */
using Lab.Electrics.Kernel;
using System.Runtime.CompilerServices;
using UnityEngine;

public class _YiBiao_ZhiZhengShi_OuMuBiao_S : ElectricsDevice
{
    // 欧姆表档位枚举
    public enum OhmGear
    {
        Rx1 = 1,
        Rx10 = 10,
        Rx100 = 100,
        Rx1k = 1000,
        Rx10k = 10000,
        Rx100k = 100000
    }

    /// <summary>
    /// Each enum value is the range multiplier, so Gear can be scaled by 10 and cast back, as the
    /// hot-area handler does.
    /// </summary>
    public OhmGear Gear = OhmGear.Rx100k;
    public GameObject gmeXuanNiuOuMuTiaoLing;

    // 指针
    private GameObject zhi_zhen;
    // 旋钮
    private GameObject xuan_niu;
     
    // 模拟指针运动
    private DampedVibrationMotion motion = new DampedVibrationMotion();
    /// <summary>
    /// Internal resistance of the cell, set to 15 times the range multiplier; the external
    /// resistance that reads mid-scale equals this value.
    /// </summary>
    private float r = 15000; // 内阻
    private float u = -1.5f; // 电源电压
    /// <summary>
    /// Zero-adjust factor that scales the measured current; the click handler and the panel keep it
    /// within 0.937 to 1.063.
    /// </summary>
    private float fTiaoLing = 1f;
      
    private float over_i;
    private float offset;
    /// <summary>
    /// Pointer angle in degrees and its angular speed, integrated each update in
    /// AfterCircuitUpdate.
    /// </summary>
    private float angle_current;
    private float angle_stable;
    private float fSpeed;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    { 
        zhi_zhen = transform.Find("compoments").Find("指针").gameObject;
        xuan_niu = transform.Find("旋钮").gameObject;

        motion = new DampedVibrationMotion();
        // Only this range is used from motion; AfterCircuitUpdate clamps the pointer angle to
        // -58..58.
        motion.SetRange(-58, 58);

        // Slot 0 of each list holds the range, zero-adjust factor and display flag; Start reads
        // them back and AfterCircuitUpdate rewrites them.
        labObj.intDates.Add((int)Gear);
        labObj.floatDates.Add(fTiaoLing);
        labObj.boolDates.Add(isShowParam);

        // 1、初始化节点  
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode(); // Ra
        nodes[1] = new CircuitNode(); // Rb

        // 2、初始化元件
        cells = new CircuitCell[1];
        // 电源
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, 0, -1.5f);

        // UpdateData needs xuan_niu and cells[0], so it must run after both are set above.
        Gear = OhmGear.Rx100k;
        UpdateData();

        // 3、将器件中的部件加入计算模型（电路）  
        RunElectrics.Circuit.AddCell(cells[0]);

        SetParamText();

        // 菜单数据传递
        labObj.showName = "欧姆表" + labObj.name.Substring(labObj.name.LastIndexOf("_") + 1, labObj.name.Length - labObj.name.LastIndexOf("_") - 1);   

        //四、交互设置菜单
        //1、打开开关
        labObj.isMenuEnable = true;
        //2、配置菜单 
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2; 
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "模式";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "电池"; 
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "_MultimeterDialog";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();

        // A stored value that matches no range leaves Gear as it is.
        int g = labObj.intDates[0];
        if (g == 1)
        {
            Gear = OhmGear.Rx1;
        }
        else if (g == 10)
        {
            Gear = OhmGear.Rx10;
        }
        else if (g == 100)
        {
            Gear = OhmGear.Rx100;
        }
        else if (g == 1000)
        {
            Gear = OhmGear.Rx1k;
        }
        else if (g == 10000)
        {
            Gear = OhmGear.Rx10k;
        }
        else if (g == 100000)
        {
            Gear = OhmGear.Rx100k;
        }

        fTiaoLing = labObj.floatDates[0];
        isShowParam = labObj.boolDates[0];
        UpdateData();
        SetParamText();
        SetShowParam(isShowParam);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // Written every update so the lists always hold the live settings for Start to restore.
        labObj.intDates[0] = (int)Gear;
        labObj.floatDates[0] = fTiaoLing;
        labObj.boolDates[0] = isShowParam;

        // The sign is flipped, then the current is scaled by the zero-adjust factor.
        float i = -cells[0].i;

        i *= fTiaoLing;
        // kz is u/r, the current the target angle treats as full scale. Target ib = 51.4 -
        // (i/kz)*102.8: i = 0 gives 51.4, i = kz gives -51.4, and i = kz/2, when the external
        // resistance equals r, gives 0. On Rx1k kz = -1.5/15000 = -1e-4, the same as on Rx1
        // (-0.0015/15).
        float kz = cells[0].value / r;

        // 角度
        float ib = 51.4f - i / kz * 51.4f * 2;
        float ic = ib - angle_current;

        // All three branches reduce to h = ic - fSpeed: a pull toward the target minus damping
        // from the current speed.
        float g = fSpeed * 1f;
        float h = 0f;
        if (fSpeed > 0)
        {
            h = ic - Mathf.Abs(g);
        }
        else if (fSpeed < 0)
        {
            h = ic + Mathf.Abs(g);
        }
        else
        {
            h = ic;
        }

        float ii = fSpeed;

        // ---------- 设置指针角度 ----------
        fSpeed += h * Time.deltaTime * 13;

        // Averaging the old and new speed gives a trapezoid step; the factor 13 sets how fast the
        // pointer settles.
        angle_current += (ii + fSpeed) * 0.5f * Time.deltaTime * 13;

        if (angle_current > motion.RangeMax)
        {
            angle_current = motion.RangeMax;
        }
        if (angle_current < motion.RangeMin)
        {
            angle_current = motion.RangeMin;
        }

        // Skipped when the pointer child was not found; only the z Euler angle carries
        // angle_current.
        if (zhi_zhen)
        {
            Quaternion rotation = zhi_zhen.transform.localRotation;
            zhi_zhen.transform.localRotation = Quaternion.Euler(rotation.x, rotation.y, angle_current);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateData()
    {
        // Voltage grows tenfold per range up to Rx1k and stays at -1.5 above it, so kz drops to
        // -1e-5 on Rx10k and -1e-6 on Rx100k.
        switch (Gear)
        {
            case OhmGear.Rx1:
                r = 15f;
                u = -0.0015f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-68.1507f, 13.3857f, -11.5265f);
                break;
            case OhmGear.Rx10:
                r = 150f;
                u = -0.015f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-63.2975f, 39.1995f, -35.0745f);
                break;
            case OhmGear.Rx100:
                r = 1500;
                u = -0.15f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-54.0468f, 57.5618f, -50.7657f);
                break;
            case OhmGear.Rx1k:
                r = 15000;
                u = -1.5f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-40.1974f, 70.9137f, -60.5408f);
                break;
            case OhmGear.Rx10k:
                r = 150000;
                u = -1.5f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-23.0833f, 80.6697f, -65.6083f);
                break;
            case OhmGear.Rx100k:
                r = 1500000;
                u = -1.5f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-7.0598f, 87.5602f, -67.3131f);
                break;
            default:
                break;
        }

        // An unmatched Gear falls to default and rewrites the previous r and u unchanged.
        cells[0].value = u;
        cells[0].r = r;

        // Makes the circuit re-solve with the new cell values before the next pointer update.
        RunElectrics.Circuit.hasChanged = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMouseDownDeviceHotArea(string name)
    {
        if (name == "交流电压增加按钮")
        {
            // Clamped so the cast stays a defined range: Rx100k times 10 would be 1000000 and is
            // held at 100000.
            int i = (int)Gear * 10;
            if (i > 100000)
            {
                i = 100000;
            }
            Gear = (OhmGear)i;

            UpdateData();
        }
        else if (name == "交流电压减小按钮")
        {
            // Integer division floors at 1: Rx1 divided by 10 is 0 and is held at 1.
            int i = (int)Gear / 10;
            if (i < 1)
            {
                i = 1;
            }
            Gear = (OhmGear)i;

            UpdateData();
        }
        else if (name == "_1tiaolingdizenghou01")
        {
            // Steps of 0.003 reach the 1.063 limit from 1 in about 21 clicks.
            fTiaoLing += 0.003f;
            if (fTiaoLing > 1.063f)
            {
                fTiaoLing = 1.063f;
            }
            else
            {
                // The knob turns 5 degrees only while the factor is below the limit, so clamped
                // clicks do not spin it further.
                gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles = new Vector3(339.2137f, -180, gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles.z + 5);
            }
        }
        else if (name == "_5tiaolingdijian01")
        {
            fTiaoLing -= 0.003f;
            if (fTiaoLing < 0.937f)
            {
                fTiaoLing = 0.937f;
            }
            else
            {
                gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles = new Vector3(339.2137f, -180, gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles.z - 5);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
        // Returns at once and has no effect.
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // Shows the display name built in InitCircuit or set from the panel.
        string str = labObj.showName;
        SetParamText(str);
    }

    //属性面板
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        // The four entries added here are read back by ApplyPropertyPanel in the same order: name,
        // range, zero-adjust, display flag.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 155);
        Lab3D.isPropertySetsFormHasInitButton = true;

        PropertySet pset;

        //名称
        pset = new PropertySet();
        pset.strType = "string";
        pset.strName = "器件名称";
        pset.strProperty = labObj.showName;
        pset.strPlaceholder = string.Empty;
        pset.strEnd = string.Empty;
        pset.isStrCannotEmpty = true;
        pset.isNameOrder = true;
        Lab3D.propertySets.Add(pset);

        pset = new PropertySet();
        pset.strType = Lab3D.strPropertyDefaultType_Dropdown_String;
        pset.strName = "档位";
        pset.strPlaceholder = string.Empty;
        pset.strEnd = string.Empty;
        pset.dropdownLists.Add("档位：Rx1");
        pset.dropdownLists.Add("档位：Rx10");
        pset.dropdownLists.Add("档位：Rx100");
        pset.dropdownLists.Add("档位：Rx1k");
        pset.dropdownLists.Add("档位：Rx10k");
        pset.dropdownLists.Add("档位：Rx100k");
        if (Gear == OhmGear.Rx1)
        {
            pset.strProperty = "档位：Rx1";
        }
        else if (Gear == OhmGear.Rx10)
        {
            pset.strProperty = "档位：Rx10";
        }
        else if (Gear == OhmGear.Rx100)
        {
            pset.strProperty = "档位：Rx100";
        }
        else if (Gear == OhmGear.Rx1k)
        {
            pset.strProperty = "档位：Rx1k";
        }
        else if (Gear == OhmGear.Rx10k)
        {
            pset.strProperty = "档位：Rx10k";
        }
        else if (Gear == OhmGear.Rx100k)
        {
            pset.strProperty = "档位：Rx100k";
        }
        Lab3D.propertySets.Add(pset);

        //调零
        pset = new PropertySet();
        pset.strType = "float";
        pset.strName = "欧姆调零";
        pset.strPlaceholder = string.Empty;
        pset.strEnd = string.Empty;
        // Resetting restores the factor to 1; the allowed range matches the clamps used by the
        // click handler.
        pset.isCanInit = true;
        pset.fInitProperty = 1f;
        pset.fProperty = fTiaoLing;
        pset.isdMinMax = true;
        pset.dmin = 0.937;
        pset.isdminInclude = true;
        pset.dmax = 1.063;
        pset.isdmaxInclude = true;
        Lab3D.propertySets.Add(pset);

        //显示参数
        pset = new PropertySet();
        pset.strType = Lab3D.strPropertyDefaultType_Boolean;
        pset.strName = "显示参数";
        pset.bProperty = isShowParam;
        Lab3D.propertySets.Add(pset);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        // Indices must follow the order built in SetPropertyPanel; reordering one method without
        // the other reads the wrong entries.
        int index = 0;
        string str = string.Empty;

        //名称
        labObj.showName = Lab3D.propertySets[index++].strProperty;

        str = Lab3D.propertySets[index++].strProperty;

        // An unrecognised dropdown string leaves Gear unchanged.
        if (str == "档位：Rx1")
        {
            Gear = OhmGear.Rx1;
        }
        else if (str == "档位：Rx10")
        {
            Gear = OhmGear.Rx10;
        }
        else if (str == "档位：Rx100")
        {
            Gear = OhmGear.Rx100;
        }
        else if (str == "档位：Rx1k")
        {
            Gear = OhmGear.Rx1k;
        }
        else if (str == "档位：Rx10k")
        {
            Gear = OhmGear.Rx10k;
        }
        else if (str == "档位：Rx100k")
        {
            Gear = OhmGear.Rx100k;
        }

        fTiaoLing = Lab3D.propertySets[index++].fProperty;
        //显示参数
        isShowParam = Lab3D.propertySets[index++].bProperty;

        SetParamText();
        SetShowParam(isShowParam);
        // Runs last so the cell, knob and circuit flag follow the range just applied.
        UpdateData();
    }
}
