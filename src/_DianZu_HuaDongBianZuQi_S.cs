/*
 * A slide rheostat for the circuit simulation that divides a total resistance between two resistor
 * cells according to a slider position. InitCircuit builds a chain of four nodes: cell 0 (nodes 0
 * to 1), a zero-value cell (nodes 1 to 2) and cell 1 (nodes 2 to 3). It also seeds labObj's float
 * and bool lists, which Start reads back so that saved values override the defaults. Each Update
 * turns the slider's local x into a position and re-registers cells 0 and 1 with new resistances.
 * AfterCircuitUpdate saves state to labObj, checks for overcurrent burnout and refreshes this
 * device's named BL entries.
 */
using UnityEngine;
using UnityEngine.UI;
using Lab.Electrics.Kernel;

public class _DianZu_HuaDongBianZuQi_S : ElectricsDevice
{
	//记录一下电阻的数值
	float resistance;
	float max_current;

	/// <summary>
	/// Fraction of the track from 0 to 1; cell 0 gets resistance*position and cell 1 the rest, so
	/// 100 Ω at 0.3 gives 30 Ω and 70 Ω.
	/// </summary>
	float position = 0;

	bool isBurnout = false;//保险丝烧掉状态
	Transform tfHuaKuai;
	/// <summary>
	/// Last slider x seen by CalculationPostion; Update skips recomputing when x has not moved from
	/// it.
	/// </summary>
	float rememberedPosX = 0;

	/// <summary>
	/// Slider position as a percent, 0 to 100, for ResetHuaKuaiPositon.
	/// </summary>
	float fItemPosition;//供Obj记忆时用的位置信息
	/// <summary>
	/// While true, Update keeps forcing the slider to fItemPosition; it is cleared only once the
	/// slider is on the Default layer.
	/// </summary>
	bool item_pos_changed;

	protected override void InitCircuit()
	{
		// Defaults are picked by object name prefix; if no prefix matches, resistance and
		// max_current stay 0.
		if (name.StartsWith("HVP_Button_RUNBIANZU_ZHOU"))
		{
			resistance = 50;
			max_current = 20;
		}
		else if (name.StartsWith("HVP_MotionVR_HUADONG"))
		{
			resistance = 20;
			max_current = 10;
		}
		else if (name.StartsWith("Compound_MHVP"))
		{
			//设置默认总电阻
			resistance = 100;
			max_current = 25;
		}

		// Start and AfterCircuitUpdate address these lists by index (floats 0 to 2, bools 0 to 1),
		// so the order of these adds must match theirs.
		labObj.floatDates.Add(resistance);
		labObj.floatDates.Add(max_current);
		labObj.floatDates.Add(position);
		labObj.boolDates.Add(isShowParam);
		//是否烧掉
		labObj.boolDates.Add(isBurnout);

		tfHuaKuai = transform.Find("HVP_MotionVR_HUAKUAI");

		nodes = new CircuitNode[4];
		for (int i = 0; i < 4; i++) {
			nodes[i] = new CircuitNode();
		}

		cells = new CircuitCell[3];

		// Position is 0 here, so cell 0 starts at 0 Ω and cell 1 holds the full resistance.
		cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R,0, resistance*position);
		cells[1] = new CircuitCell(nodes[2], nodes[3], CircuitCellType.R,0,resistance*(1-position));
		cells[2] = new CircuitCell(nodes[1], nodes[2], CircuitCellType.R, 0, 0);

		RunElectrics.Circuit.AddCell (cells);

		// Multiplying by 100 turns the 0 to 1 fraction into the percent ResetHuaKuaiPositon
		// expects.
		ResetHuaKuaiPositon(position*100);

		SetParamText();

		if (!Lab3D.isLoading)
		{
			//给器件取一个不重复的名字
			int nameNO = 0;
			// Resetting i to -1 after a clash restarts the scan, so every new candidate is checked
			// against all objects; with ObjNameNO 5 it tries suffix 4, then 5, and so on.
			labObj.showName = "HuaDongBianZuQi" + (Lab3D.ObjNameNO - 1 + nameNO);
			for (int i = 0; i < Lab3D.labObjs.Count; i++)
			{
				if (labObj != Lab3D.labObjs[i] && labObj.showName == Lab3D.labObjs[i].showName)
				{
					nameNO++;
					labObj.showName = "HuaDongBianZuQi" + (Lab3D.ObjNameNO - 1 + nameNO);
					i = -1;
				}
			}
		}

		labObj.isMenuEnable = true;//添加操作菜单
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
		// Three menu entries all start in state 2; AfterCircuitUpdate switches entry 1 between 2
		// and 0 depending on burnout.
		labObj.labMenu.iCount = 3;
		labObj.labMenu.strMenu = new string[3];
		labObj.labMenu.iMenuState = new int[3];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = "源电阻";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "负载电阻";
		labObj.labMenu.iMenuState[1] = 2;
		labObj.labMenu.strMenu[2] = "滑动变阻器";
		labObj.labMenu.iMenuState[2] = 2;
		labObj.settingDialogName = "HVP_Black";
	}

	public override void Start ()
	{
		base.Start();

		// Values stored in labObj replace the InitCircuit defaults, which lets a loaded object
		// keep its saved settings.
		resistance = labObj.floatDates[0];
		max_current = labObj.floatDates[1];
		position = labObj.floatDates[2];
		isShowParam = labObj.boolDates[0];
		isBurnout = labObj.boolDates[1];

		cells[0].r = resistance * position;
		cells[0].value = cells[0].r;
		cells[1].r = resistance * (1 - position);
		cells[1].value = cells[1].r;

		// Setting the flag makes Update keep placing the slider at the restored percent until the
		// slider reaches the Default layer.
		fItemPosition = position * 100;
		item_pos_changed = true;
		ResetHuaKuaiPositon(fItemPosition);
		UpdateResistance();
		SetParamText();
		SetShowParam(isShowParam);

		//在这儿改变名字显示为具体每个电器的参数名字
		{
			// Nine BL entries are named showName plus a suffix; other methods find them again by
			// the text before the last underscore and by the suffix. Only the total resistance
			// entry lacks the BLZ_Begin type.
			LabProgram.BL bl = new LabProgram.BL();
			bl.name = labObj.showName + "_总电阻:";
			bl.strType = "";
			bl.strNote = "Ω";
			bl.strInitValue = resistance + "";
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add(bl);

			bl = new LabProgram.BL();
			bl.name = labObj.showName + "_滑动变阻器电阻:";
			bl.strType = "BLZ_Begin";
			bl.strNote = "Ω";
			bl.strInitValue = cells[0].r + "";
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add(bl);

			bl = new LabProgram.BL();
			bl.name = labObj.showName + "_保险管电阻:";
			bl.strType = "BLZ_Begin";
			bl.strNote = "Ω";
			bl.strInitValue = cells[1].r + "";
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add(bl);

			bl = new LabProgram.BL();
			bl.name = labObj.showName + "_负载电路电流:";
			bl.strType = "BLZ_Begin";
			bl.strNote = "A";
			bl.strInitValue = cells[0].i + "";
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add(bl);

			bl = new LabProgram.BL();
			bl.name = labObj.showName + "_保险管电流:";
			bl.strType = "BLZ_Begin";
			bl.strNote = "A";
			bl.strInitValue = cells[1].i + "";
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add(bl);

			bl = new LabProgram.BL();
			bl.name = labObj.showName + "_负载端电压:";
			bl.strType = "BLZ_Begin";
			bl.strNote = "V";
			bl.strInitValue = cells[0].u + "";
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add(bl);

			bl = new LabProgram.BL();
			bl.name = labObj.showName + "_保险管电压:";
			bl.strType = "BLZ_Begin";
			bl.strNote = "V";
			bl.strInitValue = cells[1].u + "";
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add(bl);

			bl = new LabProgram.BL();
			bl.name = labObj.showName + "_功率:";
			bl.strType = "BLZ_Begin";
			bl.strNote = "W";
			bl.strInitValue = cells[0].i * cells[0].i * resistance + "";
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add(bl);

			bl = new LabProgram.BL();
			bl.name = labObj.showName + "_保险管功率:";
			bl.strType = "BLZ_Begin";
			bl.strNote = "W";
			bl.strInitValue = cells[1].i * cells[1].i * resistance + "";
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add(bl);
		}
	}

	//调取本地保存的数据写入到obj里面
	public void WriteBLToObj(string strSubBL)
	{
		// Entries typed BLZ_Begin are skipped, so only this device's total resistance entry can be
		// applied from here.
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			if (LabProgram.BLs[i].strType == "BLZ_Begin")
			{
				continue;
			}
			if (LabProgram.BLs[i].name.Contains("_")
				&& LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) == labObj.showName
				&& LabProgram.BLs[i].name.EndsWith("_总电阻:"))
			{
				// float.Parse throws on text that is not a number; a negative result is clamped to
				// 0 before both cells are recomputed and the circuit is marked changed.
				resistance = float.Parse(LabProgram.BLs[i].strValue);
				if (resistance < 0)
				{
					resistance = 0;
				}
				cells[0].r = resistance * position;
				cells[0].value = cells[0].r;
				cells[1].r = resistance * (1 - position);
				cells[1].value = cells[1].r;
				RunElectrics.Circuit.hasChanged = true;
				return;
			}
		}
	}

	protected override void Update()
	{
		base.Update();

		// The slider is repositioned before the layer check, so it is still placed on the frame
		// that clears the flag.
		if (item_pos_changed)
		{
			ResetHuaKuaiPositon(fItemPosition);
		}

		// 滑块为默认图层时激活该脚本，否则取消
		if (tfHuaKuai.gameObject.layer == LayerMask.NameToLayer("Default"))
		{
			item_pos_changed = false;
			tfHuaKuai.transform.GetComponent<TranslateControler>().enabled = true;
		}
		else 	{
			tfHuaKuai.transform.GetComponent<TranslateControler>().enabled = false;
		}

		// Runs after any forced placement, so a forced move is turned into a position and
		// resistances in the same frame.
		CalculationPostion();
	}

	protected override void AfterCircuitUpdate()
	{
		//这一步是让obj保存变化后数据
		labObj.floatDates[0] = resistance;
		labObj.floatDates[1] = max_current;
		labObj.floatDates[2] = position;
		labObj.boolDates[0] = isShowParam;
		labObj.boolDates[1] = isBurnout;

		if (isBurnout)
		{
			labObj.labMenu.iMenuState[1] = 2;
		}
		else
		{
			labObj.labMenu.iMenuState[1] = 0;
		}

		// Trips above 1.3 times the rated current in either cell, for example above 13 A when
		// max_current is 10. Cells 0 and 1 are then removed, and UpdateResistance will not add
		// them back while isBurnout holds.
		if (Mathf.Abs(cells[0].i) > max_current * 1.3f || Mathf.Abs(cells[1].i) > max_current * 1.3f)//电流过大烧坏
		{
			isBurnout = true;
			RunElectrics.Circuit.RemoveCell(cells[0], cells[1]);
			SetMsgText("保险管电流过大烧坏");
			SetTextColor(Color.yellow);
			SetShowMsg(true);
		}

		SetParamText();
		SetShowParam(isShowParam);

		// Refreshes only entries whose prefix equals showName; currents and voltages are stored as
		// absolute values, and powers as i*i*r of each cell.
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			if (!LabProgram.BLs[i].name.Contains("_"))
			{
				continue;
			}
			if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.LastIndexOf("_")) != labObj.showName)
			{
				continue;
			}

			if (LabProgram.BLs[i].name.EndsWith("_总电阻:"))
			{
				LabProgram.BLs[i].strValue = resistance + "";
			}
			else if (LabProgram.BLs[i].name.EndsWith("_滑动变阻器电阻:"))
			{
				LabProgram.BLs[i].strValue = cells[0].value + "";
			}
			else if (LabProgram.BLs[i].name.EndsWith("_保险管电阻:"))
			{
				LabProgram.BLs[i].strValue = cells[1].value + "";
			}
			else if (LabProgram.BLs[i].name.EndsWith("_负载电路电流:"))
			{
				LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i) + "";
			}
			else if (LabProgram.BLs[i].name.EndsWith("_保险管电流:"))
			{
				LabProgram.BLs[i].strValue = Mathf.Abs(cells[1].i) + "";
			}
			else if (LabProgram.BLs[i].name.EndsWith("_负载端电压:"))
			{
				LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u) + "";
			}
			else if (LabProgram.BLs[i].name.EndsWith("_保险管电压:"))
			{
				LabProgram.BLs[i].strValue = Mathf.Abs(cells[1].u) + "";
			}
			else if (LabProgram.BLs[i].name.EndsWith("_功率:"))
			{
				LabProgram.BLs[i].strValue = cells[0].i * cells[0].i * cells[0].r + "";
			}
			else if (LabProgram.BLs[i].name.EndsWith("_保险管功率:"))
			{
				LabProgram.BLs[i].strValue = cells[1].i * cells[1].i * cells[1].r + "";
			}
		}
	}

	void ResetHuaKuaiPositon(float persent)
	{
		Vector3 tempPos = tfHuaKuai.localPosition;
		// Maps 0 to 100 percent linearly onto x from -0.0489 to 0.0489, so 50 gives 0.
		tempPos.x = 0.0978f * persent / 100 - 0.0489f;
		tfHuaKuai.localPosition = tempPos;
	}

	void CalculationPostion()
	{

		if (tfHuaKuai != null)
		{

			Vector3 tempL = tfHuaKuai.localPosition;
			// Changes smaller than 1e-6 are treated as no movement, which avoids rebuilding cells
			// every frame.
			if (Mathf.Abs(tempL.x - rememberedPosX) < 0.000001f)
			{
				return;
			}
			rememberedPosX = tfHuaKuai.localPosition.x;
			// Inverse of ResetHuaKuaiPositon, clamped to 0 to 1; for example x = 0.02445 gives
			// 0.75.
			float tmpPosL = (rememberedPosX + 0.0489f) / 0.0978f;
			if (tmpPosL > 1)
			{
				tmpPosL = 1;
			}
			else if (tmpPosL < 0)
			{
				tmpPosL = 0;
			}
		
			position = tmpPosL;
			fItemPosition= tmpPosL * 100;
			UpdateResistance();
			SetParamText();
		}
	}

	void UpdateResistance()
	{
		// The cells are removed before their resistances change and are added back afterwards;
		// when burnt out nothing is re-added, so the circuit stays open.
		if (!isBurnout)
		{
			//更换电路之前先移除电路单元
			RunElectrics.Circuit.RemoveCell(cells[0], cells[1]);
			cells[0].r = resistance * position;
			cells[0].value = cells[0].r;
			cells[1].r = resistance * (1 - position);
			cells[1].value = cells[1].r;

			RunElectrics.Circuit.AddCell(cells[0], cells[1]);
		}
	}

	//测量当前 滑动变阻器数值
	protected override void SetParamText()
	{
		// Shows the total resistance with its rated current and the two split resistances to two
		// decimals.
		float xresistance = resistance * position, xresistanceOne = resistance * (1 - position);
		string msg = "";
		msg += "总电阻:" + resistance + "      " + max_current + "A";
		msg += "滑动变阻器:" + xresistance.ToString("f2") + "      " + xresistanceOne.ToString("f2") + "Ω";
		SetParamText(msg);
	}

	/// <summary>
	/// Clears the burnout message and flag and returns both resistor cells to the circuit.
	/// </summary>
	void XiuFu()
	{
		SetShowMsg(false);
		isBurnout = false;
		RunElectrics.Circuit.AddCell(cells[0], cells[1]);
	}

	protected override void SetPropertyPanel()
	{
		// Five entries are added here; ApplyPropertyPanel reads them back by index in this same
		// order.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect (0, 0, 230, 180);
		Lab3D.isPropertySetsFormHasBLButton = true;

		PropertySet cmPropertySet = new PropertySet();
		cmPropertySet.strName = "名字";
		cmPropertySet.strEnd = "";
		cmPropertySet.strType = Lab3D.strPropertyDefaultType_Input_String;
		cmPropertySet.strPlaceholder = "";
		cmPropertySet.strProperty = labObj.showName;
		cmPropertySet.isStrCannotEmpty = true;
		cmPropertySet.isNameOrder = true;
		Lab3D.propertySets.Add (cmPropertySet);

		cmPropertySet = new PropertySet();
		cmPropertySet.strName = "总电阻";
		cmPropertySet.strEnd = "Ω";
		cmPropertySet.strType = Lab3D.strPropertyDefaultType_Float;
		cmPropertySet.strPlaceholder = "";
		cmPropertySet.fProperty = resistance;
		cmPropertySet.isStrCannotEmpty = true;
		cmPropertySet.isdMinMax = true;
		cmPropertySet.dmin = 0;
		cmPropertySet.isdminInclude = true;
		cmPropertySet.dmax = float.MaxValue;
		cmPropertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add (cmPropertySet);

		cmPropertySet = new PropertySet();
		cmPropertySet.strName = "额定电流";
		cmPropertySet.strEnd = "A";
		cmPropertySet.strType = Lab3D.strPropertyDefaultType_Float;
		cmPropertySet.strPlaceholder = "";
		cmPropertySet.fProperty = max_current;
		cmPropertySet.isStrCannotEmpty = true;
		cmPropertySet.isdMinMax = true;
		cmPropertySet.dmin = 0;
		cmPropertySet.isdminInclude = true;
		cmPropertySet.dmax = float.MaxValue;
		cmPropertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add (cmPropertySet);

		cmPropertySet = new PropertySet();
		cmPropertySet.strName = "滑动变阻器位置%";
		cmPropertySet.strEnd = "%";
		cmPropertySet.strType = Lab3D.strPropertyDefaultType_Float;
		cmPropertySet.strPlaceholder = "";
		// The position is edited as a percent limited to 0 to 100.
		cmPropertySet.fProperty = position * 100;
		cmPropertySet.isdMinMax = true;
		cmPropertySet.dmin = 0;
		cmPropertySet.isdminInclude = true;
		cmPropertySet.dmax = 100;
		cmPropertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add (cmPropertySet);

		cmPropertySet = new PropertySet();
		cmPropertySet.strName = "显示参数";
		cmPropertySet.strType = "bool";
		cmPropertySet.bProperty = isShowParam;
		Lab3D.propertySets.Add (cmPropertySet);
	}

	protected override void ApplyPropertyPanel()
	{
		int count = 0;

		labObj.showName = Lab3D.propertySets[count++].strProperty;
		resistance = Lab3D.propertySets[count++].fProperty;
		max_current = Lab3D.propertySets[count++].fProperty;
		// The 0.01 factor converts the panel percent back to the 0 to 1 fraction.
		position = Lab3D.propertySets[count++].fProperty * 0.01f;
		isShowParam = Lab3D.propertySets[count++].bProperty;

		fItemPosition = position * 100;
		item_pos_changed = true;

		// The slider is moved first and the cells are rebuilt afterwards, so the circuit and the
		// visible slider agree.
		ResetHuaKuaiPositon(fItemPosition);
		UpdateResistance();
		SetParamText();
		SetShowParam (isShowParam);
	}

}
