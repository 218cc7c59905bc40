/*
 * Models a three-phase AC source as three voltage cells that share one resistance and one rated
 * voltage, and displays an animated rotating part. InitCircuit builds the cells, registers them
 * with the shared circuit, stores the parameters in labObj's float and bool lists, and gives the
 * object a unique showName and a menu. Start reads those lists back and publishes eleven
 * LabProgram.BLs entries keyed by showName plus a suffix. While isOn is true, AfterCircuitUpdate
 * drives each cell with a phase-shifted sine and turns gmeObjCiTieTF, then writes values into the
 * matching BLs entries. WriteBLToObj and the two property-panel methods feed edited values back
 * into the fields and cells.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class _DianYuan_SanXiangJiaoLiu_S : ElectricsDevice
{
	/// <summary>
	/// Holds the last Lab3D.fTimeUpdate seen while isOn is true; it is not updated while the source
	/// is off.
	/// </summary>
	private float time;

	/// <summary>
	/// Frequency that sets both the cell sine and the rotation speed, as fHZ·2π radians per time
	/// unit.
	/// </summary>
	private float fHZ;

	/// <summary>
	/// One resistance shared by all three cells; WriteBLToObj clamps negative values to 0.
	/// </summary>
	private float resistance;

	private float ratedVoltage;

	/// <summary>
	/// Gates the per-update waveform and rotation in AfterCircuitUpdate.
	/// </summary>
	private bool isOn;

	private Transform gmeObjCiTieTF;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void InitCircuit()
	{
		// AfterCircuitUpdate uses this transform whenever isOn is true, so the child has to be
		// found here.
		gmeObjCiTieTF = transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22552));
		// The order of these Adds fixes the indices Start and AfterCircuitUpdate use: floats 0
		// resistance, 1 ratedVoltage, 2 fHZ; bools 0 isOn, 1 isShowParam. Reordering them mixes up
		// saved values.
		labObj.floatDates.Add(resistance);
		labObj.floatDates.Add(ratedVoltage);
		labObj.floatDates.Add(fHZ);
		labObj.boolDates.Add(isOn);
		labObj.boolDates.Add(isShowParam);
		// Six nodes give each phase its own pair (0–1, 2–3, 4–5), so the three cells share no node
		// inside this device.
		nodes = new Lab.Electrics.Kernel.CircuitNode[6];
		for (int i = 0; i < 6; i++)
		{
			nodes[i] = new Lab.Electrics.Kernel.CircuitNode();
		}
		cells = new Lab.Electrics.Kernel.CircuitCell[3];
		// Cells start with value 0; Start and ApplyPropertyPanel later set value to −ratedVoltage,
		// and AfterCircuitUpdate replaces it with the sine while on.
		cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.U, resistance, 0f);
		cells[1] = new Lab.Electrics.Kernel.CircuitCell(nodes[2], nodes[3], Lab.Electrics.Kernel.CircuitCellType.U, resistance, 0f);
		cells[2] = new Lab.Electrics.Kernel.CircuitCell(nodes[4], nodes[5], Lab.Electrics.Kernel.CircuitCellType.U, resistance, 0f);
		RunElectrics.Circuit.AddCell(cells);
		SetParamText();
		// While loading, the existing showName is kept; otherwise a fresh numbered name is chosen.
		if (!Lab3D.isLoading)
		{
			int j = 0;
			// Tries prefix + (ObjNameNO−1+j). On any clash with another object, j grows and k = −1
			// restarts the scan from index 0. Example: ObjNameNO = 3 with the name for 2 already
			// taken moves on to 3, then checks every object again.
			labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22566) + (Lab3D.ObjNameNO - 1 + j);
			for (int k = 0; k < Lab3D.labObjs.Count; k++)
			{
				if (Lab3D.labObjs[k] == labObj)
				{
					continue;
				}
				if (labObj.showName == Lab3D.labObjs[k].showName)
				{
					j++;
					labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22566) + (Lab3D.ObjNameNO - 1 + j);
					k = -1;
				}
			}
		}
		labObj.isMenuEnable = true;
		// Menu with two entries, both given state 2, placed at (30, 30).
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9942);
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10032);
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20434);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Start()
	{
		base.Start();
		// Assumes the lists were filled and cells created beforehand; it copies the stored values
		// into the fields and then into all three cells.
		resistance = labObj.floatDates[0];
		ratedVoltage = labObj.floatDates[1];
		fHZ = labObj.floatDates[2];
		isOn = labObj.boolDates[0];
		isShowParam = labObj.boolDates[1];
		cells[0].r = resistance;
		cells[0].value = 0f - ratedVoltage;
		cells[1].r = resistance;
		cells[1].value = 0f - ratedVoltage;
		cells[2].r = resistance;
		cells[2].value = 0f - ratedVoltage;
		SetParamText();
		SetShowParam(isShowParam);
		LabProgram.BL bL;
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20564);
		// The empty strType marks this entry and the next one as writable: WriteBLToObj skips
		// every entry whose strType equals AiVF0Wc6T(12210), so the other nine entries are output
		// only.
		bL.strType = string.Empty;
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22582);
		bL.strInitValue = resistance.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21832);
		bL.strType = string.Empty;
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22600);
		bL.strInitValue = ratedVoltage.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22624);
		bL.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22636);
		// The current, voltage and power entries start from whatever i and u the cells hold at
		// this moment.
		bL.strInitValue = cells[0].i.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22648);
		bL.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22660);
		bL.strInitValue = cells[1].i.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22672);
		bL.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22684);
		bL.strInitValue = cells[2].i.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22696);
		bL.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22708);
		bL.strInitValue = cells[0].u.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22720);
		bL.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22732);
		bL.strInitValue = cells[1].u.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22744);
		bL.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22756);
		bL.strInitValue = cells[2].u.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22768);
		bL.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22780);
		// Power per phase as i²·r. For example, i = 2 and resistance = 5 give 20.
		bL.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22802);
		bL.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22814);
		bL.strInitValue = (cells[1].i * cells[1].i * resistance).ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22836);
		bL.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
		bL.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22848);
		bL.strInitValue = (cells[2].i * cells[2].i * resistance).ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void WriteBLToObj(string strSubBL)
	{
		// An entry is accepted only if it is not output-typed, its name contains the
		// AiVF0Wc6T(8840) separator, and the text before the first separator equals showName. Its
		// suffix then picks the field it sets.
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			if (LabProgram.BLs[i].strType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210))
			{
				continue;
			}
			if (!LabProgram.BLs[i].name.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840)))
			{
				continue;
			}
			if (!(LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) == labObj.showName))
			{
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20564)))
			{
				// float.Parse throws a FormatException on text that is not a number.
				resistance = float.Parse(LabProgram.BLs[i].strValue);
				if (resistance < 0f)
				{
					resistance = 0f;
				}
				cells[0].r = resistance;
				cells[1].r = resistance;
				cells[2].r = resistance;
			}
			else if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21832)))
			{
				// Only the field changes here; the cells pick up the new voltage on the next
				// AfterCircuitUpdate while isOn is true.
				ratedVoltage = float.Parse(LabProgram.BLs[i].strValue);
			}
		}
		// Flags the shared circuit for a re-solve after the new values are applied.
		RunElectrics.Circuit.hasChanged = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void AfterCircuitUpdate()
	{
		// Mirrors the fields into labObj's lists on every update, so the stored state follows
		// edits from any source.
		labObj.floatDates[0] = resistance;
		labObj.floatDates[1] = ratedVoltage;
		labObj.floatDates[2] = fHZ;
		labObj.boolDates[0] = isOn;
		labObj.boolDates[1] = isShowParam;
		if (isOn)
		{
			// The phase comes from the absolute clock, not from summed deltas, so the waveform
			// does not drift with frame timing.
			time = Lab3D.fTimeUpdate;
			Quaternion localRotation = gmeObjCiTieTF.localRotation;
			Vector3 eulerAngles = localRotation.eulerAngles;
			// Angle step per update in radians. Above 0.43633235 rad (25°), the exact angle would
			// alias, so the part instead steps 50° per update. For example, fHZ = 50 and deltaTime
			// = 0.02 give about 6.28, which takes the step path; fHZ = 1 gives about 0.126, which
			// takes the exact path.
			float num = fHZ * 2f * (float)Math.PI * Lab3D.fdeltaTime * 1f;
			if (num > 0.43633235f || num < -0.43633235f)
			{
				num = (num > 0f) ? 50f : -50f;
				gmeObjCiTieTF.localRotation = Quaternion.Euler(eulerAngles.x, gmeObjCiTieTF.localEulerAngles.y + num, eulerAngles.z);
			}
			else
			{
				// 57.29578 converts radians to degrees, so the y angle is 360·fHZ·time degrees.
				gmeObjCiTieTF.localRotation = Quaternion.Euler(eulerAngles.x, fHZ * 2f * (float)Math.PI * time * 1f * 57.29578f, eulerAngles.z);
			}
			// The amplitude is √2·ratedVoltage, so 220 gives a peak of about 311.1. The negative
			// sign matches the −ratedVoltage convention used in Start.
			cells[0].value = (0f - ratedVoltage) * Mathf.Sqrt(2f) * Mathf.Sin(fHZ * 2f * (float)Math.PI * time);
			// The other two branches use the same sine, with the angle shifted by 2π/3 and 4π/3.
			cells[1].value = (0f - ratedVoltage) * Mathf.Sqrt(2f) * Mathf.Sin(fHZ * 2f * (float)Math.PI * time + (float)Math.PI * 2f / 3f);
			// With fHZ = 0 the sines are fixed: cell 0 gets 0, cell 1 gets about
			// −1.2247·ratedVoltage and cell 2 about +1.2247·ratedVoltage.
			cells[2].value = (0f - ratedVoltage) * Mathf.Sqrt(2f) * Mathf.Sin(fHZ * 2f * (float)Math.PI * time + (float)Math.PI * 4f / 3f);
			ElectricsCommon.hasChanged = true;
		}
		// Runs whether or not the source is on, so the label and BLs entries stay current.
		SetParamText();
		SetShowParam(isShowParam);
		// Uses the same showName prefix test as WriteBLToObj but no strType test, so input and
		// output entries are both rewritten. The first suffix that matches wins, because each
		// branch ends in continue.
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			if (!LabProgram.BLs[i].name.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840)))
			{
				continue;
			}
			if (!(LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) == labObj.showName))
			{
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20564)))
			{
				LabProgram.BLs[i].strValue = resistance.ToString();
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21832)))
			{
				LabProgram.BLs[i].strValue = ratedVoltage.ToString();
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22624)))
			{
				LabProgram.BLs[i].strValue = cells[0].i.ToString();
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22648)))
			{
				LabProgram.BLs[i].strValue = cells[1].i.ToString();
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22672)))
			{
				LabProgram.BLs[i].strValue = cells[2].i.ToString();
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22696)))
			{
				// Voltage readouts negate u to undo the negative cell value convention.
				LabProgram.BLs[i].strValue = (0f - cells[0].u).ToString();
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22720)))
			{
				LabProgram.BLs[i].strValue = (0f - cells[1].u).ToString();
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22744)))
			{
				LabProgram.BLs[i].strValue = (0f - cells[2].u).ToString();
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22768)))
			{
				LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22802)))
			{
				LabProgram.BLs[i].strValue = (cells[1].i * cells[1].i * resistance).ToString();
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22836)))
			{
				LabProgram.BLs[i].strValue = (cells[2].i * cells[2].i * resistance).ToString();
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void SetParamText()
	{
		// Builds the label from ratedVoltage, resistance and fHZ, each between its lookup strings,
		// and passes it to the base overload.
		string text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22870) + ratedVoltage + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16472);
		text = text + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22890) + resistance + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20920);
		text = text + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22908) + fHZ + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22922);
		SetParamText(text);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void XiuFu()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void SetPropertyPanel()
	{
		// Clears the shared list. The order of the six Adds below must match the positional reads
		// in ApplyPropertyPanel.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 205f);
		Lab3D.isPropertySetsFormHasBLButton = true;
		PropertySet propertySet = new PropertySet();
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7264);
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20696);
		propertySet.strProperty = labObj.showName;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = string.Empty;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22870);
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22398);
		propertySet.isStrCannotEmpty = true;
		propertySet.fProperty = ratedVoltage;
		propertySet.isdMinMax = true;
		propertySet.isdminInclude = true;
		propertySet.dmin = 0.0;
		propertySet.isdmaxInclude = true;
		// This is float.MaxValue as a double, so the only real limit is non-negative.
		propertySet.dmax = 3.4028234663852886E+38;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22932);
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20710);
		propertySet.isStrCannotEmpty = true;
		propertySet.fProperty = resistance;
		propertySet.isdMinMax = true;
		propertySet.isdminInclude = true;
		propertySet.dmin = 0.0;
		propertySet.isdmaxInclude = true;
		propertySet.dmax = 3.4028234663852886E+38;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22946);
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22956);
		propertySet.isStrCannotEmpty = true;
		propertySet.fProperty = fHZ;
		propertySet.isdMinMax = true;
		propertySet.isdminInclude = true;
		propertySet.dmin = 0.0;
		propertySet.isdmaxInclude = true;
		propertySet.dmax = 3.4028234663852886E+38;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7332);
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22964);
		propertySet.strPlaceholder = string.Empty;
		propertySet.strEnd = string.Empty;
		propertySet.dropdownLists.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22978));
		propertySet.dropdownLists.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22984));
		// Shows the first dropdown entry when on and the second when off; ApplyPropertyPanel maps
		// only the first entry back to true.
		if (isOn)
		{
			propertySet.strProperty = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22978);
		}
		else
		{
			propertySet.strProperty = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22984);
		}
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7320);
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20754);
		propertySet.bProperty = isShowParam;
		Lab3D.propertySets.Add(propertySet);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void ApplyPropertyPanel()
	{
		// Reads the six sets in the order SetPropertyPanel added them: name, voltage, resistance,
		// frequency, on/off, show-param.
		int num = 0;
		labObj.showName = Lab3D.propertySets[num++].strProperty;
		ratedVoltage = Lab3D.propertySets[num++].fProperty;
		resistance = Lab3D.propertySets[num++].fProperty;
		fHZ = Lab3D.propertySets[num++].fProperty;
		string strProperty = Lab3D.propertySets[num++].strProperty;
		if (strProperty == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22978))
		{
			isOn = true;
		}
		else
		{
			isOn = false;
		}
		isShowParam = Lab3D.propertySets[num++].bProperty;
		// Resets each cell to the constant −ratedVoltage. If isOn is true, the next
		// AfterCircuitUpdate replaces it with the sine.
		cells[0].r = resistance;
		cells[0].value = 0f - ratedVoltage;
		cells[1].r = resistance;
		cells[1].value = 0f - ratedVoltage;
		cells[2].r = resistance;
		cells[2].value = 0f - ratedVoltage;
		RunElectrics.Circuit.hasChanged = true;
		SetParamText();
		SetShowParam(isShowParam);
	}
}
