/*
 * Runs a screen-space panel that shows either a draggable control arrow with a line or a draggable
 * control box with a rectangle, plus a text label, and registers its settings as a
 * LabObject2DVisualData in Lab3D.labObjs. Awake picks the kind from the GameObject name, renames
 * it, finds an unused show name and fills in defaults. Each frame Update turns a handle drag into
 * relative X/Y. LateUpdate either reads that offset from the blocks named by strBL_x/strBL_y in
 * LabProgram.BLs or writes the dragged offset back into them, places the panel relative to a
 * linked object, and then calls Refresh. The isChanged flag ties these steps together: any step
 * that moves or restyles the object sets it, and Refresh clears it after redrawing.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Panel2DVisualDataObject_S : MonoBehaviour {
	public Image imageControlVector; // Image
	public Image imageLine; // 线条图像引用
	public RectTransform rectTransformLine; // 线条图像RectTransform组件引用
	public Image imageControlBox;	// Image
	public Image imageRect; // 背景矩形图像引用
	public RectTransform rectTransformRect;	// 背景矩形图像RectTransform组件引用
	public GameObject gmePanelTextHandle;	// GameObject
	public Image imagePanelTextHandle; // Panel背景图像引用
	public Text textHandle; // Panel面板文本框
	public Shadow shadowTextHandle;	// 文本阴影组件引用
	public Outline outLineLine;	// 线条轮廓
	public Outline outLineRect;	// 矩形轮廓
	public Outline outLineVector;	// 控制箭头轮廓
	public Outline outLineBox;	// 控制盒子轮廓
	public GameObject gmeTextTiShi;

	public GameObject gmeCameraMain;
	public CameraMain_S cameraMain_S;
	GameObject gmeCanvasMain;

	public GameObject text_Arial;
	public GameObject text_simhei;
	public GameObject text_simkai;
	Font font_Arial;
	Font font_simhei;
	Font font_simkai;

	/// <summary>
	/// Set by OnHandleDown and cleared by OnHandleUp. While true, Update tracks the mouse and
	/// LateUpdate writes values into the blocks instead of reading them.
	/// </summary>
	bool isHandleDown = false;

	public LabObject2DVisualData labObj2DVisualData;

	/// <summary>
	/// 1 for a vector and 2 for a box. If the name matches neither prefix it stays 0, and Refresh
	/// then takes the box path.
	/// </summary>
	int iType;

	// 触点碰碰状态需要记录的变量
	float fTouchTime;
	bool isTouchMoved;
	Vector2 vctTouchPosition;

	/// <summary>
	/// Both start at 0, so the first LateUpdate always takes the resize branch.
	/// </summary>
	float fScreenWidth, fScreenHeight;					// 屏幕宽度高度，以检测分辨率的变化


	/// <summary>
	/// Compared with freshly read block values so that isChanged is raised only when a value really
	/// differs.
	/// </summary>
	float fOldRelativeX, fOldRelativeY;        // 旧版的相对位置数据，用来检测是否有变化

	/// <summary>
	/// Set in OnHandleDown to the gap between the mouse and the handle at press time. The drag then
	/// keeps the grabbed point under the cursor instead of snapping the handle's pivot to it.
	/// </summary>
	float fDx;                                // 当前点击位置与手柄左下角的间距x轴方向
	float fDy;								// 当前点击位置与手柄左下角的间距y轴方向



	void Awake () {
		int a;			// 显示名称的序号偏移，保证显示名称不重复
		int b;        	// 遍历Lab3D.labObjs使用的计数变量
		bool isNameUsed;

		// The three objects must exist in the scene. Their Text fonts are cached so Refresh can
		// switch fonts by name.
		text_Arial = GameObject.Find("TEXT_ARIAL");
		text_simhei = GameObject.Find("TEXT_SIMHEI");
		text_simkai = GameObject.Find("TEXT_SIMKAI");
		font_Arial = text_Arial.GetComponent<Text>().font;
		font_simhei = text_simhei.GetComponent<Text>().font;
		font_simkai = text_simkai.GetComponent<Text>().font;

		rectTransformLine = imageLine.gameObject.GetComponent<RectTransform>();
		rectTransformRect = imageRect.gameObject.GetComponent<RectTransform>();

		labObj2DVisualData = new LabObject2DVisualData();
		labObj2DVisualData.gmeObj = this.gameObject;
		// The post-increment uses the current counter value and then advances it. For example,
		// with ObjNameNO 7 the name becomes "LabPanel2DVectorNo7" and the counter becomes 8.
		if (this.gameObject.name.StartsWith("LabPanel2DVector")) {		// 控制矢量，iType等于1
			this.gameObject.name = "LabPanel2DVectorNo" + Lab3D.ObjNameNO ++;
			iType = 1;
		} else if (this.gameObject.name.StartsWith("LabPanel2DBox")) {	// 控制盒子，iType等于2
			this.gameObject.name = "LabPanel2DBoxNo" + Lab3D.ObjNameNO ++;
			iType = 2;
		}
		labObj2DVisualData.name = this.gameObject.name;

		// Starts from the number just used (ObjNameNO - 1) and raises the offset a until no other
		// entry in Lab3D.labObjs has the same showName. For example, if "对象7" is taken, "对象8" is
		// tried next.
		a = 0;
		do {
			if (iType == 1) {
				labObj2DVisualData.showName = "对象" + (Lab3D.ObjNameNO - 1 + a);
			} else if (iType == 2) {
				labObj2DVisualData.showName = "对象" + (Lab3D.ObjNameNO - 1 + a);
			}
			isNameUsed = false;
			for (b = 0; b < Lab3D.labObjs.Count; b ++) {
				if (Lab3D.labObjs[b] != labObj2DVisualData && labObj2DVisualData.showName == Lab3D.labObjs[b].showName) {
					a ++;				// 名称已被占用，序号加1后重新检查
					isNameUsed = true;
					break;
				}
			}
		} while (isNameUsed);

		labObj2DVisualData.parentName = "";

		if (iType == 1) {
			labObj2DVisualData.prefabName = "LabObjectVector";
			labObj2DVisualData.type = "2D_Vector";		// 控制物体类型为2D_Vector
		} else if (iType == 2) {
			labObj2DVisualData.prefabName = "LabObjectBox";
			labObj2DVisualData.type = "2D_Box";		// 控制物体类型为2D_Box
		}

		// Refresh reapplies eulerAngles0 to the panel on every redraw.
		labObj2DVisualData.position0 = this.transform.position;		// 脚本挂载物体的初始位置
		labObj2DVisualData.eulerAngles0 = this.transform.eulerAngles;		// 脚本挂载物体的初始角度
		labObj2DVisualData.scale0 = this.transform.localScale;		// 脚本挂载物体的初始尺度

		labObj2DVisualData.isCastShadows = true;
		labObj2DVisualData.isRigidbody = false;		// 控制物体无刚体组件
		labObj2DVisualData.isSeparateXZ = false;					// X、Z是否分离

		labObj2DVisualData.limitPXType = 0;
		labObj2DVisualData.limitPYType = 0;
		labObj2DVisualData.limitPZType = 0;

		labObj2DVisualData.limitEXType = 0;
		labObj2DVisualData.limitEYType = 0;
		labObj2DVisualData.limitEZType = 0;

		labObj2DVisualData.limitVXType = 0;
		labObj2DVisualData.limitVYType = 0;
		labObj2DVisualData.limitVZType = 0;

		if (iType == 1) {
			labObj2DVisualData.colRect = new Color(1, 0.6470588f, 0.2941176f);		// 长方形的边框颜色
			labObj2DVisualData.colControl = new Color(1, 0.6470588f, 0.2941176f); 	// 箭头或者盒子的边框颜色
		} else if (iType == 2) {
			labObj2DVisualData.colRect = new Color(1, 1, 1, 0.5f);	// 盒子的矩形颜色不透明度为128
			labObj2DVisualData.colControl = new Color(1, 0.6470588f, 0.2941176f); 	// 箭头或者盒子的边框颜色
		}

		if (iType == 1) {
			labObj2DVisualData.textString = "对象";  // 文本框中的文本
		} else {
			labObj2DVisualData.textString = "对象";  // 文本框中的文本
		}

		labObj2DVisualData.textColor = new Color(1, 1, 1, 1);	// 初始化文本颜色，实质为不透明的白色

		labObj2DVisualData.textSize = 15;						// 初始化文本的字体尺寸

		labObj2DVisualData.isTextActive = true;				// 文本是否显示

		labObj2DVisualData.isTextShadow = true; 			// 是否开启文本阴影

		labObj2DVisualData.isText3D = false;	// 文本是否具备3D效果

		labObj2DVisualData.textEulerAngles = Vector3.zero;	// 初始化文本的倾斜角度

		// Fully transparent, so the shadow is invisible until a color with alpha is set, even
		// though isTextShadow is true.
		labObj2DVisualData.textShadowColor = new Color(0, 0, 0, 0);

		labObj2DVisualData.textFont = "黑体";				// 初始化文本的字体

		labObj2DVisualData.textFontStyle = "Normal";			// 初始化文本的字体样式

		labObj2DVisualData.textBGColor = new Color(1f, 1f, 1f, 0.125f);		// 文本标签的背景颜色

		labObj2DVisualData.iTextLookAtType = 0;

		// Sentinel value that Start checks before resolving labObjTextLink by show name.
		labObj2DVisualData.strTextLinkOtherObjectShowName = "Not Follower"; // 跟随的另一个标签名称

		labObj2DVisualData.isMenuEnable = true;
		// The menu has two entries, both with state 2. PopMenu sets iShowType when the menu is
		// shown.
		labObj2DVisualData.labMenu = new LabMenu();
		labObj2DVisualData.labMenu.menuPosition = new Vector3(30, 30, 0);
		labObj2DVisualData.labMenu.iCount = 2;
		labObj2DVisualData.labMenu.strMenu = new string[2];
		labObj2DVisualData.labMenu.iMenuState = new int[2];
		labObj2DVisualData.labMenu.isShowing = false;

		labObj2DVisualData.labMenu.strMenu[0] = "设置...";
		labObj2DVisualData.labMenu.iMenuState[0] = 2;
		labObj2DVisualData.labMenu.strMenu[1] = "菜单";
		labObj2DVisualData.labMenu.iMenuState[1] = 2;
		labObj2DVisualData.settingDialogName = "PanelData2DVisualData_S";
	
		// Once added, other code can find this object through Lab3D.labObjs and
		// Lab3D.FindLabObjectByShowName.
		Lab3D.labObjs.Add(labObj2DVisualData);
	}
	
	void Start () {
		gmeCameraMain = GameObject.Find ("LabCamera");		// LabCamera
		if (gmeCameraMain == null) {		// 找不到名为LabCamera的游戏物体
			Debug.Log ("未能找到游戏物体LabCamera，这会影响3D文本框和3D控制盒子的正常运行");
		}
		cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S> ();

		gmeCanvasMain = GameObject.Find ("LabSetting");
		if (gmeCanvasMain == null) {		// 找不到名为LabSetting的游戏物体
			Debug.LogError ("未能找到游戏物体LabSetting，这会影响3D文本框和3D控制盒子的正常运行");
		}

		// The link is resolved in Start rather than Awake. Unity runs Awake on every object loaded
		// with the scene before any Start, so objects registered in their own Awake can already be
		// found.
		if (labObj2DVisualData.strTextLinkOtherObjectShowName != "Not Follower")
		{
			labObj2DVisualData.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DVisualData.strTextLinkOtherObjectShowName);
		}

		isHandleDown = false;			// 手柄没有被按下

		// Forces Refresh to apply the full layout once, even when both relative values are still
		// zero.
		labObj2DVisualData.isChanged = true;           // 第一次更新需要强制更新一次
	
		Refresh ();

	}

	void Update () {
		Touch touch0;

		// The object keeps the LabHand layer only while it is also Lab3D.lastSelectedGmeObjName.
		// Otherwise it falls back to LabObject, which turns the outlines off in Refresh.
		if (this.gameObject.layer != LayerMask.NameToLayer("LabHand") || Lab3D.lastSelectedGmeObjName != this.gameObject.name) {
			this.gameObject.layer = LayerMask.NameToLayer("LabObject");		// 未被选中，恢复为普通图层
		}

		// Converts screen pixels into the panel's local units. For example, mouse x 300, panel x
		// 200, fDx 10 and lossyScale 2 give (300-200-10)/2 = 45. The old values are synced so
		// that, after release, the read branch in LateUpdate does not report a false change.
		if (isHandleDown == true) {		// 手柄被按下时，根据鼠标位置计算相对位置
			labObj2DVisualData.fRelativeX = (Input.mousePosition.x - this.transform.position.x - fDx) / this.transform.lossyScale.x;
			labObj2DVisualData.fRelativeY = (Input.mousePosition.y - this.transform.position.y - fDy) / this.transform.lossyScale.y;
			fOldRelativeX = labObj2DVisualData.fRelativeX;
			fOldRelativeY = labObj2DVisualData.fRelativeY;
			labObj2DVisualData.isChanged = true;           // 设置数据类的显示状态改变标志
		}

		// Long press: a single touch held still for more than 0.5 s and then lifted opens the
		// menu, but only while this object is selected (LabHand layer).
		if (Input.touchCount == 1) {
			touch0 = Input.GetTouch(0);
			if (touch0.phase == TouchPhase.Began) {
				vctTouchPosition = touch0.position;
			} else if (touch0.phase == TouchPhase.Ended) {
				if (Time.realtimeSinceStartup - fTouchTime > 0.5f && isTouchMoved == false) {          // 触点停留时间超过0.5S
					fTouchTime = Time.realtimeSinceStartup;
					if (this.gameObject.layer == LayerMask.NameToLayer("LabHand")) {
						PopMenu();
					}
				}
			}

			// Distance is measured from where the touch began. Moving more than 10 px marks the
			// touch as moved until the touch count changes from 1.
			if (Vector2.Distance(vctTouchPosition, Input.GetTouch(0).position) > 10) {
				fTouchTime = Time.realtimeSinceStartup;
				isTouchMoved = true;
			}
		} else {
			fTouchTime = Time.realtimeSinceStartup;
			isTouchMoved = false;
		}
	}

	/// <summary>
	/// Computes textPosition, the offset LateUpdate uses to place the panel. With no link it is the
	/// panel's own absolute position. With a link it is (linked position - panel position) / canvas
	/// scale. Objects whose names start with the listed prefixes use their transform position
	/// directly; others are projected with Camera.main.WorldToScreenPoint. A link whose data has no
	/// GameObject is dropped.
	/// </summary>
	void ReSetPosition() {
		Vector2 v;
		string strLinkName;

		if (labObj2DVisualData.labObjTextLink == null) {		// 如果不存在
			labObj2DVisualData.textPosition = (Vector2)labObj2DVisualData.gmeObj.transform.position;
		} else if (labObj2DVisualData.labObjTextLink.gmeObj != null) {
			strLinkName = labObj2DVisualData.labObjTextLink.gmeObj.name;
			if (strLinkName.StartsWith ("LabObjectTable") || strLinkName.StartsWith ("LabObjectCurve")
				|| strLinkName.StartsWith ("UNREADABLE_PREFIX_1") || strLinkName.StartsWith ("UNREADABLE_PREFIX_2")) {
				labObj2DVisualData.textPosition = new Vector2 (
					(labObj2DVisualData.labObjTextLink.gmeObj.transform.position.x - labObj2DVisualData.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
					(labObj2DVisualData.labObjTextLink.gmeObj.transform.position.y - labObj2DVisualData.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);
			} else {
				v = Camera.main.WorldToScreenPoint (labObj2DVisualData.labObjTextLink.gmeObj.transform.position);
				labObj2DVisualData.textPosition = (v - (Vector2)labObj2DVisualData.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
			}
		} else {
			labObj2DVisualData.labObjTextLink = null;
		}
	}

	 // 每帧在Update后调用一次
	public void LateUpdate() {
		int ilbs; 				// 积木块数组索引
		int iSeparator;
		float fValue;
		string strObjName, strMessage;
		LabObject labObjTemp;
		string strLinkName;

		// Runs on the first frame and whenever the screen resolution changes. It forces a redraw,
		// resets the scale to 1 and recaptures the link offset from the panel's current placement.
		if ((fScreenWidth != Screen.width) || (fScreenHeight != Screen.height)) {
			labObj2DVisualData.isChanged = true;
			fScreenWidth = Screen.width;
			fScreenHeight = Screen.height;
			this.gameObject.transform.localScale = new Vector3(1, 1, 1);
			ReSetPosition ();
		}

		if (isHandleDown == false) {		// 手柄没有被按下，由积木块的值决定相对位置
			// The block value maps to local units as value*50/fScale. For example, value 2 with
			// fScale_x 4 gives 25. NameToIndex returns -1 when no block has that name, and the
			// offset is then left as it is.
			ilbs = LabProgram.NameToIndex(labObj2DVisualData.strBL_x);
			if (ilbs != -1) {
				fValue = float.Parse(LabProgram.BLs[ilbs].strValue);
				labObj2DVisualData.fRelativeX = fValue * 50f / labObj2DVisualData.fScale_x;
				if (fOldRelativeX != labObj2DVisualData.fRelativeX) {
					labObj2DVisualData.isChanged = true;           // 设置数据类的显示状态改变标志
					fOldRelativeX = labObj2DVisualData.fRelativeX;
				}
			}

			ilbs = LabProgram.NameToIndex(labObj2DVisualData.strBL_y);
			if (ilbs != -1) {
				fValue = float.Parse(LabProgram.BLs[ilbs].strValue);
				labObj2DVisualData.fRelativeY = fValue * 50f / labObj2DVisualData.fScale_y;
				if (fOldRelativeY != labObj2DVisualData.fRelativeY) {
					labObj2DVisualData.isChanged = true;
					fOldRelativeY = labObj2DVisualData.fRelativeY;
				}
			}
		} else {							// 手柄被按下，把相对位置写回积木块
			// This is the inverse mapping, relative*0.02*fScale, so 25 units with fScale_x 4
			// writes "2". Blocks of type BL_TYPE_EXCLUDED are not written.
			ilbs = LabProgram.NameToIndex(labObj2DVisualData.strBL_x);
			if (ilbs != -1 && LabProgram.BLs[ilbs].strType != "BL_TYPE_EXCLUDED") {
				fValue = labObj2DVisualData.fRelativeX * 0.02f * labObj2DVisualData.fScale_x;
				LabProgram.BLs[ilbs].strValue = fValue.ToString();
				// If the block name contains "NAME_SEPARATOR", the text before the match is
				// treated as another lab object's show name. The substring starting one character
				// after the match start is sent to that object as a LINK_MESSAGE. The new value is
				// stored in LabProgram.strValue_tmp first so the receiver can read it.
				iSeparator = LabProgram.BLs[ilbs].name.IndexOf("NAME_SEPARATOR");
				if (iSeparator != -1) {
					strObjName = LabProgram.BLs[ilbs].name.Substring(0, iSeparator);
					strMessage = LabProgram.BLs[ilbs].name.Substring(iSeparator + 1, LabProgram.BLs[ilbs].name.Length - iSeparator - 1);
					labObjTemp = Lab3D.FindLabObjectByShowName(strObjName);
					if (labObjTemp != null) {
						LabProgram.strValue_tmp = LabProgram.BLs[ilbs].strValue;
						labObjTemp.gmeObj.SendMessage("LINK_MESSAGE", strMessage);
					}
				}
			}

			ilbs = LabProgram.NameToIndex(labObj2DVisualData.strBL_y);
			if (ilbs != -1 && LabProgram.BLs[ilbs].strType != "BL_TYPE_EXCLUDED") {
				fValue = labObj2DVisualData.fRelativeY * 0.02f * labObj2DVisualData.fScale_y;
				LabProgram.BLs[ilbs].strValue = fValue.ToString();
				iSeparator = LabProgram.BLs[ilbs].name.IndexOf("NAME_SEPARATOR");
				if (iSeparator != -1) {
					strObjName = LabProgram.BLs[ilbs].name.Substring(0, iSeparator);
					strMessage = LabProgram.BLs[ilbs].name.Substring(iSeparator + 1, LabProgram.BLs[ilbs].name.Length - iSeparator - 1);
					labObjTemp = Lab3D.FindLabObjectByShowName(strObjName);
					if (labObjTemp != null) {
						LabProgram.strValue_tmp = LabProgram.BLs[ilbs].strValue;
						labObjTemp.gmeObj.SendMessage("LINK_MESSAGE", strMessage);
					}
				}
			}
		}

// 标签位置跟随链接对象位置发生改变
		if (this.gameObject.layer == LayerMask.NameToLayer("LabHand") && labObj2DVisualData.isTextPositionLock == false) {
			// While selected and not locked, the offset is recaptured from wherever the panel now
			// sits, so the panel is not pulled back to its link. Otherwise, the branches below
			// move the panel to follow its link.
			ReSetPosition ();
		} else if (labObj2DVisualData.labObjTextLink == null) {		// 如果不存在
			// Without a link, textPosition is an absolute position, so the panel is only snapped
			// to it while selected.
			if (this.gameObject.layer == LayerMask.NameToLayer("LabHand")) {
				this.transform.position = labObj2DVisualData.textPosition;
			}
		} else if (labObj2DVisualData.labObjTextLink.gmeObj != null) {
			strLinkName = labObj2DVisualData.labObjTextLink.gmeObj.name;
			if (strLinkName.StartsWith ("LabObjectTable") || strLinkName.StartsWith ("LabObjectCurve")
				|| strLinkName.StartsWith ("UNREADABLE_PREFIX_1") || strLinkName.StartsWith ("UNREADABLE_PREFIX_2")) {
				// This is the inverse of ReSetPosition. For example, textPosition 40 with canvas
				// scale 2 and the linked object at x 600 places the panel at 600 - 80 = 520.
				this.transform.position = (Vector2)(labObj2DVisualData.labObjTextLink.gmeObj.transform.position - 
					labObj2DVisualData.textPosition * gmeCanvasMain.transform.localScale.x);
			} else {
				this.transform.position = (Vector2)(Camera.main.WorldToScreenPoint(labObj2DVisualData.labObjTextLink.gmeObj.transform.position) - 
					labObj2DVisualData.textPosition * gmeCanvasMain.transform.localScale.x);
			}
		} else {
			labObj2DVisualData.labObjTextLink = null;
		}
		
		// Called every frame. Most of the work inside Refresh is skipped unless the text or
		// isChanged differs.
		Refresh ();		// 更新控制盒子、矢量箭头、文本框的显示效果
	}
		
	// 
	public void Refresh() 
	{
		string strTXT;
		int i; 				// 积木块数组索引
		string str;
		float fValue;
		float wR, hR;				// 背景矩形的宽度和高度
		float xPivot, yPivot;		// 背景矩形的轴心
		float xScale, yScale;		// 背景矩形的缩放，用于翻转方向

		// Each "{blockName}" in the template is replaced by that block's value, formatted with
		// Lab3D.strNumberRule. For example, "v={vx}" with vx = "1.5" becomes "v=" followed by 1.5
		// in that format.
		strTXT = labObj2DVisualData.strHandleText;						//

		for (i = 0; i < LabProgram.BLs.Count; i ++) 
		{		// 检查积木块数组

			if (strTXT.Contains("{" + LabProgram.BLs[i].name + "}")) 					// 找到积木块
			{
				fValue = float.Parse(LabProgram.BLs[i].strValue);
				str = fValue.ToString(Lab3D.strNumberRule);

				strTXT = strTXT.Replace("{" + LabProgram.BLs[i].name + "}", str);
			}
		}

		// Text styling is rebuilt only when the substituted text differs from what is shown or a
		// change was flagged. An unrecognised font name or style keeps the current one.
		if (strTXT != textHandle.text || labObj2DVisualData.isChanged == true)
		{
			textHandle.fontSize = (int)(labObj2DVisualData.textSize);

			if (labObj2DVisualData.textFont == "Arial")					// 字体为ARIAL
			{
				textHandle.font = font_Arial;		// 使用ARIAL字体
			} else if (labObj2DVisualData.textFont == "黑体")
			{
				textHandle.font = font_simhei;		// 使用黑体
			} else if (labObj2DVisualData.textFont == "楷体")
			{
				textHandle.font = font_simkai;		// 使用楷体
			}

			if (labObj2DVisualData.textFontStyle == "Normal")
			{
				textHandle.fontStyle = FontStyle.Normal;
			}
			else if (labObj2DVisualData.textFontStyle == "Bold")
			{
				textHandle.fontStyle = FontStyle.Bold;
			}
			else if (labObj2DVisualData.textFontStyle == "Italic")
			{
				textHandle.fontStyle = FontStyle.Italic;
			}
			else if (labObj2DVisualData.textFontStyle == "Bold and Italic")
			{
				textHandle.fontStyle = FontStyle.BoldAndItalic;
			}

			textHandle.text = strTXT;
			textHandle.color = labObj2DVisualData.textColor;

			shadowTextHandle.effectColor = labObj2DVisualData.textShadowColor;
			// Offset (d, -d) places the shadow d units right and d units down.
			shadowTextHandle.effectDistance = new Vector2(labObj2DVisualData.fShadowDeep, -labObj2DVisualData.fShadowDeep);

			imagePanelTextHandle.color = labObj2DVisualData.textBGColor;

			// 调整长方形背景板大小
			if (Lab3D.iPlayStation == 0 || Lab3D.iPlayStation == 2)
			{
				// When iPlayStation is 0 or 2, the background follows the text size with 4 px of
				// padding on each side. In other modes it only grows, and only when the text gets
				// wider.
				gmePanelTextHandle.GetComponent<RectTransform>().sizeDelta 
					= new Vector2(textHandle.preferredWidth + 8, textHandle.preferredHeight + 8);
			}
			else if (textHandle.preferredWidth + 8 > gmePanelTextHandle.GetComponent<RectTransform>().sizeDelta.x)
			{
				gmePanelTextHandle.GetComponent<RectTransform>().sizeDelta 
					= new Vector2(textHandle.preferredWidth + 8, textHandle.preferredHeight + 8);
			}
		}

		if (labObj2DVisualData.isChanged == true)
		{
			// Cleared before the redraw, so any change flagged later in this frame is handled on
			// the next call.
			labObj2DVisualData.isChanged = false;

			this.gameObject.transform.eulerAngles = labObj2DVisualData.eulerAngles0;

			if (iType == 1) {
				imageLine.color = labObj2DVisualData.colRect;
				imageControlVector.color = labObj2DVisualData.colControl;

				// 57.29578 converts the radian result of Math3D.XYToRad to degrees. The arrow sits
				// at the relative offset and points along it.
				imageControlVector.gameObject.transform.localPosition = new Vector3(labObj2DVisualData.fRelativeX, labObj2DVisualData.fRelativeY, 0);
				imageControlVector.gameObject.transform.localEulerAngles = new Vector3(0, 0, 57.29578f * Math3D.XYToRad(labObj2DVisualData.fRelativeX, labObj2DVisualData.fRelativeY));

				// The line runs from the origin to the arrow and is 10 units shorter than the
				// offset. For example, (30, 40) gives length 50 - 10 = 40 and thickness 8.
				rectTransformLine.sizeDelta = new Vector2 (Mathf.Sqrt (labObj2DVisualData.fRelativeX * labObj2DVisualData.fRelativeX +
					labObj2DVisualData.fRelativeY * labObj2DVisualData.fRelativeY) - 10, 8);

				imageLine.gameObject.transform.localEulerAngles = imageControlVector.gameObject.transform.localEulerAngles;

				gmePanelTextHandle.transform.localPosition = imageControlVector.gameObject.transform.localPosition + labObj2DVisualData.vctHandleRelation;
			} else {
				imageRect.color = labObj2DVisualData.colRect;
				imageControlBox.color = labObj2DVisualData.colControl;

				// The rectangle spans from the origin to the box. A negative offset flips it with
				// scale -1 around pivot 0 so it grows toward the box. An axis of magnitude 4 or
				// less is drawn 4 wide and centred (pivot 0.5). For example, (-20, 3) gives width
				// 20 with xScale -1, and height 4 with yPivot 0.5.
				imageControlBox.gameObject.transform.localPosition = new Vector3(labObj2DVisualData.fRelativeX, labObj2DVisualData.fRelativeY, 0);

				wR = Mathf.Abs(labObj2DVisualData.fRelativeX);
				hR = Mathf.Abs(labObj2DVisualData.fRelativeY);
				xPivot = 0.0f;
				yPivot = 0.0f;
				xScale = 1.0f;
				yScale = 1.0f;

				if (labObj2DVisualData.fRelativeX < 0) {
					xScale = -1.0f;
				}
				if (labObj2DVisualData.fRelativeY < 0) {
					yScale = -1.0f;
				}

				if (Mathf.Abs(labObj2DVisualData.fRelativeX) <= 4) {
					wR = 4;
					xPivot = 0.5f;
				}
				if (Mathf.Abs(labObj2DVisualData.fRelativeY) <= 4) {
					hR = 4;
					yPivot = 0.5f;
				}

				rectTransformRect.pivot = new Vector2(xPivot, yPivot);
				rectTransformRect.sizeDelta = new Vector2(wR, hR);

				imageRect.transform.localPosition = new Vector2(0, 0);
				imageRect.transform.localScale = new Vector2(xScale, yScale);

				gmePanelTextHandle.transform.localPosition = imageControlBox.gameObject.transform.localPosition + labObj2DVisualData.vctHandleRelation;
			}
		}

		// Outlines are shown only while this object is selected (LabHand layer).
		if (this.gameObject.layer == LayerMask.NameToLayer("LabHand")) {    // 图层为LabHand
			if (iType == 1) {
				outLineLine.enabled = true;
				outLineVector.enabled = true;
			} else {
				outLineRect.enabled = true;
				outLineBox.enabled = true;
			}
		} else {							// 否则，图层不是LabHand
			if (iType == 1) {
				outLineLine.enabled = false;
				outLineVector.enabled = false;
			} else {
				outLineRect.enabled = false;
				outLineBox.enabled = false;
			}
		}
	}

	/// <summary>
	/// Starts a drag. It records the grab offset for Update and selects this object.
	/// Lab3D.isMouseCtrlButton stays true until PopMenu resets it.
	/// </summary>
	public void OnHandleDown() {
		isHandleDown = true;

		Lab3D.isMouseCtrlButton = true;

		if (iType == 1) {
			fDx = Input.mousePosition.x - imageControlVector.gameObject.transform.position.x;
			fDy = Input.mousePosition.y - imageControlVector.gameObject.transform.position.y;
		} else {
			fDx = Input.mousePosition.x - imageControlBox.gameObject.transform.position.x;
			fDy = Input.mousePosition.y - imageControlBox.gameObject.transform.position.y;
		}
		this.gameObject.layer = LayerMask.NameToLayer ("LabHand");

		Lab3D.lastSelectedGmeObjName = this.gameObject.name;
	}

	
	/// <summary>
	/// After release, LateUpdate goes back to reading the offset from the blocks.
	/// </summary>
	public void OnHandleUp() {
		isHandleDown = false;
	}
	
	public void OnMouseDown() {
		Lab3D.lastSelectedGmeObjName = this.gameObject.name;
		this.gameObject.layer = LayerMask.NameToLayer ("LabHand");
	}
	
	public void OnMouseUp() {
		// Any other mouseState value leaves the menu closed.
		if (Lab3D.mouseState == 2 || Lab3D.mouseState == 3) {
			PopMenu ();
		}
	}

	/// <summary>
	/// Shows the shared pop-up menu held by the camera script and binds this object's data to it.
	/// The menu is placed 15 px right of the mouse and moved to the last sibling, so Unity UI draws
	/// it above its siblings.
	/// </summary>
	public void PopMenu(){

		cameraMain_S.gmePanelPopMenu.SetActive(true);
		labObj2DVisualData.labMenu.iShowType = 2;
		_PanelPopMenu_S ipm_s = cameraMain_S.gmePanelPopMenu.GetComponent<_PanelPopMenu_S>();
		ipm_s.labObj = labObj2DVisualData;
		ipm_s.ReSetRect();
		Lab3D.menuLabObject = labObj2DVisualData;
		cameraMain_S.gmePanelPopMenu.transform.position = Input.mousePosition + new Vector3(15, 0, 0);
		int label = cameraMain_S.gmePanelPopMenu.transform.parent.childCount;
		cameraMain_S.gmePanelPopMenu.transform.SetSiblingIndex(label - 1);
		Lab3D.isMouseCtrlButton = false;
	}


public void SetPropertyPanel() {

	}
	}
