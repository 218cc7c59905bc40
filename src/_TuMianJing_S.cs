/*
 * Turns a child mesh into an adjustable spherical mirror surface whose curvature follows a
 * draggable centre object, and registers the object with the lab framework. Awake finds the child
 * parts, caches the meshes and builds the LabObjectOptics record with its saved radius, centre and
 * visibility flags. Start and PreparObjDatasForRun push that record onto the transform and parts.
 * Each frame the transform is copied back into the record, and the camera mode selects the panel
 * and shadow style. LateUpdate lets the user drag the centre, and SetMesh reshapes both meshes
 * around it. SetPropertyPanel and ApplyPropertyPanel share one fixed row order.
 */
using UnityEngine;

public class _TuMianJing_S : MonoBehaviour
{
    public GameObject Gam;

	/// <summary>
	/// MeshFilter.mesh gives this object its own mesh instance, so editing these vertices leaves
	/// other objects that use the same asset unchanged.
	/// </summary>
	private Mesh mesh_QuMian,mesh_Bei;
	/// <summary>
	/// Working copies of the vertex arrays. SetMesh edits them in place and writes them back, so
	/// each reshape starts from the previous result.
	/// </summary>
	private Vector3[] vertices_QuMian,vertices_Bei;
	private GameObject point_QuMian,point_Bei;

	/// <summary>
	/// Distance in world units from the centre object QLZX to vertex 0 of the surface mesh, used as
	/// the sphere radius. The record stores it multiplied by 100 in floatDates[0].
	/// </summary>
	public float dis_QuMian;
	private float dis_Bei ;

	/// <summary>
	/// Scratch vectors used by SetMesh for the direction from the centre to the vertex being moved.
	/// </summary>
	private Vector3 XL_QuMian,XL_Bei;

	public GameObject QLZX;//圆心
	private GameObject F,ZhuZhou,Jing_q,Bei,BeiCollider,Side,Side_2D;

    /// <summary>
    /// True while the centre is being dragged. LateUpdate calls SetMesh every frame while it stays
    /// set.
    /// </summary>
    bool ScaleBool ;

    /// <summary>
    /// Records which camera branch was last applied, so that Update only restyles the object once
    /// after the camera switches projection.
    /// </summary>
    bool Is2D =false ,Is3D =false ;


    /// <summary>
    /// This object's entry in Lab3D.labObjs. It holds the saved and live transform values plus the
    /// option lists that the other methods index by slot.
    /// </summary>
    LabObjectOptics labObj;

    TCControler TC;


	void Awake ()
	{
		Jing_q = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "quxian");//通过名字查找子物体
		Bei = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "shadow");
		BeiCollider = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "ShadowCollider");//背的碰撞体
		Side = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "SideUI");
		Side_2D = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "SideUI_2D");
		point_QuMian = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "pointZB");
		point_Bei = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "point01");
		QLZX = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "EmptyGameFocus");
		F = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "quxian_f");
		ZhuZhou = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "zhouxian");

		// Cache the mesh instances and their vertices before dis_QuMian is measured, because the
		// measurement reads vertex 0.
		mesh_QuMian = Jing_q.GetComponent<MeshFilter> ().mesh;
		vertices_QuMian = mesh_QuMian.vertices;
		mesh_Bei = Bei.GetComponent<MeshFilter> ().mesh;
		vertices_Bei = mesh_Bei.vertices;
        // Initial radius, which becomes the default value stored in floatDates[0] below.
        dis_QuMian = Vector3.Distance (QLZX.transform.position , Jing_q.transform.
            TransformPoint (vertices_QuMian [0]));//圆心到第一个顶点的距离

		labObj = new LabObjectOptics ();//每个物体，必备脚本
		labObj.gmeObj = this.gameObject;//将脚本挂在当前物体上
		// The post-increment means the display number is one higher than the object name: if
		// ObjNameNO is 5, the object becomes "TuMianJing_5" and the display name ends in 6.
		this.gameObject.name = "TuMianJing_" + Lab3D.ObjNameNO++;
		labObj.name = this.gameObject.name;

		int nameNO = 0;
		labObj.showName = "凸面镜" + (Lab3D.ObjNameNO + nameNO);
		// Each time a duplicate display name is found, the number is bumped and j is set to -1, so
		// the scan restarts and the new name is checked against every entry again.
		for (int j = 0; j < Lab3D.labObjs.Count; j++) {
			if (Lab3D.labObjs [j] == labObj)
				continue;
			else if (labObj.showName == Lab3D.labObjs [j].showName) {
				nameNO++;
				labObj.showName = "凸面镜" + (Lab3D.ObjNameNO + nameNO);
				j = -1;
			}
		}

		labObj.parentName = "";
		labObj.prefabName = "TuMianJing";
		labObj.type = "凸透镜";
		labObj.iSelectOrder = 1;
		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;

		// An orthographic camera gets limit type 0, the 2D side UI and a translucent gray shadow.
		// A perspective camera gets limit type 2, the 3D side UI and an opaque gray shadow. Update
		// repeats the same two branches when the camera switches.
		if (Camera.main.orthographic) {
			labObj.limitPXType = labObj.limitPYType = labObj.limitPZType = 0;
			Is3D = true;

			Side.SetActive (false);
			Side_2D.SetActive (true);

			this.Bei.GetComponent<MeshRenderer> ().material.color
				= new Color(100.0f / 255 , 100.0f / 255 , 100.0f / 255 , 100.0f / 255);
		} else {
			labObj.limitPXType = labObj.limitPYType = labObj.limitPZType = 2;
			Is2D = true;

			Side.SetActive (true);
			Side_2D.SetActive (false);

			this.Bei.GetComponent<MeshRenderer> ().material.color
				= new Color(150.0f / 255 , 150.0f / 255 , 150.0f / 255 , 1);
		}

        // Movement bounds are the desktop bounds pulled inward: 1 on x, 1.25 on z, 2.1058 above
        // the minimum y and 1 below the maximum y.
        labObj.limitMinPosition = new Vector3 (Lab3D.labScene.desktopMin.x + 1,
            Lab3D.labScene.desktopMin.y + 2.1058f , Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3 (Lab3D.labScene.desktopMax.x - 1,
            Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);

		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;

        // Slot 0 of each list: the centre position and the radius times 100. Start reads these
        // back, so saved values take effect there.
        labObj.optVector3Dates.Add (QLZX.transform.position);
        labObj.floatDates.Add (dis_QuMian * 100);

		// Visibility flags in a fixed order: centre object, F marker, axis. PreparObjDatasForRun
		// and the property panel use the same indices.
		labObj.optBoolDates.Add (true);
		labObj.optBoolDates.Add (true);
		labObj.optBoolDates.Add (true);

		labObj.x0 = this.gameObject.transform.position.x;
		labObj.y0 = this.gameObject.transform.position.y;
		labObj.z0 = this.gameObject.transform.position.z;

		labObj.rx0 = this.gameObject.transform.eulerAngles.x;
		labObj.ry0 = this.gameObject.transform.eulerAngles.y;
		labObj.rz0 = this.gameObject.transform.eulerAngles.z;

		labObj.dLength0 = this.gameObject.transform.localScale.x;
		labObj.dWidth0 = this.gameObject.transform.localScale.y;
		labObj.dHeight0 = this.gameObject.transform.localScale.z;

		labObj.isMenuEnable = true;
		// Two context menu entries. The menu arrays are sized from iCount and must keep the same
		// length.
		labObj.labMenu = new LabMenu ();
		labObj.labMenu.menuPosition = new Vector3 (0, 0, 0);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu [0] = "打开设置面板";
		labObj.labMenu.iMenuState [0] = 2;
		labObj.labMenu.strMenu [1] = "打开分析图表";
		labObj.labMenu.iMenuState [1] = 2;
		labObj.settingDialogName = "SettingDialog";

		// Registering last means the name check above runs without this entry in the list.
		Lab3D.labObjs.Add (labObj);
	}

	void Start ()
	{
		// Restore radius and centre from the record. Setting dis_QuMian equal to floatDates[0]/100
		// here makes the x shift in PreparObjDatasForRun zero on this first call.
		dis_QuMian = labObj.floatDates [0] / 100;
		QLZX.transform.position = labObj.optVector3Dates [0];
		// Must run before the variables below are built, because it fills labObj.x, y, z, rx, ry
		// and rz from the saved values.
		PreparObjDatasForRun ();

		{
			// Each block registers one program variable named after the display name plus an axis
			// suffix, with the current value as both initial and current value.
			LabProgram.BL bl = new LabProgram.BL ();
			bl.name = labObj.showName + "X位置(m)";
			bl.strType = "";
			bl.strNote = "X方向位置";
			bl.strInitValue = labObj.x.ToString();
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add (bl);
		}
		{
			LabProgram.BL bl = new LabProgram.BL ();
			bl.name = labObj.showName + "Y位置(m)";
			bl.strType = "";
			bl.strNote = "Y方向位置";
			bl.strInitValue = labObj.y.ToString();
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add (bl);
		}
		{
			LabProgram.BL bl = new LabProgram.BL ();
			bl.name = labObj.showName + "Z位置(m)";
			bl.strType = "";
			bl.strNote = "Z方向位置";
			bl.strInitValue = labObj.z.ToString();
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add (bl);
		}

		{
			LabProgram.BL bl = new LabProgram.BL ();
			bl.name = labObj.showName + "绕X旋转(°)";
			bl.strType = "";
			bl.strNote = "绕X轴旋转角度";
			bl.strInitValue = labObj.rx.ToString();
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add (bl);
		}
		{
			LabProgram.BL bl = new LabProgram.BL ();
			bl.name = labObj.showName + "绕Y旋转(°)";
			bl.strType = "";
			bl.strNote = "绕Y轴旋转角度";
			bl.strInitValue = labObj.ry.ToString();
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add (bl);
		}
		{
			LabProgram.BL bl = new LabProgram.BL ();
			bl.name = labObj.showName + "绕Z旋转(°)";
			bl.strType = "";
			bl.strNote = "绕Z轴旋转角度";
			bl.strInitValue = labObj.rz.ToString();
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add (bl);
		}
    }

	void Update ()
	{
		// Copy the transform into the saved fields first, so they match the placement before the
		// camera check and FixPosition run.
		DealObjDatasInUpdate_RuningAndPause ();

		// Restyle only on a change of camera mode. The flag flip keeps this branch from running
		// again on the following frames.
		if (!Camera.main.orthographic && Is3D == true) {//透视
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;

			Is3D = false;
			Is2D = true;

			Side.SetActive (true);
			Side_2D.SetActive (false);

            this.Bei.GetComponent<MeshRenderer>().material.color
                  = new Color(150.0f / 255 , 150.0f / 255 , 150.0f / 255 , 1);
		}
        else if (Camera.main.orthographic && Is2D == true)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;

            Is3D = true;
            Is2D = false;

            Side.SetActive (false);
            Side_2D.SetActive (true);

            this.Bei.GetComponent<MeshRenderer>().material.color
                  = new Color(100.0f / 255 , 100.0f / 255 , 100.0f / 255 , 100.0f / 255);
        }

		// Called every frame after the limit types may have changed, with the record that holds
		// those limits.
		Lab3D.FixPosition (labObj);
    }

	void LateUpdate ()
	{
		// A VR trigger press on the centre starts a drag. Unlike the mouse path below, this path
		// does not enable the TCControler.
		if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj == QLZX) {
			ScaleBool = true;
		}

		// A left click on the centre, while it is in the Pickable layer, enables its TCControler
		// and starts a drag.
		if (Input.GetMouseButtonDown (0)
			&& ForRay.Obj_ForPlayercontroller != null
			&& ForRay.Obj_ForPlayercontroller == QLZX
			&& ForRay.Obj_ForPlayercontroller.layer == LayerMask.NameToLayer ("Pickable")) {//如果选取圆心
			QLZX.GetComponent<TCControler> ().enabled = true;
			ScaleBool = true;
		}

		// While dragging, the meshes are rebuilt every frame from the moving centre.
		if (ScaleBool) {
			SetMesh ();//改变model模型

			// Releasing the mouse button or the VR trigger ends the drag. The final centre
			// position is saved into slot 0 so that Start and later loads restore it.
			if (Input.GetMouseButtonUp (0)) {
				QLZX.GetComponent<TCControler> ().enabled = false;
				labObj.optVector3Dates [0] = QLZX.transform.position;
				ScaleBool = false;
			} else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame) {
				QLZX.GetComponent<TCControler> ().enabled = false;
				labObj.optVector3Dates [0] = QLZX.transform.position;
				ScaleBool = false;
			}
		}
	}



	/// <summary>
	/// Copies each saved value into its live field and applies it to the transform. Visibility
	/// flags, radius and mesh follow, so anything written to the saved fields takes effect here.
	/// </summary>
	public virtual void PreparObjDatasForRun ()
	{
        if (true)
        {
            labObj.rz = labObj.rz0;
        }
        if (true)
        {
            labObj.dWidth = labObj.dWidth0;
        }

        if (true)
        {
            labObj.dLength = labObj.dLength0;
        }

        if (true)
        {
            labObj.rx = labObj.rx0;
        }
        
        if (true)
        {

            labObj.y = labObj.y0;
        }
        if (true)
        {

            labObj.x = labObj.x0;
        }

        if (true)
        { 

            labObj.z = labObj.z0;
        }
        if (true)
        {
            labObj.dHeight = labObj.dHeight0;
        }

        if (true)
        {
            labObj.ry = labObj.ry0;
        }


		// Live fields are doubles, so they are cast to float for the transform.
		this.gameObject.transform.position = new Vector3 ((float)labObj.x, (float)labObj.y, (float)labObj.z);
		this.gameObject.transform.eulerAngles = new Vector3 ((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		this.gameObject.transform.localScale = new Vector3 ((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

		// Visibility follows optBoolDates slots 0 to 2.
		if (true) {
			QLZX.SetActive (labObj.optBoolDates [0]);//是否显示前视图
		}
		if (true) {
			F.SetActive (labObj.optBoolDates [1]);
		}
		if (true) {

			ZhuZhou.SetActive (labObj.optBoolDates [2]);//是否显示轴
		}

        // Moves the centre along world x by the difference between the requested radius and the
        // last measured one. For example, dis_QuMian 0.05 and floatDates[0] 8 give a shift of 0.08
        // − 0.05 = +0.03.
        QLZX.transform.position = new Vector3(QLZX.transform.position.x + (labObj.floatDates[0] / 100 - dis_QuMian),
            QLZX.transform.position.y, QLZX.transform.position.z);

		if (true) {
			// Rebuild the meshes from the moved centre. This also overwrites floatDates[0] with
			// the newly measured radius.
			SetMesh ();
		}//设置model
	}

	/// <summary>
	/// Runs every frame from Update, so the saved fields always hold the current transform.
	/// SetPropertyPanel reads them, and a later PreparObjDatasForRun reapplies them.
	/// </summary>
	public virtual void DealObjDatasInUpdate_RuningAndPause ()
	{
		if (true) {
			labObj.x0 = this.gameObject.transform.position.x;
		}

		if (true) {
			labObj.y0 = this.gameObject.transform.position.y;
		}

		if (true) {

            labObj.z0 = this.gameObject.transform.position.z;
		}
		if (true) {
			labObj.rx0 = this.gameObject.transform.eulerAngles.x;
		}

        if (true) {

            labObj.ry0 = this.gameObject.transform.eulerAngles.y;


        }
        if (true) {
			labObj.rz0 = this.gameObject.transform.eulerAngles.z;
		}
		if (true) {
			labObj.dLength0 = this.gameObject.transform.localScale.x;
		}

		if (true) {
			labObj.dWidth0 = this.gameObject.transform.localScale.y;
		}

        if (true) {
            labObj.dHeight0 = this.gameObject.transform.localScale.z;
        }

    }

	/// <summary>
	/// Builds the panel rows in a fixed order. ApplyPropertyPanel reads them back by position, so
	/// any row added, removed or moved here must be matched there.
	/// </summary>
	void SetPropertyPanel ()
	{
		Lab3D.propertySets.Clear ();
		Lab3D.rectPropertyRect = new Rect (0, 0, 450, 256);
		Lab3D.PropertyContentHeight = 200;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		{
			PropertySet propertySet = new PropertySet ();//给出调整参数的界面
			propertySet.strName = "";
			propertySet.strCenter = "--基本属性--";
			propertySet.strType = "LABEL";

			Lab3D.propertySets.Add (propertySet);			
		}
		{
			PropertySet propertySet = new PropertySet ();
			propertySet.strName = "名称";
			propertySet.strEnd = "";
			propertySet.strType = "NAME";
			propertySet.strPlaceholder = "";
			propertySet.strProperty = labObj.showName;
			propertySet.isStrCannotEmpty = true;
			propertySet.isNameOrder = true;

			Lab3D.propertySets.Add (propertySet);
		}
		{
			PropertySet propertySet = new PropertySet ();
            propertySet.strName = "显示前视图";
            propertySet.strEnd = "";
            propertySet.strType = "SELECT";
            propertySet.bProperty = labObj.optBoolDates[0];

            Lab3D.propertySets.Add (propertySet);
		}
		{
			PropertySet propertySet = new PropertySet ();//调整半径
			propertySet.strName = "半径(mm)";
			propertySet.strEnd = "mm";
			propertySet.strType = "INPUT";//文本框
			propertySet.strPlaceholder = "";
			// The radius is rounded to one decimal through "F1" and entered in the range 1 to 100
			// inclusive, in the same units as floatDates[0].
			propertySet.dProperty = double.Parse (labObj.floatDates [0].ToString ("F1"));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
            propertySet.dmin = 1;
			propertySet.isdminInclude = true;
			propertySet.dmax = 100;
			propertySet.isdmaxInclude = true;

			Lab3D.propertySets.Add (propertySet);
		}
		{
			PropertySet propertySet = new PropertySet ();
			propertySet.strName = "将瓶子放到最前面";
            propertySet.strEnd = "";
            propertySet.strType = "SELECT";
            propertySet.bProperty = labObj.optBoolDates[1];

            Lab3D.propertySets.Add (propertySet);
		}
		{
			// Display only: half the radius, so floatDates[0] 40 shows "20.0mm". This matches
			// where SetMesh places F.
			PropertySet propertySet = new PropertySet ();//焦距为半径的一半
			propertySet.strName = "焦距";
			propertySet.strCenter = (labObj.floatDates [0] / 2f).ToString ("F1") + "mm";
			propertySet.strType = "LABEL";

			Lab3D.propertySets.Add (propertySet);
		}
		{
			PropertySet propertySet = new PropertySet ();
			propertySet.strName = "显示轴";
            propertySet.strEnd = "";
            propertySet.strType = "SELECT";
            propertySet.bProperty = labObj.optBoolDates[2];

            Lab3D.propertySets.Add (propertySet);
		}
		{
			PropertySet propertySet = new PropertySet ();
			propertySet.strType = "LINE";

			Lab3D.propertySets.Add (propertySet);
		}
		{
			PropertySet propertySet = new PropertySet ();
			propertySet.strName = "";
			propertySet.strCenter = "--位置属性--";
			propertySet.strType = "LABEL";

			Lab3D.propertySets.Add (propertySet);
		}
		{
			PropertySet propertySet = new PropertySet ();
			propertySet.strName = "X(m)";
			propertySet.strEnd = "m";
			propertySet.strType = "INPUT";
			propertySet.strPlaceholder = "";
			// Position rows show the saved fields formatted with Lab3D.strNumberRule and parsed
			// back to double.
			propertySet.dProperty = double.Parse (labObj.x0.ToString (Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
			propertySet.dmin = -1;
			propertySet.isdminInclude = true;
            propertySet.dmax = 1;
			propertySet.isdmaxInclude = true;

            Lab3D.propertySets.Add (propertySet);
		}
		{
			PropertySet propertySet = new PropertySet ();
			propertySet.strName = "Y(m)";
			propertySet.strEnd = "m";
			propertySet.strType = "INPUT";
			propertySet.strPlaceholder = "";
			propertySet.dProperty = double.Parse (labObj.y0.ToString (Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			propertySet.dmin = 0;
			propertySet.isdminInclude = true;
            propertySet.dmax = 1;
			propertySet.isdmaxInclude = true;

            Lab3D.propertySets.Add (propertySet);
		}
		{
			PropertySet propertySet = new PropertySet ();
			propertySet.strName = "Z(m)";
			propertySet.strEnd = "m";
			propertySet.strType = "INPUT";
			propertySet.strPlaceholder = "";
			propertySet.dProperty = double.Parse (labObj.z0.ToString (Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			propertySet.dmin = -0.75;
			propertySet.isdminInclude = true;
            propertySet.dmax = 0.75;
			propertySet.isdmaxInclude = true;

            Lab3D.propertySets.Add (propertySet);
		}
		{
			PropertySet propertySet = new PropertySet ();
			propertySet.strName = "";
			propertySet.strCenter = "--旋转属性--";
			propertySet.strType = "LABEL";

			Lab3D.propertySets.Add (propertySet);
		}
		{
			PropertySet propertySet = new PropertySet ();
			propertySet.strName = "绕X轴饶转(°)";
			propertySet.strEnd = "°";
			propertySet.strType = "INPUT";
			propertySet.strPlaceholder = "";
			propertySet.dProperty = double.Parse (labObj.rx0.ToString (Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			propertySet.dmin = -360;
			propertySet.isdminInclude = true;
			propertySet.dmax = 360;
			propertySet.isdmaxInclude = true;

			Lab3D.propertySets.Add (propertySet);
		}
		{
			PropertySet propertySet = new PropertySet ();
			propertySet.strName = "绕Y轴饶转(°)";
			propertySet.strEnd = "°";
			propertySet.strType = "INPUT";
			propertySet.strPlaceholder = "";
			propertySet.dProperty = double.Parse (labObj.ry0.ToString (Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			propertySet.dmin = -360;
			propertySet.isdminInclude = true;
			propertySet.dmax = 360;
			propertySet.isdmaxInclude = true;

			Lab3D.propertySets.Add (propertySet);
		}
        {
            PropertySet propertySet = new PropertySet();
            propertySet.strName = "绕Z轴饶转(°)";
			propertySet.strEnd = "°";
			propertySet.strType = "INPUT";
			propertySet.strPlaceholder = "";
			propertySet.dProperty = double.Parse (labObj.rz0.ToString (Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			propertySet.dmin = -360;
			propertySet.isdminInclude = true;
			propertySet.dmax = 360;
			propertySet.isdmaxInclude = true;

			Lab3D.propertySets.Add (propertySet);
		}
    }

    /// <summary>
    /// Reads rows by position: 0 heading (skipped), 1 name, 2 flag 0, 3 radius, 4 flag 1, 5 focal
    /// label (skipped), 6 flag 2, 7 line and 8 heading (skipped), 9 to 11 position, 12 heading
    /// (skipped), 13 to 15 rotation.
    /// </summary>
    void ApplyPropertyPanel ()
	{
		int i = 0;
		if (true) {
			i++;
		}
		{
			labObj.showName = Lab3D.propertySets [i++].strProperty;
		}
        {
			labObj.optBoolDates [0] = Lab3D.propertySets [i++].bProperty;
		}
		{
			// A new radius here differs from dis_QuMian, and that difference is what
			// PreparObjDatasForRun turns into the centre shift.
			labObj.floatDates [0] = (float)Lab3D.propertySets [i++].dProperty;
		}
        if (true) {
            labObj.optBoolDates[1] =Lab3D.propertySets [i++].bProperty ;
        }
		if (true) {
			i++;
		}
        {
			labObj.optBoolDates [2] = Lab3D.propertySets [i++].bProperty;
		}
		if (true) {
			i++;
		}
		if (true) {
			i++;
		}
		{
			labObj.x0 = Lab3D.propertySets [i++].dProperty;
		}
		{
			labObj.y0 = Lab3D.propertySets [i++].dProperty;
		}
        {
            labObj.z0 = Lab3D.propertySets [i++].dProperty;
        }
		if (true) {
			i++;
		}
		{
			labObj.rx0 = Lab3D.propertySets [i++].dProperty;
		}
		{
			labObj.ry0 = Lab3D.propertySets [i++].dProperty;
		}
        {
            labObj.rz0 = Lab3D.propertySets [i++].dProperty;
        }
        // Applies every edited value at once, including the centre shift and the mesh rebuild.
        PreparObjDatasForRun ();
    }


    /// <summary>
    /// Projects selected vertices of both meshes onto a sphere around QLZX, then places F at half
    /// the radius.
    /// </summary>
    void SetMesh ()
	{
        // The radius is remeasured from the centre to vertex 0 each time and saved times 100, so
        // floatDates[0] always follows the current geometry.
        dis_QuMian = Vector3.Distance (QLZX.transform.position , Jing_q.transform.
            TransformPoint (vertices_QuMian [0]));
		labObj.floatDates [0] = dis_QuMian * 100;

		int i;
		for (i = 0; i < vertices_QuMian.Length; i++) {
			// Only vertices whose local x is below the local x of point_QuMian are moved. Each is
			// pushed along its direction from the centre out to distance dis_QuMian; vertices on
			// the other side keep their positions.
			if (vertices_QuMian [i].x < Jing_q.transform.InverseTransformPoint (point_QuMian.transform.position).x) {
				XL_QuMian = Jing_q.transform.TransformPoint (vertices_QuMian [i]) - QLZX.transform.position;
				vertices_QuMian[i] = Jing_q.transform.InverseTransformPoint (QLZX.transform.position + XL_QuMian.normalized * dis_QuMian);
			}
		}

		mesh_QuMian.vertices = vertices_QuMian;
		// The edited mesh is reassigned to the collider and the collider is toggled off and on, so
		// that it uses the moved vertices.
		Jing_q.GetComponent<MeshCollider> ().sharedMesh = mesh_QuMian;
		Jing_q.GetComponent<MeshCollider> ().enabled = false;
		Jing_q.GetComponent<MeshCollider> ().enabled = true;

        // The shadow mesh uses its own radius, measured to its own vertex 0 from the same centre,
        // and point_Bei as its threshold.
        dis_Bei = Vector3.Distance (QLZX.transform.position , Bei.transform.
            TransformPoint (vertices_Bei [0]));

		for (i = 0; i < vertices_Bei.Length; i++) {
			if (vertices_Bei [i].x < Bei.transform.InverseTransformPoint (point_Bei.transform.position).x) {
				XL_Bei = Bei.transform.TransformPoint (vertices_Bei [i]) - QLZX.transform.position;
				vertices_Bei[i] = Bei.transform.InverseTransformPoint (QLZX.transform.position + XL_Bei.normalized * dis_Bei);//根据所选中的顶点调整位置
			}
		}
		mesh_Bei.vertices = vertices_Bei;
		// The shadow's edited mesh goes to the separate BeiCollider object rather than to a
		// collider on Bei.
		BeiCollider.GetComponent<MeshCollider> ().sharedMesh = mesh_Bei;

        // F sits half a radius from the centre against the centre's right axis. With dis_QuMian
        // 0.04 it is placed 0.02 away.
        F.transform.position = QLZX.transform.position - QLZX.transform.right.normalized * (dis_QuMian / 2);
	}
}
