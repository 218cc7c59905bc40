/*
 * Simulates a temperature-controlled resistor whose temperature climbs toward a level set by the
 * closest nearby entry of ElectricsCommon.QiTa_ReYuans. It scales gmeShuiZhu to show that
 * temperature and keeps its single resistive cell in the circuit only while the temperature is at
 * least 41. InitCircuit builds the menu, the saved-data slots and the two-node cell. Start
 * restores saved values and registers four named variables in LabProgram.BLs. AfterCircuitUpdate
 * heats, switches and refreshes those variables on every update, and WriteBLToObj reads an edited
 * resistance back into the cell.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _QiTa_WenDuKongZhiQi_S : ElectricsDevice
{
    float resistance = 0;
    /// <summary>
    /// Simulated temperature, saved in floatDates[1]; it drives both the column scale and whether
    /// the cell is in the circuit.
    /// </summary>
    float fWendu = 0;
    float fTarget = 0;
    /// <summary>
    /// Only the Y scale changes, as (T+10)*16.85/60, so a temperature of 20 gives a Y scale of
    /// 8.425.
    /// </summary>
    public GameObject gmeShuiZhu;

    //刷新，描述初始化
    protected override void InitCircuit()
    {
        labObj.isMenuEnable = true;

        //兼容以前版本没有labMenu实例化的问题
        labObj.labMenu = new LabMenu();

        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);

        //菜单行数
        labObj.labMenu.iCount = 2;

        labObj.labMenu.strMenu = new string[2];

        labObj.labMenu.iMenuState = new int[2];

        //菜单弹框关闭
        labObj.labMenu.isShowing = false;

        //菜单文字
        labObj.labMenu.strMenu[0] = "显示数值";

        //每行菜单的状态
        labObj.labMenu.iMenuState[0] = 2;

        labObj.labMenu.strMenu[1] = "属性面板";
        labObj.labMenu.iMenuState[1] = 2;

        //设置界面的元件名
        labObj.settingDialogName = "温控器";

        // The order of these Adds fixes the indices used later: floatDates[0] is resistance,
        // floatDates[1] is temperature and boolDates[0] is the show flag.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(fWendu);

        labObj.boolDates.Add(isShowParam);

        #region 物理模型初始化
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();  //电源正极
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];

        //v0.1-形成模型参数
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);
        RunElectrics.Circuit.AddCell(cells[0]);
        #endregion

        SetParamText();

        //设置默认元件名
        if (!Lab3D.isLoading)
        {
            // The suffix starts at ObjNameNO-1 and is bumped while another object has the same
            // name; setting i to -1 restarts the scan so earlier objects are checked against the
            // new name, e.g. ObjNameNO 3 with "温控器2" taken yields "温控器3".
            int iNo = 0;
            labObj.showName = "温控器" + (Lab3D.ObjNameNO - 1 + iNo);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                    continue;

                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    iNo++;
                    labObj.showName = "温控器" + (Lab3D.ObjNameNO - 1 + iNo);
                    i = -1;
                }
            }
        }
    }

    //调整界面和模型执行的参数一致
    public override void Start()
    {
        base.Start();

        // Restores the values written by InitCircuit or by loading and pushes the resistance into
        // the cell before the first update.
        resistance = labObj.floatDates[0];
        fWendu = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];

        cells[0].r = resistance;
        cells[0].value = resistance;

        gmeShuiZhu.transform.localScale = new Vector3(1, (fWendu + 10) * 16.85f / 60, 1);

        SetParamText();
        SetShowParam(isShowParam);

        //加热电阻
        LabProgram.BL bl = new LabProgram.BL();

        //元件名
        bl.name = labObj.showName + "#器";
        //类型
        bl.strType = "";
        //显示时的缩写，一般2个字符左右
        bl.strNote = "加热电阻";
        //初始值
        bl.strInitValue = resistance.ToString();
        //字符串形式的值
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        //电流
        bl = new LabProgram.BL();

        //元件名
        bl.name = labObj.showName + "#负";
        //类型
        bl.strType = "#";
        //显示时的缩写，一般2个字符左右
        bl.strNote = "负";
        //初始值
        bl.strInitValue = cells[0].i.ToString();
        //字符串形式的值
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        //电压
        bl = new LabProgram.BL();

        //元件名
        bl.name = labObj.showName + "#正";
        //类型
        bl.strType = "#";
        //显示时的缩写，一般2个字符左右
        bl.strNote = "正";
        //初始值
        bl.strInitValue = cells[0].u.ToString();
        //字符串形式的值
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        //功率，W
        bl = new LabProgram.BL();

        //元件名
        bl.name = labObj.showName + "#功";
        //类型
        bl.strType = "#";
        //显示时的缩写，一般2个字符左右
        bl.strNote = "功";
        //初始值
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        //字符串形式的值
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    //解析模型参数变化
    public void WriteBLToObj(string strSubBL)
    {
        // Skips "#" output types, names without '#', and names whose text before the first '#' is
        // not showName; the first "#器" match is parsed with float.Parse, which throws on
        // non-numeric text.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "#")
                continue;

            if (!LabProgram.BLs[i].name.Contains("#"))
                continue;

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("#")) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith("#器"))
            {
                resistance = float.Parse(LabProgram.BLs[i].strValue);

                cells[0].r = resistance;
                cells[0].value = resistance;
                break;
            }
        }
        // Set even when no matching variable was found.
        RunElectrics.Circuit.hasChanged = true;
    }

    //电路刷新后-电路模型结束更新后循环调用
    protected override void AfterCircuitUpdate()
    {
        // Copies the live state into the saved slots on every update so saving picks up current
        // values.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = fWendu;
        labObj.boolDates[0] = isShowParam;

        float LightPercentage = 0;
        float display = 100f;
        int iTemp = -1;

        // A null entry is removed in place and e is stepped back so the shifted element is not
        // skipped; the e<0 check avoids indexing -1 after removing index 0.
        for (int e = 0; e < ElectricsCommon.QiTa_ReYuans.Count; e++)
        {
            if (ElectricsCommon.QiTa_ReYuans[e] == null)
            {
                ElectricsCommon.QiTa_ReYuans.RemoveAt(e);
                e--;
            }

            if (e < 0)
                continue;

            // A source counts only within 0.05 in x and from 0 to 0.3 ahead in +z; the closest by
            // planar distance wins, with display starting at 100 as the bound.
            if (Mathf.Abs(transform.position.x - ElectricsCommon.QiTa_ReYuans[e].transform.position.x) < 0.05f &&
                transform.position.z < ElectricsCommon.QiTa_ReYuans[e].transform.position.z &&
                (ElectricsCommon.QiTa_ReYuans[e].transform.position.z - transform.position.z) < 0.3f)
            {
                float fDistance = Mathf.Sqrt((transform.position.x - ElectricsCommon.QiTa_ReYuans[e].transform.position.x) * (transform.position.x - ElectricsCommon.QiTa_ReYuans[e].transform.position.x) +
                    (transform.position.z - ElectricsCommon.QiTa_ReYuans[e].transform.position.z) * (transform.position.z - ElectricsCommon.QiTa_ReYuans[e].transform.position.z));

                if (fDistance < display)
                {
                    display = fDistance;
                    iTemp = e;
                }
            }
        }

        if (iTemp != -1)
        {
            // Target is 0.064/distance times spotlight intensity, capped at 4.5, rescaled to 0–100
            // and floored at 20; distance 0.1 and intensity 3 give 1.92, i.e. about 42.67, and
            // with no source it stays 20.
            LightPercentage = 0.064f / display * ElectricsCommon.QiTa_ReYuans[iTemp].GetComponent<_QiTa_ReYuan_S>().Spotlight.intensity;
        }

        if (LightPercentage > 4.5f)
            LightPercentage = 4.5f;

        LightPercentage = LightPercentage / 4.5f * 100f;

        if (LightPercentage < 20f)
            LightPercentage = 20f;

        // Moves a fraction 0.333·deltaTime of the gap per update; at 60 fps from 20 toward 42.67
        // that is about 0.126 per frame, so the value approaches the target without reaching it.
        fWendu = fWendu + (LightPercentage - fWendu) * 0.333f * Time.deltaTime;

        gmeShuiZhu.transform.localScale = new Vector3(1, (fWendu + 10) * 16.85f / 60, 1);

        // Because the temperature only approaches its target, the cell joins the circuit only when
        // the target exceeds 41; the add or remove is repeated on every update.
        if (fWendu >= 41)
        {
            RunElectrics.Circuit.AddCell(cells);
        }
        else
        {
            RunElectrics.Circuit.RemoveCell(cells);
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Outputs are written as absolute values of current, voltage and power i²·R, and "#器"
        // mirrors the resistance.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("#"))
                continue;

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("#")) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith("#器"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("#负"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("#正"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("#功"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
            }
        }
    }

    //显示参数文字
    protected override void SetParamText()
    {
        string strUnit = "Ω";
        // Shown on the device as, for example, "R=10Ω".
        string strValue = "R=" + resistance.ToString() + strUnit;
        SetParamText(strValue);
    }

    //右击菜单中的属性面板-属性窗口初始化调用
    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        // Three rows are added; ApplyPropertyPanel reads them back by position, so both methods
        // must keep the same order.
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 130); //温控器

        //是否有备注按钮
        Lab3D.isPropertySetsFormHasBLButton = true;  //参数显示的备注

        //元件名
        PropertySet propertySet = new PropertySet();
        propertySet.strName = "元件名";
        propertySet.strEnd = "";
        propertySet.strType = Lab3D.strPropertyDefaultType_Input_String;
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        //元件参数list
        propertySet = new PropertySet();
        propertySet.strName = "加热电阻";
        propertySet.strEnd = "Ω";
        propertySet.strType = "float";
        propertySet.strPlaceholder = "";
        propertySet.fProperty = resistance;
        propertySet.isStrCannotEmpty = true;
        // Resistance is limited to the range from 0 to float.MaxValue, both ends included.
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //显示参数
        propertySet = new PropertySet();
        propertySet.strName = "显示参数";
        propertySet.strType = "bool";
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    //右击菜单中的属性面板-属性窗口被修改调用
    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        // Reads the rows in the order SetPropertyPanel added them: name, resistance, show flag.
        labObj.showName = Lab3D.propertySets[i++].strProperty;

        resistance = Lab3D.propertySets[i++].fProperty;

        isShowParam = Lab3D.propertySets[i++].bProperty;

        SetParamText();
        SetShowParam(isShowParam);

        if (cells.Length > 0)
        {
            //以下为调用原理变量，插入解析属性面板代码
            cells[0].r = resistance;
            cells[0].value = resistance;
        }
    }
}
