/*
 * Models a lamp as one resistive cell between two nodes, whose resistance rises with the voltage
 * across it. InitCircuit takes the ratings from the prefab name and builds the cell, the unique
 * display name and the menu. Start reloads the ratings saved in labObj.floatDates and registers
 * readable variables in LabProgram.BLs. FixedUpdate samples voltage, current and power into ring
 * buffers each physics step, then either burns the lamp out or sets the resistance from the last
 * 0.1 s average. AfterCircuitUpdate turns the burnout flags and the average power into filament
 * meshes, light and glass emission, and refreshes the variables.
 */
using Lab.Electrics.Kernel;
using UnityEngine;

public class _ShuChu_XiaoDengPao_S : ElectricsDevice
{
	/// <summary>
	/// Set by AfterCircuitUpdate one pass after isSetToBurnOut; once true, the filament meshes are
	/// swapped. XiuFu clears it.
	/// </summary>
	private bool burnout;

	private float rated_voltage;

	private float rated_power;

	private float rated_r;

	/// <summary>
	/// Curve constant chosen so the resistance formula gives exactly rated_r at rated_voltage:
	/// sqrt(V/fParameterA) works out to 4/5 of rated_r, and rated_r/5 is added to it.
	/// </summary>
	private float fParameterA;

	private float over_i;

	private float resistance;

	private float burnouto_current;

	public GameObject gmeObjGlass;

	public Light PointLight;

	public GameObject gmeObjDengSi;

	public GameObject gmeObjDengSiBreak;

	private ElecPropertyItemInputFloat itemV;

	private ElecPropertyItemInputFloat itemW;

	private Color minColor;

	private float minPow;

	private float minIntensity;

	private Color maxColor;

	private float maxPow;

	private float maxIntensity;

	/// <summary>
	/// Ring buffers of per-step samples, with index as the newest slot. A time of 0 in fPowerTimes
	/// marks a slot never written, which ends the backward scans.
	/// </summary>
	private float[] fUs = new float[1000];

	private float[] fIs = new float[1000];

	private float[] fPowers = new float[1000];

	private float[] fPowerTimes = new float[1000];

	private int index;

	/// <summary>
	/// Set in FixedUpdate on overload. From then on FixedUpdate only records samples, and
	/// AfterCircuitUpdate shows the burnt state.
	/// </summary>
	private bool isSetToBurnOut;

	private Color col;

	protected override void InitCircuit()
	{
		// Ratings come from the prefab name prefix; any other name leaves them at their current
		// values.
		if (base.name.StartsWith("Prefab_Voltage_50"))
		{
			rated_voltage = 2.5f;
			rated_power = 0.75f;
		}
		else if (base.name.StartsWith("Prefab_Voltage_57"))
		{
			rated_voltage = 3.8f;
			rated_power = 1.14f;
		}
		else if (base.name.StartsWith("Prefab_Voltage_60"))
		{
			rated_voltage = 6.3f;
			rated_power = 0.95f;
		}
		// For the 2.5 V, 0.75 W lamp: rated_r = 6.25 / 0.75 ≈ 8.333 Ω, fParameterA = 62.5 / (69.44
		// × 16) ≈ 0.05625, and over_i = 0.3 × 1.5 = 0.45 A.
		rated_r = rated_voltage * rated_voltage / rated_power;
		resistance = rated_r;
		fParameterA = rated_voltage * 25f / (rated_r * rated_r * 16f);
		// The round trip through a four-decimal string rounds the overload current to 0.0001 A
		// before it is stored.
		over_i = float.Parse((rated_power / rated_voltage * 1.5f).ToString("0.0000"));
		// The floatDates order (voltage, power, overload current) must match the indices Start
		// reads and AfterCircuitUpdate writes.
		labObj.floatDates.Add(rated_voltage);
		labObj.floatDates.Add(rated_power);
		labObj.floatDates.Add(over_i);
		labObj.boolDates.Add(isShowParam);
		nodes = new CircuitNode[2];
		nodes[0] = new CircuitNode();
		nodes[1] = new CircuitNode();
		base.cells = new CircuitCell[1];
		cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, resistance);
		RunElectrics.Circuit.AddCell(cells[0]);
		SetParamText();
		// Runs only for fresh placements. It starts from ObjNameNO − 1, and on any clash with
		// another object's showName it bumps the number and rescans the whole list, so the loop
		// ends only when the name is unique.
		if (!Lab3D.isLoading)
		{
			int nameNo = 0;
			labObj.showName = "电灯支路" + (Lab3D.ObjNameNO - 1 + nameNo);
			int i = 0;
			while (i < Lab3D.labObjs.Count)
			{
				if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
				{
					nameNo++;
					labObj.showName = "电灯支路" + (Lab3D.ObjNameNO - 1 + nameNo);
					i = 0;
				}
				else
				{
					i++;
				}
			}
		}
		base.labObj.isMenuEnable = true;
		base.labObj.labMenu = new LabMenu();
		base.labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		base.labObj.labMenu.iCount = 3;
		base.labObj.labMenu.strMenu = new string[3];
		base.labObj.labMenu.iMenuState = new int[3];
		base.labObj.labMenu.isShowing = false;
		base.labObj.labMenu.strMenu[0] = "将阻值变为无穷大";
		base.labObj.labMenu.iMenuState[0] = 2;
		base.labObj.labMenu.strMenu[1] = "修复灯泡";
		base.labObj.labMenu.iMenuState[1] = 2;
		base.labObj.labMenu.strMenu[2] = "阻值变大到额定值";
		base.labObj.labMenu.iMenuState[2] = 2;
		base.labObj.settingDialogName = "灯泡设置";
	}

	/// <summary>
	/// Runs after InitCircuit. Values saved in floatDates replace the prefab defaults, so a loaded
	/// lamp keeps its edited ratings.
	/// </summary>
	public override void Start()
	{
		gmeObjGlass.GetComponent<MeshRenderer>().material.SetFloat("_Glossiness", 0.625f);
		gmeObjGlass.GetComponent<MeshRenderer>().material.SetFloat("_Metallic", 0.833f);
		base.Start();
		rated_voltage = labObj.floatDates[0];
		rated_power = labObj.floatDates[1];
		over_i = labObj.floatDates[2];
		isShowParam = labObj.boolDates[0];
		rated_r = rated_voltage * rated_voltage / rated_power;
		fParameterA = rated_voltage * 25f / (rated_r * rated_r * 16f);
		// Uses the voltage already on the cell. Below 1e-7 V the formula is skipped and the lamp
		// starts at rated_r.
		if (Mathf.Abs(cells[0].u) < 1E-07f)
		{
			resistance = rated_r;
		}
		else
		{
			resistance = rated_r / 5f + Mathf.Abs(cells[0].u) / Mathf.Sqrt(Mathf.Abs(cells[0].u) * fParameterA);
		}
		cells[0].r = resistance;
		cells[0].value = resistance;
		SetParamText();
		SetShowParam(isShowParam);
		// Registers five variables named showName plus ':' and a suffix. AfterCircuitUpdate finds
		// them again by that exact prefix and suffix.
		LabProgram.BL bL = new LabProgram.BL();
		bL.name = labObj.showName + ":阻值";
		bL.strType = "Ω";
		bL.strNote = "电阻当前阻值";
		bL.strInitValue = resistance.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + ":电导";
		bL.strType = "S";
		bL.strNote = "电导";
		bL.strInitValue = (1f / resistance).ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + ":电流";
		bL.strType = "A";
		bL.strNote = "额定电流";
		bL.strInitValue = cells[0].i.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + ":电压";
		bL.strType = "V";
		bL.strNote = "额定电压";
		bL.strInitValue = cells[0].u.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + ":功率";
		bL.strType = "W";
		bL.strNote = "灯泡的功率";
		bL.strInitValue = Mathf.Abs(cells[0].i * cells[0].u).ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
	}

	protected virtual void FixedUpdate()
	{
		// index moves before the write, so it always points at the newest sample, wrapping from
		// 999 back to 0.
		index++;
		if (index == 1000)
		{
			index = 0;
		}
		fUs[index] = Mathf.Abs(cells[0].u);
		fIs[index] = Mathf.Abs(cells[0].i);
		fPowers[index] = cells[0].i * cells[0].u;
		fPowerTimes[index] = Time.fixedTime;
		// After an overload only sampling continues; the resistance stays as it was until XiuFu
		// runs.
		if (isSetToBurnOut)
		{
			return;
		}
		float lastResistance = resistance;
		float powerSum = 0f;
		float now = fPowerTimes[index];
		int powerCount = 0;
		int pos = index;
		// Walks back from the newest sample, wrapping from -1 to 999. It stops at an empty slot or
		// one more than 0.1 s older; with a 0.02 s step that gathers about six samples. The
		// 1001-step bound caps the walk when every slot is recent.
		for (int i = 0; i <= 1000; i++)
		{
			if (pos == -1)
			{
				pos = 999;
			}
			if (fPowerTimes[pos] == 0f || now - fPowerTimes[pos] > 0.1f)
			{
				break;
			}
			powerSum += fPowers[pos];
			powerCount++;
			pos--;
		}
		float averagePower = powerSum / powerCount;
		// Overload means average power above twice the rating, e.g. above 1.5 W for a 0.75 W lamp.
		// The shared hasObjBurnout flag lets no further object burn out while it is set. Removing
		// the cell takes the lamp out of the circuit.
		if (averagePower > rated_power * 2f && !ElectricsCommon.hasObjBurnout)
		{
			isSetToBurnOut = true;
			ElectricsCommon.hasObjBurnout = true;
			RunElectrics.Circuit.RemoveCell(cells[0]);
			cells[0].i = 0f;
		}
		else
		{
			float voltageSum = 0f;
			float latest = fPowerTimes[index];
			int voltageCount = 0;
			pos = index;
			for (int j = 0; j <= 1000; j++)
			{
				if (pos == -1)
				{
					pos = 999;
				}
				if (fPowerTimes[pos] == 0f || latest - fPowerTimes[pos] > 0.1f)
				{
					break;
				}
				voltageSum += fUs[pos];
				voltageCount++;
				pos--;
			}
			float averageVoltage = voltageSum / voltageCount;
			// A zero average maps to rated_r rather than the formula's limit of rated_r/5. Example
			// for the 2.5 V lamp at 1.0 V: 1.667 + sqrt(1.0 / 0.05625) ≈ 1.667 + 4.216 ≈ 5.88 Ω.
			if (averageVoltage < 1E-07f)
			{
				resistance = rated_r;
			}
			else
			{
				resistance = rated_r / 5f + averageVoltage / Mathf.Sqrt(averageVoltage * fParameterA);
			}
		}
		// hasChanged is raised only when the value actually moved, so a lamp at steady resistance
		// leaves it untouched.
		if (lastResistance != resistance)
		{
			cells[0].r = resistance;
			cells[0].value = resistance;
			RunElectrics.Circuit.hasChanged = true;
		}
	}

	protected override void AfterCircuitUpdate()
	{
		// Writes the ratings back first, so floatDates and boolDates stay in step with panel
		// edits.
		base.labObj.floatDates[0] = rated_voltage;
		base.labObj.floatDates[1] = rated_power;
		base.labObj.floatDates[2] = over_i;
		base.labObj.boolDates[0] = isShowParam;
		// Burnout happens in two stages. The first pass after isSetToBurnOut sets burnout, turns
		// the light off and shows the message. The next pass hides the intact filament, shows the
		// broken one and greys the glass. The MeshRenderer.enabled check keeps that swap to a
		// single time.
		if (burnout)
		{
			base.labObj.labMenu.iMenuState[1] = 2;
			if (gmeObjDengSi.GetComponent<MeshRenderer>().enabled)
			{
				gmeObjDengSi.GetComponent<MeshRenderer>().enabled = false;
				gmeObjDengSiBreak.SetActive(true);
				gmeObjGlass.GetComponent<MeshRenderer>().material.color = new Color(0.3f, 0.3f, 0.3f, 0.015686f);
				gmeObjGlass.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
			}
		}
		else
		{
			base.labObj.labMenu.iMenuState[1] = 0;
			if (gmeObjDengSiBreak.activeSelf)
			{
				gmeObjDengSi.GetComponent<MeshRenderer>().enabled = true;
				gmeObjDengSiBreak.SetActive(false);
				gmeObjGlass.GetComponent<MeshRenderer>().material.color = new Color(0.788235f, 0.788235f, 0.788235f, 0.015686f);
			}
			if (isSetToBurnOut)
			{
				burnout = true;
				PointLight.enabled = false;
				PointLight.intensity = 0f;
				gmeObjDengSi.GetComponent<MeshRenderer>().material.color = Color.white;
				SetMsgText("灯丝烧毁");
				SetTextColor(Color.yellow);
				SetShowMsg(true);
			}
			else
			{
				SetTextColor(Color.white);
				float powerSum = 0f;
				float now = fPowerTimes[index];
				int powerCount = 0;
				int pos = index;
				// Uses the same 0.1 s window as FixedUpdate, but sums absolute power, so the glow
				// does not depend on current direction.
				for (int i = 0; i <= 1000; i++)
				{
					if (pos == -1)
					{
						pos = 999;
					}
					if (fPowerTimes[pos] == 0f || now - fPowerTimes[pos] > 0.1f)
					{
						break;
					}
					powerSum += Mathf.Abs(fPowers[pos]);
					powerCount++;
					pos--;
				}
				float averagePower = powerSum / powerCount;
				if (averagePower >= minPow)
				{
					PointLight.enabled = true;
					// ratio is the power's position between minPow and maxPow, scaled by 0.75.
					// Intensity is multiplied by 4.5 and capped at 6. The glass emission is the
					// light colour times intensity/12, so at the cap it is half the light colour.
					float ratio = (averagePower - minPow) / (maxPow - minPow) * 0.75f;
					float intensity = minIntensity + ratio * (maxIntensity - minIntensity);
					intensity *= 4.5f;
					if (intensity >= 6f)
					{
						intensity = 6f;
					}
					PointLight.intensity = intensity;
					float red = minColor.r + ratio * (maxColor.r - minColor.r);
					float green = minColor.g + ratio * (maxColor.g - minColor.g);
					float blue = minColor.b + ratio * (maxColor.b - minColor.b);
					Color lightColor = new Color(red, green, blue);
					PointLight.color = lightColor;
					gmeObjDengSi.GetComponent<MeshRenderer>().material.color = Color.red;
					gmeObjDengSi.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", Color.red);
					gmeObjGlass.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(PointLight.color.r * intensity / 12f, PointLight.color.g * intensity / 12f, PointLight.color.b * intensity / 12f));
				}
				else
				{
					PointLight.enabled = false;
					gmeObjDengSi.GetComponent<MeshRenderer>().material.color = Color.white;
					gmeObjDengSi.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", Color.black);
					gmeObjGlass.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
				}
			}
		}
		SetParamText();
		SetShowParam(isShowParam);
		// Updates only the variables whose text before the first ':' equals this lamp's showName.
		// Names without ':' are skipped first, because Substring would be given -1 for them.
		for (int k = 0; k < LabProgram.BLs.Count; k++)
		{
			if (!LabProgram.BLs[k].name.Contains(":"))
			{
				continue;
			}
			if (LabProgram.BLs[k].name.Substring(0, LabProgram.BLs[k].name.IndexOf(":")) != base.labObj.showName)
			{
				continue;
			}
			if (LabProgram.BLs[k].name.EndsWith(":阻值"))
			{
				LabProgram.BLs[k].strValue = resistance.ToString();
			}
			else if (LabProgram.BLs[k].name.EndsWith(":电导"))
			{
				LabProgram.BLs[k].strValue = (1f / resistance).ToString();
			}
			else if (LabProgram.BLs[k].name.EndsWith(":电流"))
			{
				// Current, voltage and power are written as magnitudes here, whereas Start stored
				// the raw cell current and voltage as initial values.
				LabProgram.BLs[k].strValue = Mathf.Abs(cells[0].i).ToString();
			}
			else if (LabProgram.BLs[k].name.EndsWith(":电压"))
			{
				LabProgram.BLs[k].strValue = Mathf.Abs(cells[0].u).ToString();
			}
			else if (LabProgram.BLs[k].name.EndsWith(":功率"))
			{
				LabProgram.BLs[k].strValue = Mathf.Abs(cells[0].u * cells[0].i).ToString();
			}
		}
	}

	/// <summary>
	/// Formats voltage, power and overload current one per line and passes the text to the string
	/// overload.
	/// </summary>
	protected override void SetParamText()
	{
		string text = "额定电压：" + rated_voltage.ToString() + "伏\n";
		text = text + "额定功率：" + rated_power.ToString() + "瓦\n";
		text = text + "过载电流：" + over_i.ToString() + "安\n";
		SetParamText(text);
	}

	/// <summary>
	/// Clears both burnout flags and puts the cell back into the circuit. The next
	/// AfterCircuitUpdate restores the filament meshes and sets menu entry 1 to state 0.
	/// </summary>
	private void XiuFu()
	{
		SetShowMsg(false);
		burnout = false;
		isSetToBurnOut = false;
		RunElectrics.Circuit.AddCell(cells[0]);
	}

	/// <summary>
	/// ApplyPropertyPanel reads these five entries back by position, so any entry added here must
	/// also be read there in the same place.
	/// </summary>
	protected override void SetPropertyPanel()
	{
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 180f);
		Lab3D.isPropertySetsFormHasBLButton = true;
		PropertySet propertySet = new PropertySet();
		propertySet.strName = "设备名";
		propertySet.strEnd = string.Empty;
		propertySet.strType = Lab3D.strPropertyDefaultType_Input_String;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "额定电压";
		propertySet.strEnd = "伏";
		propertySet.strType = Lab3D.strPropertyDefaultType_Float;
		propertySet.strPlaceholder = string.Empty;
		propertySet.fProperty = rated_voltage;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 3.4028234663852886E+38;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "额定功率";
		propertySet.strEnd = "瓦";
		propertySet.strType = Lab3D.strPropertyDefaultType_Float;
		propertySet.strPlaceholder = string.Empty;
		propertySet.fProperty = rated_power;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 3.4028234663852886E+38;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "过载电流";
		propertySet.strEnd = "安";
		propertySet.strType = Lab3D.strPropertyDefaultType_Float;
		propertySet.strPlaceholder = string.Empty;
		propertySet.fProperty = over_i;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 3.4028234663852886E+38;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "显示参数";
		propertySet.strType = Lab3D.strPropertyDefaultType_Boolean;
		propertySet.bProperty = isShowParam;
		Lab3D.propertySets.Add(propertySet);
	}

	/// <summary>
	/// Reads the panel back positionally, then recomputes rated_r, fParameterA and resistance as
	/// Start does. over_i is taken as typed, not derived again from the new ratings.
	/// </summary>
	protected override void ApplyPropertyPanel()
	{
		int num = 0;
		labObj.showName = Lab3D.propertySets[num++].strProperty;
		rated_voltage = Lab3D.propertySets[num++].fProperty;
		rated_power = Lab3D.propertySets[num++].fProperty;
		over_i = Lab3D.propertySets[num++].fProperty;
		isShowParam = Lab3D.propertySets[num++].bProperty;
		rated_r = rated_voltage * rated_voltage / rated_power;
		resistance = rated_r;
		fParameterA = rated_voltage * 25f / (rated_r * rated_r * 16f);
		// The length check covers an empty cells array. hasChanged is set either way, so the
		// circuit sees the new ratings.
		if (cells.Length > 0)
		{
			if (Mathf.Abs(cells[0].u) < 1E-07f)
			{
				resistance = rated_r;
			}
			else
			{
				resistance = rated_r / 5f + Mathf.Abs(cells[0].u) / Mathf.Sqrt(Mathf.Abs(cells[0].u) * fParameterA);
			}
			cells[0].r = resistance;
			cells[0].value = resistance;
		}
		RunElectrics.Circuit.hasChanged = true;
		SetParamText();
		SetShowParam(isShowParam);
	}
}
