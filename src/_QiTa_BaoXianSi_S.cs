/*
 * Models a fuse as one resistive cell between two fresh nodes in the shared circuit, and trips it
 * open when the current is too high. Its resistance, overload current, burnout flag and parameter
 * visibility persist in labObj's float and bool lists by position. InitCircuit appends those
 * entries, Start reads them back, and AfterCircuitUpdate writes them again after each circuit
 * solve. On each solve the fuse also compares the cell current with the overload limit and
 * publishes R, I, U and P as named program variables. On a trip the cell is removed from the
 * circuit, and XiuFu adds it back.
 */
using Lab;
using Lab.Electrics;
using Lab.Electrics.Kernel;
using UnityEngine;

public class _QiTa_BaoXianSi_S : ElectricsDevice
{
   /// <summary>
   /// resistance lives at floatDates[0] and over_current at floatDates[1].
   /// </summary>
   private float resistance, over_current;//电阻，过载电流
   /// <summary>
   /// Kept at boolDates[0]; while true the cell is out of the circuit and no overload check runs.
   /// </summary>
   private bool isBurnout;//是否已烧毁
    public Transform trfSi1, trfSi2;
    public GameObject gmeGlass;
    protected override void InitCircuit()
    {
        // Append order fixes the indexes that Start and AfterCircuitUpdate use, so these four Add
        // calls must stay in this order.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_current);

        labObj.boolDates.Add(isBurnout);
        labObj.boolDates.Add(isShowParam);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, resistance, resistance);
        RunElectrics.Circuit.AddCell(cells[0]);

        SetParamText();

        // Naming runs only when not loading, so a loaded object keeps its saved name.
        if (!Lab3D.isLoading)
        {
            // The name is "保" + (ObjNameNO - 1 + showNameNO). With ObjNameNO 3 it starts as "保2",
            // and if another object already has "保2" it becomes "保3".
            int showNameNO = 0;

            labObj.showName = "保" + (Lab3D.ObjNameNO - 1 + showNameNO);

            for (int j = 0; j < Lab3D.labObjs.Count; j++)
            {
                if (labObj != Lab3D.labObjs[j])
                {
                    if (labObj.showName == Lab3D.labObjs[j].showName)
                    {
                        showNameNO += 1;
                        labObj.showName = "保" + (Lab3D.ObjNameNO - 1 + showNameNO);
                        // Setting j to -1 restarts the scan at 0, so every new candidate name is
                        // checked against all objects again.
                        j = -1;
                    }
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.strMenu[0] = "保险丝属性控制";
        labObj.labMenu.strMenu[1] = "保险丝爆炸";
        labObj.labMenu.strMenu[2] = "保险丝恢复";
        // All three entries start at 2, and AfterCircuitUpdate later switches entry 1 between 0
        // (intact) and 2 (burnt).
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.iMenuState[2] = 2;
        labObj.labMenu.iCount = 3;
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);

        labObj.labMenu.isShowing = false;
        labObj.settingDialogName = "保险丝属性";
    }
    
    public override void Start()
    {
        base.Start();

        // These reads use the indexes InitCircuit appended. Copying into cells[0] afterwards keeps
        // the solver in step with the stored values.
        resistance = labObj.floatDates[0];

        over_current = labObj.floatDates[1];

        isBurnout = labObj.boolDates[0];

        isShowParam = labObj.boolDates[1];

        cells[0].r = resistance;

        cells[0].value = resistance;

        SetParamText();

        SetShowParam(isShowParam);
    
        // Registers four variables named showName plus a suffix. Only ".R" has an empty strType,
        // so only it passes WriteBLToObj's filter; the "T" ones are output values refreshed after
        // each solve.
        LabProgram.BL BL = new LabProgram.BL();
        BL.name = labObj.showName + ".R";
        BL.strType = "";
        BL.strNote = "保险丝阻值";
        BL.strInitValue = resistance.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".I";
        BL.strType = "T";
        BL.strNote = "流过保险丝的电流";
        BL.strInitValue = cells[0].i.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".U";
        BL.strType = "T";
        BL.strNote = "保险丝两端的电压";
        BL.strInitValue = cells[0].u.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".P";
        BL.strType = "T";
        BL.strNote = "保险丝消耗的功率";
        // Power is I²R; for example, 0.5 A through 4 Ω gives 1.
        BL.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
    }

    /// <summary>
    /// Finds this fuse's first non-"T" variable ending in ".R", parses it, clamps negatives to 0
    /// and pushes it into the cell. float.Parse throws on text that is not a number.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "T")
            {
                continue;
            }

            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }

            // Matches on the text before the first dot, so "保2.R" belongs to the object named
            // "保2".
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith(".R"))
                {
                    resistance = float.Parse(LabProgram.BLs[i].strValue);
                    if (resistance < 0)
                    {
                        resistance = 0;
                    }
                    cells[0].r = resistance;
                    cells[0].value = resistance;
                    // Flags the circuit as changed so the new resistance is picked up.
                    RunElectrics.Circuit.hasChanged = true;
                    return;
                }
            }
        }
    }

    protected override void AfterCircuitUpdate()
    {
        // Mirrors the fields into the persisted lists on every update, so stored data matches live
        // state.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = over_current;

        labObj.boolDates[0] = isBurnout;
        labObj.boolDates[1] = isShowParam;

        // Burnt pose: the wire piece is shifted, the second piece is tilted 15° and the glass is
        // tinted darker and more opaque.
        if (isBurnout)
        {
            labObj.labMenu.iMenuState[1] = 2;

            trfSi1.localPosition = new Vector3(-0.00226f, 0.0301f, -0.0001f);

            trfSi2.localEulerAngles = new Vector3(15f, 90f, -90f);

            gmeGlass.GetComponent<MeshRenderer>().material.color = new Color(0.23529412f, 0.23529412f, 0.23529412f, 0.23529412f);
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;

            trfSi1.localPosition = new Vector3(-0.00075f, 0.0301f, -0.0001f);

            trfSi2.localEulerAngles = new Vector3(0f, 90f, -90f);

            gmeGlass.GetComponent<MeshRenderer>().material.color = new Color(0.7882353f, 0.7882353f, 0.7882353f, 0.015686275f);

            // Trips only when the magnitude strictly exceeds the limit. With over_current 1, a
            // current of -1.2 trips but exactly 1 does not.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                // hasObjBurnout is shared across objects; this class sets it but never resets it,
                // so while it is true no further trip happens here.
                if (ElectricsCommon.hasObjBurnout == false)
                {
                    ElectricsCommon.hasObjBurnout = true;
                    isBurnout = true;
                    SetMsgText("模拟保险丝烧断/Simulate Fuse Burnout");
                    SetTextColor(Color.yellow);
                    // Removing the cell opens the circuit at the fuse. The burnt visuals appear on
                    // the next call, once isBurnout is true.
                    RunElectrics.Circuit.RemoveCell(cells[0]);//删除旧的回路
                    SetShowMsg(true);
                }
            }
        }

        SetParamText();

        SetShowParam(isShowParam);

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith(".R"))
                {
                    LabProgram.BLs[i].strValue = resistance.ToString();
                    continue;
                }
                if (LabProgram.BLs[i].name.EndsWith(".I"))
                {
                    LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
                    continue;
                }
                if (LabProgram.BLs[i].name.EndsWith(".U"))
                {
                    LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
                    continue;
                }
                if (LabProgram.BLs[i].name.EndsWith(".P"))
                {
                    LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                    continue;
                }
            }
        }
    }

    protected override void SetParamText()
    {
        string strTxt = "阻值:" + resistance.ToString() + "欧\n";
        strTxt += "过载电流:" + over_current.ToString() + "安\n";
        SetParamText(strTxt);

    }

    /// <summary>
    /// Clears the burnout state and re-adds the same cell that the trip removed.
    /// </summary>
    private void XiuFu()
    {
        isBurnout = false;

        SetShowMsg(false);

        SetTextColor(Color.white);

        RunElectrics.Circuit.AddCell(cells[0]);
    }

    #region 保险丝属性面板设置

    /// <summary>
    /// Builds four entries in the order name, resistance, overload current and show flag.
    /// ApplyPropertyPanel reads them back by these positions.
    /// </summary>
    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 155f);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet propertySet = new PropertySet();
        propertySet.strName = "保险丝名称";
        propertySet.strEnd = "";
        propertySet.strType = Lab3D.strPropertyDefaultType_Input_String;
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "阻值";
        propertySet.strEnd = "欧";
        propertySet.strType = Lab3D.strPropertyDefaultType_Float;
        propertySet.strPlaceholder = "";
        propertySet.fProperty = resistance;
        propertySet.isStrCannotEmpty = true;
        // Both numeric fields accept values in [0, float.MaxValue], with both bounds inclusive.
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "过载电流";
        propertySet.strEnd = "安";
        propertySet.strType = Lab3D.strPropertyDefaultType_Float;
        propertySet.strPlaceholder = "";
        propertySet.fProperty = over_current;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "是否显示参数";
        propertySet.strType = Lab3D.strPropertyDefaultType_Boolean;
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    /// <summary>
    /// Reads entries back by position, so the index order must match SetPropertyPanel.
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        over_current = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        SetParamText();

        SetShowParam(isShowParam);

        // Pushes the new resistance into the cell only when a cell exists. over_current needs no
        // such step because it is only compared after each solve.
        if (cells.Length > 0)
        {
            cells[0].r = resistance;
            cells[0].value = resistance;
        }
    }
    #endregion
}
