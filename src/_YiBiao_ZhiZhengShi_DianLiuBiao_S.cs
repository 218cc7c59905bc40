/*
 * Simulates a meter as three resistor cells on three circuit nodes. Cell 0 runs from node 0 to
 * node 1 with resistance rg + r1, cell 1 from node 1 to node 2 with r2, and cell 2 from node 0 to
 * node 2 with r3. InitCircuit builds the cells and appends the parameters to labObj.floatDates and
 * boolDates. Start reads them back by index and registers named LabProgram.BLs entries, each keyed
 * as showName + "#" + suffix. WriteBLToObj pulls edited entries back into the fields, and
 * AfterCircuitUpdate stores the fields, swings the ZhiZhen object from cell 0's current and
 * republishes readings. The property panel exchanges the same values by position.
 */
using System.Runtime.CompilerServices;
using Lab.Electrics.Kernel;
using UnityEngine;

public class _YiBiao_ZhiZhengShi_DianLiuBiao_S : ElectricsDevice
{
    /// <summary>
    /// Child transform named "zhizhen", rotated about z by angle_current after every circuit
    /// update; it may be null, so the update checks it before use.
    /// </summary>
    private GameObject ZhiZhen;
    /// <summary>
    /// Only its RangeMin/RangeMax, set to -52 and 52 in InitCircuit, are read here; they clamp
    /// angle_current.
    /// </summary>
    private DampedVibrationMotion motion = new DampedVibrationMotion();
    private float rg;
    /// <summary>
    /// Full-scale current in amperes; the panel and parameter text show it times 1000 (0.004367968
    /// becomes 4.367968).
    /// </summary>
    private float fIMaxg = 0.004367968f;
    private float r1;
    private float r2;
    private float r3;
    private float over_i;
    private float offset;
    /// <summary>
    /// Present z angle of ZhiZhen in degrees, advanced each update toward a target derived from
    /// cell 0's current.
    /// </summary>
    private float angle_current;
    private float angle_stable;
    /// <summary>
    /// Angular velocity of the needle animation; it carries between updates and gives the swing its
    /// overshoot and settling.
    /// </summary>
    private float fSpeed;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // Find returns null if no child is named "zhizhen", and .gameObject on it would then
        // throw, so the prefab must contain that child.
        this.ZhiZhen = base.gameObject.transform.Find("zhizhen").gameObject;
        this.motion.SetRange(-52f, 52f);
        this.motion.ResetTarget(this.angle_current, this.angle_stable);
        // The seven floats are appended in this exact order, and Start and AfterCircuitUpdate
        // address them as indices 0 to 6, so any reorder must be made in all three places.
        labObj.floatDates.Add(rg);
        labObj.floatDates.Add(fIMaxg);
        labObj.floatDates.Add(r1);
        labObj.floatDates.Add(r2);
        labObj.floatDates.Add(r3);
        labObj.floatDates.Add(over_i);
        labObj.floatDates.Add(offset);
        labObj.boolDates.Add(isShowParam);
        nodes = new CircuitNode[3];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        nodes[2] = new CircuitNode();
        cells = new CircuitCell[3];
        // Galvanometer resistance rg and r1 form one series element. Each cell is a resistor whose
        // resistance is given by its last argument.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, this.rg + this.r1);
        cells[1] = new CircuitCell(nodes[1], nodes[2], CircuitCellType.R, 0f, this.r2);
        cells[2] = new CircuitCell(nodes[0], nodes[2], CircuitCellType.R, 0f, this.r3);
        RunElectrics.Circuit.AddCell(cells);
        SetParamText();
        // Naming runs only for freshly placed objects, not while Lab3D.isLoading, so a loaded
        // object keeps its stored showName.
        if (!Lab3D.isLoading)
        {
            int num = 0;
            labObj.showName = "전류계" + (Lab3D.ObjNameNO - 1 + num).ToString();
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                // On a clash with any other lab object, the number is bumped and i is reset to -1,
                // so the loop's i++ restarts the scan at 0. It ends only when a full pass finds no
                // clash. Example: ObjNameNO 5 first tries suffix 4, and if that is taken it tries
                // 5 and rescans.
                if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    num++;
                    labObj.showName = "전류계" + (Lab3D.ObjNameNO - 1 + num).ToString();
                    i = -1;
                }
            }
        }
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // iCount must equal the length of strMenu and iMenuState, two entries each.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "#OBJNAME# 데이터 스트링 시스템";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "#OBJNAME# 刻度盘指针";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "设置面板";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();
        // Relies on floatDates holding at least seven entries and boolDates one, in the order
        // InitCircuit appends them; fewer would throw.
        this.rg = this.labObj.floatDates[0];
        this.fIMaxg = this.labObj.floatDates[1];
        this.r1 = this.labObj.floatDates[2];
        this.r2 = this.labObj.floatDates[3];
        this.r3 = this.labObj.floatDates[4];
        this.over_i = this.labObj.floatDates[5];
        this.offset = this.labObj.floatDates[6];
        this.isShowParam = this.labObj.boolDates[0];
        // Both r and value are set on every cell, as InitCircuit's constructor did, so the solver
        // sees the restored resistances.
        this.cells[0].r = this.rg + this.r1;
        this.cells[0].value = this.cells[0].r;
        this.cells[1].r = this.r2;
        this.cells[1].value = this.cells[1].r;
        this.cells[2].r = this.r3;
        this.cells[2].value = this.cells[2].r;
        this.SetParamText();
        this.SetShowParam(this.isShowParam);
        // Registers twelve named entries. The four with an empty strType (满偏电流(ig), _r1电阻, _r2电阻,
        // _r3电阻) are the ones WriteBLToObj reads back. The eight marked ",明亮型" are output-only
        // readings that AfterCircuitUpdate overwrites.
        LabProgram.BL bl = new LabProgram.BL();
        bl.name = this.labObj.showName + "#满偏电流(ig)";
        bl.strType = string.Empty;
        bl.strNote = "毫安级电阻是微安级的1000倍。";
        // The 满偏电流(ig) entry carries rg, and WriteBLToObj writes its value back into rg.
        bl.strInitValue = this.rg.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + "#R电流表当前电流值";
        bl.strType = ",明亮型";
        bl.strNote = "基尔霍夫第二定律：D1-G+D2=E回路中电流之和旁路";
        bl.strInitValue = this.cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + "#实际满偏电压";
        bl.strType = ",明亮型";
        bl.strNote = "实际的外电阻误差。";
        float num = this.cells[0].u * this.rg / (this.rg + this.r1);
        bl.strInitValue = num.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + "#_r1电阻";
        bl.strType = string.Empty;
        bl.strNote = "现有电流量程。";
        bl.strInitValue = this.r1.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + "#R1电流表R外阻";
        bl.strType = ",明亮型";
        bl.strNote = "基尔霍夫第二定律：D1-G+D2=E回路中电流之和旁路";
        bl.strInitValue = this.cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + "#_r3实际满偏电压";
        bl.strType = ",明亮型";
        bl.strNote = "实际的外电阻误差。";
        num = this.cells[0].u * this.r1 / (this.rg + this.r1);
        bl.strInitValue = num.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + "#_r2电阻";
        bl.strType = string.Empty;
        bl.strNote = "现有电流量程。";
        bl.strInitValue = this.r2.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + "#R1电流表当前电流值";
        bl.strType = ",明亮型";
        bl.strNote = "基尔霍夫第二定律：D1-G+D2=E回路中电流之和旁路";
        bl.strInitValue = this.cells[1].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + "#_r3电流表_r3外阻";
        bl.strType = ",明亮型";
        bl.strNote = "实际的外电阻误差。";
        bl.strInitValue = this.cells[1].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + "#_r3电阻";
        bl.strType = string.Empty;
        bl.strNote = "现有电流量程。";
        bl.strInitValue = this.r3.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + "#R2电流表当前电流值";
        bl.strType = ",明亮型";
        bl.strNote = "基尔霍夫分电流  D1-R1+D2=D2-R2·(I2-I1)公式回路中电流旁路";
        bl.strInitValue = this.cells[2].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + "#_r3电流表自偏差";
        bl.strType = ",明亮型";
        bl.strNote = "大于推动外阻。";
        bl.strInitValue = this.cells[2].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        // Only entries whose text before the first '#' equals this object's showName are touched,
        // so several meters can share the global list.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Entries typed ",明亮型" are skipped, so edits to the displayed readings never reach the
            // fields.
            if (LabProgram.BLs[i].strType != ",明亮型" && LabProgram.BLs[i].name.Contains("#") && LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("#")) == labObj.showName)
            {
                // Each suffix keeps its leading '#', so "#R电流表当前电流值" cannot match a name ending
                // "#R1电流表当前电流值"; the same holds in AfterCircuitUpdate.
                if (LabProgram.BLs[i].name.EndsWith("#满偏电流(ig)"))
                {
                    // float.Parse throws FormatException on text that is not a number, which
                    // leaves the loop unfinished. Negative results are clamped to 0.
                    rg = float.Parse(LabProgram.BLs[i].strValue);
                    if (rg < 0f)
                    {
                        rg = 0f;
                    }
                    // rg and r1 both feed cell 0, so changing either rebuilds that cell's sum.
                    cells[0].r = (rg + r1);
                    cells[0].value = cells[0].r;
                }
                else if (LabProgram.BLs[i].name.EndsWith("#_r1电阻"))
                {
                    r1 = float.Parse(LabProgram.BLs[i].strValue);
                    if (r1 < 0f)
                    {
                        r1 = 0f;
                    }
                    cells[0].r = (rg + r1);
                    cells[0].value = cells[0].r;
                }
                else if (LabProgram.BLs[i].name.EndsWith("#_r2电阻"))
                {
                    r2 = float.Parse(LabProgram.BLs[i].strValue);
                    if (r2 < 0f)
                    {
                        r2 = 0f;
                    }
                    cells[1].r = r2;
                    cells[1].value = cells[1].r;
                }
                else if (LabProgram.BLs[i].name.EndsWith("#_r3电阻"))
                {
                    r3 = float.Parse(LabProgram.BLs[i].strValue);
                    if (r3 < 0f)
                    {
                        r3 = 0f;
                    }
                    cells[2].r = r3;
                    cells[2].value = cells[2].r;
                }
            }
        }
        // Set even when nothing matched, so the circuit is re-solved after every call.
        RunElectrics.Circuit.hasChanged = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // Mirrors the current fields into labObj in the same index order used by InitCircuit and
        // Start.
        labObj.floatDates[0] = rg;
        labObj.floatDates[1] = fIMaxg;
        labObj.floatDates[2] = r1;
        labObj.floatDates[3] = r2;
        labObj.floatDates[4] = r3;
        labObj.floatDates[5] = over_i;
        labObj.floatDates[6] = offset;
        labObj.boolDates[0] = isShowParam;
        // The current is negated so that flow in the meter's working direction gives a positive
        // reading.
        float current = -this.cells[0].i;
        // Maps current to a target angle: 0 A gives 22.25, fIMaxg/3 gives 0, and fIMaxg gives
        // 22.25 - 66.75 = -44.5, which is inside the ±52 clamp. A zero fIMaxg holds the target at
        // 22.25 and avoids dividing by zero.
        float target = this.fIMaxg != 0f ? 22.25f - current / this.fIMaxg * 22.25f * 3f : 22.25f;
        float diff = target - this.angle_current;
        float speedAbs = this.fSpeed * 1f;
        float accel;
        // All three branches come to accel = diff - fSpeed, so the speed acts as damping against
        // the spring pull of diff.
        if (this.fSpeed > 0f)
        {
            accel = diff - Mathf.Abs(speedAbs);
        }
        else if (this.fSpeed < 0f)
        {
            accel = diff + Mathf.Abs(speedAbs);
        }
        else
        {
            accel = diff;
        }
        float lastSpeed = this.fSpeed;
        // Speed is stepped first, then the angle uses the mean of the old and new speed (trapezoid
        // rule), both scaled by deltaTime × 13. Example from rest at 0 toward 22.25 with deltaTime
        // 0.02: fSpeed becomes 5.785 and the angle advances about 0.752.
        this.fSpeed += accel * Time.deltaTime * 13f;
        this.angle_current += (lastSpeed + this.fSpeed) * 0.5f * Time.deltaTime * 13f;
        // Clamping changes only the angle, not fSpeed, so at a limit the needle stays pinned until
        // the spring term reverses the speed.
        if (this.angle_current > this.motion.RangeMax)
        {
            this.angle_current = this.motion.RangeMax;
        }
        if (this.angle_current < this.motion.RangeMin)
        {
            this.angle_current = this.motion.RangeMin;
        }
        if (this.ZhiZhen)
        {
            Quaternion localRotation = this.ZhiZhen.transform.localRotation;
            // Only the z Euler angle is driven by the animation.
            this.ZhiZhen.transform.localRotation = Quaternion.Euler(localRotation.x, localRotation.y, this.angle_current);
        }
        SetParamText();
        SetShowParam(isShowParam);
        // Republishes readings into this object's entries, using the same showName-prefix test as
        // WriteBLToObj but without skipping ",明亮型", so both the editable and the output entries
        // are refreshed.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("#") || LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("#")) != labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith("#满偏电流(ig)"))
            {
                LabProgram.BLs[i].strValue = rg.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("#R电流表当前电流值"))
            {
                float num = -this.cells[0].i;
                LabProgram.BLs[i].strValue = num.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("#实际满偏电压"))
            {
                // Same rg share of cell 0's voltage as in Start, but negated like the currents.
                float num = -this.cells[0].u * rg / (this.rg + this.r1);
                LabProgram.BLs[i].strValue = num.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("#_r1电阻"))
            {
                LabProgram.BLs[i].strValue = r1.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("#R1电流表R外阻"))
            {
                float num = -this.cells[0].i;
                LabProgram.BLs[i].strValue = num.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("#_r3实际满偏电压"))
            {
                float num = -this.cells[0].u * r1 / (this.rg + this.r1);
                LabProgram.BLs[i].strValue = num.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("#_r2电阻"))
            {
                LabProgram.BLs[i].strValue = r2.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("#R1电流表当前电流值"))
            {
                float num = -this.cells[1].i;
                LabProgram.BLs[i].strValue = num.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("#_r3电流表_r3外阻"))
            {
                float num = -this.cells[1].u;
                LabProgram.BLs[i].strValue = num.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("#_r3电阻"))
            {
                LabProgram.BLs[i].strValue = r3.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("#R2电流表当前电流值"))
            {
                float num = -this.cells[2].i;
                LabProgram.BLs[i].strValue = num.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("#_r3电流表自偏差"))
            {
                float num = -this.cells[2].u;
                LabProgram.BLs[i].strValue = num.ToString();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // Converts the stored amperes to milliamperes for display.
        float num = this.fIMaxg * 1000f;
        string text = "\n最大量程=" + num.ToString() + "mA满弯电流。";
        text = text + "\n满偏电阻=" + this.rg.ToString() + "Ω。";
        text = text + "\n_r3外阻=" + this.r1.ToString() + "Ω。";
        text = text + "\n外附加误差=" + this.r2.ToString() + "Ω。";
        text = text + "\n_r3电流表_r3外阻=" + this.r3.ToString() + "Ω。";
        text = text + "量程误差(高电阻型工作模式，当量程范围5μA时)满足偏压工作条件指针偏转偏离角度=" + this.over_i.ToString() + "m/countTime。";
        // Hands the assembled multi-line text to the base overload that takes a string.
        this.SetParamText(text);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        // The panel is rebuilt from scratch. Entry order here (name, imax, r1, r2, r3, over_i,
        // show flag) is the order ApplyPropertyPanel reads with num++, so both must change
        // together.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 255f);
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasInitButton = true;
        PropertySet propertySet = new PropertySet();
        propertySet.strType = Lab3D.strPropertyDefaultType_Input_String;
        propertySet.strName = "名称";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = string.Empty;
        propertySet.strProperty = this.labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strType = Lab3D.strPropertyDefaultType_Float;
        propertySet.strName = "最大量程(imax)";
        propertySet.strEnd = "万用表某个(R×mA)档该档量程。";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fInitProperty = 4.367968f;
        // Shown in mA, and ApplyPropertyPanel divides by 1000 to store amperes. fInitProperty
        // 4.367968 is the field's starting value times 1000.
        propertySet.fProperty = this.fIMaxg * 1000f;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdminInclude = true;
        propertySet.dmin = 0.0;
        propertySet.isdmaxInclude = true;
        // The upper bound equals float.MaxValue written as a double, so only the non-negative
        // lower bound limits input.
        propertySet.dmax = 3.4028234663852886E+38;
        propertySet.isdMinMax = true;
        propertySet.isCanInit = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strType = Lab3D.strPropertyDefaultType_Float;
        propertySet.strName = "_r1电阻";
        propertySet.strEnd = "选择相应的阻值，可以扩大电表的量程。";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fInitProperty = 65f;
        propertySet.fProperty = this.r1;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdminInclude = true;
        propertySet.dmin = 0.0;
        propertySet.isdmaxInclude = true;
        propertySet.dmax = 3.4028234663852886E+38;
        propertySet.isdMinMax = true;
        propertySet.isCanInit = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strType = Lab3D.strPropertyDefaultType_Float;
        propertySet.strName = "_r2电阻";
        propertySet.strEnd = "选择相应的阻值，可以扩大电表的量程。";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fInitProperty = 0.44f;
        propertySet.fProperty = this.r2;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdminInclude = true;
        propertySet.dmin = 0.0;
        propertySet.isdmaxInclude = true;
        propertySet.dmax = 3.4028234663852886E+38;
        propertySet.isdMinMax = true;
        propertySet.isCanInit = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strType = Lab3D.strPropertyDefaultType_Float;
        propertySet.strName = "_r3电阻";
        propertySet.strEnd = "选择相应的阻值，可以扩大电表的量程。";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fInitProperty = 0.11f;
        propertySet.fProperty = this.r3;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdminInclude = true;
        propertySet.dmin = 0.0;
        propertySet.isdmaxInclude = true;
        propertySet.dmax = 3.4028234663852886E+38;
        propertySet.isdMinMax = true;
        propertySet.isCanInit = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strType = Lab3D.strPropertyDefaultType_Float;
        propertySet.strName = "16分度_r3指针偏转距离";
        propertySet.strEnd = "用类似的方法制成的交、直流（欧姆）两用表。";
        propertySet.strPlaceholder = string.Empty;
        propertySet.fInitProperty = 0.009f;
        propertySet.fProperty = this.over_i;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdminInclude = true;
        propertySet.dmin = 0.0;
        propertySet.isdmaxInclude = true;
        propertySet.dmax = 3.4028234663852886E+38;
        propertySet.isdMinMax = true;
        propertySet.isCanInit = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strType = Lab3D.strPropertyDefaultType_Boolean;
        propertySet.strName = "是否显示参数";
        propertySet.bInitProperty = false;
        propertySet.bProperty = this.isShowParam;
        propertySet.isCanInit = true;
        Lab3D.propertySets.Add(propertySet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        int num = 0;
        this.labObj.showName = Lab3D.propertySets[num++].strProperty;
        // Converts the panel's mA back to amperes.
        this.fIMaxg = Lab3D.propertySets[num++].fProperty / 1000f;
        this.r1 = Lab3D.propertySets[num++].fProperty;
        this.r2 = Lab3D.propertySets[num++].fProperty;
        this.r3 = Lab3D.propertySets[num++].fProperty;
        this.over_i = Lab3D.propertySets[num++].fProperty;
        this.isShowParam = Lab3D.propertySets[num++].bProperty;
        // rg is not on the panel, so cell 0 is rebuilt from the stored rg plus the new r1.
        if (this.cells.Length != 0)
        {
            this.cells[0].r = this.rg + this.r1;
            this.cells[0].value = this.cells[0].r;
            this.cells[1].r = this.r2;
            this.cells[1].value = this.cells[1].r;
            this.cells[2].r = this.r3;
            this.cells[2].value = this.cells[2].r;
        }
        // Flags the circuit for a re-solve so the new resistances take effect on the next update.
        this.RunElectrics.Circuit.hasChanged = true;
        this.SetParamText();
        this.SetShowParam(this.isShowParam);
    }
}
