/*
 * Models a DC source with internal resistance as one CircuitCell of type U between two new nodes,
 * with the negated voltage as the cell's value. InitCircuit seeds labObj's float list (resistance,
 * voltage, over_current) and bool list (isShowParam, isBurnout), and Start reads the same indices
 * back, so both must keep that order. Start also publishes five entries to LabProgram.BLs, each
 * prefixed with showName. WriteBLToObj copies the editable entries into the cell, and
 * AfterCircuitUpdate saves state, trips burnout on overcurrent and rewrites the entries. The
 * setters and the property panel take the cell out of the circuit and put it back unless it is
 * burnt out.
 */
using UnityEngine;
using Lab;
using Lab.Electrics.Kernel;

/// <summary>
/// Parameters live in private fields and are mirrored into labObj's lists, into cells[0] and into
/// the BL entries, so members that touch cells[0] need InitCircuit to have created it first.
/// </summary>
public class _DianYuan_XuDianChi_3_S : ElectricsDevice
{
    // 电阻，欧姆
    private float resistance;
    // 电压，伏特
    private float voltage;
    // 最大允许工作电流A
    private float over_current;
    // 是否烧坏否为false，true为烧坏
    private bool isBurnout;

    // 初始化
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        //电源的阻值
        labObj.floatDates.Add(resistance);
        // 电源的电压
        labObj.floatDates.Add(voltage);
        // 最大允许工作电流A
        labObj.floatDates.Add(over_current);
        // 是否显示参数项
        labObj.boolDates.Add(isShowParam);
        // 是否烧坏
        labObj.boolDates.Add(isBurnout);

        // The two nodes are the source's terminals, nodes[0] and nodes[1], and they are shared by
        // the single cell below.
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        //构建电路
        cells = new CircuitCell[1];
        // The voltage is stored negated, and every later write to cells[0].value keeps that sign;
        // a 6 V source with 0.5 Ω gets r = 0.5 and value = -6.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, -voltage);
        // Registers the cell with the shared circuit; the setters, burnout and XiuFu later remove
        // or add this same object.
        RunElectrics.Circuit.AddCell(cells[0]);
        // 初始化参数显示项
        SetParamText();

        ////////设置showName////////////
        if (Lab3D.isLoading == false)
        {
            // A display name is chosen only for objects created fresh, not while a saved lab is
            // loading, starting from ObjNameNO - 1 and raising the suffix on each clash.
            int nameNo = 0;
            labObj.showName = "直流电源" + (Lab3D.ObjNameNO - 1 + nameNo);
            // Example: with ObjNameNO 5 and names with suffixes 4 and 5 already taken, the loop
            // tries 4, then 5, then settles on 6.
            for (int i = 0; i < Lab3D.labObjs.Count; ++i)
            {
                if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    nameNo++;
                    labObj.showName = "直流电源" + (Lab3D.ObjNameNO - 1 + nameNo);
                    // Setting i to -1 makes the ++i restart the scan at index 0, so the new name
                    // is checked again against every other object.
                    i = -1;
                }
            }
        }

        /////////菜单/////////////
        labObj.isMenuEnable = true;
        // The menu has three entries, and the state arrays are sized to match iCount;
        // AfterCircuitUpdate later switches iMenuState[1] between 0 and 2 depending on burnout.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "模拟";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "分析";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "复位";
        labObj.labMenu.iMenuState[2] = 2;
        labObj.settingDialogName = "";
    }
    // 初始化
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();

        // 获得存储的阻值
        resistance = labObj.floatDates[0];
        // These reads use the indices InitCircuit wrote: floats 0 resistance, 1 voltage and 2
        // over_current; bools 0 isShowParam and 1 isBurnout.
        voltage = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        // 获得显示参数项
        isShowParam = labObj.boolDates[0];
        // 是否烧坏
        isBurnout = labObj.boolDates[1];

        // Copies the restored values into the cell with the same negated-voltage sign used in
        // InitCircuit.
        cells[0].r = resistance;
        cells[0].value = -voltage;
        SetParamText();
        SetShowParam(isShowParam);
        SetParamText();
        SetShowParam(isShowParam);

        // Each entry is named showName, a dot and a suffix; WriteBLToObj and AfterCircuitUpdate
        // pick their entries by the text before the first dot, so matching needs a show name
        // without a dot.
        LabProgram.BL bl = new LabProgram.BL();
        // 设置和获得名称，可以从显示名字开始。但是不能以.保存结尾
        bl.name = labObj.showName + ".电阻";
        // 设置和获得参数值类型
        bl.strType = "";
        // 设置和获得注释
        bl.strNote = "";
        // 设置和获得初值，用于临时数据计算
        bl.strInitValue = resistance.ToString();
        // 设置和获得数值
        bl.strValue = bl.strInitValue;
        // 添加到平台管理器
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电源电压";
        bl.strType = "";
        bl.strNote = "";
        bl.strInitValue = voltage.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".安培表";
        // Entries typed "引用" are output only: WriteBLToObj skips them, and AfterCircuitUpdate
        // overwrites them after every update.
        bl.strType = "引用";
        bl.strNote = "只读";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电压";
        bl.strType = "引用";
        bl.strNote = "";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".当前功率";
        bl.strType = "引用";
        bl.strNote = "";
        // Power is i squared times the internal resistance; 2 A through 0.5 Ω gives 2.
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    // 将平台属性值写入对象
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        // Only this object's entries that are not typed "引用" are read back, and each one found
        // rewrites both r and value from the current fields.
        for (int i = 0; i < LabProgram.BLs.Count; ++i)
        {
            if (LabProgram.BLs[i].strType == "引用")
            {
                continue;
            }
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }
            //过滤非本对象需要处理的属性
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf('.')) != labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".电阻"))
            {
                // float.Parse follows the current culture's number format, and a negative result
                // is clamped to 0, so "-3" becomes a resistance of 0.
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                if (resistance < 0)
                {
                    resistance = 0;
                }
                // Both fields are written so the cell matches the latest resistance and voltage,
                // whichever of the two entries the loop meets first.
                cells[0].r = resistance;
                cells[0].value = -voltage;
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".电源电压"))
            {
                voltage = float.Parse(LabProgram.BLs[i].strValue);
                cells[0].r = resistance;
                cells[0].value = -voltage;
                continue;
            }
        }
        // The circuit is flagged for recalculation even when no entry matched this object.
        RunElectrics.Circuit.hasChanged = true;
    }

    /// <summary>
    /// Burnout is checked against cells[0].i once the solve is done, and the BL refresh runs last,
    /// so it publishes values that include any burnout removal.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    //所有计算结束之后执行的函数
    protected override void AfterCircuitUpdate()
    {
        // 保存参数
        labObj.floatDates[0] = resistance;
        // Writes back to the same indices Start reads, so the saved state survives with labObj.
        labObj.floatDates[1] = voltage;
        labObj.floatDates[2] = over_current;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = isBurnout;

        // 判断是否烧坏
        if (isBurnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            // The overcurrent check runs only while the source is intact, so it trips once and
            // stays tripped until isBurnout is cleared.
            labObj.labMenu.iMenuState[1] = 0;
            // 烧坏条件判断
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                // The test uses the absolute current, so either direction counts: with
                // over_current 3, a current of -3.2 A trips it and exactly 3 A does not. Removing
                // the cell takes the source out of the circuit.
                isBurnout = true;
                //将烧坏信息显示到面板
                SetMsgText("短路断电！");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
                //移除circuit消息
                RunElectrics.Circuit.RemoveCell(cells[0]);
            }
        }
        SetParamText();
        SetShowParam(isShowParam);

        // Refreshes all five of this object's entries, including the "引用" ones that WriteBLToObj
        // never reads.
        for (int i = 0; i < LabProgram.BLs.Count; ++i)
        {
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }
            //过滤非本对象需要处理的属性
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf('.')) != labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".电阻"))
            { 
                LabProgram.BLs[i].strValue = resistance.ToString(); 
                continue; 
            }
            if (LabProgram.BLs[i].name.EndsWith(".电源电压"))
            {
                LabProgram.BLs[i].strValue = voltage.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".安培表"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".电压"))
            {
                // The terminal voltage is published with its sign flipped, in line with the
                // negated value stored in the cell.
                LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".当前功率"))
            {
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                continue;
            }
        }
    }

    /// <summary>
    /// 获得电阻阻值，单位为欧姆
    /// </summary>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public float GetR()
    {
        return resistance;
    }
    /// <summary>
    /// 设置电阻阻值，单位为欧姆
    /// </summary>
    /// <returns>为true表示设置成功，为false设置失败</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool SetR(float r, out string msg)
    {
        // The cell is removed, updated and then added back only if it is not burnt out, so a
        // burnt-out source keeps the new resistance while staying out of the circuit; msg is
        // always empty and the result always true.
        resistance = r; 
        //更新界面显示
        SetParamText();
        //删掉cell
        RunElectrics.Circuit.RemoveCell(cells[0]); 
        cells[0].r = resistance; 
        // 加入新的cell
        if (!isBurnout)
        {
            RunElectrics.Circuit.AddCell(cells[0]);
        }
        msg = "";
        return true;
    }
    /// <summary>
    /// 设置电源电压单位为伏特
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool SetU(float voltage, out string msg)
    {
        this.voltage = voltage; 
        //更新界面显示
        SetParamText();
        // Same remove, update and re-add sequence as SetR, applied to the negated voltage.
        RunElectrics.Circuit.RemoveCell(cells[0]); 
        cells[0].value = -voltage; 
        // 加入新的cell
        if (!isBurnout)
        {
            RunElectrics.Circuit.AddCell(cells[0]);
        }
        msg = "";
        return true;
    }
    /// <summary>
    /// 设置允许最大过载电流，单位 A
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool SetOverI(float i, out string msg)
    {
        // Zero or negative limits are rejected with a message, and over_current is left as it was;
        // accepted values go through the same remove and re-add step as the other setters.
        if (i <= 0)
        {
            msg = "数值不匹配";
            return false;
        }
        over_current = i; 
        RunElectrics.Circuit.RemoveCell(cells[0]); 
        // 加入新的cell
        if (!isBurnout)
        {
            RunElectrics.Circuit.AddCell(cells[0]);
        }
        msg = "";
        return true;
    }


    /// <summary>
    /// 判断是否烧坏
    /// </summary>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsBurnout()
    {
        return isBurnout;
    }

    //设置参数显示项
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // Builds two lines, voltage then resistance, each with its unit, using the fields' default
        // ToString form.
        string strParamText = "电源电压：" + voltage.ToString() + "V\n";
        strParamText = strParamText + "电阻阻值：" + resistance.ToString() + "Ω\n";
        SetParamText(strParamText);
    }
    

    /// <summary>
    /// 执行复位工作
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
        // 去除烧坏标记
        isBurnout = false;
        //文字提示框设置隐藏
        SetShowMsg(false);
        //恢复默认颜色显示
        SetTextColor(Color.white);

        //恢复cell
        RunElectrics.Circuit.AddCell(cells[0]);
    }

    //设置参数编辑面板
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        // The shared list is rebuilt from scratch, and the order of entries here (name, voltage,
        // resistance, over-current, display flag) is the index order ApplyPropertyPanel reads
        // back.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet propertySet = new PropertySet();
        propertySet.strName = "设备";
        propertySet.strEnd = "";
        propertySet.strType = Lab3D.strPropertyDefaultType_Input_String;
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "电源电压";
        propertySet.strEnd = "V";
        propertySet.strType = Lab3D.strPropertyDefaultType_Float;
        propertySet.strPlaceholder = "";
        propertySet.fProperty = voltage;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // The voltage, resistance and over-current fields all accept 0 up to float.MaxValue, with
        // both ends included.
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 3.4028235E+38f;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "电阻";
        propertySet.strEnd = "Ω";
        propertySet.strType = Lab3D.strPropertyDefaultType_Float;
        propertySet.strPlaceholder = "";
        propertySet.fProperty = resistance;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 3.4028235E+38f;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "过载电流";
        propertySet.strEnd = "A";
        propertySet.strType = Lab3D.strPropertyDefaultType_Float;
        propertySet.strPlaceholder = "";
        propertySet.fProperty = over_current;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 3.4028235E+38f;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "显示参数项";
        propertySet.strType = Lab3D.strPropertyDefaultType_Boolean;
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    /// <summary>
    /// ///点击应用参数编辑面板时的响应
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        // Reads the panel values by index in the order SetPropertyPanel added them, then pushes
        // them through the setters, so the cell and the circuit are updated.
        int i = 0; 
        string msg = "";
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        voltage = Lab3D.propertySets[i++].fProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        over_current = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;
        //更改参数显示
        SetShowParam(isShowParam);
        //更改电压
        SetU(voltage, out msg); 
        //更改允许最大电流
        SetOverI(over_current, out msg);
        //更改阻值
        SetR(resistance, out msg); 
    }
}
