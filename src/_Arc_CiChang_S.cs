/*
 * Awake builds a LabObjectNewton record for this GameObject, fills it with default transform,
 * physics, material, arc geometry, data lists and a two-entry menu, and then registers it in
 * Lab3D.labObjs. The record gets a global "LabModel" name from a shared counter and a display name
 * that no other registered object uses. The remaining fields hold previous values, working floats,
 * edge renderers, mesh filters and arrow objects for the class's other members.
 */
using UnityEngine;

public partial class _Arc_CiChang_S : MonoBehaviour
{
    public LabObjectNewton labObj;
    Vector3 oldGmeBodyScale;

    void Awake()
    {
        labObj = new LabObjectNewton();
        labObj.gmeObj = gameObject;
        // The post-increment gives this object the current counter value and then advances the
        // counter, so ObjNameNO - 1 below is the number just used: a counter of 7 yields
        // "LabModel7", leaves 8, and gives a display suffix of 7.
        gameObject.name = "LabModel" + Lab3D.ObjNameNO ++;
        labObj.name = gameObject.name;

        int iNameSuffix = 0;
        labObj.showName = "圆弧磁场(" + (Lab3D.ObjNameNO - 1 + iNameSuffix);
        // On any clash the suffix grows and i is reset to -1, so the scan restarts at 0 and ends
        // only when the name matches no other entry. If suffixes 7 and 8 are already taken, the
        // name settles on 9.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj) continue;
            else if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameSuffix++;
                labObj.showName = "圆弧磁场(" + (Lab3D.ObjNameNO - 1 + iNameSuffix);
                i = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "0A_Arc_CiChang_M";
        labObj.type = "Arc";
        labObj.iNewtonType = 903;
        labObj.iSelectOrder = 2;

        // Takes a snapshot of the transform as it stands before InitNewtonObject runs.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        //physics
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

        //material
        labObj.colObject = new Color(0.741176471f, 0.741176471f, 0.741176471f);
        labObj.fMetallic = 0;
        labObj.fSmoothness = 0.5f;
        labObj.strAlbedo = string.Empty;
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0;
        labObj.colEmission = new Color(0, 0, 0);
        labObj.fEmissionLevel = 0;

        labObj.InitNewtonObject (gameObject);

        // The sizes scale with NewtonCommon.dScale. With a scale of 1, this gives length 3, radius
        // 1 and width 4.
        labObj.dLength0 = 3 * NewtonCommon.dScale;
        labObj.dR0 = 1 * NewtonCommon.dScale;
        labObj.dWidth0 = 4 * NewtonCommon.dScale;

        // The arc spans 120 degrees, from 30 to 150.
        labObj.dLeftDeg0 = 30;
        labObj.dRightDeg0 = 150;

        // The initial and current vector lists both start with the same entry, so index 0 lines up
        // in each.
        labObj.dNewtonVector0.Add (new Vector3 (0, 0, 10));
        labObj.dNewtonVector.Add (new Vector3 (0, 0, 10));

        labObj.colorDates.Add (new Color(0.2509804f, 1f, 0.5019608f, 1f));

        // Fills boolDates indices 0 to 2, which the bOldboolDates0 to bOldboolDates2 fields below
        // mirror.
        labObj.boolDates.Add (true);
        labObj.boolDates.Add (true);
        labObj.boolDates.Add (true);

        labObj.floatDates.Add (1.2f);

        //dialog menu
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3 (30, 30, 0);
        // iCount has to equal both array lengths, and each of the two slots is filled below.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "编    辑";   //show edit menu
        labObj.labMenu.iMenuState[0] = (int)LabObject.MenuState.normal;
        labObj.labMenu.strMenu[1] = "复    制";   //show copy menu
        labObj.labMenu.iMenuState[1] = (int)LabObject.MenuState.normal;

        labObj.settingDialogName = "DDSetting(Clone)";

        // Registration comes last, so the name scan above ran before this object was in the list.
        Lab3D.labObjs.Add (labObj);
    }

    /// <summary>
    /// These hold earlier values of the transform, sizes, vector, colour and data entries.
    /// </summary>
    Vector3 VecOldScale;
    Vector3 vctOldPosition;
    Vector3 vctOldEulerAngles;

    double fOldLength;
    double fOldR;
    double fOldWidth;
    double fOldDegLeft;
    double fOldDegRight;
    Vector3 dOldNewtonVector;

    double oldNewtonScale;

    bool bOldVisible;
    Vector3 _VecOldScale;
    Vector3 VecdNewtonVector;
    Color colOld;
    float fOldFloatDates0;
    bool bOldboolDates0;
    bool bOldboolDates1;
    bool bOldboolDates2;
    double _fOldLength;
    double _fOldR;
    double _fOldWidth;
    double _fOldDegLeft;
    double _fOldDegRight;
    /// <summary>
    /// These hold float working values for the arc's corner points, radii and start and end angles.
    /// </summary>
    float xLeft, yLeft, xRight, yRight, xTop, yTop;
    float fR, fr, fStartDeg, fEndDeg, fWidth;
    float fStartR_x, fStartR_y, fStartr_x, fStartr_y, fEndR_x, fEndR_y, fEndr_x, fEndr_y;

    //弧
    public GameObject gmeBody;
	/// <summary>
	/// The twelve edge objects pair one to one with the twelve LineRenderer fields below.
	/// </summary>
	public GameObject gmeEdgeArc_Front_R, gmeEdgeArc_Back_R,
        gmeEdgeArc_Front_r, gmeEdgeArc_Back_r,
        gmeEdgeStartXY_Front, gmeEdgeStartXY_Back,
        gmeEdgeEndXY_Front, gmeEdgeEndXY_Back,
        gmeEdgeStartZ_R, gmeEdgeStartZ_r,
        gmeEdgeEndZ_R, gmeEdgeEndZ_r;
    public LineRenderer lineRenderEdgeArc_Front_R, lineRenderEdgeArc_Back_R,
        lineRenderEdgeArc_Front_r, lineRenderEdgeArc_Back_r,
        lineRenderEdgeStartXY_Front, lineRenderEdgeStartXY_Back,
        lineRenderEdgeEndXY_Front, lineRenderEdgeEndXY_Back,
        lineRenderEdgeStartZ_R, lineRenderEdgeStartZ_r,
        lineRenderEdgeEndZ_R, lineRenderEdgeEndZ_r;

    public GameObject gmeTest_R, gmeTest_r, gmeTest_Front, gmeTest_Back, gmeTest_Start, gmeTest_End, gmeCube;
    public MeshFilter meshFilterTest_R, meshFilterTest_r, meshFilterTest_Front, meshFilterTest_Back, meshFilterTest_Start, meshFilterTest_End;
    public MeshFilter meshFilter_HL_Test_R, meshFilter_HL_Test_r, meshFilter_HL_Test_Front, meshFilter_HL_Test_Back, meshFilter_HL_Test_Start, meshFilter_HL_Test_End;
    //------------

    public bool isNeedRefreshArrow = false;
    public System.Collections.Generic.List<GameObject> gmeArrows;
}
