/*
 * Provides the settings panel for a 2D button lab object. Start resolves the object named by
 * Lab3D.lastSelectedGmeObjName and copies its text, size, colours, font and text link into the
 * panel's controls. OnApply checks the inputs and writes them back, flagging the object as
 * changed. OnOkClick closes the panel only if that apply succeeded. The program buttons copy one
 * of the object's click, down or up script lists into the shared LabProgram.strCXs_tmp, then open
 * a program editor panel labelled with the object's name and event type.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Panel2DButtonObjectSetting_S : MonoBehaviour
{
	/// <summary>
	/// Resolved once in Start. It is null when the selected object is not a LabObject2DButton, and
	/// then Start leaves every control as it was.
	/// </summary>
	LabObject2DButton labObj;
	/// <summary>
	/// OnApply uses its localScale to convert position offsets into canvas units.
	/// </summary>
	GameObject gmeCanvasMain;

	public Text textTitle;
	public InputField inputFieldText;

	public InputField inputFieldWidth;
	public InputField inputFieldHeight;

	public Image imageButtonColor;
	public Image imageButtonHighLightColor;
	public Image imageButtonDownColor;

	public Image imageTextColor;
	public Image imageBGColor;
	public Dropdown dropDownFontName;
	public Dropdown dropDownFontStyle;
	public InputField inputFieldFontSize;
	public Dropdown dropDownRelativeType;
	public Toggle toggleIsTextPositionLock;

	/// <summary>
	/// Set false on entry to OnApply and true only after every check passes and all values are
	/// written back.
	/// </summary>
	bool isApplyOK;

	void Start()
	{
		gmeCanvasMain = GameObject.Find("CanvasMain");
		if (gmeCanvasMain == null)
			Debug.LogError("gmeCanvasMain can not found !");

		labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) as LabObject2DButton;
		if (labObj != null)
		{
			labObj.gmeObj.GetComponent<Outline>().enabled = false;

			textTitle.text = labObj.showName;
			inputFieldText.text = labObj.textString;

			inputFieldWidth.text = labObj.fWidth.ToString();
			inputFieldHeight.text = labObj.fHeight.ToString();

			imageButtonColor.color = labObj.colNormal;
			imageButtonHighLightColor.color = labObj.colHighlight;
			imageButtonDownColor.color = labObj.colPressed;

			imageTextColor.color = labObj.textColor;
			imageBGColor.color = labObj.textBGColor;

			// Matches by option text. If no option matches, the dropdown keeps its current value.
			// The style dropdown below works the same way.
			for (int i2 = 0; i2 < dropDownFontName.options.Count; i2++)
			{
				if (dropDownFontName.options[i2].text == labObj.textFont)
				{
					dropDownFontName.value = i2;
					break;
				}
			}
			for (int i2 = 0; i2 < dropDownFontStyle.options.Count; i2++)
			{
				if (dropDownFontStyle.options[i2].text == labObj.textFontStyle)
				{
					dropDownFontStyle.value = i2;
					break;
				}
			}

			// The "0" format rounds to a whole number, so a size of 12.6 shows as "13".
			inputFieldFontSize.text = labObj.textSize.ToString("0");

			// Rebuilt each time the panel opens. Index 0 is the fixed first entry, which OnApply
			// compares against, followed by every other lab object's showName with this object
			// skipped.
			Dropdown.OptionData optReltive;
			dropDownRelativeType.options.Clear();
			optReltive = new Dropdown.OptionData();
			optReltive.text = "相对于-无";
			dropDownRelativeType.options.Add(optReltive);
			for (int i2 = 0; i2 < Lab3D.labObjs.Count; i2++)
			{
				if (Lab3D.labObjs[i2] == labObj)
					continue;
				optReltive = new Dropdown.OptionData();
				optReltive.text = Lab3D.labObjs[i2].showName;
				dropDownRelativeType.options.Add(optReltive);
			}

			// Defaults to the first entry. If a link exists, the first option whose text equals
			// the linked object's showName is selected instead.
			dropDownRelativeType.value = 0;
			if (labObj.labObjTextLink != null)
			{
				for (int i2 = 0; i2 < dropDownRelativeType.options.Count; i2++)
				{
					if (dropDownRelativeType.options[i2].text == labObj.labObjTextLink.showName)
					{
						dropDownRelativeType.value = i2;
						break;
					}
				}
			}
			toggleIsTextPositionLock.isOn=labObj.isTextPositionLock;
		}
	}

	void Update()
	{

	}
	public void OnImageButtonColorClick()
	{
		// OnApply reads this image's colour, so the colour stored is whatever is on the image at
		// apply time. The other colour handlers follow the same pattern.
		GameObject.Find(CameraMain_S.PartCameraMain).GetComponent<CameraMain_S>().ShowColorBox(imageButtonColor.gameObject, imageButtonColor.color);
	}
	public void OnImageButtonHighLightClick()
	{
		GameObject.Find(CameraMain_S.PartCameraMain).GetComponent<CameraMain_S>().ShowColorBox(imageButtonHighLightColor.gameObject, imageButtonHighLightColor.color);
	}
	public void OnImageButtonDownClick()
	{
		GameObject.Find(CameraMain_S.PartCameraMain).GetComponent<CameraMain_S>().ShowColorBox(imageButtonDownColor.gameObject, imageButtonDownColor.color);
	}
	public void OnImageTextColorClick()
	{
		GameObject.Find(CameraMain_S.PartCameraMain).GetComponent<CameraMain_S>().ShowColorBox(imageTextColor.gameObject, imageTextColor.color);
	}
	public void OnImageTextGBColorClick()
	{
		GameObject.Find(CameraMain_S.PartCameraMain).GetComponent<CameraMain_S>().ShowColorBox(imageBGColor.gameObject, imageBGColor.color);
	}
	public void OnOkClick()
	{
		// OnApply sets isApplyOK, so the panel is destroyed only when validation passed.
		OnApply();
		if (isApplyOK)
			Destroy(gameObject);
	}
	public void OnApply()
	{
		float val;
		isApplyOK = false;
		// The checks run in order. The first failure shows a message tied to the offending field
		// and returns before labObj is touched.
		if (inputFieldText.text == string.Empty)
		{
			Lab3D.ShowMessageBox(Lab3D.strErrorMsgTitleEN, "Text not Empty !", 0, inputFieldText);
			return;
		}
		if (float.TryParse(inputFieldWidth.text, out val) == false)
		{
			Lab3D.ShowMessageBox(Lab3D.strErrorMsgTitleEN, "Width >= 10 !", 0, inputFieldWidth);
			return;
		}
		// Inclusive range of 10 to 500. For example, 9.5 and 501 are rejected, while 10 and 500
		// pass.
		if (val < 10 || val > 500)
		{
			Lab3D.ShowMessageBox(Lab3D.strErrorMsgTitleEN, "Width >= 10 !", 0, inputFieldWidth);
			return;
		}
		if (float.TryParse(inputFieldHeight.text, out val) == false)
		{
			Lab3D.ShowMessageBox(Lab3D.strErrorMsgTitleEN, "Height >= 10 !", 0, inputFieldHeight);
			return;
		}
		if (val < 10 || val > 500)
		{
			Lab3D.ShowMessageBox(Lab3D.strErrorMsgTitleEN, "Height >= 10 !", 0, inputFieldHeight);
			return;
		}
		if (float.TryParse(inputFieldFontSize.text, out val) == false )
		{
			Lab3D.ShowMessageBox(Lab3D.strErrorMsgTitleEN, "Font Size Please input Number !", 0, inputFieldFontSize);
			return;
		}
		// Font size must lie between 5 and 100 inclusive.
		if (val <5 || val > 100)
		{
			Lab3D.ShowMessageBox(Lab3D.strErrorMsgTitleEN, "Font Size Please >= 5! !", 0, inputFieldFontSize);
			return;
		}

		labObj.textString = inputFieldText.text;
		// Parse cannot throw here, because TryParse already succeeded on the same text.
		labObj.fWidth = float.Parse(inputFieldWidth.text);
		labObj.fHeight = float.Parse(inputFieldHeight.text);

		labObj.colNormal = imageButtonColor.color;
		labObj.colHighlight = imageButtonHighLightColor.color;
		labObj.colPressed = imageButtonDownColor.color;
		labObj.textColor = imageTextColor.color;
		labObj.textBGColor = imageBGColor.color;
		labObj.textFont = dropDownFontName.options[dropDownFontName.value].text;
		labObj.textFontStyle = dropDownFontStyle.options[dropDownFontStyle.value].text;
		labObj.textSize = float.Parse(inputFieldFontSize.text);

		labObj.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;
		if (labObj.strTextLinkOtherObjectShowName != "相对于-无")
		{
			// Looks up the target by show name. If none is found, the link becomes null and
			// textPosition is left unchanged.
			labObj.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj.strTextLinkOtherObjectShowName);
			if (labObj.labObjTextLink != null)
			{
				string strLinkName = labObj.labObjTextLink.gmeObj.name;
				// For these object types, the world-space offset is divided per axis by the canvas
				// scale. For example, link x 300, self x 100 and scale 0.5 give an x of 400.
				if (strLinkName.StartsWith("LabObjectTable") || strLinkName.StartsWith("LabObjectCurve") || strLinkName.StartsWith("LabObjectTypePlaceholder1") || strLinkName.StartsWith("LabObjectTypePlaceholder2"))
				{
					Vector3 linkPos = labObj.labObjTextLink.gmeObj.transform.position;
					Vector3 selfPos = labObj.gmeObj.transform.position;
					Vector3 canvasScale = gmeCanvasMain.transform.localScale;
					labObj.textPosition = new Vector2((linkPos.x - selfPos.x) / canvasScale.x, (linkPos.y - selfPos.y) / canvasScale.y);
				}
				else
				{
					// For other types, the linked object's world position is first projected to a
					// screen point through Camera.main. The offset is then divided by the canvas x
					// scale on both axes.
					Vector2 screenPosition = Camera.main.WorldToScreenPoint(labObj.labObjTextLink.gmeObj.transform.position);
					labObj.textPosition = (screenPosition - (Vector2)labObj.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
				}
			}
		}
		else
		{
			// With no link, textPosition holds the object's own position.
			labObj.textPosition = (Vector2)labObj.gmeObj.transform.position;
			labObj.labObjTextLink = null;
		}

		labObj.isTextPositionLock = toggleIsTextPositionLock.isOn;

		// Set only after every field above has been written.
		labObj.isChanged = true;
		isApplyOK = true;
	}

	/// <summary>
	/// The editor works on LabProgram.strCXs_tmp, which this method refills from the click list.
	/// strCXs_Click itself is not changed here.
	/// </summary>
	public void OnButtonProgramClick()
	{
		GameObject gmeCanvas = GameObject.Find("CanvasMain");

		LabProgram.strCXs_tmp.Clear();
		for (int i1 = 0; i1 < labObj.strCXs_Click.Count; i1++)
			LabProgram.strCXs_tmp.Add(labObj.strCXs_Click[i1]);

		GameObject gmePanel = GameObject.Instantiate(Resources.Load("PanelProgramEditor"), Vector3.zero, Quaternion.identity) as GameObject;
		gmePanel.transform.SetParent(gmeCanvas.transform);
		// Uniform scale PanelFormScaleBase / PanelFormScale. For example, a base of 1 and a form
		// scale of 2 give 0.5.
		gmePanel.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
		RectTransform rt1 = gmePanel.GetComponent<RectTransform>();
		Rect rect_gmePriview = gmeCanvas.GetComponent<RectTransform>().rect;
		// Shifts the panel left by half the canvas width.
		rt1.anchoredPosition = new Vector2(-rect_gmePriview.width / 2, 0);

		gmePanel.GetComponent<_PanelProgramEditor_S>().textTitle.text = "对象-" + labObj.showName + "-鼠标单击时执行程序";
		// The object name and the "Click" type tell the editor which object and which event list
		// the program belongs to.
		gmePanel.GetComponent<_PanelProgramEditor_S>().strCXObjectName = labObj.name;
		gmePanel.GetComponent<_PanelProgramEditor_S>().strCXType = "Click";

		// In 3D or VR mode the z position is reset to 0 so the panel sits in the canvas plane.
		if (CameraMain_S.Is3D || CameraMain_S.IsVR)
		{
			gmePanel.transform.localPosition = new Vector3(gmePanel.transform.localPosition.x, gmePanel.transform.localPosition.y, 0.0f);
		}
	}
	/// <summary>
	/// Same steps as OnButtonProgramClick, using strCXs_Down and the "Down" type.
	/// </summary>
	public void OnButtonProgramDown()
	{
		GameObject gmeCanvas = GameObject.Find("CanvasMain");

		LabProgram.strCXs_tmp.Clear();
		for (int i1 = 0; i1 < labObj.strCXs_Down.Count; i1++)
			LabProgram.strCXs_tmp.Add(labObj.strCXs_Down[i1]);

		GameObject gmePanel = GameObject.Instantiate(Resources.Load("PanelProgramEditor"), Vector3.zero, Quaternion.identity) as GameObject;
		gmePanel.transform.SetParent(gmeCanvas.transform);
		gmePanel.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
		RectTransform rt1 = gmePanel.GetComponent<RectTransform>();
		Rect rect_gmePriview = gmeCanvas.GetComponent<RectTransform>().rect;
		rt1.anchoredPosition = new Vector2(-rect_gmePriview.width / 2, 0);

		gmePanel.GetComponent<_PanelProgramEditor_S>().textTitle.text = "对象-" + labObj.showName + "-鼠标按下时执行程序";
		gmePanel.GetComponent<_PanelProgramEditor_S>().strCXObjectName = labObj.name;
		gmePanel.GetComponent<_PanelProgramEditor_S>().strCXType = "Down";

		if (CameraMain_S.Is3D || CameraMain_S.IsVR)
		{
			gmePanel.transform.localPosition = new Vector3(gmePanel.transform.localPosition.x, gmePanel.transform.localPosition.y, 0.0f);
		}
	}
	/// <summary>
	/// Same steps as OnButtonProgramClick, using strCXs_Up and the "Up" type.
	/// </summary>
	public void OnButtonProgramUp()
	{
		GameObject gmeCanvas = GameObject.Find("CanvasMain");

		LabProgram.strCXs_tmp.Clear();
		for (int i1 = 0; i1 < labObj.strCXs_Up.Count; i1++)
			LabProgram.strCXs_tmp.Add(labObj.strCXs_Up[i1]);

		GameObject gmePanel = GameObject.Instantiate(Resources.Load("PanelProgramEditor"), Vector3.zero, Quaternion.identity) as GameObject;
		gmePanel.transform.SetParent(gmeCanvas.transform);
		gmePanel.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
		RectTransform rt1 = gmePanel.GetComponent<RectTransform>();
		Rect rect_gmePriview = gmeCanvas.GetComponent<RectTransform>().rect;
		rt1.anchoredPosition = new Vector2(-rect_gmePriview.width / 2, 0);

		gmePanel.GetComponent<_PanelProgramEditor_S>().textTitle.text = "对象-" + labObj.showName + "-鼠标弹起时执行程序";
		gmePanel.GetComponent<_PanelProgramEditor_S>().strCXObjectName = labObj.name;
		gmePanel.GetComponent<_PanelProgramEditor_S>().strCXType = "Up";

		if (CameraMain_S.Is3D == true || CameraMain_S.IsVR == true)
		{
			gmePanel.transform.localPosition = new Vector3(gmePanel.transform.localPosition.x, gmePanel.transform.localPosition.y, 0.0f);
		}
	}
}
