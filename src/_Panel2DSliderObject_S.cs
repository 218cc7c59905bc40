/*
 * Runs an on-screen slider panel that mirrors one program variable, the one named by
 * labObj2DSlider.strBL. Awake fills a LabObject2DSlider record with defaults, a unique show name
 * and a two-entry menu, then registers it in Lab3D.labObjs. Start looks up the camera, the canvas
 * and any text link, then forces a full Refresh. Each LateUpdate refreshes the handle label, then
 * either writes the slider value into the variable while the handle is held or reads the variable
 * into the slider, and finally places the panel relative to its linked object. A touch long press
 * or a mouse release opens the shared pop-up menu through PopMenu.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class _Panel2DSliderObject_S : MonoBehaviour
{
	/// <summary>
	/// Image : Panel2DSliderObject.
	/// </summary>
	public Image image;
	/// <summary>
	/// Turned on by OnMouseDown. Update turns it off again once the panel leaves the down layer or
	/// another object becomes Lab3D's last selected one.
	/// </summary>
	public Outline outLine;

	/// <summary>
	/// GameObject slider.
	/// </summary>
	public GameObject gmeSlider;

	/// <summary>
	/// Slider : Slider.
	/// </summary>
	public Slider slider;

	/// <summary>
	/// Image : slider's background.
	/// </summary>
	public Image imageBackground;

	/// <summary>
	/// Image : slider's fill.
	/// </summary>
	public Image imageFill;

	/// <summary>
	/// Image : slider's handle.
	/// </summary>
	public Image imageHandle;

	/// <summary>
	/// GameObject : panel Text Handle.
	/// </summary>
	public GameObject gmePanelTextHandle;

	/// <summary>
	/// Image : panel Text Handle.
	/// </summary>
	public Image imagePanelTextHandle;

	/// <summary>
	/// Text : panel Text Handle Text.
	/// </summary>
	public Text textHandle;

	/// <summary>
	/// Shadow : Text Handle Shadow.
	/// </summary>
	public Shadow shadowTextHandle;

	/// <summary>
	/// GameObject : Ti Shi  object.
	/// </summary>
	public GameObject gmeTextTiShi;



	/// <summary>
	/// GameObject : The camera main.
	/// </summary>
	public GameObject gmeCameraMain;

	/// <summary>
	/// CameraMain_S.
	/// </summary>
	public CameraMain_S cameraMain_S;

	/// <summary>
	/// GameObject : the main canvas.
	/// </summary>
	private GameObject gmeCanvasMain;

	/// <summary>
	/// GameObject :text_Arial
	/// </summary>
	public GameObject text_Arial;

	/// <summary>
	/// GameObject :text_simhei
	/// </summary>
	public GameObject text_simhei;

	/// <summary>
	/// GameObject :text_simkai
	/// </summary>
	public GameObject text_simkai;

	/// <summary>
	/// Font : font_Arial
	/// </summary>
	private Font font_Arial;

	/// <summary>
	/// Font : font_simhei
	/// </summary>
	private Font font_simhei;

	/// <summary>
	/// Font : font_simkai
	/// </summary>
	private Font font_simkai;

	/// <summary>
	/// Flag (bool) that is the checked slider's handle or not.
	/// </summary>
	private bool isHandleDown = false;

	/// <summary>
	/// The record shared with Lab3D.labObjs. It is created in Awake, so other scripts can read it
	/// only after Awake has run.
	/// </summary>
	public LabObject2DSlider labObj2DSlider;

	/// <summary>
	/// Realtime at which the current long press started counting. It is reset every frame without
	/// exactly one touch and whenever the finger drifts, so only still time counts.
	/// </summary>
	private float fTouchTime;

	/// <summary>
	/// Set once the touch drifts more than 10 pixels from where it began. While set, the long-press
	/// menu is blocked.
	/// </summary>
	private bool isTouchMoved;

	private Vector2 vctTouchPosition;

	/// <summary>
	/// Last seen screen size. It starts at 0, so the first LateUpdate always counts as a resize and
	/// computes the offset.
	/// </summary>
	private float fScreenWidth;

	private float fScreenHeight;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake ()
	{
		labObj2DSlider = new LabObject2DSlider ();
		
		labObj2DSlider.gmeObj = gameObject;
		
		// The three font-sample Text objects are found by name and their fonts cached, so Refresh
		// can switch fonts by name. These objects must exist and be active when Awake runs.
		text_Arial = GameObject.Find (ConstantLab.GME_CANVAS_FONT_ARIAL);
		text_simhei = GameObject.Find (ConstantLab.GME_CANVAS_FONT_SIMHEI);
		text_simkai = GameObject.Find (ConstantLab.GME_CANVAS_FONT_SIMKAI);
		
		font_Arial = text_Arial.GetComponent<Text> ().font;
		font_simhei = text_simhei.GetComponent<Text> ().font;
		font_simkai = text_simkai.GetComponent<Text> ().font;

		// default
		// Name
		gameObject.name = ConstantLab.LAB_OBJECT_2D_SLIDER + Lab3D.ObjNameNO ++;
		
		// The object name got a unique number from Lab3D.ObjNameNO, which was post-incremented.
		// The record takes the same name.
		labObj2DSlider.name = gameObject.name;

		// The show name starts from the number just used (ObjNameNO - 1). If any registered object
		// already has it, the suffix goes up by one and the scan restarts at index 0 (i = -1, then
		// i++). Example: 5 is used, the name ending in 5 is taken, 6 is free, so the name ends in
		// 6.
		int objCount = 0;
		labObj2DSlider.showName = ConstantLab.PANEL_2D_SLIDER_SHOW_NAME + (Lab3D.ObjNameNO - 1 + objCount);
		for (int i = 0; i < Lab3D.labObjs.Count; i++) {
			if (labObj2DSlider == Lab3D.labObjs [i])
				continue;
			if (labObj2DSlider.showName == Lab3D.labObjs [i].showName) {
				objCount++;
				labObj2DSlider.showName = ConstantLab.PANEL_2D_SLIDER_SHOW_NAME + (Lab3D.ObjNameNO - 1 + objCount);
				i = -1;
			}
		}

		// The menu has two entries, the settings dialog at index 0 and delete at index 1, both
		// Normal. strMenu and iMenuState are sized 2 to match iCount.
		labObj2DSlider.isMenuEnable = true;
		labObj2DSlider.labMenu = new LabMenu ();
		labObj2DSlider.labMenu.menuPosition = new Vector3 (30f, 30f, 0f);
		labObj2DSlider.labMenu.iCount = 2;
		labObj2DSlider.labMenu.strMenu = new string[2];
		labObj2DSlider.labMenu.isShowing = false;
		labObj2DSlider.labMenu.strMenu [0] = ConstantLab.MENU_DIALOG;
		labObj2DSlider.labMenu.iMenuState = new int[2];

		labObj2DSlider.isRigidbody = false;
		labObj2DSlider.labMenu.iMenuState [0] = (int)ConstantLab.MenuState.Normal;
		labObj2DSlider.settingDialogName = ConstantLab.PANEL_2D_SLIDER_DIALOG;
		labObj2DSlider.labMenu.strMenu [1] = ConstantLab.MENU_DELETE;
		labObj2DSlider.labMenu.iMenuState [1] = (int)ConstantLab.MenuState.Normal;

		labObj2DSlider.type = ConstantLab.PANEL_2D_SLIDER;
		// The transform at creation is kept as the object's starting pose.
		labObj2DSlider.position0 = transform.position;
		labObj2DSlider.eulerAngles0 = transform.eulerAngles;
		labObj2DSlider.scale0 = transform.localScale;
		
		labObj2DSlider.prefabName = ConstantLab.PANEL_2D_SLIDER_PREFAB;
		
		labObj2DSlider.isCastShadows = true;
		
		// All nine limit types start as None.
		labObj2DSlider.limitPXType = (int)ConstantLab.LimitType.None;
		labObj2DSlider.limitPYType = (int)ConstantLab.LimitType.None;
		labObj2DSlider.limitPZType = (int)ConstantLab.LimitType.None;
		
		labObj2DSlider.limitEXType = (int)ConstantLab.LimitType.None;
		labObj2DSlider.limitEYType = (int)ConstantLab.LimitType.None;
		labObj2DSlider.limitEZType = (int)ConstantLab.LimitType.None;
		
		labObj2DSlider.limitVXType = (int)ConstantLab.LimitType.None;
		labObj2DSlider.limitVYType = (int)ConstantLab.LimitType.None;
		labObj2DSlider.limitVZType = (int)ConstantLab.LimitType.None;

		labObj2DSlider.parentName = string.Empty;

		labObj2DSlider.isSeparateXZ = false;

		labObj2DSlider.isText3D = false;
		labObj2DSlider.textEulerAngles = Vector3.zero;
		
		// Default handle text settings. Refresh applies them while isChanged is set. The shadow
		// color has alpha 0, so the shadow is invisible at first, and the label background is
		// white at alpha 0.125.
		labObj2DSlider.textString = ConstantLab.PANEL_2D_SLIDER_SHOW_NAME;
		labObj2DSlider.textFont = ConstantLab.FONT_SIMHEI;
		labObj2DSlider.textSize = 15;
		labObj2DSlider.textColor = new Color (1f, 1f, 1f, 1f);
		labObj2DSlider.isTextActive = true;
		labObj2DSlider.isTextShadow = true;
		labObj2DSlider.textShadowColor = new Color (0f, 0f, 0f, 0f);
		labObj2DSlider.textFontStyle = ConstantLab.HEITI;
		labObj2DSlider.textBGColor = new Color (1.0f, 1.0f, 1.0f, 0.125f);
		
		labObj2DSlider.iTextLookAtType = (int)ConstantLab.TextLookAtType.None;
		
		// STRING_NULL means no link. Start resolves the linked object only when this value differs
		// from it.
		labObj2DSlider.strTextLinkOtherObjectShowName = ConstantLab.STRING_NULL;
		
		// add to the list that manage all labObjects
		Lab3D.labObjs.Add (labObj2DSlider);
	}

	void Start ()
	{
		// The camera script supplies the pop-up menu in PopMenu. The canvas scale converts offsets
		// between screen pixels and canvas units in ReSetPosition, LateUpdate and Refresh.
		gmeCameraMain = GameObject.Find (ConstantLab.STR_CAMERA_MAIN);
		if (gmeCameraMain == null) {
			Debug.Log ("gmeCameraMain == null");
		}
		cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S> ();

		gmeCanvasMain = GameObject.Find (ConstantLab.GME_CANVAS_MAIN);
		if (gmeCanvasMain == null) {
			Debug.LogError ("gmeCanvasMain == null");
		}

		if (labObj2DSlider.strTextLinkOtherObjectShowName != ConstantLab.STRING_NULL) {
			labObj2DSlider.labObjTextLink = Lab3D.FindLabObjectByShowName (labObj2DSlider.strTextLinkOtherObjectShowName);
		}

		isHandleDown = false;

		// Forces Refresh to apply every visual setting the first time, even when the label text
		// already matches.
		labObj2DSlider.isChanged = true;

		Refresh ();
	}
	
	void Update ()
	{
		// The panel stays selected only while it is both in the down layer and Lab3D's last
		// selected object. Otherwise it is dropped back to the normal panel layer.
		if ((gameObject.layer != LayerMask.NameToLayer (ConstantLab.LAYER_3D_PANEL_DOWN))
		    || (Lab3D.lastSelectedGmeObjName != gameObject.name)) {
			outLine.enabled = false;
			gameObject.layer = LayerMask.NameToLayer (ConstantLab.LAYER_3D_PANEL);
		}

		// No touch or several touches restart the long-press timer and clear the moved flag, so
		// only a single-finger hold can open the menu from here.
		if (Input.touchCount != 1) {
			fTouchTime = Time.realtimeSinceStartup;
			isTouchMoved = false;
			return;
		}

		Touch touch = Input.GetTouch (0);

		if (touch.phase == TouchPhase.Began) {
			vctTouchPosition = Input.GetTouch (0).position;
		} else if (touch.phase == TouchPhase.Ended) {
			// long press without moving pops the menu.
			if ((Time.realtimeSinceStartup - fTouchTime > 0.5f) && !isTouchMoved) {
				// Restarting the timer stops the same hold from opening the menu twice. The menu
				// opens only if this panel was pressed, which put it in the down layer.
				fTouchTime = Time.realtimeSinceStartup;
				if (gameObject.layer == LayerMask.NameToLayer (ConstantLab.LAYER_3D_PANEL_DOWN)) {
					PopMenu ();
				}
			}
		}

		// This runs on every single-touch frame, including the Ended frame after the check above.
		// Drifting more than 10 pixels marks the touch as moved and restarts the timer.
		if (Vector2.Distance (vctTouchPosition, Input.GetTouch (0).position) > 10f) {
			fTouchTime = Time.realtimeSinceStartup;
			isTouchMoved = true;
		}
	}

	/// <summary>
	/// Computes textPosition, the offset LateUpdate uses to place the panel. With no link it is the
	/// panel's own position. A destroyed link is cleared and the offset left as it was. For table,
	/// curve and 2D links, which live in canvas space, the offset is (link − panel) divided by the
	/// canvas scale on each axis. For other objects, the link's world position is first projected
	/// to the screen. Example: link (300,200), panel (100,100), scale 0.5 gives (400,200).
	/// </summary>
	void ReSetPosition ()
	{
		if (labObj2DSlider.labObjTextLink == null) {
			labObj2DSlider.textPosition = (Vector2)(labObj2DSlider.gmeObj.transform.position);
		} else if (labObj2DSlider.labObjTextLink.gmeObj == null) {
			labObj2DSlider.labObjTextLink = null;
		} else if (labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith ("LabObjectTable")
		           || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith ("LabObjectCurve")
		           || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith (ConstantLab.LINK_2D_PANEL)
		           || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith (ConstantLab.LINK_2D_OBJECT)) {
			labObj2DSlider.textPosition = new Vector2 
				((labObj2DSlider.labObjTextLink.gmeObj.transform.position.x - labObj2DSlider.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
				 (labObj2DSlider.labObjTextLink.gmeObj.transform.position.y - labObj2DSlider.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);
		} else {
			// Subtracting gives a Vector3, and assigning it to a Vector2 drops z.
			Vector2 v = Camera.main.WorldToScreenPoint (labObj2DSlider.labObjTextLink.gmeObj.transform.position) - labObj2DSlider.gmeObj.transform.position;
			labObj2DSlider.textPosition = v / gmeCanvasMain.transform.localScale.x;
		}
	}

	public void LateUpdate ()
	{
		// On a resize the scale is reset to 1 and the offset recomputed. isChanged makes the
		// following Refresh rebuild the sizes.
		if ((fScreenWidth != Screen.width) || (fScreenHeight != Screen.height)) {
			labObj2DSlider.isChanged = true;
			fScreenWidth = Screen.width;
			fScreenHeight = Screen.height;
			gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
			ReSetPosition ();
		}

		Refresh ();

		// While the handle is held, the slider drives the variable. Otherwise the variable drives
		// the slider.
		if (isHandleDown) {
			int index = LabProgram.NameToIndex (labObj2DSlider.strBL);
			if (index != -1) {
				// -1 from NameToIndex means no such variable. In that case the gmeTextTiShi hint
				// is shown, upright, instead.
				gmeTextTiShi.gameObject.SetActive (false);
				if (LabProgram.BLs [index].strType != ConstantLab.BL_VALUE_TYPE_STRING) { // 不是 String 类型时，进行处理。
					LabProgram.BLs [index].strValue = slider.value.ToString (Lab3D.strNumberRule);

					// A variable name containing BL_NAME_SEPARATOR belongs to another object: the
					// show name comes before the separator and the parameter after it. Example:
					// "Ball", separator, "mass" sends "mass" to the object shown as Ball.
					// SendMessage is synchronous, so strValue_tmp must be set first for the
					// receiver to read it.
					int iSeparator = LabProgram.BLs [index].name.IndexOf (ConstantLab.BL_NAME_SEPARATOR);
					if (iSeparator != -1) {
						string strShowName = LabProgram.BLs [index].name.Substring (0, iSeparator);
						string strParameter = LabProgram.BLs [index].name.Substring (iSeparator + 1, LabProgram.BLs [index].name.Length - iSeparator - 1);
						LabObject labObj = Lab3D.FindLabObjectByShowName (strShowName);
						if (labObj != null) {
							LabProgram.strValue_tmp = LabProgram.BLs [index].strValue;
							labObj.gmeObj.SendMessage (ConstantLab.MESSAGE_SET_BL_VALUE, strParameter);
						}
					}
				}
			} else {
				gmeTextTiShi.SetActive (true);
				gmeTextTiShi.transform.eulerAngles = new Vector3 (0f, 0f, 0f);
			}
		} else {
			int labNO = LabProgram.NameToIndex (labObj2DSlider.strBL);
			if (labNO != -1) {
				gmeTextTiShi.gameObject.SetActive (false);
				// A value that is not numeric leaves the slider where it is.
				float fValue;
				if (!float.TryParse (LabProgram.BLs [labNO].strValue, out fValue))
					fValue = slider.value;
				// When fMax equals fMin the range is empty, so the slider is pinned at fMin.
				if (System.Math.Abs (labObj2DSlider.fMax - labObj2DSlider.fMin) > 0f) {
					slider.value = fValue;
				} else {
					slider.value = labObj2DSlider.fMin;
				}
			} else {
				gmeTextTiShi.SetActive (true);
				gmeTextTiShi.transform.eulerAngles = new Vector3 (0f, 0f, 0f);
			}
		}

		// While the panel is pressed with its position locked, it is placed from the stored
		// offset. Unlocked, the offset is recomputed from wherever the panel now is. When not
		// pressed, a linked panel follows its link and an unlinked one stays put.
		if (gameObject.layer == LayerMask.NameToLayer (ConstantLab.LAYER_3D_PANEL_DOWN)) {
			if (labObj2DSlider.isTextPositionLock) {
				if (labObj2DSlider.labObjTextLink == null) {
					transform.position = labObj2DSlider.textPosition;
				} else if (labObj2DSlider.labObjTextLink.gmeObj == null) {
					labObj2DSlider.labObjTextLink = null;
				} else if (labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith ("LabObjectTable")
				           || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith ("LabObjectCurve")
				           || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith (ConstantLab.LINK_2D_PANEL)
				           || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith (ConstantLab.LINK_2D_OBJECT)) {
					// Reverses ReSetPosition: offset times canvas scale, subtracted from the link.
					// With the example there, 300 − 400·0.5 gives back 100.
					transform.position = (Vector2)(labObj2DSlider.labObjTextLink.gmeObj.transform.position
						- labObj2DSlider.textPosition * gmeCanvasMain.transform.localScale.x);
				} else {
					transform.position = (Vector2)(Camera.main.WorldToScreenPoint (labObj2DSlider.labObjTextLink.gmeObj.transform.position) -
						labObj2DSlider.textPosition * gmeCanvasMain.transform.localScale.x);
				}
			} else {
				ReSetPosition ();
			}
		} else if (labObj2DSlider.labObjTextLink != null) {
			if (labObj2DSlider.labObjTextLink.gmeObj == null) {
				labObj2DSlider.labObjTextLink = null;
			} else if (labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith ("LabObjectTable")
			           || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith ("LabObjectCurve")
			           || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith (ConstantLab.LINK_2D_PANEL)
			           || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith (ConstantLab.LINK_2D_OBJECT)) {
				transform.position = (Vector2)(labObj2DSlider.labObjTextLink.gmeObj.transform.position
					- labObj2DSlider.textPosition * gmeCanvasMain.transform.localScale.x);
			} else {
				transform.position = (Vector2)(Camera.main.WorldToScreenPoint (labObj2DSlider.labObjTextLink.gmeObj.transform.position) -
					labObj2DSlider.textPosition * gmeCanvasMain.transform.localScale.x);
			}
		}
	}

	/// <summary>
	/// Builds the handle text on every call. The text settings are applied when the result changes
	/// or isChanged is set. Sizes, colors and range are applied only when isChanged is set, and the
	/// flag is then cleared.
	/// </summary>
	public void Refresh ()
	{

		int i;
		float tmp;

		string strLabBLName;

		string strHandleText;

		strHandleText = labObj2DSlider.strHandleText;
		// Each variable's placeholder is replaced independently, so several variables can appear
		// in one label. Text with no placeholder passes through unchanged.
		for (i = 0; i < LabProgram.BLs.Count; i++) {

			// Every placeholder made of ANIMATOR_CONTROLLER_PARAMETER, a variable name and
			// RIGHT_BRACE is replaced by that variable's value, in the lab number format when it is numeric.
			if (strHandleText.Contains (ConstantLab.ANIMATOR_CONTROLLER_PARAMETER + LabProgram.BLs [i].name + ConstantLab.RIGHT_BRACE))
			{
				if (float.TryParse (LabProgram.BLs [i].strValue, out tmp)) {
					strLabBLName = tmp.ToString (Lab3D.strNumberRule);
				} else {
					strLabBLName = LabProgram.BLs [i].strValue;
				}
				strHandleText = strHandleText.Replace (ConstantLab.ANIMATOR_CONTROLLER_PARAMETER + LabProgram.BLs [i].name + ConstantLab.RIGHT_BRACE, strLabBLName);
			}

		}

		if ((strHandleText != textHandle.text) || labObj2DSlider.isChanged) {

			textHandle.fontSize = (int)labObj2DSlider.textSize;

			// An unknown font or style name leaves the previous one in place.
			if (labObj2DSlider.textFont == ConstantLab.FONT_ARIAL) { // textFont
				textHandle.font = font_Arial;
			} else if (labObj2DSlider.textFont == ConstantLab.FONT_SIMHEI) {
				textHandle.font = font_simhei;
			} else if (labObj2DSlider.textFont == ConstantLab.FONT_SIMKAI) {
				textHandle.font = font_simkai;
			}

			if (labObj2DSlider.textFontStyle == ConstantLab.HEITI) {
				textHandle.fontStyle = FontStyle.Normal;
			} else if (labObj2DSlider.textFontStyle == ConstantLab.KAITI) {
				textHandle.fontStyle = FontStyle.Bold;
			} else if (labObj2DSlider.textFontStyle == ConstantLab.FANGSONG) {
				textHandle.fontStyle = FontStyle.Italic;
			} else if (labObj2DSlider.textFontStyle == ConstantLab.KAITI_ITALIC) {
				textHandle.fontStyle = FontStyle.BoldAndItalic;
			}

			textHandle.text = strHandleText;
			textHandle.color = labObj2DSlider.textColor;

			shadowTextHandle.effectColor = labObj2DSlider.textShadowColor;
			// The shadow is offset fShadowDeep right and the same amount down.
			shadowTextHandle.effectDistance
				= new Vector2 (labObj2DSlider.fShadowDeep, -labObj2DSlider.fShadowDeep);

			imagePanelTextHandle.color = labObj2DSlider.textBGColor;

			// On PC and Vive the label background fits the text plus 8 padding, growing or
			// shrinking. On other platforms it only grows.
			if ((Lab3D.iPlayStation == (int)ConstantLab.PlayStation.PC)
			    || (Lab3D.iPlayStation == (int)ConstantLab.PlayStation.Vive_HTC)) {
				gmePanelTextHandle.GetComponent<RectTransform> ().sizeDelta = 
					new Vector2 (textHandle.preferredWidth + 8f, textHandle.preferredHeight + 8f);
			} else if (textHandle.preferredWidth + 8f > gmePanelTextHandle.GetComponent<RectTransform> ().sizeDelta.x) {
				gmePanelTextHandle.GetComponent<RectTransform> ().sizeDelta = 
					new Vector2 (textHandle.preferredWidth + 8f, textHandle.preferredHeight + 8f);
			}
		}

		if (!labObj2DSlider.isChanged) {
			return;
		}

		labObj2DSlider.isChanged = false;

		// The slider's unscaled height is 20, so it is scaled by fR/20. Its width is divided by
		// that scale so it shows fLength long. Example: fR 40 gives scale 2, and fLength 300 gives
		// a sizeDelta 150 wide, shown 300 long; the panel is then 316 by 52.
		tmp = labObj2DSlider.fR / 20f;
		gmeSlider.transform.localScale = new Vector3 (tmp, tmp, tmp);

		gmeSlider.GetComponent<RectTransform> ().sizeDelta = new Vector2 (labObj2DSlider.fLength / tmp, 20f);

		imageBackground.color = labObj2DSlider.colBG;
		imageFill.color = labObj2DSlider.colFill;
		imageHandle.color = labObj2DSlider.colHandle;
		image.color = labObj2DSlider.colRect;
		
		// Vertical rotates the slider 90 degrees and swaps the panel's width and height and the
		// label offset components. Any other iPutType changes neither.
		if (labObj2DSlider.iPutType == (int)ConstantLab.PutType.Horizontal) { // horizontal Panel.
			
			gmeSlider.transform.localEulerAngles = new Vector3 (0f, 0f, 0f);

			gmePanelTextHandle.transform.position = imageHandle.gameObject.transform.position + 
				labObj2DSlider.vctHandleRelation * gmeCanvasMain.transform.localScale.x;

			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (labObj2DSlider.fLength + 16f, tmp * 20f + 12f);
			
		} else if (labObj2DSlider.iPutType == (int)ConstantLab.PutType.Vertical) { // Vertical Panel.

			gmeSlider.transform.localEulerAngles = new Vector3 (0f, 0f, 90f);

			gmePanelTextHandle.transform.position = imageHandle.gameObject.transform.position + 
				new Vector3 (labObj2DSlider.vctHandleRelation.y * gmeCanvasMain.transform.localScale.x,
				             labObj2DSlider.vctHandleRelation.x * gmeCanvasMain.transform.localScale.x,
				             0f);
			
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (tmp * 20f + 12f, labObj2DSlider.fLength + 16f);
			
		}

		slider.maxValue = labObj2DSlider.fMax;
		slider.minValue = labObj2DSlider.fMin;

		// The Slider needs min ≤ max, so a reversed range swaps the limits and adds 180 degrees.
		// Example: fMin 10, fMax 0 puts 10 at the left end, where fMin normally sits.
		if (labObj2DSlider.fMax < labObj2DSlider.fMin) {
			slider.maxValue = labObj2DSlider.fMin;
			slider.minValue = labObj2DSlider.fMax;

			gmeSlider.transform.localEulerAngles = new Vector3 (0f, 0f, gmeSlider.transform.localEulerAngles.z + 180f);
		}
	}

	/// <summary>
	/// Keeps the label following the handle as the value moves, using the same offsets as Refresh.
	/// </summary>
	public void OnSliderValueChanged ()
	{
		switch (labObj2DSlider.iPutType) {
		case (int)ConstantLab.PutType.Horizontal:
			gmePanelTextHandle.transform.position = imageHandle.gameObject.transform.position + 
				labObj2DSlider.vctHandleRelation * gmeCanvasMain.transform.localScale.x;
			break;
		case (int)ConstantLab.PutType.Vertical:
			gmePanelTextHandle.transform.position = imageHandle.gameObject.transform.position + 
				new Vector3 (labObj2DSlider.vctHandleRelation.y * gmeCanvasMain.transform.localScale.x,
			             labObj2DSlider.vctHandleRelation.x * gmeCanvasMain.transform.localScale.x,
			             0f);
			break;
		}
	}

	/// <summary>
	/// While this flag is set, each LateUpdate writes the slider value into the variable.
	/// OnHandleUp clears it.
	/// </summary>
	public void OnHandleDown ()
	{
		isHandleDown = true;
	}

	public void OnHandleUp ()
	{
		isHandleDown = false;
	}

	/// <summary>
	/// Marks this panel as selected: last selected name, down layer and outline. Update undoes all
	/// three once something else is selected.
	/// </summary>
	public void OnMouseDown ()
	{
		Lab3D.lastSelectedGmeObjName = gameObject.name;

		gameObject.layer = LayerMask.NameToLayer (ConstantLab.LAYER_3D_PANEL_DOWN);

		outLine.enabled = true;
	}



	public void OnMouseUp ()
	{
		// A release opens the menu only in the Normal or Select mouse states.
		if ((Lab3D.mouseState == (int)ConstantLab.MouseState.Normal) || (Lab3D.mouseState == (int)ConstantLab.MouseState.Select)) {
			PopMenu ();
		}
	}




	/// <summary>
	/// Activates the shared pop-up panel and binds it to this record, then sets
	/// Lab3D.menuLabObject. It places the panel 15 pixels right of the mouse and makes it the last
	/// sibling, so it draws above its siblings. Finally it clears isMouseCtrlButton.
	/// </summary>
	public void PopMenu ()
	{
		_PanelPopMenu_S panelPopMenu_S;

		cameraMain_S.gmePanelPopMenu.SetActive(true);

		labObj2DSlider.labMenu.iShowType = (int)ConstantLab.ShowType.Move;

		panelPopMenu_S = cameraMain_S.gmePanelPopMenu.GetComponent<_PanelPopMenu_S>();
		panelPopMenu_S.labObj = labObj2DSlider;
		panelPopMenu_S.ReSetRect();

		Lab3D.menuLabObject = labObj2DSlider;

		cameraMain_S.gmePanelPopMenu.transform.position = Input.mousePosition + new Vector3(15, 0, 0);
		
		int iCount = cameraMain_S.gmePanelPopMenu.transform.parent.childCount;
		cameraMain_S.gmePanelPopMenu.transform.SetSiblingIndex(iCount - 1);

		Lab3D.isMouseCtrlButton = false;
	}




	public void SetPropertyPanel ()
	{
	}



}
