/*
 * Sets up a lab object for an arc piece. Awake matches the object's name against four arc
 * variants, assigns a numeric type code, renames the object with a global counter, picks a unique
 * display name and fills in default physical and material values before InitNewtonObject runs.
 * Start then re-derives the type code from the stored start and end degree pair, rebuilds the
 * geometry through Refresh, computes dTiJi and switches the three arc meshes between transparent
 * and opaque rendering. Each stop in update runs the base handling first and then Refresh.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public partial class _MovingObjectYH_S : _MovingObject
{
    private double old_length;
    private double old_width;
    private double old_height;
    private double old_leftDeg;
    private double old_rightDeg;
    private double old_dScale;
    int iOldNewtonType;

    public GameObject gme_Arc_R;
    public GameObject gme_Arc_Front;
    public GameObject gme_Arc_Back;

    public MeshFilter meshFilter_Arc_R;
    public MeshFilter meshFilter_Arc_Front;
    public MeshFilter meshFilter_Arc_Back;

    public GameObject gmeCubeLeft;
    public GameObject gmeCubeRight;
    public GameObject gmeCubeTop;
    public GameObject gmeCubeBottom;

    public MeshFilter meshFilter_CubeLeft;
    public MeshFilter meshFilter_CubeRight;
    public MeshFilter meshFilter_CubeTop;
    public MeshFilter meshFilter_CubeBottom;

    public GameObject gmeArcCubes;
    public GameObject gmeCubeSource;
    public GameObject gmeCubeForSelect;
    public List<GameObject> gmeSubArcCubes;

    public float[] fDegs;
    public bool[] isUseds;

    float fR;
    float fStartDeg;
    float fEndDeg;
    float fWidth;
    float fWidth_Half;
    float fCubeWidth;
    float fStartR_x;
    float fStartR_y;
    float fEndR_x;
    float fEndR_y;

    public override void Awake()
    {
        base.Awake();

        // The tests run in this order and the first substring match wins. If the name matches none
        // of them, an error is logged, iNewtonType is left as this method found it and setup still
        // continues.
        if (gameObject.name.Contains(Lab3D.strArcName + "Y" + "逆时针" + "1/4" + "圆弧"))
        {
            labObj.iNewtonType = 141;
            // ObjNameNO++ uses the current counter and then increments it. For example, a counter
            // of 5 gives the suffix 5 and leaves the counter at 6.
            gameObject.name = "_MovingObject" + Lab3D.strArcName + "Y" + "逆时针" + "1/4" + "圆弧" + Lab3D.ObjNameNO++;
            labObj.prefabName = Lab3D.strArcName + "Y";
        }
        else if (gameObject.name.Contains(Lab3D.strArcName + "Y" + "逆时针" + "3/4" + "圆弧"))
        {
            labObj.iNewtonType = 143;
            gameObject.name = "_MovingObject" + Lab3D.strArcName + "Y" + "逆时针" + "3/4" + "圆弧" + Lab3D.ObjNameNO++;
            labObj.prefabName = Lab3D.strArcName + "Y";
        }
        else if (gameObject.name.Contains(Lab3D.strArcName + "Y" + "逆时针" + "1/2" + "圆弧"))
        {
            labObj.iNewtonType = 142;
            gameObject.name = "_MovingObject" + Lab3D.strArcName + "Y" + "逆时针" + "1/2" + "圆弧" + Lab3D.ObjNameNO++;
            labObj.prefabName = Lab3D.strArcName + "Y";
        }
        else if (gameObject.name.Contains(Lab3D.strArcName + "Y" + "圆弧"))
        {
            labObj.iNewtonType = 144;
            gameObject.name = "_MovingObject" + Lab3D.strArcName + "Y" + "圆弧" + Lab3D.ObjNameNO++;
            labObj.prefabName = Lab3D.strArcName + "Y";
        }
        else { Debug.LogError("物体命名被修改过！！！"); }

        // Records the type chosen from the name, before Start may change it from the degree
        // values.
        iOldNewtonType = labObj.iNewtonType;
        labObj.name = gameObject.name;

        int a = 0;
        // The display number starts at the counter value just used. For example, with ObjNameNO
        // now 6, the first candidate ends in 5, and each clash tries 6, 7 and so on.
        labObj.showName = Lab3D.showNames[(int)Lab3D.ItemName.Arc] + (Lab3D.ObjNameNO - 1 + a);
        for (int b = 0; b < Lab3D.labObjs.Count; b++)
        {
            if (Lab3D.labObjs[b] != labObj && labObj.showName == Lab3D.labObjs[b].showName)
            {
                a++;
                labObj.showName = Lab3D.showNames[(int)Lab3D.ItemName.Arc] + (Lab3D.ObjNameNO - 1 + a);
                // Setting b to -1 makes the loop increment restart the scan at index 0. A new
                // candidate is therefore checked against every object again, not only the ones
                // after the clash.
                b = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.type = Lab3D.TransferType.YH.ToString();

        labObj.dMass0 = 1;
        labObj.dR0 = 0;
        labObj.dTXXS0 = 0.5;
        labObj.dLength0 = 2 * NewtonCommon.dScale;
        labObj.dWidth0 = 1.5f * NewtonCommon.dScale;
        labObj.dHeight0 = 0.2 * NewtonCommon.dScale;

        // Each pair fixes the arc's span: 141 covers 90 degrees (180 to 270), 142 covers 180, 143
        // covers 270 (-180 to 90) and 144 covers the full 360.
        if (labObj.iNewtonType == 141) { labObj.dLeftDeg0 = 180; labObj.dRightDeg0 = 270; }
        else if (labObj.iNewtonType == 142) { labObj.dLeftDeg0 = 180; labObj.dRightDeg0 = 360; }
        else if (labObj.iNewtonType == 143) { labObj.dLeftDeg0 = -180; labObj.dRightDeg0 = 90; }
        else if (labObj.iNewtonType == 144) { labObj.dLeftDeg0 = 0; labObj.dRightDeg0 = 360; }

        labObj.colObject = new Color((float)(233.0 / 255.0), (float)(210.0 / 255.0), (float)(160.0 / 255.0), 1);
        labObj.fMetallic = 0.6f;
        labObj.fSmoothness = 0.53f;
        labObj.strAlbedo = "Arc_Albedo";
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0;
        labObj.colEmission = new Color(0, 0, 0, 1.0f);
        labObj.fEmissionLevel = 0;
        labObj.colTrack = new Color(labObj.colObject.r, labObj.colObject.g, labObj.colObject.b, labObj.colObject.a);

        labObj.isEnableTranslation_Y = false;
        labObj.isEnableRotate_X = false;
        labObj.isEnableRotate_Y = false;
        labObj.isEnableRotate_Z = false;

        labObj.InitNewtonObject(gameObject);

        labObj.gmeCubeForSelect = Lab3D.GetChildGameObjectByName(gameObject, Lab3D.strArcName + "Y" + "SelectCube");
    }

    public override void Start()
    {
        base.Start();

        // The degree pair decides the type here, so degrees that differ from Awake's defaults
        // replace the name-based code. Any pair not listed keeps the current code.
        if (labObj.dLeftDeg0 == 180 && labObj.dRightDeg0 == 270)
        {
            labObj.iNewtonType = 141;
        }
        else if (labObj.dLeftDeg0 == 180 && labObj.dRightDeg0 == 360)
        {
            labObj.iNewtonType = 142;
        }
        else if (labObj.dLeftDeg0 == -180 && labObj.dRightDeg0 == 90)
        {
            labObj.iNewtonType = 143;
        }
        else if (labObj.dLeftDeg0 == 0 && labObj.dRightDeg0 == 360)            //全真圆
        {
            labObj.iNewtonType = 144;
        }

        Refresh();
        // For example, length 2, height 0.2 and width 1.5 give 2 × 0.2 × 0.5 × 1.5 = 0.3.
        labObj.dTiJi = labObj.dLength * labObj.dHeight * 0.5 * labObj.dWidth;

        // Any alpha below 1 switches all three arc surfaces to transparent mode. Otherwise they
        // are set back to opaque, so a colour change in either direction takes effect.
        if (labObj.colObject.a != 1)
        {
            Lab3D.SetMaterialRenderingMode(gme_Arc_R.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
            Lab3D.SetMaterialRenderingMode(gme_Arc_Front.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
            Lab3D.SetMaterialRenderingMode(gme_Arc_Back.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
        }
        else
        {
            Lab3D.SetMaterialRenderingMode(gme_Arc_R.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
            Lab3D.SetMaterialRenderingMode(gme_Arc_Front.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
            Lab3D.SetMaterialRenderingMode(gme_Arc_Back.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
        }
    }

    public override void DealObjDatasInUpdate_Stop(int iKey = 0)
    {
        base.DealObjDatasInUpdate_Stop(iKey);
        // Runs after the base handling so the shape is rebuilt from whatever values that handling
        // left.
        Refresh();
    }
}
