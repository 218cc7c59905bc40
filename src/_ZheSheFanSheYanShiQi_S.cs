/*
 * Sets up a lab object with a rotatable pen child and a spawned beam object (GuangXian), and keeps
 * both in step with a LabObjectOptics record registered in Lab3D.labObjs. Awake finds the
 * children, creates and attaches the beam, and fills the record's data lists in a fixed index
 * order. Start pushes that record onto the transform and the beam script, then publishes six
 * coordinate variables to LabProgram.BLs. Each frame, Update copies the transform back into the
 * record's base values, and LateUpdate turns the pen toward the pointer while it is selected.
 * SetPropertyPanel and ApplyPropertyPanel write and read Lab3D.propertySets by position, so their
 * entry orders must match.
 */
using UnityEngine;

public class _ZheSheFanSheYanShiQi_S : MonoBehaviour {
	/// <summary>
	/// Beam object instantiated in Awake and parented under the pen, so it turns with the pen.
	/// </summary>
	GameObject GuangXian;
	public GameObject jiGuangBi;
	public GameObject BanYuanBoLiZhuan;
	GameObject xin;
	/// <summary>
	/// Reference frame for pen aiming: its up axis decides which pointer hits count, and its right
	/// axis is the zero-angle direction.
	/// </summary>
	GameObject JGB_Angle;
	float Bi_angle;
	float AngleControl;
	Ray Bi_ray;
	RaycastHit Bi_hit;
	/// <summary>
	/// Set on press and cleared on release; while true, LateUpdate re-aims the pen every frame.
	/// </summary>
	public bool isSelect;
	/// <summary>
	/// Highest prediction-line index read from the beam script; it decides how many numeric entries
	/// the dropdown gets.
	/// </summary>
	float YCXNum;
	public float Rot_Z;
	/// <summary>
	/// Is2D and Is3D record which limit set was last applied, so Update rewrites the limit types
	/// only once per projection change.
	/// </summary>
	bool Is2D;
	bool Is3D;
	/// <summary>
	/// Shared record for this object; it is registered with Lab3D and read by the run, update and
	/// panel methods.
	/// </summary>
	LabObjectOptics labObj;
	_GuangXian_S GuangXianScript;
	void Awake()
	{
		// Children are matched by name prefix, so the prefab's child names must start with these
		// strings.
		jiGuangBi = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "JiGuangBi");
		xin = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "_XinHaoGuangXian");
		JGB_Angle = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "JGB_Angle");
		BanYuanBoLiZhuan = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "BanYuanBoLiZhuan");
		GuangXian = Instantiate (Resources.Load ("GuangXian")) as GameObject;
		GuangXian.transform.position = xin.transform.position;
		GuangXian.transform.rotation=Quaternion.FromToRotation (-xin.transform.forward, this.transform.forward);
		// Parenting comes first so the LookAt below works against the pen's current position.
		GuangXian.transform.SetParent (jiGuangBi.transform);
		GuangXian.transform.LookAt (jiGuangBi.transform.position);
		GuangXianScript = GuangXian.GetComponent<_GuangXian_S> ();
		// The beam script has to exist on the loaded prefab; otherwise GuangXianScript is null and
		// every later setting call on it throws.
		GuangXianScript.Scale_JT = 0.008f;

		#region 设置对象属性值
		labObj = new LabObjectOptics ();
		labObj.gmeObj = this.gameObject;
		// ObjNameNO is post-incremented here, so the display name below starts from the
		// already-incremented counter. Example: counter 5 gives the object name suffix 5 and a
		// first candidate display suffix of 6.
		this.gameObject.name = "BanYuanJingPianBoLiQi_" + Lab3D.ObjNameNO++;
		jiGuangBi.name = this.gameObject.name + "_jiGuangBi";
		labObj.name = this.gameObject.name;
		int a = 0;
		labObj.showName = "折射放射演示器_" + (Lab3D.ObjNameNO + a);
		// Each clash bumps the suffix and sets i to -1, which restarts the scan from the first
		// entry, so the loop only ends after one full pass finds no equal showName. Example: if
		// suffixes 6 and 7 are both taken, a reaches 2 and the name ends in 8.
		for( int i = 0;i<Lab3D.labObjs.Count;i++)
		{
			if (Lab3D.labObjs [i] != labObj) {
				if (labObj.showName == Lab3D.labObjs [i].showName) {
					a++;
					labObj.showName = "折射放射演示器_" + (Lab3D.ObjNameNO + a);
					i = -1;
				}
			}
		}
		labObj.parentName = string.Empty;
		labObj.prefabName = "_ZheSheFanSheYanShiQi_S";
		labObj.type = "_ZheSheFanSheYanShiQi_S";
		labObj.position0 = this.transform.position;
		labObj.eulerAngles0 = this.transform.eulerAngles;
		labObj.scale0 = this.transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;   

		// An orthographic camera gets limit type 0 and sets Is3D; a perspective camera gets type 2
		// and sets Is2D. Update applies the same mapping whenever the projection changes.
		if (Camera.main.orthographic) {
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

		// The allowed position box is the desktop bounds pulled inward by 1 on x, by 2 at the
		// bottom and 1 at the top on y, and by 1.25 on z.
		labObj.limitMinPosition = new Vector3 (Lab3D.labScene.desktopMin.x+1,Lab3D.labScene.desktopMin.y+2,Lab3D.labScene.desktopMin.z+1.25f);
		labObj.limitMaxPosition = new Vector3 (Lab3D.labScene.desktopMax.x-1,Lab3D.labScene.desktopMax.y-1,Lab3D.labScene.desktopMax.z-1.25f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;

		// List indices are positional and are relied on by PreparObjDatasForRun, SetPropertyPanel
		// and ApplyPropertyPanel, so entries must be added in this order.
		labObj.boolDates.Add(BanYuanBoLiZhuan.activeSelf);		//0//曲线板调节
		labObj.colorDates.Add(new Color(1f,0,0,1f)); 		 //0

		labObj.floatDates.Add(1); 		//0
		labObj.floatDates.Add(0.972f); 			//1

		labObj.boolDates.Add (false); 		 //1//反射光线开关
		labObj.boolDates.Add (false); 		 //2//角度显示开关
		labObj.boolDates.Add (false); 		 //3//焦点显示开关

		labObj.optBoolDates.Add (false); 		 //0//折射开关
		labObj.optBoolDates.Add (false);		 //1//衰减开关

		// Value -1 selects the prediction-line mode; any other value is a line index.
		labObj.optFloatDates.Add (0); 		//0//预测线

		// World Euler angles of the pen; they are written back here only when the pointer or
		// trigger is released.
		labObj.vector3Dates.Add (jiGuangBi.transform.eulerAngles);		//0//激光笔的旋转值

		labObj.x0 = this.gameObject.transform.position.x;
		labObj.y0 = this.gameObject.transform.position.y;
		labObj.z0 = this.gameObject.transform.position.z;
		labObj.rx0 = this.gameObject.transform.eulerAngles.x;
		labObj.ry0 = this.gameObject.transform.eulerAngles.y;
		labObj.rz0 = this.gameObject.transform.eulerAngles.z;	

		// Scale is stored as length x, width y, height z, and PreparObjDatasForRun rebuilds
		// localScale from those same axes.
		labObj.dLength0 = this.gameObject.transform.localScale.x;
		labObj.dWidth0 = this.gameObject.transform.localScale.y;
		labObj.dHeight0 = this.gameObject.transform.localScale.z;

		labObj.isMenuEnable = true;	   
		labObj.labMenu = new LabMenu ();
		labObj.labMenu.menuPosition = new Vector3 (0,0,0);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu [0] = "UnHidden";
		labObj.labMenu.iMenuState [0] = 2;
		labObj.labMenu.strMenu [1] = "UnVisable";
		labObj.labMenu.iMenuState [1] = 2;

		labObj.settingDialogName="_ZheSheFanSheYanShiQi_SSetting";

		// Registration comes last, after the name loop, so the new record is not among the entries
		// that loop compares against.
		Lab3D.labObjs.Add (labObj);
		#endregion
	}
	void Start(){
		// Applies the record before the variables below are created, so their initial strings hold
		// the applied live values.
		PreparObjDatasForRun ();

		#region 生成数据文件

		LabProgram.BL labProgram;


		// Each of the six variables is named showName plus an axis suffix, so renaming the object
		// later does not rename variables that already exist.
		labProgram = new LabProgram.BL ();
		labProgram.name = labObj.showName + "_x";
		labProgram.strType = string.Empty;
		labProgram.strNote = "物体点击后获取的原始坐标";
		labProgram.strInitValue = labObj.x.ToString ();
		labProgram.strValue = labProgram.strInitValue;
		LabProgram.BLs.Add (labProgram);

		labProgram = new LabProgram.BL ();
		labProgram.name = labObj.showName + "_y";
		labProgram.strType = string.Empty;
		labProgram.strNote = "物体点击后获取的原始坐标";
		labProgram.strInitValue = labObj.y.ToString ();
		labProgram.strValue = labProgram.strInitValue;
		LabProgram.BLs.Add (labProgram);

		labProgram = new LabProgram.BL ();
		labProgram.name = labObj.showName + "_z";
		labProgram.strType = string.Empty;
		labProgram.strNote = "物体点击后获取的原始坐标";
		labProgram.strInitValue = labObj.z.ToString ();					
		labProgram.strValue = labProgram.strInitValue;
		LabProgram.BLs.Add (labProgram);

		labProgram = new LabProgram.BL ();
		labProgram.name = labObj.showName + "_rx";
		labProgram.strType = string.Empty;
		labProgram.strNote = "物体点击后获取的原始坐标";							
		labProgram.strInitValue = labObj.rx.ToString ();
		labProgram.strValue = labProgram.strInitValue;
		LabProgram.BLs.Add (labProgram);

		labProgram = new LabProgram.BL ();
		labProgram.name = labObj.showName + "_ry";
		labProgram.strType = string.Empty;
		labProgram.strNote = "物体点击后获取的原始坐标";
		labProgram.strInitValue = labObj.ry.ToString ();
		labProgram.strValue = labProgram.strInitValue;
		LabProgram.BLs.Add (labProgram);

		labProgram = new LabProgram.BL ();
		labProgram.name = labObj.showName + "_rz";
		labProgram.strType = string.Empty;
		labProgram.strNote = "物体点击后获取的原始坐标";
		labProgram.strInitValue = labObj.rz.ToString ();
		labProgram.strValue = labProgram.strInitValue;
		LabProgram.BLs.Add (labProgram);
		#endregion
	}

	void Update()
	{
		// Runs first so the base values track any move made by other code before limits are
		// applied.
		DealObjDatasInUpdate_RuningAndPause ();
		// The limit types are switched only on the frame the camera projection changes, guarded by
		// the Is2D/Is3D pair.
		if (!Camera.main.orthographic) {
			if (Is3D) {
				labObj.limitPXType = 2;
				labObj.limitPYType = 2;
				labObj.limitPZType = 2;
				Is3D = false;
				Is2D = true;
			}
		} else if (Is2D) {
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
		}
		// Clamping is done by Lab3D from this record's limit types and min/max box.
		Lab3D.FixPosition (labObj);
		Lab3D.FixVelocity (labObj);
	}

	void LateUpdate()
	{
		// The VR path selects when the trigger is pressed this frame and ShowLine.UseObj is on the
		// LabUse layer.
		if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null) {
			if (ShowLine.UseObj.layer == LayerMask.NameToLayer("LabUse")) 
			{
				isSelect = true;
			}
		}

		if (Input.GetMouseButtonDown (0) && jiGuangBi.layer == LayerMask.NameToLayer ("LabUse")) {
			isSelect = true;
		}

		// Nothing below runs unless a press has started a drag, so the pen stays still otherwise.
		if (!isSelect) {
			return;
		}

		if(CameraMain_S.IsVR)
		{
			Bi_ray = new Ray(ShowLine.HandPos.position, ShowLine.HandPos.forward);
			// The mask holds only the ColliderTable layer, so the ray ignores every other collider
			// within 1000 units.
			int iTableMask = 1 << LayerMask.NameToLayer ("ColliderTable");
			if (Physics.Raycast (Bi_ray, out Bi_hit, 1000, iTableMask)) {
				// A negative dot means the hit lies on the down side of JGB_Angle's up axis; those
				// hits are ignored and the pen keeps its last angle.
				AngleControl = Vector3.Dot (JGB_Angle.transform.up, Bi_hit.point - JGB_Angle.transform.position);
				if (AngleControl >= 0) {
					// Vector3.Angle gives 0 to 180, used directly as local Z. Example: a hit along
					// right gives 0, along up gives 90, and along minus right gives 180.
					Bi_angle = Vector3.Angle (JGB_Angle.transform.right, Bi_hit.point - JGB_Angle.transform.position);
					jiGuangBi.transform.localEulerAngles = new Vector3 (0,0,Bi_angle);
				}
			}
		}
		//调用PC激光笔函数
		else {
			// Same aiming as the VR branch, but the ray comes from the mouse position through the
			// main camera.
			Bi_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			int iTableMask = 1 << LayerMask.NameToLayer ("ColliderTable");
			if (Physics.Raycast (Bi_ray, out Bi_hit, 1000, iTableMask)) {
				AngleControl = Vector3.Dot (JGB_Angle.transform.up, Bi_hit.point - JGB_Angle.transform.position);
				if (AngleControl >= 0) {
					Bi_angle = Vector3.Angle (JGB_Angle.transform.right, Bi_hit.point - JGB_Angle.transform.position);
					jiGuangBi.transform.localEulerAngles = new Vector3 (0,0,Bi_angle);
				}
			}
		}

		// On release the pen's world rotation is saved into the record, so it survives the next
		// PreparObjDatasForRun.
		if (Input.GetMouseButtonUp (0)) {
			labObj.vector3Dates [0] = jiGuangBi.transform.eulerAngles;
			isSelect = false;
		}

		if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame)
		{
			labObj.vector3Dates[0] = jiGuangBi.transform.eulerAngles;
			isSelect = false;
		}
	}
	/// <summary>
	/// Copies the base values into the live values, rebuilds the transform from them, and then
	/// pushes each stored option onto the beam script.
	/// </summary>
	public virtual void PreparObjDatasForRun()
	{
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;

		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;

		// The record keeps the values as double, so they are cast to float for the transform.
		this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y,(float)labObj.z);
		this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		this.gameObject.transform.localScale = new Vector3 ((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

		BanYuanBoLiZhuan.SetActive (labObj.boolDates[0]);
		GuangXianScript.JGColor = labObj.colorDates[0];
		// Value_ takes floatDates[1], which defaults to 0.972.
		GuangXianScript.Value_ = labObj.floatDates [1];
		GuangXianScript.FZXBool = labObj.boolDates [1];
		GuangXianScript.AngBool = labObj.boolDates [2];
		GuangXianScript.JTBool = labObj.boolDates [3];
		GuangXianScript.ZheShe_FanShe = labObj.optBoolDates [0];			//开关	先赋值开关
		GuangXianScript.ShuaiJian = labObj.optBoolDates [1];

		// The material's _TintColor is set to the same color as JGColor, so the beam mesh matches
		// the stored color.
		GuangXian.GetComponent<MeshRenderer>().material.SetColor("_TintColor",labObj.colorDates[0] );

		GuangXianScript.YCXInt = labObj.optFloatDates [0];
		// Example: a stored -1 sets YCXInt to -1 and turns YCXSetBool on; a stored 2 sets YCXInt
		// to 2 with YCXSetBool off.
		if (labObj.optFloatDates [0] == -1) {
			GuangXianScript.YCXSetBool = true;
		} else {
			GuangXianScript.YCXSetBool = false;
		}

		jiGuangBi.transform.eulerAngles = labObj.vector3Dates [0];				//旋转放在赋值之后
	}

	/// <summary>
	/// Because this runs every frame, the base values follow the object as it is dragged, and a
	/// later PreparObjDatasForRun keeps it where it stands.
	/// </summary>
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		labObj.x0 = this.gameObject.transform.position.x;
		labObj.y0 = this.gameObject.transform.position.y;
		labObj.z0 = this.gameObject.transform.position.z;
		labObj.rx0 = this.gameObject.transform.eulerAngles.x;
		labObj.ry0 = this.gameObject.transform.eulerAngles.y;
		labObj.rz0 = this.gameObject.transform.eulerAngles.z;
	}
	/// <summary>
	/// Clears and rebuilds the shared panel list. The entry order here (label, name, seven options,
	/// dropdown, label, x/y/z, label, Rx/Ry/Rz) is the order ApplyPropertyPanel reads back.
	/// </summary>
	private void SetPropertyPanel()
	{
		PropertySet propertySet;
		string str;
		#region 清空属性内容重新设置
		// The count is read from the beam script when the panel is built, so the dropdown reflects
		// the script's current value.
		YCXNum = GuangXianScript.YCXNumber;

		Lab3D.propertySets.Clear ();
		Lab3D.PropertyContentHeight = 250;
		Lab3D.rectPropertyRect = new Rect (0,0,450,306);
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		propertySet = new PropertySet ();
		propertySet.strName = string.Empty;
		propertySet.strCenter = "《物体名：》  《物体名称》";
		propertySet.strType = "label";
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.isNameOrder = true;
		propertySet.strName = "物体名：";
		propertySet.strType = "str";
		propertySet.strEnd = string.Empty;
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = "曲线板调节";
		propertySet.strType = "bool";
		propertySet.strEnd = "";
		propertySet.bProperty = labObj.boolDates [0];
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = "折射能力";
		propertySet.strType = "float";
		propertySet.strEnd = string.Empty;
		propertySet.dmin = 0;
		propertySet.dmax = 1;
		propertySet.fProperty = labObj.floatDates [0];
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = "反射线开关";
		propertySet.strType = "bool";
		propertySet.strEnd = "";
		propertySet.bProperty = labObj.boolDates [1];
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = "角度显示开关";
		propertySet.strType = "bool";
		propertySet.strEnd = "";
		propertySet.bProperty = labObj.boolDates [2];
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = "焦点显示开关";
		propertySet.strType = "bool";
		propertySet.strEnd = "";
		propertySet.bProperty = labObj.boolDates [3];
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = "放射";
		propertySet.strType = "bool";
		propertySet.strEnd = "";
		propertySet.bProperty = labObj.optBoolDates [0];
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = "衰减开关";
		propertySet.strType = "bool";
		propertySet.strEnd = "";
		propertySet.bProperty = labObj.optBoolDates [1];
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = "预测线";
		propertySet.strEnd = "";
		propertySet.strType = "dropdown";
		propertySet.strPlaceholder = string.Empty;
		// Adds the numbers 0 through YCXNum and then the prediction-line entry last. Example:
		// YCXNum 2 gives "0", "1", "2" and then the prediction-line entry.
		for (int k = 0; k <= YCXNum + 1; k++) {
			if (k == YCXNum + 1) {
				str = "预测线";
			} else {
				str = k.ToString();
			}
			propertySet.dropdownLists.Add (str);
		}
		// -1 maps back to the prediction-line entry; any other value selects its number text.
		if (labObj.optFloatDates [0] == -1) {
			propertySet.strProperty = "预测线";
		} else {
			propertySet.strProperty = labObj.optFloatDates [0].ToString ();
		}
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = string.Empty;
		propertySet.strCenter = "《x：》《X坐标值》《m》";
		propertySet.strType = "label";
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = "x：";
		propertySet.strType = "float";
		propertySet.strEnd = "m";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dmin = -1;
		propertySet.dmax = 1;
		propertySet.isdmaxInclude = true;
		propertySet.isdminInclude = true;
		// Formatting with Lab3D.strNumberRule and parsing it back rounds the shown value to that
		// format.
		propertySet.dProperty = double.Parse (labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isdMinMax = true;
		propertySet.isStrCannotEmpty = true;
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = "y：";
		propertySet.strType = "float";
		propertySet.strEnd = "m";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dmin = 0;
		propertySet.dmax = 1;
		propertySet.isdmaxInclude = true;
		propertySet.isdminInclude = true;
		propertySet.dProperty = double.Parse (labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.isdMinMax = true;
		propertySet.isStrCannotEmpty = true;
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = "z：";
		propertySet.strType = "float";
		propertySet.strEnd = "m";
		propertySet.strPlaceholder = string.Empty;
		// Allowed z is ±0.75 m, while x is ±1 m and y is 0 to 1 m.
		propertySet.dmin = -0.75;
		propertySet.dmax = 0.75;
		propertySet.isdmaxInclude = true;
		propertySet.isdminInclude = true;
		propertySet.dProperty = double.Parse (labObj.z0.ToString(Lab3D.strNumberRule));
		propertySet.isdMinMax = true;
		propertySet.isStrCannotEmpty = true;
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = string.Empty;
		propertySet.strCenter = "《Rx：》《Rx坐标值》《度》";
		propertySet.strType = "label";
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = "Rx：";
		propertySet.strType = "float";
		propertySet.strEnd = "度";
		propertySet.strPlaceholder = string.Empty;
		// Rotations accept -360 to 360 degrees, bounds included.
		propertySet.dmin = -360;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;
		propertySet.isdminInclude = true;
		propertySet.dProperty = double.Parse (labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isdMinMax = true;
		propertySet.isStrCannotEmpty = true;
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = "Ry：";
		propertySet.strType = "float";
		propertySet.strEnd = "度";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dmin = -360;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;
		propertySet.isdminInclude = true;
		propertySet.dProperty = double.Parse (labObj.ry0.ToString(Lab3D.strNumberRule));
		propertySet.isdMinMax = true;
		propertySet.isStrCannotEmpty = true;
		Lab3D.propertySets.Add (propertySet);
		propertySet = new PropertySet ();

		propertySet.strName = "Rz：";
		propertySet.strType = "float";
		propertySet.strEnd = "度";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dmin = -360;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;
		propertySet.isdminInclude = true;
		propertySet.dProperty = double.Parse (labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet.isdMinMax = true;
		propertySet.isStrCannotEmpty = true;
		Lab3D.propertySets.Add (propertySet);
		#endregion
	}
	/// <summary>
	/// Walks the panel list by position: index 0 (label) is skipped, 1 is the name, 2 to 8 are
	/// options, 9 is the dropdown, 10 is skipped, 11 to 13 are position, 14 is skipped, and 15 to
	/// 17 are rotation. Adding or moving an entry in SetPropertyPanel shifts every index after it.
	/// </summary>
	private void ApplyPropertyPanel(){
		int i=0;
		i++;
		labObj.showName = Lab3D.propertySets [i++].strProperty;
		labObj.boolDates [0] = Lab3D.propertySets [i++].bProperty;
		labObj.floatDates [0] = Lab3D.propertySets [i++].fProperty;
		labObj.boolDates [1] = Lab3D.propertySets [i++].bProperty;
		labObj.boolDates [2] = Lab3D.propertySets [i++].bProperty;
		labObj.boolDates [3] = Lab3D.propertySets [i++].bProperty;
		labObj.optBoolDates [0] = Lab3D.propertySets [i++].bProperty;
		labObj.optBoolDates [1] = Lab3D.propertySets [i++].bProperty;
		// The post-increment has already moved i on, so the numeric branch reads the same dropdown
		// entry at i - 1 and parses its text, e.g. "2" gives 2.
		if (Lab3D.propertySets [i++].strProperty == "预测线") {
			labObj.optFloatDates [0] = -1;
		} else {
			labObj.optFloatDates [0] = int.Parse(Lab3D.propertySets[i - 1].strProperty);
		}
		// Skips the x label row; the i++ before the rotations skips the Rx label row in the same
		// way.
		i++;
		labObj.x0 = Lab3D.propertySets[i++].dProperty;
		labObj.y0 = Lab3D.propertySets[i++].dProperty;
		labObj.z0 = Lab3D.propertySets[i++].dProperty;
		i++;
		labObj.rx0 = Lab3D.propertySets[i++].dProperty; 
		labObj.ry0 = Lab3D.propertySets[i++].dProperty;
		labObj.rz0 = Lab3D.propertySets[i++].dProperty;
		// Applying the record at once moves the object and updates the beam with the edited
		// values.
		PreparObjDatasForRun ();
	}
	/// <summary>
	/// Sets the pen's local Z rotation from an accumulated offset; the result is not saved into
	/// vector3Dates[0].
	/// </summary>
	public void VRRotateJiGuangBi(float Nub){
		// Rot_Z accumulates across calls and is clamped to ±90. Example: 85 + 10 gives 90.
		Rot_Z = Mathf.Clamp (Rot_Z+Nub, -90f, 90f);
		jiGuangBi.transform.localEulerAngles = new Vector3 (0,0,Rot_Z);
	}
}
