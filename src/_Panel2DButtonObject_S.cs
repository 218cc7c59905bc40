/*
 * Makes an on-canvas text button behave as a lab object. Awake fills a LabObject2DButton record
 * with default text, font, colors and a two-entry menu, and adds it to Lab3D.labObjs. From then
 * on, Start and LateUpdate keep the uiText, shadow, background, size and button colors matched to
 * that record through Refresh. Refresh also replaces #name# placeholders with values from
 * LabProgram.BLs. LateUpdate places the button at its stored position or at an offset from a
 * linked lab object. The down, up and click handlers run the record's command lists through
 * LabProgram.runcx_button; when the result is not 1, they open a program editor dialog for that
 * list and set LabProgram.hasError, so all three handlers stop early afterwards.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using Object = UnityEngine.Object;

public class _Panel2DButtonObject_S : MonoBehaviour
{
	#region 物理学实验的成员变量
	///  当前计算机上的与物体相关的虚信息。
	public LabObject2DButton labObj;

	/// <summary>
	/// Found by the name "Canvas" in Awake. Its localScale converts between screen pixels and
	/// canvas units when placing the button, and the program editor dialogs are parented to it.
	/// </summary>
	private GameObject gmeCanvasMain;
	/// <summary>
	/// Must be assigned before Awake runs, because Awake reads its Shadow component into the shadow
	/// field.
	/// </summary>
	public GameObject gmeText;
	public GameObject gmeCenter;
	public GameObject gmeCameraMain;

	/// <summary>
	/// Located by object name in Awake, and only used to borrow their Text fonts. The scene needs
	/// objects named Arial, simhei and simkai, each with a Text component.
	/// </summary>
	public GameObject text_Arial;
	public GameObject text_simhei;
	public GameObject text_simkai;

	/// <summary>
	/// None of these are assigned in this class, so they must be set on the prefab; Refresh and
	/// Update use them every frame.
	/// </summary>
	public UnityEngine.UI.Button button;
	public UnityEngine.UI.Text uiText;
	private Font font_Arial;
	private Font font_simhei;
	private Font font_simkai;
	public UnityEngine.UI.Shadow shadow;
	public UnityEngine.UI.Outline outLine;

	/// <summary>
	/// 鼠标或者手指按下的时间。
	/// </summary>
	private float fTouchTime;

	/// <summary>
	/// 鼠标或者手指是否已经移动过。
	/// </summary>
	private bool isTouchMoved;

	/// <summary>
	/// 鼠标或者手指按下的位置。
	/// </summary>
	private Vector2 vctTouchPosition;

	/// <summary>
	/// Both start at 0, so the first LateUpdate always sees a size change, resets the scale and
	/// recomputes the text offset.
	/// </summary>
	private float fScreenWidth;
	private float fScreenHeight;

	public CameraMain_S cameraMain_S;

	#region 旧文本，旧字体，旧大小，旧字体样式。
	/// <summary>
	/// Last values applied by Refresh. Comparing them with the record each frame is how edits to
	/// the text, size, font or style are detected.
	/// </summary>
	private string oldTextString;
	private string oldFontName;
	private string oldFontStyle;
	private float oldTextSize;
	/// <summary>
	/// The text template before placeholder substitution. It is kept apart from uiText.text so that
	/// #name# markers can be re-substituted every frame as values change.
	/// </summary>
	private string strExchange;
	#endregion
	#endregion

	#region 组件初始化，物理学实验里在具体实验里覆盖重写
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Awake()
	{
		gmeCameraMain = GameObject.Find("_CameraMain");
		
		if (gmeCameraMain == null) {
			Debug.Log ("gmeCamera MainCamera_S is Error !");
		}

		cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S> ();

		gmeCanvasMain = GameObject.Find("Canvas");
		if (gmeCanvasMain == null) {
			Debug.LogError("gmeCanvasMain - Canvase is Error - is NULL !");
		}
		shadow = gmeText.GetComponent<UnityEngine.UI.Shadow>();

		text_Arial = GameObject.Find("Arial");
		text_simhei = GameObject.Find("simhei");
		text_simkai = GameObject.Find("simkai");

		font_Arial = text_Arial.GetComponent<UnityEngine.UI.Text>().font;
		font_simhei = text_simhei.GetComponent<UnityEngine.UI.Text>().font;
		font_simkai = text_simkai.GetComponent<UnityEngine.UI.Text>().font;

		labObj = new LabObject2DButton();

		labObj.gmeObj = gameObject;
		// The name takes the current counter value and then increments it. For example, with a
		// counter of 5 the object becomes Panel2DButtonObject5 and the counter becomes 6.
		gameObject.name = "Panel2DButtonObject" + Lab3D.ObjNameNO++;
		labObj.name = this.gameObject.name;

		#region 取一个不和其他物体重名的显示名称
		// The display name starts with the same number as the object name. On a clash with any
		// other registered showName, the number is raised and the scan restarts from index 0 (i =
		// -1 plus the loop increment). Example: counter 5 with "文本5" and "文本6" already taken ends
		// at "文本7".
		int iNameNO = 0;
		labObj.showName = "文本" + (Lab3D.ObjNameNO - 1 + iNameNO);
		for (int i = 0; i < Lab3D.labObjs.Count; i++) {
			if (Lab3D.labObjs [i] == labObj) {
				continue;
			}
			if (labObj.showName == Lab3D.labObjs [i].showName) {
				iNameNO++;
				labObj.showName = "文本" + (Lab3D.ObjNameNO - 1 + iNameNO);
				i = -1;
			}
		}
		#endregion

		labObj.parentName = string.Empty;
		labObj.prefabName = "Panel2DButtonObject";
		labObj.type = "Panel2DButtonObject";
		// Records the spawn transform as the object's initial position, rotation and scale.
		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;

		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		labObj.isSeparateXZ = false;

		labObj.limitPXType = 0;
		labObj.limitPYType = 0;
		labObj.limitPZType = 0;
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		labObj.limitVXType = 0;
		labObj.limitVYType = 0;
		labObj.limitVZType = 0;

		labObj.textString = "文本";
		labObj.textColor = new Color(0.2f, 0.2f, 0.2f, 1.0f);
		labObj.textSize = 13;
		labObj.isTextActive = true;
		labObj.isTextShadow = true;
		labObj.isText3D = false;
		labObj.textEulerAngles = Vector3.zero;
		// The shadow color defaults to fully transparent, so no shadow shows even though
		// isTextShadow is true.
		labObj.textShadowColor = new Color(0, 0, 0, 0);
		labObj.textFont = "黑体";
		labObj.textFontStyle = "Normal";
		labObj.textBGColor = new Color(1, 1, 1, 0.125f);
		labObj.iTextLookAtType = 0;
		// "文本" serves as the no-link value; Start only looks up a linked object when this differs
		// from it.
		labObj.strTextLinkOtherObjectShowName = "文本";
		labObj.isMenuEnable = true;

		// iCount must match the length of both arrays; each entry's label and state share an
		// index.
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = "属性";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "删除";
		labObj.labMenu.iMenuState[1] = 2;

		labObj.settingDialogName = "dialogButton";
		// Once added here, later objects' Awake include this showName in their duplicate check.
		Lab3D.labObjs.Add(labObj);
	}
	#endregion

	#region 组件初始化，物理学实验里在具体实验里覆盖重写
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Start()
	{
		// The lookup happens in Start rather than Awake, so any object whose Awake has already
		// registered its show name can be found.
		if (labObj.strTextLinkOtherObjectShowName != "文本") {

			labObj.labObjTextLink = Lab3D.FindLabObjectByShowName (labObj.strTextLinkOtherObjectShowName);

		}
		// Forcing isChanged makes the first Refresh apply every property, not only the ones that
		// differ from the caches.
		labObj.isChanged = true;
		Refresh ();
	}
	#endregion

	#region Update is called once per frame
	/// <summary>
	/// 更新
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Update()
	{
		#region 当物体自身的Layer 是 default 层并且被选中时，显示轮廓。
		// The outline shows only while this button is both on the "default" layer and the last
		// selected object. Selecting another object turns it off on the next frame.
		if (gameObject.layer == LayerMask.NameToLayer ("default")
			&& Lab3D.lastSelectedGmeObjName == gameObject.name) {
			outLine.enabled = true;
		} else {
			outLine.enabled = false;
		}
		#endregion

		#region 触摸响应
		// Touch handling only counts exactly one finger. With zero or several touches, the else
		// branch resets the timer and the moved flag every frame.
		if (Input.touchCount == 1) {
			Touch touch0 = Input.GetTouch (0);

			if (touch0.phase == TouchPhase.Began) {
				//记录下手指按下的位置。
				vctTouchPosition = Input.GetTouch (0).position;
			} else {
				// The time since fTouchTime is the time held since the first touching frame, or
				// since the last movement. Example: pressed at 10.0 s, held still and lifted at
				// 10.7 s gives 0.7 > 0.5, so the menu pops if the button is on the "default"
				// layer.
				Touch touch1 = Input.GetTouch (0);

				//手指按住超过0.5秒且没有移动，抬起时弹出菜单。
				if (touch1.phase == TouchPhase.Ended
					&& Time.realtimeSinceStartup - fTouchTime > 0.5
					&& isTouchMoved == false) {
					fTouchTime = Time.realtimeSinceStartup;
					if (gameObject.layer == LayerMask.NameToLayer ("default")) {
						PopMenu ();
					}
				}
			}

			//主要看手指位置判断是否触屏滑动移动了物体。
			if (Vector2.Distance (vctTouchPosition, Input.GetTouch (0).position) > 10.0f) {
				// Moving more than 10 pixels from the press point marks the touch as moved, which
				// blocks the long-press menu for this touch.
				fTouchTime = Time.realtimeSinceStartup;
				isTouchMoved = true;
			}
		}
		//如果现在没有触摸，就记录下时间。
		else {
			fTouchTime = Time.realtimeSinceStartup;
			isTouchMoved = false;
		}
		#endregion
	}

	/// <summary>
	/// 根据当前位置重新计算UI字符串相对连接物体的位置。
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	void ReSetPosition()
	{
		#region 文字连接物体，在物体上
		// Stores the link's offset from this button in canvas units. For an ordinary link, the
		// world position is projected to the screen first. Example: link at screen (400,300),
		// button at (380,280) and canvas scale 2 give textPosition (10,10).
		if (labObj.labObjTextLink != null)
		{
			if (labObj.labObjTextLink.gmeObj != null) {
				if (labObj.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve") == false
					&& labObj.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable") == false) {
					Vector2 vctScreen = (Vector2)Camera.main.WorldToScreenPoint (labObj.labObjTextLink.gmeObj.transform.position);
					labObj.textPosition = (vctScreen - (Vector2)labObj.gmeObj.transform.position)
						/ gmeCanvasMain.transform.localScale.x;
				} else {
					// For objects whose names start with LabObjectCurve or LabObjectTable, their
					// transform position is used without WorldToScreenPoint. Each axis is divided
					// by its own canvas scale.
					labObj.textPosition = new Vector2(
						(labObj.labObjTextLink.gmeObj.transform.position.x - labObj.gmeObj.transform.position.x)
						/ gmeCanvasMain.transform.localScale.x,
						(labObj.labObjTextLink.gmeObj.transform.position.y - labObj.gmeObj.transform.position.y)
						/ gmeCanvasMain.transform.localScale.y);
				}
			} else {
				// A link whose game object is gone is dropped, so later frames take the unlinked
				// branch.
				labObj.labObjTextLink = null;
			}
		}
		#endregion

		#region 文字不连接物体，不在物体上
		else
		{
			// Without a link, textPosition holds the button's absolute position rather than an
			// offset.
			labObj.textPosition = (Vector2)labObj.gmeObj.transform.position;
		}
		#endregion
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		#region 屏幕宽高有改变 - 那么标志文字及位置有改变，要求重置文本位置。
		// A screen resize marks the record changed, resets the scale to 1 and recomputes the
		// offset from the current position.
		if (fScreenWidth != Screen.width || fScreenHeight != Screen.height) {
			labObj.isChanged = true;
			fScreenWidth = Screen.width;
			fScreenHeight = Screen.height;

			#region 文本不缩放
			gameObject.transform.localScale = new Vector3 (1, 1, 1);
			#endregion

			ReSetPosition();
		}
		#endregion

		// Runs every frame because placeholder values may change even when nothing else does.
		Refresh();

		// On the "default" layer, a locked button follows its link or its stored position. An
		// unlocked one instead treats wherever it now stands as the new offset.
		if (gameObject.layer == LayerMask.NameToLayer("default")) {
			#region 文本设定锁定了特定的物体
			if (labObj.isTextPositionLock)
			{
				if (labObj.labObjTextLink != null)
				{
					if (labObj.labObjTextLink.gmeObj != null) {
						if (labObj.labObjTextLink.gmeObj.name.StartsWith ("LabObjectCurve") == false
							&& labObj.labObjTextLink.gmeObj.name.StartsWith ("LabObjectTable") == false) {
							// This is the inverse of ReSetPosition: the link's screen point minus
							// the offset times the canvas scale. With the example above, (400,300)
							// − (10,10)·2 = (380,280).
							transform.position = (Vector2)(Camera.main.WorldToScreenPoint( labObj.labObjTextLink.gmeObj.transform.position )
								- labObj.textPosition * gmeCanvasMain.transform.localScale.x);
						} else {
							transform.position = (Vector2)(labObj.labObjTextLink.gmeObj.transform.position
								- labObj.textPosition * gmeCanvasMain.transform.localScale.x);
						}
					} else {
						labObj.labObjTextLink = null;
					}
				}
				else {
					// A lock without a link pins the button to the absolute position stored in
					// textPosition.
					transform.position = labObj.textPosition;
				}
			}
			#endregion

			#region 文本不锁物体，重新计算文本的相对位置
			else {
				ReSetPosition();
			}
			#endregion
		}
		else {
			#region 处理文本跟随物体的运动
			// On any other layer, the button follows its link whether or not the lock is set.
			if (labObj.labObjTextLink != null) {
				if (labObj.labObjTextLink.gmeObj != null) {
					if (labObj.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve") == false
						&& labObj.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable") == false) {
						transform.position = (Vector2)(Camera.main.WorldToScreenPoint (labObj.labObjTextLink.gmeObj.transform.position)
							- labObj.textPosition * gmeCanvasMain.transform.localScale.x);
					} else {
						transform.position = (Vector2)(labObj.labObjTextLink.gmeObj.transform.position
							- labObj.textPosition * gmeCanvasMain.transform.localScale.x);
					}
				} else {
					labObj.labObjTextLink = null;
				}
			}
			#endregion
		}
	}
	/// <summary>
	/// 根据当前物体的属性刷新该物体的属性。
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Refresh()
	{
		#region 文本，字体，大小，字体样式有改变时，更新字体。
		// Any difference from the caches, or a pending isChanged, refreshes the caches and sets
		// isChanged so the apply block below also runs.
		if (oldTextString != labObj.textString
			|| oldTextSize != labObj.textSize
			|| oldFontName != labObj.textFont
			|| oldFontStyle != labObj.textFontStyle
			|| labObj.isChanged) {
			labObj.isChanged = true;

			oldTextString = labObj.textString;
			strExchange = oldTextString;
			oldTextSize = labObj.textSize;
			oldFontName = labObj.textFont;
			oldFontStyle = labObj.textFontStyle;

			#region 文本字体更新
			// The font size is truncated to an int, so 13.9 becomes 13.
			uiText.fontSize = (int)oldTextSize;

			// Only the names Arial, 黑体 and 楷体 select a font; any other name leaves the current
			// font in place. Unknown style names likewise keep the current style.
			if (labObj.textFont == "Arial" ) {
				uiText.font = font_Arial;
			}
			else if (labObj.textFont == "黑体" ) {
				uiText.font = font_simhei;
			}
			else if (labObj.textFont == "楷体" ) {
				uiText.font = font_simkai;
			}

			if (labObj.textFontStyle == "Normal" ) {
				uiText.fontStyle = FontStyle.Normal;
			}
			else if (labObj.textFontStyle == "Bold" ) {
				uiText.fontStyle = FontStyle.Bold;
			}
			else if (labObj.textFontStyle == "Italic" ) {
				uiText.fontStyle = FontStyle.Italic;
			}
			else if (labObj.textFontStyle == "BoldAndItalic" ) {
				uiText.fontStyle = FontStyle.BoldAndItalic;
			}
			#endregion

			// The raw template is shown here first. The substituted string then differs from it
			// whenever placeholders are present, which triggers the apply below.
			uiText.text = oldTextString;
		}
		#endregion

		#region 检查有没调用过物理量，更新可显示文本
		string str = strExchange;

		// Each variable whose #name# appears is parsed as a float, formatted with
		// Lab3D.strNumberRule, and all its occurrences are replaced. Example: "v=#v#" with
		// strValue "3.14159" and rule "0.00" gives "v=3.14". A non-numeric strValue makes
		// float.Parse throw.
		for (int i = 0; i < LabProgram.BLs.Count; i++) {
			if (str.Contains ("#" + LabProgram.BLs [i].name + "#")) {
				float fExchangeValue = float.Parse( LabProgram.BLs [i].strValue );
				string strConvert = fExchangeValue.ToString (Lab3D.strNumberRule );
				str = str.Replace("#" + LabProgram.BLs [i].name + "#", strConvert );
			}
		}

		// A new variable value changes the substituted text and so forces the apply step.
		if (str != uiText.text) {
			labObj.isChanged = true;
		}
		#endregion

		// Colors, size and button colors are only rewritten on frames where something changed.
		if (labObj.isChanged == false) {
			return;
		}
		labObj.isChanged = false;

		#region 修改属性
		uiText.text = str;
		#endregion

		#region 文本颜色
		uiText.color = labObj.textColor;
		shadow.effectColor = labObj.textShadowColor;
		// An equal positive x and negative y offset moves the shadow right and down by
		// fShadowDeep.
		shadow.effectDistance = new Vector2(labObj.fShadowDeep, -labObj.fShadowDeep);
		#endregion

		#region 文本背景颜色
		gameObject.GetComponent<UnityEngine.UI.Image>().color = labObj.textBGColor;
		#endregion

		#region 大小
		// The width gets 10 extra units beyond fWidth; the height is used as stored.
		gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(labObj.fWidth+10, labObj.fHeight);
		#endregion

		#region 按钮颜色
		// ColorBlock is a struct, so it is copied, edited and assigned back for the change to take
		// effect.
		UnityEngine.UI.ColorBlock colors = button.colors;

		colors.normalColor = labObj.colNormal; 
		colors.highlightedColor = labObj.colHighlight;
		colors.pressedColor = labObj.colPressed;

		button.colors = colors;
		#endregion

	}
	#endregion

	#region 按钮按下的响应
	/// <summary>
	/// 鼠标下按钮,三维鼠标（一般鼠标对应左键）
	/// 执行按钮按下的程序，执行不成功时暂停运行，并弹出程序编辑界面。
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonDown()
	{
		#region 执行程序，如果没有错误，就弹出操作表。
		int ret;

		GameObject gmePopProgramEditDialog;

		// PopMenu clears this flag again.
		Lab3D.isMouseCtrlButton = true;

		#region 固定拖拽颜色
		// Pressing selects the button the same way OnMouseDown does, before any program runs.
		Lab3D.lastSelectedGmeObjName = gameObject.name;
		#endregion

		gameObject.layer = LayerMask.NameToLayer ("default");

		outLine.enabled = true;

		// Once a previous run has set hasError, only the selection above happens.
		if (LabProgram.hasError) {
			return;
		}

		// A result of 1 ends the handler without pausing, opening the editor or setting hasError.
		ret = LabProgram.runcx_button (labObj.strCXs_Down);
		if (ret == 1) {
			return;
		}

		#region 暂停运行，使正常操作
		// Calls PauseNewton on the main camera only when Lab3D.iPlayStation is 1.
		if (Lab3D.iPlayStation == 1) {
			GameObject.Find ("_CameraMain").GetComponent<RunNewton_S> ().PauseNewton ();
		}
		#endregion

		#region 操作2D界面。
		// A dialog is only created when no object named panelProgramEditor is found. The
		// pressed-list commands are copied into the shared LabProgram.strCXs_tmp first.
		if (GameObject.Find ("panelProgramEditor") == null) {
			LabProgram.strCXs_tmp.Clear ();
			for (int ii = 0; ii < labObj.strCXs_Down.Count; ii++) {
				LabProgram.strCXs_tmp.Add (labObj.strCXs_Down [ii]);
			}

			#region 建立属性界面
			gmePopProgramEditDialog = Object.Instantiate (Resources.Load ("panelProgramEditor"), Vector3.zero, Quaternion.identity) as GameObject;

			gmePopProgramEditDialog.transform.SetParent (gmeCanvasMain.transform);

			// The uniform scale is PanelFormScaleBase / PanelFormScale; for example, base 1 over
			// scale 2 gives 0.5.
			gmePopProgramEditDialog.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
				Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
				Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
			RectTransform rect0 = gmePopProgramEditDialog.GetComponent<RectTransform> ();

			Rect posGmeCanvas = gmeCanvasMain.GetComponent<RectTransform> ().rect;

			// Shifts the dialog left by half the canvas width from its anchor.
			rect0.anchoredPosition = new Vector2 (-posGmeCanvas.width / 2, 0);

			gmePopProgramEditDialog.GetComponent<_PanelProgramEditor_S> ().textTitle.text = "程序界面：" + labObj.showName + "的程序表"; 

			// The owner's name and the list kind "down" are set on the dialog so it refers to this
			// object's pressed-list.
			gmePopProgramEditDialog.GetComponent<_PanelProgramEditor_S> ().strCXObjectName = labObj.name;

			gmePopProgramEditDialog.GetComponent<_PanelProgramEditor_S> ().strCXType = "down";

			// In 3D or VR camera modes, the dialog's local z is zeroed so it lies in the canvas
			// plane.
			if (CameraMain_S.Is3D) {
				Transform tran0 = gmePopProgramEditDialog.transform;
				float x0 = gmePopProgramEditDialog.transform.localPosition.x;
				float y0 = gmePopProgramEditDialog.transform.localPosition.y;
				tran0.localPosition = new Vector3 (x0, y0, 0);
			}
			#endregion

			if (CameraMain_S.IsVR) {
				Transform tran0 = gmePopProgramEditDialog.transform;
				float x0 = gmePopProgramEditDialog.transform.localPosition.x;
				float y0 = gmePopProgramEditDialog.transform.localPosition.y;
				tran0.localPosition = new Vector3 (x0, y0, 0);
			}
		}
		#endregion

		// This is set after any non-1 result, even when no dialog was created, and it blocks all
		// three handlers until it is cleared elsewhere.
		LabProgram.hasError = true;
		#endregion
	}

	/// <summary>
	/// 鼠标弹起按钮
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonUp()
	{
		#region 执行程序，如果没有错误，就弹出操作表
		int ret;

		GameObject gmePopProgramEditDialog;

		// The menu check comes before the hasError check, so the menu can still pop up while
		// programs are blocked.
		if (Lab3D.iPlayStation == 0 && Lab3D.mouseState == 2 && Lab3D.iShowModalLevel == 0) {
			PopMenu ();
		}

		if (LabProgram.hasError) {
			return;
		}

		// Mirrors OnButtonDown for the release list, tagging the dialog "up", but does not change
		// the selection.
		ret = LabProgram.runcx_button (labObj.strCXs_Up);
		if (ret == 1) {
			return;
		}

		#region 暂停运行，使正常操作
		if (Lab3D.iPlayStation == 1) {
			GameObject.Find ("_CameraMain").GetComponent<RunNewton_S> ().PauseNewton ();
		}
		#endregion

		#region 操作2D界面。
		if (GameObject.Find ("panelProgramEditor") == null) {
			LabProgram.strCXs_tmp.Clear ();
			for (int ii = 0; ii < labObj.strCXs_Up.Count; ii++) {
				LabProgram.strCXs_tmp.Add (labObj.strCXs_Up [ii]);
			}

			#region 建立属性界面
			gmePopProgramEditDialog = Object.Instantiate (Resources.Load ("panelProgramEditor"), Vector3.zero, Quaternion.identity) as GameObject;

			gmePopProgramEditDialog.transform.SetParent (gmeCanvasMain.transform);

			gmePopProgramEditDialog.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
				Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
				Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
			RectTransform rect0 = gmePopProgramEditDialog.GetComponent<RectTransform> ();

			Rect posGmeCanvas = gmeCanvasMain.GetComponent<RectTransform> ().rect;

			rect0.anchoredPosition = new Vector2 (-posGmeCanvas.width / 2, 0);

			gmePopProgramEditDialog.GetComponent<_PanelProgramEditor_S> ().textTitle.text = "程序界面：" + labObj.showName + "的程序表"; 

			gmePopProgramEditDialog.GetComponent<_PanelProgramEditor_S> ().strCXObjectName = labObj.name;

			gmePopProgramEditDialog.GetComponent<_PanelProgramEditor_S> ().strCXType = "up";

			if (CameraMain_S.Is3D) {
				Transform tran0 = gmePopProgramEditDialog.transform;
				float x0 = gmePopProgramEditDialog.transform.localPosition.x;
				float y0 = gmePopProgramEditDialog.transform.localPosition.y;
				tran0.localPosition = new Vector3 (x0, y0, 0);
			}
			#endregion

			if (CameraMain_S.IsVR) {
				Transform tran0 = gmePopProgramEditDialog.transform;
				float x0 = gmePopProgramEditDialog.transform.localPosition.x;
				float y0 = gmePopProgramEditDialog.transform.localPosition.y;
				tran0.localPosition = new Vector3 (x0, y0, 0);
			}
		}
		#endregion

		LabProgram.hasError = true;
		#endregion
	}
	#endregion
	#region 按钮按下与弹起的响应
	/// <summary>
	/// 鼠标按钮按一下（一般是鼠标左键），以及鼠标左键按住的程序都在这里完成。
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonClick()
	{
		#region 执行程序，如果没有错误，就弹出操作表。
		int ret;

		if (LabProgram.hasError) {
			return;
		}

		#region 执行程序
		// Mirrors the other handlers for the click list and tags the dialog "click"; it neither
		// selects the button nor pops the menu.
		ret = LabProgram.runcx_button (labObj.strCXs_Click);
		if (ret == 1) {
			return;
		}
		#endregion

		#region 暂停运行，使正常操作
		if (Lab3D.iPlayStation == 1) {
			GameObject.Find ("_CameraMain").GetComponent<RunNewton_S> ().PauseNewton ();
		}
		#endregion

		#region 操作2D界面。
		if (GameObject.Find ("panelProgramEditor") == null) {
			LabProgram.strCXs_tmp.Clear();
			for (int i = 0; i < labObj.strCXs_Click.Count; i++) {
				LabProgram.strCXs_tmp.Add (labObj.strCXs_Click [i]);
			}

			#region 建立属性界面
			GameObject gmePopProgramEditDialog = Object.Instantiate( Resources.Load( "panelProgramEditor" ), 
				Vector3.zero,
				Quaternion.identity) as GameObject;

			gmePopProgramEditDialog.transform.SetParent(gmeCanvasMain.transform);

			gmePopProgramEditDialog.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
				Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
				Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
			RectTransform rect0 = gmePopProgramEditDialog.GetComponent<RectTransform>();

			Rect posGmeCanvas = gmeCanvasMain.GetComponent<RectTransform>().rect;

			rect0.anchoredPosition = new Vector2(-posGmeCanvas.width / 2, 0);

			gmePopProgramEditDialog.GetComponent<_PanelProgramEditor_S>().textTitle.text = "程序界面：" + labObj.showName + "的程序表"; 

			gmePopProgramEditDialog.GetComponent<_PanelProgramEditor_S>().strCXObjectName = labObj.name;

			gmePopProgramEditDialog.GetComponent<_PanelProgramEditor_S>().strCXType = "click";
			#endregion

			if (CameraMain_S.Is3D)
			{
				Transform tran0 = gmePopProgramEditDialog.transform;
				float x0 = gmePopProgramEditDialog.transform.localPosition.x;
				float y0 = gmePopProgramEditDialog.transform.localPosition.y;
				tran0.localPosition = new Vector3(x0, y0, 0);
			}

			if (CameraMain_S.IsVR)
			{
				Transform tran0 = gmePopProgramEditDialog.transform;
				float x0 = gmePopProgramEditDialog.transform.localPosition.x;
				float y0 = gmePopProgramEditDialog.transform.localPosition.y;
				tran0.localPosition = new Vector3(x0, y0, 0);
			}
		}
		#endregion

		LabProgram.hasError = true;
		#endregion
	}
	#endregion
	#region 鼠标左键程序结束挂在地板上的程序
	/// <summary>
	/// 按下Object时激发。
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnMouseDown()
	{
		#region 固定拖拽颜色
		// Selecting through this name keeps Update showing the outline while the button stays on
		// the "default" layer.
		Lab3D.lastSelectedGmeObjName = gameObject.name;
		#endregion

		gameObject.layer = LayerMask.NameToLayer("default");

		outLine.enabled = true;
	}

	/// <summary>
	/// 放开Object时激发。
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnMouseUp()
	{
		// Unlike OnButtonUp, this does not check Lab3D.iPlayStation before popping the menu.
		if (Lab3D.mouseState == 2) {
			if (Lab3D.iShowModalLevel != 0) {
				return;
			}

			PopMenu ();
		}
	}
	#endregion

	#region 弹出菜单
	/// <summary>
	/// 弹出菜单
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PopMenu()
	{
		int iChildCount;

		_PanelPopMenu_S panelGmeCanvasMainMenu_S;

		#region 显示自身菜单。
		// The pop-up menu is a single shared panel on the main camera. It is activated and bound
		// to this record, and ReSetRect is called after the record and show type are set.
		cameraMain_S.gmePanelPopMenu.SetActive( true );

		labObj.labMenu.iShowType = 2;

		panelGmeCanvasMainMenu_S = cameraMain_S.gmePanelPopMenu.GetComponent<_PanelPopMenu_S>();
		panelGmeCanvasMainMenu_S.labObj = labObj;

		panelGmeCanvasMainMenu_S.ReSetRect();
		#endregion

		#region 弹出菜单要相关物体的内存指针
		// Stores the record so code outside the panel knows which object the open menu belongs to.
		Lab3D.menuLabObject = labObj;
		#endregion

		#region 显示在鼠标位置
		// Places the menu 15 pixels to the right of the mouse position.
		cameraMain_S.gmePanelPopMenu.transform.position = Input.mousePosition + new Vector3( 15, 0, 0 );
		#endregion

		iChildCount = cameraMain_S.gmePanelPopMenu.transform.parent.childCount;

		// Moving the menu to the last sibling draws it above the other UI under the same parent.
		cameraMain_S.gmePanelPopMenu.transform.SetSiblingIndex( iChildCount - 1 );

		Lab3D.isMouseCtrlButton = false;
	}
	#endregion

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPropertyPanel()
	{
	}



	/// <summary>
	/// 得到UI角指定文本的字符的坐标。
	/// </summary>
	/// <returns>The char position.</returns>
	/// <param name="targetCanvas">Target canvas.</param>
	/// <param name="targetText">Target text.</param>
	/// <param name="targetCharIndex">Target char index.</param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	Vector3 CalculateCharPos(Canvas targetCanvas, UnityEngine.UI.Text targetText, int targetCharIndex)
	{
		#region 返回文本的中心位置。
		// Lays the text out with its current rect size and settings; each character then owns four
		// vertices, starting at index × 4. Index 2 uses vertices 8 to 11. Positions are divided by
		// the canvas scaleFactor, and their average is the character's centre. An index past the
		// generated vertices throws.
		string oStr = targetText.text;

		//生成文字信息  
		TextGenerator textGen = new TextGenerator(oStr.Length);
		Rect oR = targetText.GetComponent<RectTransform>().rect;
		Vector2 oE = oR.size;
		textGen.Populate(oStr, targetText.GetGenerationSettings(oE));

		int idx = targetCharIndex * 4;//每个字有4个顶点数据

		//获取顶点坐标信息（局部坐标）

		Vector3 pos1 = textGen.verts[idx].position / targetCanvas.scaleFactor;
		Vector3 pos2 = textGen.verts[idx + 1].position / targetCanvas.scaleFactor;
		Vector3 pos3 = textGen.verts[idx + 2].position / targetCanvas.scaleFactor;
		Vector3 pos4 = textGen.verts[idx + 3].position / targetCanvas.scaleFactor;

		return (pos1 + pos2 + pos3 + pos4) / 4;
		#endregion
	}

	/// <summary>
	/// 得到UI角指定文本的字符的高度
	/// </summary>
	/// <returns>The char height.</returns>
	/// <param name="targetCanvas">Target canvas.</param>
	/// <param name="targetText">Target text.</param>
	/// <param name="targetCharIndex">Target char index.</param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	float CalculateCharHeight(Canvas targetCanvas, UnityEngine.UI.Text targetText, int targetCharIndex)
	{
		// Same layout as CalculateCharPos. Vertices 0 and 2 are taken as opposite corners of the
		// character's quad, and their y difference is the height.
		string oStr = targetText.text;

		//生成文字信息  
		TextGenerator textGen = new TextGenerator(oStr.Length);
		Rect oR = targetText.GetComponent<RectTransform>().rect;
		Vector2 oE = oR.size;
		textGen.Populate(oStr, targetText.GetGenerationSettings(oE));

		int idx = targetCharIndex * 4;//每个字有4个顶点数据

		//获取顶点坐标信息（局部坐标）

		Vector3 pos1 = textGen.verts[idx].position / targetCanvas.scaleFactor;
		Vector3 pos3 = textGen.verts[idx + 2].position / targetCanvas.scaleFactor;

		return pos1.y - pos3.y;

	}


	/// <summary>
	/// 得到UI角指定文本的字符的宽度。
	/// </summary>
	/// <returns>The char width.</returns>
	/// <param name="targetCanvas">Target canvas.</param>
	/// <param name="targetText">Target text.</param>
	/// <param name="targetCharIndex">Target char index.</param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	float CalculateCharWidth(Canvas targetCanvas, UnityEngine.UI.Text targetText, int targetCharIndex)
	{
		// Same layout as CalculateCharPos; the width is the x difference from vertex 0 to vertex 2
		// of the character's quad.
		string oStr = targetText.text;

		//生成文字信息  
		TextGenerator textGen = new TextGenerator(oStr.Length);
		Rect oR = targetText.GetComponent<RectTransform>().rect;
		Vector2 oE = oR.size;
		textGen.Populate(oStr, targetText.GetGenerationSettings(oE));

		int idx = targetCharIndex * 4;//每个字有4个顶点数据

		//获取顶点坐标信息（局部坐标）

		Vector3 pos1 = textGen.verts[idx].position / targetCanvas.scaleFactor;
		Vector3 pos3 = textGen.verts[idx + 2].position / targetCanvas.scaleFactor;

		return pos3.x - pos1.x;
	}
}
