/*
 * Sets up and runs a lab optics object whose lens (Jing_q) and back (Bei) meshes are bent into a
 * spherical cap around a draggable child, QLZX. Awake builds a LabObjectOptics record and adds it
 * to Lab3D.labObjs. Start restores the saved values, calls PreparObjDatasForRun and publishes
 * position and rotation variables to LabProgram.BLs. Each frame, Update copies the transform into
 * the record's x0…dHeight0 fields and swaps the side models when the camera projection changes.
 * LateUpdate lets the user drag QLZX and reshapes the meshes through SetMesh. SetPropertyPanel and
 * ApplyPropertyPanel exchange values with the shared Lab3D.propertySets list by fixed index.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Runtime.CompilerServices;

public class _AoMianJing_S : MonoBehaviour
{
	/// <summary>
	/// Read through MeshFilter.mesh, which gives this renderer its own mesh instance, so bending it
	/// leaves other objects that use the same asset unchanged.
	/// </summary>
	Mesh mesh_QuMian;
	Mesh mesh_Bei;
	/// <summary>
	/// Cached vertex arrays that SetMesh edits in place and writes back, so each call starts from
	/// the shape the previous call left.
	/// </summary>
	Vector3[] vertices_QuMian;
	Vector3[] vertices_Bei;
	GameObject point_QuMian;
	GameObject point_Bei;
	/// <summary>
	/// World distance from QLZX to the first lens vertex. It is the sphere radius that SetMesh
	/// projects lens vertices onto, and floatDates[0] stores it multiplied by 100.
	/// </summary>
	public float dis_QuMian;
	/// <summary>
	/// Radius for the back mesh, measured separately to the first back vertex so the back keeps its
	/// own offset from QLZX.
	/// </summary>
	float dis_Bei;
	/// <summary>
	/// Scratch direction vectors from QLZX to the vertex being moved.
	/// </summary>
	Vector3 XL_QuMian;
	Vector3 XL_Bei;
	public 	GameObject QLZX;	//气流中心
	GameObject F;			//反射器
	GameObject ZhuZhou;
	GameObject Jing_q;		//镜片
	GameObject Bei;			//镜片背部
	GameObject Side;		//侧面
	GameObject Side_2D;		//2D侧面面板

	/// <summary>
	/// True while QLZX is being dragged. LateUpdate calls SetMesh every frame while it is set.
	/// </summary>
	bool ScaleBool=false;	//是否缩放
	/// <summary>
	/// Record which camera-mode setup was last applied, so Update switches the models only once per
	/// projection change.
	/// </summary>
	bool Is2D = false;	//是否2D 
	bool Is3D = false;	//是否3D 

	LabObjectOptics labObj;
	TCControler TC;
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Awake ()
	{
		//★★★===模型中的位置获取===★★★
		{
			Jing_q = Lab3D.GetChildGameObjectStartsWith(gameObject,"Jing_q");
			Bei=Lab3D.GetChildGameObjectStartsWith(gameObject,"Bei");
			Side = Lab3D.GetChildGameObjectStartsWith(gameObject,"Side");
			Side_2D = Lab3D.GetChildGameObjectStartsWith(gameObject,"Side_2D");
			point_QuMian = Lab3D.GetChildGameObjectStartsWith(gameObject,"point_QuMian");
			point_Bei = Lab3D.GetChildGameObjectStartsWith(gameObject,"point_Bei");
			QLZX = Lab3D.GetChildGameObjectStartsWith(gameObject,"QLZX"); 
			F = Lab3D.GetChildGameObjectStartsWith(gameObject,"F");//反射器
			ZhuZhou = Lab3D.GetChildGameObjectStartsWith(gameObject,"ZhuZhou");//磨砂纸
			// The vertex arrays are copied once here, and all later reshaping works on these
			// copies.
			mesh_QuMian = Jing_q.GetComponent<MeshFilter>().mesh;
			vertices_QuMian = mesh_QuMian.vertices;
			mesh_Bei = Bei.GetComponent<MeshFilter>().mesh;
			vertices_Bei = mesh_Bei.vertices;
			// Initial radius, taken from the model as placed, before Start replaces it with the
			// saved value.
			dis_QuMian = Vector3.Distance(QLZX.transform.position,Jing_q.transform.TransformPoint(vertices_QuMian[0]));
			labObj = new LabObjectOptics ();
			//---------------------------------
			labObj.gmeObj = gameObject;
			// Post-increment: if the counter is 3, the object is named "jiuchan_3" and the counter
			// becomes 4, so the showName below starts at 4.
			gameObject.name ="jiuchan_"+(Lab3D.ObjNameNO++);
			labObj.name = gameObject.name;
			//显示名称不能与其他物体重复
			int nameNo = 0;
			labObj.showName = "镜片组件"+(Lab3D.ObjNameNO + nameNo);
			for (int i = 0; i < Lab3D.labObjs.Count; i++) {
				if (Lab3D.labObjs[i] == labObj)
					continue;
				if (labObj.showName == Lab3D.labObjs[i].showName) {
					nameNo++;
					labObj.showName = "镜片组件"+(Lab3D.ObjNameNO + nameNo);
					// Setting i to -1 restarts the scan at index 0 after i++. The new name may
					// clash with an entry that was already passed.
					i = -1;
				}
			}
			labObj.parentName = string.Empty;
			//=====物体类型、参数名及名称、物体初始位置======
			labObj.prefabName = "jiuchan_S";
			labObj.type = "镜片组件";
			labObj.iSelectOrder = 1;
			labObj.position0 = transform.position;
			labObj.eulerAngles0 = transform.eulerAngles;//用于属性面板切换时的放置位的转换：如三角板
			labObj.scale0 = transform.localScale;
			labObj.isCastShadows = true;
			labObj.isRigidbody = false;
//==============界面内的值限制和名称======
			if (Camera.main.orthographic == false) {
				labObj.limitPXType = 2;
				labObj.limitPYType = 2;
				labObj.limitPZType = 2;
				Is2D = true;
				Side.SetActive(true);
				Side_2D.SetActive(false);
				Bei.GetComponent<MeshRenderer>().material.color = new Color(0.39215687f, 0.39215687f, 0.39215687f, 1f);
			} else{
				labObj.limitPXType = 0;
				labObj.limitPYType = 0;
				labObj.limitPZType = 0;
				Is3D = true;
				Side.SetActive(false);
				Side_2D.SetActive(true);
				Bei.GetComponent<MeshRenderer>().material.color = new Color(0.39215687f, 0.39215687f, 0.39215687f, 0.39215687f);
			}
			// Placement limits are the desktop bounds inset by fixed margins on each axis. The y
			// minimum is raised by 2.1058 above the desktop.
			labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x+1, Lab3D.labScene.desktopMin.y+2.1058f, Lab3D.labScene.desktopMin.z+1.25f);
			labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x-1, Lab3D.labScene.desktopMax.y-1, Lab3D.labScene.desktopMax.z-1.25f);
			//镜片旋转范围与旋转范围
			labObj.limitEXType = 0;
			labObj.limitEYType = 0;
			labObj.limitEZType = 0;
			//======= 模型中的各参数值 ========
			labObj.optVector3Dates.Add(QLZX.transform.position);
			labObj.floatDates.Add(dis_QuMian * 100);
			labObj.optBoolDates.Add(true);
			labObj.optBoolDates.Add(true);
			labObj.optBoolDates.Add(true);
			//------------------------------------
			labObj.x0 = transform.position.x;
			labObj.y0 = transform.position.y;		
			labObj.z0 = gameObject.transform.position.z;//用于属性面板切换时的放置位的转换；如桌面上
			labObj.rx0 = gameObject.transform.eulerAngles.x;
			labObj.ry0 = gameObject.transform.eulerAngles.y;	
			labObj.rz0 = gameObject.transform.eulerAngles.z;
			labObj.dLength0 = gameObject.transform.localScale.x;
			labObj.dWidth0 = gameObject.transform.localScale.y;
			labObj.dHeight0 = gameObject.transform.localScale.z;
			//------------------------------------
			labObj.isMenuEnable = true;                                    
			// Context menu with two entries, for parameter settings and deleting the object.
			labObj.labMenu = new LabMenu ();                                   
			labObj.labMenu.menuPosition = new Vector3(0,0,0);      
			labObj.labMenu.iCount = 2;                     
			labObj.labMenu.strMenu = new string[2];                    
			labObj.labMenu.iMenuState = new int[2];                    
			labObj.labMenu.isShowing = false;                                         
			labObj.labMenu.strMenu [0] = "参数设置";                              
			labObj.labMenu.iMenuState [0] = 2;                         
			labObj.labMenu.strMenu [1] = "删除物体";                              
			labObj.labMenu.iMenuState [1] = 2;                       
			//------------------------------------
			labObj.settingDialogName = "QuanGuang_0_Form";
			Lab3D.labObjs.Add (labObj);
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Start ()
	{
		//★★★===模型中的位置获取===★★★
		dis_QuMian = labObj.floatDates [0] / 100;
		QLZX.transform.position = labObj.optVector3Dates [0];
		//[###保存程序中的可变数据
		PreparObjDatasForRun ();
		{
			// Each BL entry records the values just applied by PreparObjDatasForRun, under a name
			// built from showName as it stands at Start.
			LabProgram.BL bl;
			//[[[用于保存初始数据以供编程时选值参考 ^_^
			bl = new LabProgram.BL (); 
			bl.name = labObj.showName + ":x坐标";
			bl.strType = string.Empty; 
			bl.strNote = "前后（正左负右）";
			bl.strInitValue = labObj.x.ToString();
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add (bl);
			
			bl = new LabProgram.BL (); 
			bl.name = labObj.showName + ":y坐标";
			bl.strType = string.Empty; 
			bl.strNote = "高低（正上负下）";
			bl.strInitValue = labObj.y.ToString();
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add (bl);
			
			bl = new LabProgram.BL (); 
			bl.name = labObj.showName + ":z坐标";
			bl.strType = string.Empty; 
			bl.strNote = "高低（正上负下）";
			bl.strInitValue = labObj.z.ToString();
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add (bl);
            
			//================================
			bl = new LabProgram.BL (); 
			bl.name = labObj.showName + ":镜片组件:x旋转";
			bl.strType = string.Empty; 
			bl.strNote = "X旋转";
			bl.strInitValue =  labObj.rx.ToString();
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add (bl);
			
			bl = new LabProgram.BL (); 
			bl.name = labObj.showName + ":镜片组件:y旋转";
			bl.strType = string.Empty; 
			bl.strNote = "Y旋转";
			bl.strInitValue =  labObj.ry.ToString();
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add (bl);
			
			bl = new LabProgram.BL (); 
			bl.name = labObj.showName + ":镜片组件:z旋转";
			bl.strType = string.Empty; 
			bl.strNote = "Z旋转";
			bl.strInitValue =  labObj.rz.ToString();
			bl.strValue = bl.strInitValue;
			LabProgram.BLs.Add (bl);
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Update ()
	{
		// Runs first, so x0…dHeight0 hold this frame's transform before the mode switch and
		// FixPosition.
		DealObjDatasInUpdate_RuningAndPause ();

		// Switch only when the projection differs from the setup last applied. The Is2D/Is3D flags
		// keep the branches from repeating every frame.
		if(Camera.main.orthographic==false && Is3D==true)
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is3D = false;
			Is2D = true;
			Side.SetActive(true);
			Side_2D.SetActive(false);
			Bei.GetComponent<MeshRenderer>().material.color = new Color(0.39215687f, 0.39215687f, 0.39215687f, 1f);
		}
		else if(Camera.main.orthographic==true && Is2D==true)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
			Side.SetActive(false);
			Side_2D.SetActive(true);
			Bei.GetComponent<MeshRenderer>().material.color = new Color(0.39215687f, 0.39215687f, 0.39215687f, 0.39215687f);
		}
		// Applied after the limit types may have changed this frame, so the new limits take effect
		// at once.
		Lab3D.FixPosition (labObj);
	
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	void LateUpdate ()
	{
		// The VR trigger only starts the drag. TCControler on QLZX is enabled only by the mouse
		// path below.
		if (ShowLine.TriggerPressedThisFrame){
			//VR手柄把手扣动一瞬间.	
			if (ShowLine.UseObj == QLZX){                        
				ScaleBool=true;
			}
		}
		if (UnityEngine.Input.GetMouseButtonDown(0)){
			if (ForRay.Obj_ForPlayercontroller!=null){
				// The mouse must hit QLZX itself on the OpenLabHandleColider layer. Only then is
				// its TCControler enabled so it can be moved.
				if(ForRay.Obj_ForPlayercontroller == QLZX && ForRay.Obj_ForPlayercontroller.layer == LayerMask.NameToLayer("OpenLabHandleColider"))
				{ 
					QLZX.GetComponent<TCControler>().enabled=true;
					ScaleBool=true;
				}
			}
		}
		if (ScaleBool){
			
			// On release the final QLZX position is saved to optVector3Dates[0]. SetMesh still
			// runs this frame, so the last position is applied to the meshes.
			if (UnityEngine.Input.GetMouseButtonUp(0)){
				QLZX.GetComponent<TCControler>().enabled =false;
				labObj.optVector3Dates[0] = QLZX.transform.position;       
				ScaleBool=false;
			}
			else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame)
			{
				QLZX.GetComponent<TCControler>().enabled = false;
				labObj.optVector3Dates[0] = QLZX.transform.position;
				ScaleBool=false;
			}
			SetMesh ();
		}
	}
	//---------------------------
	[MethodImpl(MethodImplOptions.NoInlining)]
	void SetMesh ()
	{
		// The radius is re-measured from QLZX to lens vertex 0, and floatDates[0] follows it. The
		// panel therefore always shows the current distance ×100.
		dis_QuMian = Vector3.Distance(QLZX.transform.position,Jing_q.transform.TransformPoint(vertices_QuMian[0]));
		labObj.floatDates [0] = dis_QuMian*100;

		for (int i = 0;i<vertices_QuMian.Length;i++) {
			// Only vertices whose local x is below point_QuMian's local x are moved. Each is
			// pushed along its ray from QLZX to the radius. With QLZX at the origin, a vertex at
			// (0.3,0,0.4) and a radius of 0.4, it moves to (0.24,0,0.32).
			if(vertices_QuMian [i].x < Jing_q.transform.InverseTransformPoint(point_QuMian.transform.position).x){
				XL_QuMian = Jing_q.transform.TransformPoint(vertices_QuMian [i]) - QLZX.transform.position;
				vertices_QuMian [i] = Jing_q.transform.InverseTransformPoint(QLZX.transform.position + XL_QuMian.normalized*dis_QuMian);
			}
		}
		mesh_QuMian.vertices=vertices_QuMian;
		Jing_q.GetComponent<MeshCollider>().sharedMesh = mesh_QuMian;
		// Toggling the MeshCollider off and on makes it rebuild from the edited mesh, so raycasts
		// match the new shape.
		Jing_q.GetComponent<MeshCollider>().enabled = false;
		Jing_q.GetComponent<MeshCollider>().enabled = true;

		// Same projection for the back mesh, threshold at point_Bei, using its own radius.
		dis_Bei = Vector3.Distance(QLZX.transform.position,Bei.transform.TransformPoint(vertices_Bei[0]));
		for (int i = 0;i<vertices_Bei.Length;i++) {
			if(vertices_Bei [i].x < Bei.transform.InverseTransformPoint(point_Bei.transform.position).x){
				XL_Bei = Bei.transform.TransformPoint(vertices_Bei [i]) - QLZX.transform.position;
				vertices_Bei [i] = Bei.transform.InverseTransformPoint(QLZX.transform.position + XL_Bei.normalized*dis_Bei);
			}
		}
		mesh_Bei.vertices=vertices_Bei;
		Bei.GetComponent<MeshCollider>().sharedMesh = mesh_Bei;
		Bei.GetComponent<MeshCollider>().enabled = false;
		Bei.GetComponent<MeshCollider>().enabled = true;
		
		// F is placed half the radius from QLZX along QLZX's right axis. In floatDates units this
		// is floatDates[0]/2, the value the panel label shows in cm.
		F.transform.position = QLZX.transform.position + QLZX.transform.right.normalized * dis_QuMian/2;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void PreparObjDatasForRun() 
	{           
		// Copy the start snapshot (x0…dHeight0) into the live values and apply them to the
		// transform.
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;
		gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
		QLZX.SetActive(labObj.optBoolDates[0]);
		F.SetActive (labObj.optBoolDates [1]);
		ZhuZhou.SetActive (labObj.optBoolDates [2]);
		// Moves QLZX along world x by the gap between the requested and current radius. If
		// dis_QuMian is 0.2 and floatDates[0] is 30, x shifts by −0.1. SetMesh then re-measures
		// the actual distance.
		QLZX.transform.position = new Vector3(QLZX.transform.position.x-(labObj.floatDates[0]/100 - dis_QuMian), QLZX.transform.position.y, QLZX.transform.position.z);

		SetMesh ();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{ 		
		// Called every frame, so x0…dHeight0 always mirror the current transform. The property
		// panel and PreparObjDatasForRun both read these fields.
		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;
		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
		labObj.dLength0 = gameObject.transform.localScale.x;
		labObj.dWidth0 = gameObject.transform.localScale.y;
		labObj.dHeight0 = gameObject.transform.localScale.z;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	void SetPropertyPanel()
	{   
		PropertySet temp_pf;
		{
			// The order of entries added here is fixed: 0 header, 1 name, 2 air outlet, 3
			// distance, 4 reflector, 5 label, 6 frosted paper, 7 separator, 8 header, 9–11
			// position, 12 header, 13–15 rotation. ApplyPropertyPanel reads by these indices.
			Lab3D.propertySets.Clear();
			Lab3D.rectPropertyRect = new Rect(0,0,450,256);
			Lab3D.PropertyContentHeight = 200;
			Lab3D.isPropertySetsFormHasInitButton = false;
			Lab3D.isPropertySetsFormHasBLButton = false;
			//------------------
			temp_pf = new PropertySet();
			temp_pf.strName = string.Empty;
			temp_pf.strCenter = "Group 1";
			temp_pf.strType = "Header";
			Lab3D.propertySets.Add(temp_pf);
			//------------------------------------------------------------------
			temp_pf = new PropertySet();
			temp_pf.strName = "名称";
			temp_pf.strEnd = string.Empty;
			temp_pf.strType = "输入框";
			temp_pf.strPlaceholder = string.Empty;
			temp_pf.strProperty = labObj.showName;
			temp_pf.isStrCannotEmpty = true;
			temp_pf.isNameOrder = true;
			Lab3D.propertySets.Add(temp_pf);
			//############################################################
			temp_pf = new PropertySet();
			temp_pf.strName = "气流口";
			temp_pf.strEnd = string.Empty;
			temp_pf.strType = "布尔";
			temp_pf.bProperty = labObj.optBoolDates[0];
			Lab3D.propertySets.Add(temp_pf);
			//------------------
			temp_pf = new PropertySet();
			temp_pf.strName = "气流口到镜面距离";
			temp_pf.strEnd = "cm";
			temp_pf.strType = "滑动杆";
			temp_pf.strPlaceholder = string.Empty;
			// Formatting with strNumberRule and parsing back rounds the value to the panel's
			// display precision. The slider allows 1 to 100, in floatDates units.
			temp_pf.dProperty = double.Parse(((float)(labObj.floatDates[0])).ToString(Lab3D.strNumberRule));
			temp_pf.isStrCannotEmpty = true;
			temp_pf.isdMinMax = true;
			temp_pf.dmin = 1;
			temp_pf.isdminInclude = true;
			temp_pf.dmax = 100;
			temp_pf.isdmaxInclude = true;
			Lab3D.propertySets.Add(temp_pf);
			//------------------
			temp_pf = new PropertySet();
			temp_pf.strName = "反射面";
			temp_pf.strEnd = string.Empty;
			temp_pf.strType = "布尔";
			temp_pf.bProperty = labObj.optBoolDates[1];
			Lab3D.propertySets.Add(temp_pf);
			//------------------
			temp_pf = new PropertySet();
			temp_pf.strName = "Label";
			// Read-only label with half the distance, matching the reflector offset used in
			// SetMesh.
			temp_pf.strCenter = (labObj.floatDates[0]/2).ToString(Lab3D.strNumberRule)+"cm";
			temp_pf.strType = "Header";
			Lab3D.propertySets.Add(temp_pf);
			//------------------
			temp_pf = new PropertySet();
			temp_pf.strName = "磨砂纸";
			temp_pf.strEnd = string.Empty;
			temp_pf.strType = "布尔";
			temp_pf.bProperty = labObj.optBoolDates[2];
			Lab3D.propertySets.Add(temp_pf);
			//------------------
			temp_pf = new PropertySet();
			temp_pf.strType = "Separator";
			Lab3D.propertySets.Add(temp_pf);
			//------------------
			temp_pf = new PropertySet();
			temp_pf.strName = string.Empty;
			temp_pf.strCenter = "Group 2";
			temp_pf.strType = "Header";
			Lab3D.propertySets.Add(temp_pf);
			//------------------
			temp_pf = new PropertySet();
			temp_pf.strName = "x坐标";
			temp_pf.strEnd = "(cm)";//表示最后多加的单位
			temp_pf.strType = "滑动杆";
			temp_pf.strPlaceholder = string.Empty;
			temp_pf.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
			temp_pf.isStrCannotEmpty = true;
			temp_pf.isdMinMax = true;
			// Position sliders use narrow ranges: x from −1 to 1, y from 0 to 1, z from −0.75 to
			// 0.75.
			temp_pf.dmin = -1;
			temp_pf.isdminInclude = true;
			temp_pf.dmax = 1;
			temp_pf.isdmaxInclude = true;
			Lab3D.propertySets.Add(temp_pf);
			//------------------
			temp_pf = new PropertySet();
			temp_pf.strName = "y坐标";
			temp_pf.strEnd = "(cm)";
			temp_pf.strType = "滑动杆";
			temp_pf.strPlaceholder = string.Empty;
			temp_pf.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
			temp_pf.isStrCannotEmpty = true;
			temp_pf.isdMinMax = true;
			temp_pf.dmin = 0;
			temp_pf.isdminInclude = true;
			temp_pf.dmax = 1;
			temp_pf.isdmaxInclude = true;
			Lab3D.propertySets.Add(temp_pf);
			//------------------
			temp_pf = new PropertySet();
			temp_pf.strName = "z坐标";
			temp_pf.strEnd = "(cm)";
			temp_pf.strType = "滑动杆";
			temp_pf.strPlaceholder = string.Empty;
			temp_pf.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
			temp_pf.isStrCannotEmpty = true;
			temp_pf.isdMinMax = true;
			temp_pf.dmin = -0.75;
			temp_pf.isdminInclude = true;
			temp_pf.dmax = 0.75;
			temp_pf.isdmaxInclude = true;
			Lab3D.propertySets.Add(temp_pf);
			//------------------
			temp_pf = new PropertySet();
			temp_pf.strName = string.Empty;
			temp_pf.strCenter = "Group 3";
			temp_pf.strType = "Header";
			Lab3D.propertySets.Add(temp_pf);
			//------------------
			temp_pf = new PropertySet();
			temp_pf.strName = "x旋转";
			temp_pf.strEnd = "°";
			temp_pf.strType = "滑动杆";
			temp_pf.strPlaceholder = string.Empty;
			temp_pf.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
			temp_pf.isStrCannotEmpty = true;
			temp_pf.isdMinMax = true;
			temp_pf.dmin = -360;
			temp_pf.isdminInclude = true;//注意默认情况下dmin，dmax不能用等号，把开关打开才可以使用等号。一般情况只有旋转开关才需要用等号，其他开关要尽量避免使用等号
			temp_pf.dmax = 360;
			temp_pf.isdmaxInclude = true;
			Lab3D.propertySets.Add(temp_pf);
			//------------------
			temp_pf = new PropertySet();
			temp_pf.strName = "y旋转";
			temp_pf.strEnd = "°";
			temp_pf.strType = "滑动杆";
			temp_pf.strPlaceholder = string.Empty;
			temp_pf.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
			temp_pf.isStrCannotEmpty = true;
			temp_pf.isdMinMax = true;
			temp_pf.dmin = -360;
			temp_pf.isdminInclude = true;
			temp_pf.dmax = 360;
			temp_pf.isdmaxInclude = true;
			Lab3D.propertySets.Add(temp_pf);
			//------------------
			temp_pf = new PropertySet();
			temp_pf.strName = "z旋转";
			temp_pf.strEnd = "°";
			temp_pf.strType = "滑动杆";
			temp_pf.strPlaceholder = string.Empty;
			temp_pf.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
			temp_pf.isStrCannotEmpty = true;
			temp_pf.isdMinMax = true;
			temp_pf.dmin = -360;
			temp_pf.isdminInclude = true;
			temp_pf.dmax = 360;
			temp_pf.isdmaxInclude = true;
			Lab3D.propertySets.Add(temp_pf);
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	void ApplyPropertyPanel()
	{
		int id = 0;
		{
			// Walks the list in the order SetPropertyPanel built it. id++ on its own skips the
			// header, label and separator entries at 0, 5, 7, 8 and 12.
			id++;//标题
			labObj.showName = Lab3D.propertySets[id++].strProperty;//名称
			labObj.optBoolDates[0] = Lab3D.propertySets[id++].bProperty;  //气流口
			labObj.floatDates[0] = (float)Lab3D.propertySets[id++].dProperty;  //气流口到镜面距离
			labObj.optBoolDates[1] = Lab3D.propertySets[id++].bProperty;  //反射面
			id++;
			labObj.optBoolDates[2] = Lab3D.propertySets[id++].bProperty;  //磨砂纸
			id++;
			id++;//标题
			labObj.x0 = Lab3D.propertySets[id++].dProperty;//x坐标
			labObj.y0 = Lab3D.propertySets[id++].dProperty;//y坐标
			labObj.z0 = Lab3D.propertySets[id++].dProperty;//z坐标
			id++;//标题
			labObj.rx0 = Lab3D.propertySets[id++].dProperty;//x旋转
			labObj.ry0 = Lab3D.propertySets[id++].dProperty;//y旋转
			labObj.rz0 = Lab3D.propertySets[id++].dProperty;//z旋转

			// Applies the new values at once. A changed distance moves QLZX through the x shift in
			// PreparObjDatasForRun, and its SetMesh call rebuilds the meshes.
			PreparObjDatasForRun();
		}
	}
}
