/*
 * Simulates a switchable student power supply with one DC source and one AC source inside the lab
 * circuit solver. InitCircuit builds two voltage cells, the property items and the menu, and seeds
 * the labObj data lists. Start reads those lists back and registers program variables.
 * AfterCircuitUpdate runs after each solve to save state, drive the AC sine, handle overload and
 * refresh the variables. The gear sets the voltage through UpdateGearChanged, and UpdateIsOn adds
 * both cells to RunElectrics.Circuit or removes them; the slots of floatDates, strDates and
 * boolDates, and the row order of propertySets, must match between the methods that write and read
 * them.
 */
using Lab;
using Lab.Electrics.Kernel;
using System;
using System.Collections.Generic;
using UnityEngine;

public class _DianYuan_XueSheng_S : ElectricsDevice
{
	/// <summary>
	/// Runs before Start. The order of these Add calls fixes the storage slots that Start and
	/// AfterCircuitUpdate use: floats 0–3 are DC voltage, DC alarm current, DC resistance and DC
	/// rated current, floats 4–7 the same four for AC, string 0 is the gear, and bools 0–1 are the
	/// switch and the panel flag.
	/// </summary>
	protected override void InitCircuit()
	{
        this.labObj.floatDates.Add(this.dcu);//记录值
        this.labObj.floatDates.Add(this.dci);//记录值
        this.labObj.floatDates.Add(this.resistance_dcr);//记录值
        this.labObj.floatDates.Add(this.dcOverA);//记录值
        this.labObj.floatDates.Add(this.acu);//记录值
        this.labObj.floatDates.Add(this.aci);//记录值
        this.labObj.floatDates.Add(this.resistance_acr);//记录值
        this.labObj.floatDates.Add(this.acOverA);//记录值
        this.labObj.strDates.Add("空档");//记录值
        this.labObj.boolDates.Add(false);//记录值isOn
        this.labObj.boolDates.Add(this.isShowParam);//记录值

		// Child objects are looked up by name, so if a child is renamed in the model, Find returns
		// null and reading .gameObject throws.
		gmeObjZhiShiDengDianYuan = transform.Find("g_zhishideng_dianyuan").gameObject;
		gmeObjZhiShiDengGuoZai = transform.Find("g_zhishideng_guozai").gameObject;
		gmeObjAnNiu000 = transform.Find("g_anniu000").gameObject;
		gmeObjXuanNiu000 = transform.Find("g_xuanniu100").gameObject;
		gmePointLightGreen.GetComponent<Light>().enabled = false;
		gmePointLightRed.GetComponent<Light>().enabled = false;

        // Four separate nodes give each source its own pair of terminals: cell 0 is the DC source
        // across nodes 1 and 0, and cell 1 is the AC source across nodes 3 and 2, each with its
        // internal resistance.
        nodes = new CircuitNode[4];
        for (int i = 0; i < nodes.Length; i++)
        {
            nodes[i] = new CircuitNode();
        }
        cells = new CircuitCell[2];
        cells[0] = new CircuitCell(nodes[1], nodes[0], CircuitCellType.U, resistance_dcr, 0);
        cells[1] = new CircuitCell(nodes[3], nodes[2], CircuitCellType.U, resistance_acr, 0);

        itemGear = new ElecPropertyItemDropdown(GEARS[0], GEARS);
		itemGear.Name = "选档";
		itemGear.Editable = true;
        // Turning the dropdown moves the knob component to the matching index and then recomputes
        // the set voltage.
        itemGear.OnValueChanged += () =>
        {
            gmeObjXuanNiu000.GetComponent<ElectricsDeviceXuanNiu_S>().Gear = Array.IndexOf<string>(GEARS, itemGear.Value);
            this.UpdateGearChanged();
        };

        itemOn = new ElecPropertyItemToggle(false)
        {
            Name = "开关"
        };
		itemOn.Editable = true;
        // 刷新带开关的电路
        itemOn.OnValueChanged += ()=>{ this.UpdateIsOn(); };

		var itemShowParam = new ElecPropertyItemToggle(false)
		{
			Name = "面板参数"
		};
		itemShowParam.Editable = true;
		itemShowParam.OnValueChanged += ()=>{ SetShowParam(itemShowParam.Value); };

		PropertyPanelViewModel.Title = "开关1";
		PropertyPanelViewModel.AddPropertyItems(new ElecPropertyItem[]
		{
			itemGear,
			itemOn,
			itemShowParam
		});

        // itemOn starts false here, so this call takes the off branch, which zeroes both cells and
        // removes them from the circuit.
        this.UpdateIsOn();
        this.SetParamText();

        // A new object gets a unique display name: the number starts at ObjNameNO - 1, and suffix
        // grows until no other lab object has the same name. For example, with ObjNameNO 3, if the
        // name ending in 2 is taken, the loop settles on the one ending in 3. Loaded objects keep
        // their saved name.
        if (!Lab3D.isLoading)
        {
            int suffix = 0;
            bool renamed = true;
            while (renamed)
            {
                renamed = false;
                this.labObj.showName = "开关1" + (Lab3D.ObjNameNO - 1 + suffix);
                for (int j = 0; j < Lab3D.labObjs.Count; j++)
                {
                    if (!ReferenceEquals(Lab3D.labObjs[j], this.labObj) && this.labObj.showName == Lab3D.labObjs[j].showName)
                    {
                        suffix++;
                        renamed = true;
                        break;
                    }
                }
            }
        }

		this.labObj.isMenuEnable = true;
        // Two menu entries, both with state 2; iCount and the sizes of both arrays must agree.
        this.labObj.labMenu = new LabMenu();
        this.labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0);
		this.labObj.labMenu.iCount = 2;
		this.labObj.labMenu.strMenu = new string[2];
		this.labObj.labMenu.iMenuState = new int[2];
		this.labObj.labMenu.isShowing = false;
		this.labObj.labMenu.strMenu[0] = "菜单_开关";
		this.labObj.labMenu.iMenuState[0] = 2;
		this.labObj.labMenu.strMenu[1] = "菜单_名称";
		this.labObj.labMenu.iMenuState[1] = 2;
		this.labObj.settingDialogName = "SettingDialog_DianYuan";
    }

	/// <summary>
	/// Restores state from the labObj lists, which hold either the defaults pushed in InitCircuit
	/// or loaded values, then registers this device's program variables.
	/// </summary>
	public override void Start()
	{
        base.Start();

        this.dcu = this.labObj.floatDates[0];
        this.dci = this.labObj.floatDates[1];
        this.resistance_dcr = this.labObj.floatDates[2];
        this.dcOverA = this.labObj.floatDates[3];
        this.acu = this.labObj.floatDates[4];
        this.aci = this.labObj.floatDates[5];
        this.resistance_acr = this.labObj.floatDates[6];
        this.acOverA = this.labObj.floatDates[7];
        itemGear.Value = this.labObj.strDates[0];
        itemOn.Value = this.labObj.boolDates[0];
        isShowParam = this.labObj.boolDates[1];

        // Cell values hold the negated voltage. UpdateGearChanged and UpdateIsOn use the same
        // sign, and AfterCircuitUpdate negates cell u back when it publishes UD and UA.
        cells[0].r = this.resistance_dcr;
        cells[0].value = -this.dcu;
        cells[1].r = this.resistance_acr;
        cells[1].value = -this.acu;
        // UpdateGearChanged overwrites dcu and acu from the restored gear, so the gear, not the
        // stored voltages, decides the final set voltage.
        this.UpdateGearChanged();
        this.SetParamText();
        SetShowParam(this.isShowParam);

        // Each variable is named showName followed by a slash and a suffix, so WriteBLToObj and
        // AfterCircuitUpdate find this device's entries by the text before the first slash. Only R
        // has an empty strType; the others are typed double and are only written by this class.
        LabProgram.BL bl = new LabProgram.BL();
        bl.name = this.labObj.showName + "/R(Ω)";
        bl.strType = string.Empty;
        bl.strNote = "电阻|R(Ω)";
        bl.strInitValue = this.resistance_dcr.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        LabProgram.BL bl2 = new LabProgram.BL();
        bl2.name = this.labObj.showName + "/U(V)";
        bl2.strType = "double";
        bl2.strNote = "电压|U(V)";
        bl2.strInitValue = this.dcu.ToString();
        bl2.strValue = bl2.strInitValue;
        LabProgram.BLs.Add(bl2);

        LabProgram.BL bl3 = new LabProgram.BL();
        bl3.name = this.labObj.showName + "/ID(A)";
        bl3.strType = "double";
        bl3.strNote = "直流电流|I(A)";
        bl3.strInitValue = cells[0].i.ToString();
        bl3.strValue = bl3.strInitValue;
        LabProgram.BLs.Add(bl3);

        LabProgram.BL bl4 = new LabProgram.BL();
        bl4.name = this.labObj.showName + "/IA(A)";
        bl4.strType = "double";
        bl4.strNote = "交流电流|I(A)";
        bl4.strInitValue = cells[1].i.ToString();
        bl4.strValue = bl4.strInitValue;
        LabProgram.BLs.Add(bl4);

        LabProgram.BL bl5 = new LabProgram.BL();
        bl5.name = this.labObj.showName + "/UD(V)";
        bl5.strType = "double";
        bl5.strNote = "直流电压|U(V)";
        bl5.strInitValue = cells[0].u.ToString();
        bl5.strValue = bl5.strInitValue;
        LabProgram.BLs.Add(bl5);

        LabProgram.BL bl6 = new LabProgram.BL();
        bl6.name = this.labObj.showName + "/UA(V)";
        bl6.strType = "double";
        bl6.strNote = "交流电压|U(V)";
        bl6.strInitValue = cells[1].u.ToString();
        bl6.strValue = bl6.strInitValue;
        LabProgram.BLs.Add(bl6);

        LabProgram.BL bl7 = new LabProgram.BL();
        bl7.name = this.labObj.showName + "/PD(W)";
        bl7.strType = "double";
        bl7.strNote = "直流功率(W)";
        // Power is I²R in the internal resistance: for example, 0.1 A through 100 Ω gives 1 W.
        float num = cells[0].i * cells[0].i * this.resistance_dcr;
        bl7.strInitValue = num.ToString();
        bl7.strValue = bl7.strInitValue;
        LabProgram.BLs.Add(bl7);

        LabProgram.BL bl8 = new LabProgram.BL();
        bl8.name = this.labObj.showName + "/PA(W)";
        bl8.strType = "double";
        bl8.strNote = "交流功率(W)";
        num = cells[1].i * cells[1].i * this.resistance_acr;
        bl8.strInitValue = num.ToString();
        bl8.strValue = bl8.strInitValue;
        LabProgram.BLs.Add(bl8);
    }
	/// <summary>
	/// Pulls values edited in the program variable list back into the device. Entries typed double,
	/// and names without a slash, are skipped, so only R is read. R sets both resistances, negative
	/// input is clamped to 0, and float.Parse throws on text it cannot parse. The circuit is
	/// flagged as changed even when no entry matched.
	/// </summary>
	public void WriteBLToObj(string strSubBL)
	{
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            LabProgram.BL bl = LabProgram.BLs[i];
            if (bl.strType == "double" || !bl.name.Contains("/"))
            {
                continue;
            }
            if (bl.name.Substring(0, bl.name.IndexOf("/")) == this.labObj.showName)
            {
                if (bl.name.EndsWith("/R(Ω)"))
                {
                    this.resistance_dcr = (this.resistance_acr = float.Parse(bl.strValue));
                    if (this.resistance_dcr < 0f)
                    {
                        this.resistance_dcr = (this.resistance_acr = 0f);
                    }
                    this.cells[0].r = this.resistance_dcr;
                    cells[1].r = this.resistance_acr;
                }
            }
        }
        RunElectrics.Circuit.hasChanged = true;
	}
	/// <summary>
	/// Called after each circuit solve. It first copies the live values into the slots InitCircuit
	/// created, so a save keeps them.
	/// </summary>
	protected override void AfterCircuitUpdate()
	{
        this.labObj.floatDates[0] = this.dcu;
        this.labObj.floatDates[1] = this.dci;
        this.labObj.floatDates[2] = this.resistance_dcr;
        this.labObj.floatDates[3] = this.dcOverA;
        this.labObj.floatDates[4] = this.acu;
        this.labObj.floatDates[5] = this.aci;
        this.labObj.floatDates[6] = this.resistance_acr;
        this.labObj.floatDates[7] = this.acOverA;
        this.labObj.strDates[0] = this.itemGear.Value;
        this.labObj.boolDates[0] = this.itemOn.Value;
        this.labObj.boolDates[1] = base.isShowParam;

        // While on, the AC cell follows a sine whose peak is acu × √2, so acu acts as an RMS
        // value: with acu 4 the peak is about 5.66 V. Setting hasChanged forces a new solve every
        // frame.
        if (this.itemOn.Value)
        {
            this.time += Time.deltaTime;
            cells[1].value = -this.acu * Mathf.Sqrt(2f) * Mathf.Sin(this.w * this.time);
            RunElectrics.Circuit.hasChanged = true;
        }

        // Overload latches on the first frame that either current's magnitude exceeds its alarm
        // current. It is cleared only by the recovery below or by switching off.
        if (this.itemOn.Value && !this.isOverload)
        {
            if (Mathf.Abs(cells[0].i) > dci || Mathf.Abs(cells[1].i) > aci)
            {
                this.isOverload = true;
                this.overloadT = 0f;
                Debug.Log("Overload");
            }
        }

        // While overload is latched, the red light stays on. If the DC current is still too high,
        // the DC voltage shrinks by 10% per frame (for example -10, then -9, then -8.1) until the
        // current drops to dci or below.
        if (this.isOverload)
        {
            gmePointLightRed.GetComponent<Light>().enabled = true;
            gmeObjZhiShiDengGuoZai.GetComponent<Renderer>().material.color = new Color(1f, 0.2f, 0.2f);
            gmeObjZhiShiDengGuoZai.GetComponent<MeshRenderer>().material.SetColor("_MainColor", new Color(0.7f, 0f, 0f));
            if (Mathf.Abs(cells[0].i) > dci)
            {
                this.cells[0].value *= 0.9f;//过载降低电流
            }
            else
            {
                // Recovery starts only once the current is at least 0.5 A under dci, or at once
                // when dci is 0.5 A or less. Each step
                // closes 0.1 × deltaTime × 130 of the gap to the set voltage, which is about 22%
                // per frame at 60 fps.
                if (Mathf.Abs(cells[0].i) <= dci - 0.5f || dci <= 0.5f)
                {
                    cells[0].value += (-this.userValue - this.cells[0].value) * 0.1f * (Time.deltaTime * 130f);
                }
                // Clears once the DC value is within 1% of the set voltage, then snaps it exactly
                // to that voltage: with userValue 10, any value between -10.1 and -9.9 ends the
                // overload. If the DC value is already at the set voltage, as when only the AC
                // current tripped, this clears on the next pass.
                if (Mathf.Abs(cells[0].value - -this.userValue) < Mathf.Abs(-this.userValue * 0.01f))
                {
                    this.isOverload = false;
                    cells[0].value = -this.userValue;
                    Debug.Log("Overload cleared");
                }
            }
        }
        else
        {
            gmePointLightRed.GetComponent<Light>().enabled = false;
            gmeObjZhiShiDengGuoZai.GetComponent<Renderer>().material.color = new Color(0.50980395f, 0f, 0f);
            gmeObjZhiShiDengGuoZai.GetComponent<MeshRenderer>().material.SetColor("_MainColor", new Color(0f, 0f, 0f));
        }

        SetParamText();
        SetShowParam(base.isShowParam);

        // Publishes this device's outputs to the program variables. The prefix before the first
        // slash must equal showName exactly, so after a rename, entries registered under the old
        // name are no longer updated.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            LabProgram.BL bl = LabProgram.BLs[i];
            if (!bl.name.Contains("/"))
            {
                continue;
            }
            if (bl.name.Substring(0, bl.name.IndexOf("/")) != this.labObj.showName)
            {
                continue;
            }
            if (bl.name.EndsWith("/R(Ω)"))
            {
                bl.strValue = this.resistance_dcr.ToString();
            }
            else if (bl.name.EndsWith("/U(V)"))
            {
                bl.strValue = this.dcu.ToString();
            }
            else if (bl.name.EndsWith("/ID(A)"))
            {
                bl.strValue = cells[0].i.ToString();
            }
            else if (bl.name.EndsWith("/IA(A)"))
            {
                bl.strValue = cells[1].i.ToString();
            }
            else if (bl.name.EndsWith("/UD(V)"))
            {
                // Negated back to undo the sign convention of the stored cell values.
                bl.strValue = (-this.cells[0].u).ToString();
            }
            else if (bl.name.EndsWith("/UA(V)"))
            {
                bl.strValue = (-this.cells[1].u).ToString();
            }
            else if (bl.name.EndsWith("/PD(W)"))
            {
                bl.strValue = (this.cells[0].i * this.cells[0].i * this.resistance_dcr).ToString();
            }
            else if (bl.name.EndsWith("/PA(W)"))
            {
                bl.strValue = (this.cells[1].i * this.cells[1].i * this.resistance_acr).ToString();
            }
        }
	}
	/// <summary>
	/// Accepts only the knob named g_xuanniu100 and indices 0–7, the eight entries of GEARS;
	/// anything else is logged and ignored.
	/// </summary>
	public override void TrunXuanNiu(string flag, int index, bool low)
	{
		if (flag != "g_xuanniu100")
		{
			Debug.Log("名字为 " + flag + " 无效");
			return;
		}
		if (index < 0 || index > 7)
		{
			Debug.Log("档位为 " + index + " 无效");
			return;
		}
        itemGear.Value = GEARS[index];
    }
    /// <summary>
    /// Maps the gear index to a set voltage of (index + 1) × 2 V for both sources: index 0 gives 2
    /// V and index 7 gives 16 V. Gear text not found in GEARS gives index -1, which means 0 V and
    /// no knob rotation. The circuit is flagged only while on, because switching off removes the
    /// cells from it.
    /// </summary>
    private void UpdateGearChanged()
	{
		Debug.Log("高级选择");
		int num = Array.IndexOf<string>(GEARS, this.itemGear.Value);
		this.userValue = (num + 1) * 2;
		this.dcu = (this.acu = this.userValue);
        this.cells[0].r = resistance_dcr;
        this.cells[0].value = -this.dcu;
        this.cells[1].r = resistance_acr;
        this.cells[1].value = -this.acu;
		if (this.itemOn.Value)
		{
			RunElectrics.Circuit.hasChanged = true;
		}

		// Each case sets the knob's absolute z angle for one gear position.
		switch (num)
		{
			case 0:
				this.gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				break;
			case 1:
				this.gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0f, 0f, -25.3513f);
				break;
			case 2:
				this.gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0f, 0f, 307.1582f);
				break;
			case 3:
				this.gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0f, 0f, 281.7472f);
				break;
			case 4:
				this.gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0f, 0f, 252.6715f);
				break;
			case 5:
				this.gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0f, 0f, 229.3949f);
				break;
			case 6:
				this.gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0f, 0f, 207.0062f);
				break;
			case 7:
				this.gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0f, 0f, 180.7095f);
				break;
		}

        this.SetParamText();//更新前面板
    }
    /// <summary>
    /// Handles a click only when no modal dialog is open and no other control is mid-click. The
    /// mouse-control flag is set for any name, but only the button name toggles the switch.
    /// </summary>
    private void OnMouseDownHandle(string flag)
	{
		if (Lab3D.iShowModalLevel <= 0 && !Lab3D.isMouseCtrlButton)
		{
			Lab3D.isMouseCtrlButton = true;

			if (flag == "g_anniu000")
			{
				this.itemOn.Value = !this.itemOn.Value;
			}
		}
	}
	/// <summary>
	/// Switching on resets the AC clock and starts the AC cell at 0 to match sin(0). It also sets
	/// the DC cell to the set voltage, clears both currents and adds the cells to the circuit.
	/// Switching off also clears any overload, zeroes both cells and removes them. The button mesh
	/// tilts to 0° when on and 24° when off.
	/// </summary>
	private void UpdateIsOn()
	{
		if (this.itemOn.Value)
		{
			this.gmeObjZhiShiDengDianYuan.GetComponent<Renderer>().material.color = new Color(0.03137255f, 0.9529412f, 0f);
			this.gmePointLightGreen.GetComponent<Light>().enabled = true;
			Vector3 eulerAngles = this.gmeObjAnNiu000.transform.localRotation.eulerAngles;
			this.gmeObjAnNiu000.transform.localRotation = Quaternion.Euler(eulerAngles.x, eulerAngles.y, 0f);
			this.time = 0f;
			this.cells[0].r = this.resistance_dcr;
			this.cells[0].value = -this.dcu;
			this.cells[0].i = 0f;
			this.cells[1].r = this.resistance_acr;
			this.cells[1].value = 0f;
			this.cells[1].i = 0f;
            RunElectrics.Circuit.AddCell(new Lab.Electrics.Kernel.CircuitCell[]
			{
				this.cells[0],
				this.cells[1]
			});
		}
		else
		{
			this.isOverload = false;
			this.gmeObjZhiShiDengDianYuan.GetComponent<Renderer>().material.color = new Color(0f, 0.3137255f, 0f);
			this.gmePointLightGreen.GetComponent<Light>().enabled = false;
			Vector3 eulerAngles2 = this.gmeObjAnNiu000.transform.localRotation.eulerAngles;
			this.gmeObjAnNiu000.transform.localRotation = Quaternion.Euler(eulerAngles2.x, eulerAngles2.y, 24f);
			this.time = 0f;
			this.cells[0].value = 0f;
			this.cells[1].value = 0f;
			this.cells[0].i = 0f;
			this.cells[1].i = 0f;
            RunElectrics.Circuit.RemoveCell(new Lab.Electrics.Kernel.CircuitCell[]
			{
				this.cells[0],
				this.cells[1]
			});
		}
	}
	/// <summary>
	/// The ID line shows dcOverA, the rated current setting, rather than the measured cell current.
	/// </summary>
	protected override void SetParamText()
	{
		string text = string.Empty;
		text = text + "UD(V)=" + this.dcu.ToString() + "\r\n";
		text = text + "R(Ω)=" + this.resistance_dcr + "\r\n";
		text = text + "ID(A)=" + this.dcOverA + "\r\n";
		base.SetParamText(text);
	}
	private void XiuFu()
	{
	}
	/// <summary>
	/// Builds the settings form rows in a fixed order: name, gear, power, resistance, rated
	/// current, panel flag. ApplyPropertyPanel reads them back by position, so both methods must
	/// change together.
	/// </summary>
	protected override void SetPropertyPanel()
	{
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 205f);
		Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.propertySets.Add(new PropertySet
		{
			strName = "名称",
			strEnd = "",
			strType = "string",
			strPlaceholder = string.Empty,
            strProperty = labObj.showName,
			isStrCannotEmpty = true,
			isNameOrder = true
        });

        var gearSet = new PropertySet
        {
			strName = "选档",
			strEnd = "",
			strType = Lab3D.strPropertyDefaultType_Dropdown_String,
			strPlaceholder = string.Empty
        };
        gearSet.dropdownLists.AddRange(GEARS);
        gearSet.strProperty = this.itemGear.Value;
        Lab3D.propertySets.Add(gearSet);

        var onSet = new PropertySet
        {
			strName = "电源",
			strEnd = "",
			strType = Lab3D.strPropertyDefaultType_Dropdown_String,
			strPlaceholder = string.Empty
        };
        onSet.dropdownLists.Add("开");
        onSet.dropdownLists.Add("关");
        onSet.strProperty = this.itemOn.Value ? "开" : "关";
        Lab3D.propertySets.Add(onSet);

        // Resistance is accepted from 0 up to float.MaxValue, both ends inclusive.
        Lab3D.propertySets.Add(new PropertySet
		{
			strName = "电阻(Ω)",
			strEnd = "欧姆",
			strType = "float",
			strPlaceholder = string.Empty,
            fProperty = resistance_dcr,
			isStrCannotEmpty = true,
			isdMinMax = true,
			dmin = 0.0,
			isdminInclude = true,
			dmax = 3.4028234663852886E+38,
			isdmaxInclude = true
		});
		// Rated current must be at least 1 A.
		Lab3D.propertySets.Add(new PropertySet
		{
			strName = "额定电流(A)",
			strEnd = "安培",
			strType = "float",
			strPlaceholder = string.Empty,
			fProperty = dcOverA,
			isStrCannotEmpty = true,
			isdMinMax = true,
			dmin = 1.0,
			isdminInclude = true,
			dmax = 3.4028234663852886E+38, //最大电流
			isdmaxInclude = true
		});
        var propertySet = new PropertySet
        {
            strName = "面板参数",
            strType = "bool",
            bProperty = isShowParam
        };
        Lab3D.propertySets.Add(propertySet);
    }
	/// <summary>
	/// Reads the rows by position, in the order SetPropertyPanel added them. The rated current also
	/// becomes the alarm current for both sources, so overload trips above it. itemGear is assigned
	/// before UpdateGearChanged so the voltage comes from the new gear, and UpdateIsOn runs last to
	/// add or remove the cells for the chosen state.
	/// </summary>
	protected override void ApplyPropertyPanel()
	{
        int num = 0;
        labObj.showName = Lab3D.propertySets[num++].strProperty;
        string gear = Lab3D.propertySets[num++].strProperty;
        string onState = Lab3D.propertySets[num++].strProperty;
        resistance_dcr = Lab3D.propertySets[num++].fProperty;
        resistance_acr = resistance_dcr;
        dcOverA = Lab3D.propertySets[num++].fProperty; //额定电流
        acOverA = dcOverA;
        dci = dcOverA; //设置报警电流为额定电流
        aci = acOverA;
        isShowParam = Lab3D.propertySets[num++].bProperty;

        SetParamText();
        SetShowParam(isShowParam);
        itemGear.Value = gear;

        if (onState == "开")
        {
            this.itemOn.Value = true;
        }
        else
        {
            this.itemOn.Value = false;
        }
        UpdateGearChanged();
        UpdateIsOn();
    }

    /// <summary>
    /// dcu and acu hold the set voltage as a positive number; the cells store its negation.
    /// </summary>
    float dcu = 0; //DC电压
	/// <summary>
	/// Alarm currents stay at 0.2 A until ApplyPropertyPanel copies the rated current into them.
	/// </summary>
	float dci = 0.2f; //DC报警电流
	float resistance_dcr = 100; //直流电阻

    float dcOverA = 0; //DC额定电流

    float acu = 0; //AC电压
	float aci = 0.2f; //AC报警电流
	float resistance_acr = 100; //交流电阻
    float acOverA = 0; //AC额定电流

    float userValue = 0; //设置电压
    private ElecPropertyItemDropdown itemGear;
    private ElecPropertyItemToggle itemOn;
	/// <summary>
	/// Eight gear labels; the array index is the gear, and it drives both the voltage and the knob
	/// angle.
	/// </summary>
	private static string[] GEARS = new string[]
	{
		"空档",
		"1不同",
		"相",
		"关闭",
		"中心线",
		"本产品",
		"RI",
		"IC"
	};
	private bool isOverload = false; //是否过载，可能导致烧毁

    private GameObject gmeObjZhiShiDengDianYuan;
	private GameObject gmeObjZhiShiDengGuoZai;
	private GameObject gmeObjAnNiu000;
	private GameObject gmeObjXuanNiu000;

    public GameObject gmePointLightGreen;
	public GameObject gmePointLightRed;

	private float overloadT = 0f; //过载时间
	private float time = 0f;
	/// <summary>
	/// Angular frequency of the AC sine in rad/s, which is about 50 Hz.
	/// </summary>
	private float w = 314f;
}
