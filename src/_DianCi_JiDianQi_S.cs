/*
 * Simulates a relay. The coil is a resistive circuit cell, and the coil current decides which of
 * two zero-resistance contact lines sharing node 4 is in the circuit. InitCircuit builds the nodes
 * and cells and adds default parameters to labObj's float and bool lists. Start reads them back,
 * restores a burnt state and registers four named readout entries in LabProgram.BLs. After each
 * circuit solve, AfterCircuitUpdate saves state, applies the burnout/pull-in/release rules, turns
 * the coil iron and refreshes the readouts. The property panel and WriteBLToObj both feed edits
 * back into the coil cell and mark the circuit changed so it is solved again.
 */
using UnityEngine;
using UnityEngine.UI;
using Lab.Electrics.Kernel;
using System;
using UnityEngine.Networking;
using Object = UnityEngine.Object;

public class _DianCi_JiDianQi_S : ElectricsDevice {
    private float resistance;//电阻（欧姆）R=0直接短路
    private float rated_current;//额定电流
    /// <summary>
    /// Burnout happens only when the absolute coil current is strictly greater than this value, and
    /// that check runs before the rated-current checks.
    /// </summary>
    private float over_current;//过电流保险丝熔断电流
    private bool isBurnout = false;//是否发生过烧坏
    /// <summary>
    /// True while the relay is pulled in, which means the left contact line cells[1] is in the
    /// circuit instead of the right line cells[2].
    /// </summary>
    private bool isOn=false;//开关状态
    /// <summary>
    /// Child object "Coil", whose local Z rotation shows the relay state: 0 when pulled in, 356.3
    /// when released.
    /// </summary>
    private GameObject gmeObjXianTie;//线圈铁棒

    protected override void InitCircuit() {
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);//菜单的位置
        labObj.isMenuEnable = true;
        // The menu has three entries, matching the three strMenu texts set below; index 1 is later
        // set to 0 or 2 depending on burnout.
        labObj.labMenu.iMenuState = new int[3];//菜单长度3
        labObj.labMenu.iMenuState[2] = 2;

        if (!Lab3D.isLoading) {
            // Finds a unique display name by starting at prefix plus (ObjNameNO - 1) and raising
            // the suffix while any other object has that name. For example, with ObjNameNO = 5 and
            // the name ending in 4 already taken, nub becomes 1 and the name ends in 5.
            int nub = 0;
            labObj.showName = "滑动变阻器" + (Lab3D.ObjNameNO - 1 + nub);
            for (int i = 0; i < Lab3D.labObjs.Count; i++) {
                if (Lab3D.labObjs[i] != labObj) {
                    if (labObj.showName == Lab3D.labObjs[i].showName) {
                        nub++;
                        labObj.showName = "滑动变阻器" + (Lab3D.ObjNameNO - 1 + nub);
                        // With -1 the loop's i++ restarts the scan at 0, so the new name is
                        // checked against every object again.
                        i = -1;//重名则重新检查
                    }
                }
            }
        }

        gmeObjXianTie = transform.Find("Coil").gameObject;

        // Nodes 0-1 are the coil terminals, 3 is the released contact and 2 the pulled-in contact,
        // and 4 is the common contact shared by both contact lines.
        nodes = new CircuitNode[5];
        for (int i = 0; i < nodes.Length; i++)
            nodes[i] = new CircuitNode();
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.strMenu[0] = "转向开关S状态复原";
        labObj.labMenu.strMenu[1] = "接到电源U上";
        labObj.labMenu.strMenu[2] = "并联R线圈";
        cells = new CircuitCell[3];
        cells[0] = new CircuitCell(nodes[0], nodes[1],
                                   CircuitCellType.R, 0, resistance);//上线
        cells[1] = new CircuitCell(nodes[2], nodes[4],
                                  CircuitCellType.R, 0, 0);//左边线
        cells[2] = new CircuitCell(nodes[3], nodes[4],
                                  CircuitCellType.R, 0, 0);//右边线

        // Coil plus released contact are in the circuit at first; cells[1] enters only when
        // AfterCircuitUpdate pulls the relay in.
        RunElectrics.Circuit.AddCell(cells[0], cells[2]);//初始时只连入上线和右线
        
        
        // The order here is the storage layout: floats are resistance, rated, over; bools are
        // burnout, on, show-param. Start and AfterCircuitUpdate use the same indices.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(rated_current);
        labObj.floatDates.Add(over_current);

        labObj.boolDates.Add(isBurnout);
        labObj.boolDates.Add(isOn);
        labObj.boolDates.Add(isShowParam);

        labObj.labMenu.iCount = 3;
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.isShowing = false;

        labObj.settingDialogName = "变阻器";
        SetParamText();
    }

    public override void Start() {
        base.Start();

        // Reads the stored values, either the defaults added in InitCircuit or the values of a
        // loaded object.
        resistance = labObj.floatDates[0];
        rated_current = labObj.floatDates[1];
        over_current = labObj.floatDates[2];

        isBurnout = labObj.boolDates[0];
        isOn = labObj.boolDates[1];
        isShowParam = labObj.boolDates[2];

        cells[0].r = resistance;
        cells[0].value = resistance;
        // A relay saved as burnt comes back with its coil and pulled-in contact out of the
        // circuit.
        if (isBurnout) {//已烧坏时断开上线和左线，接回右线
            RunElectrics.Circuit.RemoveCell(cells[0], cells[1]);
            RunElectrics.Circuit.AddCell(cells[2]);
        }
        SetParamText();
        SetShowParam(isShowParam);

        LabProgram.BL bl;
        //添加一条线路
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "上线电阻";
        // The resistance entry alone has an empty type, unlike the "线路" readouts, which is how
        // WriteBLToObj tells it apart as the editable one.
        bl.strType = string.Empty;
        bl.strNote = "滑动变阻器上有效线路的电阻";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "上线电流";
        bl.strType = "线路";
        bl.strNote = "滑动变阻器上有效线路的电流";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "上线电压";
        bl.strType = "线路";
        bl.strNote = "滑动变阻器上有效线路的电压";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "上线输出功率";
        bl.strType = "线路";
        bl.strNote = "滑动变阻器上有效线路的输出功率";
        bl.strInitValue = Mathf.Abs(cells[0].i * cells[0].u).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    /// <summary>
    /// 将界面显示的状态写到存储的值里
    /// </summary>
    public void WriteBLToObj(string strSubBL) {        
        // Uses the first entry whose name is exactly showName plus the resistance suffix and whose
        // type is not "线路". float.Parse throws if strValue is not a number.
        for (int i = 0; i < LabProgram.BLs.Count; i++) {
            if (LabProgram.BLs[i].strType != "线路" && LabProgram.BLs[i].name.Contains("上线电阻")) {
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("上线电阻")) == labObj.showName
                    && LabProgram.BLs[i].name.EndsWith("上线电阻")) {
                    resistance = float.Parse(LabProgram.BLs[i].strValue);
                    cells[0].r = resistance;
                    // This has to run before the next AfterCircuitUpdate, which writes the current
                    // resistance back into the entry and would overwrite the edit.
                    RunElectrics.Circuit.hasChanged = true;
                    return;
                }
            }
        }
    }

    protected override void AfterCircuitUpdate() {
        //更新存储的值
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = rated_current;
        labObj.floatDates[2] = over_current;
        labObj.boolDates[0] = isBurnout;
        labObj.boolDates[1] = isOn;
        labObj.boolDates[2] = isShowParam;

        if (isBurnout) {
            labObj.labMenu.iMenuState[1] = 2; //标记小红线
        }
        else {
            labObj.labMenu.iMenuState[1] = 0;
        }

        if (!isBurnout) {//之前没烧坏
            // Example with rated 0.1 A and over 0.5 A: 0.3 A pulls the relay in, 0.6 A burns it
            // out, and a drop to 0.05 A releases it.
            if (Mathf.Abs(cells[0].i) > over_current) {//超过过电流值，烧坏
                isBurnout = true;
                isOn = false;
                SetMsgText("继电器线圈电流超过过电流值");
                SetTextColor(Color.yellow);
                SetShowMsg(true);//显示提示
                RunElectrics.Circuit.RemoveCell(cells[0], cells[1]);
                RunElectrics.Circuit.AddCell(cells[2]);
            }
            else if (!isOn && Mathf.Abs(cells[0].i) >= rated_current) {//吸合，切换到左线
                isOn = true;
                RunElectrics.Circuit.RemoveCell(cells[2]);
                RunElectrics.Circuit.AddCell(cells[1]);
            }
            else if (isOn && Mathf.Abs(cells[0].i) < rated_current) {//释放，切换到右线
                isOn = false;
                RunElectrics.Circuit.RemoveCell(cells[1]);
                RunElectrics.Circuit.AddCell(cells[2]);
            }

            // This still runs in the solve that causes a burnout, and since isOn is then false it
            // turns the iron to the released angle once. After that the block is skipped.
            if (isOn) {
                Quaternion cur = gmeObjXianTie.transform.localRotation;
                Vector3 des = cur.eulerAngles;
                gmeObjXianTie.transform.localRotation = Quaternion.Euler(des.x, des.y, 0);//回到初始位
            }
            else {
                Quaternion cur2 = gmeObjXianTie.transform.localRotation;
                Vector3 des2 = cur2.eulerAngles;
                gmeObjXianTie.transform.localRotation = Quaternion.Euler(des2.x, des2.y, 356.3f);//转动角度
            }
        }

        SetParamText();
        SetShowParam(isShowParam);

        //更新线路的值
        for (int i = 0; i < LabProgram.BLs.Count; i++) {
            // Only entries whose text before the first "上线" equals this object's showName are
            // updated.
            if (!LabProgram.BLs[i].name.Contains("上线")) {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("上线")) != labObj.showName) {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith("上线电阻")) {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("上线电流")) {
                // Absolute values are used because the sign of the cell current and voltage
                // depends on node order.
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("上线电压")) {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
            }else if (LabProgram.BLs[i].name.EndsWith("上线输出功率")) {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u * cells[0].i).ToString();
            }
        }

    }
    
    protected override void SetParamText() {
        string strValue = string.Empty;
        // Shows only resistance and rated current; the over-current value is not part of this
        // text.
        strValue = strValue + "电阻：" + resistance.ToString() + "欧姆";
        strValue = strValue + "\r\n额定电流：" + rated_current.ToString() + "安";
        SetParamText(strValue);
    }

   /// <summary>
   /// 回到原来那个状态
   /// </summary>
    void XiuFu() {
        SetTextColor(Color.white);//熔断状态文字去除
        SetShowMsg(false);
        isBurnout = false;
        // Puts the coil and released contact back into the circuit after a burnout. isOn is left
        // as it is.
        RunElectrics.Circuit.AddCell(cells[0], cells[2]);
    }

    protected override void SetPropertyPanel() {
        // ApplyPropertyPanel reads these entries back by position, so the order here (name,
        // resistance, rated, over, show) must stay the same in both methods.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;
        PropertySet obj;

        obj = new PropertySet();
        obj.strType = Lab3D.strPropertyDefaultType_Input_String;
        obj.strName = "名称：";
        obj.strEnd = string.Empty;
        obj.strPlaceholder = string.Empty;
        obj.strProperty = labObj.showName;
        obj.isStrCannotEmpty = true;
        obj.isNameOrder = true;
        Lab3D.propertySets.Add(obj);

        obj = new PropertySet();
        obj.strType = Lab3D.strPropertyDefaultType_Float;
        obj.strName = "电阻：";
        obj.strEnd = "Ω";
        obj.strPlaceholder = string.Empty;
        obj.isStrCannotEmpty = true;
        obj.isdMinMax = true;
        obj.isdmaxInclude = true;
        obj.isdminInclude = true;
        // Inclusive range from 0 to float.MaxValue, so a zero resistance is accepted and makes the
        // coil a short.
        obj.dmax = float.MaxValue; obj.dmin = 0;
        obj.fProperty = resistance;
        Lab3D.propertySets.Add(obj);

        obj = new PropertySet();
        obj.strType = Lab3D.strPropertyDefaultType_Float;
        obj.strName = "额定电流：";
        obj.strEnd = "A";
        obj.strPlaceholder = string.Empty;
        obj.isStrCannotEmpty = true;
        obj.isdMinMax = true;
        obj.isdmaxInclude = true;
        obj.isdminInclude = true;
        obj.dmax = float.MaxValue; obj.dmin = 0;
        obj.fProperty = rated_current;
        Lab3D.propertySets.Add(obj);

        obj = new PropertySet();
        obj.strType = Lab3D.strPropertyDefaultType_Float;
        obj.strName = "过电流值：";
        obj.strEnd = "A";
        obj.strPlaceholder = string.Empty;
        obj.isStrCannotEmpty = true;
        obj.isdMinMax = true;
        obj.isdmaxInclude = true;
        obj.isdminInclude = true;
        obj.dmax = float.MaxValue; obj.dmin = 0;
        obj.fProperty = over_current;
        Lab3D.propertySets.Add(obj);

        obj = new PropertySet();
        obj.strType = Lab3D.strPropertyDefaultType_Boolean;
        obj.strName = "显示参数";
        obj.bProperty = isShowParam;
        Lab3D.propertySets.Add(obj);
    }

    protected override void ApplyPropertyPanel() {
        int i = 0;
        
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        rated_current = Lab3D.propertySets[i++].fProperty;
        over_current = Lab3D.propertySets[i++].fProperty; 
        isShowParam = Lab3D.propertySets[i++].bProperty;
        // The coil cell is updated directly so the next solve uses the new resistance without
        // rebuilding the circuit.
        if (cells.Length>0) {
            cells[0].r = resistance;
            cells[0].value = resistance;
        }
        // Makes the circuit solve again, after which AfterCircuitUpdate checks the new thresholds
        // against the coil current.
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
