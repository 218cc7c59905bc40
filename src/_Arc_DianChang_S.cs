/*
 * Builds the lab-object record for this component when Unity wakes it. Awake creates a
 * LabObjectNewton bound to this game object, names the game object with a number from the global
 * Lab3D.ObjNameNO counter, and picks a display name that no registered record already uses. It
 * then fills in the record's placement, material, limit and geometry defaults, attaches a
 * two-entry menu and a settings dialog name, and finally appends the record to Lab3D.labObjs,
 * where name checks by objects that wake later will see it. The public GameObject, LineRenderer
 * and MeshFilter fields are exposed to the Inspector, while Awake assigns only labObj among the
 * NonSerialized fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class _Arc_DianChang_S : MonoBehaviour
{
    /// <summary>
    /// Created fresh in each Awake and owned by this component; the same instance is the one
    /// appended to Lab3D.labObjs, so changes made through this field show up through that list.
    /// </summary>
    [NonSerialized]
    public LabObjectNewton labObj;

    [NonSerialized]
    private Vector3 oldGmeBodyScale;

    public GameObject gmeBody;

    /// <summary>
    /// Front and back arc edges, each in an _R and an _r form; the four arc line renderers below
    /// use the same names in the same order.
    /// </summary>
    public GameObject gmeEdgeArc_Front_R;
    public GameObject gmeEdgeArc_Back_R;
    public GameObject gmeEdgeArc_Front_r;
    public GameObject gmeEdgeArc_Back_r;

    /// <summary>
    /// Edge objects named by start or end and by front or back, matching the four XY line renderers
    /// below one for one.
    /// </summary>
    public GameObject gmeEdgeStartXY_Front;
    public GameObject gmeEdgeStartXY_Back;
    public GameObject gmeEdgeEndXY_Front;
    public GameObject gmeEdgeEndXY_Back;

    /// <summary>
    /// Start and end edges in _R and _r forms, matching the four Z line renderers below.
    /// </summary>
    public GameObject gmeEdgeStartZ_R;
    public GameObject gmeEdgeStartZ_r;
    public GameObject gmeEdgeEndZ_R;
    public GameObject gmeEdgeEndZ_r;

    public LineRenderer lineRenderEdgeArc_Front_R;
    public LineRenderer lineRenderEdgeArc_Back_R;
    public LineRenderer lineRenderEdgeArc_Front_r;
    public LineRenderer lineRenderEdgeArc_Back_r;

    public LineRenderer lineRenderEdgeStartXY_Front;
    public LineRenderer lineRenderEdgeStartXY_Back;
    public LineRenderer lineRenderEdgeEndXY_Front;
    public LineRenderer lineRenderEdgeEndXY_Back;

    public LineRenderer lineRenderEdgeStartZ_R;
    public LineRenderer lineRenderEdgeStartZ_r;
    public LineRenderer lineRenderEdgeEndZ_R;
    public LineRenderer lineRenderEdgeEndZ_r;

    public GameObject gmeTest_R;
    public GameObject gmeTest_r;
    public GameObject gmeTest_Front;
    public GameObject gmeTest_Back;
    public GameObject gmeTest_Start;
    public GameObject gmeTest_End;
    public GameObject gmeCube;

    /// <summary>
    /// Six mesh filters, one for each of the names R, r, Front, Back, Start and End; the HL set
    /// below repeats the same six names.
    /// </summary>
    public MeshFilter meshFilterTest_R;
    public MeshFilter meshFilterTest_r;
    public MeshFilter meshFilterTest_Front;
    public MeshFilter meshFilterTest_Back;
    public MeshFilter meshFilterTest_Start;
    public MeshFilter meshFilterTest_End;

    public MeshFilter meshFilter_HL_Test_R;
    public MeshFilter meshFilter_HL_Test_r;
    public MeshFilter meshFilter_HL_Test_Front;
    public MeshFilter meshFilter_HL_Test_Back;
    public MeshFilter meshFilter_HL_Test_Start;
    public MeshFilter meshFilter_HL_Test_End;

    [Header("是否需要刷新箭头?"), Tooltip("是否需要刷新箭头?"), NonSerialized]
    public bool isNeedRefreshArrow = false;
    [Header("箭头对象"), Tooltip("箭头对象")]
    public List<GameObject> gmeArrows = new List<GameObject>();

    [NonSerialized]
    private double oldNewtonScale;

    [NonSerialized]
    private Vector3 VecOldScale;
    [NonSerialized]
    private Vector3 vctOldPosition;
    [NonSerialized]
    private Vector3 vctOldEulerAngles;

    [NonSerialized]
    private double fOldLength;
    [NonSerialized]
    private double fOldR;
    [NonSerialized]
    private double fOldWidth;
    [NonSerialized]
    private double fOldDegLeft;
    [NonSerialized]
    private double fOldDegRight;

    [NonSerialized]
    private Vector3 dOldNewtonVector;

    [NonSerialized]
    private bool bOldVisible = false;

    [NonSerialized]
    private Vector3 _VecOldScale;
    [NonSerialized]
    private Vector3 VecdNewtonVector;
    [NonSerialized]
    private Color colOld;

    [NonSerialized]
    private float fOldFloatDates0 = 1;

    [NonSerialized]
    private bool bOldboolDates0 = false;
    [NonSerialized]
    private bool bOldboolDates1 = false;
    [NonSerialized]
    private bool bOldboolDates2 = false;

    [NonSerialized]
    private double _fOldLength;
    [NonSerialized]
    private double _fOldR;
    [NonSerialized]
    private double _fOldWidth;
    [NonSerialized]
    private double _fOldDegLeft;
    [NonSerialized]
    private double _fOldDegRight;

    [NonSerialized]
    private float xLeft;
    [NonSerialized]
    private float yLeft;
    [NonSerialized]
    private float xRight;
    [NonSerialized]
    private float yRight;
    [NonSerialized]
    private float xTop;
    [NonSerialized]
    private float yTop;

    [NonSerialized]
    private float fR;
    [NonSerialized]
    private float fr;
    [NonSerialized]
    private float fStartDeg;
    [NonSerialized]
    private float fEndDeg;
    [NonSerialized]
    private float fWidth;

    [NonSerialized]
    private float fStartR_x;
    [NonSerialized]
    private float fStartR_y;

    [NonSerialized]
    private float fStartr_x;
    [NonSerialized]
    private float fStartr_y;

    [NonSerialized]
    private float fEndR_x;
    [NonSerialized]
    private float fEndR_y;
    
    [NonSerialized]
    private float fEndr_x;
    [NonSerialized]    
    private float fEndr_y;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Awake()
    {
        labObj = new LabObjectNewton();
        labObj.gmeObj = base.gameObject;
        // ObjNameNO++ is a postfix increment, so the name uses the current counter and the counter
        // moves on afterwards. With ObjNameNO at 5, the object is named with 5 and the counter
        // becomes 6.
        base.gameObject.name = string.Concat(new object[]
        {
            JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27052),
            Lab3D.ObjNameNO++
        });
        labObj.name = base.gameObject.name;

        int iNameSuffix = 0;
        // Subtracting 1 undoes the increment above, so the display name starts from the same
        // number as the object name, in the example 5 plus iNameSuffix.
        labObj.showName = string.Concat(new object[]
        {
            JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27086),
            Lab3D.ObjNameNO - 1 + iNameSuffix
        });
        // This loop ends only when no other registered object has the same display name. Each
        // clash bumps iNameSuffix and restarts the scan. For example, if the names ending in 5 and 6 are
        // taken, the name ends in 7.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            // labObj is added to Lab3D.labObjs only at the end of Awake, so the scan compares
            // against records registered earlier; the reference check also skips this record if it
            // is already in the list.
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameSuffix++;
                labObj.showName = string.Concat(new object[]
                {
                    JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27086),
                    Lab3D.ObjNameNO - 1 + iNameSuffix
                });
                // Setting i to -1 lets the loop's i++ bring it back to 0, so the new name is
                // checked again against records that were already passed.
                i = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27098);
        labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27208);
        labObj.iNewtonType = 803;
        labObj.iSelectOrder = 2;
        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.scale0 = base.transform.localScale;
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
        labObj.colObject = new Color(0.7411765f, 0.7411765f, 0.7411765f);
        labObj.fMetallic = 0f;
        labObj.fSmoothness = 0.5f;
        labObj.strAlbedo = string.Empty;
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0f;
        labObj.colEmission = new Color(0f, 0f, 0f);
        labObj.fEmissionLevel = 0f;
        labObj.InitNewtonObject(base.gameObject);
        // dLength0, dR0 and dWidth0 are multiples of NewtonCommon.dScale, while the two angles are
        // plain degrees. With dScale at 2, these three defaults would be 6, 2 and 8.
        labObj.dLength0 = 3.0 * NewtonCommon.dScale;
        labObj.dR0 = 1.0 * NewtonCommon.dScale;
        labObj.dWidth0 = 4.0 * NewtonCommon.dScale;
        labObj.dLeftDeg0 = 30.0;
        labObj.dRightDeg0 = 150.0;
        // Add appends, so each vector list gains one entry (0, 10, 0) at index 0, and the two
        // lists start out equal.
        labObj.dNewtonVector0.Add(new Vector3(0f, 10f, 0f));
        labObj.dNewtonVector.Add(new Vector3(0f, 10f, 0f));
        labObj.colorDates.Add(new Color(0.2509804f, 0.7529412f, 1f, 1f));
        // The three flags are appended in order, so indexes 0, 1 and 2 hold true, false and true;
        // floatDates then gets a single entry of 1.2 at index 0.
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(false);
        labObj.boolDates.Add(true);
        labObj.floatDates.Add(1.2f);

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // iCount should match the length of strMenu and iMenuState, both sized 2 here. Indexes 0
        // and 1 are then each filled with a label and a state of 2.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9130);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9220);
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25890);

        // Registration comes last, after every default above has been set. Objects that wake later
        // will scan against this record's display name.
        Lab3D.labObjs.Add(labObj);
    }
}
