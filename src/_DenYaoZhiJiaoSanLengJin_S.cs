/*
 * Maintains an editable triangular prism built from six draggable handle objects. Three panels
 * each join four handles, two pieces cover the end triangles, and a six-vertex hull serves for
 * selection, all rebuilt as meshes in the root's local space. Awake places the handles around the
 * root, moves the root to their centre without moving them, and registers a LabObjectOptics record
 * in Lab3D.labObjs; Start restores the handles from that record, builds the meshes and publishes
 * the transform values to LabProgram.BLs. Each frame Update copies the live transform and handle
 * positions back into the record, while LateUpdate handles pointer or VR-trigger picks, rebuilds
 * the meshes during a drag by choosing CreatMesh or NewMesh from the side of the opposite edge the
 * vertex is on, and recentres the root on release. SetPropertyPanel and ApplyPropertyPanel
 * exchange name, N, position and rotation with Lab3D.propertySets by a fixed index order.
 */
using UnityEngine;

public class _DenYaoZhiJiaoSanLengJin_S : MonoBehaviour
{

	/// <summary>
	/// Five mesh pieces rebuilt by CreatMesh and NewMesh: BoLi_1 to BoLi_3 are the four-handle
	/// panels, BoLi_4 and BoLi_5 the two three-handle end triangles, and which end each holds
	/// depends on which of the two methods ran last.
	/// </summary>
	GameObject BoLi_1;
	GameObject BoLi_2;
	GameObject BoLi_3;
	GameObject BoLi_4;
	GameObject BoLi_5;
	/// <summary>
	/// Slightly inflated closed hull over all six handles; its collider is rebuilt together with
	/// the panels, and it also receives N in PreparObjDatasForRun.
	/// </summary>
	GameObject ForSelect;
	/// <summary>
	/// Scene object found by GameObject.Find and used as a temporary parent, so children keep their
	/// world positions while the root is moved.
	/// </summary>
	GameObject EmptyGam;

	/// <summary>
	/// Draggable corner handles. 0, 2 and 4 start on the z = -0.1 face and 1, 3 and 5 on the z =
	/// +0.1 face, so the pairs (0,1), (2,3) and (4,5) form the prism's long edges.
	/// </summary>
	public GameObject CubLine_0;
	public GameObject CubLine_1;
	public GameObject CubLine_2;
	public GameObject CubLine_3;
	public GameObject CubLine_4;
	public GameObject CubLine_5;

	Vector3 OldCubLine_0;
	Vector3 OldCubLine_1;
	Vector3 OldCubLine_2;
	Vector3 OldCubLine_3;
	Vector3 OldCubLine_4;
	Vector3 OldCubLine_5;

	/// <summary>
	/// Reference directions from the midpoint of a front edge to the opposite front vertex, taken
	/// once from the initial layout; each drag frame compares the current direction against one of
	/// these.
	/// </summary>
	Vector3 Cub24_0, Cub02_4, Cub04_2;

	/// <summary>
	/// Handle picked through the VR pointer; it keeps its value after release and is also tested
	/// during a drag.
	/// </summary>
	GameObject obj;
	/// <summary>
	/// Object judged selected by the last pick; null hides the handles and this object shows them.
	/// </summary>
	GameObject ParentObj;

	/// <summary>
	/// Vertex buffers reused on every rebuild; their lengths must cover the highest index in the
	/// triangle lists, which is 7 for the panels and 5 for the triangles and hull.
	/// </summary>
	Vector3[] MeshVertices_1 = new Vector3[8];
	Vector3[] MeshVertices_2 = new Vector3[8];
	Vector3[] MeshVertices_3 = new Vector3[8];
	Vector3[] MeshVertices_4 = new Vector3[6];
	Vector3[] MeshVertices_5 = new Vector3[6];
	Vector3[] MeshVertices_Select = new Vector3[6];

	int[] MeshTriangles_1;
	int[] MeshTriangles_2;
	int[] MeshTriangles_3;
	int[] MeshTriangles_4;
	int[] MeshTriangles_5;
	int[] MeshTriangles_Select;

	/// <summary>
	/// Sign source of the latest drag test; it is kept between frames, so a drag frame where no
	/// handle matches reuses the previous value.
	/// </summary>
	float V3Dot;

	/// <summary>
	/// True from a handle pick until release; while it is set, LateUpdate rebuilds the meshes every
	/// frame.
	/// </summary>
	bool DrawMash;
	/// <summary>
	/// Record which camera mode the position limits were last set for, so Update changes the limits
	/// only when Camera.main.orthographic flips.
	/// </summary>
	bool Is2D;
	bool Is3D;

	/// <summary>
	/// Makes the handle copy at the end of Update run once, on the first frame.
	/// </summary>
	bool FirstCrest;

	bool CubDot;

	Ray ray;
	LayerMask Mask;
	RaycastHit hit;



	/// <summary>
	/// Record registered in Lab3D.labObjs; it stores position, rotation, scale, N and the six
	/// handle positions that Start restores from.
	/// </summary>
	LabObjectOptics labObj;
	/// <summary>
	/// Drag controller on the picked handle, enabled during a drag and disabled on release.
	/// </summary>
	TCControler TC;

	void Awake ()
	{
		// Handles, panels and hull are looked up among this object's children via
		// Lab3D.GetChildGameObjectStartsWith.
		BoLi_1 = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "");
		BoLi_2 = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "");
		BoLi_3 = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "");
		BoLi_4 = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "");
		BoLi_5 = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "");
		ForSelect = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "");

		CubLine_0 = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "");
		CubLine_1 = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "");
		CubLine_2 = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "");
		CubLine_3 = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "");
		CubLine_4 = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "");
		CubLine_5 = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "");

		EmptyGam = GameObject.Find ("");

		// Handles are placed at fixed world offsets from the root: front face 0 at (0,0.1,-0.1), 2
		// at (-0.1,0,-0.1) and 4 at (0.1,0,-0.1), with the back face the same at z +0.1.
		CubLine_0.transform.position = new Vector3 (0f, 0.1f, -0.1f) + this.gameObject.transform.position;
		CubLine_1.transform.position = new Vector3 (0f, 0.1f, 0.1f) + this.gameObject.transform.position;
		CubLine_2.transform.position = new Vector3 (-0.1f, 0f, -0.1f) + this.gameObject.transform.position;
		CubLine_3.transform.position = new Vector3 (-0.1f, 0f, 0.1f) + this.gameObject.transform.position;
		CubLine_4.transform.position = new Vector3 (0.1f, 0f, -0.1f) + this.gameObject.transform.position;
		CubLine_5.transform.position = new Vector3 (0.1f, 0f, 0.1f) + this.gameObject.transform.position;

		// With the offsets above, Cub24_0 = (0,0.1,-0.1) - (0,0,-0.1) = (0,0.1,0), Cub02_4 =
		// (0.15,-0.05,0) and Cub04_2 = (-0.15,-0.05,0), each pointing from an edge midpoint to its
		// opposite vertex.
		Cub24_0 = CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2f;
		Cub02_4 = CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2f;
		Cub04_2 = CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2f;

		// The name is built from the shared counter Lab3D.ObjNameNO, which is incremented after
		// use so the next instance gets a different number. The handle names derive from it, and
		// LateUpdate matches picks against them.
		this.gameObject.name = "" + Lab3D.ObjNameNO++;

		ParentObj = this.gameObject;
		ParentObj.name = this.gameObject.name;

		CubLine_0.name = this.gameObject.name + "";
		CubLine_1.name = this.gameObject.name + "";
		CubLine_2.name = this.gameObject.name + "";
		CubLine_3.name = this.gameObject.name + "";
		CubLine_4.name = this.gameObject.name + "";
		CubLine_5.name = this.gameObject.name + "";

		// Detaching children to EmptyGam first lets the root move in the next step while every
		// handle and panel keeps its world position.
		BoLi_1.transform.SetParent (EmptyGam.transform);
		BoLi_2.transform.SetParent (EmptyGam.transform);
		BoLi_3.transform.SetParent (EmptyGam.transform);
		BoLi_4.transform.SetParent (EmptyGam.transform);
		BoLi_5.transform.SetParent (EmptyGam.transform);

		CubLine_0.transform.SetParent (EmptyGam.transform);
		CubLine_1.transform.SetParent (EmptyGam.transform);
		CubLine_2.transform.SetParent (EmptyGam.transform);
		CubLine_3.transform.SetParent (EmptyGam.transform);
		CubLine_4.transform.SetParent (EmptyGam.transform);
		CubLine_5.transform.SetParent (EmptyGam.transform);
		ForSelect.transform.SetParent (EmptyGam.transform);

		// The root moves to the front triangle's centroid in x and y and to the midpoint of
		// handles 0 and 1 in z; from the initial layout that is the old position plus (0, 0.0333,
		// 0).
		this.gameObject.transform.position = new Vector3 ((CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3f, (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);

		// Children return under the root. The panels and hull are zeroed locally because their
		// vertices are written in root-local space through InverseTransformPoint.
		BoLi_1.transform.SetParent (this.gameObject.transform);
		BoLi_2.transform.SetParent (this.gameObject.transform);
		BoLi_3.transform.SetParent (this.gameObject.transform);
		BoLi_4.transform.SetParent (this.gameObject.transform);
		BoLi_5.transform.SetParent (this.gameObject.transform);

		CubLine_0.transform.SetParent (this.gameObject.transform);
		CubLine_1.transform.SetParent (this.gameObject.transform);
		CubLine_2.transform.SetParent (this.gameObject.transform);
		CubLine_3.transform.SetParent (this.gameObject.transform);
		CubLine_4.transform.SetParent (this.gameObject.transform);
		CubLine_5.transform.SetParent (this.gameObject.transform);
		ForSelect.transform.SetParent (this.gameObject.transform);

		BoLi_1.transform.localPosition = new Vector3 (0f, 0f, 0f);
		BoLi_2.transform.localPosition = new Vector3 (0f, 0f, 0f);
		BoLi_3.transform.localPosition = new Vector3 (0f, 0f, 0f);
		BoLi_4.transform.localPosition = new Vector3 (0f, 0f, 0f);
		BoLi_5.transform.localPosition = new Vector3 (0f, 0f, 0f);
		ForSelect.transform.localPosition = new Vector3 (0f, 0f, 0f);

		labObj = new LabObjectOptics ();

		labObj.gmeObj = this.gameObject;

		labObj.name = this.gameObject.name;

		int nameIndex = 0;

		// ObjNameNO was already incremented above, so the label number starts one past the number
		// used in the object name.
		labObj.showName = "标签集" + (Lab3D.ObjNameNO + nameIndex);

		// Label clash search: on a match nameIndex grows, and i = -1 restarts the scan at 0 after
		// the loop increment, so the final label differs from every listed one. For example, with
		// labels ending 5 and 6 taken, a start at 5 ends at 7.
		for (int i = 0; i < Lab3D.labObjs.Count; i++) {
			if (labObj == Lab3D.labObjs [i]) {
				continue;
			} else if (labObj.showName == Lab3D.labObjs [i].showName) {
				nameIndex++;
				labObj.showName = "标签集" + (Lab3D.ObjNameNO + nameIndex);
				i = -1;
			}
		}

		labObj.parentName = string.Empty;

		labObj.prefabName = "差量Lex印表Lex列集锦Lex指校Lex串Lex棱锦";

		labObj.type = "FZhiJiaoSanLengJin";

		labObj.iSelectOrder = 1;

		// The start pose is captured after recentring, so it describes the centroid-based root.
		labObj.position0 = this.transform.position; 
		labObj.eulerAngles0 = this.transform.eulerAngles;
		labObj.scale0 = this.transform.localScale;

		labObj.isCastShadows = true;

		labObj.isRigidbody = false;

		// An orthographic main camera gets limit type 0 on all axes and sets Is3D; any other
		// camera gets type 2 and sets Is2D. Update keeps this in step with later camera switches.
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

		// Allowed positions are the Lab3D desktop bounds inset by 1 on x, by 2 below and 1 above
		// on y, and by 1.25 on z.
		labObj.limitMinPosition = new Vector3 (Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.0f, Lab3D.labScene.desktopMin.z + 1.25f);

		labObj.limitMaxPosition = new Vector3 (Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);

		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;

		// floatDates[0] holds N from the ZheSheLv_S component on this object; PreparObjDatasForRun
		// and the property panel read it back at index 0.
		labObj.floatDates.Add (this.gameObject.GetComponent<ZheSheLv_S> ().N);

		// Slots 0–5 of vector3Dates hold the world positions of handles 0–5 in order; Start,
		// Update and DealObjDatasInUpdate_RuningAndPause rely on that order.
		labObj.vector3Dates.Add (CubLine_0.transform.position);
		labObj.vector3Dates.Add (CubLine_1.transform.position);
		labObj.vector3Dates.Add (CubLine_2.transform.position);
		labObj.vector3Dates.Add (CubLine_3.transform.position);
		labObj.vector3Dates.Add (CubLine_4.transform.position);
		labObj.vector3Dates.Add (CubLine_5.transform.position);

		labObj.x0 = this.gameObject.transform.position.x;
		labObj.y0 = this.gameObject.transform.position.y;
		labObj.z0 = this.gameObject.transform.position.z;

		labObj.rx0 = this.gameObject.transform.eulerAngles.x;
		labObj.ry0 = this.gameObject.transform.eulerAngles.y;
		labObj.rz0 = this.gameObject.transform.eulerAngles.z;

		// Scale x, y and z are stored as length, width and height; PreparObjDatasForRun rebuilds
		// localScale in the same order.
		labObj.dLength0 = this.gameObject.transform.localScale.x;
		labObj.dWidth0 = this.gameObject.transform.localScale.y;
		labObj.dHeight0 = this.gameObject.transform.localScale.z;

		labObj.isMenuEnable = true;

		labObj.labMenu = new LabMenu ();

		labObj.labMenu.menuPosition = new Vector3 (0f, 0f, 0f);

		// iCount must equal the lengths of strMenu and iMenuState, both of which have two entries
		// here.
		labObj.labMenu.iCount = 2;

		labObj.labMenu.strMenu = new string[2];

		labObj.labMenu.iMenuState = new int[2];

		labObj.labMenu.isShowing = false;

		labObj.labMenu.strMenu [0] = "隐形面板";

		labObj.labMenu.iMenuState [0] = 2;

		labObj.labMenu.strMenu [1] = "3D点显示/隐藏";

		labObj.labMenu.iMenuState [1] = 2;

		labObj.settingDialogName = "MenuA_3ST";

		Lab3D.labObjs.Add (labObj);
	}

	// Use this for initialization
	void Start ()
	{
		// The stored start values are applied to the root first. Because moving the root carries
		// the handles with it, the next lines put each handle back at its stored world position
		// before the meshes are built.
		PreparObjDatasForRun ();

		CubLine_0.transform.position = labObj.vector3Dates [0];
		CubLine_1.transform.position = labObj.vector3Dates [1];
		CubLine_2.transform.position = labObj.vector3Dates [2];
		CubLine_3.transform.position = labObj.vector3Dates [3];
		CubLine_4.transform.position = labObj.vector3Dates [4];
		CubLine_5.transform.position = labObj.vector3Dates [5];

		// The first build always uses CreatMesh, the winding for the undragged layout.
		CreatMesh ();

		// Six entries are published to LabProgram.BLs, each named from showName plus a suffix.
		// They hold x, y, z, rx, ry and rz as text, as both the current and the initial value.
		LabProgram.BL BL;

		BL = new LabProgram.BL ();
		
		BL.name = labObj.showName + "棱数_放射尺1:";
		
		BL.strValue = labObj.x.ToString ();
		
		BL.strType = string.Empty;
		
		BL.strInitValue = labObj.x.ToString ();
		
		BL.strNote = "大于1.30";
		
		LabProgram.BLs.Add (BL);
		
		BL = new LabProgram.BL ();
		
		BL.name = labObj.showName + "棱数_放射尺2:";
		
		BL.strValue = labObj.y.ToString ();
		
		BL.strType = string.Empty;
		
		BL.strInitValue = labObj.y.ToString ();
		
		BL.strNote = "大于1.30";
		
		LabProgram.BLs.Add (BL);
		
		BL = new LabProgram.BL ();
		
		BL.name = labObj.showName + "棱数_放射尺3:";
		
		BL.strValue = labObj.z.ToString ();
		
		BL.strType = string.Empty;
		
		BL.strInitValue = labObj.z.ToString ();
		
		BL.strNote = "大于1.30";
		
		LabProgram.BLs.Add (BL);

		BL = new LabProgram.BL ();

		BL.name = labObj.showName + "棱数_型式:";

		BL.strValue = labObj.rx.ToString ();

		BL.strType = string.Empty;

		BL.strInitValue = labObj.rx.ToString ();

		BL.strNote = "角度值范围在-360到360之间";

		LabProgram.BLs.Add (BL);
		
		BL = new LabProgram.BL ();

		BL.name = labObj.showName + "棱数_方向:";
		
		BL.strValue = labObj.ry.ToString ();
		
		BL.strType = string.Empty;
		
		BL.strInitValue = labObj.ry.ToString ();

		BL.strNote = "角度值范围在-360到360之间";
		
		LabProgram.BLs.Add (BL);
		
		BL = new LabProgram.BL ();
		
		BL.name = labObj.showName + "棱数_相交:";
		
		BL.strValue = labObj.rz.ToString ();
		
		BL.strType = string.Empty;
		
		BL.strInitValue = labObj.rz.ToString ();
		
		BL.strNote = "角度值范围在-360到360之间";
		
		LabProgram.BLs.Add (BL);
	}

	// Update is called once per frame
	void Update ()
	{
		// Runs first each frame, so labObj's start values and handle slots mirror the live scene
		// before limits are applied.
		DealObjDatasInUpdate_RuningAndPause ();

		// Limit types switch only when the camera mode changes. Is2D and Is3D are always opposite
		// after Awake, so at most one branch fires per change.
		if (Camera.main.orthographic == false && Is3D) {
			labObj.limitPXType = 2;

			labObj.limitPYType = 2;

			labObj.limitPZType = 2;
			
			Is3D = false;

			Is2D = true;

		} else if (Camera.main.orthographic && Is2D) {
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			
			Is3D = true;

			Is2D = false;
		}

		// Lab3D.FixPosition and FixVelocity run on the record every frame, after the limit types
		// are settled.
		Lab3D.FixPosition (labObj);

		Lab3D.FixVelocity (labObj);

		// After the first frame this returns early, so the handle copy below happens only once.
		if (FirstCrest)
			return;

		labObj.vector3Dates [0] = CubLine_0.transform.position;
		labObj.vector3Dates [1] = CubLine_1.transform.position;
		labObj.vector3Dates [2] = CubLine_2.transform.position;
		labObj.vector3Dates [3] = CubLine_3.transform.position;
		labObj.vector3Dates [4] = CubLine_4.transform.position;
		labObj.vector3Dates [5] = CubLine_5.transform.position;

		FirstCrest = true;
	}
	
	void LateUpdate ()
	{
		// VR pick: a trigger press on one of this object's handles selects it and, if the handle
		// is on the UITransparent layer, starts a drag. A press on the root selects the root, and
		// a press on anything else clears the selection.
		if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null) {

			if (ShowLine.UseObj.name == this.gameObject.name + ""
				|| ShowLine.UseObj.name == this.gameObject.name + ""
				|| ShowLine.UseObj.name == this.gameObject.name + ""
				|| ShowLine.UseObj.name == this.gameObject.name + ""
				|| ShowLine.UseObj.name == this.gameObject.name + ""
				|| ShowLine.UseObj.name == this.gameObject.name + "") {

				obj = ShowLine.UseObj;

				ParentObj = Lab3D.GetRootGameObjectFormChild (obj, 1);

				if (obj.layer == LayerMask.NameToLayer ("UITransparent")) {
					DrawMash = true;
				}

			} else if (ShowLine.UseObj.name == this.gameObject.name) {
				ParentObj = this.gameObject;
			} else {
				ParentObj = null;
			}
		}

		// The mouse pick follows the same rules through ForRay.Obj_ForPlayercontroller, but it
		// selects the root by Lab3D.lastSelectedGmeObjName.
		if (Input.GetMouseButtonDown (0)) {

			if (ForRay.Obj_ForPlayercontroller == CubLine_0
				|| ForRay.Obj_ForPlayercontroller == CubLine_1
				|| ForRay.Obj_ForPlayercontroller == CubLine_2
				|| ForRay.Obj_ForPlayercontroller == CubLine_3
				|| ForRay.Obj_ForPlayercontroller == CubLine_4
				|| ForRay.Obj_ForPlayercontroller == CubLine_5) {

				if (ForRay.Obj_ForPlayercontroller.layer == LayerMask.NameToLayer ("UITransparent")) {

					ParentObj = Lab3D.GetRootGameObjectFormChild (ForRay.Obj_ForPlayercontroller, 1);

					DrawMash = true;
				}

			} else if (Lab3D.lastSelectedGmeObjName == this.gameObject.name) {
				ParentObj = this.gameObject;
			} else {
				ParentObj = null;
			}

		} else if ((Input.GetMouseButtonUp (0) || (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame)) && DrawMash) {

			DrawMash = false;

			// TC was assigned by the drag block below while DrawMash was true.
			TC.enabled = false;

			// Same recentring as in Awake. Detaching through EmptyGam also undoes the drag-time
			// parenting of one handle to another, then everything returns under the recentred
			// root.
			BoLi_1.transform.SetParent (EmptyGam.transform);
			BoLi_2.transform.SetParent (EmptyGam.transform);
			BoLi_3.transform.SetParent (EmptyGam.transform);
			BoLi_4.transform.SetParent (EmptyGam.transform);
			BoLi_5.transform.SetParent (EmptyGam.transform);

			CubLine_0.transform.SetParent (EmptyGam.transform);
			CubLine_1.transform.SetParent (EmptyGam.transform);
			CubLine_2.transform.SetParent (EmptyGam.transform);
			CubLine_3.transform.SetParent (EmptyGam.transform);
			CubLine_4.transform.SetParent (EmptyGam.transform);
			CubLine_5.transform.SetParent (EmptyGam.transform);
			ForSelect.transform.SetParent (EmptyGam.transform);

			this.gameObject.transform.position = new Vector3 ((CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3f, (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);

			BoLi_1.transform.SetParent (this.gameObject.transform);
			BoLi_2.transform.SetParent (this.gameObject.transform);
			BoLi_3.transform.SetParent (this.gameObject.transform);
			BoLi_4.transform.SetParent (this.gameObject.transform);
			BoLi_5.transform.SetParent (this.gameObject.transform);

			CubLine_0.transform.SetParent (this.gameObject.transform);
			CubLine_1.transform.SetParent (this.gameObject.transform);
			CubLine_2.transform.SetParent (this.gameObject.transform);
			CubLine_3.transform.SetParent (this.gameObject.transform);
			CubLine_4.transform.SetParent (this.gameObject.transform);
			CubLine_5.transform.SetParent (this.gameObject.transform);
			ForSelect.transform.SetParent (this.gameObject.transform);
			
			BoLi_1.transform.localPosition = new Vector3 (0f, 0f, 0f);
			BoLi_2.transform.localPosition = new Vector3 (0f, 0f, 0f);
			BoLi_3.transform.localPosition = new Vector3 (0f, 0f, 0f);
			BoLi_4.transform.localPosition = new Vector3 (0f, 0f, 0f);
			BoLi_5.transform.localPosition = new Vector3 (0f, 0f, 0f);
			ForSelect.transform.localPosition = new Vector3 (0f, 0f, 0f);

			// Vertices are recomputed in the new local space; this rebuild uses CreatMesh whatever
			// V3Dot holds.
			CreatMesh ();
		}

		// On each drag frame the picked handle's TCControler is enabled and its partner on the
		// same long edge is parented to it, so the edge moves as one. The front-face vertex of
		// that edge is then measured against the midpoint of its opposite edge.
		if (DrawMash) {

			Vector3 offset;

			if (ForRay.Obj_ForPlayercontroller == CubLine_0 || obj == CubLine_0) {

				TC = CubLine_0.GetComponent<TCControler> ();
				TC.enabled = true;

				CubLine_1.transform.SetParent (CubLine_0.transform);

				// Example: handle 0 still 0.1 above the 2–4 midpoint gives an offset of (0,0.1,0)
				// and V3Dot 0.01; dragged to 0.05 below it, the offset is (0,-0.05,0) and V3Dot is
				// -0.005.
				offset = CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2f;
				V3Dot = Vector3.Dot (Cub24_0, offset);

			} else if (ForRay.Obj_ForPlayercontroller == CubLine_1 || obj == CubLine_1) {

				TC = CubLine_1.GetComponent<TCControler> ();
				TC.enabled = true;

				CubLine_0.transform.SetParent (CubLine_1.transform);

				offset = CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2f;
				V3Dot = Vector3.Dot (Cub24_0, offset);

			} else if (ForRay.Obj_ForPlayercontroller == CubLine_2 || obj == CubLine_2) {

				TC = CubLine_2.GetComponent<TCControler> ();
				TC.enabled = true;

				CubLine_3.transform.SetParent (CubLine_2.transform);

				offset = CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2f;
				V3Dot = Vector3.Dot (Cub04_2, offset);

			} else if (ForRay.Obj_ForPlayercontroller == CubLine_3 || obj == CubLine_3) {

				TC = CubLine_3.GetComponent<TCControler> ();
				TC.enabled = true;

				CubLine_2.transform.SetParent (CubLine_3.transform);

				offset = CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2f;
				V3Dot = Vector3.Dot (Cub04_2, offset);

			} else if (ForRay.Obj_ForPlayercontroller == CubLine_4 || obj == CubLine_4) {

				TC = CubLine_4.GetComponent<TCControler> ();
				TC.enabled = true;

				CubLine_5.transform.SetParent (CubLine_4.transform);

				offset = CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2f;
				V3Dot = Vector3.Dot (Cub02_4, offset);

			} else if (ForRay.Obj_ForPlayercontroller == CubLine_5 || obj == CubLine_5) {

				TC = CubLine_5.GetComponent<TCControler> ();
				TC.enabled = true;

				CubLine_4.transform.SetParent (CubLine_5.transform);

				offset = CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2f;
				V3Dot = Vector3.Dot (Cub02_4, offset);
			}

			// A positive value means the vertex is still on its starting side of the opposite edge
			// and CreatMesh's winding applies. A negative value means it has crossed, so NewMesh
			// is used; exactly zero leaves the meshes as they were.
			if (V3Dot > 0f) {
				CreatMesh ();
			} else if (V3Dot < 0f) {
				NewMesh ();
			}
		}

		// Handle visibility follows ParentObj, with CubLine_1 standing for all six so SetActive is
		// called only on a change. When another object is selected, the handles hide unless
		// Lab3D.iShowModalLevel is 1.
		if (ParentObj == null) {

			if (CubLine_1.activeSelf) {
				CubLine_0.SetActive (false);
				CubLine_1.SetActive (false);
				CubLine_2.SetActive (false);
				CubLine_3.SetActive (false);
				CubLine_4.SetActive (false);
				CubLine_5.SetActive (false);
			}

		} else if (ParentObj.name == this.gameObject.name) {

			if (CubLine_1.activeSelf == false) {
				CubLine_0.SetActive (true);
				CubLine_1.SetActive (true);
				CubLine_2.SetActive (true);
				CubLine_3.SetActive (true);
				CubLine_4.SetActive (true);
				CubLine_5.SetActive (true);
			}

		} else if (Lab3D.iShowModalLevel != 1 && CubLine_1.activeSelf) {
			CubLine_0.SetActive (false);
			CubLine_1.SetActive (false);
			CubLine_2.SetActive (false);
			CubLine_3.SetActive (false);
			CubLine_4.SetActive (false);
			CubLine_5.SetActive (false);
		}
	}
	
	/// <summary>
	/// Rebuilds all five panels and the selection hull from the current handle positions in
	/// root-local space, using the triangle winding for the undragged orientation; call it whenever
	/// handles or the root move. Reading MeshFilter.mesh gives each piece its own mesh instance, so
	/// rewriting its vertices leaves other users of the asset untouched.
	/// </summary>
	public void CreatMesh ()
	{
		// Vertices 4–7 repeat 0–3, so of the twelve triangles in the box-style list only (0,3,1),
		// (0,2,3), (5,6,4) and (5,7,6) have area. The rest collapse, leaving a flat panel over
		// handles 0, 1, 2 and 3.
		MeshVertices_1 [0] = this.transform.InverseTransformPoint (CubLine_0.transform.position);
		MeshVertices_1 [1] = this.transform.InverseTransformPoint (CubLine_1.transform.position);
		MeshVertices_1 [2] = this.transform.InverseTransformPoint (CubLine_2.transform.position);
		MeshVertices_1 [3] = this.transform.InverseTransformPoint (CubLine_3.transform.position);
		MeshVertices_1 [4] = this.transform.InverseTransformPoint (CubLine_0.transform.position);
		MeshVertices_1 [5] = this.transform.InverseTransformPoint (CubLine_1.transform.position);
		MeshVertices_1 [6] = this.transform.InverseTransformPoint (CubLine_2.transform.position);
		MeshVertices_1 [7] = this.transform.InverseTransformPoint (CubLine_3.transform.position);
		
		BoLi_1.GetComponent<MeshFilter> ().mesh.vertices = MeshVertices_1;
		BoLi_1.GetComponent<MeshFilter> ().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };

		// The mesh is assigned and the collider is then disabled and re-enabled, so the collider
		// rebuilds from the new vertices.
		BoLi_1.GetComponent<MeshCollider> ().sharedMesh = BoLi_1.GetComponent<MeshFilter> ().mesh;

		BoLi_1.GetComponent<MeshCollider> ().enabled = false;
		BoLi_1.GetComponent<MeshCollider> ().enabled = true;
		
		// The same layout is used for the panel over handles 2–5 and then for the one over handles
		// 1, 0, 5 and 4.
		MeshVertices_2 [0] = this.transform.InverseTransformPoint (CubLine_2.transform.position);
		MeshVertices_2 [1] = this.transform.InverseTransformPoint (CubLine_3.transform.position);
		MeshVertices_2 [2] = this.transform.InverseTransformPoint (CubLine_4.transform.position);
		MeshVertices_2 [3] = this.transform.InverseTransformPoint (CubLine_5.transform.position);
		MeshVertices_2 [4] = this.transform.InverseTransformPoint (CubLine_2.transform.position);
		MeshVertices_2 [5] = this.transform.InverseTransformPoint (CubLine_3.transform.position);
		MeshVertices_2 [6] = this.transform.InverseTransformPoint (CubLine_4.transform.position);
		MeshVertices_2 [7] = this.transform.InverseTransformPoint (CubLine_5.transform.position);
		
		BoLi_2.GetComponent<MeshFilter> ().mesh.vertices = MeshVertices_2;
		BoLi_2.GetComponent<MeshFilter> ().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };
		
		BoLi_2.GetComponent<MeshCollider> ().sharedMesh = BoLi_2.GetComponent<MeshFilter> ().mesh;

		BoLi_2.GetComponent<MeshCollider> ().enabled = false;
		BoLi_2.GetComponent<MeshCollider> ().enabled = true;
		
		MeshVertices_3 [0] = this.transform.InverseTransformPoint (CubLine_1.transform.position);
		MeshVertices_3 [1] = this.transform.InverseTransformPoint (CubLine_0.transform.position);
		MeshVertices_3 [2] = this.transform.InverseTransformPoint (CubLine_5.transform.position);
		MeshVertices_3 [3] = this.transform.InverseTransformPoint (CubLine_4.transform.position);
		MeshVertices_3 [4] = this.transform.InverseTransformPoint (CubLine_1.transform.position);
		MeshVertices_3 [5] = this.transform.InverseTransformPoint (CubLine_0.transform.position);
		MeshVertices_3 [6] = this.transform.InverseTransformPoint (CubLine_5.transform.position);
		MeshVertices_3 [7] = this.transform.InverseTransformPoint (CubLine_4.transform.position);
		
		BoLi_3.GetComponent<MeshFilter> ().mesh.vertices = MeshVertices_3;
		BoLi_3.GetComponent<MeshFilter> ().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };

		BoLi_3.GetComponent<MeshCollider> ().sharedMesh = BoLi_3.GetComponent<MeshFilter> ().mesh;

		BoLi_3.GetComponent<MeshCollider> ().enabled = false;
		BoLi_3.GetComponent<MeshCollider> ().enabled = true;
		
		// Each handle is listed twice, so only triangles (0,2,4) and (1,5,3) have area: the back
		// triangle of handles 1, 3 and 5, in both windings.
		MeshVertices_4 [0] = this.transform.InverseTransformPoint (CubLine_1.transform.position);
		MeshVertices_4 [1] = this.transform.InverseTransformPoint (CubLine_1.transform.position);
		MeshVertices_4 [2] = this.transform.InverseTransformPoint (CubLine_3.transform.position);
		MeshVertices_4 [3] = this.transform.InverseTransformPoint (CubLine_3.transform.position);
		MeshVertices_4 [4] = this.transform.InverseTransformPoint (CubLine_5.transform.position);
		MeshVertices_4 [5] = this.transform.InverseTransformPoint (CubLine_5.transform.position);
		
		BoLi_4.GetComponent<MeshFilter> ().mesh.vertices = MeshVertices_4;
		BoLi_4.GetComponent<MeshFilter> ().mesh.triangles = new int[] { 0, 1, 3, 0, 1, 2, 0, 4, 5, 0, 5, 1, 0, 2, 4, 1, 5, 3 };

		BoLi_4.GetComponent<MeshCollider> ().sharedMesh = BoLi_4.GetComponent<MeshFilter> ().mesh;

		BoLi_4.GetComponent<MeshCollider> ().enabled = false;
		BoLi_4.GetComponent<MeshCollider> ().enabled = true;
		
		// The same pattern builds the front triangle of handles 0, 2 and 4 through (0,4,2) and
		// (1,3,5).
		MeshVertices_5 [0] = this.transform.InverseTransformPoint (CubLine_0.transform.position);
		MeshVertices_5 [1] = this.transform.InverseTransformPoint (CubLine_0.transform.position);
		MeshVertices_5 [2] = this.transform.InverseTransformPoint (CubLine_2.transform.position);
		MeshVertices_5 [3] = this.transform.InverseTransformPoint (CubLine_2.transform.position);
		MeshVertices_5 [4] = this.transform.InverseTransformPoint (CubLine_4.transform.position);
		MeshVertices_5 [5] = this.transform.InverseTransformPoint (CubLine_4.transform.position);
		
		BoLi_5.GetComponent<MeshFilter> ().mesh.vertices = MeshVertices_5;
		BoLi_5.GetComponent<MeshFilter> ().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 5, 4, 0, 1, 5, 0, 4, 2, 1, 3, 5 };

		BoLi_5.GetComponent<MeshCollider> ().sharedMesh = BoLi_5.GetComponent<MeshFilter> ().mesh;

		BoLi_5.GetComponent<MeshCollider> ().enabled = false;
		BoLi_5.GetComponent<MeshCollider> ().enabled = true;

		// Each hull vertex is pushed 0.001 per axis away from the prism in its starting layout, so
		// the hull sits just outside the panels. Its eight triangles close the prism, with two per
		// side panel and one per end.
		MeshVertices_Select [0] = this.transform.InverseTransformPoint (CubLine_0.transform.position + new Vector3 (0f, 0.001f, -0.001f));
		MeshVertices_Select [1] = this.transform.InverseTransformPoint (CubLine_1.transform.position + new Vector3 (0f, 0.001f, 0.001f));
		MeshVertices_Select [2] = this.transform.InverseTransformPoint (CubLine_2.transform.position + new Vector3 (-0.001f, -0.001f, -0.001f));
		MeshVertices_Select [3] = this.transform.InverseTransformPoint (CubLine_3.transform.position + new Vector3 (-0.001f, -0.001f, 0.001f));
		MeshVertices_Select [4] = this.transform.InverseTransformPoint (CubLine_4.transform.position + new Vector3 (0.001f, -0.001f, -0.001f));
		MeshVertices_Select [5] = this.transform.InverseTransformPoint (CubLine_5.transform.position + new Vector3 (0.001f, -0.001f, 0.001f));

		ForSelect.GetComponent<MeshFilter> ().mesh.vertices = MeshVertices_Select;
		ForSelect.GetComponent<MeshFilter> ().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 4, 2, 2, 5, 3, 2, 4, 5, 4, 1, 5, 4, 0, 1, 1, 3, 5 };

		ForSelect.GetComponent<MeshCollider> ().sharedMesh = ForSelect.GetComponent<MeshFilter> ().mesh;

		ForSelect.GetComponent<MeshCollider> ().enabled = false;
		ForSelect.GetComponent<MeshCollider> ().enabled = true;
	}
	
	/// <summary>
	/// Counterpart of CreatMesh for a dragged vertex that has crossed its opposite edge. The panel
	/// and hull lists are CreatMesh's with every triangle's winding reversed, the two end pieces
	/// swap which triangle they hold, and the hull uses the handle positions without the outward
	/// push.
	/// </summary>
	public void NewMesh ()
	{
		MeshVertices_1 [0] = this.transform.InverseTransformPoint (CubLine_0.transform.position);
		MeshVertices_1 [1] = this.transform.InverseTransformPoint (CubLine_1.transform.position);
		MeshVertices_1 [2] = this.transform.InverseTransformPoint (CubLine_2.transform.position);
		MeshVertices_1 [3] = this.transform.InverseTransformPoint (CubLine_3.transform.position);
		MeshVertices_1 [4] = this.transform.InverseTransformPoint (CubLine_0.transform.position);
		MeshVertices_1 [5] = this.transform.InverseTransformPoint (CubLine_1.transform.position);
		MeshVertices_1 [6] = this.transform.InverseTransformPoint (CubLine_2.transform.position);
		MeshVertices_1 [7] = this.transform.InverseTransformPoint (CubLine_3.transform.position);
		
		BoLi_1.GetComponent<MeshFilter> ().mesh.vertices = MeshVertices_1;
		BoLi_1.GetComponent<MeshFilter> ().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3, 1, 5, 7, 3 };

		BoLi_1.GetComponent<MeshCollider> ().sharedMesh = BoLi_1.GetComponent<MeshFilter> ().mesh;

		BoLi_1.GetComponent<MeshCollider> ().enabled = false;
		BoLi_1.GetComponent<MeshCollider> ().enabled = true;
		
		MeshVertices_2 [0] = this.transform.InverseTransformPoint (CubLine_2.transform.position);
		MeshVertices_2 [1] = this.transform.InverseTransformPoint (CubLine_3.transform.position);
		MeshVertices_2 [2] = this.transform.InverseTransformPoint (CubLine_4.transform.position);
		MeshVertices_2 [3] = this.transform.InverseTransformPoint (CubLine_5.transform.position);
		MeshVertices_2 [4] = this.transform.InverseTransformPoint (CubLine_2.transform.position);
		MeshVertices_2 [5] = this.transform.InverseTransformPoint (CubLine_3.transform.position);
		MeshVertices_2 [6] = this.transform.InverseTransformPoint (CubLine_4.transform.position);
		MeshVertices_2 [7] = this.transform.InverseTransformPoint (CubLine_5.transform.position);
		
		BoLi_2.GetComponent<MeshFilter> ().mesh.vertices = MeshVertices_2;
		BoLi_2.GetComponent<MeshFilter> ().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3, 1, 5, 7, 3 };

		BoLi_2.GetComponent<MeshCollider> ().sharedMesh = BoLi_2.GetComponent<MeshFilter> ().mesh;

		BoLi_2.GetComponent<MeshCollider> ().enabled = false;
		BoLi_2.GetComponent<MeshCollider> ().enabled = true;
		
		MeshVertices_3 [0] = this.transform.InverseTransformPoint (CubLine_1.transform.position);
		MeshVertices_3 [1] = this.transform.InverseTransformPoint (CubLine_0.transform.position);
		MeshVertices_3 [2] = this.transform.InverseTransformPoint (CubLine_5.transform.position);
		MeshVertices_3 [3] = this.transform.InverseTransformPoint (CubLine_4.transform.position);
		MeshVertices_3 [4] = this.transform.InverseTransformPoint (CubLine_1.transform.position);
		MeshVertices_3 [5] = this.transform.InverseTransformPoint (CubLine_0.transform.position);
		MeshVertices_3 [6] = this.transform.InverseTransformPoint (CubLine_5.transform.position);
		MeshVertices_3 [7] = this.transform.InverseTransformPoint (CubLine_4.transform.position);
		
		BoLi_3.GetComponent<MeshFilter> ().mesh.vertices = MeshVertices_3;
		
		BoLi_3.GetComponent<MeshFilter> ().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3, 1, 5, 7, 3 };

		BoLi_3.GetComponent<MeshCollider> ().sharedMesh = BoLi_3.GetComponent<MeshFilter> ().mesh;

		BoLi_3.GetComponent<MeshCollider> ().enabled = false;
		BoLi_3.GetComponent<MeshCollider> ().enabled = true;
		
		MeshVertices_4 [0] = this.transform.InverseTransformPoint (CubLine_0.transform.position);
		MeshVertices_4 [1] = this.transform.InverseTransformPoint (CubLine_0.transform.position);
		MeshVertices_4 [2] = this.transform.InverseTransformPoint (CubLine_2.transform.position);
		MeshVertices_4 [3] = this.transform.InverseTransformPoint (CubLine_2.transform.position);
		MeshVertices_4 [4] = this.transform.InverseTransformPoint (CubLine_4.transform.position);
		MeshVertices_4 [5] = this.transform.InverseTransformPoint (CubLine_4.transform.position);
		
		BoLi_4.GetComponent<MeshFilter> ().mesh.vertices = MeshVertices_4;
		
		BoLi_4.GetComponent<MeshFilter> ().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 4, 0, 1, 5, 0, 4, 2, 1, 3, 5 };

		BoLi_4.GetComponent<MeshCollider> ().sharedMesh = BoLi_4.GetComponent<MeshFilter> ().mesh;
		
		BoLi_4.GetComponent<MeshCollider> ().enabled = false;
		BoLi_4.GetComponent<MeshCollider> ().enabled = true;
		
		MeshVertices_5 [0] = this.transform.InverseTransformPoint (CubLine_1.transform.position);
		MeshVertices_5 [1] = this.transform.InverseTransformPoint (CubLine_1.transform.position);
		MeshVertices_5 [2] = this.transform.InverseTransformPoint (CubLine_3.transform.position);
		MeshVertices_5 [3] = this.transform.InverseTransformPoint (CubLine_3.transform.position);
		MeshVertices_5 [4] = this.transform.InverseTransformPoint (CubLine_5.transform.position);
		MeshVertices_5 [5] = this.transform.InverseTransformPoint (CubLine_5.transform.position);
		
		BoLi_5.GetComponent<MeshFilter> ().mesh.vertices = MeshVertices_5;
		
		BoLi_5.GetComponent<MeshFilter> ().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 4, 5, 0, 5, 1, 0, 2, 4, 1, 5, 3 };

		BoLi_5.GetComponent<MeshCollider> ().sharedMesh = BoLi_5.GetComponent<MeshFilter> ().mesh;

		BoLi_5.GetComponent<MeshCollider> ().enabled = false;
		BoLi_5.GetComponent<MeshCollider> ().enabled = true;

		MeshVertices_Select [0] = this.transform.InverseTransformPoint (CubLine_0.transform.position);
		MeshVertices_Select [1] = this.transform.InverseTransformPoint (CubLine_1.transform.position);
		MeshVertices_Select [2] = this.transform.InverseTransformPoint (CubLine_2.transform.position);
		MeshVertices_Select [3] = this.transform.InverseTransformPoint (CubLine_3.transform.position);
		MeshVertices_Select [4] = this.transform.InverseTransformPoint (CubLine_4.transform.position);
		MeshVertices_Select [5] = this.transform.InverseTransformPoint (CubLine_5.transform.position);

		ForSelect.GetComponent<MeshFilter> ().mesh.vertices = MeshVertices_Select;

		ForSelect.GetComponent<MeshFilter> ().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 2, 4, 2, 3, 5, 2, 5, 4, 4, 5, 1, 4, 1, 0, 1, 5, 3 };

		ForSelect.GetComponent<MeshCollider> ().sharedMesh = ForSelect.GetComponent<MeshFilter> ().mesh;

		ForSelect.GetComponent<MeshCollider> ().enabled = false;
		ForSelect.GetComponent<MeshCollider> ().enabled = true;
	}




	/// <summary>
	/// Copies the stored start values (x0 to dHeight0) into the live fields and applies them to the
	/// root's position, rotation and scale. It then pushes floatDates[0] to ZheSheLv_S on the root
	/// and to ForSelected_S on the hull; Start and ApplyPropertyPanel call it.
	/// </summary>
	public virtual void PreparObjDatasForRun ()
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
		
		base.gameObject.transform.position = new Vector3 ((float)labObj.x, (float)labObj.y, (float)labObj.z);
		
		base.gameObject.transform.eulerAngles = new Vector3 ((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

		base.gameObject.transform.localScale = new Vector3 ((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

		base.gameObject.GetComponent<ZheSheLv_S>().N = labObj.floatDates [0];
		ForSelect.GetComponent<ForSelected_S>().N = labObj.floatDates [0];
	}




	/// <summary>
	/// Writes the root's current position and rotation back into the start fields and the six
	/// handle world positions into vector3Dates, so a later PreparObjDatasForRun restores the scene
	/// as it is now. Scale is not copied here.
	/// </summary>
	public virtual void DealObjDatasInUpdate_RuningAndPause ()
	{
		labObj.x0 = base.gameObject.transform.position.x;
		
		labObj.y0 = base.gameObject.transform.position.y;
		
		labObj.z0 = base.gameObject.transform.position.z;
		
		labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		
		labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		
		labObj.rz0 = base.gameObject.transform.eulerAngles.z;

		labObj.vector3Dates [0] = CubLine_0.transform.position;
		labObj.vector3Dates [1] = CubLine_1.transform.position;
		labObj.vector3Dates [2] = CubLine_2.transform.position;
		labObj.vector3Dates [3] = CubLine_3.transform.position;
		labObj.vector3Dates [4] = CubLine_4.transform.position;
		labObj.vector3Dates [5] = CubLine_5.transform.position;



	}


	/// <summary>
	/// Rebuilds Lab3D.propertySets in a fixed order: 0 an entry without a value, 1 the label, 2 N
	/// in 1.3–2.1, 3 and 4 without values, 5–7 position x, y and z, 8 without a value, and 9–11 the
	/// rotations. ApplyPropertyPanel reads by these indices, so any insertion or move here must be
	/// mirrored there.
	/// </summary>
	void SetPropertyPanel ()
	{
		PropertySet PS;

		Lab3D.propertySets.Clear ();

		Lab3D.rectPropertyRect = new Rect (0f, 0f, 450f, 356f);

		Lab3D.PropertyContentHeight = 300f;

		Lab3D.isPropertySetsFormHasInitButton = false;

		Lab3D.isPropertySetsFormHasBLButton = false;

		PS = new PropertySet ();

		PS.strName = string.Empty;

		PS.strCenter = "";

		PS.strType = "";

		Lab3D.propertySets.Add (PS);

		PS = new PropertySet ();

		PS.strName = "";

		PS.strEnd = string.Empty;

		PS.strType = "";

		PS.strPlaceholder = string.Empty;

		PS.strProperty = labObj.showName;

		PS.isStrCannotEmpty = true;

		PS.isNameOrder = true;

		Lab3D.propertySets.Add (PS);

		PS = new PropertySet ();
		
		PS.strName = "";

		PS.strEnd = string.Empty;
		
		PS.strType = "";

		PS.strPlaceholder = string.Empty;

		// N is formatted with 20 decimals and parsed back to fill the double field.
		PS.dProperty = double.Parse (labObj.floatDates [0].ToString ("F20"));
		
		PS.isStrCannotEmpty = true;

		PS.isdMinMax = true;

		PS.dmin = 1.3f;      //用与做属性跟踪滑动条的最小值

		PS.isdminInclude = true;

		PS.dmax = 2.1f;      //用与做属性跟踪滑动条的最大值

		PS.isdmaxInclude = true;
		
		Lab3D.propertySets.Add (PS);

		PS = new PropertySet ();

		PS.strType = "";

		Lab3D.propertySets.Add (PS);

		PS = new PropertySet ();

		PS.strName = string.Empty;

		PS.strCenter = "";

		PS.strType = "";

		Lab3D.propertySets.Add (PS);

		PS = new PropertySet ();
		
		PS.strName = "";

		PS.strEnd = "";

		PS.strType = "";

		PS.strPlaceholder = string.Empty;

		// Position values are formatted with Lab3D.strNumberRule. The inclusive slider ranges are
		// -1 to 1 on x, 0 to 1 on y and -0.75 to 0.75 on z.
		PS.dProperty = double.Parse (labObj.x0.ToString (Lab3D.strNumberRule));

		PS.isStrCannotEmpty = true;

		PS.isdMinMax = true;

		PS.dmin = -1d;      //用与做属性跟踪滑动条的最小值

		PS.isdminInclude = true;

		PS.dmax = 1d;      //用与做属性跟踪滑动条的最大值

		PS.isdmaxInclude = true;

		Lab3D.propertySets.Add (PS);

		PS = new PropertySet ();
		
		PS.strName = "";

		PS.strEnd = "";

		PS.strType = "";

		PS.strPlaceholder = string.Empty;

		PS.dProperty = double.Parse (labObj.y0.ToString (Lab3D.strNumberRule));

		PS.isStrCannotEmpty = true;

		PS.isdMinMax = true;

		PS.dmin = 0d;      //用与做属性跟踪滑动条的最小值

		PS.isdminInclude = true;

		PS.dmax = 1d;      //用与做属性跟踪滑动条的最大值

		PS.isdmaxInclude = true;

		Lab3D.propertySets.Add (PS);

		PS = new PropertySet ();
		
		PS.strName = "";

		PS.strEnd = "";

		PS.strType = "";

		PS.strPlaceholder = string.Empty;

		PS.dProperty = double.Parse (labObj.z0.ToString (Lab3D.strNumberRule));

		PS.isStrCannotEmpty = true;

		PS.isdMinMax = true;

		PS.dmin = -0.75d;      //用与做属性跟踪滑动条的最小值

		PS.isdminInclude = true;

		PS.dmax = 0.75d;      //用与做属性跟踪滑动条的最大值

		PS.isdmaxInclude = true;

		Lab3D.propertySets.Add (PS);

		PS = new PropertySet ();

		PS.strName = string.Empty;

		PS.strCenter = "";

		PS.strType = "";

		Lab3D.propertySets.Add (PS);

		PS = new PropertySet ();

		PS.strName = "";

		PS.strEnd = "";

		PS.strType = "";

		PS.strPlaceholder = string.Empty;

		// All three rotations share an inclusive slider range of -360 to 360.
		PS.dProperty = double.Parse (labObj.rx0.ToString (Lab3D.strNumberRule));

		PS.isStrCannotEmpty = true;

		PS.isdMinMax = true;

		PS.dmin = -360d;      //用与做属性跟踪滑动条的最小值

		PS.isdminInclude = true;

		PS.dmax = 360d;      //用与做属性跟踪滑动条的最大值

		PS.isdmaxInclude = true;

		Lab3D.propertySets.Add (PS);

		PS = new PropertySet ();
		
		PS.strName = "";

		PS.strEnd = "";

		PS.strType = "";

		PS.strPlaceholder = string.Empty;

		PS.dProperty = double.Parse (labObj.ry0.ToString (Lab3D.strNumberRule));

		PS.isStrCannotEmpty = true;

		PS.isdMinMax = true;
		
		PS.dmin = -360d;      //用与做属性跟踪滑动条的最小值

		PS.isdminInclude = true;
		
		PS.dmax = 360d;      //用与做属性跟踪滑动条的最大值
		
		PS.isdmaxInclude = true;
		
		Lab3D.propertySets.Add (PS);
		
		PS = new PropertySet ();
		
		PS.strName = "";

		PS.strEnd = "";

		PS.strType = "";

		PS.strPlaceholder = string.Empty;

		PS.dProperty = double.Parse (labObj.rz0.ToString (Lab3D.strNumberRule));

		PS.isStrCannotEmpty = true;

		PS.isdMinMax = true;
		
		PS.dmin = -360d;      //用与做属性跟踪滑动条的最小值

		PS.isdminInclude = true;
		
		PS.dmax = 360d;      //用与做属性跟踪滑动条的最大值
		
		PS.isdmaxInclude = true;
		
		Lab3D.propertySets.Add (PS);
	}


	/// <summary>
	/// Reads the edited entries back by position, skipping those without values, and applies them
	/// through PreparObjDatasForRun so the object updates at once.
	/// </summary>
	void ApplyPropertyPanel ()
	{

		int i = 0;

		// Tracing i: 0 is skipped, the label comes from 1 and N from 2, 3 and 4 are skipped, x0 to
		// z0 come from 5–7, 8 is skipped, and rx0 to rz0 come from 9–11.
		i++;

		labObj.showName = Lab3D.propertySets [i++].strProperty;

		// The panel's double is narrowed to float for storage in floatDates.
		labObj.floatDates [0] = (float)Lab3D.propertySets [i++].dProperty;

		i++;

		i++;

		//必须要按照前面施放属性参数的前后，外参要在这里放。
		labObj.x0 = Lab3D.propertySets [i++].dProperty;
		
		labObj.y0 = Lab3D.propertySets [i++].dProperty;
		
		labObj.z0 = Lab3D.propertySets [i++].dProperty;

		i++;
		
		labObj.rx0 = Lab3D.propertySets [i++].dProperty;
		
		labObj.ry0 = Lab3D.propertySets [i++].dProperty;
		
		labObj.rz0 = Lab3D.propertySets [i++].dProperty;

		PreparObjDatasForRun ();
	}
		
}
