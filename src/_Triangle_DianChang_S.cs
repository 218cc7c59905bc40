/*
 * Maintains one triangular-prism lab object. It keeps a LabObjectNewton record of the prism's
 * position, rotation, base length, width, two base angles and one vector, and redraws the edge
 * lines, face meshes and colliders from those values. Awake registers the record in Lab3D.labObjs,
 * and Start publishes fifteen named values into LabProgram.BLs. Each frame, Update syncs the
 * record with the transform according to Lab3D.iPlayStation, refreshes those named values, and
 * redraws when visibility or scale changes. Edits arrive one value at a time through WriteBLToObj,
 * or as a whole panel through SetPropertyPanel and ApplyPropertyPanel. ReFreshArrow fills the
 * triangle with arrow objects found by raycasting, and IsInTriangle_Vector3 decides which probe
 * points lie inside.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Valve.VR;
using System.Runtime.CompilerServices;

/// <summary>
/// The inspector references (body, nine LineRenderers, five face objects with their MeshFilters,
/// the highlight face and the arrow list) are all dereferenced without null checks, so every one of
/// them must be assigned.
/// </summary>
public class _Triangle_DianChang_S : MonoBehaviour {

	/// <summary>
	/// Overwritten in Awake with a fresh LabObjectNewton, so any inspector value is discarded;
	/// every other method shares state through this record.
	/// </summary>
	public LabObjectNewton labObj;		//新增用于控制参数

	private Vector3 oldGmeBodyScale;

	public GameObject gmeBody;
	public GameObject gmeEdgeXY1;
	public GameObject gmeEdgeXY2;
	public GameObject gmeEdgeXY3;

	public GameObject gmeEdgeXY_1;
	public GameObject gmeEdgeXY_2;
	public GameObject gmeEdgeXY_3;

	public GameObject gmeEdgeYZ1;
	public GameObject gmeEdgeYZ2;
	public GameObject gmeEdgeYZ3;

	/// <summary>
	/// The nine edges, as placed by Refresh: XY1/XY_1 are the base, XY2/XY_2 the left side and
	/// XY3/XY_3 the right side, each at the back (-width/2) and front (+width/2) z. YZ1 to YZ3 join
	/// the left, right and apex corners from back to front.
	/// </summary>
	public LineRenderer lineRenderEdgeXY1;
	public LineRenderer lineRenderEdgeXY2;
	public LineRenderer lineRenderEdgeXY3;

	public LineRenderer lineRenderEdgeXY_1;
	public LineRenderer lineRenderEdgeXY_2;
	public LineRenderer lineRenderEdgeXY_3;

	public LineRenderer lineRenderEdgeYZ1;
	public LineRenderer lineRenderEdgeYZ2;
	public LineRenderer lineRenderEdgeYZ3;

	/// <summary>
	/// Face objects whose meshes and colliders Refresh rebuilds. SetLayerToTestPaper moves them
	/// onto the layer that ReFreshArrow raycasts against, so arrows end where rays hit these faces.
	/// </summary>
	public GameObject gmeTestBottom;
	public GameObject gmeTestLeft;
	public GameObject gmeTestRight;
	public GameObject gmeTestFront;
	public GameObject gmeTestBack;	

	/// <summary>
	/// A slightly inflated copy of the prism, with z at ±0.501 of the width, whose convex trigger
	/// collider Refresh rebuilds.
	/// </summary>
	public GameObject gmeTriangleHighLight;

	public MeshFilter meshFilterTestBottom;
	public MeshFilter meshFilterTestLeft;
	public MeshFilter meshFilterTestRight;
	public MeshFilter meshFilterTestFront;
	public MeshFilter meshFilterTestBack;

	public MeshFilter meshFilterTriangleHighLight;

	public bool isNeedRefreshArrow;
	/// <summary>
	/// Arrows created by the last ReFreshArrow rebuild. Each rebuild destroys and clears them
	/// first, so the list must not be null.
	/// </summary>
	public List<GameObject> gmeArrows;

	/// <summary>
	/// The last dScale seen by Update's redraw block. It starts at 0, so any nonzero dScale forces
	/// a redraw on the first frame.
	/// </summary>
	private double oldNewtonScale;
	/// <summary>
	/// Compared with the body scale in Update. Start stores the negated scale, so the first Update
	/// redraws, because any nonzero scale differs from its negative.
	/// </summary>
	private Vector3 VecOldScale;
	/// <summary>
	/// These snapshots, together with fOldLength, fOldWidth, fOldDegLeft, fOldDegRight and
	/// dOldNewtonVector, feed Update's first check, which only raises
	/// NewtonCommon.isNeedRefreshDCX.
	/// </summary>
	private Vector3 vctOldPosition;
	private Vector3 vctOldEulerAngles;
	private double fOldLength;
	private double fOldWidth;
	private double fOldDegLeft;
	private double fOldDegRight;
	private Vector3 dOldNewtonVector;
	private bool bOldVisible;
	/// <summary>
	/// ReFreshArrow's copy of the body scale. Setting it to the negated scale before a call makes
	/// ReFreshArrow skip its no-change early return.
	/// </summary>
	private Vector3 _VecOldScale;
	private Vector3 VecdNewtonVector;
	/// <summary>
	/// colOld through bOldIsVisible, plus the _fOld values, are ReFreshArrow's snapshot; the arrows
	/// are rebuilt only when one of them differs from labObj. Their defaults (transparent black,
	/// zeros, false) differ from the values Awake sets, so the first call rebuilds.
	/// </summary>
	private Color  colOld;
	private float  fOldFloatDates0;
	private bool bOldboolDates0;
	private bool bOldboolDates1;
	private bool bOldboolDates2;
	private bool bOldIsVisible;
	private double _fOldLength;
	private double _fOldWidth;
	private double _fOldDegLeft;
	private double _fOldDegRight;

	/// <summary>
	/// Triangle corner coordinates in local scene units, relative to the centroid. Refresh caches
	/// them and IsInTriangle_Vector3 reads them; all are zero until Refresh first runs.
	/// </summary>
	private float xLeft;
	private float yLeft;
	private float xRight;
	private float yRight;
	private float xTop;
	private float yTop;

	/// <summary>
	/// Built lazily and shared by all instances, these map the separator-prefixed tail of a name to
	/// a switch index. The two tables use different index orders, so each must stay paired with its
	/// own switch.
	/// </summary>
	private static Dictionary<string, int> dictRefreshBLKeys;
	private static Dictionary<string, int> dictWriteBLKeys;

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Awake()
	{
		labObj = new LabObjectNewton ();
		labObj.gmeObj = this.gameObject;
		// The GameObject and the record share one name built from the global counter. Because the
		// counter is post-incremented, a counter of 3 gives suffix 3 and leaves the counter at 4.
		labObj.name = this.gameObject.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36652) + Lab3D.ObjNameNO++;

		int ii = 0;
		// showName starts from the number just used. On any clash with another object's showName,
		// ii grows and setting i to -1 restarts the scan, so the new name is checked against every
		// object again. For example, if suffixes 3 and 4 are taken, the name ends with 5.
		labObj.showName = "楔子" + (Lab3D.ObjNameNO - 1 + ii);
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
			{
				ii++;
				labObj.showName = "楔子" + (Lab3D.ObjNameNO - 1 + ii);
				i = -1;
			}
		}

		labObj.parentName = "";
		labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36708);
		labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36838);
		// 802 lies inside the 801–803 range that ReFreshArrow uses to pick which objects to
		// notify, so the same loop running in another object includes this one.
		labObj.iNewtonType = 802;
		labObj.iSelectOrder = 2;

		labObj.position0 = this.transform.position;
		labObj.eulerAngles0 = this.transform.eulerAngles;
		labObj.scale0 = this.transform.localScale;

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

		labObj.colObject =new Color(189/255f,189/255f,189/255f);
		labObj.fMetallic = 0;
		labObj.fSmoothness = 0.5f;
		labObj.strAlbedo = "";
		labObj.strNormalMap ="";
		labObj.strHeightMap ="";
		labObj.fHeightMapLevel = 0;
		labObj.colEmission = new Color (0, 0, 0);
		labObj.fEmissionLevel = 0;

		labObj.InitNewtonObject(this.gameObject);

		// Default shape: base 8 and width 4 (times dScale), both base angles 45. Refresh turns
		// this into base corners at x = ±4 and the apex at x = 0 with height 4. The vector
		// (10,0,0) goes into both the initial and the current list; only index 0 is ever read.
		labObj.dLength0=8*NewtonCommon.dScale;
		labObj.dWidth0=4*NewtonCommon.dScale;
		labObj.dLeftDeg0=45;
		labObj.dRightDeg0=45;
		labObj.dNewtonVector0.Add (new Vector3 (10, 0, 0));
		labObj.dNewtonVector.Add(new Vector3(10,0,0));

		//新增可视化数据操纵
		labObj.colorDates.Add (new Color(64/255f,192/255f,1, 1));
		// boolDates[0] turns arrows on at all, [1] adds rows beyond the central one, and [2] adds
		// columns along each row. floatDates[0] is the spacing step between arrows; the panel
		// shows it inverted as a density.
		labObj.boolDates.Add (true);
		labObj.boolDates.Add (false);
		labObj.boolDates.Add (true);
		labObj.floatDates.Add (1.2f);

		labObj.isMenuEnable = true;

		//初始化labMenu
		labObj.labMenu = new LabMenu ();
		// iCount must match the length of both arrays below.
		labObj.labMenu.menuPosition = new Vector3 (30, 30, 0);
		labObj.labMenu.iCount = 2;			//1个父菜单+1个子菜单
		labObj.labMenu.strMenu = new string[2]; 
		labObj.labMenu.iMenuState = new int[2]; 
		labObj.labMenu.isShowing = false;

		labObj.labMenu.strMenu [0] = "删除物体";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu [1] = "物体属性参数";
		labObj.labMenu.iMenuState[1] = 2;

		labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25890);

		// The record is added to the shared list only after all of its fields are set.
		Lab3D.labObjs.Add(labObj);
	}



	//********************************************************************************************************************************
	//********************************************************************************************************************************
	//********************************************************************************************************************************


	[MethodImpl(MethodImplOptions.NoInlining)]
	void Start()
	{
		// Order matters here. PreparObjDatasForRun places the transform from the stored initial
		// values, DealObjDatasInUpdate_Stop reads that transform back into them, and then Refresh
		// draws the shape. ReFreshArrow comes last because it needs the corner cache and the
		// rebuilt colliders.
		PreparObjDatasForRun();
		DealObjDatasInUpdate_Stop();
		Refresh();
		ReFreshArrow();
		// Negated so the first Update sees a changed scale and runs its redraw block.
		VecOldScale = -gmeBody.transform.localScale;
		_VecOldScale = -gmeBody.transform.localScale;
		bOldVisible = labObj.isVisible;

		LabProgram.BL bLTmp = null;

		// Creates fifteen entries, each named showName plus a suffix, in the same order as the
		// indices of dictRefreshBLKeys. RefreshBL finds them again only through that showName
		// prefix and rewrites strValue every frame; strInitValue keeps the value as it was at
		// Start.
		bLTmp = new LabProgram.BL();
		bLTmp.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27238);	
		bLTmp.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27248);
		bLTmp.strType = "";
		bLTmp.strInitValue = labObj.dNewtonVector[0].x.ToString();
		bLTmp.strValue = bLTmp.strInitValue;
		LabProgram.BLs.Add (bLTmp);

		bLTmp = new LabProgram.BL();
		bLTmp.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27266);	
		bLTmp.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27276);
		bLTmp.strType = "";
		bLTmp.strInitValue = labObj.dNewtonVector[0].y.ToString();
		bLTmp.strValue = bLTmp.strInitValue;	
		LabProgram.BLs.Add (bLTmp);

		bLTmp = new LabProgram.BL();
		bLTmp.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27294);	
		bLTmp.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27304);
		bLTmp.strType = "";
		bLTmp.strInitValue = labObj.dNewtonVector[0].z.ToString();
		bLTmp.strValue = bLTmp.strInitValue;
		LabProgram.BLs.Add (bLTmp);

		bLTmp = new LabProgram.BL();
		bLTmp.name =labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26104);	
		bLTmp.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26112);
		bLTmp.strType = "";
		bLTmp.strInitValue = labObj.x.ToString();
		bLTmp.strValue = bLTmp.strInitValue;	
		LabProgram.BLs.Add (bLTmp);

		bLTmp = new LabProgram.BL();
		bLTmp.name =labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26126);	
		bLTmp.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26134);
		bLTmp.strType = "";
		bLTmp.strInitValue = labObj.y.ToString();
		bLTmp.strValue = bLTmp.strInitValue;
		LabProgram.BLs.Add (bLTmp);

		bLTmp = new LabProgram.BL();
		bLTmp.name =labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26148);	
		bLTmp.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26156);
		bLTmp.strType = "";
		bLTmp.strInitValue = labObj.z.ToString();
		bLTmp.strValue = bLTmp.strInitValue;
		LabProgram.BLs.Add (bLTmp);

		bLTmp = new LabProgram.BL();
		bLTmp.name =labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26170);	
		bLTmp.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26186);
		bLTmp.strType = "";
		bLTmp.strInitValue = labObj.rx.ToString();
		bLTmp.strValue = bLTmp.strInitValue;	
		LabProgram.BLs.Add (bLTmp);

		bLTmp = new LabProgram.BL();
		bLTmp.name =labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26202);	
		bLTmp.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26218);
		bLTmp.strType = "";
		bLTmp.strInitValue = labObj.ry.ToString();
		bLTmp.strValue = bLTmp.strInitValue;
		LabProgram.BLs.Add (bLTmp);

		bLTmp = new LabProgram.BL();
		bLTmp.name =labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26234);	
		bLTmp.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26250);
		bLTmp.strType = "";
		bLTmp.strInitValue = labObj.rz.ToString();
		bLTmp.strValue = bLTmp.strInitValue;
		LabProgram.BLs.Add (bLTmp);

		bLTmp = new LabProgram.BL();
		bLTmp.name =labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27698);	
		bLTmp.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36514);
		bLTmp.strType = "";
		bLTmp.strInitValue = labObj.dLength.ToString();
		bLTmp.strValue = bLTmp.strInitValue;
		LabProgram.BLs.Add (bLTmp);

		bLTmp = new LabProgram.BL();
		bLTmp.name =labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26298);	
		bLTmp.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26314);
		bLTmp.strType = "";
		bLTmp.strInitValue = labObj.dWidth.ToString();
		bLTmp.strValue = bLTmp.strInitValue;
		LabProgram.BLs.Add (bLTmp);

		bLTmp = new LabProgram.BL();
		bLTmp.name =labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36530);	
		bLTmp.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36552);
		bLTmp.strType = "";
		bLTmp.strInitValue = labObj.dLeftDeg.ToString();
		bLTmp.strValue = bLTmp.strInitValue;
		LabProgram.BLs.Add (bLTmp);

		bLTmp = new LabProgram.BL();
		bLTmp.name =labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36564);	
		bLTmp.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36588);
		bLTmp.strType = "";
		bLTmp.strInitValue = labObj.dRightDeg.ToString();
		bLTmp.strValue = bLTmp.strInitValue;	
		LabProgram.BLs.Add (bLTmp);

		bLTmp = new LabProgram.BL();
		bLTmp.name = labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394);	
		bLTmp.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26412);
		bLTmp.strType = "";
		// Booleans are stored as one of two fixed strings. WriteBLToObj reads them back as numbers
		// and treats 0.5 or more as true.
		bLTmp.strInitValue = labObj.isEnable ? JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472) : JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
		bLTmp.strValue = bLTmp.strInitValue;
		LabProgram.BLs.Add (bLTmp);

		bLTmp = new LabProgram.BL();
		bLTmp.name = labObj.showName+JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422);	
		bLTmp.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26442);
		bLTmp.strType = "";
		bLTmp.strInitValue = labObj.isVisible ? JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472) : JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
		bLTmp.strValue = bLTmp.strInitValue;
		LabProgram.BLs.Add (bLTmp);

		// Sets line visibility before the first Update; Update then re-applies it every frame.
		lineRenderEdgeXY1.enabled = labObj.isVisible;
		lineRenderEdgeXY2.enabled = labObj.isVisible;
		lineRenderEdgeXY3.enabled = labObj.isVisible;

		lineRenderEdgeXY_1.enabled = labObj.isVisible;
		lineRenderEdgeXY_2.enabled = labObj.isVisible;
		lineRenderEdgeXY_3.enabled = labObj.isVisible;

		lineRenderEdgeYZ1.enabled = labObj.isVisible;
		lineRenderEdgeYZ2.enabled = labObj.isVisible;
		lineRenderEdgeYZ3.enabled = labObj.isVisible;
	}


	//********************************************************************************************************************************
	//********************************************************************************************************************************
	//********************************************************************************************************************************

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Update()
	{
		// Any change to the shape, pose or vector raises NewtonCommon.isNeedRefreshDCX for other
		// code to act on. This block does not redraw anything itself.
		if ((fOldLength != labObj.dLength)
			|| (fOldWidth != labObj.dWidth)
			|| (fOldDegLeft != labObj.dLeftDeg)
			|| (fOldDegRight != labObj.dRightDeg)
			|| (vctOldPosition != this.gameObject.transform.position) 
			|| (vctOldEulerAngles != this.gameObject.transform.eulerAngles)
			|| (dOldNewtonVector != labObj.dNewtonVector[0]))
		{
			fOldLength = labObj.dLength;
			fOldWidth = labObj.dWidth;
			fOldDegLeft = labObj.dLeftDeg;
			fOldDegRight = labObj.dRightDeg;
			vctOldPosition = this.gameObject.transform.position;
			vctOldEulerAngles = gmeBody.transform.eulerAngles;
			dOldNewtonVector = labObj.dNewtonVector[0];
			NewtonCommon.isNeedRefreshDCX=true;
		}

		// Only the last selected object copies its transform back into labObj. It writes into the
		// initial values when iPlayStation is 0, and into the current values when it is 1 or 2.
		if (Lab3D.lastSelectedGmeObjName == this.gameObject.name)
		{
			if (Lab3D.iPlayStation == 0)
				DealObjDatasInUpdate_Stop();
			else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
				DealObjDatasInUpdate_RuningAndPause();
		}

		// While iPlayStation is 0, the current values are reset from the initial ones and the
		// transform is moved back every frame. A change to a current value alone therefore lasts
		// one frame unless the matching initial field is set too, as WriteBLToObj does.
		if (Lab3D.iPlayStation == 0)
			PreparObjDatasForRun();

		// Runs every frame so the named values always carry the live numbers.
		RefreshBL();

		//line显示逻辑
		if (labObj.isVisible)
		{
			lineRenderEdgeXY1.enabled = true;
			lineRenderEdgeXY2.enabled = true;
			lineRenderEdgeXY3.enabled = true;

			lineRenderEdgeXY_1.enabled = true;
			lineRenderEdgeXY_2.enabled = true;
			lineRenderEdgeXY_3.enabled = true;

			lineRenderEdgeYZ1.enabled = true;
			lineRenderEdgeYZ2.enabled = true;
			lineRenderEdgeYZ3.enabled = true;
		}
		else
		{
			lineRenderEdgeXY1.enabled = false;
			lineRenderEdgeXY2.enabled = false;
			lineRenderEdgeXY3.enabled = false;

			lineRenderEdgeXY_1.enabled = false;
			lineRenderEdgeXY_2.enabled = false;
			lineRenderEdgeXY_3.enabled = false;

			lineRenderEdgeYZ1.enabled = false;
			lineRenderEdgeYZ2.enabled = false;
			lineRenderEdgeYZ3.enabled = false;
		}

		// Redraws when visibility, body scale or the global dScale changes. Negating _VecOldScale
		// first forces ReFreshArrow to rebuild even if none of its own snapshot differs. The new
		// snapshots are stored only after both calls.
		if ((bOldVisible != labObj.isVisible)
			|| (VecOldScale != gmeBody.transform.localScale)
			|| (oldNewtonScale != NewtonCommon.dScale))
		{
			VecOldScale = -gmeBody.transform.localScale;
			_VecOldScale = -gmeBody.transform.localScale;
			Refresh();
			ReFreshArrow();
			bOldVisible = labObj.isVisible;
			VecOldScale = gmeBody.transform.localScale;
			_VecOldScale = gmeBody.transform.localScale;
			oldNewtonScale = NewtonCommon.dScale;
		}
	}



	//********************************************************************************************************************************
	//********************************************************************************************************************************
	//********************************************************************************************************************************


	[MethodImpl(MethodImplOptions.NoInlining)]
	void Refresh(){
		// Places the transform from labObj, dividing by dScale to get scene units; for example, x
		// = 20 with dScale 10 puts the object at 2.
		base.transform.position = new Vector3((float)(labObj.x/NewtonCommon.dScale), (float)(labObj.y/NewtonCommon.dScale), (float)(labObj.z/NewtonCommon.dScale));
		this.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

		// Base length in scene units. Before recentring, the base runs from middle = -Height/2 to
		// top = +Height/2 along local x.
		float Height = (float)(labObj.dLength / NewtonCommon.dScale);

		//计算横坐标
		float middle = -Height / 2;
		float top = Height / 2;
		float radLeft = (float)labObj.dLeftDeg * Mathf.Deg2Rad;
		float radRight = (float)labObj.dRightDeg * Mathf.Deg2Rad;
		// The apex comes from the two base angles. With h = (top - middle)/(cotL + cotR), xApex =
		// middle + h·cotL. For Height 8 and angles 45/45, both cotangents are 1, so h = 4 and
		// xApex = 0. For left 90 and right 45, h = 8 and xApex = -4, which puts the apex straight
		// above the left corner.
		float xApex = (middle * Mathf.Cos(radRight) / Mathf.Sin(radRight) + top * Mathf.Cos(radLeft) / Mathf.Sin(radLeft)) / (Mathf.Cos(radLeft) / Mathf.Sin(radLeft) + Mathf.Cos(radRight) / Mathf.Sin(radRight));
		float height = (top - middle) / (Mathf.Cos(radLeft) / Mathf.Sin(radLeft) + Mathf.Cos(radRight) / Mathf.Sin(radRight));
		// height is negative when the cotangents sum below zero, which happens when the two base
		// angles add up to more than 180. Mathf.Abs keeps dHeight positive, and the result is
		// scaled back by dScale.
		labObj.dHeight = Mathf.Abs(height) * NewtonCommon.dScale;

		//以三角形重心为原点
		float xCenter = (middle + top + xApex) / 3;
		float yCenter = height / 3;
		float left = middle - xCenter;
		float leftY = -yCenter;
		float right = top - xCenter;
		float rightY = -yCenter;
		float apexX = xApex - xCenter;
		float apexY = height - yCenter;

		// Cached for IsInTriangle_Vector3, which compares local points against these in the same
		// units.
		xLeft = left;
		yLeft = leftY;
		xRight = right;
		yRight = rightY;
		xTop = apexX;
		yTop = apexY;

		// Width in scene units; the two triangle faces sit at z = -fWidth/2 and z = +fWidth/2.
		float fWidth = (float)(labObj.dWidth / NewtonCommon.dScale);

		lineRenderEdgeXY1.SetPosition(0, new Vector3(left, leftY, -0.5f * fWidth));
		lineRenderEdgeXY1.SetPosition(1, new Vector3(right, rightY, -0.5f * fWidth));

		lineRenderEdgeXY_1.SetPosition(0, new Vector3(left, leftY, 0.5f * fWidth));
		lineRenderEdgeXY_1.SetPosition(1, new Vector3(right, rightY, 0.5f * fWidth));

		lineRenderEdgeXY2.SetPosition(0, new Vector3(left, leftY, -0.5f * fWidth));
		lineRenderEdgeXY2.SetPosition(1, new Vector3(apexX, apexY, -0.5f * fWidth));

		lineRenderEdgeXY_2.SetPosition(0, new Vector3(left, leftY, 0.5f * fWidth));
		lineRenderEdgeXY_2.SetPosition(1, new Vector3(apexX, apexY, 0.5f * fWidth));

		lineRenderEdgeXY3.SetPosition(0, new Vector3(right, rightY, -0.5f * fWidth));
		lineRenderEdgeXY3.SetPosition(1, new Vector3(apexX, apexY, -0.5f * fWidth));

		lineRenderEdgeXY_3.SetPosition(0, new Vector3(right, rightY, 0.5f * fWidth));
		lineRenderEdgeXY_3.SetPosition(1, new Vector3(apexX, apexY, 0.5f * fWidth));

		lineRenderEdgeYZ1.SetPosition(0, new Vector3(left, leftY, -0.5f * fWidth));
		lineRenderEdgeYZ1.SetPosition(1, new Vector3(left, leftY, 0.5f * fWidth));

		lineRenderEdgeYZ2.SetPosition(0, new Vector3(right, rightY, -0.5f * fWidth));
		lineRenderEdgeYZ2.SetPosition(1, new Vector3(right, rightY, 0.5f * fWidth));

		lineRenderEdgeYZ3.SetPosition(0, new Vector3(apexX, apexY, -0.5f * fWidth));
		lineRenderEdgeYZ3.SetPosition(1, new Vector3(apexX, apexY, 0.5f * fWidth));

		// mesh.vertices returns a copy, so each face edits the array and assigns it back.
		// Accessing MeshFilter.mesh also gives this object its own mesh instance, leaving the
		// shared asset untouched. Each face mesh needs at least four vertices.
		Vector3[] v3sTabale = null;

		v3sTabale = meshFilterTestBottom.mesh.vertices;
		v3sTabale[0]=new Vector3(left, leftY, -0.5f * fWidth);
		v3sTabale[1]=new Vector3(right, rightY, 0.5f * fWidth);
		v3sTabale[2]=new Vector3(right, rightY, -0.5f * fWidth);
		v3sTabale[3]=new Vector3(left, leftY, 0.5f * fWidth);
		meshFilterTestBottom.mesh.vertices = v3sTabale;
		meshFilterTestBottom.mesh.RecalculateBounds();
		meshFilterTestBottom.mesh.RecalculateNormals();
		// DestroyImmediate removes the old collider at once, so only the new one remains, built
		// from the updated vertices. These face colliders are non-convex.
		if(gmeTestBottom.GetComponent<MeshCollider>() != null)
			DestroyImmediate(gmeTestBottom.GetComponent<MeshCollider>());
		gmeTestBottom.AddComponent<MeshCollider>().convex = false;

		v3sTabale = meshFilterTestLeft.mesh.vertices;
		v3sTabale[0]=new Vector3(left, leftY, -0.5f * fWidth);
		v3sTabale[1]=new Vector3(apexX, apexY, 0.5f * fWidth);
		v3sTabale[2]=new Vector3(left, leftY, 0.5f * fWidth);
		v3sTabale[3]=new Vector3(apexX, apexY, -0.5f * fWidth);
		meshFilterTestLeft.mesh.vertices = v3sTabale;
		meshFilterTestLeft.mesh.RecalculateBounds();
		meshFilterTestLeft.mesh.RecalculateNormals();
		if(this.gmeTestLeft.GetComponent<MeshCollider>() != null)
			DestroyImmediate(gmeTestLeft.GetComponent<MeshCollider>());
		gmeTestLeft.AddComponent<MeshCollider>().convex = false;

		v3sTabale = meshFilterTestRight.mesh.vertices;
		v3sTabale[0]=new Vector3(right, rightY, 0.5f * fWidth);
		v3sTabale[1]=new Vector3(apexX, apexY, -0.5f * fWidth);
		v3sTabale[2]=new Vector3(right, rightY, -0.5f * fWidth);
		v3sTabale[3]=new Vector3(apexX, apexY, 0.5f * fWidth);
		meshFilterTestRight.mesh.vertices = v3sTabale;
		meshFilterTestRight.mesh.RecalculateBounds();
		meshFilterTestRight.mesh.RecalculateNormals();
		if(this.gmeTestRight.GetComponent<MeshCollider>() != null)
			DestroyImmediate(gmeTestRight.GetComponent<MeshCollider>());
		gmeTestRight.AddComponent<MeshCollider>().convex = false;

		// The front and back faces are the triangles; their fourth vertex repeats the right
		// corner.
		v3sTabale = meshFilterTestFront.mesh.vertices;
		v3sTabale[0]=new Vector3(left, leftY, 0.5f * fWidth);
		v3sTabale[1]=new Vector3(apexX, apexY, 0.5f * fWidth);
		v3sTabale[2]=new Vector3(right, rightY, 0.5f * fWidth);
		v3sTabale[3]=new Vector3(right, rightY, 0.5f * fWidth);
		meshFilterTestFront.mesh.vertices = v3sTabale;
		meshFilterTestFront.mesh.RecalculateBounds();
		meshFilterTestFront.mesh.RecalculateNormals();
		if(this.gmeTestFront.GetComponent<MeshCollider>() != null)
			DestroyImmediate(gmeTestFront.GetComponent<MeshCollider>());
		gmeTestFront.AddComponent<MeshCollider>().convex = false;

		v3sTabale = meshFilterTestBack.mesh.vertices;
		v3sTabale[0]=new Vector3(left, leftY, -0.5f * fWidth);
		v3sTabale[1]=new Vector3(apexX, apexY, -0.5f * fWidth);
		v3sTabale[2]=new Vector3(right, rightY, -0.5f * fWidth);
		v3sTabale[3]=new Vector3(right, rightY, -0.5f * fWidth);
		meshFilterTestBack.mesh.vertices = v3sTabale;
		meshFilterTestBack.mesh.RecalculateBounds();
		meshFilterTestBack.mesh.RecalculateNormals();
		if(this.gmeTestBack.GetComponent<MeshCollider>() != null)
			DestroyImmediate(gmeTestBack.GetComponent<MeshCollider>());
		gmeTestBack.AddComponent<MeshCollider>().convex = false;

		//三角形面，用于接收单击
		v3sTabale = meshFilterTriangleHighLight.mesh.vertices;
		// The highlight corners sit at ±0.501 of the width, just outside the faces. Entries 6 to
		// 17 reuse those six corners so the mesh's existing triangle layout picks up the new
		// shape. This mesh needs at least 18 vertices.
		v3sTabale[0]=new Vector3(right, rightY, 0.501f * fWidth);
		v3sTabale[1]=new Vector3(apexX, apexY, 0.501f * fWidth);
		v3sTabale[2]=new Vector3(left, leftY, 0.501f * fWidth);
		v3sTabale[3]=new Vector3(apexX, apexY, -0.501f * fWidth);
		v3sTabale[4]=new Vector3(right, rightY, -0.501f * fWidth);
		v3sTabale[5]=new Vector3(left, leftY, -0.501f * fWidth);
		v3sTabale[6]=v3sTabale[5];
		v3sTabale[7]=v3sTabale[0];
		v3sTabale[8]=v3sTabale[2];
		v3sTabale[9]=v3sTabale[4];
		v3sTabale[10]=v3sTabale[3];
		v3sTabale[11]=v3sTabale[2];
		v3sTabale[12]=v3sTabale[1];
		v3sTabale[13]=v3sTabale[5];
		v3sTabale[14]=v3sTabale[4];
		v3sTabale[15]=v3sTabale[1];
		v3sTabale[16]=v3sTabale[0];
		v3sTabale[17]=v3sTabale[3];
		meshFilterTriangleHighLight.mesh.vertices = v3sTabale;
		meshFilterTriangleHighLight.mesh.RecalculateBounds();
		meshFilterTriangleHighLight.mesh.RecalculateNormals();
		if (this.gmeTriangleHighLight.GetComponent<MeshCollider>() != null)
			DestroyImmediate(gmeTriangleHighLight.GetComponent<MeshCollider>());
		// Rebuilt as a convex collider marked as a trigger, so it has no physical response.
		gmeTriangleHighLight.AddComponent<MeshCollider>().convex = true;
		gmeTriangleHighLight.GetComponent<MeshCollider>().isTrigger = true;
	}



	//********************************************************************************************************************************
	//********************************************************************************************************************************
	//********************************************************************************************************************************
	//显示物体时，请求物体初始化小箭头的路口
	[MethodImpl(MethodImplOptions.NoInlining)]
	void ReFreshArrow()
	{
		// Line colour is applied on every call, even when the arrows are left as they are.
		lineRenderEdgeXY1.material.color = labObj.colorDates[0];
		lineRenderEdgeXY2.material.color = labObj.colorDates[0];
		lineRenderEdgeXY3.material.color = labObj.colorDates[0];
		lineRenderEdgeXY_1.material.color = labObj.colorDates[0];
		lineRenderEdgeXY_2.material.color = labObj.colorDates[0];
		lineRenderEdgeXY_3.material.color = labObj.colorDates[0];
		lineRenderEdgeYZ1.material.color = labObj.colorDates[0];
		lineRenderEdgeYZ2.material.color = labObj.colorDates[0];
		lineRenderEdgeYZ3.material.color = labObj.colorDates[0];

		// Skips the rebuild when nothing the arrows depend on has changed since the last rebuild.
		// The snapshot is refreshed only after the layer switch and the notifications below.
		if ((colOld == labObj.colorDates[0])
			&& (_VecOldScale == gmeBody.transform.localScale)
			&& (VecdNewtonVector == labObj.dNewtonVector[0])
			&& (fOldFloatDates0 == labObj.floatDates[0])
			&& (bOldboolDates0 == labObj.boolDates[0])
			&& (bOldboolDates1 == labObj.boolDates[1])
			&& (bOldboolDates2 == labObj.boolDates[2])
			&& (_fOldLength == labObj.dLength)
			&& (_fOldWidth == labObj.dWidth)
			&& (_fOldDegLeft == labObj.dLeftDeg)
			&& (_fOldDegRight == labObj.dRightDeg)
			&& (bOldIsVisible == labObj.isVisible))
			return;

		// The test faces must be on the raycast layer before the rays below are cast.
		SetLayerToTestPaper();

		// Every other registered object with iNewtonType 801–803 or 901–903 gets a SendMessage
		// call; each such object's gmeObj must be non-null.
		foreach (LabObjectNewton item in NewtonCommon.labObjNewtons)
		{
			if (((item.iNewtonType >= 801 && item.iNewtonType <= 803) || (item.iNewtonType >= 901 && item.iNewtonType <= 903))
				&& item != labObj)
			{
				item.gmeObj.SendMessage(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26452));
			}
		}

		colOld = labObj.colorDates[0];
		_VecOldScale = gmeBody.transform.localScale;
		VecdNewtonVector = labObj.dNewtonVector[0];
		fOldFloatDates0 = labObj.floatDates[0];
		bOldboolDates0 = labObj.boolDates[0];
		bOldboolDates1 = labObj.boolDates[1];
		bOldboolDates2 = labObj.boolDates[2];
		_fOldLength = labObj.dLength;
		_fOldWidth = labObj.dWidth;
		_fOldDegLeft = labObj.dLeftDeg;
		_fOldDegRight = labObj.dRightDeg;
		bOldIsVisible = labObj.isVisible;

		// Rays go both ways from the object's origin along the vector turned into world space, out
		// to 10000 units, against the layer SetLayerToTestPaper uses. v3Begin and v3End keep the
		// v3NoHit sentinel when a ray hits nothing.
		Vector3 v3Center = this.transform.TransformPoint(0, 0, 0);
		Vector3 v3Direction = this.transform.TransformVector(labObj.dNewtonVector[0]);
		Vector3 v3NoHit = new Vector3(9.99e+09f, 9.99e+09f, 9.99e+09f);
		Vector3 v3Begin = v3NoHit;
		Vector3 v3End = v3NoHit;
		int layerMask = 1 << LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26490));
		RaycastHit hit;
		if (Physics.Raycast(v3Center, v3Direction, out hit, 10000, layerMask))
			v3End = hit.point;
		if (Physics.Raycast(v3Center, -v3Direction, out hit, 10000, layerMask))
			v3Begin = hit.point;

		//清空共有箭头
		foreach (GameObject item in gmeArrows)
			DestroyImmediate(item);
		gmeArrows.Clear();

		if (!labObj.boolDates[0] || !labObj.isVisible)
			return;
		if (v3Begin == v3NoHit || v3End == v3NoHit)
			return;
		if (labObj.dNewtonVector[0].magnitude == 0)
			return;

		// The central arrow spans the two hit points and points from v3Begin toward v3End.
		GameObject gmeArrow = Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27322)), v3Begin, Quaternion.identity) as GameObject;
		gmeArrow.transform.SetParent(this.gameObject.transform);
		gmeArrow.transform.LookAt(v3End);
		gmeArrow.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(v3Begin, v3End));
		gmeArrow.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
		gmeArrows.Add(gmeArrow);

		Vector3 v3Middle = (v3Begin + v3End) / 2;
		Vector3 v3Row = v3Middle;
		Vector3 v3Normal = labObj.dNewtonVector[0].normalized;

		// Row and column directions are chosen to stay away from the vector. Rows use a 90-degree
		// turn about Y, or about X if the vector is within 45 degrees of the Y axis. Columns use a
		// cross product with Z, or with X if the vector is within 45 degrees of Z. For (10,0,0)
		// both angles are 90, so rows turn about Y and columns use (1,0,0)×(0,0,1) = (0,-1,0).
		int iRowAxis = 1;
		float fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0, 1, 0));
		if (fAngle < 45 || fAngle > 135)
			iRowAxis = 2;
		int iColumnAxis = 1;
		fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0, 0, 1));
		if (fAngle < 45 || fAngle > 135)
			iColumnAxis = 2;

		// Rows walk outward by fRowStep, positive first and then negative. On the first pass
		// fRowOffset is 0, so that pass adds no row arrow and fills columns along the central
		// arrow. Later passes add an arrow at the probe and move v3Row to the midpoint of its
		// hits.
		float fRowStep = labObj.floatDates[0];
		float fRowOffset = 0;
		while (true)
		{
			Vector3 v3Probe;
			if (iRowAxis == 1)
				v3Probe = v3Row + fRowStep * Math3D.VectorRotateRound(v3Normal, Vector3.zero, new Vector3(0, 1, 0), 90);
			else
				v3Probe = v3Row + fRowStep * Math3D.VectorRotateRound(v3Normal, Vector3.zero, new Vector3(1, 0, 0), 90);

			if (IsInTriangle_Vector3(v3Probe))
			{
				if (fRowOffset != 0 && labObj.boolDates[1])
				{
					// A ray that misses leaves v3End or v3Begin at the value from the previous
					// arrow.
					if (Physics.Raycast(v3Probe, v3Direction, out hit, 10000, layerMask))
						v3End = hit.point;
					if (Physics.Raycast(v3Probe, -v3Direction, out hit, 10000, layerMask))
						v3Begin = hit.point;
					gmeArrow = Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27322)), v3Begin, Quaternion.identity) as GameObject;
					gmeArrow.transform.SetParent(this.gameObject.transform);
					gmeArrow.transform.LookAt(v3End);
					gmeArrow.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(v3Begin, v3End));
					gmeArrow.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
					gmeArrows.Add(gmeArrow);
					v3Row = (v3Begin + v3End) / 2;
				}

				// Columns run only with boolDates[2] set and a nonzero step; a zero step would
				// leave the probe in place.
				if (labObj.boolDates[2] && labObj.floatDates[0] != 0)
				{
					float fColumnStep = labObj.floatDates[0];
					Vector3 v3Column = v3Row;
					while (true)
					{
						Vector3 v3ColumnProbe;
						if (iColumnAxis == 1)
							v3ColumnProbe = v3Column + fColumnStep * Vector3.Cross(v3Normal, new Vector3(0, 0, 1));
						else
							v3ColumnProbe = v3Column + fColumnStep * Vector3.Cross(v3Normal, new Vector3(1, 0, 0));

						if (IsInTriangle_Vector3(v3ColumnProbe))
						{
							if (Physics.Raycast(v3ColumnProbe, v3Direction, out hit, 10000, layerMask))
								v3End = hit.point;
							if (Physics.Raycast(v3ColumnProbe, -v3Direction, out hit, 10000, layerMask))
								v3Begin = hit.point;
							gmeArrow = Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27322)), v3Begin, Quaternion.identity) as GameObject;
							gmeArrow.transform.SetParent(this.gameObject.transform);
							gmeArrow.transform.LookAt(v3End);
							gmeArrow.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(v3Begin, v3End));
							gmeArrow.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
							gmeArrows.Add(gmeArrow);
							v3Column = (v3Begin + v3End) / 2;
						}
						else if (fColumnStep > 0)
						{
							fColumnStep = -labObj.floatDates[0];
							v3Column = v3Row;
						}
						else if (fColumnStep < 0)
						{
							break;
						}
					}
				}
			}
			else if (fRowStep > 0)
			{
				fRowStep = -labObj.floatDates[0];
				v3Row = v3Middle;
				fRowOffset = 0;
			}
			else if (fRowStep < 0)
			{
				return;
			}

			// With boolDates[1] off, only the first pass runs: the central arrow plus its columns.
			if (!labObj.boolDates[1] || fRowStep == 0)
				return;
			fRowOffset += fRowStep;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void RefreshBL()
	{
		// Scans every entry. An entry belongs to this object when its name contains the separator
		// string and the part before the first occurrence equals the current showName.
		for (int i=0; i<LabProgram.BLs.Count; i++)
		{
			if (!LabProgram.BLs[i].name.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354)))
				continue;

			if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354))) != labObj.showName)
				continue;

			// key keeps the separator at its start, the same form WriteBLToObj builds by prefixing
			// it.
			int ib = LabProgram.BLs[i].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354));
			//从“名称--功能”形如此类的变量名中截取功能部分
			string key = LabProgram.BLs[i].name.Substring(ib, LabProgram.BLs[i].name.Length - ib);

			// The time stamp is set on every matched entry, even one whose tail is not in the
			// table.
			LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;
			if (key == null)
				continue;

			// Built once and shared by all instances; indices 0 to 14 follow the order in which
			// Start created the entries.
			if (dictRefreshBLKeys == null)
			{
				Dictionary<string, int> dict = new Dictionary<string, int>(15);
				dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27238), 0);
				dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27266), 1);
				dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27294), 2);
				dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26104), 3);
				dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26126), 4);
				dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26148), 5);
				dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26170), 6);
				dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26202), 7);
				dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26234), 8);
				dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27698), 9);
				dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26298), 10);
				dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36530), 11);
				dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36564), 12);
				dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394), 13);
				dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422), 14);
				dictRefreshBLKeys = dict;
			}

			int rev;
			// Tails not in the table are skipped.
			if (!dictRefreshBLKeys.TryGetValue(key, out rev))
				continue;

			switch (rev)
			{
			case 0:
				{
					LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].x.ToString();
					break;
				}
			case 1:
				{
					LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].y.ToString();
					break;
				}
			case 2:
				{
					LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].z.ToString();
					break;
				}
			case 3:
				{
					LabProgram.BLs[i].strValue = labObj.x.ToString ();
					break;
				}
			case 4:
				{
					LabProgram.BLs[i].strValue = labObj.y.ToString ();
					break;
				}
			case 5:
				{
					LabProgram.BLs[i].strValue = labObj.z.ToString ();
					break;
				}
			case 6:
				{
					LabProgram.BLs[i].strValue = labObj.rx.ToString ();
					break;
				}
			case 7:
				{
					LabProgram.BLs[i].strValue = labObj.ry.ToString ();
					break;
				}
			case 8:
				{
					LabProgram.BLs[i].strValue = labObj.rz.ToString ();
					break;
				}
			case 9:
				{
					LabProgram.BLs[i].strValue = labObj.dLength.ToString ();
					break;
				}
			case 10:
				{
					LabProgram.BLs[i].strValue = labObj.dWidth.ToString ();
					break;
				}
			case 11:
				{
					LabProgram.BLs[i].strValue = labObj.dLeftDeg.ToString ();
					break;
				}
			case 12:
				{
					LabProgram.BLs[i].strValue = labObj.dRightDeg.ToString ();
					break;
				}
			case 13:
				{
					LabProgram.BLs[i].strValue = labObj.isEnable ? JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472) : JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
					break;
				}
			case 14:
				{
					LabProgram.BLs[i].strValue = labObj.isVisible ? JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472) : JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
					break;
				}
			default:
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// Applies one named value taken from LabProgram.strValue_tmp. strSubBL is the part of the name
	/// after the separator, and an unknown name does nothing. float.Parse throws on text that is
	/// not a number.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void WriteBLToObj(string strSubBL)
	{
		strSubBL = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354) + strSubBL;

		if (dictWriteBLKeys == null)
		{
			Dictionary<string, int> dict = new Dictionary<string, int>(15);
			dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394), 0);
			dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422), 1);
			dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27238), 2);
			dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27266), 3);
			dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27294), 4);
			dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26104), 5);
			dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26126), 6);
			dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26148), 7);
			dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26170), 8);
			dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26202), 9);
			dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26234), 10);
			dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27698), 11);
			dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26298), 12);
			dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36530), 13);
			dict.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36600), 14);
			dictWriteBLKeys = dict;
		}

		int rev;
		if (!dictWriteBLKeys.TryGetValue(strSubBL, out rev))
			return;

		switch (rev)
		{
		case 0:
			{
				// Numbers of 0.5 or more mean true: "1" enables, "0.4" disables.
				labObj.isEnable = (float.Parse(LabProgram.strValue_tmp) >= 0.5f)? true:false;
				break;
			}
		case 1:
			{
				labObj.isVisible = (float.Parse(LabProgram.strValue_tmp) >= 0.5f)? true:false;
				break;
			}
		case 2:
			{
				labObj.dNewtonVector [0] = new Vector3(float.Parse(LabProgram.strValue_tmp), labObj.dNewtonVector[0].y, labObj.dNewtonVector[0].z);
				// With iPlayStation 0 the initial vector is updated too; otherwise Update's
				// per-frame reset would undo the change.
				if (Lab3D.iPlayStation == 0)
					labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
				ReFreshArrow();
				break;
			}
		case 3:
			{
				labObj.dNewtonVector [0] = new Vector3(labObj.dNewtonVector[0].x, float.Parse(LabProgram.strValue_tmp), labObj.dNewtonVector[0].z);
				if (Lab3D.iPlayStation == 0)
					labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
				ReFreshArrow();
				break;
			}
		case 4:
			{
				labObj.dNewtonVector [0] = new Vector3(labObj.dNewtonVector[0].x, labObj.dNewtonVector[0].y, float.Parse(LabProgram.strValue_tmp));
				if (Lab3D.iPlayStation == 0)
					labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
				ReFreshArrow();
				break;
			}
		case 5:
			{
				// With iPlayStation 0, the initial value is set as well and PreparObjDatasForRun
				// moves the transform. Otherwise Refresh places the transform from the current
				// values.
				labObj.x = float.Parse (LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.x0 = labObj.x;
					PreparObjDatasForRun();
				}
				else
					Refresh();
				break;
			}
		case 6:
			{
				labObj.y = float.Parse (LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.y0 = labObj.y;
					PreparObjDatasForRun();
				}
				else
					Refresh();
				break;
			}
		case 7:
			{
				labObj.z = float.Parse (LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.z0 = labObj.z;
					PreparObjDatasForRun();
				}
				else
					Refresh();
				break;
			}
		case 8:
			{
				labObj.rx = float.Parse (LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.rx0 = labObj.rx;
					PreparObjDatasForRun();
				}
				else
					Refresh();
				break;
			}
		case 9:
			{
				labObj.ry = float.Parse (LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.ry0 = labObj.ry;
					PreparObjDatasForRun();
				}
				else
					Refresh();
				break;
			}
		case 10:
			{
				labObj.rz = float.Parse (LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.rz0 = labObj.rz;
					PreparObjDatasForRun();
				}
				else
					Refresh();
				break;
			}
		case 11:
			{
				// A negative length is clamped to 0. Refresh and ReFreshArrow run in every play
				// state because the shape itself changes.
				labObj.dLength = float.Parse (LabProgram.strValue_tmp);
				if (labObj.dLength < 0)
					labObj.dLength = 0;
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dLength0 = labObj.dLength;
					PreparObjDatasForRun();
				}
				Refresh();
				ReFreshArrow();
				break;
			}
		case 12:
			{
				labObj.dWidth = float.Parse (LabProgram.strValue_tmp);
				if (labObj.dWidth < 0)
					labObj.dWidth = 0;
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dWidth0 = labObj.dWidth;
					PreparObjDatasForRun();
				}
				Refresh();
				ReFreshArrow();
				break;
			}
		case 13:
			{
				float fDeg = float.Parse (LabProgram.strValue_tmp);
				// Values outside the open range 0–180 are ignored. The panel keeps both ends out
				// too, because Refresh divides by their sine.
				if (fDeg <= 0 || fDeg >= 180)
					break;
				labObj.dLeftDeg = fDeg;
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dLeftDeg0 = labObj.dLeftDeg;
					PreparObjDatasForRun();
				}
				Refresh();
				ReFreshArrow();
				break;
			}
		case 14:
			{
				float fDeg = float.Parse (LabProgram.strValue_tmp);
				if (fDeg <= 0 || fDeg >= 180)
					break;
				labObj.dRightDeg = fDeg;
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dRightDeg0 = labObj.dRightDeg;
					PreparObjDatasForRun();
				}
				Refresh();
				ReFreshArrow();
				break;
			}
		default:
			{
				break;
			}
		}
	}


	//********************************************************************************************************************************
	//********************************************************************************************************************************
	//********************************************************************************************************************************

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PreparObjDatasForRun()
	{
		// Copies every initial value into its current counterpart and then places the transform.
		// Update calls this each frame while iPlayStation is 0, and WriteBLToObj calls it after
		// edits in that state.
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;
		labObj.dLeftDeg = labObj.dLeftDeg0;
		labObj.dRightDeg = labObj.dRightDeg0;
		labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];

		this.transform.position = new Vector3((float)(labObj.x/NewtonCommon.dScale), (float)(labObj.y/NewtonCommon.dScale), (float)(labObj.z/NewtonCommon.dScale));
		this.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
	}


	//********************************************************************************************************************************
	//********************************************************************************************************************************
	//********************************************************************************************************************************
	//********************************************************************************************************************************


	//当程序运行时，相应物体的坐标和角度随着牛顿物体坐标、角度的变化而变化
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DealObjDatasInUpdate_Stop()
	{
		// Reads the transform back into the initial values, scaling scene units by dScale. A
		// position.x of 2 with dScale 10 gives x0 = 20, which PreparObjDatasForRun turns back into
		// 2. Euler angles come back in the 0–360 range that Unity reports.
		labObj.x0 = this.transform.position.x*NewtonCommon.dScale; 
		labObj.y0 = this.transform.position.y*NewtonCommon.dScale; 
		labObj.z0 = this.transform.position.z*NewtonCommon.dScale; 

		labObj.rx0 = this.gameObject.transform.eulerAngles.x; 
		labObj.ry0 = this.gameObject.transform.eulerAngles.y; 
		labObj.rz0 = this.gameObject.transform.eulerAngles.z; 
	}

	//********************************************************************************************************************************
	//********************************************************************************************************************************
	//********************************************************************************************************************************

	//当程序运行时，相应物体的坐标和角度随着牛顿物体坐标、角度的变化而变化
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DealObjDatasInUpdate_RuningAndPause()
	{
		// The same conversion, but into the current values; the initial ones stay untouched for
		// the reset used while iPlayStation is 0.
		labObj.x = this.transform.position.x*NewtonCommon.dScale; 
		labObj.y = this.transform.position.y*NewtonCommon.dScale; 
		labObj.z = this.transform.position.z*NewtonCommon.dScale; 
		labObj.rx = this.gameObject.transform.eulerAngles.x; 
		labObj.ry = this.gameObject.transform.eulerAngles.y; 
		labObj.rz = this.gameObject.transform.eulerAngles.z; 
	}




	//******************************************************************************************
	//******************************************************************************************
	//******************************************************************************************

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetPropertyPanel() {
		// Fills Lab3D.propertySets with 26 entries in a fixed order that ApplyPropertyPanel reads
		// back by position. The order is: 0 header, 1 name, 2–4 vector, 5 type-only entry, 6
		// header, 7 colour, 8 arrow switch, 9 density, 10–11 row and column switches, 12 type-only
		// entry, 13 header, 14–16 position, 17 header, 18–20 rotation, 21 header, 22–25 length,
		// width, left angle and right angle. Adding or moving an entry means changing both
		// methods.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0, 0, 450, 381);
		Lab3D.PropertyContentHeight = 325f;
		Lab3D.isPropertySetsFormHasBLButton = true;
		Lab3D.isPropertySetsFormHasEnable = true;
		Lab3D.isPropertySetsFormHasVisible = true;
		Lab3D.isPropertySetsFormHasLockPosition = true;
		PropertySet propertySet;

		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26616);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6760);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26636);
		propertySet.strEnd = "";
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6772);
		propertySet.strPlaceholder = "";
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27412);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27432);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
		propertySet.strPlaceholder = "";
		// The panel shows the initial values, not the live ones.
		propertySet.dProperty = labObj.dNewtonVector0[0].x; 
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -Single.MaxValue;
		propertySet.isdminInclude = true;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27442);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27432);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = labObj.dNewtonVector0[0].y; 
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -Single.MaxValue;
		propertySet.isdminInclude = true;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27462);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27432);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = labObj.dNewtonVector0[0].z; 
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -Single.MaxValue;
		propertySet.isdminInclude = true;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6734);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26716);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6760);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27482);
		propertySet.strEnd = "";
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6902);
		propertySet.colProperty = labObj.colorDates [0];
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26750);
		propertySet.strEnd = "";
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6828);
		propertySet.bProperty = labObj.boolDates[0];
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26764);
		propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26778);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6860);
		// The spacing is shown as its reciprocal: the default step 1.2 appears as about 0.83. The
		// 0.1–2 range corresponds to steps from 10 down to 0.5.
		propertySet.fProperty = 1/labObj.floatDates[0];
		propertySet.dmin = 0.1;
		propertySet.dmax = 2;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26792);
		propertySet.strEnd = "";
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6828);
		propertySet.bProperty = labObj.boolDates[1];
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26810);
		propertySet.strEnd = "";
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6828);
		propertySet.bProperty = labObj.boolDates[2];
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6734);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26828);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6760);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26848);
		propertySet.strEnd = "(m)";
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
		propertySet.strPlaceholder = "";
		// Values pass through the Lab3D.strNumberRule format and are parsed back, so the panel
		// shows them rounded by that format.
		propertySet.dProperty = Double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -Single.MaxValue;
		propertySet.isdminInclude = true;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26870);
		propertySet.strEnd = "(m)";
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = Double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -Single.MaxValue;
		propertySet.isdminInclude = true;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26886);
		propertySet.strEnd = "(m)";
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = Double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -Single.MaxValue;
		propertySet.isdminInclude = true;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26902);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6760);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26922);
		propertySet.strEnd = "(度)";
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = Double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26942);
		propertySet.strEnd = "(度)";
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = Double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26956);
		propertySet.strEnd = "(度)";
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = Double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "";
		propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26970);
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6760);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27758);
		propertySet.strEnd = "(m)";
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = Double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
		propertySet.isdminInclude = true;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27010);
		propertySet.strEnd = "(m)";
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = Double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
		propertySet.isdminInclude = true;
		propertySet.dmax = Single.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36624);
		propertySet.strEnd = "(度)";
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
		propertySet.strPlaceholder = "";
		// Both angle limits are exclusive, matching the open range WriteBLToObj enforces.
		propertySet.dProperty = Double.Parse(labObj.dLeftDeg0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
		propertySet.isdminInclude = false;
		propertySet.dmax = 180;
		propertySet.isdmaxInclude = false;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet ();
		propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36638);
		propertySet.strEnd = "(度)";
		propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
		propertySet.strPlaceholder = "";
		propertySet.dProperty = Double.Parse (labObj.dRightDeg0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0;
		propertySet.isdminInclude = false;
		propertySet.dmax = 180;
		propertySet.isdmaxInclude = false;
		Lab3D.propertySets.Add (propertySet);
	}

	//******************************************************************************************
	//******************************************************************************************
	//******************************************************************************************

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ApplyPropertyPanel() {
		// ii walks the same positions SetPropertyPanel wrote; each bare ii++ skips an entry that
		// holds no value.
		int ii = 0;

		ii++;
		labObj.showName = Lab3D.propertySets[ii++].strProperty;

		double dVectorx0 = Lab3D.propertySets[ii++].dProperty;
		double dVectory0 = Lab3D.propertySets[ii++].dProperty;
		double dVectorz0 = Lab3D.propertySets[ii++].dProperty;
		// Initial and current values are set together, so the change holds in every play state.
		labObj.dNewtonVector0[0] = new Vector3((float)dVectorx0, (float)dVectory0, (float)dVectorz0);
		labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];

		ii++;
		ii++;
		labObj.colorDates [0] = Lab3D.propertySets[ii++].colProperty;
		labObj.boolDates[0] = Lab3D.propertySets[ii++].bProperty;
		// Inverts the density back into a step; for example, a density of 0.5 gives a step of 2.
		labObj.floatDates[0] = 1/ Lab3D.propertySets[ii++].fProperty;
		labObj.boolDates[1] = Lab3D.propertySets[ii++].bProperty;
		labObj.boolDates[2] = Lab3D.propertySets[ii++].bProperty;

		ii++;
		ii++;
		labObj.x0 = Lab3D.propertySets[ii++].dProperty;
		labObj.y0 = Lab3D.propertySets[ii++].dProperty;
		labObj.z0 = Lab3D.propertySets[ii++].dProperty;
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;

		ii++;
		labObj.rx0 = Lab3D.propertySets[ii++].dProperty;
		labObj.ry0 = Lab3D.propertySets[ii++].dProperty;
		labObj.rz0 = Lab3D.propertySets[ii++].dProperty;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;

		ii++;
		labObj.dLength0 = Lab3D.propertySets[ii++].dProperty;
		labObj.dWidth0 = Lab3D.propertySets[ii++].dProperty;
		labObj.dLeftDeg0 = Lab3D.propertySets[ii++].dProperty;
		labObj.dRightDeg0 = Lab3D.propertySets[ii++].dProperty;
		labObj.dLength = labObj.dLength0;
		labObj.dWidth = labObj.dWidth0;
		labObj.dLeftDeg = labObj.dLeftDeg0;
		labObj.dRightDeg = labObj.dRightDeg0;

		// Moves the transform, then negates both stored scales so that both Update and
		// ReFreshArrow redraw. It finally raises NewtonCommon.isNeedRefreshDCX.
		this.gameObject.transform.position = new Vector3((float)(labObj.x0/NewtonCommon.dScale), (float)(labObj.y0/NewtonCommon.dScale), (float)(labObj.z0/NewtonCommon.dScale));
		this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0);
		VecOldScale = -gmeBody.transform.localScale;
		_VecOldScale = -gmeBody.transform.localScale;
		Refresh();
		ReFreshArrow();
		NewtonCommon.isNeedRefreshDCX = true;
	}



	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetLayerToDefault()
	{
		// Only the bottom face's layer is checked. Both layer methods switch all five faces
		// together, so the bottom face stands for all of them.
		if(gmeTestBottom.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26490)))
		{
			gmeTestBottom.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(562));
			gmeTestLeft.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(562));
			gmeTestRight.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(562));
			gmeTestFront.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(562));
			gmeTestBack.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(562));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetLayerToTestPaper()
	{
		// Acts only when the bottom face is on the other layer named here, moving all five faces
		// onto the layer ReFreshArrow casts against.
		if (gmeTestBottom.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(562)))
		{
			gmeTestBottom.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26490));
			gmeTestFront.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26490));
			gmeTestLeft.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26490));
			gmeTestRight.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26490));
			gmeTestBack.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26490));
		}
	}



	//判断边界的函数
	//方法2，2D 的情形
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsInTriangle_Vector3(Vector3 worldPosition)
	{
		// Works in local space. Points farther than half the width from the mid-plane are rejected
		// first, with z scaled by dScale to compare with dWidth. Local x and y are then passed to
		// Math3D.IsInTriangle2D with the corners cached by Refresh, so Refresh must have run
		// first.
		Vector3 local = this.transform.InverseTransformPoint(worldPosition);
		if(!(Mathf.Abs(local.z * (float)NewtonCommon.dScale) <= labObj.dWidth * 0.5))
		{
			return false;
		}
		Vector2 sideLeft  = new Vector2(xLeft,  yLeft);
		Vector2 sideRight = new Vector2(xRight, yRight);
		Vector2 sideTop   = new Vector2(xTop,   yTop);
		Vector2 toPoint   = new Vector2(local.x, local.y);
		return Math3D.IsInTriangle2D(toPoint, sideLeft, sideRight, sideTop);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsInArea(float x, float y, float z)
	{
		// Same test, taking world coordinates as three floats.
		Vector3 worldPosition = new Vector3(x, y, z);
		return IsInTriangle_Vector3(worldPosition);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
		// Removing the object raises the same shared flag that shape changes raise in Update.
		NewtonCommon.isNeedRefreshDCX = true;
	}

}
