/*
 * Builds a lab device from seven child copies of one prefab and keeps its saved and live transform
 * values in step with a LabObjectOptics record that it registers with Lab3D. Awake creates the
 * copies, each with its own cloned material and BoChang value, and fills in the record's names,
 * limits, menu and initial transform. Start copies the saved values into the live ones and adds
 * six entries to LabProgram.BLs. Each Update writes the current transform back into the saved
 * fields and switches the position-limit types when the main camera's projection changes.
 * SetPropertyPanel and ApplyPropertyPanel fill a settings list in Lab3D.propertySets and read it
 * back by position, so both must keep the same order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class _FuSeJiGuangBi_S : MonoBehaviour
{
	/// <summary>
	/// Child found by name prefix in Awake; each copy is placed at its position and oriented from
	/// its up axis, so Awake fails if no such child exists.
	/// </summary>
	GameObject Xin;

	GameObject _FuSejiGuang_red;
	GameObject _FuSejiGuang_orange;
	GameObject _FuSejiGuang_yellow;
	GameObject _FuSejiGuang_green;
	GameObject _FuSejiGuang_cyan;
	GameObject _FuSejiGuang_blue;
	GameObject _FuSejiGuang_purple;

	/// <summary>
	/// Holds the seven copies in creation order (red first, purple last); PreparObjDatasForRun
	/// walks it to set YCXInt on each.
	/// </summary>
	public List<GameObject> ColorGam = new List<GameObject>();

	/// <summary>
	/// Is2D and Is3D remember which limit types were last written: Is3D after writing 0s, Is2D
	/// after writing 2s, so Update rewrites them only when the projection flips.
	/// </summary>
	bool Is2D;
	bool Is3D;
	/// <summary>
	/// Last boolDates[0] value pushed to the copies; starts false, so the first
	/// PreparObjDatasForRun pushes the true that Awake stores.
	/// </summary>
	bool YCX;

	Material red_Mat;
	Material orange_Mat;
	Material yellow_Mat;
	Material green_Mat;
	Material cyan_Mat;
	Material blue_Mat;
	Material purple_Mat;

	LabObjectOptics labObj;


	void Awake ()
	{
		Xin = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "Xin");

		// Each colour block loads the same prefab and clones its own material, so the seven
		// renderers and FuSeMat references never share one material instance.
		_FuSejiGuang_red = Instantiate (Resources.Load ("_002Prefabs/二向色筒/自带读取")) as GameObject;
		red_Mat = Instantiate (Resources.Load ("_006Materials/红_线性")) as Material;
		_FuSejiGuang_red.GetComponent<MeshRenderer> ().material = red_Mat;
		_GuangXian_S ListRed = _FuSejiGuang_red.GetComponent<_GuangXian_S> ();
		ListRed.FZXBool = false;
		ListRed.AngBool = false;
		// BoChang falls across the seven blocks as 660, 615, 589.3, 560, 510, 460, 410, in the
		// same order the copies are added to ColorGam.
		ListRed.BoChang = 660;
		ListRed.FanXiangLength = 1;
		ListRed.FuSeMat = red_Mat;
		ListRed.IsFuSe = true;
		ListRed.ZheShe_FanShe = false;
		ListRed.ShuaiJian = false;
		_FuSejiGuang_red.transform.position = Xin.transform.position;
		// The rotation turns the direction -Xin.up onto this object's forward, computed once here
		// and not updated when the device later rotates, except through the parenting below.
		_FuSejiGuang_red.transform.rotation = Quaternion.FromToRotation (-Xin.transform.up, this.transform.forward);
		// SetParent keeps the world pose just set, so the copy then moves and rotates with this
		// object.
		_FuSejiGuang_red.transform.SetParent (this.gameObject.transform);
		ColorGam.Add (_FuSejiGuang_red);

		// Same steps as the red block; only the material path and BoChang differ.
		_FuSejiGuang_orange = Instantiate (Resources.Load ("_002Prefabs/二向色筒/自带读取")) as GameObject;
		orange_Mat = Instantiate (Resources.Load ("_006Materials/橙_线性")) as Material;
		_FuSejiGuang_orange.GetComponent<MeshRenderer> ().material = orange_Mat;
		_GuangXian_S ListOrange = _FuSejiGuang_orange.GetComponent<_GuangXian_S> ();
		ListOrange.FZXBool = false;
		ListOrange.AngBool = false;
		ListOrange.BoChang = 615;
		ListOrange.FanXiangLength = 1;
		ListOrange.FuSeMat = orange_Mat;
		ListOrange.IsFuSe = true;
		ListOrange.ZheShe_FanShe = false;
		ListOrange.ShuaiJian = false;
		_FuSejiGuang_orange.transform.position = Xin.transform.position;
		_FuSejiGuang_orange.transform.rotation = Quaternion.FromToRotation (-Xin.transform.up, this.transform.forward);
		_FuSejiGuang_orange.transform.SetParent (this.gameObject.transform);
		ColorGam.Add (_FuSejiGuang_orange);

		_FuSejiGuang_yellow = Instantiate (Resources.Load ("_002Prefabs/二向色筒/自带读取")) as GameObject;
		yellow_Mat = Instantiate (Resources.Load ("_006Materials/黄_线性")) as Material;
		_FuSejiGuang_yellow.GetComponent<MeshRenderer> ().material = yellow_Mat;
		_GuangXian_S ListYellow = _FuSejiGuang_yellow.GetComponent<_GuangXian_S> ();
		ListYellow.FZXBool = false;
		ListYellow.AngBool = false;
		ListYellow.BoChang = 589.3f;
		ListYellow.FanXiangLength = 1;
		ListYellow.FuSeMat = yellow_Mat;
		ListYellow.IsFuSe = true;
		ListYellow.ZheShe_FanShe = false;
		ListYellow.ShuaiJian = false;
		_FuSejiGuang_yellow.transform.position = Xin.transform.position;
		_FuSejiGuang_yellow.transform.rotation = Quaternion.FromToRotation (-Xin.transform.up, this.transform.forward);
		_FuSejiGuang_yellow.transform.SetParent (this.gameObject.transform);
		ColorGam.Add (_FuSejiGuang_yellow);

		_FuSejiGuang_green = Instantiate (Resources.Load ("_002Prefabs/二向色筒/自带读取")) as GameObject;
		green_Mat = Instantiate (Resources.Load ("_006Materials/绿_线性")) as Material;
		_FuSejiGuang_green.GetComponent<MeshRenderer> ().material = green_Mat;
		_GuangXian_S ListGreen = _FuSejiGuang_green.GetComponent<_GuangXian_S> ();
		ListGreen.FZXBool = false;
		ListGreen.AngBool = false;
		ListGreen.BoChang = 560;
		ListGreen.FanXiangLength = 1;
		ListGreen.FuSeMat = green_Mat;
		ListGreen.IsFuSe = true;
		ListGreen.ZheShe_FanShe = false;
		ListGreen.ShuaiJian = false;
		_FuSejiGuang_green.transform.position = Xin.transform.position;
		_FuSejiGuang_green.transform.rotation = Quaternion.FromToRotation (-Xin.transform.up, this.transform.forward);
		_FuSejiGuang_green.transform.SetParent (this.gameObject.transform);
		ColorGam.Add (_FuSejiGuang_green);

		_FuSejiGuang_cyan = Instantiate (Resources.Load ("_002Prefabs/二向色筒/自带读取")) as GameObject;
		cyan_Mat = Instantiate (Resources.Load ("_006Materials/青_线性")) as Material;
		_FuSejiGuang_cyan.GetComponent<MeshRenderer> ().material = cyan_Mat;
		_GuangXian_S ListCyan = _FuSejiGuang_cyan.GetComponent<_GuangXian_S> ();
		ListCyan.FZXBool = false;
		ListCyan.AngBool = false;
		ListCyan.BoChang = 510;
		ListCyan.FanXiangLength = 1;
		ListCyan.FuSeMat = cyan_Mat;
		ListCyan.IsFuSe = true;
		ListCyan.ZheShe_FanShe = false;
		ListCyan.ShuaiJian = false;
		_FuSejiGuang_cyan.transform.position = Xin.transform.position;
		_FuSejiGuang_cyan.transform.rotation = Quaternion.FromToRotation (-Xin.transform.up, this.transform.forward);
		_FuSejiGuang_cyan.transform.SetParent (this.gameObject.transform);
		ColorGam.Add (_FuSejiGuang_cyan);

		_FuSejiGuang_blue = Instantiate (Resources.Load ("_002Prefabs/二向色筒/自带读取")) as GameObject;
		blue_Mat = Instantiate (Resources.Load ("_006Materials/蓝_线性")) as Material;
		_FuSejiGuang_blue.GetComponent<MeshRenderer> ().material = blue_Mat;
		_GuangXian_S ListBlue = _FuSejiGuang_blue.GetComponent<_GuangXian_S> ();
		ListBlue.FZXBool = false;
		ListBlue.AngBool = false;
		ListBlue.BoChang = 460;
		ListBlue.FanXiangLength = 1;
		ListBlue.FuSeMat = blue_Mat;
		ListBlue.IsFuSe = true;
		ListBlue.ZheShe_FanShe = false;
		ListBlue.ShuaiJian = false;
		_FuSejiGuang_blue.transform.position = Xin.transform.position;
		_FuSejiGuang_blue.transform.rotation = Quaternion.FromToRotation (-Xin.transform.up, this.transform.forward);
		_FuSejiGuang_blue.transform.SetParent (this.gameObject.transform);
		ColorGam.Add (_FuSejiGuang_blue);

		_FuSejiGuang_purple = Instantiate (Resources.Load ("_002Prefabs/二向色筒/自带读取")) as GameObject;
		purple_Mat = Instantiate (Resources.Load ("_006Materials/紫_线性")) as Material;
		_FuSejiGuang_purple.GetComponent<MeshRenderer> ().material = purple_Mat;
		_GuangXian_S ListPurple = _FuSejiGuang_purple.GetComponent<_GuangXian_S> ();
		ListPurple.FZXBool = false;
		ListPurple.AngBool = false;
		ListPurple.BoChang = 410;
		ListPurple.FanXiangLength = 1;
		ListPurple.FuSeMat = purple_Mat;
		ListPurple.IsFuSe = true;
		ListPurple.ZheShe_FanShe = false;
		ListPurple.ShuaiJian = false;
		_FuSejiGuang_purple.transform.position = Xin.transform.position;
		_FuSejiGuang_purple.transform.rotation = Quaternion.FromToRotation (-Xin.transform.up, this.transform.forward);
		_FuSejiGuang_purple.transform.SetParent (this.gameObject.transform);
		ColorGam.Add (_FuSejiGuang_purple);

		//给对象添加对象数据
		labObj = new LabObjectOptics ();
		labObj.gmeObj = this.gameObject;
		// Post-increment: the object name uses the old counter, e.g. ObjNameNO = 3 gives a name
		// ending in 3 and leaves the counter at 4.
		this.gameObject.name = "双线性偏光筒" + Lab3D.ObjNameNO++;
		labObj.name = this.gameObject.name;

		//显示名称不能与已有对象重复
		int h = 0;
		// The display name starts from the already incremented counter, so with the example above
		// it ends in 4, one past the object name.
		labObj.showName = "双线性偏光筒" + (Lab3D.ObjNameNO + h);
		for (int i = 0; i < Lab3D.labObjs.Count; i++) {
			if (object.ReferenceEquals (Lab3D.labObjs [i], labObj)) {
				continue;
			}
			if (labObj.showName == Lab3D.labObjs [i].showName) {
				h++;
				labObj.showName = "双线性偏光筒" + (Lab3D.ObjNameNO + h);
				// On a clash h grows and i = -1 restarts the scan from index 0, so the new name is
				// checked against every object again; e.g. if names ending in 4 and 5 exist the
				// result ends in 6.
				i = -1;
			}
		}

		labObj.parentName = string.Empty;
		labObj.prefabName = "双线性偏振筒";
		labObj.type = "双线性偏振筒";
		labObj.iSelectOrder = 0;

		labObj.position0 = this.transform.position;
		labObj.eulerAngles0 = this.transform.eulerAngles;
		labObj.scale0 = this.transform.localScale;

		labObj.isCastShadows = true;//投射阴影
		labObj.isRigidbody = false;//启用重力

		// Orthographic main camera gets limit type 0 on all axes and sets Is3D; perspective gets 2
		// and sets Is2D, matching what Update switches between.
		if (UnityEngine.Camera.main.orthographic) {
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
		} else {
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is2D = true;
		}
		// Allowed positions are the desktop box shrunk by 1 on x each side, raised by 2.01 and
		// lowered by 1 on y, and shrunk by 1.25 on z each side.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2.01f, Lab3D.labScene.desktopMin.z +  1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z -  1.25f);

		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;

		// boolDates[0] is the flag shown in the settings panel and pushed to the copies as YCXInt;
		// it starts true.
		labObj.boolDates.Add (true);

		labObj.x0 = this.transform.position.x;
		labObj.y0 = this.transform.position.y;
		labObj.z0 = this.transform.position.z;

		labObj.rx0 = this.transform.eulerAngles.x;
		labObj.ry0 = this.transform.eulerAngles.y;
		labObj.rz0 = this.transform.eulerAngles.z;

		// Scale x, y and z are stored as dLength, dWidth and dHeight respectively.
		labObj.dLength0 = this.gameObject.transform.localScale.x;
		labObj.dWidth0 = this.gameObject.transform.localScale.y;
		labObj.dHeight0 = this.gameObject.transform.localScale.z;

		labObj.isMenuEnable = true;

		//右击菜单选项
		labObj.labMenu = new LabMenu ();
		labObj.labMenu.menuPosition = new Vector3 (0f, 0f, 0f);           //相对于当前物体 菜单呼叫坐标
		// iCount must match the length of both arrays below; both entries use state 2.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu [0] = "设置";
		labObj.labMenu.iMenuState [0] = 2;
		labObj.labMenu.strMenu [1] = "重置";
		labObj.labMenu.iMenuState [1] = 2;

		labObj.settingDialogName = "双线性偏振筒设置界面";

		//将当前对象放进主类的对象列表中
		Lab3D.labObjs.Add (labObj);
	}


	void Start ()
	{
		// PreparObjDatasForRun runs first so labObj.x through rz hold the transform captured in
		// Awake before their text is stored as initial values.
		LabProgram.BL a;

		PreparObjDatasForRun ();

		//添加变量值列表
		a = new LabProgram.BL ();
		// Names are built from showName as it is at Start; nothing here updates these entries if
		// the name is later changed in the panel.
		a.name = this.labObj.showName + " -X位置";
		a.strType = string.Empty;
		a.strNote = "单位：m 类型：double 默认保留6位小数";
		a.strInitValue = labObj.x.ToString ();
		a.strValue = a.strInitValue;
		LabProgram.BLs.Add (a);

		a = new LabProgram.BL ();
		a.name = this.labObj.showName + " -Y位置";
		a.strType = string.Empty;
		a.strNote = "单位：m 类型：double 默认保留6位小数";
		a.strInitValue = labObj.y.ToString ();
		a.strValue = a.strInitValue;
		LabProgram.BLs.Add (a);

		a = new LabProgram.BL ();
		a.name = this.labObj.showName + " -Z位置";
		a.strType = string.Empty;
		a.strNote = "单位：m 类型：double 默认保留6位小数";
		a.strInitValue = labObj.z.ToString ();
		a.strValue = a.strInitValue;
		LabProgram.BLs.Add (a);

		a = new LabProgram.BL ();
		a.name = this.labObj.showName + " -绕X角度";
		a.strType = string.Empty;
		a.strNote = "单位：° 类型：double 默认保留6位小数";
		a.strInitValue = labObj.rx.ToString ();
		a.strValue = a.strInitValue;
		LabProgram.BLs.Add (a);

		a = new LabProgram.BL ();
		a.name = this.labObj.showName + " -绕Y角度";
		a.strType = string.Empty;
		a.strNote = "单位：° 类型：double 默认保留6位小数";
		a.strInitValue = labObj.ry.ToString ();
		a.strValue = a.strInitValue;
		LabProgram.BLs.Add (a);

		a = new LabProgram.BL ();
		a.name = this.labObj.showName + " -绕Z角度";
		a.strType = string.Empty;
		a.strNote = "单位：° 类型：double 默认保留6位小数";
		a.strInitValue = labObj.rz.ToString ();
		a.strValue = a.strInitValue;
		LabProgram.BLs.Add (a);
	}


	void Update ()
	{
		// Records the transform before the limit handling and FixPosition, so the x0 to rz0 values
		// hold this frame's transform as it was before FixPosition ran.
		DealObjDatasInUpdate_RuningAndPause ();

		// Limit types change only on a projection switch; Is2D/Is3D prevent rewriting them every
		// frame.
		if (UnityEngine.Camera.main.orthographic) {
			if (Is2D) {
				labObj.limitPXType = 0;
				labObj.limitPYType = 0;
				labObj.limitPZType = 0;

				Is3D = true;
				Is2D = false;
			}
		} else if (Is3D) {
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;

			Is3D = false;
			Is2D = true;
		}
		Lab3D.FixPosition (labObj);
	}


	/// <summary>
	/// 
	/// 目的：
	///     在运行前，把labObj所有数据 赋值游戏对象体验数据
	/// 
	/// </summary>
	public virtual void PreparObjDatasForRun ()
	{
		// Live values are copied from the saved x0 to dHeight0 fields, which Awake set and Update
		// keeps refreshing, and the transform is then rebuilt from them.
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		labObj.dLength = labObj.dLength0;
		labObj.dWidth = labObj.dWidth0;
		labObj.dHeight = labObj.dHeight0;

		this.gameObject.transform.position = new Vector3 ((float)labObj.x, (float)labObj.y, (float)labObj.z);
		this.gameObject.transform.eulerAngles = new Vector3 ((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		// The scale is rebuilt as (dLength, dWidth, dHeight), the x, y and z that Awake captured
		// them from.
		this.gameObject.transform.localScale = new Vector3 ((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

		// The copies are touched only when the flag has changed: true sets YCXInt to -1 on every
		// copy, false sets 0.
		if (YCX != labObj.boolDates [0]) {
			for (int i = 0; i < ColorGam.Count; i++) {
				if (labObj.boolDates [0]) {
					ColorGam [i].GetComponent<_GuangXian_S> ().YCXInt = -1;
				} else {
					ColorGam [i].GetComponent<_GuangXian_S> ().YCXInt = 0;
				}
			}
			YCX = labObj.boolDates [0];
		}
	}


	/// <summary>
	/// 目的：
	/// 每帧把物体当前的位置和角度记录到labObj
	/// </summary>
	public virtual void DealObjDatasInUpdate_RuningAndPause ()
	{
		// Unity returns eulerAngles in the range 0 to 360, so rx0 to rz0 hold values in that range
		// even though the panel accepts -360 to 360.
		labObj.x0 = this.transform.position.x;
		labObj.y0 = this.transform.position.y;
		labObj.z0 = this.transform.position.z;

		labObj.rx0 = this.transform.eulerAngles.x;
		labObj.ry0 = this.transform.eulerAngles.y;
		labObj.rz0 = this.transform.eulerAngles.z;
	}

	#region 半永久函数

	//半永久函数：设置面板显示(Show panel for setting up property)
	void SetPropertyPanel ()
	{
		PropertySet set;

		// The list is cleared first because ApplyPropertyPanel reads it by fixed index from 0; the
		// rectangle is 450 by 256 with a content height of 200.
		Lab3D.propertySets.Clear ();
		Lab3D.rectPropertyRect = new Rect (0f, 0f, 450f, 256f);
		Lab3D.PropertyContentHeight = 200f;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		set = new PropertySet ();
		set.strName = string.Empty;
		set.strCenter = "当前装置";
		set.strType = "title";
		Lab3D.propertySets.Add (set);

		set = new PropertySet ();
		set.strName = "名称";
		set.strEnd = string.Empty;
		set.strType = "String";
		set.strPlaceholder = string.Empty;//占位符
		set.strProperty = labObj.showName;
		set.isStrCannotEmpty = true;//不能为空
		set.isNameOrder = true;
		Lab3D.propertySets.Add (set);

		set = new PropertySet ();
		// Index 2 holds the flag from boolDates[0]; indices 3 to 7 are five spacers and index 8 is
		// the next title.
		set.strName = "是否使用偏光镜异常效果";
		set.strEnd = string.Empty;
		set.strType = "boolean";
		set.bProperty = labObj.boolDates [0];
		Lab3D.propertySets.Add (set);

		for (int i = 0; i < 5; i++) {
			set = new PropertySet ();
			set.strType = "space";
			Lab3D.propertySets.Add (set);
		}

		set = new PropertySet ();
		set.strName = string.Empty;
		set.strCenter = "移动";
		set.strType = "title";
		Lab3D.propertySets.Add (set);

		set = new PropertySet ();
		set.strName = "X(水平)坐标位置";
		set.strEnd = "米";
		set.strType = "number";
		set.strPlaceholder = string.Empty;
		// Formatting with strNumberRule and parsing back rounds the shown value to that rule; x is
		// limited to -1..1, y to 0..1 and z to -0.75..0.75, all inclusive.
		set.dProperty = double.Parse (labObj.x0.ToString (Lab3D.strNumberRule));
		set.isStrCannotEmpty = true;
		set.isdMinMax = true;
		set.dmin = -1;
		set.isdminInclude = true;
		set.dmax = 1;
		set.isdmaxInclude = true;
		Lab3D.propertySets.Add (set);

		set = new PropertySet ();
		set.strName = "Y(垂直)坐标位置";
		set.strEnd = "米";
		set.strType = "number";
		set.strPlaceholder = string.Empty;
		set.dProperty = double.Parse (labObj.y0.ToString (Lab3D.strNumberRule));
		set.isStrCannotEmpty = true;
		set.isdMinMax = true;
		set.dmin = 0;
		set.isdminInclude = true;
		set.dmax = 1;
		set.isdmaxInclude = true;
		Lab3D.propertySets.Add (set);

		set = new PropertySet ();
		set.strName = "Z(前后)坐标位置";
		set.strEnd = "米";
		set.strType = "number";
		set.strPlaceholder = string.Empty;
		set.dProperty = double.Parse (labObj.z0.ToString (Lab3D.strNumberRule));
		set.isStrCannotEmpty = true;
		set.isdMinMax = true;
		set.dmin = -0.75;
		set.isdminInclude = true;
		set.dmax = 0.75;
		set.isdmaxInclude = true;
		Lab3D.propertySets.Add (set);

		set = new PropertySet ();
		set.strName = string.Empty;
		set.strCenter = "自转";
		set.strType = "title";
		Lab3D.propertySets.Add (set);

		set = new PropertySet ();
		set.strName = "绕X轴的角度";
		set.strEnd = "°";
		set.strType = "number";
		set.strPlaceholder = string.Empty;
		// Rotation fields are indices 13 to 15 after the title at 12, each limited to -360..360
		// inclusive.
		set.dProperty = double.Parse (labObj.rx0.ToString (Lab3D.strNumberRule));
		set.isStrCannotEmpty = true;
		set.isdMinMax = true;
		set.dmin = -360;
		set.isdminInclude = true;
		set.dmax = 360;
		set.isdmaxInclude = true;
		Lab3D.propertySets.Add (set);

		set = new PropertySet ();
		set.strName = "绕Y轴的角度";
		set.strEnd = "°";
		set.strType = "number";
		set.strPlaceholder = string.Empty;
		set.dProperty = double.Parse (labObj.ry0.ToString (Lab3D.strNumberRule));
		set.isStrCannotEmpty = true;
		set.isdMinMax = true;
		set.dmin = -360;
		set.isdminInclude = true;
		set.dmax = 360;
		set.isdmaxInclude = true;
		Lab3D.propertySets.Add (set);

		set = new PropertySet ();
		set.strName = "绕Z轴的角度";
		set.strEnd = "°";
		set.strType = "number";
		set.strPlaceholder = string.Empty;
		set.dProperty = double.Parse (labObj.rz0.ToString (Lab3D.strNumberRule));
		set.isStrCannotEmpty = true;
		set.isdMinMax = true;
		set.dmin = -360;
		set.isdminInclude = true;
		set.dmax = 360;
		set.isdmaxInclude = true;
		Lab3D.propertySets.Add (set);

		// The spacer and the last title at indices 16 and 17 are not read back by
		// ApplyPropertyPanel.
		set = new PropertySet ();
		set.strType = "space";
		Lab3D.propertySets.Add (set);

		set = new PropertySet ();
		set.strName = string.Empty;
		set.strCenter = "柱体";
		set.strType = "title";
		Lab3D.propertySets.Add (set);
	}


	// 半永久函数:把参数设置界面的内容应用到物体 
	// 注意：读取顺序必须与SetPropertyPanel中添加的顺序一致
	void ApplyPropertyPanel ()
	{
		// Index trace: skip title 0, name at 1, flag at 2, i += 6 skips spacers 3 to 7 and title
		// 8, position at 9 to 11, skip title 12, rotation at 13 to 15.
		int i = 0;
		i++;
		labObj.showName = Lab3D.propertySets [i++].strProperty;
		labObj.boolDates [0] = Lab3D.propertySets [i++].bProperty;
		i += 6;
		// Panel values go into the saved fields, and PreparObjDatasForRun then moves the object
		// there and pushes a changed flag to the copies.
		labObj.x0 = Lab3D.propertySets [i++].dProperty;
		labObj.y0 = Lab3D.propertySets [i++].dProperty;
		labObj.z0 = Lab3D.propertySets [i++].dProperty;
		i++;
		labObj.rx0 = Lab3D.propertySets [i++].dProperty;
		labObj.ry0 = Lab3D.propertySets [i++].dProperty;
		labObj.rz0 = Lab3D.propertySets [i++].dProperty;
		PreparObjDatasForRun ();
	}
	#endregion

}
