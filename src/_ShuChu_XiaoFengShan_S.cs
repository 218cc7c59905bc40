/*
 * Models a small fan as one resistor in the circuit solver, exposes its values to the lab's
 * scripting variables and spins a blade child object according to the solved current. InitCircuit
 * builds the cell, the name and the menu. Start reloads the saved parameters from labObj and
 * registers four named variables. Each AfterCircuitUpdate writes state back, checks for overload
 * burnout, rotates the blade and refreshes the variable values. The settings panel and
 * WriteBLToObj change the resistance and set Circuit.hasChanged so the solver recomputes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;

using Lab.Electrics.Kernel;
using JLSGUbWRWlHBPFk832;

/// <summary>
/// 小风扇模型
/// </summary>
public class _ShuChu_XiaoFengShan_S : ElectricsDevice
{
    private float resistance;                  //电阻
    private float rated_current;               //额定电流
    private float over_current;                //过载电流
    /// <summary>
    /// Once set, AfterCircuitUpdate skips all current checks and blade motion until XiuFu clears
    /// it.
    /// </summary>
    private bool burnout;                      //烧毁
    private GameObject ShanYe;                 //风扇叶片
    private float Ispeed;

    private ElecPropertyItemInputFloat itemI;
    private ElecPropertyItemInputFloat itemr;

    //初始化函数
    protected override void InitCircuit()
    {
        // The blade is looked up by child name once here, and AfterCircuitUpdate reads and writes
        // its local rotation every update.
        ShanYe = transform.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28086)).gameObject;

        // The slot order is fixed: Start, AfterCircuitUpdate and ApplyPropertyPanel read or write
        // slots 0 to 2 and bool slot 0 by index, so these Add calls must keep this order.
        labObj.floatDates.Add(resistance);       //0 电阻
        labObj.floatDates.Add(rated_current);    //1 额定电流
        labObj.floatDates.Add(over_current);     //2 过载电流

        labObj.boolDates.Add(isShowParam);       //0 是否显示参数值

        #region 电路-创建单元
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        // A single resistive cell joins the two nodes, and its resistance is replaced in Start
        // once the saved values are read back.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, resistance);

        RunElectrics.Circuit.AddCell(cells[0]);
        #endregion

        #region 编程-布局-转换为创建语句

        // Renaming is skipped while loading, so a restored object keeps its saved showName.
        if (!Lab3D.isLoading)
        {
            int nameIndex = 0;
            // The name is a fixed prefix plus a number. On a clash the number goes up by one and i
            // = -1 restarts the scan, so the result matches no other object; for example, with
            // ObjNameNO 5 the first try is prefix+4, and if that is taken the next is prefix+5,
            // checked against the whole list again.
            labObj.showName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28102) + (Lab3D.ObjNameNO - 1 + nameIndex);

            int i;
            for (i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                {
                    continue;
                }
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    nameIndex++;
                    labObj.showName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28102) + (Lab3D.ObjNameNO - 1 + nameIndex);
                    i = -1;
                }
            }
        }

        //是否禁用菜单
        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu
        {
            //菜单位置
            menuPosition = new Vector3(30f, 30f, 0),
            iCount = 3,            //选项数
            strMenu = new string[3],
            iMenuState = new int[3],
            isShowing = false
        };
        // Each of the three entries starts with state 2, and AfterCircuitUpdate later switches
        // entry 1 between 2 and 0 depending on burnout.
        labObj.labMenu.strMenu[0] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9942);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20346);
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10032);
        labObj.labMenu.iMenuState[2] = 2;

        labObj.settingDialogName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20434);
        #endregion
    }

    #region 启动逻辑

    /// <summary>
    /// 实验启动时执行的代码
    /// </summary>
    public override void Start()
    {
        base.Start();

        // The saved slots take precedence over the field values, so parameters restored from a
        // file reach the cell before the first solve.
        resistance = labObj.floatDates[0];
        rated_current = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];

        cells[0].r = resistance;
        cells[0].value = resistance;

        SetParamText();
        SetShowParam(isShowParam);

        #region 编程-逻辑-转换为启动代码
        LabProgram.BL BL1;
        //0 电阻
        BL1 = new LabProgram.BL();
        // Each variable name is showName plus a fixed suffix. WriteBLToObj and AfterCircuitUpdate
        // find the fan's entries by that prefix and suffix, so renaming a suffix here means
        // changing the matching checks there as well.
        BL1.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20564);
        BL1.strType = string.Empty;
        BL1.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28112);
        BL1.strInitValue = resistance.ToString();
        BL1.strValue = BL1.strInitValue;
        LabProgram.BLs.Add(BL1);

        //1 流经电流
        BL1 = new LabProgram.BL();
        BL1.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20586);
        BL1.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
        BL1.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20594);
        BL1.strInitValue = cells[0].i.ToString();
        BL1.strValue = BL1.strInitValue;
        LabProgram.BLs.Add(BL1);

        //2 两端电压
        BL1 = new LabProgram.BL();
        BL1.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20602);
        BL1.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
        BL1.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20610);
        BL1.strInitValue = cells[0].u.ToString();
        BL1.strValue = BL1.strInitValue;
        LabProgram.BLs.Add(BL1);

        //3 电功率
        BL1 = new LabProgram.BL();
        BL1.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20618);
        BL1.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
        BL1.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20626);
        // Power is computed as i squared times R; for example, 0.2 A through 10 Ω gives 0.4.
        BL1.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        BL1.strValue = BL1.strInitValue;
        LabProgram.BLs.Add(BL1);

        #endregion
    }
    #endregion

    //-------------------------------------

    #region GUI设置时调用的函数和过程

    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Entries of this type are skipped, which leaves only the resistance entry created in
            // Start (its strType is empty) as a candidate to write back into the fan.
            if (LabProgram.BLs[i].strType == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210))
            {
                continue;
            }
            if (!LabProgram.BLs[i].name.Contains(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840)))
            {
                continue;
            }
            // The part before the first separator must equal showName exactly, so a different
            // object whose name merely starts the same way is not matched.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) != labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20564)))
            {
                // float.Parse throws if a script has stored non-numeric text in this variable.
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                cells[0].r = resistance;
                cells[0].value = resistance;
                break;
            }
        }
        // This is set even when no entry matched, so the solver recomputes either way.
        RunElectrics.Circuit.hasChanged = true;
    }


    #endregion

    //实验过程函数
    #region 电路更新后执行的代码
    /// <summary>
    /// 实验过程中电路计算完成后执行的代码
    /// 更新小风扇的旋转速度
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        // Fields are copied back every update so the labObj slots always hold the live values used
        // when saving.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = rated_current;
        labObj.floatDates[2] = over_current;
        labObj.boolDates[0] = isShowParam;

        Quaternion qShanYe = ShanYe.transform.localRotation;
        Vector3 v = qShanYe.eulerAngles;

        #region 实验过程

        if (burnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;

            // The absolute value lets reversed polarity count the same as forward current when
            // checking for overload.
            float current = Mathf.Abs(cells[0].i);
            if (current > over_current)
            {
                burnout = true;
                // Removing the cell opens the fan out of the circuit, and it stays removed until
                // XiuFu adds it back.
                RunElectrics.Circuit.RemoveCell(cells[0]);
                SetMsgText(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25124));
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
            else if (current >= rated_current)
            {
                SetTextColor(Color.white);
                SetShowMsg(false);

                // Speed is the signed current scaled by frame time, so reversing the current
                // reverses the spin; for example, with deltaTime 0.02, 0.5 A gives 10 degrees and
                // 2 A gives 40, which is clamped to 30.
                float speed = Time.deltaTime * 1000f * cells[0].i;
                const float maxSpeed = 30f;   //设置最大阈值

                if (speed < -maxSpeed)
                {
                    speed = -maxSpeed;
                }
                else if (speed > maxSpeed)
                {
                    speed = maxSpeed;
                }
                // The increment is added to the existing z angle, so the blade turns a little
                // further on each update instead of being set to an absolute angle.
                ShanYe.transform.localRotation = Quaternion.Euler(v.x, v.y, v.z + speed);
            }
        }

        #endregion

        //标签参数显示
        SetParamText();
        SetShowParam(isShowParam);

        //输入当前状态
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Uses the same name matching as WriteBLToObj, but without the type filter, so all
            // four of the fan's entries are refreshed here.
            if (!LabProgram.BLs[i].name.Contains(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840)))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) != labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20564)))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20586)))
            {
                // Current, voltage and power are reported as magnitudes, so scripts never see a
                // negative sign from polarity.
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20602)))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20618)))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
            }
        }
    }
    /// <summary>
    /// 烧毁后的元器件复原
    /// </summary>
    private void XiuFu()
    {
        burnout = false;
        SetShowMsg(false);
        // Re-adding the same cell object puts the fan back with its current resistance. The solver
        // picks it up on its next run, and burnout checks resume on the following update.
        RunElectrics.Circuit.AddCell(cells[0]);

        SetTextColor(Color.white);
    }
    #endregion

    #region 更新显示内容

    /// <summary>
    /// 设置元器件上面参数值的显示
    /// </summary>
    protected override void SetParamText()
    {
        string strTemp = string.Empty;

        // The text is built as label, value and unit for resistance, then rated current, then
        // overload current, joined in that order.
        strTemp = strTemp
            + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20906)
            + resistance.ToString()
            + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20666);

        //额定电流
        strTemp = strTemp
            + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21458)
            + rated_current.ToString()
            + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20690);

        //过载电流
        strTemp = strTemp
            + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21476)
            + over_current.ToString()
            + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20690);

        SetParamText(strTemp);
    }
    #endregion

    #region 打开设置对话框的时候调用的函数和过程
    /// <summary>
    /// 形成设置框的内容
    /// </summary>
    protected override void SetPropertyPanel()
    {
        PropertySet propertySet;

        // The shared list is cleared first because ApplyPropertyPanel reads entries by position
        // and would otherwise pick up rows left by another device.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);

        Lab3D.isPropertySetsFormHasBLButton = true;

        //物理实体名称
        propertySet = new PropertySet();
        propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20696);
        propertySet.strEnd = string.Empty;
        propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7264);
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        //阻值
        propertySet = new PropertySet();
        propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20906);
        propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20710);
        propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = resistance;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // All three numeric fields accept any value from 0 to float.MaxValue inclusive. Nothing
        // here requires overload current to be above rated current.
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //额定电流
        propertySet = new PropertySet();
        propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21520);
        propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20732);
        propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = rated_current;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //过载电流
        propertySet = new PropertySet();
        propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21534);
        propertySet.strEnd = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20732);
        propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = over_current;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //是否显示参数值
        propertySet = new PropertySet();
        propertySet.strName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20754);
        propertySet.strType = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7320);
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }
    #endregion

    #region 非过程函数
    /// <summary>
    /// 设置框中的数值写入对应的元件成员
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        // The counter walks the list in the exact order SetPropertyPanel added rows: name,
        // resistance, rated current, overload current, show flag. Adding or reordering a row there
        // means changing this sequence to match.
        int i_PropertySet = 0;

        labObj.showName = Lab3D.propertySets[i_PropertySet++].strProperty;

        //功能过程
        resistance = Lab3D.propertySets[i_PropertySet++].fProperty;
        rated_current = Lab3D.propertySets[i_PropertySet++].fProperty;
        over_current = Lab3D.propertySets[i_PropertySet++].fProperty;
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = rated_current;
        labObj.floatDates[2] = over_current;
        cells[0].r = resistance;
        cells[0].value = resistance;
        // This is needed because the cell's resistance changed outside a solve, and without the
        // flag the circuit would keep its old results.
        RunElectrics.Circuit.hasChanged = true;

        //显示控制
        isShowParam = Lab3D.propertySets[i_PropertySet++].bProperty;
        SetParamText();
        SetShowParam(isShowParam);
    }
    #endregion
}
