/*
 * A heat-dependent resistor for the circuit lab: it adds one two-node R cell to the shared
 * circuit, and its resistance changes with the nearest heat source placed just behind it.
 * InitCircuit fills labObj's float and bool lists in a fixed order, and Start reads them back by
 * index, so both must keep the same layout. After each circuit update, AfterCircuitUpdate saves
 * state, trips a burnout when current exceeds over_i, maps heat to resistance, and refreshes the
 * named program variables. SetPropertyPanel and ApplyPropertyPanel share a positional list of five
 * entries.
 */
using Lab.Electrics.Kernel;
using System.Runtime.CompilerServices;
using UnityEngine;

	public class _DianZu_ReMin_S : ElectricsDevice		//_DianZu_ReMin_S  类继承于ElectricsDevice类
{
    /// <summary>
    /// Two display quads. gmeQuad1 is shown when resistanceMax &gt;= resistanceMin, and gmeQuad2
    /// otherwise.
    /// </summary>
    public GameObject gmeQuad1, gmeQuad2;
    /// <summary>
    /// Resistance at zero heat (resistanceMax) and at full heat of 80 (resistanceMin). The cell
    /// moves between them as heat rises.
    /// </summary>
    private float resistanceMin = 0, resistanceMax = 0;	//定义变量及初始化
    /// <summary>
    /// Current limit. Any |i| above it burns the device out.
    /// </summary>
    private float over_i = 0;
    private bool burnout;
    /// <summary>
    /// Last applied heat value, used to skip recomputing r for changes of 0.01 or less.
    /// </summary>
    private float fOldHot;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()		//初始化函数
    {
        // Saved layout: floatDates[0..2] = min, max, over_i and boolDates[0..1] = isShowParam,
        // burnout. Start, AfterCircuitUpdate and the property panel all index into these
        // positions.
        labObj.floatDates.Add(resistanceMin);
        labObj.floatDates.Add(resistanceMax);
        labObj.floatDates.Add(over_i);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(burnout);
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0.00f, resistanceMax);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
        SetParamText();
        if (!Lab3D.isLoading)
        {
            int nameNo = 0;
            // Starts from ObjNameNO - 1. If another object already has that name, the loop below
            // bumps the suffix and rescans from the start (i = -1) until the name is unique, e.g.
            // 4 taken gives 5.
            labObj.showName = "_DianZu_ReMin_S" + (Lab3D.ObjNameNO - 1 + nameNo);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                // The object's own entry is skipped so it never clashes with itself.
                if (Lab3D.labObjs[i] == labObj)
                {
                    continue;
                }
                if (labObj.showName != Lab3D.labObjs[i].showName)
                    continue;
                nameNo++;
                labObj.showName = "_DianZu_ReMin_S" + (Lab3D.ObjNameNO - 1 + nameNo);
                i = -1;
            }
        }
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "隨刼垴堏卛卹卌";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "抟挊捹捲捽捪捼捽捯";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();
        // Restores the values InitCircuit stored, in the same index order. The cell starts at
        // resistanceMax, its zero-heat value.
        resistanceMin = labObj.floatDates[0];
        resistanceMax = labObj.floatDates[1];
        over_i = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        burnout = labObj.boolDates[1];
        cells[0].r = resistanceMax;
        cells[0].value = resistanceMax;
        SetParamText();
        SetShowParam(isShowParam);

        LabProgram.BL bl;
        bl = new LabProgram.BL();
        // Five program variables are published under "<showName>.<suffix>". AfterCircuitUpdate
        // finds them again by that prefix and suffix.
        bl.name = labObj.showName + ".R";
        bl.strType = "曽氿河";
        bl.strNote = "";
        bl.strInitValue = resistanceMax.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电流I";
        bl.strType = "曽氿河";
        bl.strNote = "";
        bl.strInitValue = (1 / cells[0].r).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".I";
        bl.strType = "曽氿河";
        bl.strNote = "";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".U";
        bl.strType = "曽氿河";
        bl.strNote = "";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".通路功率P";
        bl.strType = "曽氿河";
        bl.strNote = "禄歰獠。";
        // The initial power uses resistanceMax. The later update uses the live r and takes the
        // absolute value.
        bl.strInitValue = (cells[0].i * cells[0].i * resistanceMax).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        string s;
        s = "电源参数：" + resistanceMin.ToString() + "欧";
        s = s + "/" + resistanceMax.ToString() + "欧";
        SetParamText(s);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // State is written back first, so the saved lists follow the fields even while burnt out.
        labObj.floatDates[0] = resistanceMin;
        labObj.floatDates[1] = resistanceMax;
        labObj.floatDates[2] = over_i;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = burnout;
        if (!burnout)
        {
            // On overcurrent the cell is taken out of the circuit and its current is zeroed. The
            // heat logic is then skipped on every later update until XiuFu re-adds the cell.
            if (Mathf.Abs(cells[0].i) > over_i)
            {
                burnout = true;
                RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
                cells[0].i = 0f;
                SetMsgText("");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
            else
            {
                float hot = 0f;
                float minDistance = 100f;
                int nearest = -1;
                // Searches QiTa_ReYuans for the closest source lying within 0.05 in x and 0 to 0.3
                // ahead in +z. Null entries are removed and the index stepped back so the shifted
                // element is not skipped.
                for (int i = 0; i < ElectricsCommon.QiTa_ReYuans.Count; i++)
                {
                    if (ElectricsCommon.QiTa_ReYuans[i] == null)
                    {
                        ElectricsCommon.QiTa_ReYuans.RemoveAt(i);
                        i--;
                    }
                    if (i < 0)
                    {
                        continue;
                    }
                    Vector3 position = base.transform.position;
                    Vector3 sourcePosition = ElectricsCommon.QiTa_ReYuans[i].transform.position;
                    if (Mathf.Abs(position.x - sourcePosition.x) < 0.05f && position.z < sourcePosition.z && sourcePosition.z - position.z < 0.3f)
                    {
                        float distance = Mathf.Sqrt((position.x - sourcePosition.x) * (position.x - sourcePosition.x) + (position.z - sourcePosition.z) * (position.z - sourcePosition.z));
                        if (distance < minDistance)
                        {
                            minDistance = distance;
                            nearest = i;
                        }
                    }
                }
                if (nearest != -1)
                {
                    // Heat falls off with distance and scales with the source's spotlight
                    // intensity. Example: distance 0.064 and intensity 2 give 2. After the clamp
                    // at 4.5, heat is rescaled to 0..80, so 2 becomes about 35.6.
                    hot = 0.064f / minDistance * ElectricsCommon.QiTa_ReYuans[nearest].GetComponent<_QiTa_ReYuan_S>().Spotlight.intensity;
                }
                if (hot > 4.5f)
                {
                    hot = 4.5f;
                }
                hot = hot / 4.5f * 80f;
                // Only a change larger than 0.01 recomputes r and marks the circuit changed. This
                // avoids re-solving on every update, and because fOldHot starts at 0, zero heat
                // never triggers it.
                if (Mathf.Abs(hot - fOldHot) > 0.01f)
                {
                    fOldHot = hot;
                    if (resistanceMax > resistanceMin)
                    {
                        // With max > min, conductance 1/r grows linearly with heat: hot 0 gives
                        // resistanceMax and hot 80 gives resistanceMin. Example with min 10 and
                        // max 50: numerator 1000 and offset 20, so hot 0 gives 50, 20 gives 25,
                        // and 80 gives 10. With min 0, any positive heat gives r 0.
                        float numerator = 80f * resistanceMin * resistanceMax / (resistanceMax - resistanceMin);
                        float offset = 80f * resistanceMin / (resistanceMax - resistanceMin);
                        cells[0].r = (hot + offset) > 0f ? numerator / (hot + offset) : resistanceMax;
                    }
                    else
                    {
                        // Otherwise r is linear in heat, from resistanceMax at 0 to resistanceMin
                        // at 80.
                        float slope = (resistanceMin - resistanceMax) / 80f;
                        cells[0].r = slope * hot + resistanceMax;
                    }
                    cells[0].value = cells[0].r;
                    ElectricsCommon.hasChanged = true;
                }
                if (resistanceMax >= resistanceMin)
                {
                    if (!gmeQuad1.activeSelf)
                    {
                        gmeQuad1.SetActive(true);
                    }
                    if (gmeQuad2.activeSelf)
                    {
                        gmeQuad2.SetActive(false);
                    }
                }
                else
                {
                    if (gmeQuad1.activeSelf)
                    {
                        gmeQuad1.SetActive(false);
                    }
                    if (!gmeQuad2.activeSelf)
                    {
                        gmeQuad2.SetActive(true);
                    }
                }
            }
        }
        SetParamText();
        SetShowParam(isShowParam);
        // Only variables whose text before the first "." equals this object's showName are
        // updated. The suffix then selects which cell quantity is written.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            string name = LabProgram.BLs[i].name;
            if (!name.Contains("."))
            {
                continue;
            }
            if (name.Substring(0, name.IndexOf(".")) != labObj.showName)
            {
                continue;
            }
            if (name.EndsWith(".R"))
            {
                LabProgram.BLs[i].strValue = cells[0].r.ToString();
            }
            else if (name.EndsWith(".电流I"))
            {
                LabProgram.BLs[i].strValue = (1 / cells[0].r).ToString();
            }
            else if (name.EndsWith(".I"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            else if (name.EndsWith(".U"))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
            }
            else if (name.EndsWith(".通路功率P"))
            {
                // Power is i²·r from the live cell values, taken as an absolute value.
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * cells[0].r).ToString();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
        // Undoes a burnout: clears the flag, restores white text, hides the message and puts the
        // same cell back into the circuit.
        burnout = false;
        SetTextColor(Color.white);
        SetShowMsg(false);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        PropertySet propertySet;
        // Rebuilds the shared property list. ApplyPropertyPanel reads entries back purely by
        // position: name, resistanceMax, resistanceMin, over_i, isShowParam.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 180f);
        Lab3D.isPropertySetsFormHasBLButton = true;

        propertySet = new PropertySet();
        propertySet.strName = "模型名";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "string";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        // isNameOrder marks this entry for the name field. It must stay the first entry.
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "滑动变阻器长度RImax";
        propertySet.strEnd = "欧";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = resistanceMax;
        propertySet.isStrCannotEmpty = true;
        // All three numeric entries are bounded to 0 and above, inclusive at both ends.
        propertySet.isdMinMax = true;
        propertySet.dmin = 0.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "电源输出电压V";
        propertySet.strEnd = "欧";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = resistanceMin;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "电源额定电流A";
        propertySet.strEnd = "A";
        propertySet.strType = "float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fProperty = over_i;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "开关是否显示";
        propertySet.strType = "bool";
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        int num = 0;
        // Indices must follow the order SetPropertyPanel added the entries. Inserting or
        // reordering an entry there shifts every value read here.
        labObj.showName = Lab3D.propertySets[num++].strProperty;
        resistanceMax = Lab3D.propertySets[num++].fProperty;
        resistanceMin = Lab3D.propertySets[num++].fProperty;
        over_i = Lab3D.propertySets[num++].fProperty;
        isShowParam = Lab3D.propertySets[num++].bProperty;
        if (cells.Length > 0)
        {
            // r and value are reset to Rmax here, and the heat reference is cleared so any present heat recomputes r.
            cells[0].r = resistanceMax;
            cells[0].value = resistanceMax;
            fOldHot = 0f;
        }
        // Flags the circuit for re-solving with the new resistance. SetParamText and SetShowParam
        // then refresh the label.
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
