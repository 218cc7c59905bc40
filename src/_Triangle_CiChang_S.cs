/*
 * Drives one triangular-prism region in the Newton lab scene. Awake registers a LabObjectNewton
 * with a default size, a force vector and arrow settings, and Start publishes its values as named
 * program variables. Each frame, Update syncs position and rotation between the transform and the
 * object's start or live values according to Lab3D.iPlayStation, copies values out through
 * RefreshBL, and calls Refresh and ReFreshArrow when visibility, body scale or NewtonCommon.dScale
 * change. Refresh rebuilds the edge lines, face meshes and colliders from length, width and the
 * two base angles. ReFreshArrow then raycasts against those faces to fill the prism with rows of
 * arrows along the force, while WriteBLToObj and ApplyPropertyPanel bring values back in.
 */
using UnityEngine;

/// <summary>
/// Each LineRenderer, MeshFilter and face GameObject field is used directly by Start, Update and
/// Refresh, so all of them must be assigned in the prefab or inspector.
/// </summary>
public class _Triangle_CiChang_S :MonoBehaviour {

	/// <summary>
	/// Scene record shared with the lab: Awake creates it and adds it to Lab3D.labObjs, and every
	/// method reads and writes its start values (the names ending in 0) and its live values.
	/// </summary>
	public LabObjectNewton labObj;

	Vector3 oldGmeBodyScale;
	/// <summary>
	/// Update and ReFreshArrow both watch gmeBody's localScale, and a change to it triggers a
	/// rebuild.
	/// </summary>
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
	/// The five face objects carry MeshColliders that Refresh rebuilds; SetLayerToDefault and
	/// SetLayerToTestPaper switch their layer.
	/// </summary>
	public GameObject gmeTestBottom;
	public GameObject gmeTestLeft;
	public GameObject gmeTestRight;
	public GameObject gmeTestFront;
	public GameObject gmeTestBack;

	/// <summary>
	/// Highlight copy of the cross-section, rebuilt by Refresh with a trigger collider.
	/// </summary>
	public GameObject gmeTriangleHighLight;

	public MeshFilter meshFilterTestBottom;
	public MeshFilter meshFilterTestLeft;
	public MeshFilter meshFilterTestRight;
	public MeshFilter meshFilterTestFront;
	public MeshFilter meshFilterTestBack;

	public MeshFilter meshFilterTriangleHighLight;



    public bool isNeedRefreshArrow=false;

    /// <summary>
    /// ReFreshArrow destroys every entry and clears the list before each rebuild; the entries are
    /// children of this object.
    /// </summary>
    public System.Collections.Generic.List<GameObject> gmeArrows = new System.Collections.Generic.List<GameObject>();//这是一切去方向箭头的容器

	/// <summary>
	/// Update's change snapshots are oldNewtonScale, VecOldScale and bOldVisible; any difference
	/// from the current values triggers Refresh and ReFreshArrow.
	/// </summary>
	double oldNewtonScale = 1;
	Vector3 VecOldScale;


	Vector3 vctOldPosition;
	Vector3 vctOldEulerAngles;

	double fOldLength = 0;
	double fOldWidth = 0;
	double fOldDegLeft = 0.0;
	double fOldDegRight = 0.0;
	Vector3 dOldNewtonVector;
	bool bOldVisible = false;

	//----------------------------------------

	private Vector3 _VecOldScale;
	/// <summary>
	/// ReFreshArrow's snapshots of every input that shapes the arrows, together with _VecOldScale
	/// and the _fOld fields below; it rebuilds only when one of them differs.
	/// </summary>
	float fOldFloatDates0;
	Vector3 VecdNewtonVector;
	Color colOld;

	bool bOldboolDates0;
	bool bOldboolDates1;
	bool bOldboolDates2;
	bool bOldIsVisible;

	//-----------
	double _fOldLength = 0;
	double _fOldWidth = 0;
	double _fOldDegLeft = 0.0;
	double _fOldDegRight = 0.0;





	//---------------------
	float xLeft;
	/// <summary>
	/// Together with xLeft, these hold the three cross-section vertices in local coordinates around
	/// the centroid; Refresh writes them and IsInTriangle_Vector3 reads them.
	/// </summary>
	float yLeft;

	float xRight;
	float yRight;

	float xTop;
	float yTop;

	//-------------主要是优化BL的刷新
	private static System.Collections.Generic.Dictionary<string, int> cp = null;
	/// <summary>
	/// cp and cq are static suffix-to-case tables for RefreshBL and WriteBLToObj, built on first
	/// use and shared by all instances.
	/// </summary>
	private static System.Collections.Generic.Dictionary<string, int> cq = null;

		//------------------------------------------------------------
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Awake () {
		// Creates the LabObjectNewton that every other method reads and writes; the remaining
		// Awake steps fill in its defaults.
		labObj = new LabObjectNewton();
		labObj.gmeObj = gameObject;

		// Lab3D.ObjNameNO is a shared counter, and the post-increment gives each instance a
		// distinct GameObject name: with the counter at 5, this object becomes Triangle_CiChang5
		// and the counter becomes 6.
		gameObject.name = "Triangle_CiChang" + Lab3D.ObjNameNO++;
		labObj.name =gameObject.name;

		int i = 0;
		// showName starts from the same number (ObjNameNO-1 undoes the increment above) plus the
		// collision offset i.
		labObj.showName = "Triangle_CiChang"  + (Lab3D.ObjNameNO-1+i);

		// On a showName collision, i grows and j is set to -1 so the scan restarts from the first
		// entry; if 5 and 6 are taken, the name settles on Triangle_CiChang7. The self check never
		// matches here, because labObj joins Lab3D.labObjs only at the end of Awake.
		for(int j=0; j<Lab3D.labObjs.Count; j++)
		{
			if(Lab3D.labObjs[j] == labObj)
				continue;
			if(labObj.showName == Lab3D.labObjs[j].showName)
			{
				i++;
				labObj.showName ="Triangle_CiChang"  + (Lab3D.ObjNameNO-1+i);
				j = -1;
			}
		}

		labObj.parentName = "";
		labObj.prefabName = "3DObj_CiChang_S";
		labObj.type = "3DObj_CiChang_S";
		// 902 lies in the 901 to 903 range that ReFreshArrow notifies, so other instances of this
		// class also receive Refresh messages.
		labObj.iNewtonType = 902;
		labObj.iSelectOrder = 2;

		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles ;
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

		labObj.colObject = new Color(0.7411765f,0.7411765f,0.7411765f);
		labObj.fMetallic = 0.0f;
		labObj.fSmoothness = 0.5f;
		labObj.strAlbedo = "";
		labObj.strNormalMap = "";
		labObj.strHeightMap = "";
		labObj.fHeightMapLevel = 0.0f;
		labObj.colEmission = new Color(0,0,0);
		labObj.fEmissionLevel = 0.0f;

		labObj.InitNewtonObject(gameObject);

		// Length and width are stored in lab units multiplied by NewtonCommon.dScale; Refresh
		// divides by dScale again, so the default prism is 8 by 4 world units whatever dScale is.
		labObj.dLength0 = 8.0 * NewtonCommon.dScale;
		labObj.dWidth0 = 4.0 * NewtonCommon.dScale;
		// Base angles in degrees at the left and right base vertices; 45 and 45 give a right
		// isosceles cross-section whose apex sits 4 world units above the base midpoint.
		labObj.dLeftDeg0 = 45;
		labObj.dRightDeg0 = 45;

		// Element 0 of dNewtonVector0 is the start value that PreparObjDatasForRun restores, and
		// element 0 of dNewtonVector is the live one. Both begin as (0,0,10), pointing along local
		// Z across the prism's width.
		labObj.dNewtonVector0.Add (new Vector3(0,0,10));
		labObj.dNewtonVector.Add (new Vector3(0,0,10));

        // colorDates[0] colours both the edge lines and the arrows. boolDates[0] to [2] switch the
        // arrows, the extra rows along the first spread direction and the rows along the second;
        // floatDates[0] is the row spacing.
        labObj.colorDates.Add(new Color(64/255.0f, 255/255.0f, 128 / 255.0f, 1));
		labObj.boolDates.Add (true);
		labObj.boolDates.Add (true);
		labObj.boolDates.Add (true);
		labObj.floatDates.Add (1.2f);

		labObj.isMenuEnable = true;

		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30,30,0);
		// strMenu and iMenuState are sized by iCount, so adding an entry means growing all three
		// together.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState= new int[2];
		labObj.labMenu.isShowing = false;

		labObj.labMenu.strMenu[0] = "属性";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "本位";
		labObj.labMenu.iMenuState[1] = 2;

		labObj.settingDialogName = "PC_Setting_Dialog"; 

		Lab3D.labObjs.Add(labObj);
	}
	
	//-------------------------------------
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start () {

		// Resets the live values from the stored start values and places the transform, then reads
		// the transform back into the start values, so both sets agree before the first Refresh.
		PreparObjDatasForRun();
		DealObjDatasInUpdate_Stop();

		// Refresh must precede ReFreshArrow, because the arrow raycasts hit the face colliders
		// that Refresh rebuilds and IsInTriangle_Vector3 uses the vertex fields it sets.
		Refresh ();
		ReFreshArrow();

        // The negated snapshots make the first Update see a changed scale and run Refresh and
        // ReFreshArrow again. If the scale is zero, the negation equals it and that first-frame
        // rebuild is skipped unless something else changed.
        VecOldScale = -gmeBody.transform.localScale;
        _VecOldScale = -gmeBody.transform.localScale;
		bOldVisible = labObj.isVisible;

		//增加对应的BL表述元素
		LabProgram.BL labprogramBl;

		//------------------------------------------------------
		labprogramBl = new LabProgram.BL();
		// Each program variable is named showName plus a suffix, and RefreshBL and WriteBLToObj
		// find them by these suffixes; a suffix changed here must also change in their lookup
		// tables.
		labprogramBl.name = labObj.showName+"_外力X";
		// Values are stored as text through ToString, and strValue starts equal to strInitValue.
		labprogramBl.strInitValue = labObj.dNewtonVector[0].x.ToString();
		labprogramBl.strValue= labprogramBl.strInitValue;
		labprogramBl.strType = "";
		labprogramBl.strNote =Lab3D.strBL_NEWTON;
		LabProgram.BLs.Add(labprogramBl);
		
		//----------------------------------------------------
		labprogramBl = new LabProgram.BL();
		labprogramBl.name = labObj.showName+"_外力Y";
		labprogramBl.strInitValue = labObj.dNewtonVector[0].y.ToString();
		labprogramBl.strValue= labprogramBl.strInitValue;
		labprogramBl.strType = "";
		labprogramBl.strNote =Lab3D.strBL_NEWTON;
		LabProgram.BLs.Add(labprogramBl);
	
		//----------------------------------------------------
		labprogramBl = new LabProgram.BL();
		labprogramBl.name = labObj.showName+"_外力Z";
		labprogramBl.strInitValue = labObj.dNewtonVector[0].z.ToString();
		labprogramBl.strValue= labprogramBl.strInitValue;
		labprogramBl.strType = "";
		labprogramBl.strNote =Lab3D.strBL_NEWTON;
		LabProgram.BLs.Add(labprogramBl);

		//-------------------------------------------------
		labprogramBl = new LabProgram.BL();
		// The position variables carry labObj.x, y and z, which are in lab units (the transform
		// position multiplied by dScale).
		labprogramBl.name = labObj.showName+"_X";
		labprogramBl.strInitValue = labObj.x.ToString();
		labprogramBl.strValue= labprogramBl.strInitValue;
		labprogramBl.strType = "";
		labprogramBl.strNote ="米";
		LabProgram.BLs.Add(labprogramBl);

		//--------------------------------------------------
		labprogramBl = new LabProgram.BL();
		labprogramBl.name = labObj.showName+"_Y";
		labprogramBl.strInitValue = labObj.y.ToString();
		labprogramBl.strValue= labprogramBl.strInitValue;
		labprogramBl.strType = "";
		labprogramBl.strNote ="米";
		LabProgram.BLs.Add(labprogramBl);
		
		//--------------------------------------------------
		labprogramBl = new LabProgram.BL();
		labprogramBl.name = labObj.showName+"_Z";
		labprogramBl.strInitValue = labObj.z.ToString();
		labprogramBl.strValue= labprogramBl.strInitValue;
		labprogramBl.strType = "";
		labprogramBl.strNote ="米";
		LabProgram.BLs.Add(labprogramBl);
		
		//---------------------------------------------------
		labprogramBl = new LabProgram.BL();
		labprogramBl.name = labObj.showName+"_X_Rotate";
		labprogramBl.strInitValue = labObj.rx.ToString();
		labprogramBl.strValue= labprogramBl.strInitValue;
		labprogramBl.strType = "";
		labprogramBl.strNote =Lab3D.strBL_DEGREE;
		LabProgram.BLs.Add(labprogramBl);
		
		//----------------------------------------------------
		labprogramBl = new LabProgram.BL();
		labprogramBl.name = labObj.showName+"_Y_Rotate";
		labprogramBl.strInitValue = labObj.ry.ToString();
		labprogramBl.strValue= labprogramBl.strInitValue;
		labprogramBl.strType = "";
		labprogramBl.strNote =Lab3D.strBL_DEGREE;
		LabProgram.BLs.Add(labprogramBl);
		
		//-----------------------------------------------------
		labprogramBl = new LabProgram.BL();
		labprogramBl.name = labObj.showName+"_Z_Rotate";
		labprogramBl.strInitValue = labObj.rz.ToString();
		labprogramBl.strValue= labprogramBl.strInitValue;
		labprogramBl.strType = "";
		labprogramBl.strNote =Lab3D.strBL_DEGREE;
		LabProgram.BLs.Add(labprogramBl);

		//------------------------
		labprogramBl = new LabProgram.BL();
		labprogramBl.name = labObj.showName+"_长度";
		labprogramBl.strInitValue = labObj.dLength.ToString();
		labprogramBl.strValue= labprogramBl.strInitValue;
		labprogramBl.strType = "";
		labprogramBl.strNote ="米";
		LabProgram.BLs.Add(labprogramBl);

		//0--------------------------
		labprogramBl = new LabProgram.BL();
		labprogramBl.name = labObj.showName+"_宽度";
		labprogramBl.strInitValue = labObj.dWidth.ToString();
		labprogramBl.strValue= labprogramBl.strInitValue;
		labprogramBl.strType = "";
		labprogramBl.strNote ="米";
		LabProgram.BLs.Add(labprogramBl);

		//-------------------------
		labprogramBl = new LabProgram.BL();
		labprogramBl.name = labObj.showName+"_角度二";
		// 角度二 carries dLeftDeg and 角度一 carries dRightDeg; the same pairing holds in RefreshBL, in
		// WriteBLToObj and in the property panel.
		labprogramBl.strInitValue = labObj.dLeftDeg.ToString();
		labprogramBl.strValue= labprogramBl.strInitValue;
		labprogramBl.strType = "";
		labprogramBl.strNote ="度";
		LabProgram.BLs.Add(labprogramBl);
		
		//---------------------
		labprogramBl = new LabProgram.BL();
		labprogramBl.name = labObj.showName+"_角度一";
		labprogramBl.strInitValue = labObj.dRightDeg.ToString();
		labprogramBl.strValue= labprogramBl.strInitValue;
		labprogramBl.strType = "";
		labprogramBl.strNote ="度";
		LabProgram.BLs.Add(labprogramBl);

		//---------------------
		labprogramBl = new LabProgram.BL();
		labprogramBl.name = labObj.showName+"_可运转";
		// Flags are published as the text 1 or 0, which matches the 0.5 threshold WriteBLToObj
		// applies when reading them back.
		if(labObj.isEnable)
			labprogramBl.strInitValue = "1";
		else
			labprogramBl.strInitValue = "0";
		labprogramBl.strValue= labprogramBl.strInitValue;
		labprogramBl.strType = "";
		labprogramBl.strNote ="";
		LabProgram.BLs.Add(labprogramBl);

		//---------------------
		labprogramBl = new LabProgram.BL();
		labprogramBl.name = labObj.showName+"_可见性";
		if(labObj.isVisible)
			labprogramBl.strInitValue = "1";
		else
			labprogramBl.strInitValue = "0";
		labprogramBl.strValue= labprogramBl.strInitValue;
		labprogramBl.strType = "";
		labprogramBl.strNote ="";
		LabProgram.BLs.Add(labprogramBl);
		
		//------------------------------------------------------

        if (labObj.isVisible)
        {
            // All nine edge lines follow labObj.isVisible, and Update repeats this every frame so
            // later visibility changes take effect.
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
	}

    //-----------------------------------------------------------
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update () {
        // Only the selected object copies its transform into the lab values: into the start values
        // while stopped (iPlayStation 0), and into the live values while running or paused (1 or
        // 2).
        if (Lab3D.lastSelectedGmeObjName == gameObject.name)
        {
            if (Lab3D.iPlayStation == 0)
            {
                DealObjDatasInUpdate_Stop();
            }
            else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
            {
                DealObjDatasInUpdate_RuningAndPause();
            }
        }

        // While stopped, every instance then copies its start values into its live values and
        // moves its transform to them each frame. A selected object being dragged therefore goes
        // from transform to x0 to x and back to the transform within the same frame.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }

        // Program variables are refreshed every frame, regardless of selection or play state.
        RefreshBL();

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

        //---------------
        if (bOldVisible != labObj.isVisible || VecOldScale != gmeBody.transform.localScale || oldNewtonScale != NewtonCommon.dScale)
        {
            // ReFreshArrow's no-change check does not look at NewtonCommon.dScale, so negating its
            // scale snapshot here forces the arrows to be rebuilt after any of the three triggers.
            _VecOldScale = -gmeBody.transform.localScale;
            Refresh();
            ReFreshArrow();

            // The snapshots are taken after the rebuild, so this block runs once per change rather
            // than every frame.
            bOldVisible = labObj.isVisible;
            VecOldScale = gmeBody.transform.localScale;
            _VecOldScale = gmeBody.transform.localScale;
            oldNewtonScale = NewtonCommon.dScale;
        }
    }
    //---------------------------------------------
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Refresh()
    {
        //导入当前坐标
        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        // Places the transform from the live lab values (divided by dScale for world units) and
        // rebuilds all geometry in local space around the triangle's centroid; the prism spans z
        // from minus to plus half the width.
        base.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        //以底边中点为坐标原点，求三个顶点
        float dSacle = (float)(labObj.dLength / NewtonCommon.dScale);
        float xLeft0 = -dSacle / 2;
        float xRight0 = dSacle / 2;
        float fLeftRad = (float)labObj.dLeftDeg * Mathf.Deg2Rad;
        float fRightRad = (float)labObj.dRightDeg * Mathf.Deg2Rad;
        // The apex is where the rays from the two base ends meet at the given angles. With cot =
        // cos/sin, the height is h = L/(cotL+cotR) and xTop = xLeft0 + h*cotL. For L = 8 and both
        // angles 45, cot is 1, h = 4 and xTop = 0; for left 90 and right 45, h = 8 and xTop = -4.
        float xTop0 = (xLeft0 * Mathf.Cos(fRightRad) / Mathf.Sin(fRightRad) + xRight0 * Mathf.Cos(fLeftRad) / Mathf.Sin(fLeftRad)) / (Mathf.Cos(fLeftRad) / Mathf.Sin(fLeftRad) + Mathf.Cos(fRightRad) / Mathf.Sin(fRightRad));
        // The shared denominator equals sin(L+R)/(sinL*sinR), so yTop0 is positive only while the
        // two angles sum to less than 180 degrees; at exactly 180 the denominator is zero.
        float yTop0 = (xRight0 - xLeft0) / (Mathf.Cos(fLeftRad) / Mathf.Sin(fLeftRad) + Mathf.Cos(fRightRad) / Mathf.Sin(fRightRad));

        // dHeight is written back in lab units; for the default 8-unit base with 45/45 angles it
        // is 4*dScale.
        labObj.dHeight = Mathf.Abs(yTop0) * NewtonCommon.dScale;

        //转换成以三角形中心为坐标原点
        float xCenter = (xLeft0 + xRight0 + xTop0) / 3f;
        float yCenter = yTop0 / 3f;

        this.xLeft = xLeft0 - xCenter;
        this.yLeft = -yCenter;
        this.xRight = xRight0 - xCenter;
        this.yRight = -yCenter;
        this.xTop = xTop0 - xCenter;
        this.yTop = yTop0 - yCenter;

        // The width is converted to world units; the back face sits at z = -w/2 and the front face
        // at +w/2.
        float fWidth = (float)(labObj.dWidth / NewtonCommon.dScale);

        Vector3 vctLeftBack = new Vector3(this.xLeft, this.yLeft, -0.5f * fWidth);
        Vector3 vctLeftFront = new Vector3(this.xLeft, this.yLeft, 0.5f * fWidth);
        Vector3 vctRightBack = new Vector3(this.xRight, this.yRight, -0.5f * fWidth);
        Vector3 vctRightFront = new Vector3(this.xRight, this.yRight, 0.5f * fWidth);
        Vector3 vctTopBack = new Vector3(this.xTop, this.yTop, -0.5f * fWidth);
        Vector3 vctTopFront = new Vector3(this.xTop, this.yTop, 0.5f * fWidth);

        //-------------------棱边
        lineRenderEdgeXY1.SetPosition(0, vctLeftBack);
        // XY1 and XY_1 are the base edge on the back and front faces, XY2 and XY_2 the left side,
        // XY3 and XY_3 the right side. YZ1 to YZ3 join each back vertex to its front copy.
        lineRenderEdgeXY1.SetPosition(1, vctRightBack);
        lineRenderEdgeXY_1.SetPosition(0, vctLeftFront);
        lineRenderEdgeXY_1.SetPosition(1, vctRightFront);

        lineRenderEdgeXY2.SetPosition(0, vctLeftBack);
        lineRenderEdgeXY2.SetPosition(1, vctTopBack);
        lineRenderEdgeXY_2.SetPosition(0, vctLeftFront);
        lineRenderEdgeXY_2.SetPosition(1, vctTopFront);

        lineRenderEdgeXY3.SetPosition(0, vctRightBack);
        lineRenderEdgeXY3.SetPosition(1, vctTopBack);
        lineRenderEdgeXY_3.SetPosition(0, vctRightFront);
        lineRenderEdgeXY_3.SetPosition(1, vctTopFront);

        lineRenderEdgeYZ1.SetPosition(0, vctLeftBack);
        lineRenderEdgeYZ1.SetPosition(1, vctLeftFront);
        lineRenderEdgeYZ2.SetPosition(0, vctRightBack);
        lineRenderEdgeYZ2.SetPosition(1, vctRightFront);
        lineRenderEdgeYZ3.SetPosition(0, vctTopBack);
        lineRenderEdgeYZ3.SetPosition(1, vctTopFront);

        //------------------
        Vector3[] vertices1 = meshFilterTestBottom.mesh.vertices;
        // Each face mesh needs at least four vertices; its triangle indices are kept and only
        // positions are replaced. Reading meshFilter.mesh gives this filter its own mesh instance,
        // so these edits stay on this object.
        vertices1[0] = vctLeftBack;
        vertices1[1] = vctRightFront;
        vertices1[2] = vctRightBack;
        vertices1[3] = vctLeftFront;
        meshFilterTestBottom.mesh.vertices = vertices1;
        // Bounds and normals are recomputed after the vertices move, so culling and lighting match
        // the new shape.
        meshFilterTestBottom.mesh.RecalculateBounds();
        meshFilterTestBottom.mesh.RecalculateNormals();
        // DestroyImmediate removes the old collider at once and a new non-convex one is added, so
        // the only collider on the face is built from the edited mesh; ReFreshArrow's raycasts hit
        // these colliders.
        if (gmeTestBottom.GetComponent<MeshCollider>() != null)
        {
            GameObject.DestroyImmediate(gmeTestBottom.GetComponent<MeshCollider>());
        }
        gmeTestBottom.AddComponent<MeshCollider>().convex = false;

        //-----------------
        Vector3[] vertices2 = meshFilterTestLeft.mesh.vertices;
        vertices2[0] = vctLeftBack;
        vertices2[1] = vctTopFront;
        vertices2[2] = vctLeftFront;
        vertices2[3] = vctTopBack;
        meshFilterTestLeft.mesh.vertices = vertices2;
        meshFilterTestLeft.mesh.RecalculateBounds();
        meshFilterTestLeft.mesh.RecalculateNormals();
        if (gmeTestLeft.GetComponent<MeshCollider>() != null)
        {
            GameObject.DestroyImmediate(gmeTestLeft.GetComponent<MeshCollider>());
        }
        gmeTestLeft.AddComponent<MeshCollider>().convex = false;

        //----------------
        Vector3[] vertices3 = meshFilterTestRight.mesh.vertices;
        vertices3[0] = vctRightFront;
        vertices3[1] = vctTopBack;
        vertices3[2] = vctRightBack;
        vertices3[3] = vctTopFront;
        meshFilterTestRight.mesh.vertices = vertices3;
        meshFilterTestRight.mesh.RecalculateBounds();
        meshFilterTestRight.mesh.RecalculateNormals();
        if (gmeTestRight.GetComponent<MeshCollider>() != null)
        {
            GameObject.DestroyImmediate(gmeTestRight.GetComponent<MeshCollider>());
        }
        gmeTestRight.AddComponent<MeshCollider>().convex = false;

        //--------
        Vector3[] vertices4 = meshFilterTestFront.mesh.vertices;
        // The front and back faces are triangles; the fourth slot repeats the right vertex, so the
        // mesh's four slots hold only the triangle's three corners.
        vertices4[0] = vctLeftFront;
        vertices4[1] = vctTopFront;
        vertices4[2] = vctRightFront;
        vertices4[3] = vctRightFront;
        meshFilterTestFront.mesh.vertices = vertices4;
        meshFilterTestFront.mesh.RecalculateBounds();
        meshFilterTestFront.mesh.RecalculateNormals();
        if (gmeTestFront.GetComponent<MeshCollider>() != null)
        {
            GameObject.DestroyImmediate(gmeTestFront.GetComponent<MeshCollider>());
        }
        gmeTestFront.AddComponent<MeshCollider>().convex = false;

        //--------
        Vector3[] vertices5 = meshFilterTestBack.mesh.vertices;
        vertices5[0] = vctLeftBack;
        vertices5[1] = vctTopBack;
        vertices5[2] = vctRightBack;
        vertices5[3] = vctRightBack;
        meshFilterTestBack.mesh.vertices = vertices5;
        meshFilterTestBack.mesh.RecalculateBounds();
        meshFilterTestBack.mesh.RecalculateNormals();
        if (gmeTestBack.GetComponent<MeshCollider>() != null)
        {
            GameObject.DestroyImmediate(gmeTestBack.GetComponent<MeshCollider>());
        }
        gmeTestBack.AddComponent<MeshCollider>().convex = false;

        //--------
        Vector3[] vertices6 = meshFilterTriangleHighLight.mesh.vertices;

        // The highlight mesh needs at least 18 vertices, and each corner is written to three
        // slots. The 0.501 factor places its end caps just outside the prism faces, which sit at
        // 0.5.
        vertices6[1] = new Vector3(this.xTop, this.yTop, 0.501f * fWidth);
        vertices6[12] = vertices6[1];
        vertices6[15] = vertices6[1];
        vertices6[3] = new Vector3(this.xTop, this.yTop, -0.501f * fWidth);
        vertices6[10] = vertices6[3];
        vertices6[17] = vertices6[3];

        vertices6[2] = new Vector3(this.xLeft, this.yLeft, 0.501f * fWidth);
        vertices6[8] = vertices6[2];
        vertices6[11] = vertices6[2];
        vertices6[5] = new Vector3(this.xLeft, this.yLeft, -0.501f * fWidth);
        vertices6[6] = vertices6[5];
        vertices6[13] = vertices6[5];

        vertices6[0] = new Vector3(this.xRight, this.yRight, 0.501f * fWidth);
        vertices6[7] = vertices6[0];
        vertices6[16] = vertices6[0];
        vertices6[4] = new Vector3(this.xRight, this.yRight, -0.501f * fWidth);
        vertices6[9] = vertices6[4];
        vertices6[14] = vertices6[4];

        meshFilterTriangleHighLight.mesh.vertices = vertices6;
        meshFilterTriangleHighLight.mesh.RecalculateBounds();
        meshFilterTriangleHighLight.mesh.RecalculateNormals();
        if (gmeTriangleHighLight.GetComponent<MeshCollider>() != null)
        {
            GameObject.DestroyImmediate(gmeTriangleHighLight.GetComponent<MeshCollider>());
        }
        // The highlight gets a convex collider marked as a trigger, unlike the non-convex face
        // colliders.
        gmeTriangleHighLight.AddComponent<MeshCollider>().convex = true;
        gmeTriangleHighLight.GetComponent<MeshCollider>().isTrigger = true;
    }
	


	//{刷新箭头
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ReFreshArrow()//为避免在update中调用过于频繁,这个函数进入update只在特定条件被调用
	{ 
		// Recolours all edges on every call, then rebuilds the arrow set only when one of the
		// snapshotted inputs has changed. A rebuild casts rays from the prism centre both ways
		// along the world-space force to find where the force line leaves the prism and draws one
		// arrow between the two hits. Further rows are then stepped out from that arrow until a
		// probe falls outside the triangle.
		lineRenderEdgeXY1.material.color = labObj.colorDates[0];
		lineRenderEdgeXY2.material.color = labObj.colorDates[0];
		lineRenderEdgeXY3.material.color = labObj.colorDates[0];

		lineRenderEdgeXY_1.material.color = labObj.colorDates[0];
		lineRenderEdgeXY_2.material.color = labObj.colorDates[0];
		lineRenderEdgeXY_3.material.color = labObj.colorDates[0];

		lineRenderEdgeYZ1.material.color = labObj.colorDates[0];
		lineRenderEdgeYZ2.material.color = labObj.colorDates[0];
		lineRenderEdgeYZ3.material.color = labObj.colorDates[0];

		//各项均未变化时不必重建箭头
		if (colOld == labObj.colorDates[0]
			&& _VecOldScale == gmeBody.transform.localScale
			&& VecdNewtonVector == labObj.dNewtonVector[0]
			&& fOldFloatDates0 == labObj.floatDates[0]
			&& bOldboolDates0 == labObj.boolDates[0]
			&& bOldboolDates1 == labObj.boolDates[1]
			&& bOldboolDates2 == labObj.boolDates[2]
			&& _fOldLength == labObj.dLength
			&& _fOldWidth == labObj.dWidth
			&& _fOldDegLeft == labObj.dLeftDeg
			&& _fOldDegRight == labObj.dRightDeg
			&& bOldIsVisible == labObj.isVisible)
		{
			return;
		}

		// The faces must be in DefaultRayXZ for the raycasts below, which mask only that layer.
		SetLayerToTestPaper();

		// Other Newton objects of types 801 to 803 and 901 to 903 receive a Refresh message. This
		// includes other instances of this class, which re-place their transforms and rebuild
		// their geometry and colliders.
		foreach (LabObjectNewton labObjTemp in NewtonCommon.labObjNewtons)
		{
			if (labObjTemp == labObj)
				continue;
			if (labObjTemp.iNewtonType >= 801 && labObjTemp.iNewtonType <= 803 || labObjTemp.iNewtonType >= 901 && labObjTemp.iNewtonType <= 903)
			{
				labObjTemp.gmeObj.SendMessage("Refresh");
			}
		}

		// The snapshots are updated before the early returns below, so a disabled or hidden state
		// still counts as handled and does not trigger another rebuild on the next call.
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

		// The local origin is the centroid, so vctCenter0 is the triangle's centre in world space;
		// TransformVector turns the local force into world space, including this transform's
		// scale.
		Vector3 vctCenter0 = transform.TransformPoint(0,0,0);
		Vector3 vctForce = transform.TransformVector(labObj.dNewtonVector[0]);
		// vctNoHit marks a ray that found nothing; if either direction misses, no arrows are
		// drawn.
		Vector3 vctNoHit = new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f);
		Vector3 pos10 = vctNoHit;
		Vector3 pos11 = vctNoHit;
		Vector3 vctMiddle = Vector3.zero;

        int iLayer = 1 << LayerMask.NameToLayer("DefaultRayXZ") ;
        RaycastHit hitLayerDefault;

		// pos11 is the hit along the force and pos10 the hit against it; each arrow is spawned at
		// pos10 and aimed at pos11.
		if(Physics.Raycast(vctCenter0, vctForce, out hitLayerDefault, 10000f, iLayer))
		{
			pos11 = hitLayerDefault.point;
		}
		if(Physics.Raycast(vctCenter0, -vctForce, out hitLayerDefault, 10000f, iLayer))
		{
			pos10 = hitLayerDefault.point;
		}

		// Every previous arrow is destroyed before the checks below, so hiding the object,
		// switching arrows off, a zero force or a missed ray leaves the prism with no arrows.
		foreach(GameObject gmeTemp in gmeArrows)
		{
			DestroyImmediate(gmeTemp);
		}
		gmeArrows.Clear();

		if(labObj.boolDates[0] == false)
			return;
		if(labObj.isVisible == false)
			return;
		if(pos10 == vctNoHit)
			return;
		if(pos11 == vctNoHit)
			return;
		if(labObj.dNewtonVector[0].magnitude == 0)
			return;

		//---------中间的箭头
		GameObject gmelineRenderEdgeTemp = GameObject.Instantiate(Resources.Load("Prefabs/General/arrowZ"), pos10, Quaternion.identity) as GameObject;
		gmelineRenderEdgeTemp.transform.SetParent(this.gameObject.transform);
		gmelineRenderEdgeTemp.transform.LookAt(pos11);
		float x = Vector3.Distance(pos10,pos11);
		gmelineRenderEdgeTemp.GetComponent<_NewtonVector_S>().SetLength(x);
		gmelineRenderEdgeTemp.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
		gmeArrows.Add(gmelineRenderEdgeTemp);

		// vctMiddle keeps the first arrow's midpoint so the backward sweep can restart from it.
		vctMiddle = (pos10 + pos11)/2;
		Vector3 vctCenter = vctMiddle;

		//选择铺开箭头的方向
		int iVertical = 1;
		float fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0,1,0));
		if(fAngle < 45 || fAngle > 135)
			iVertical = 2;

		// Likewise, the second direction uses the cross product with X instead of Z when the force
		// lies within 45 degrees of Z. The default (0,0,10) is parallel to Z, so iHorizontal is 2
		// and rows spread along (0,1,0).
		int iHorizontal = 1;
		fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0,0,1));
		if(fAngle < 45 || fAngle > 135)
			iHorizontal = 2;

		// floatDates[0] is the spacing between arrow rows, in world units. With a zero step the
		// probe never leaves the triangle, so then only the middle row is drawn. The panel shows
		// its inverse, so the default 1.2 appears as about 0.83 per metre.
		float fStepV = labObj.floatDates[0];
		float fOffsetV = 0;

		// Sweeps rows along the first spread direction: forward with +spacing until a probe leaves
		// the triangle, then back from vctMiddle with -spacing until a probe leaves again, which
		// ends the method. The first pass has fOffsetV at 0 and, when its probe is inside, only
		// lays the second-direction row through the middle arrow.
		while(true)
		{
			Vector3 vctProbe;
			if(iVertical == 1)
				vctProbe = vctCenter + fStepV * Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, new Vector3(0,1,0), 90);
			else
				vctProbe = vctCenter + fStepV * Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, new Vector3(1,0,0), 90);

			// The probe test also covers the width, so a probe past either end face ends the
			// current sweep direction.
			if(IsInTriangle_Vector3(vctProbe))
			{
				if(fOffsetV != 0 && labObj.boolDates[1])
				{
					// If a ray from the probe misses, pos10 or pos11 keeps its previous hit point;
					// the new midpoint becomes the centre for the next step.
					if(Physics.Raycast(vctProbe, vctForce, out hitLayerDefault, 10000f, iLayer))
					{
						pos11 = hitLayerDefault.point;
					}
					if(Physics.Raycast(vctProbe, -vctForce, out hitLayerDefault, 10000f, iLayer))
					{
						pos10 = hitLayerDefault.point;
					}

					gmelineRenderEdgeTemp = GameObject.Instantiate(Resources.Load("Prefabs/General/arrowZ"), pos10, Quaternion.identity) as GameObject;
					gmelineRenderEdgeTemp.transform.SetParent(this.gameObject.transform);
					gmelineRenderEdgeTemp.transform.LookAt(pos11);
					float x1 = Vector3.Distance(pos10,pos11);
					gmelineRenderEdgeTemp.GetComponent<_NewtonVector_S>().SetLength(x1);
					gmelineRenderEdgeTemp.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
					gmeArrows.Add(gmelineRenderEdgeTemp);

					vctCenter = (pos10 + pos11)/2;
				}

				//---------------------------以下代码实现另一方向的箭头
				if(labObj.boolDates[2] && labObj.floatDates[0] != 0)
				{
					float fStepH = labObj.floatDates[0];
					Vector3 vctCenterH = vctCenter;

					while(true)
					{
						Vector3 vctProbeH;
						if(iHorizontal == 1)
							vctProbeH = vctCenterH + fStepH * Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(0,0,1));
						else
							vctProbeH = vctCenterH + fStepH * Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(1,0,0));

						if(IsInTriangle_Vector3(vctProbeH))
						{
							if(Physics.Raycast(vctProbeH, vctForce, out hitLayerDefault, 10000f, iLayer))
							{
								pos11 = hitLayerDefault.point;
							}
							if(Physics.Raycast(vctProbeH, -vctForce, out hitLayerDefault, 10000f, iLayer))
							{
								pos10 = hitLayerDefault.point;
							}

							GameObject gmelineRenderEdgeTemp1 = GameObject.Instantiate(Resources.Load("Prefabs/General/arrowZ"), pos10, Quaternion.identity) as GameObject;
							gmelineRenderEdgeTemp1.transform.SetParent(this.gameObject.transform);
							gmelineRenderEdgeTemp1.transform.LookAt(pos11);
							float x2 = Vector3.Distance(pos10,pos11);
							gmelineRenderEdgeTemp1.GetComponent<_NewtonVector_S>().SetLength(x2);
							gmelineRenderEdgeTemp1.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
							gmeArrows.Add(gmelineRenderEdgeTemp1);

							vctCenterH = (pos10 + pos11)/2;
						}
						else if(fStepH > 0)
						{
							fStepH = -labObj.floatDates[0];
							vctCenterH = vctCenter;
						}
						else if(fStepH < 0)
						{
							break;
						}
					}
				}
			}
			else if(fStepV > 0)
			{
				// The forward sweep is finished: flip to the negative step and restart from the
				// middle arrow. fOffsetV is reset but becomes nonzero before the next probe, so
				// the first backward probe already draws an arrow.
				fStepV = -labObj.floatDates[0];
				vctCenter = vctMiddle;
				fOffsetV = 0;
			}
			else if(fStepV < 0)
			{
				// Leaving the triangle on the backward sweep ends the whole rebuild.
				return;
			}

			// With vertical rows off, the method returns after the first pass, leaving the middle
			// arrow plus its second-direction row, which is drawn only if that first probe was
			// inside the triangle.
			if(labObj.boolDates[1] == false || fStepV == 0)
				return;

			// fOffsetV only tells the first pass from later ones; its magnitude is not used.
			fOffsetV += fStepV;
		}
	}


	//{FunRefreshBL ---------------
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void RefreshBL()
	{
		//从物体持有BL字典中找到对应的BL进行变化
		
		int i = 0;
		// This copies current values into this object's program variables every frame. A variable
		// belongs to this object when its name starts with showName followed by
		// Lab3D.strBL_UNDERLINE, and the rest of the name is its suffix. The suffix keeps the
		// separator, so "_X_Rotate" is looked up whole.
		int j = 0;
		// For each program variable owned by this object, sets strValue from the current live
		// value and stamps dLabTime with NewtonCommon.dNewtonTimeNow, including suffixes not in
		// the table; other objects' variables are skipped.
		int BLDicValue;//临时传递字典值的缓冲
		string strTemp;//临时传递字典键的缓冲

		for (i = 0; i < LabProgram.BLs.Count; i++)
		{

			// Names without the separator are skipped cheaply before the prefix test.
			if(LabProgram.BLs[i].name.Contains (Lab3D.strBL_UNDERLINE) == false)
				continue;
			
			// The comparison is ordinal, so the prefix match is exact and independent of culture.
			if (!LabProgram.BLs[i].name.StartsWith (this.labObj.showName + Lab3D.strBL_UNDERLINE, System.StringComparison.Ordinal))//判断名字是否属于该Obj
			{
				continue;
			}

			j = this.labObj.showName.Length;
			strTemp = LabProgram.BLs[i].name.Substring (j, LabProgram.BLs[i].name.Length - j);//取出类型标识

			LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;

			//优化BL检索的速度
			if(cp == null)
			{
				System.Collections.Generic.Dictionary<string, int> dicTemp = new System.Collections.Generic.Dictionary<string, int>(15);
				dicTemp.Add ("_外力X", 0);
				dicTemp.Add ("_外力Y", 1);
				dicTemp.Add ("_外力Z", 2);

				dicTemp.Add ("_X", 3);
				dicTemp.Add ("_Y", 4);
				dicTemp.Add ("_Z", 5);

				dicTemp.Add ("_X_Rotate", 6);
				dicTemp.Add ("_Y_Rotate", 7);
				dicTemp.Add ("_Z_Rotate", 8);

				dicTemp.Add ("_长度", 9);
				dicTemp.Add ("_宽度", 10);
				dicTemp.Add ("_角度二", 11);
				dicTemp.Add ("_角度一", 12);
				dicTemp.Add ("_可运转", 13);
				dicTemp.Add ("_可见性", 14);

				cp = dicTemp;
			}

			if(!cp.TryGetValue(strTemp, out BLDicValue)) // 判断strTemp是否被包含
			{
				continue;
			}

			// Each case writes one value as text, and continue moves on to the next variable.
			switch(BLDicValue)
			{
				case 0: LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].x.ToString();
					continue;
					
				case 1: LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].y.ToString();
					continue;
					
				case 2: LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].z.ToString();
					continue;
					
				case 3: LabProgram.BLs[i].strValue = labObj.x.ToString();
					continue;
					
				case 4: LabProgram.BLs[i].strValue = labObj.y.ToString();
					continue;
					
				case 5: LabProgram.BLs[i].strValue = labObj.z.ToString();
					continue;
					
				case 6: LabProgram.BLs[i].strValue = labObj.rx.ToString();
					continue;
					
				case 7: LabProgram.BLs[i].strValue = labObj.ry.ToString();
					continue;
					
				case 8: LabProgram.BLs[i].strValue = labObj.rz.ToString();
					continue;

				case 9: LabProgram.BLs[i].strValue = labObj.dLength.ToString();
					continue;

				case 10: LabProgram.BLs[i].strValue = labObj.dWidth.ToString();
					continue;

				case 11: LabProgram.BLs[i].strValue = labObj.dLeftDeg.ToString();
					continue;

				case 12: LabProgram.BLs[i].strValue = labObj.dRightDeg.ToString();
					continue;

				// Flags become 1 or 0, as in Start.
				case 13: if(labObj.isEnable == true)
						{
							LabProgram.BLs[i].strValue = "1";
						}
						else
						{
							LabProgram.BLs[i].strValue = "0";
						}
					continue;
				case 14: if(labObj.isVisible == true)
						{
							LabProgram.BLs[i].strValue = "1";
						}
						else
						{
							LabProgram.BLs[i].strValue = "0";
						}
					continue;
				default:
					continue;
			}
		}

		return;
	}
	//}--------------------------------
	

	//---------------------------
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)//该函数导入值到Obj上
	{
		//从物体持有BL字典中找到对应的BL进行变化
		if(strSubBL == null)
			return;
		
		// Takes a suffix without its leading Lab3D.strBL_UNDERLINE and applies the pending text in
		// LabProgram.strValue_tmp to the matching property. The parameter only picks the property;
		// the value is parsed with float.Parse, which throws on text that is not a number and
		// follows the current culture. Unknown suffixes and null do nothing.
		strSubBL = Lab3D.strBL_UNDERLINE + strSubBL;


		//===============优化==========================
		
		if(cq == null)
		{
			// cq is this method's own static table, built once and shared; its numbering is
			// separate from cp, so _X is 5 here but 3 in cp.
			System.Collections.Generic.Dictionary<string, int> dicTemp = new System.Collections.Generic.Dictionary<string, int>(15);
			dicTemp.Add ("_可运转", 0);
			dicTemp.Add ("_可见性", 1);

			dicTemp.Add ("_外力X", 2);
			dicTemp.Add ("_外力Y", 3);
			dicTemp.Add ("_外力Z", 4);

			dicTemp.Add ("_X", 5);
			dicTemp.Add ("_Y", 6);
			dicTemp.Add ("_Z", 7);

			dicTemp.Add ("_X_Rotate", 8);
			dicTemp.Add ("_Y_Rotate", 9);
			dicTemp.Add ("_Z_Rotate", 10);

			dicTemp.Add ("_长度", 11);
			dicTemp.Add ("_宽度", 12);
			dicTemp.Add ("_角度二", 13);
			dicTemp.Add ("_角度一", 14);

			cq = dicTemp;
		}

		int BLDicValue;
		if(cq.TryGetValue(strSubBL, out BLDicValue) == true)
		{
			switch(BLDicValue)
			{
				case 0:
                    // 0.5 is the threshold: 0.5 and above enables, so 1 enables while 0 or 0.4
                    // disables.
                    if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    {
                        labObj.isEnable = true;
                    }
                    else
                    {
                        labObj.isEnable = false;
                    }
					break;
				case 1:
                    if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    {
                        labObj.isVisible = true;
                    }
                    else
                    {
                        labObj.isVisible = false;
                    }
					break;

				case 2:
                    // Only one component is replaced and the other two are kept. While stopped,
                    // the start vector is updated too, so the per-frame reset in
                    // PreparObjDatasForRun keeps the new value; the arrows are rebuilt at once.
                    labObj.dNewtonVector[0] = new Vector3(float.Parse(LabProgram.strValue_tmp),labObj.dNewtonVector[0].y,labObj.dNewtonVector[0].z);
					if(Lab3D.iPlayStation==0)
						labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
					ReFreshArrow();
					break;
				case 3:
                    labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x,float.Parse(LabProgram.strValue_tmp),labObj.dNewtonVector[0].z);
					if(Lab3D.iPlayStation==0)
						labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
					ReFreshArrow();
					break;
				case 4:
                    labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x,labObj.dNewtonVector[0].y,float.Parse(LabProgram.strValue_tmp));
					if(Lab3D.iPlayStation==0)
						labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
					ReFreshArrow();
					break;

				case 5:
					// While stopped, the start value is updated and PreparObjDatasForRun moves the
					// transform; while running or paused, Refresh moves it from the live value and
					// x0 is left unchanged.
					this.labObj.x = float.Parse(LabProgram.strValue_tmp);
					if(Lab3D.iPlayStation == 0)
					{
						labObj.x0 = labObj.x;
						PreparObjDatasForRun();
					}
					else
					{
						Refresh();
					}
					break;
				case 6:
					this.labObj.y = float.Parse(LabProgram.strValue_tmp);
					if(Lab3D.iPlayStation == 0)
					{
						labObj.y0 = labObj.y;
						PreparObjDatasForRun();
					}
					else
					{
						Refresh();
					}
					break;
				case 7:
					this.labObj.z = float.Parse(LabProgram.strValue_tmp);
					if(Lab3D.iPlayStation == 0)
					{
						labObj.z0 = labObj.z;
						PreparObjDatasForRun();
					}
					else
					{
						Refresh();
					}
					break;
				case 8:
					this.labObj.rx = float.Parse(LabProgram.strValue_tmp);
					if(Lab3D.iPlayStation == 0)
					{
						labObj.rx0 = labObj.rx;
						PreparObjDatasForRun();
					}
					else
					{
						Refresh();
					}
					break;
				case 9:
					this.labObj.ry = float.Parse(LabProgram.strValue_tmp);
					if(Lab3D.iPlayStation == 0)
					{
						labObj.ry0 = labObj.ry;
						PreparObjDatasForRun();
					}
					else
					{
						Refresh();
					}
					break;
				case 10:
					this.labObj.rz = float.Parse (LabProgram.strValue_tmp);
					if(Lab3D.iPlayStation == 0)
					{
						labObj.rz0 = labObj.rz;
						PreparObjDatasForRun();
					}
					else
					{
						Refresh();
					}
					break;

				case 11:
					labObj.dLength = float.Parse(LabProgram.strValue_tmp);
					// A negative length is clamped to 0; whether running or stopped, the geometry
					// and arrows are rebuilt at once.
					if(labObj.dLength < 0)
						labObj.dLength = 0;
					if(Lab3D.iPlayStation==0)
					{
						labObj.dLength0 = labObj.dLength;
						PreparObjDatasForRun();
					}
					Refresh();
					ReFreshArrow();
					break;
				case 12:
					this.labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
					if(labObj.dWidth < 0)
						labObj.dWidth = 0;
					if(Lab3D.iPlayStation==0)
					{
						labObj.dWidth0 = labObj.dWidth;
						PreparObjDatasForRun();
					}
					Refresh();
					ReFreshArrow();
					break;
				case 13:
					double dLeftDegOld = labObj.dLeftDeg;
					labObj.dLeftDeg = float.Parse(LabProgram.strValue_tmp);
					// An angle outside the open range 0..180 keeps the previous angle.
					if(labObj.dLeftDeg <= 0 || labObj.dLeftDeg >= 180)
						labObj.dLeftDeg = dLeftDegOld;
					if(Lab3D.iPlayStation==0)
					{
						labObj.dLeftDeg0 = labObj.dLeftDeg;
						PreparObjDatasForRun();
					}
					Refresh();
					ReFreshArrow();
					break;
				case 14:
					double dRightDegOld = labObj.dRightDeg;
                    labObj.dRightDeg = float.Parse(LabProgram.strValue_tmp);
					// The right angle uses the same open-range check as the left one, so 180 or -5
					// leaves dRightDeg as it was.
					if(labObj.dRightDeg <= 0 || labObj.dRightDeg >= 180)
						labObj.dRightDeg = dRightDegOld;
					if(Lab3D.iPlayStation==0)
					{
						labObj.dRightDeg0 = labObj.dRightDeg;
						PreparObjDatasForRun();
					}
					Refresh();
					ReFreshArrow();
					break;
					
				default:
					break;

			}
			return;
		}

		return;
		
	}
	
    /// <summary>
    /// Resets every live value, the force vector included, to its stored start value and moves the
    /// transform there. Update calls it every frame while stopped, and WriteBLToObj calls it after
    /// updating a start value. dHeight is reset as well, though Refresh recomputes it from the
    /// angles.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PreparObjDatasForRun ()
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
        labObj.dLeftDeg = labObj.dLeftDeg0;
		labObj.dRightDeg = labObj.dRightDeg0;
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];

		//-----------
		base.transform.position = new Vector3((float)(labObj.x/NewtonCommon.dScale),(float)(labObj.y/NewtonCommon.dScale),(float)(labObj.z/NewtonCommon.dScale));
		base.transform.eulerAngles = new Vector3((float)labObj.rx,(float)labObj.ry,(float)labObj.rz);
    }
	
    /// <summary>
    /// Copies the transform into the start values, converting world units to lab units by
    /// multiplying by dScale (a world x of 2 with dScale 1 gives x0 = 2); rotation is copied from
    /// Unity's eulerAngles, which read back in the 0 to 360 range.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_Stop ()
	{
		//以下dPosition一定是要进行比例转换
		labObj.x0 = transform.position.x*NewtonCommon.dScale;
        labObj.y0 = transform.position.y * NewtonCommon.dScale;
        labObj.z0 = transform.position.z * NewtonCommon.dScale;

		labObj.rx0 = 	gameObject.transform.eulerAngles.x;
		labObj.ry0 = 	gameObject.transform.eulerAngles.y;
		labObj.rz0 = 	gameObject.transform.eulerAngles.z;
	}

    /// <summary>
    /// Same conversion as DealObjDatasInUpdate_Stop, but into the live values used while running or
    /// paused, leaving the start values intact.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void  DealObjDatasInUpdate_RuningAndPause ()
	{
		//以下dPosition一定是要进行比例转换
		labObj.x = transform.position.x*NewtonCommon.dScale;
        labObj.y = transform.position.y * NewtonCommon.dScale;
        labObj.z = transform.position.z * NewtonCommon.dScale;

		labObj.rx = gameObject.transform.eulerAngles.x;
		labObj.ry = gameObject.transform.eulerAngles.y;
		labObj.rz = gameObject.transform.eulerAngles.z;
	}
    /// <summary>
    /// Fills Lab3D.propertySets with this object's panel rows in a fixed order. Headers and spaces
    /// at positions 0, 5, 6, 12, 13, 17 and 21 carry no value, and ApplyPropertyPanel reads the
    /// rest by the same positions, so adding or moving a row means changing both methods. The rows
    /// show start values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 381);
        Lab3D.PropertyContentHeight = 325f;

        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        //------------------------------------------属性Start
        PropertySet pS = new PropertySet();
        pS.strName = "";
        pS.strCenter = "—基本属性—";
        pS.strType = "Interrupter";
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "名称";
        pS.strEnd = "";
        pS.strType = "Name";
        pS.strPlaceholder = "";
        pS.strProperty = labObj.showName;
        pS.isStrCannotEmpty = true;
        pS.isNameOrder = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "外力X";
        pS.strEnd = Lab3D.strBL_NEWTON;
        pS.strType = "Label";
        pS.strPlaceholder = "";
        // The force rows show the start vector, which is the value the stop-mode reset restores.
        pS.dProperty = labObj.dNewtonVector0[0].x;
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        pS.dmin = -float.MaxValue;
        pS.isdminInclude = true;
        pS.dmax = float.MaxValue;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "外力Y";
        pS.strEnd = Lab3D.strBL_NEWTON;
        pS.strType = "Label";
        pS.strPlaceholder = "";
        pS.dProperty = labObj.dNewtonVector0[0].y;
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        pS.dmin = -float.MaxValue;
        pS.isdminInclude = true;
        pS.dmax = float.MaxValue;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "外力Z";
        pS.strEnd = Lab3D.strBL_NEWTON;
        pS.strType = "Label";
        pS.strPlaceholder = "";
        pS.dProperty = labObj.dNewtonVector0[0].z;
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        pS.dmin = -float.MaxValue;
        pS.isdminInclude = true;
        pS.dmax = float.MaxValue;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strType = "Space";
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "";
        pS.strCenter = "—磁感线—";
        pS.strType = "Interrupter";
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "颜色";
        pS.strEnd = "";
        pS.strType = "Color";
        pS.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "显示箭头";
        pS.strEnd = "";
        pS.strType = "Toggle";
        pS.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "箭头密度";
        pS.strEnd = "条/米";
        pS.strType = "Slider";
        // The slider shows rows per metre, the inverse of the stored spacing; its 0.1 to 2 range
        // corresponds to spacings of 10 down to 0.5.
        pS.fProperty = 1 / labObj.floatDates[0];
        pS.dmin = 0.1;
        pS.dmax = 2;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "纵向箭头";
        pS.strEnd = "";
        pS.strType = "Toggle";
        pS.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "横向箭头";
        pS.strEnd = "";
        pS.strType = "Toggle";
        pS.bProperty = labObj.boolDates[2];
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strType = "Space";
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "";
        pS.strCenter = "—位置—";
        pS.strType = "Interrupter";
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "X";
        pS.strEnd = "米";
        pS.strType = "Label";
        pS.strPlaceholder = "";
        // Passing the value through ToString with Lab3D.strNumberRule rounds it to the panel's
        // display format before it is shown.
        pS.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        pS.dmin = -float.MaxValue;
        pS.isdminInclude = true;
        pS.dmax = float.MaxValue;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);//位置

        pS = new PropertySet();
        pS.strName = "Y";
        pS.strEnd = "米";
        pS.strType = "Label";
        pS.strPlaceholder = "";
        pS.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        pS.dmin = -float.MaxValue;
        pS.isdminInclude = true;
        pS.dmax = float.MaxValue;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "Z";
        pS.strEnd = "米";
        pS.strType = "Label";
        pS.strPlaceholder = "";
        pS.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        pS.dmin = -float.MaxValue;
        pS.isdminInclude = true;
        pS.dmax = float.MaxValue;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "";
        pS.strCenter = "—旋转—";
        pS.strType = "Interrupter";
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "X旋转";
        pS.strEnd = Lab3D.strBL_DEGREE;
        pS.strType = "Label";
        pS.strPlaceholder = "";
        pS.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        // The rotation rows accept -360 to 360 inclusive.
        pS.dmin = -360;
        pS.isdminInclude = true;
        pS.dmax = 360;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "Y旋转";
        pS.strEnd = Lab3D.strBL_DEGREE;
        pS.strType = "Label";
        pS.strPlaceholder = "";
        pS.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        pS.dmin = -360;
        pS.isdminInclude = true;
        pS.dmax = 360;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "Z旋转";
        pS.strEnd = Lab3D.strBL_DEGREE;
        pS.strType = "Label";
        pS.strPlaceholder = "";
        pS.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        pS.dmin = -360;
        pS.isdminInclude = true;
        pS.dmax = 360;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "";
        pS.strCenter = "—形状—";
        pS.strType = "Interrupter";
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "长度";
        pS.strEnd = "米";
        pS.strType = "Label";
        pS.strPlaceholder = "";
        pS.dProperty = double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        pS.dmin = 0;
        pS.isdminInclude = true;
        pS.dmax = float.MaxValue;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "宽度";
        pS.strEnd = "米";
        pS.strType = "Label";
        pS.strPlaceholder = "";
        pS.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        pS.dmin = 0;
        pS.isdminInclude = true;
        pS.dmax = float.MaxValue;
        pS.isdmaxInclude = true;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "角度二";
        pS.strEnd = Lab3D.strBL_DEGREE;
        pS.strType = "Label";
        pS.strPlaceholder = "";
        pS.dProperty = double.Parse(labObj.dLeftDeg0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        // The angles use an open 0 to 180 range, matching the check in WriteBLToObj.
        pS.dmin = 0;
        pS.isdminInclude = false;
        pS.dmax = 180;
        pS.isdmaxInclude = false;
        Lab3D.propertySets.Add(pS);

        pS = new PropertySet();
        pS.strName = "角度一";
        pS.strEnd = Lab3D.strBL_DEGREE;
        pS.strType = "Label";
        pS.strPlaceholder = "";
        pS.dProperty = double.Parse(labObj.dRightDeg0.ToString(Lab3D.strNumberRule));
        pS.isStrCannotEmpty = true;
        pS.isdMinMax = true;
        pS.dmin = 0;
        pS.isdminInclude = false;
        pS.dmax = 180;
        pS.isdmaxInclude = false;
        Lab3D.propertySets.Add(pS);
    }
    //-------------------------------------------------------

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        //请注意Lab3D.propertySets中的各成员次序
        int iSub = 0;

        // Reads the panel back by position, with iSub skipping header and space rows. The reads
        // land on 1 (name), 2 to 4 (force), 7 to 11 (arrow settings), 14 to 16 (position), 18 to
        // 20 (rotation) and 22 to 25 (shape), matching the order in SetPropertyPanel. Each value
        // is stored as both the start and the live value.
        iSub++;
        labObj.showName = Lab3D.propertySets[iSub++].strProperty;

        double dNewtonX = Lab3D.propertySets[iSub++].dProperty;
        double dNewtonY = Lab3D.propertySets[iSub++].dProperty;
        double dNewtonZ = Lab3D.propertySets[iSub++].dProperty;
        labObj.dNewtonVector0[0] = new Vector3((float)dNewtonX, (float)dNewtonY, (float)dNewtonZ);
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];

        iSub++;
        iSub++;
        labObj.colorDates[0] = Lab3D.propertySets[iSub++].colProperty;
        labObj.boolDates[0] = Lab3D.propertySets[iSub++].bProperty;
        // Row density becomes spacing: 0.5 rows per metre gives floatDates[0] = 2.
        labObj.floatDates[0] = 1 / Lab3D.propertySets[iSub++].fProperty;
        labObj.boolDates[1] = Lab3D.propertySets[iSub++].bProperty;
        labObj.boolDates[2] = Lab3D.propertySets[iSub++].bProperty;

        iSub++;
        iSub++;
        labObj.x0 = Lab3D.propertySets[ iSub++].dProperty;
        labObj.y0 = Lab3D.propertySets[ iSub++].dProperty;
        labObj.z0 = Lab3D.propertySets[iSub++].dProperty;

        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        iSub++;
        labObj.rx0 = Lab3D.propertySets[iSub++].dProperty;
        labObj.ry0 = Lab3D.propertySets[iSub++].dProperty;
        labObj.rz0 = Lab3D.propertySets[iSub++].dProperty;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        iSub++;
        labObj.dLength0 = Lab3D.propertySets[iSub++].dProperty;
        labObj.dWidth0 = Lab3D.propertySets[iSub++].dProperty;
        labObj.dLeftDeg0 = Lab3D.propertySets[ iSub++].dProperty;
        labObj.dRightDeg0 = Lab3D.propertySets[ iSub++].dProperty;

        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dLeftDeg = labObj.dLeftDeg0;
        labObj.dRightDeg = labObj.dRightDeg0;

        // The transform is placed from the new start values, converted to world units.
        gameObject.transform.position = new Vector3((float)(labObj.x0/NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0/NewtonCommon.dScale));
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0);

        //----------------
        VecOldScale = -gmeBody.transform.localScale;//保证自身属性修改正常
        // The arrow snapshot is negated so the ReFreshArrow call below rebuilds even when no arrow
        // setting changed, provided the body scale is not zero; VecOldScale is negated likewise,
        // so the next Update rebuilds again.
        _VecOldScale = -gmeBody.transform.localScale;

        Refresh();
        ReFreshArrow();

        //--------------------
        NewtonCommon.isNeedRefreshDCX = true;
    }
    /// <summary>
    /// Moves the five face objects from DefaultRayXZ back to Default. Only the bottom face's layer
    /// is checked, so the call does nothing unless the faces are in DefaultRayXZ; the highlight
    /// object is not moved.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetLayerToDefault()//将能够导致无法选中自身的情况的层去除
	{
		if (this.gmeTestBottom.layer != LayerMask.NameToLayer("DefaultRayXZ"))
			return;

		this.gmeTestBottom.layer = LayerMask.NameToLayer ("Default");
		this.gmeTestLeft.layer = LayerMask.NameToLayer ("Default");
		this.gmeTestRight.layer = LayerMask.NameToLayer ("Default");
		this.gmeTestFront.layer = LayerMask.NameToLayer ("Default");
		this.gmeTestBack.layer = LayerMask.NameToLayer ("Default");
	}

    /// <summary>
    /// The opposite move, from Default to DefaultRayXZ, which ReFreshArrow makes before each
    /// rebuild so its layer-masked raycasts hit the faces; faces in any other layer are left alone
    /// by both methods.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetLayerToTestPaper()//将能够导致无法选中自身的情况的层改到置底的层
	{
		if (this.gmeTestBottom.layer != LayerMask.NameToLayer("Default"))
			return;

		this.gmeTestBottom.layer = LayerMask.NameToLayer("DefaultRayXZ");
		this.gmeTestLeft.layer = LayerMask.NameToLayer("DefaultRayXZ");
		this.gmeTestRight.layer = LayerMask.NameToLayer("DefaultRayXZ");
		this.gmeTestFront.layer = LayerMask.NameToLayer("DefaultRayXZ");
		this.gmeTestBack.layer = LayerMask.NameToLayer("DefaultRayXZ");
	}
	//-------
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsInTriangle_Vector3(Vector3 worldPosition)//判断世界坐标系下坐标是否在该三角形内
	{
		//首先进行初筛选
		Vector3 pos = this.transform.InverseTransformPoint(worldPosition);
		// The width test comes first: local z is multiplied by dScale into lab units and compared
		// with half of dWidth, so a point beyond either end face fails before the 2D test.
		if(!(Mathf.Abs(pos.z*(float)(NewtonCommon.dScale)) <= (labObj.dWidth*0.5)))
		{
			return false;
		}

		//---------------------------------------
		Vector2 v0 = new Vector2(this.xLeft, this.yLeft);
		// The 2D test uses the centroid-relative vertices cached by the last Refresh, so it
		// reflects the current shape only after Refresh has run; before that all three are zero.
		Vector2 v1 = new Vector2(this.xRight, this.yRight);
        Vector2 v3 = new Vector2(this.xTop, this.yTop);
        Vector2 v2 = new Vector2(pos.x, pos.y);

        //---------------------------------------
        return Math3D.IsInTriangle2D(v2, v0, v1, v3);
	}
	
	//-----------------
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsInArea(float x,float y,float z)//判断世界坐标系下the position是否在该物体范围内
	{
		// Convenience wrapper that takes separate world coordinates.
		Vector3 v3 = new Vector3(x,y,z);
		return  IsInTriangle_Vector3(v3);
	}

	//--------------
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDestroy()
	{
        // Sets the shared NewtonCommon.isNeedRefreshDCX flag on destruction, as ApplyPropertyPanel
        // does after an edit.
        NewtonCommon.isNeedRefreshDCX = true;
	}
}
