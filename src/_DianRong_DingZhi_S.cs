/*
 * Models a capacitor as one C-type circuit cell between two nodes and keeps its capacitance in
 * step across the cell, the labObj float and bool lists, the shared LabProgram variable list and
 * the property panel. InitCircuit builds the menu, nodes and cell and registers the cell with the
 * shared circuit. Start then reloads the stored values, fixes the parallel resistance and
 * publishes name_param, name_i and name_u variables. WriteBLToObj pushes an edited name_param
 * value into the cell, and AfterCircuitUpdate copies the solved current and voltage back out.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
using System.Runtime.CompilerServices;

/// <summary>
/// 电容元件
/// </summary>
public class _DianRong_DingZhi_S : ElectricsDevice
{
    #region 变量定义
    bool isBreak;       //是否被击穿
    float resistance;   //电容在充电过程中，会出现极小电流流过，因此在电源中为它们增加一个数值极小的并联充电电阻
    float capacity = 0.01f;     //(F)电容容量
    float over_U;       //(V)电容击穿电压
    #endregion

    /// <summary>
    /// 初始化仿真电路
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        //初始化菜单栏
        labObj.labMenu = new LabMenu();
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iCount = 2;
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.strMenu[0] = "设置参数";
        labObj.labMenu.iMenuState[0] = 2;//显示形态, 0不显示, 1高亮显示, 2正常显示
        labObj.labMenu.strMenu[1] = "元件标签";
        labObj.labMenu.iMenuState[1] = 2;//显示形态, 0不显示, 1高亮显示, 2正常显示
        labObj.settingDialogName = "LabUI_DianRong_SetDialog";//设置参数的对话框名称
        // Index 0 of boolDates holds the parameter-display flag. Start and AfterCircuitUpdate read
        // and write index 0, so this must stay the first bool added.
        labObj.boolDates.Add(isShowParam);//显示参数

        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);//菜单显示的位置
        labObj.labMenu.isShowing = false;   //菜单默认显示状态
        labObj.isMenuEnable = true;       //可以显示菜单

        //电路仿真用的节点和元件
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        // The cell is built with resistance still at its default 0 and capacity at 0.01 F. Start
        // later replaces both r and value.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.C, resistance, capacity);   

        RunElectrics.Circuit.AddCell(cells);

        //计算属性面板的参数
        SetParamText();

        // Objects being loaded keep their stored name; only new ones get a generated name.
        if (!Lab3D.isLoading)
        {
            //如果是新创建的元件
            int count = 0;
            // For example, with ObjNameNO at 5 the first try is 电容4. If another object already has
            // that name, count becomes 1, giving 电容5, and i = -1 restarts the scan. The loop ends
            // only after a full pass finds no clash.
            labObj.showName = "电容" + (Lab3D.ObjNameNO - 1 + count);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                    continue;
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    count++;
                    labObj.showName = "电容" + (Lab3D.ObjNameNO - 1 + count);
                    i = -1;//重头开始找
                    continue;
                }
            }
        }

        //步骤5：浮点参数
        labObj.floatDates.Add(capacity);
        // Add order fixes the indices used elsewhere: 0 capacity (added just above), 1 resistance,
        // 2 over_U.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_U);
    }

    /// <summary>
    /// 菜单程序程序执行
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        LabProgram.BL bl;
        //电容的充电时间常数 τ = 电阻 * 电容量
        //实际放电时间计算：经过时间常数的1-2倍时间，电压与电流会近似为0
        //实际充电时间计算：经过时间常数的4-5倍时间，电压与电流会近似为电源的电压

        base.Start();

        // These read back the values added at indices 0–2 in InitCircuit, or the stored values
        // when the object is loaded.
        capacity = labObj.floatDates[0];
        resistance = labObj.floatDates[1];
        over_U = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];

        // This replaces whatever resistance was stored, so after Start the cell's r is always
        // 1e-8.
        resistance = 0.00000001f;

        //步骤6：对相应的电路元件赋新值
        cells[0].r = resistance;
        cells[0].value = capacity;

        SetParamText();
        SetShowParam(isShowParam);

        // The three variables are named showName plus a suffix. WriteBLToObj and
        // AfterCircuitUpdate find them only by these suffixes.
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_param";
        bl.strType = string.Empty;
        bl.strNote = "电容";
        bl.strInitValue = capacity.ToString();
        bl.strValue = capacity.ToString();
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_i";
        bl.strType = "A";
        bl.strNote = "电流";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = resistance.ToString();
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_u";
        bl.strType = "A";
        bl.strNote = "电压";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = resistance.ToString();
        LabProgram.BLs.Add(bl);
    }

    /// <summary>
    /// 将菜单的变量写入底层仿真状态
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        // Entries typed "A" (the _i and _u ones) are skipped. An entry is used only if the text
        // before its first "_param" equals showName and the name ends in "_param". With showName
        // C1, "C1_param" matches but "C1_param2" fails the ending check.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "A")
                continue;

            if (!LabProgram.BLs[i].name.Contains("_param"))
                continue;

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_param")) != labObj.showName)
                continue;

            if (!LabProgram.BLs[i].name.EndsWith("_param"))
                continue;

            // float.Parse throws on text that is not a number. A negative result is clamped to 0,
            // and only the first matching entry is applied before returning.
            capacity = float.Parse(LabProgram.BLs[i].strValue);

            if (capacity < 0)
                capacity = 0;

            cells[0].value = capacity;
            RunElectrics.Circuit.hasChanged = true;
            return;
        }
    }

    /// <summary>
    /// 仿真器底层赋后的回调
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // The prefix is taken before the last underscore, so "C_1_u" yields "C_1". Names with
            // no underscore are skipped.
            if (LabProgram.BLs[i].name.LastIndexOf('_') < 0)
                continue;

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf('_')) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith("_param"))
            {
                LabProgram.BLs[i].strValue = capacity.ToString();
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("_i"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("_u"))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
                continue;
            }
        }

        // Writing back by the same indices keeps the stored lists equal to the current fields.
        labObj.floatDates[0] = capacity;
        labObj.floatDates[1] = resistance;
        labObj.floatDates[2] = over_U;
        SetParamText();
        SetShowParam(isShowParam);

        labObj.boolDates[0] = isShowParam;
    }

    #region 外部工具
    /// <summary>
    /// 设置参数的显示
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // For example, a capacity of 0.01 shows as "C = 0.01 F".
        string strText = "C = " + capacity.ToString() + " F";

        SetParamText(strText);
    }

    /// <summary>
    /// 元件被击坏（有时能修复）
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void XiuFu()
    {
        // Setting hasChanged marks the circuit for a fresh solve.
        RunElectrics.Circuit.hasChanged = true;
    }

    /// <summary>
    /// 设置属性面板的数据集，会覆盖顶层变量
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        PropertySet ps;

        // Clearing the shared list leaves only this device's three entries, in the order name,
        // capacity, display flag. ApplyPropertyPanel reads them back by that position.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(00, 00, 230, 2 * 65);
        Lab3D.isPropertySetsFormHasBLButton = true;
        
        ps = new PropertySet();
        ps.isNameOrder = true;
        ps.strName = "_showName";
        ps.strType = Lab3D.strPropertyDefaultType_Input_String;
        ps.strEnd = string.Empty;
        ps.strPlaceholder = string.Empty;
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "C = ";
        ps.strType = Lab3D.strPropertyDefaultType_Float;
        ps.strEnd = "F";
        ps.strPlaceholder = string.Empty;
        ps.fProperty = capacity;
        ps.isStrCannotEmpty = true;
        // Declares an inclusive range of 0 to float.MaxValue for the capacitance field.
        ps.dmin = 0;
        ps.dmax = float.MaxValue;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "参数显示";
        ps.strType = Lab3D.strPropertyDefaultType_Boolean;
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }
    /// <summary>
    /// 把属性面板的数据集应用回仿真
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        // Entries are read by position with i++, so this order must match the Add order in
        // SetPropertyPanel.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        capacity = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;
        SetParamText();

        if(cells.Length > 0)
        {
            cells[0].value = capacity;
        }

        SetShowParam(isShowParam);

        // The new capacity reaches the solver only once the circuit is marked as changed here.
        RunElectrics.Circuit.hasChanged = true;
    }
    #endregion
}
