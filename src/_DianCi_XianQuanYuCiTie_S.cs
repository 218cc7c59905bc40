/*
 * Simulates a coil whose source value comes from moving a bar magnet, in a Unity lab scene.
 * InitCircuit records the persisted values on labObj, builds one U-type cell between two new nodes
 * and adds it to the shared circuit. Start then reads those values back and registers program
 * variables in LabProgram.BLs. After each circuit solve, AfterCircuitUpdate saves state to labObj,
 * derives a smoothed value from how far the magnet moved since the previous call, feeds it into
 * the cell and refreshes the variables. SetPropertyPanel and ApplyPropertyPanel exchange six panel
 * entries, and both must use the same order.
 */
using UnityEngine.UI;
using UnityEngine;
using Lab.Electrics;
using Lab.Electrics.Kernel;

public class _DianCi_XianQuanYuCiTie_S : ElectricsDevice
{
    /// <summary>
    /// 0 selects the "同向" magnet arrangement and any other value selects "异向". The setting rotates
    /// gmeCiTie by 180 degrees and flips the sign of the derived source value.
    /// </summary>
    int ci_tie;
    /// <summary>
    /// 0 selects "向上" and any other value selects "向下". The setting moves and mirrors gmeFangXiang
    /// and flips the sign of the derived source value.
    /// </summary>
    int Xq_xa;

    float resistance;
    /// <summary>
    /// quan_shu is held as a fraction, like fTPower. The panel shows both multiplied by 100 and
    /// divides by 100 when applying.
    /// </summary>
    float quan_shu;
    float fTPower;
    /// <summary>
    /// posmix and posmax bound the magnet's local Y, so the travel range (posmax - posmix) is 1.
    /// </summary>
    float posmix = 0;
    float posmax = 1;
    float pos;

    int a;
    int b;

    Transform tfYuanFuXianQuan;
    Transform tfTiaoXingCiTie;
    public GameObject gmeCiTie;
    public GameObject gmeFangXiang;
    /// <summary>
    /// e is a smoothed source value that carries over from one AfterCircuitUpdate call to the next.
    /// </summary>
    float e = 0;

    // 在此添加电器初始化
    // 在初始化过程中，可以访问：
    //  labObj           : device data
    //  cells            : circuit cells that describe the electrics circuit
    //  nodes            : circuit nodes that connect cells
    protected override void InitCircuit()
    {
        // The order of these Adds fixes the indices: floatDates 0–3 hold resistance, fTPower,
        // quan_shu and pos; intDates 0–1 hold ci_tie and Xq_xa; boolDates 0 holds isShowParam.
        // Start and AfterCircuitUpdate read and write by these same indices.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(fTPower);
        labObj.floatDates.Add(quan_shu);
        labObj.floatDates.Add(pos);

        labObj.intDates.Add(ci_tie);
        labObj.intDates.Add(Xq_xa);
        labObj.boolDates.Add(isShowParam);
        tfYuanFuXianQuan = transform.Find("确定要移动锁框");
        tfTiaoXingCiTie = transform.Find("PivotSingle/BarMagnet");

        cells = new CircuitCell[1];
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        // The cell starts with a value of 0, which AfterCircuitUpdate replaces after each solve.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, 0);
        tfTiaoXingCiTie.localPosition = new Vector3(0, pos, 0);
        RunElectrics.Circuit.AddCell(cells);
        SetParamText();

        // Builds a unique name outside of loading. The counter starts at ObjNameNO - 1, and every
        // clash with another object increments c and restarts the scan from index 0. For example,
        // with ObjNameNO 5 and an existing "YuanFuXianQuanCiTie4", the name becomes
        // "YuanFuXianQuanCiTie5" and the scan runs again.
        if (!Lab3D.isLoading)
        {
            int c = 0;
            labObj.showName = "YuanFuXianQuanCiTie" + (Lab3D.ObjNameNO - 1 + c);
            int i = 0;
            while (i < Lab3D.labObjs.Count)
            {
                if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    c++;
                    labObj.showName = "YuanFuXianQuanCiTie" + (Lab3D.ObjNameNO - 1 + c);
                    i = 0;
                }
                else
                {
                    i++;
                }
            }
        }
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30);
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "删除";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "参数设置";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.iCount = 2;
        labObj.labMenu.isShowing = false;
        labObj.settingDialogName = "YuanFuXianQuan";
    }

    // 仿真开始时的其他代码
    // 在Start()中可以访问：
    //  labObj           : device data

    // 实验装置编辑器默认添加代码
    public override void Start()
    {
        base.Start();

        // Reads back by the indices set in InitCircuit, so stored values replace the defaults the
        // cell was built with.
        resistance = labObj.floatDates[0];
        fTPower = labObj.floatDates[1];
        quan_shu = labObj.floatDates[2];
        pos = labObj.floatDates[3];
        ci_tie = labObj.intDates[0];
        Xq_xa = labObj.intDates[1];
        isShowParam = labObj.boolDates[0];

        cells[0].r = resistance;
        cells[0].value = 0;
        tfTiaoXingCiTie.localPosition = new Vector3(tfTiaoXingCiTie.localPosition.x, pos, tfTiaoXingCiTie.localPosition.z);
        SetParamText();
        SetShowParam(isShowParam);

        // Each variable name is showName plus "." plus a suffix. WriteBLToObj and
        // AfterCircuitUpdate find this device's entries by the text before the first dot and by
        // that suffix.
        LabProgram.BL bl;
        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电阻";
        bl.strType = "数字框";
        bl.strNote = "电源所连接电阻线圈的阻值";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电流";
        bl.strType = "只读";
        bl.strNote = "电压表以上两个量程电源的电压";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".指针偏转";
        bl.strType = "只读";
        bl.strNote = "指针偏转角度";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".运动距离";
        bl.strType = "只读";
        bl.strNote = "导体棒运动的距离";
        // The initial value is i² × resistance, using the cell current at this point.
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        Debug.Log(labObj.showName);
    }

    /// <summary>
    /// Takes the first writable variable whose prefix matches showName and whose name ends in
    /// ".电阻". It parses that value, clamps negatives to 0, applies it to the cell and flags the
    /// circuit for re-solving. float.Parse throws if strValue is not a number.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        // resistance
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "只读")
            {
                continue;
            }
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }
            // The prefix runs up to the first dot, so a name such as "A.B.电阻" has the prefix "A".
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)
            {
                continue;
            }
            if (!LabProgram.BLs[i].name.EndsWith(".电阻"))
            {
                continue;
            }

            resistance = float.Parse(LabProgram.BLs[i].strValue);
            if (resistance < 0)
            {
                resistance = 0;
            }
            cells[0].r = resistance;
            RunElectrics.Circuit.hasChanged = true;
            return;
        }
    }

    // 电路求解正确后，处理求解结果(voltage/current)
    // 在AfterCircuitUpdate()可以访问：
    //  labObj           : device data
    //  cells            : circuit cells that describe the electrics circuit.
    protected override void AfterCircuitUpdate()
    {
        float tiaoXingCiTieDownY;
        float cha;
        float power;

        // Mirrors the current fields into labObj on every update, so saved data follows the live
        // state.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = fTPower;
        labObj.floatDates[2] = quan_shu;
        labObj.floatDates[3] = pos;
        labObj.intDates[0] = ci_tie;
        labObj.intDates[1] = Xq_xa;
        labObj.boolDates[0] = isShowParam;

        if (ci_tie == 0)
        {
            gmeCiTie.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        else
        {
            gmeCiTie.transform.localEulerAngles = new Vector3(0, 0, 180);
        }

        if (Xq_xa == 0)
        {
            gmeFangXiang.transform.localPosition = new Vector3(0, 0.180315f, 0);
            gmeFangXiang.transform.localScale = new Vector3(1.0375f, 1.0375f, -1);
        }
        else
        {
            gmeFangXiang.transform.localPosition = new Vector3(0, -0.180315f, 0);
            gmeFangXiang.transform.localScale = new Vector3(1.0375f, 1.0375f, 1);
        }

        if (cells[0].value != 0)
        {
            cells[0].value = 0;
            RunElectrics.Circuit.hasChanged = true;
        }

        // Clamps the magnet's local Y into [posmix, posmax] before it is compared with pos.
        tiaoXingCiTieDownY = tfTiaoXingCiTie.localPosition.y;
        if (tiaoXingCiTieDownY < posmix)
        {
            tiaoXingCiTieDownY = posmix;
        }
        else if (tiaoXingCiTieDownY > posmax)
        {
            tiaoXingCiTieDownY = posmax;
        }

        // cha is the movement since the previous call. Storing the clamped Y in pos makes the next
        // call measure only new motion. For example, pos 0.2 and a magnet at 0.5 give cha 0.3.
        cha = tiaoXingCiTieDownY - pos;
        pos = tiaoXingCiTieDownY;

        // Scales the movement by 100 × fTPower × quan_shu and by the two direction signs. With
        // fTPower 0.5, quan_shu 0.2, cha 0.3, ci_tie 0 (sign -1) and Xq_xa 0 (sign 1), power is
        // -3.
        power = 100 * fTPower * quan_shu * (cha / (posmax - posmix)) * (ci_tie != 0 ? 1 : -1) * (Xq_xa != 0 ? -1 : 1);
        // Exponential smoothing: e = 0.9e + 0.1·power. Starting from e 0, a power of -3 gives
        // -0.3. Once the magnet stops, power is 0 and e shrinks by a factor of 0.9 on each call.
        e = (9 * e + 1 * power) / 10;

        // When exactly one of a and b equals 1, the cell gets +e; otherwise it gets -e.
        if ((a == 1 && b != 1) || (a != 1 && b == 1))
        {
            cells[0].value = e;
        }
        else
        {
            cells[0].value = -e;
        }

        // The circuit is flagged on every update, because the cell value is rewritten on every
        // call.
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);

        // Refreshes every variable belonging to this device, read-only ones included, from the
        // latest solve.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith(".电阻"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".电流"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".指针偏转"))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".运动距离"))
            {
                // ".运动距离" is given the value i² × resistance.
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                continue;
            }
        }
    }

    // 设置参数显示文本
    protected override void SetParamText()
    {

    }

    // 指定属性参数
    protected override void SetPropertyPanel()
    {
        // Clears the panel and appends six entries in a fixed order: name, resistance, power
        // percent, wire count, magnet arrangement and motion direction.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);
        PropertySet ps;
        ps = new PropertySet();
        ps.strType = Lab3D.strPropertyDefaultType_Input_String;
        ps.strProperty = labObj.showName;
        ps.strName = "名称";
        ps.isNameOrder = true;
        ps.isStrCannotEmpty = true;
        ps.strEnd = "";
        ps.strPlaceholder = "";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = Lab3D.strPropertyDefaultType_Float;
        ps.strName = "电阻";
        ps.fProperty = resistance;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.dmin = 0;
        ps.isdmaxInclude = true;
        ps.dmax = float.MaxValue;
        ps.strEnd = "";
        ps.strPlaceholder = "";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = Lab3D.strPropertyDefaultType_Float;
        ps.strName = "功率P（%）";
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.dmin = 0;
        ps.isdmaxInclude = true;
        ps.dmax = 100;
        // Shown as a percent in 0–100; ApplyPropertyPanel divides by 100 to store a fraction.
        ps.fProperty = fTPower * 100;
        ps.strEnd = "";
        ps.strPlaceholder = "";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = Lab3D.strPropertyDefaultType_Float;
        ps.strName = "导线根数";
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.dmin = 0;
        ps.isdmaxInclude = true;
        ps.dmax = 100;
        // Uses the same ×100 scaling as power, so a panel value of 50 is stored as 0.5.
        ps.fProperty = quan_shu * 100;
        ps.strEnd = "";
        ps.strPlaceholder = "";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = Lab3D.strPropertyDefaultType_Dropdown_String;
        ps.strName = "磁铁连接方式";
        ps.dropdownLists.Add("同向");
        ps.dropdownLists.Add("异向");
        if (ci_tie == 0)
        {
            ps.strProperty = "同向";
        }
        else
        {
            ps.strProperty = "异向";
        }
        ps.strEnd = "";
        ps.strPlaceholder = "";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = Lab3D.strPropertyDefaultType_Dropdown_String;
        ps.strName = "运动方式";
        ps.dropdownLists.Add("向上");
        ps.dropdownLists.Add("向下");
        if (Xq_xa == 0)
        {
            ps.strProperty = "向上";
        }
        else
        {
            ps.strProperty = "向下";
        }
        ps.strEnd = "";
        ps.strPlaceholder = "";
        Lab3D.propertySets.Add(ps);

        Lab3D.isPropertySetsFormHasBLButton = true;
    }

    // 应用属性面板
    protected override void ApplyPropertyPanel()
    {
        string str, str2;
        int c = 0;

        // c walks the entries in the order SetPropertyPanel added them, so reordering one method
        // requires reordering the other.
        labObj.showName = Lab3D.propertySets[c++].strProperty;

        resistance = Lab3D.propertySets[c++].fProperty;
        fTPower = Lab3D.propertySets[c++].fProperty / 100f;
        quan_shu = Lab3D.propertySets[c++].fProperty / 100f;

        str = Lab3D.propertySets[c++].strProperty;
        // Any text other than "同向" maps to 1.
        if (str == "同向")
        {
            ci_tie = 0;
        }
        else
        {
            ci_tie = 1;
        }
        
        // Any text other than "向上" maps to 1.
        str2 = Lab3D.propertySets[c++].strProperty;
        if (str2 == "向上")
        {
            Xq_xa = 0;
        }
        else
        {
            Xq_xa = 1;
        }

        // Pushes the new resistance into the cell, then flags the circuit so it is solved again.
        if (cells.Length > 0)
        {
            cells[0].r = resistance;
        }
        SetParamText();
        RunElectrics.Circuit.hasChanged = true;
        SetShowParam(isShowParam);
    }
}
