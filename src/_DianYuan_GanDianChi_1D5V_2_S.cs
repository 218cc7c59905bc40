/*
 * Models a dry cell as one voltage-source cell between two circuit nodes, with an internal
 * resistance, an EMF and a current limit. InitCircuit builds the nodes and cell, appends the saved
 * values to labObj's float and bool lists, gives the cell a unique display name and builds its
 * menu. Start reads those lists back by index, so both methods must keep the same order. After
 * each circuit solve, AfterCircuitUpdate saves the state, checks the current against the limit and
 * refreshes the named program variables that WriteBLToObj reads back. The property panel and the
 * Set methods change parameters by taking the cell out of the circuit and adding it back unless it
 * is burnt out.
 */
using System;
using UnityEngine;
using Lab.Electrics.Kernel;

public class _DianYuan_GanDianChi_1D5V_2_S : ElectricsDevice
{
    /// <summary>
    /// 内阻
    /// </summary>
    float resistance;
    /// <summary>
    /// 电动势
    /// </summary>
    float voltage;
    /// <summary>
    /// 设置的最大要求的电流上限
    /// </summary>
    float over_current;
    /// <summary>
    /// Set once the current magnitude exceeds over_current, and cleared only by XiuFu; while it is
    /// set, the cell stays out of the circuit.
    /// </summary>
    bool isBurnout;

    protected override void InitCircuit()                                                               //初始化元器件电路，电路采用CircuitNode为基本节点，Cell部件如导线等为连接CircuitNode构成环流电路
    {
        // The list indexes noted here (float 0..2, bool 0..1) are the ones Start reads and
        // AfterCircuitUpdate overwrites, so any new value must be appended in the same position in
        // all three places.
        labObj.floatDates.Add(resistance);//0
        labObj.floatDates.Add(voltage);//1
        labObj.floatDates.Add(over_current);//2

        labObj.boolDates.Add(isShowParam);//0
        labObj.boolDates.Add(isBurnout);//1

        nodes = new CircuitNode[2];                                                                             //1. 实例化节点，干电池由两个节点构成
        cells = new CircuitCell[1];                                                                             //2. 实例化元器件，干电池为一个电源单元
        nodes[0] = new CircuitNode();                                                                           //3. 实例化节点数组，分别将闭合回路上的节点进行实例化。
        nodes[1] = new CircuitNode();                                                                           
        // The cell stores the EMF negated, and every later write to value keeps this sign.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, -voltage);
        RunElectrics.Circuit.AddCell(cells[0]);
        SetParamText();

        if (Lab3D.isLoading == false)                                                                           //4. 名称编号
        {
            // Finds a free number: it starts at ObjNameNO-1 and, on any clash, bumps count and
            // restarts the scan (i = -1 becomes 0 after the loop step). For example, with
            // ObjNameNO 3 and "干电池2" taken, the name becomes "干电池3" and all objects are checked
            // again.
            int count = 0;
            labObj.showName = "干电池" + (Lab3D.ObjNameNO - 1 + count).ToString();
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj == Lab3D.labObjs[i])
                    continue;
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    count++;
                    labObj.showName = "干电池" + (Lab3D.ObjNameNO - 1 + count).ToString();
                    i = -1;
                }
            }
        }

        labObj.labMenu = new LabMenu();
        labObj.labMenu.isShowing = false;
        labObj.labMenu.iMenuState = new int[3];
        // Entry 1's state is later switched between 2 and 0 by AfterCircuitUpdate according to
        // burnout.
        labObj.labMenu.iMenuState[2] = 2;
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;

        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.strMenu[2] = "断开开关";
        labObj.labMenu.strMenu[1] = "电流表清零按钮";
        labObj.labMenu.strMenu[0] = "闭合开关";
        labObj.labMenu.iCount = 3;
        labObj.settingDialogName = "DianYuan_GanDianChi_1D5V_Setting";
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.isMenuEnable = true;
    }

    public override void Start()
    {
        base.Start();
        // Restores the values saved by InitCircuit or AfterCircuitUpdate and pushes them into the
        // existing cell, which overrides the defaults used when the cell was built.
        resistance = labObj.floatDates[0];
        voltage = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];

        cells[0].r = resistance;
        cells[0].value = -voltage;

        SetParamText();
        SetShowParam(isShowParam);

        // Registers five program variables named showName plus a suffix. The first two have an
        // empty strType and can be written back through WriteBLToObj. The last three are typed
        // "范围", which WriteBLToObj skips and AfterCircuitUpdate only refreshes.
        LabProgram.BL bL = new LabProgram.BL();
        bL.name = labObj.showName + "的内阻";
        bL.strType = string.Empty;
        bL.strNote = "范围(0-500)Ω，精确到0.1Ω，不可负";
        bL.strInitValue = resistance.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "的电动势";
        bL.strType = string.Empty;
        bL.strNote = "范围(0-5)V，精确到0.1V,可正负";
        bL.strInitValue = voltage.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "的电流";
        bL.strType = "范围";
        bL.strNote = "范围(0-50000)mA,只读参数";
        bL.strInitValue = cells[0].i.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "的端电压";
        bL.strType = "范围";
        bL.strNote = "范围(0-5)V,只读参数";
        bL.strInitValue = cells[0].u.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "的功率";
        bL.strType = "范围";
        bL.strNote = "范围(0-10000)mW,只读参数";
        // Power is computed as i² times the internal resistance.
        bL.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
    }

    public void WriteBLToObj(string strSubBL)
    {
        // Handles only entries owned by this cell: the part of the name before the first "的" must
        // equal showName, so "干电池1的内阻" matches the cell named "干电池1".
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "范围")
            {
                continue;
            }
            if (!LabProgram.BLs[i].name.Contains("的"))
            {
                continue;
            }
            if ((LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("的"))) != labObj.showName)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("的内阻"))
            {
                // float.Parse throws on text that is not a number. A negative resistance is
                // clamped to 0 before it reaches the cell.
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                if (resistance < 0)
                    resistance = 0;
                cells[0].r = resistance;
                cells[0].value = -voltage;
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("的电动势"))
            {
                voltage = float.Parse(LabProgram.BLs[i].strValue);
                cells[0].r = resistance;
                cells[0].value = -voltage;
            }
        }
        // Marks the circuit as changed so that it is solved again with the new r and value.
        RunElectrics.Circuit.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = voltage;
        labObj.floatDates[2] = over_current;

        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = isBurnout;

        // Once burnt out, the current check is skipped, so the cell is removed only once.
        if (isBurnout)
            labObj.labMenu.iMenuState[1] = 2;
        else
        {
            labObj.labMenu.iMenuState[1] = 0;
            // The magnitude is compared, so a current in either direction counts. On burnout the
            // cell is taken out of the circuit and a yellow message is shown.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;

                SetMsgText("电流过大使得电流表损坏");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
                RunElectrics.Circuit.RemoveCell(cells[0]);
            }
        }
        SetParamText();

        SetShowParam(isShowParam);

        // Copies the current state into this cell's program variables, matched by the same name
        // prefix as in WriteBLToObj, so the read-only current, voltage and power follow the latest
        // solve.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("的"))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("的")) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith("的内阻"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("的电动势"))
            {
                LabProgram.BLs[i].strValue = voltage.ToString();
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("的电流"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("的端电压"))
            {
                LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("的功率"))
            {
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                continue;
            }
        }
    }
    /// <summary>
    /// 设置内阻 
    /// </summary>
    public bool SetR(float r, out string msg)
    {
        // The cell is removed and re-added so the circuit picks up the new resistance. While burnt
        // out it is left removed, but the new value is still stored.
        resistance = r;
        SetParamText();
        RunElectrics.Circuit.RemoveCell(cells[0]);
        cells[0].r = resistance;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells[0]);

        msg = string.Empty;
        return true;
    }
    /// <summary>
    /// 设置电动势
    /// </summary>
    public bool SetU(float voltage, out string msg)
    {
        // Follows the same remove-and-re-add pattern as SetR, writing the negated EMF into the
        // cell.
        RunElectrics.Circuit.RemoveCell(cells[0]);
        SetParamText();
        cells[0].value = -voltage;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells[0]);

        msg = string.Empty;
        return true;
    }

    /// <summary>
    /// 设置警示过量的电流
    /// </summary>
    public bool SetOverI(float i, out string msg)
    {
        // Rejects a limit of zero or below and returns false with a message. Otherwise it stores
        // the limit and cycles the cell as the other setters do.
        if (i <= 0)
        {
            msg = "初始电阻不可负";
            return false;
        }
        else
        {
            over_current = i;
            RunElectrics.Circuit.RemoveCell(cells[0]);
            if (!isBurnout)
                RunElectrics.Circuit.AddCell(cells[0]);
        }

        msg = string.Empty;
        return true;
    }

    public bool IsBurnout()
    {
        return isBurnout;
    }
    /// <summary>
    /// 设置文本
    /// </summary>
    protected override void SetParamText()
    {
        string strPara = "电动势:" + voltage.ToString() + "V,";
        strPara = strPara + "内阻:" + resistance.ToString() +"Ω";

        SetParamText(strPara);
    }
    /// <summary>
    /// Clears the burnout state, hides the message, puts the cell back into the circuit and resets
    /// the text colour.
    /// </summary>
    private void XiuFu()
    {
        isBurnout = false;
        SetShowMsg(false);

        RunElectrics.Circuit.AddCell(cells[0]);
        SetTextColor(Color.white);
    }

    #region 属性面板
    protected override void SetPropertyPanel()                                                              //属性面板设置
    {
        //以下代码不用改动
        Lab3D.propertySets.Clear();
        // Entries are added in the order name, EMF, resistance, current limit and show-parameter
        // flag. ApplyPropertyPanel reads them back by position in this same order.
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        //以下为定义具体参数属性值
        PropertySet pS = new PropertySet();
        pS.strType = Lab3D.strPropertyDefaultType_Input_String;
        pS.strName = "名称:";
        pS.strProperty = labObj.showName;
        pS.strEnd = string.Empty;
        pS.strPlaceholder = string.Empty;
        pS.isStrCannotEmpty = true;
        pS.isNameOrder = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strType = Lab3D.strPropertyDefaultType_Float;
        pS.strName = "设置电动势:";
        pS.fProperty = voltage;
        pS.strEnd = " V";
        pS.strPlaceholder = string.Empty;
        pS.dmin = 0;
        pS.isdminInclude = true;
        pS.dmax = float.MaxValue;
        pS.isdmaxInclude = true;
        pS.isdMinMax = true;
        pS.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strType = Lab3D.strPropertyDefaultType_Float;
        pS.strName = "设定内阻:";
        pS.fProperty =resistance;
        pS.strEnd = " Ω";
        pS.strPlaceholder = string.Empty;
        pS.dmin = 0;
        pS.isdminInclude = true;
        pS.dmax = float.MaxValue;
        pS.isdmaxInclude = true;
        pS.isdMinMax = true;
        pS.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strType = Lab3D.strPropertyDefaultType_Float;
        pS.strName = "设定额定电流:";
        pS.fProperty = over_current;
        pS.strEnd = " mA";
        pS.strPlaceholder = string.Empty;
        pS.dmin = 0;
        pS.isdminInclude = true;
        pS.dmax = float.MaxValue;
        pS.isdmaxInclude = true;
        pS.isdMinMax = true;
        pS.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strType = Lab3D.strPropertyDefaultType_Boolean;
        pS.strName = "是否显示参数值:";
        pS.bProperty = isShowParam;
        Lab3D.propertySets.Add(pS);

        Lab3D.isPropertySetsFormHasBLButton = true;
    }
    protected override void ApplyPropertyPanel()                                                            //属性面板参数应用
    {
        int count = 0;
        string msg = string.Empty;
        // count++ steps through indexes 0 to 4, matching the order SetPropertyPanel added the
        // entries, so the two methods must change together.
        labObj.showName = Lab3D.propertySets[count++].strProperty;
        voltage = Lab3D.propertySets[count++].fProperty;
        resistance = Lab3D.propertySets[count++].fProperty;
        over_current = Lab3D.propertySets[count++].fProperty;
        isShowParam = Lab3D.propertySets[count++].bProperty;
        SetShowParam(isShowParam);

        // The setters are called after the fields are assigned. Each one removes the cell and
        // re-adds it unless it is burnt out, which also refreshes the parameter text.
        SetU(voltage,out msg);
        SetOverI(over_current,out msg);
        SetR(resistance,out msg);
    }
    #endregion
}
