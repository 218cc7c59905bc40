/*
 * Models a meter as two resistive cells in series on a three-node circuit, swings a needle
 * according to the current through the first cell, and exposes its resistances and readings as
 * named program variables and property-panel rows. InitCircuit builds the nodes, cells and menu
 * and appends the parameters to labObj.floatDates and boolDates. Start reads those slots back by
 * index, pushes the values into the cells and registers nine entries in LabProgram.BLs. After each
 * circuit update, AfterCircuitUpdate writes the fields back to the same slots, steps the needle
 * and refreshes the entries. WriteBLToObj and ApplyPropertyPanel carry edits the other way and
 * flag the circuit as changed.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
using System;

public class _YiBiao_ZhiZhengShi_DianYaBiao_S : ElectricsDevice
{
	/// <summary>
	/// Needle object found in InitCircuit; AfterCircuitUpdate only sets its local z rotation, and
	/// skips that when the lookup left nothing.
	/// </summary>
	GameObject zhi_zhen;
	/// <summary>
	/// After InitCircuit only RangeMax and RangeMin are read from it; the needle is integrated by
	/// hand in angle_current and fSpeed.
	/// </summary>
	DampedVibrationMotion motion = new DampedVibrationMotion();
	/// <summary>
	/// rg is summed with r1 into cells[0]'s resistance; fIMaxg divides the first cell's current
	/// when aiming the needle and is shown multiplied by 1000.
	/// </summary>
	float rg, fIMaxg;
	/// <summary>
	/// r2 is the whole resistance of cells[1]; over_i is stored, shown in the parameter text and
	/// edited on the panel.
	/// </summary>
	float r1, r2, over_i;
	/// <summary>
	/// Only saved to and restored from floatDates slot 5; no panel row edits it.
	/// </summary>
	float offset;
	/// <summary>
	/// Needle angle in degrees and its rate of change; both persist between frames and start at
	/// zero.
	/// </summary>
	float angle_current;
	float angle_stable;
	float fSpeed;

	/// <summary>
	/// The order of the appends here fixes the slots used by Start and AfterCircuitUpdate: floats 0
	/// rg, 1 fIMaxg, 2 r1, 3 r2, 4 over_i, 5 offset; bool 0 isShowParam.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void InitCircuit()
	{
		// If the first child is missing, Find returns null and the chained Find throws, so both
		// levels must exist under this transform.
		zhi_zhen = this.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29384)).Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(666)).gameObject;
		// The clamp in AfterCircuitUpdate reads these limits back through RangeMin and RangeMax.
		motion.SetRange(-52f, 52f);
		motion.ResetTarget(angle_current, angle_stable);

		labObj.floatDates.Add(rg);     //电流表内阻
		labObj.floatDates.Add(fIMaxg); //电流表满偏电流
		labObj.floatDates.Add(r1);
		labObj.floatDates.Add(r2);
		labObj.floatDates.Add(over_i);
		labObj.floatDates.Add(offset);
		labObj.boolDates.Add(isShowParam);//显示参数

		// Node 1 is the junction: cells[0] spans nodes 0 to 1 and cells[1] spans nodes 1 to 2.
		nodes = new CircuitNode[3];    //电路节点
		nodes[0] = new CircuitNode();
		nodes[1] = new CircuitNode();

		nodes[2] = new CircuitNode();

		cells = new CircuitCell[2];    //电路元件
		// rg and r1 are lumped into one resistance, so the voltage across each is later recovered
		// by a proportional split.
		cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0.0f, rg + r1);
		cells[1] = new CircuitCell(nodes[1], nodes[2], CircuitCellType.R, 0.0f, r2);

		RunElectrics.Circuit.AddCell(cells[0]);
		RunElectrics.Circuit.AddCell(cells[1]);

		SetParamText();

		// While Lab3D.isLoading is set, the existing showName is left untouched.
		if (!Lab3D.isLoading)
		{
			int no = 0;
			// Example: with ObjNameNO 5 the first candidate ends in 4; if another object already
			// has that name, no becomes 1 and the candidate ending in 5 is tried.
			labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28638) + (Lab3D.ObjNameNO - 1 + no);
			for (int i = 0; i < Lab3D.labObjs.Count; i++)
			{
				if (Lab3D.labObjs[i] == labObj) continue;
				if (labObj.showName == Lab3D.labObjs[i].showName)
				{
					no++;
					labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28638) + (Lab3D.ObjNameNO - 1 + no);
					// Setting i to -1 makes the loop restart at index 0, so each new candidate is
					// checked against every object again; the loop ends only after a full pass
					// finds no clash.
					i = -1;
				}
			}
		}

		//仪表公共交互设置
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
		// iCount and iMenuState below are sized to these two entries.
		labObj.labMenu.strMenu = new string[2]{
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9942),		//[0]
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10032),		//[1]
		};
		labObj.labMenu.iCount = 2;
		labObj.labMenu.iMenuState = new int[] { 2, 2 };
		labObj.labMenu.isShowing = false;
		labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20434);
	}
	/// <summary>
	/// Indexes cells, so the cells must already exist; reloads fields from the stored slots,
	/// applies them to both cells, then registers entries named showName plus a suffix.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void Start()
	{
		LabProgram.BL BL;

		base.Start();

		rg = labObj.floatDates[0];

		fIMaxg = labObj.floatDates[1];
		r1 = labObj.floatDates[2];
		r2 = labObj.floatDates[3];
		over_i = labObj.floatDates[4];
		offset = labObj.floatDates[5];

		isShowParam = labObj.boolDates[0];

		// r and value are set together on each cell, and every method here keeps them equal.
		cells[0].r = rg + r1;
		cells[0].value = cells[0].r;
		cells[1].r = r2;
		cells[1].value = cells[1].r;

		SetParamText();
		SetShowParam(isShowParam);

		// Three entries have an empty strType (rg, r1, r2) and are the ones WriteBLToObj reads
		// back; the six typed with the string from id 12210 carry readings.
		BL = new LabProgram.BL();
		BL.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28798));
		BL.strType = string.Empty;
		BL.strNote = (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28812));
		BL.strInitValue = rg.ToString();
		BL.strValue = BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL = new LabProgram.BL();
		BL.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28826));
		BL.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
		BL.strNote = (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28840));
		// Initial readings use the cells' i and u as they are, whereas AfterCircuitUpdate later
		// writes them negated.
		BL.strInitValue = cells[0].i.ToString();
		BL.strValue = BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL = new LabProgram.BL();
		BL.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28856));
		BL.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
		BL.strNote = (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28870));
		// rg's share of the first cell's voltage, u·rg/(rg+r1): u 3, rg 100, r1 2900 gives 0.1.
		// With rg and r1 both 0 the float division yields NaN or infinity rather than throwing.
		BL.strInitValue = (cells[0].u * rg / (rg + r1)).ToString();
		BL.strValue = BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL = new LabProgram.BL();
		BL.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28886));
		BL.strType = string.Empty;
		BL.strNote = (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28900));
		BL.strInitValue = r1.ToString();
		BL.strValue = BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL = new LabProgram.BL();
		BL.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28914));
		BL.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
		BL.strNote = (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28928));
		BL.strInitValue = cells[0].i.ToString();
		BL.strValue = BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL = new LabProgram.BL();
		BL.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28944));
		BL.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
		BL.strNote = (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28958));
		// r1's share with the same numbers is 3·2900/3000 = 2.9.
		BL.strInitValue = (cells[0].u * r1 / (rg + r1)).ToString();
		BL.strValue = BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL = new LabProgram.BL();
		BL.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28974));
		BL.strType = string.Empty;
		BL.strNote = (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28988));
		BL.strInitValue = r2.ToString();
		BL.strValue = BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL = new LabProgram.BL();
		BL.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29002));
		BL.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
		BL.strNote = (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29016));
		BL.strInitValue = cells[1].i.ToString();
		BL.strValue = BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL = new LabProgram.BL();
		BL.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29032));
		BL.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210);
		BL.strNote = (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29046));
		BL.strInitValue = cells[1].u.ToString();
		BL.strValue = BL.strInitValue;
		LabProgram.BLs.Add(BL);
	}
	/// <summary>
	/// Only untyped entries are read, and only those whose name, cut before the first occurrence of
	/// the string from id 8840, equals showName, so other devices' variables are skipped.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void WriteBLToObj(string strSubBL)
	{
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			if (LabProgram.BLs[i].strType == (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12210))) continue;
			if (!LabProgram.BLs[i].name.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) continue;
			if (!(LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) == labObj.showName)) continue;

			if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28798)))
			{
				// float.Parse throws FormatException on non-numeric text and follows the current
				// culture; a negative result is clamped to 0 so the cell resistance stays
				// nonnegative.
				rg = float.Parse(LabProgram.BLs[i].strValue);
				if (rg < 0) rg = 0;
				cells[0].r = rg + r1;
				cells[0].value = cells[0].r;
			}
			else if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28886)))
			{
				r1 = float.Parse(LabProgram.BLs[i].strValue);
				if (r1 < 0) r1 = 0;
				cells[0].r = rg + r1;
				cells[0].value = cells[0].r;
			}
			else if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28974)))
			{
				r2 = float.Parse(LabProgram.BLs[i].strValue);
				if (r2 < 0) r2 = 0;
				cells[1].r = r2;
				cells[1].value = cells[1].r;
			}
		}

		// Set after the loop even when nothing matched, so every call flags the circuit as
		// changed.
		RunElectrics.Circuit.hasChanged = true;
	}
	/// <summary>
	/// Mirrors the fields into their storage slots, advances the needle one frame, then refreshes
	/// the text and this device's variable values.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void AfterCircuitUpdate()
	{
		labObj.floatDates[0] = rg;
		labObj.floatDates[1] = fIMaxg;
		labObj.floatDates[2] = r1;
		labObj.floatDates[3] = r2;
		labObj.floatDates[4] = over_i;
		labObj.floatDates[5] = offset;
		labObj.boolDates[0] = isShowParam;//显示参数

		// Example: cells[0].i equal to -fIMaxg gives 22.2 - 66.6 = -44.4; half that current gives
		// -11.1; zero current gives 22.2. A zero fIMaxg parks the target at 22.2 instead of
		// dividing by zero.
		float angle_target = fIMaxg != 0 ? 22.2f - (-cells[0].i) / fIMaxg * 22.2f * 3 : 22.2f;
		float angle_diff = angle_target - angle_current;
		float fForce;

		// All three branches reduce to angle_diff - fSpeed: a pull toward the target with damping
		// equal to the current rate.
		if (fSpeed > 0)
		{
			fForce = angle_diff - Mathf.Abs(fSpeed * 1);
		}
		else if (fSpeed < 0)
		{
			fForce = angle_diff + Mathf.Abs(fSpeed * 1);
		}
		else
		{
			fForce = angle_diff;
		}
		float fLastSpeed = fSpeed;
		// Time is scaled by 13; the rate is stepped first and the angle advances by the average of
		// the old and new rates. Example: at rest at 22.2, target -44.4, deltaTime 0.02 gives
		// force -66.6, rate -17.316, and the angle moves by about -2.251 to 19.949.
		fSpeed += fForce * Time.deltaTime * 13;
		angle_current += (fLastSpeed + fSpeed) * 0.5f * Time.deltaTime * 13;

		// Keeps the needle within the motion's limits.
		if (angle_current > motion.RangeMax)
		{
			angle_current = motion.RangeMax;
		}
		if (angle_current < motion.RangeMin)
		{
			angle_current = motion.RangeMin;
		}

		// Unity's implicit bool is false for a missing or destroyed object.
		if (zhi_zhen)
		{
			var r = zhi_zhen.transform.localRotation;
			zhi_zhen.transform.localRotation = Quaternion.Euler(r.x, r.y, angle_current);
		}
		//电参量
		SetParamText();
		SetShowParam(isShowParam);

		// Uses the same ownership test as WriteBLToObj but no strType check, so the inputs are
		// echoed back after clamping and the readings are refreshed.
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			if (!LabProgram.BLs[i].name.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) continue;
			if (!(LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8840))) == labObj.showName))
				continue;

			if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28798)))
			{
				LabProgram.BLs[i].strValue = rg.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28826)))
			{
				// Here the signs are flipped relative to the cells' i and u, unlike Start's
				// initial values.
				LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28856)))
			{
				// Same proportional split as in Start, applied to the negated voltage.
				LabProgram.BLs[i].strValue = (-cells[0].u * rg / (rg + r1)).ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28886)))
			{
				LabProgram.BLs[i].strValue = r1.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28914)))
			{
				LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28944)))
			{
				LabProgram.BLs[i].strValue = (-cells[0].u * r1 / (rg + r1)).ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28974)))
			{
				LabProgram.BLs[i].strValue = r2.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29002)))
			{
				LabProgram.BLs[i].strValue = (-cells[1].i).ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29032)))
			{
				LabProgram.BLs[i].strValue = (-cells[1].u).ToString();
			}
		}
	}

	/// <summary>
	/// Builds the text from fixed strings plus fIMaxg×1000, rg, r1, r2 and over_i, then hands it to
	/// the base overload; offset is not included.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void SetParamText()
	{
		string s = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29150) + (fIMaxg * 1000).ToString() + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29170);
		s = s + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29416) + rg.ToString() + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20920);
		s = s + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29200) + r1.ToString() + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20920);
		s = s + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29220) + r2.ToString() + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20920);
		s = s + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29260) + over_i.ToString() + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23832);

		SetParamText(s);

	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void XiuFu()
	{
	}

	/// <summary>
	/// Seven rows in a fixed order that ApplyPropertyPanel reads back by position, so adding or
	/// reordering a row must be mirrored there. Each numeric row accepts 0 to float.MaxValue
	/// inclusive, and their init values are 1, 100, 2900, 12000 and 0.002.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void SetPropertyPanel()
	{
		PropertySet propertySet;

		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 230, 230);

		Lab3D.isPropertySetsFormHasBLButton = true;
		Lab3D.isPropertySetsFormHasInitButton = true;

		//第一行
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20696);
		propertySet.strEnd = string.Empty;
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7264);
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);
		//第2行   
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29284);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29302);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
		propertySet.strPlaceholder = string.Empty;
		propertySet.isCanInit = true;
		propertySet.fInitProperty = 1;
		// The panel shows fIMaxg times 1000, so a stored 0.001 appears as the init value 1.
		propertySet.fProperty = fIMaxg * 1000;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		//第3行   
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29440);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20710);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
		propertySet.strPlaceholder = string.Empty;
		propertySet.isCanInit = true;
		propertySet.fInitProperty = 100;
		propertySet.fProperty = rg;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		//第4行   
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29324);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20710);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
		propertySet.strPlaceholder = string.Empty;
		propertySet.isCanInit = true;
		propertySet.fInitProperty = 2900;
		propertySet.fProperty = (r1);
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		//第5行   
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29338);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20710);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
		propertySet.strPlaceholder = string.Empty;
		propertySet.isCanInit = true;
		propertySet.fInitProperty = 12000;
		propertySet.fProperty = r2;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		//第6行   
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29366);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20732);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7280);
		propertySet.strPlaceholder = string.Empty;
		propertySet.isCanInit = true;
		propertySet.fInitProperty = 0.002f;
		propertySet.fProperty = over_i;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		//第7行
		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20754);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7320);
		propertySet.isCanInit = true;
		propertySet.bInitProperty = false;
		propertySet.bProperty = isShowParam;
		Lab3D.propertySets.Add(propertySet);
	}

	/// <summary>
	/// Each i++ consumes one row, in the order SetPropertyPanel added them.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void ApplyPropertyPanel()
	{
		int i = 0;

		labObj.showName = Lab3D.propertySets[i++].strProperty;
		// Dividing by 1000 undoes the panel scaling: an entry of 1 stores 0.001.
		fIMaxg = Lab3D.propertySets[i++].fProperty / 1000;
		rg = Lab3D.propertySets[i++].fProperty;
		r1 = Lab3D.propertySets[i++].fProperty;
		r2 = Lab3D.propertySets[i++].fProperty;
		over_i = Lab3D.propertySets[i++].fProperty;

		isShowParam = Lab3D.propertySets[i++].bProperty;

		// Resistances are recomputed the same way as in Start, then the circuit is flagged so the
		// new values take effect.
		if (cells.Length > 0)
		{
			cells[0].r = rg + r1;
			cells[0].value = cells[0].r;
			cells[1].r = r2;
			cells[1].value = cells[1].r;
		}

		RunElectrics.Circuit.hasChanged = true;

		SetParamText();
		SetShowParam(isShowParam);
	}
}
