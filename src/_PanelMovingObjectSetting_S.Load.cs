/*
 * Fills this settings panel from the most recently selected lab object, fetched by name from Lab3D
 * and cast to LabObjectNewton. The shape code iNewtonType picks which shape sub-panel is shown and
 * which size fields get filled. After that, each stored property is copied into its control, and
 * flags meaning "enabled" are inverted for the "lock" and "unable" toggles. Two time values are
 * mapped onto sliders on a log scale. Last, the variable table is rebuilt from LabProgram.BLs,
 * keeping only the entries tied to this object's shown name.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class _PanelMovingObjectSetting_S : MonoBehaviour
{
	/// <summary>
	/// Everything is read from the object once, when Unity calls Start, so later changes to the
	/// object do not reach the controls through this method.
	/// </summary>
	void Start()
	{
		// Of the four tab panels, only the first is visible when the panel opens.
		gmePanelWLCS.SetActive(true);
		gmePanelXSSZ.SetActive(false);
		gmePanelSZSZ.SetActive(false);
		gmePanelBLLB.SetActive(false);
		// The object must be a LabObjectNewton: the "as" cast gives null otherwise, and the next
		// line dereferences it.
		labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) as LabObjectNewton;
		// Code 100 shows the ball panel, 110 and 120 the cube panel, 130 the triangle panel, and
		// 140 to 144 the arc panel. Any other code leaves the sub-panels, base offset and panel
		// size as they are in the scene.
		if (labObj.iNewtonType == 100)
		{
			// The shared block below the shape panel moves down 0, 50 or 75 units as the shape
			// panel grows. The whole panel is 383.8 high for ball and cube and 405 for triangle
			// and arc.
			gmeBasePs.transform.localPosition = new Vector3(0, 0, 0);
			gmeP_XiaoQiu.SetActive(true);
			gmeP_Cube.SetActive(false);
			gmeP_Triangle.SetActive(false);
			gmeP_Arc.SetActive(false);
			this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(551, 383.8f);
		}
		else if (labObj.iNewtonType == 110 || labObj.iNewtonType == 120)
		{
			gmeBasePs.transform.localPosition = new Vector3(0, -50, 0);
			gmeP_XiaoQiu.SetActive(false);
			gmeP_Cube.SetActive(true);
			gmeP_Triangle.SetActive(false);
			gmeP_Arc.SetActive(false);
			this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(551, 383.8f);
		}
		else if (labObj.iNewtonType == 130)
		{
			gmeBasePs.transform.localPosition = new Vector3(0, -75, 0);
			gmeP_XiaoQiu.SetActive(false);
			gmeP_Cube.SetActive(false);
			gmeP_Triangle.SetActive(true);
			gmeP_Arc.SetActive(false);
			this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(551, 405);
		}
		else if (labObj.iNewtonType == 140 || labObj.iNewtonType == 141 || labObj.iNewtonType == 142 || labObj.iNewtonType == 143 || labObj.iNewtonType == 144)
		{
			gmeBasePs.transform.localPosition = new Vector3(0, -75, 0);
			gmeP_XiaoQiu.SetActive(false);
			gmeP_Cube.SetActive(false);
			gmeP_Triangle.SetActive(false);
			gmeP_Arc.SetActive(true);
			this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(551, 405);
		}
		InputFieldName.text = labObj.showName;
		ToggleEnable.isOn = labObj.isInitEnable;
		ToggleVisible.isOn = labObj.isInitVisible;
		// The lock toggle is on when mouse operation is disabled.
		ToggleLockPosition.isOn = !labObj.isMouseOperateEnable;
		// Numbers go through Lab3D.strNumberRule so all fields share one format.
		InputFieldZhiLiang.text = labObj.dMass0.ToString(Lab3D.strNumberRule);
		if (labObj.iNewtonType == 100)
		{
			InputFieldBanJing.text = labObj.dR0.ToString(Lab3D.strNumberRule);
		}
		else if (labObj.iNewtonType == 110 || labObj.iNewtonType == 120)
		{
			InputFieldLength.text = labObj.dLength0.ToString(Lab3D.strNumberRule);
			InputFieldWidth.text = labObj.dWidth0.ToString(Lab3D.strNumberRule);
			InputFieldHeight.text = labObj.dHeight0.ToString(Lab3D.strNumberRule);
		}
		else if (labObj.iNewtonType == 130)
		{
			// The triangle reuses dLength0 and dWidth0 for its base length and width, and keeps
			// its two angles in separate fields.
			InputFieldLength_DiBian.text = labObj.dLength0.ToString(Lab3D.strNumberRule);
			InputFieldWidth_T.text = labObj.dWidth0.ToString(Lab3D.strNumberRule);
			InputFieldLeftDeg.text = labObj.dLeftDeg0.ToString(Lab3D.strNumberRule);
			InputFieldRightDeg.text = labObj.dRightDeg0.ToString(Lab3D.strNumberRule);
		}
		else if (labObj.iNewtonType == 140 || labObj.iNewtonType == 141 || labObj.iNewtonType == 142 || labObj.iNewtonType == 143 || labObj.iNewtonType == 144)
		{
			// The arc reuses the generic size fields: dLength0 for radius, dWidth0 for width, and
			// dHeight0 for cube width.
			inputFieldArc_R.text = labObj.dLength0.ToString(Lab3D.strNumberRule);
			inputFieldArc_Width.text = labObj.dWidth0.ToString(Lab3D.strNumberRule);
			inputFieldArc_CubeWidth.text = labObj.dHeight0.ToString(Lab3D.strNumberRule);
			// Codes 141 to 144 map to dropdown indices 0 to 3. Code 140 leaves the dropdown at its
			// current value.
			if (labObj.iNewtonType == 141) dropDownArc_Deg.value = 0;
			else if (labObj.iNewtonType == 142) dropDownArc_Deg.value = 1;
			else if (labObj.iNewtonType == 143) dropDownArc_Deg.value = 2;
			else if (labObj.iNewtonType == 144) dropDownArc_Deg.value = 3;
		}
		InputFieldDianLiang.text = labObj.dE0.ToString(Lab3D.strNumberRule);
		InputFieldTXXS.text = labObj.dTXXS0.ToString(Lab3D.strNumberRule);
		InputFieldJFC.text = labObj.dJFC0.ToString(Lab3D.strNumberRule);
		InputFieldDFC.text = labObj.dDFC0.ToString(Lab3D.strNumberRule);
		ToggleIsEnableCollision.isOn = labObj.isEnableCollision;
		ToggleIsModifyCollision.isOn = labObj.isModifyCollision;
		// These toggles mean "disabled", so each shows the inverse of its enable flag, as with the
		// position lock.
		ToggleIsUnableTranslation_X.isOn = !labObj.isEnableTranslation_X;
		ToggleIsUnableTranslation_Y.isOn = !labObj.isEnableTranslation_Y;
		ToggleIsUnableTranslation_Z.isOn = !labObj.isEnableTranslation_Z;
		ToggleIsUnableRotate_X.isOn = !labObj.isEnableRotate_X;
		ToggleIsUnableRotate_Y.isOn = !labObj.isEnableRotate_Y;
		ToggleIsUnableRotate_Z.isOn = !labObj.isEnableRotate_Z;
		// weiyiType[0] selects the panel with x/y/z inputs and weiyiType[1] the panel with the
		// pR0/pFYJ0/pFWJ0 inputs. Any other string leaves both panels and their fields untouched.
		if (labObj.strWeiYiType == Lab3D.weiyiType[0])
		{
			gmePanelChuWeiYiZhiJiaoZuoBiao.SetActive(true);
			gmePanelChuWeiYiJiZuoBiao.SetActive(false);
			InputFieldX.text = labObj.x0.ToString(Lab3D.strNumberRule);
			InputFieldY.text = labObj.y0.ToString(Lab3D.strNumberRule);
			InputFieldZ.text = labObj.z0.ToString(Lab3D.strNumberRule);
		}
		else if (labObj.strWeiYiType == Lab3D.weiyiType[1])
		{
			gmePanelChuWeiYiZhiJiaoZuoBiao.SetActive(false);
			gmePanelChuWeiYiJiZuoBiao.SetActive(true);
			InputFieldWYR.text = labObj.pR0.ToString(Lab3D.strNumberRule);
			InputFieldWYFYJ.text = labObj.pFYJ0.ToString(Lab3D.strNumberRule);
			InputFieldWYFWJ.text = labObj.pFWJ0.ToString(Lab3D.strNumberRule);
		}
		InputFieldZTDegX.text = labObj.rx0.ToString(Lab3D.strNumberRule);
		InputFieldZTDegY.text = labObj.ry0.ToString(Lab3D.strNumberRule);
		InputFieldZTDegZ.text = labObj.rz0.ToString(Lab3D.strNumberRule);
		// The velocity mode is matched against the same weiyiType array as the displacement mode.
		if (labObj.strSuDuType == Lab3D.weiyiType[0])
		{
			gmePanelChuSuDuZhiJiaoZuoBiao.SetActive(true);
			gmePanelChuSuDuJiZuoBiao.SetActive(false);
			InputFieldVx.text = labObj.vx0.ToString(Lab3D.strNumberRule);
			InputFieldVy.text = labObj.vy0.ToString(Lab3D.strNumberRule);
			InputFieldVz.text = labObj.vz0.ToString(Lab3D.strNumberRule);
		}
		else if (labObj.strSuDuType == Lab3D.weiyiType[1])
		{
			gmePanelChuSuDuZhiJiaoZuoBiao.SetActive(false);
			gmePanelChuSuDuJiZuoBiao.SetActive(true);
			InputFieldSDV.text = labObj.vR0.ToString(Lab3D.strNumberRule);
			InputFieldSDFYJ.text = labObj.vFYJ0.ToString(Lab3D.strNumberRule);
			InputFieldSDFWJ.text = labObj.vFWJ0.ToString(Lab3D.strNumberRule);
		}
		InputFieldWX.text = labObj.wx0.ToString(Lab3D.strNumberRule);
		InputFieldWY.text = labObj.wy0.ToString(Lab3D.strNumberRule);
		InputFieldWZ.text = labObj.wz0.ToString(Lab3D.strNumberRule);
		// Only the first entry of dNewtonDatas0 is shown, and it uses default ToString rather than
		// strNumberRule.
		InputFieldNengLiangBuChang.text = labObj.dNewtonDatas0[0].ToString();
		// The colour at open time is saved in oldColObject as well as shown.
		oldColObject = labObj.colObject;
		imageColor.color = labObj.colObject;
		sliderMetallic.value = labObj.fMetallic;
		sliderSmoothness.value = labObj.fSmoothness;
		imageEmissionColor.color = labObj.colEmission;
		sliderEmission.value = labObj.fEmissionLevel;
		if (labObj.iNewtonType >= 140 && labObj.iNewtonType <= 144)
		{
			// Arc shapes drop 11 options starting at index 10. The dropdown needs at least 21
			// options or RemoveRange throws. This step must run before the search below, because
			// the search indices refer to the trimmed list.
			dropdownAlbedo.options.RemoveRange(10, 11);
		}
		// Linear search by option text, where the first match wins. With no match, the dropdown
		// keeps its current value.
		for (int b = 0; b < dropdownAlbedo.options.Count; b++)
		{
			if (dropdownAlbedo.options[b].text == labObj.strAlbedo)
			{
				dropdownAlbedo.value = b;
				break;
			}
		}
		toggleGJEnable.isOn = labObj.isShowTrack;
		imageGJColor.color = labObj.colTrack;
		// The slider holds five times the width, so a width of 0.2 shows as 1.
		SliderGJWidth.value = labObj.fTrackWidth * 5;
		// The slider value is log2(t + 1) / 6. A time of 7 gives 3/6 = 0.5 and a time of 63 gives
		// 6/6 = 1. Times above 1e8 are pinned straight to 1.
		if (labObj.fTrackTime > 100000000) SliderGJTime.value = 1;
		else SliderGJTime.value = Mathf.Log((labObj.fTrackTime + 1), 2) / 6;
		toggleDCX.isOn = labObj.boolDates[0];
		// A vector toggle is on when the object already has a vector of that type, meaning the
		// lookup returns non-null.
		ToggleVectorSD.isOn = labObj.GetVectorNewtonByType(LabTypes.速度) != null;
		ToggleVectorSDX.isOn = labObj.GetVectorNewtonByType(LabTypes.速度X) != null;
		ToggleVectorSDY.isOn = labObj.GetVectorNewtonByType(LabTypes.速度Y) != null;
		ToggleVectorSDZ.isOn = labObj.GetVectorNewtonByType(LabTypes.速度Z) != null;
		ToggleVectorJSD.isOn = labObj.GetVectorNewtonByType(LabTypes.角速度) != null;
		ToggleVectorJSDX.isOn = labObj.GetVectorNewtonByType(LabTypes.角速度X) != null;
		ToggleVectorJSDY.isOn = labObj.GetVectorNewtonByType(LabTypes.角速度Y) != null;
		ToggleVectorJSDZ.isOn = labObj.GetVectorNewtonByType(LabTypes.角速度Z) != null;
		ToggleVectorFHL.isOn = labObj.GetVectorNewtonByType(LabTypes.万有斥力) != null;
		ToggleVectorFZL.isOn = labObj.GetVectorNewtonByType(LabTypes.重力) != null;
		ToggleVectorFZCL.isOn = labObj.GetVectorNewtonByType(LabTypes.浮力) != null;
		ToggleVectorFMCL.isOn = labObj.GetVectorNewtonByType(LabTypes.静磁吸力) != null;
		ToggleVectorFDCL.isOn = labObj.GetVectorNewtonByType(LabTypes.静电吸力) != null;
		ToggleVectorFLLZL.isOn = labObj.GetVectorNewtonByType(LabTypes.流量阻力) != null;
		ToggleVectorFTHTL.isOn = labObj.GetVectorNewtonByType(LabTypes.摩擦冲力) != null;
		ToggleVectorFSZGGL.isOn = labObj.GetVectorNewtonByType(LabTypes.弹簧拉伸弹力) != null;
		ToggleVectorFRWHWL.isOn = labObj.GetVectorNewtonByType(LabTypes.万有引力) != null;
		ToggleVectorFWYYL.isOn = labObj.GetVectorNewtonByType(LabTypes.碰撞冲力) != null;
		InputFieldTextNoteShow_Text.text = labObj.textNoteShow.strText;
		InputFieldTextNoteShow_X.text = labObj.textNoteShow.relatePosition.x.ToString(Lab3D.strNumberRule);
		InputFieldTextNoteShow_Y.text = labObj.textNoteShow.relatePosition.y.ToString(Lab3D.strNumberRule);
		InputFieldTextNoteShow_Z.text = labObj.textNoteShow.relatePosition.z.ToString(Lab3D.strNumberRule);
		InputFieldTextNoteShow_Deg_X.text = labObj.textNoteShow.deg3.x.ToString(Lab3D.strNumberRule);
		InputFieldTextNoteShow_Deg_Y.text = labObj.textNoteShow.deg3.y.ToString(Lab3D.strNumberRule);
		InputFieldTextNoteShow_Deg_Z.text = labObj.textNoteShow.deg3.z.ToString(Lab3D.strNumberRule);
		imageTextNoteShow_Color.color = labObj.textNoteShow.color;
		// Text size is shown as fScale × 15 with one decimal, so a scale of 0.1 shows "1.5".
		InputFieldTextNoteShow_Size.text = (labObj.textNoteShow.fScale * 15).ToString("0.0");
		ToggleSZEnable.isOn = labObj.isFlashEnable;
		// The step time uses default ToString, not strNumberRule.
		InputFieldSZStepTime.text = labObj.dFlashStepTime.ToString();
		SliderSZAlpha.value = labObj.fFlashAlpha;
		// This uses the same log mapping as the track time slider, with the same 1e8 cutoff.
		if (labObj.fFlashStayTime > 100000000) SliderSZStayTime.value = 1;
		else SliderSZStayTime.value = Mathf.Log((labObj.fFlashStayTime + 1), 2) / 6;
		ToggleSZDot.isOn = labObj.isShowFlashDot;
		// These toggles check the flash vector list, which is kept apart from the live vectors
		// read above.
		ToggleSZVectorSD.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.速度) != null;
		ToggleSZVectorSDX.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.速度X) != null;
		ToggleSZVectorSDY.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.速度Y) != null;
		ToggleSZVectorSDZ.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.速度Z) != null;
		ToggleSZVectorJSD.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.角速度) != null;
		ToggleSZVectorJSDX.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.角速度X) != null;
		ToggleSZVectorJSDY.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.角速度Y) != null;
		ToggleSZVectorJSDZ.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.角速度Z) != null;
		ToggleSZVectorFHL.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.万有斥力) != null;
		ToggleSZVectorFZL.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.重力) != null;
		ToggleSZVectorFZCL.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.浮力) != null;
		ToggleSZVectorFMCL.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.静磁吸力) != null;
		ToggleSZVectorFDCL.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.静电吸力) != null;
		ToggleSZVectorFLLZL.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.流量阻力) != null;
		ToggleSZVectorFTHTL.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.摩擦冲力) != null;
		ToggleSZVectorFSZGGL.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.弹簧拉伸弹力) != null;
		ToggleSZVectorFRWHWL.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.万有引力) != null;
		ToggleSZVectorFWYYL.isOn = labObj.GetVectorNewtonFlashByType(LabTypes.碰撞冲力) != null;
		InputFieldTextNoteFlash_Text.text = labObj.textNoteFlash.strText;
		InputFieldTextNoteFlash_X.text = labObj.textNoteFlash.relatePosition.x.ToString(Lab3D.strNumberRule);
		InputFieldTextNoteFlash_Y.text = labObj.textNoteFlash.relatePosition.y.ToString(Lab3D.strNumberRule);
		InputFieldTextNoteFlash_Z.text = labObj.textNoteFlash.relatePosition.z.ToString(Lab3D.strNumberRule);
		InputFieldTextNoteFlash_Deg_X.text = labObj.textNoteFlash.deg3.x.ToString(Lab3D.strNumberRule);
		InputFieldTextNoteFlash_Deg_Y.text = labObj.textNoteFlash.deg3.y.ToString(Lab3D.strNumberRule);
		InputFieldTextNoteFlash_Deg_Z.text = labObj.textNoteFlash.deg3.z.ToString(Lab3D.strNumberRule);
		imageTextNoteFlash_Color.color = labObj.textNoteFlash.color;
		InputFieldTextNoteFlash_Size.text = (labObj.textNoteFlash.fScale * 15).ToString("0.0");
		// DestroyImmediate detaches the child at once, so the next child moves into index h. The
		// h-- makes the loop keep removing index 0 until childCount reaches 0. With Destroy,
		// childCount would not drop within this frame and the loop would never end.
		for (int h = 0; h < gmeTableContent.transform.childCount; h++)
		{
			DestroyImmediate(gmeTableContent.transform.GetChild(h).gameObject);
			h--;
		}
		// row counts the rows added, for sizing the table height. gmeT ends up holding the last
		// row created.
		int row = 0;
		GameObject gmeT = null;
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			// A variable belongs to this object when its name contains ChangeBanjing.strEnd and
			// the text before the first occurrence equals showName. For an object named A, "A" +
			// strEnd + "v" matches, while "AB" + strEnd + "v" does not.
			if (LabProgram.BLs[i].name.Contains(ChangeBanjing.strEnd) == false) continue;
			if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(ChangeBanjing.strEnd)) != labObj.showName) continue;
			// SetParent keeps world position and scale by default, so z is zeroed and scale reset
			// afterwards to sit the row flat at unit size in the table.
			gmeT = Instantiate(Resources.Load("Prefabs/TableRow"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			gmeT.transform.SetParent(gmeTableContent.transform);
			gmeT.transform.localPosition = new Vector3(gmeT.transform.localPosition.x, gmeT.transform.localPosition.y, 0);
			gmeT.transform.localScale = Vector3.one;
			string strSuffix = string.Empty;
			// Displacement values that carry units get "(unit)" appended to the note column.
			if (LabProgram.BLs[i].strType == LabTypes._位移量值_带单位)
			{
				strSuffix = "(unit)";
			}
			Lab3D.GetChildGameObjectByName(gmeT, "Text_Name").GetComponent<Text>().text = LabProgram.BLs[i].name;
			Lab3D.GetChildGameObjectByName(gmeT, "Text_Unit").GetComponent<Text>().text = LabProgram.BLs[i].strNote + strSuffix;
			row++;
		}
		// Only the last row's divider line is faded to half alpha. When no variable matched, gmeT
		// stays null and this step is skipped.
		if (gmeT != null)
		{
			Lab3D.GetChildGameObjectByName(gmeT, "Image_Line").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
		}
		// The content scrolls back to the top, and its height is 25 per row, so 4 rows give 100.
		gmeTableContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		gmeTableContent.GetComponent<RectTransform>().sizeDelta = new Vector2(gmeTableContent.GetComponent<RectTransform>().rect.width, 25 * row);
	}
}
