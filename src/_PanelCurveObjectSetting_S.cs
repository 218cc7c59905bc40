/*
 * Edits a LabObjectCurve: Start loads the object's settings and its curve list into the panel's
 * widgets and a working list, and builds one row per curve under gmeContent. Clicking a row comes
 * back through SelectGme, which highlights the row and loads that curve into the per-curve editors
 * through SetSelectedIndex. Add, Modify and Delete work on the working curves list and its rows.
 * OnButtonApply copies the fields and the list back to the object and reruns the display panel's
 * Start. OK applies and closes the panel unless the name check refused it, and the colour images
 * open a shared colour picker.
 */
using System.Collections.Generic;
using UnityEngine;

public class _PanelCurveObjectSetting_S : MonoBehaviour {
	public GameObject gmePanelLayer;
	public UnityEngine.UI.InputField inputCurveName;
	public UnityEngine.UI.InputField inputFieldStrX;
	public UnityEngine.UI.InputField inputFieldStrY;
	public UnityEngine.UI.InputField inputFieldScaleX;
	public UnityEngine.UI.InputField inputFieldScaleY;
	public UnityEngine.UI.Image imageBGColor;
	public UnityEngine.UI.Image imageFrontColor;
	public UnityEngine.UI.Toggle toggleIsDrawLine;
	public UnityEngine.UI.Toggle toggleIsDrawSubLine;
	public UnityEngine.UI.Toggle toggleIsAutoRecord;
	public UnityEngine.UI.Slider sliderScale;
	public UnityEngine.UI.InputField inputFieldOneName;
	public UnityEngine.UI.Dropdown dropdownDataSource;
	public UnityEngine.UI.Dropdown dropdownLinkX;
	public UnityEngine.UI.Dropdown dropdownLinkY;
	public UnityEngine.UI.Toggle toggleIsAbsX;
	public UnityEngine.UI.Toggle toggleIsAbsY;
	public UnityEngine.UI.Dropdown dropdownDrawType;
	public UnityEngine.UI.Image imageDrawColor;
	public GameObject gmeContent;
	public UnityEngine.UI.Dropdown dropdownListShow;
	public LabObjectCurve labObjCurve;
	public GameObject gmePanelCurveObject;
	/// <summary>
	/// Working curve list. Rows under gmeContent are kept in the same order, so a row's sibling
	/// index is its index here. Start appends to this list, so any entries it already holds stay in
	/// front. Curve is a reference type, since its fields are assigned through the list indexer, so
	/// entries copied in Start are the same objects labObjCurve holds.
	/// </summary>
	public List<LabObjectCurve.Curve> curves;
	/// <summary>
	/// Position of the selected row and curve. Delete and Modify return early when it is outside
	/// 0..curves.Count-1.
	/// </summary>
	int index;

	/// <summary>
	/// True only while SelectGme is running.
	/// </summary>
	bool isSelectingGme;

	/// <summary>
	/// Set by Add, Delete and Modify.
	/// </summary>
	bool isModified;

	/// <summary>
	/// Set by OnButtonApply when the name check stops it. OnButtonOKClick clears it before applying
	/// and keeps the panel open if it comes back true.
	/// </summary>
	bool isApplyRefused;

	// Use this for initialization
	void Start () {
		// Lab3D.lastSelectedGmeObjName must name a LabObjectCurve when the panel starts. Otherwise
		// the as-cast gives null and the next line throws.
		labObjCurve = Lab3D.FindLabObjectByName (Lab3D.lastSelectedGmeObjName) as LabObjectCurve;
		gmePanelCurveObject = labObjCurve.gmeObj;
		gmePanelLayer.SetActive (true);

		inputCurveName.text = labObjCurve.showName;
		inputFieldStrX.text = labObjCurve.strX;
		inputFieldStrY.text = labObjCurve.strY;
		inputFieldScaleX.text = labObjCurve.fScaleX.ToString ();
		inputFieldScaleY.text = labObjCurve.fScaleY.ToString ();

		imageBGColor.color = labObjCurve.colBG;
		imageFrontColor.color = labObjCurve.colFront;
		toggleIsDrawLine.isOn = labObjCurve.isShowGrid;
		toggleIsDrawSubLine.isOn = labObjCurve.isShowSubGrid;
		toggleIsAutoRecord.isOn = labObjCurve.isAuto;
		sliderScale.value = labObjCurve.fScale;

		// Maps the stored target name to a dropdownListShow index. It is the inverse of the chain
		// in OnButtonApply, so the two must change together. An unknown name leaves the dropdown
		// at its current value.
		if (labObjCurve.strShowWhere == "gmeBL0")
			dropdownListShow.value = 4;
		else if (labObjCurve.strShowWhere == "gmeExp0")
			dropdownListShow.value = 2;
		else if (labObjCurve.strShowWhere == "gmeDisplay0")
			dropdownListShow.value = 3;
		else if (labObjCurve.strShowWhere == "gmeCurve0")
			dropdownListShow.value = 1;
		else if (labObjCurve.strShowWhere == "gmePanelLayer")
			dropdownListShow.value = 0;

		// Copies the curve references into the working list. labObjCurve.curves itself is replaced
		// only in OnButtonApply.
		for (int i = 0; i < labObjCurve.curves.Count; i++) {
			curves.Add (labObjCurve.curves [i]);
		}
		// Clears rows left in the container. Destroy takes effect at the end of the frame, so
		// until then the old children still count in childCount and sit before the new rows.
		for (int i = 0; i < gmeContent.transform.childCount; i++)
			Destroy (gmeContent.transform.GetChild (i).gameObject);

		if (curves.Count > 0) {
			for (int i = 0; i < curves.Count; i++) {
				// Builds one row per curve, named gmeInst plus its index. The row script is given
				// this panel so that a click on the row can call SelectGme.
				GameObject gme = Instantiate (Resources.Load ("InstKW0071"), new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				gme.transform.SetParent (gmeContent.transform);
				gme.transform.localScale = new Vector3 (1, 1, 1);
				gme.name = "gmeInst" + i;
				gme.GetComponent<_PanelCurveObjectSettingLine_S> ().gmePanelCurveObjectSetting = this.gameObject;
				Lab3D.GetChildGameObjectByName (gme, "Text").GetComponent<UnityEngine.UI.Text> ().text = curves [i].strShowName;
				// The first row starts highlighted and its curve fills the per-curve editors.
				// Other rows keep the prefab's colour.
				if (i == 0) {
					index = i;
					gme.GetComponent<UnityEngine.UI.Image> ().color = new Color (249/255.0f, 199/255.0f, 156/255.0f);
					SetSelectedIndex (i);
				}
			}
		} else {
			// With no curves, the link dropdowns are filled as for table data. The first entry is
			// "无", followed by one "table.column" entry for each column of every LabObjectTable,
			// in Lab3D.labObjs order.
			dropdownDataSource.value = 0;
			dropdownLinkX.options.Clear ();
			UnityEngine.UI.Dropdown.OptionData optionData;
			dropdownLinkY.options.Clear ();
			optionData = new UnityEngine.UI.Dropdown.OptionData ();
			optionData.text = "无";
			dropdownLinkX.options.Add (optionData);
			dropdownLinkY.options.Add (optionData);

			for (int j = 0; j < Lab3D.labObjs.Count; j++) {
				if (Lab3D.labObjs [j].strClassName == "LabObjectTable") {
					LabObjectTable labTable = Lab3D.labObjs [j] as LabObjectTable;
					for (int k = 0; k < labTable.columns.Count; k++) {
						optionData = new UnityEngine.UI.Dropdown.OptionData ();
						optionData.text = labTable.showName + "." + labTable.columns [k].strShowName;
						dropdownLinkX.options.Add (optionData);
						dropdownLinkY.options.Add (optionData);
					}
				}
			}
		}
		// Content height is 19.5 units per row, so 4 curves give 78.
		gmeContent.GetComponent<RectTransform> ().sizeDelta = new Vector2 (98, 19.5f*curves.Count);
		gmeContent.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Rebuilds both link dropdowns when the data source changes. It sets the draw type to index 2
	/// ("Step") for table data and to index 1 ("Dot") otherwise, and resets both link selections to
	/// index 0, the "无" entry. For variable data the list is "无", "缺省", then each LabProgram.BLs
	/// name.
	/// </summary>
	public void OnDataSourceTypeChanged () {
		dropdownLinkX.options.Clear ();
		UnityEngine.UI.Dropdown.OptionData optionData;
		dropdownLinkY.options.Clear ();
		optionData = new UnityEngine.UI.Dropdown.OptionData ();
		optionData.text = "无";
		dropdownLinkX.options.Add (optionData);
		dropdownLinkY.options.Add (optionData);
		if (dropdownDataSource.value == 0) {
			dropdownDrawType.value = 2;
			for (int i = 0; i < Lab3D.labObjs.Count; i++) {
				if (Lab3D.labObjs [i].strClassName == "LabObjectTable") {
					LabObjectTable labTable = Lab3D.labObjs [i] as LabObjectTable;
					for (int j = 0; j < labTable.columns.Count; j++) {
						optionData = new UnityEngine.UI.Dropdown.OptionData ();
						optionData.text = labTable.showName + "." + labTable.columns [j].strShowName;
						dropdownLinkX.options.Add (optionData);
						dropdownLinkY.options.Add (optionData);
					}
				}
			}
		} else {
			dropdownDrawType.value = 1;
			optionData = new UnityEngine.UI.Dropdown.OptionData ();
			optionData.text = "缺省";
			dropdownLinkX.options.Add (optionData);
			dropdownLinkY.options.Add (optionData);

			for (int i = 0; i < LabProgram.BLs.Count; i++) {
				optionData = new UnityEngine.UI.Dropdown.OptionData ();
				optionData.text = LabProgram.BLs [i].name;
				dropdownLinkX.options.Add (optionData);
				dropdownLinkY.options.Add (optionData);
			}
		}
		dropdownLinkX.value = 0;
		dropdownLinkY.value = 0;
	}

	/// <summary>
	/// Loads curve i into the per-curve editors. The link dropdowns are rebuilt the same way as in
	/// OnDataSourceTypeChanged. Each dropdown is then pointed at the first option whose text equals
	/// the stored name. An empty stored name, or one no longer present, falls back to index 0.
	/// </summary>
	void SetSelectedIndex (int i) {
		inputFieldOneName.text = curves [i].strShowName;
		if (curves [i].strDataSourceType == "表格数据")
			dropdownDataSource.value = 0;
		else
			dropdownDataSource.value = 1;

		UnityEngine.UI.Dropdown.OptionData optionData;
		dropdownLinkX.options.Clear ();
		dropdownLinkY.options.Clear ();
		optionData = new UnityEngine.UI.Dropdown.OptionData ();
		optionData.text = "无";
		dropdownLinkX.options.Add (optionData);
		dropdownLinkY.options.Add (optionData);

		if (curves [i].strDataSourceType == "表格数据") {
			for (int j = 0; j < Lab3D.labObjs.Count; j++) {
				if (Lab3D.labObjs [j].strClassName == "LabObjectTable") {
					LabObjectTable labTable = Lab3D.labObjs [j] as LabObjectTable;
					for (int k = 0; k < labTable.columns.Count; k++) {
						optionData = new UnityEngine.UI.Dropdown.OptionData ();
						optionData.text = labTable.showName + "." + labTable.columns [k].strShowName;
						dropdownLinkX.options.Add (optionData);
						dropdownLinkY.options.Add (optionData);
					}
				}
			}
		} else {
			optionData = new UnityEngine.UI.Dropdown.OptionData ();
			optionData.text = "缺省";
			dropdownLinkX.options.Add (optionData);
			dropdownLinkY.options.Add (optionData);

			for (int j = 0; j < LabProgram.BLs.Count; j++) {
				optionData = new UnityEngine.UI.Dropdown.OptionData ();
				optionData.text = LabProgram.BLs [j].name;
				dropdownLinkX.options.Add (optionData);
				dropdownLinkY.options.Add (optionData);
			}
		}

		dropdownLinkX.value = 0;
		// For example, a strNameX of "T1.time" matches the option built from column time of table
		// T1. Options use showName + "." + column name, the same text that Add and Modify store.
		for (int j = 0; j < dropdownLinkX.options.Count; j++) {
			if (dropdownLinkX.options [j].text == curves [i].strNameX) {
				dropdownLinkX.value = j;
				break;
			}
		}

		dropdownLinkY.value = 0;
		for (int j = 0; j < dropdownLinkY.options.Count; j++) {
			if (dropdownLinkY.options [j].text == curves [i].strNameY) {
				dropdownLinkY.value = j;
				break;
			}
		}
		toggleIsAbsX.isOn = curves [i].isAbsX;
		toggleIsAbsY.isOn = curves [i].isAbsY;

		// An unrecognised draw type leaves the dropdown unchanged.
		if (curves [i].strDrawType == "Line")
			dropdownDrawType.value = 0;
		else if (curves [i].strDrawType == "Dot")
			dropdownDrawType.value = 1;
		else if (curves [i].strDrawType == "Step")
			dropdownDrawType.value = 2;
		imageDrawColor.color = curves [i].colFront;
	}

	/// <summary>
	/// Called by a row with itself. It walks all rows, giving the match the highlight colour and
	/// loading its curve, and giving every other row plain grey. A gme that is not a child leaves
	/// index unchanged and paints every row grey.
	/// </summary>
	public void SelectGme (GameObject gme) {
		isSelectingGme = true;
		for (int i = 0; i < gmeContent.transform.childCount; i++) {
			if (gmeContent.transform.GetChild (i).gameObject == gme) {
				index = i;
				gme.GetComponent<UnityEngine.UI.Image> ().color = new Color (249/255.0f, 199/255.0f, 156/255.0f);
				SetSelectedIndex (i);
			} else
				gmeContent.transform.GetChild (i).gameObject.GetComponent<UnityEngine.UI.Image> ().color = new Color (238/255.0f, 238/255.0f, 238/255.0f);
		}
		isSelectingGme = false;
	}

	/// <summary>
	/// Builds a new Curve from the per-curve editors and appends both the curve and a new row. It
	/// then selects that row, so index points at the new last entry. Link text "无" is stored as an
	/// empty string, which SetSelectedIndex maps back to index 0.
	/// </summary>
	public void OnButtonAddClick () {
		isModified = true;
		LabObjectCurve.Curve curve = new LabObjectCurve.Curve ();
		curve.strShowName = inputFieldOneName.text;
		if (dropdownDataSource.value == 0)
			curve.strDataSourceType = "表格数据";
		else if (dropdownDataSource.value == 1)
			curve.strDataSourceType = "变量数据";
		if (dropdownLinkX.options [dropdownLinkX.value].text == "无")
			curve.strNameX = "";
		else
			curve.strNameX = dropdownLinkX.options [dropdownLinkX.value].text;
		if (dropdownLinkX.options [dropdownLinkY.value].text == "无")
			curve.strNameY = "";
		else
			curve.strNameY = dropdownLinkX.options [dropdownLinkY.value].text;
		curve.isAbsX = toggleIsAbsX.isOn;
		curve.isAbsY = toggleIsAbsY.isOn;
		if (dropdownDrawType.value == 0)
			curve.strDrawType = "Line";
		else if (dropdownDrawType.value == 1)
			curve.strDrawType = "Dot";
		else if (dropdownDrawType.value == 2)
			curve.strDrawType = "Step";
		// An alpha below 0.01 is raised to 0.01 on the image itself before the colour is copied,
		// so alpha 0 becomes 0.01 in both places.
		Color col = imageDrawColor.color;
		if (col.a < 0.01f)
			imageDrawColor.color = new Color (col.r, col.g, col.b, 0.01f);
		curve.colFront = imageDrawColor.color;
		curves.Add (curve);
		GameObject gme = Instantiate (Resources.Load ("InstKW0071"), new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
		// The name uses the new count, so it can differ from the index-based names given in Start.
		// Rows are found by position, not by name.
		gme.name = "gmeInst" + curves.Count;
		gme.transform.SetParent (gmeContent.transform);
		gme.transform.localScale = new Vector3 (1, 1, 1);
		gme.GetComponent<_PanelCurveObjectSettingLine_S> ().gmePanelCurveObjectSetting = this.gameObject;
		Lab3D.GetChildGameObjectByName (gme, "Text").GetComponent<UnityEngine.UI.Text> ().text = curve.strShowName;
		gmeContent.GetComponent<RectTransform> ().sizeDelta = new Vector2 (100, 19.5f*curves.Count);
		SelectGme (gme);
	}

	/// <summary>
	/// Removes the selected curve and its row together so positions stay matched. It then selects
	/// the entry now at the same position, or the new last one: deleting index 2 of 3 selects index
	/// 1. DestroyImmediate makes the row leave the child list at once, so GetChild(index) below
	/// finds the right row. When the list becomes empty, index is -1 and the editors keep their old
	/// values.
	/// </summary>
	public void OnButtonDeleteClick () {
		if (index < 0 || index >= curves.Count)
			return;
		isModified = true;
		curves.RemoveAt (index);
		GameObject.DestroyImmediate (gmeContent.transform.GetChild (index).gameObject);
		if (index >= curves.Count)
			index = curves.Count - 1;
		if (index >= 0)
			SelectGme (gmeContent.transform.GetChild (index).gameObject);
		gmeContent.GetComponent<RectTransform> ().sizeDelta = new Vector2 (98, 19.5f*curves.Count);
	}

	/// <summary>
	/// Writes the editors back into the selected curve and relabels its row. For curves loaded in
	/// Start, these objects are shared with labObjCurve.curves, so the change shows there before
	/// Apply.
	/// </summary>
	public void OnButtonModifyClick() {
		if (index < 0 || index >= curves.Count)
			return;
		isModified = true;
		curves [index].strShowName = inputFieldOneName.text;
		if (dropdownDataSource.value == 0) {
			curves [index].strDataSourceType = "表格数据";
		} else if (dropdownDataSource.value == 1) {
			curves [index].strDataSourceType = "变量数据";
		}
		if (dropdownLinkX.options [dropdownLinkX.value].text == "无")
			curves [index].strNameX = "";
		else
			curves [index].strNameX = dropdownLinkX.options [dropdownLinkX.value].text;
		if (dropdownLinkX.options [dropdownLinkY.value].text == "无")
			curves [index].strNameY = "";
		else
			curves [index].strNameY = dropdownLinkX.options [dropdownLinkY.value].text;
		curves [index].isAbsX = toggleIsAbsX.isOn;
		curves [index].isAbsY = toggleIsAbsY.isOn;
		if (dropdownDrawType.value == 0)
			curves [index].strDrawType = "Line";
		else if (dropdownDrawType.value == 1)
			curves [index].strDrawType = "Dot";
		else if (dropdownDrawType.value == 2)
			curves [index].strDrawType = "Step";
		Color col = imageDrawColor.color;
		if (col.a < 0.01f)
			imageDrawColor.color = new Color (col.r, col.g, col.b, 0.01f);
		curves [index].colFront = imageDrawColor.color;
		Lab3D.GetChildGameObjectByName (gmeContent.transform.GetChild (index).gameObject, "Text").GetComponent<UnityEngine.UI.Text> ().text = inputFieldOneName.text;
	}

	/// <summary>
	/// A name equal to any other lab object's showName is refused with a message box, and
	/// isApplyRefused is set. The curve object itself is skipped, so keeping its own name passes. A
	/// scale that fails to parse or is not positive keeps its old value and shows a message, while
	/// the other settings are still applied.
	/// </summary>
	public void OnButtonApply () {
        for (int i = 0; i < Lab3D.labObjs.Count; i++) {
            if (Lab3D.labObjs[i] == this.labObjCurve)
                continue;
            if (inputCurveName.text == Lab3D.labObjs[i].showName) {
                Lab3D.ShowMessageBox("错误", "图像曲线名称已经存在", 0, inputCurveName);
                isApplyRefused = true;
                return;
            }
        }
        labObjCurve.showName = inputCurveName.text;
        labObjCurve.strX = inputFieldStrX.text;
		labObjCurve.strY = inputFieldStrY.text;
		float fScaleXNew;
		float fScaleYNew;
		if (!float.TryParse (inputFieldScaleX.text, out fScaleXNew) || fScaleXNew <= 0)
			Lab3D.ShowMessageBox ("错误", "X方向缩放必须是正数", 0, inputFieldScaleX);
		else
			labObjCurve.fScaleX = fScaleXNew;
		if (!float.TryParse (inputFieldScaleY.text, out fScaleYNew) || fScaleYNew <= 0)
			Lab3D.ShowMessageBox ("错误", "Y方向缩放必须是正数", 0, inputFieldScaleY);
		else
			labObjCurve.fScaleY = fScaleYNew;
		Color col = imageBGColor.color;
		if (col.a < 0.01f)
			imageBGColor.color = new Color (col.r, col.g, col.b, 0.01f);
		col = imageFrontColor.color;
		if (col.a < 0.01f)
			imageFrontColor.color = new Color (col.r, col.g, col.b, 0.01f);
		labObjCurve.colBG = imageBGColor.color;
		labObjCurve.colFront = imageFrontColor.color;
		labObjCurve.fScale = sliderScale.value;
		labObjCurve.isShowGrid = toggleIsDrawLine.isOn;
		labObjCurve.isShowSubGrid = toggleIsDrawSubLine.isOn;
		labObjCurve.isAuto = toggleIsAutoRecord.isOn;
		// Index order is panel layer, curve, exp, display, BL, matching the mapping in Start.
		if (dropdownListShow.value == 0)
			labObjCurve.strShowWhere = "gmePanelLayer";
		else if (dropdownListShow.value == 1)
			labObjCurve.strShowWhere = "gmeCurve0";
		else if (dropdownListShow.value == 2)
			labObjCurve.strShowWhere = "gmeExp0";
		else if (dropdownListShow.value == 3)
			labObjCurve.strShowWhere = "gmeDisplay0";
		else if (dropdownListShow.value == 4)
			labObjCurve.strShowWhere = "gmeBL0";
		// Rebuilds the object's list from the working list, then reruns the display panel's Start
		// so it redraws from the new values.
		labObjCurve.curves.Clear ();
		for (int i = 0; i < curves.Count; i++) {
			labObjCurve.curves.Add (curves [i]);
		}
		gmePanelCurveObject.GetComponent<_PanelCurveObject_S> ().Start ();
	}

	/// <summary>
	/// The flag is cleared first because OnButtonApply only ever sets it and never resets it.
	/// </summary>
	public void OnButtonOKClick () {
		isApplyRefused = false;
		OnButtonApply ();
		if (isApplyRefused)
			return;
		Destroy (this.gameObject);
	}

	public void OnButtonCancelClick () {

	}

	/// <summary>
	/// Opens a colour picker under CanvasFormLayer for one image, unless a child whose name starts
	/// with PanelSetColor_ is already open. It clears lastSelectedGmeObjName and passes the image's
	/// colour and the image object as gmeReturn. The scale is PanelFormScaleBase / PanelFormScale,
	/// so 1 / 2 gives 0.5. The picker is placed half the canvas width left of its anchor, and in 3D
	/// or VR its local z is zeroed.
	/// </summary>
	void SetColor (UnityEngine.UI.Image image) {
		GameObject gme = GameObject.Find ("CanvasFormLayer");
		GameObject gmeSetColor = Lab3D.GetChildGameObjectStartsWith (gme, "PanelSetColor_");
		if (gmeSetColor != null)
			return;
		Lab3D.lastSelectedGmeObjName = null;
		gmeSetColor = Instantiate (Resources.Load ("InstPanelSetColor"), Vector3.zero, Quaternion.identity) as GameObject;
		gmeSetColor.transform.SetParent (gme.transform);
		gmeSetColor.transform.localScale = new Vector3 (Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
		RectTransform rt = gmeSetColor.GetComponent<RectTransform> ();
		Rect rect = gme.GetComponent<RectTransform> ().rect;
		rt.anchoredPosition = new Vector2 (-rect.width / 2, 0);
		gmeSetColor.GetComponent<_ColorSetting_S> ().color = image.color;
		gmeSetColor.GetComponent<_ColorSetting_S> ().gmeReturn = image.gameObject;
		if (CameraMain_S.Is3D || CameraMain_S.IsVR)
			gmeSetColor.transform.localPosition = new Vector3 (gmeSetColor.transform.localPosition.x, gmeSetColor.transform.localPosition.y, 0);
	}

	/// <summary>
	/// Each of these three handlers opens the picker for its own colour swatch.
	/// </summary>
	public void OnImageBGColorDown () {
		SetColor (imageBGColor);
	}

	public void OnImageFrontColorDown () {
		SetColor (imageFrontColor);
	}

	public void OnImageDrawColorDown () {
		SetColor (imageDrawColor);
	}
}
