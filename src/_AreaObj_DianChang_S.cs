/*
 * Turns a box-shaped scene object into a "DianChang_S" lab item: it creates a LabObjectNewton
 * record, keeps that record and the Unity transform in step, publishes its values to LabProgram
 * variables, and draws arrows of the field vector inside the box. Awake builds the record and
 * registers it in Lab3D.labObjs, and Start aligns the record with the transform before the first
 * arrow draw. Each Update does several things: it raises NewtonCommon.isNeedRefreshDCX on any
 * move, scale or vector change; it copies the transform into the record for the selected object;
 * it restores design values when iPlayStation is 0; it pushes values to LabProgram.BLs; and it
 * redraws arrows when visibility or scale changes. ReFreshArrow finds arrow ends by raycasting
 * against the "AreaMask" layer, where SetLayerToTestPaper places six panel objects.
 * SetPropertyPanel and ApplyPropertyPanel exchange values with Lab3D.propertySets by a fixed order
 * of entries.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// gmeBody, the fMin_Scale_* fields and IsInArea_Vector3 come from _CubeArea_S; the local scale of
/// gmeBody holds the box size, with x as length, y as height and z as width.
/// </summary>
public class _AreaObj_DianChang_S : _CubeArea_S
{
    /// <summary>
    /// Record created in Awake and shared through Lab3D.labObjs; fields ending in 0 hold the design
    /// values that PreparObjDatasForRun restores, while the unsuffixed fields are the live values.
    /// </summary>
    public LabObjectNewton labObj;
    Vector3 oldGmeBodyScale;
    public GameObject gmeEdgeXY1;
    public GameObject gmeEdgeXY2;
    public GameObject gmeEdgeXY3;
    public GameObject gmeEdgeXY4;
    public GameObject gmeEdgeXY_1;
    public GameObject gmeEdgeXY_2;
    public GameObject gmeEdgeXY_3;
    public GameObject gmeEdgeXY_4;
    public GameObject gmeEdgeYZ1;
    public GameObject gmeEdgeYZ2;
    public GameObject gmeEdgeYZ3;
    public GameObject gmeEdgeYZ4;
    /// <summary>
    /// The twelve edge lines are shown or hidden each frame from labObj.isVisible and are
    /// recoloured with colorDates[0] on every ReFreshArrow call.
    /// </summary>
    public LineRenderer lineRenderEdgeXY1;
    public LineRenderer lineRenderEdgeXY2;
    public LineRenderer lineRenderEdgeXY3;
    public LineRenderer lineRenderEdgeXY4;
    public LineRenderer lineRenderEdgeXY_1;
    public LineRenderer lineRenderEdgeXY_2;
    public LineRenderer lineRenderEdgeXY_3;
    public LineRenderer lineRenderEdgeXY_4;
    public LineRenderer lineRenderEdgeYZ1;
    public LineRenderer lineRenderEdgeYZ2;
    public LineRenderer lineRenderEdgeYZ3;
    public LineRenderer lineRenderEdgeYZ4;
    /// <summary>
    /// The layer of these six panels is switched between Default and AreaMask; ReFreshArrow
    /// raycasts only against AreaMask, so the panels can stop its rays only while they are on that
    /// layer.
    /// </summary>
    public GameObject gmePanelTest1;
    public GameObject gmePanelTest2;
    public GameObject gmePanelTest3;
    public GameObject gmePanelTest4;
    public GameObject gmePanelTest5;
    public GameObject gmePanelTest6;
    public GameObject gmeCubeHighLight;
    public bool isNeedRefreshArrow = false;//刷新箭头
    /// <summary>
    /// Arrow instances made by ReFreshArrow and parented under this object; they are destroyed and
    /// the list cleared on each redraw that gets past the no-change check.
    /// </summary>
    public List<GameObject> gmeArrows = new List<GameObject>();
    /// <summary>
    /// Snapshot compared in Update to detect a move, rotation, body rescale or vector change since
    /// the last frame.
    /// </summary>
    Vector3 vctOldPosition;
    Vector3 vctOldEulerAngles;
    Vector3 vctOldLocalScale;
    Vector3 dOldNewtonVector;
    bool bOldVisible;
    /// <summary>
    /// Shared by Update and ReFreshArrow: storing the negated scale makes the next comparison
    /// unequal and so forces a redraw, e.g. scale (1,2,1) is stored as (-1,-2,-1).
    /// </summary>
    Vector3 VecOldScale;
    /// <summary>
    /// Inputs of the last arrow drawing; ReFreshArrow returns early while all of them still match
    /// the record.
    /// </summary>
    Vector3 VecdNewtonVector;
    Color colOld;
    float fOldFloatDates0;
    bool bOldboolDates0;
    bool bOldboolDates1;
    bool bOldboolDates2;
    bool bOldIsVisible;
    /// <summary>
    /// Static lookup tables built lazily on first use and shared by every instance: bm maps a
    /// variable suffix to the read cases in RefreshBL, bn to the write cases in WriteBLToObj, and
    /// the two tables number the suffixes in different orders.
    /// </summary>
    static Dictionary<string, int> bm;
    static Dictionary<string, int> bn;
    /// <summary>
    /// Runs before Start: it sets the minimum box size, fills every field of the record with
    /// defaults, and adds the record to Lab3D.labObjs only as the last step, once it is complete.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        //设置当前物体的最小大小
        fMin_Scale_X = 0.1f;
        fMin_Scale_Y = 0.1f;
        fMin_Scale_Z = 0.1f;
        //--根据使用者要求制定的配置信息，对各个变量进行初始化设置
        labObj = new LabObjectNewton();
        //--设置当前场景控制台脚本
        labObj.gmeObj = this.gameObject;
        // Post-increment: the object is named with the current counter, and the counter then
        // advances, so showName uses ObjNameNO - 1 to get the same number; with ObjNameNO at 5 the
        // object becomes NewtonObj5 and the counter becomes 6.
        this.name = "NewtonObj" + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;
        //物体的中文名称，重名时序号递增
        int iCount = 0;
        labObj.showName = "电厂" + (Lab3D.ObjNameNO - 1 + iCount);
        // Whenever another record already has this showName, the number is bumped and i = -1
        // restarts the scan, so the final name is checked against every entry; if numbers 5 and 6
        // are taken, iCount goes to 1 and then 2, giving 7.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj) { continue; }
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                iCount++;
                labObj.showName = "电厂" + (Lab3D.ObjNameNO - 1 + iCount);
                i = -1;
            }
        }
        labObj.parentName = "";
        labObj.prefabName = "DianChang_S";
        labObj.type = "DianChang_S";
        //设置该物体类型
        labObj.iNewtonType = 801;
        labObj.iSelectOrder = 2;
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isSeparateXZ = false;
        //限制物体在3个轴上的限制类型
        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;
        labObj.colObject = new Color(189f / 255, 189f / 255, 189f / 255);
        labObj.fMetallic = 0;
        labObj.fSmoothness = 0.5f;
        labObj.strAlbedo = string.Empty;
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0;
        labObj.colEmission = new Color(0, 0, 0);
        labObj.fEmissionLevel = 0;
        labObj.InitNewtonObject(this.gameObject);
        // Design size is the body scale times NewtonCommon.dScale, the inverse of the division in
        // PreparObjDatasForRun and Refresh; with a scale x of 0.5 and a dScale of 10, dLength0
        // would be 5.
        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
        // Index 0 of each list is read everywhere below: dNewtonVector[0] is the field vector,
        // colorDates[0] the arrow colour, boolDates[0], [1] and [2] gate the arrows, side arrows
        // and cross arrows in ReFreshArrow, and floatDates[0] is the arrow spacing.
        labObj.dNewtonVector0.Add(new Vector3(10, 0, 0));
        labObj.dNewtonVector.Add(new Vector3(10, 0, 0));
        labObj.colorDates.Add(new Color(64f / 255, 192f / 255, 1));
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(false);
        labObj.boolDates.Add(true);
        // Spacing between neighbouring arrow lines in ReFreshArrow; the property panel shows its
        // reciprocal, so 1.2 appears as about 0.83.
        labObj.floatDates.Add(1.2f);

        //--菜单属性
        labObj.isMenuEnable = true;
        // Menu with two entries; the two arrays must have iCount elements each.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "new";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "delete";
        labObj.labMenu.iMenuState[1] = 2;
        //--属性设置界面的标题
        labObj.settingDialogName = "物理及物态";
        Lab3D.labObjs.Add(labObj);
    }
    /// <summary>
    /// Runs after Awake; it aligns the record with the transform, draws arrows once, and registers
    /// the LabProgram variable that RefreshBL keeps updated.
    /// </summary>
    public override void Start()
    {
        base.Start();
        oldGmeBodyScale = gmeBody.transform.localScale;
        // This first pushes the design values to the transform and then reads them back from the
        // transform, so record and transform agree before the first arrow draw.
        PreparObjDatasForRun();
        DealObjDatasInUpdate_Stop();
        ReFreshArrow();
        // Stored negated so that the first Update sees a mismatch and runs ReFreshArrow again.
        VecOldScale = -gmeBody.transform.localScale;
        bOldVisible = labObj.isVisible;

        LabProgram.BL labBl;

        // Registers a variable named showName + ".stage" whose initial value is the x component of
        // the field vector; RefreshBL later matches it by the text before its first dot.
        labBl = new LabProgram.BL();
        labBl.name = labObj.showName + ".stage";
        labBl.strType = string.Empty;
        labBl.strNote = "发电";
        labBl.strInitValue = labObj.dNewtonVector[0].x.ToString();
        labBl.strValue = labBl.strInitValue;
        LabProgram.BLs.Add(labBl);

        lineRenderEdgeXY1.enabled = labObj.isVisible;
        lineRenderEdgeXY2.enabled = labObj.isVisible;
        lineRenderEdgeXY3.enabled = labObj.isVisible;
        lineRenderEdgeXY4.enabled = labObj.isVisible;
        lineRenderEdgeXY_1.enabled = labObj.isVisible;
        lineRenderEdgeXY_2.enabled = labObj.isVisible;
        lineRenderEdgeXY_3.enabled = labObj.isVisible;
        lineRenderEdgeXY_4.enabled = labObj.isVisible;
        lineRenderEdgeYZ1.enabled = labObj.isVisible;
        lineRenderEdgeYZ2.enabled = labObj.isVisible;
        lineRenderEdgeYZ3.enabled = labObj.isVisible;
        lineRenderEdgeYZ4.enabled = labObj.isVisible;
        gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = labObj.isVisible;
    }
    // Update is called once per frame
    public override void Update()
    {
        // The state of base.Update is not inspected here; the checks below run on every frame
        // regardless of it.
        base.Update();
        // The snapshot is refreshed inside the branch, so isNeedRefreshDCX is raised once per
        // change rather than on every frame.
        if (vctOldPosition != base.gameObject.transform.position ||
            vctOldEulerAngles != base.gameObject.transform.eulerAngles ||
            dOldNewtonVector != labObj.dNewtonVector[0] ||
            vctOldLocalScale != gmeBody.transform.localScale)
        {
            vctOldPosition = base.gameObject.transform.position;
            vctOldEulerAngles = base.gameObject.transform.eulerAngles;
            vctOldLocalScale = gmeBody.transform.localScale;
            dOldNewtonVector = labObj.dNewtonVector[0];
            NewtonCommon.isNeedRefreshDCX = true;
        }
        // Only the last selected object copies its transform into the record: into the design
        // fields when iPlayStation is 0, and into the live fields when it is 1 or 2.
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
        // With iPlayStation at 0, every instance resets its live values from the design values and
        // rewrites its transform; for the selected object the chain transform → design → live →
        // transform keeps any drag or edit.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }
        RefreshBL();
        lineRenderEdgeXY1.enabled = labObj.isVisible;
        lineRenderEdgeXY2.enabled = labObj.isVisible;
        lineRenderEdgeXY3.enabled = labObj.isVisible;
        lineRenderEdgeXY4.enabled = labObj.isVisible;
        lineRenderEdgeXY_1.enabled = labObj.isVisible;
        lineRenderEdgeXY_2.enabled = labObj.isVisible;
        lineRenderEdgeXY_3.enabled = labObj.isVisible;
        lineRenderEdgeXY_4.enabled = labObj.isVisible;
        lineRenderEdgeYZ1.enabled = labObj.isVisible;
        lineRenderEdgeYZ2.enabled = labObj.isVisible;
        lineRenderEdgeYZ3.enabled = labObj.isVisible;
        lineRenderEdgeYZ4.enabled = labObj.isVisible;
        gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = labObj.isVisible;
        // VecOldScale is negated first so that the no-change check inside ReFreshArrow cannot
        // return early, then set to the real scale so the next frame compares equal.
        if (bOldVisible != labObj.isVisible || VecOldScale != gmeBody.transform.localScale)
        {
            VecOldScale = -gmeBody.transform.localScale;
            ReFreshArrow();
            bOldVisible = labObj.isVisible;
            VecOldScale = gmeBody.transform.localScale;
        }
    }
    /// <summary>
    /// Scans every LabProgram.BLs entry whose name is showName followed by a dot, takes the suffix
    /// from the first dot onward, and writes the matching current value as text; "Name.x" yields
    /// ".x" and case 3.
    /// </summary>
    void RefreshBL()
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // The owner test and the suffix both use the first dot, so a name such as "A.b.c"
            // gives the suffix ".b.c", which is not in the table and is skipped.
            if (!LabProgram.BLs[i].name.Contains(".")) { continue; }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName) { continue; }
            int iDot = LabProgram.BLs[i].name.IndexOf(".");
            string str = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf("."), LabProgram.BLs[i].name.Length - iDot);
            // The time stamp is updated for every entry owned by this object, even when its suffix
            // is unknown and no value is written.
            LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;
            if (bm == null)
            {
                bm = new Dictionary<string, int>(14){
                    {".stage",0},
                    {".stageY",1},
                    {".stageZ",2},
                    {".x",3},
                    {".y",4},
                    {".z",5},
                    {".rx",6},
                    {".ry",7},
                    {".rz",8},
                    {".length",9},
                    {".width",10},
                    {".height",11},
                    {".enable",12},
                    {".visible",13}
                    };
            }
            int state;
            if (!bm.TryGetValue(str, out state)) { continue; }
            switch (state)
            {
                case 0:
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].x.ToString();
                    break;
                case 1:
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].y.ToString();
                    break;
                case 2:
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].z.ToString();
                    break;
                case 3:
                    LabProgram.BLs[i].strValue = labObj.x.ToString();
                    break;
                case 4:
                    LabProgram.BLs[i].strValue = labObj.y.ToString();
                    break;
                case 5:
                    LabProgram.BLs[i].strValue = labObj.z.ToString();
                    break;
                case 6:
                    LabProgram.BLs[i].strValue = labObj.rx.ToString();
                    break;
                case 7:
                    LabProgram.BLs[i].strValue = labObj.ry.ToString();
                    break;
                case 8:
                    LabProgram.BLs[i].strValue = labObj.rz.ToString();
                    break;
                case 9:
                    LabProgram.BLs[i].strValue = labObj.dLength.ToString();
                    break;
                case 10:
                    LabProgram.BLs[i].strValue = labObj.dWidth.ToString();
                    break;
                case 11:
                    LabProgram.BLs[i].strValue = labObj.dHeight.ToString();
                    break;
                case 12:
                    // Booleans are written as "1" or "0", which WriteBLToObj reads back through
                    // its threshold of 0.5.
                    LabProgram.BLs[i].strValue = labObj.isEnable ? "1" : "0";
                    break;
                case 13:
                    LabProgram.BLs[i].strValue = labObj.isVisible ? "1" : "0";
                    break;
            }
        }
    }
    /// <summary>
    /// Takes a suffix without its dot and applies the text in LabProgram.strValue_tmp, which must
    /// be set before the call; float.Parse throws a FormatException when that text is not a number,
    /// and a suffix that is not in the table changes nothing.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        strSubBL = "." + strSubBL;
        if (bn == null)
        {
            bn = new Dictionary<string, int>(14){
                {".enable",0},
                {".visible",1},
                {".stage",2},
                {".stageY",3},
                {".stageZ",4},
                {".x",5},
                {".y",6},
                {".z",7},
                {".rx",8},
                {".ry",9},
                {".rz",10},
                {".length",11},
                {".width",12},
                {".height",13}
                };

        }
        if (bn.TryGetValue(strSubBL, out int state))
        {
            switch (state)
            {
                case 0:
                    // Any value of 0.5 or more counts as true, so "0.4" gives false and "0.5"
                    // gives true.
                    labObj.isEnable = float.Parse(LabProgram.strValue_tmp) >= 0.5f;
                    break;
                case 1:
                    //将隐藏位数值设成false，模拟时会全局隐藏不可见
                    labObj.isVisible = float.Parse(LabProgram.strValue_tmp) >= 0.5f;
                    break;
                case 2:
                    // While iPlayStation is 0 the design vector is updated too; otherwise the next
                    // PreparObjDatasForRun would copy the old design vector back over the new
                    // value.
                    labObj.dNewtonVector[0] = new Vector3(float.Parse(LabProgram.strValue_tmp), labObj.dNewtonVector[0].y, labObj.dNewtonVector[0].z);
                    if (Lab3D.iPlayStation == 0) { labObj.dNewtonVector0[0] = labObj.dNewtonVector[0]; }
                    ReFreshArrow();
                    break;
                case 3:
                    labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x, float.Parse(LabProgram.strValue_tmp), labObj.dNewtonVector[0].z);
                    if (Lab3D.iPlayStation == 0) { labObj.dNewtonVector0[0] = labObj.dNewtonVector[0]; }
                    ReFreshArrow();
                    break;
                case 4:
                    labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x, labObj.dNewtonVector[0].y, float.Parse(LabProgram.strValue_tmp));
                    if (Lab3D.iPlayStation == 0) { labObj.dNewtonVector0[0] = labObj.dNewtonVector[0]; }
                    ReFreshArrow();
                    break;
                case 5:
                    // When stopped, the design value is changed and PreparObjDatasForRun moves the
                    // transform from it; otherwise only the live value changes and Refresh moves
                    // the transform.
                    labObj.x = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0) { labObj.x0 = labObj.x; PreparObjDatasForRun(); }
                    else { Refresh(); }
                    break;
                case 6:
                    labObj.y = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0) { labObj.y0 = labObj.y; PreparObjDatasForRun(); }
                    else { Refresh(); }
                    break;
                case 7:
                    labObj.z = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0) { labObj.z0 = labObj.z; PreparObjDatasForRun(); }
                    else { Refresh(); }
                    break;
                case 8:
                    labObj.rx = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0) { labObj.rx0 = labObj.rx; PreparObjDatasForRun(); }
                    else { Refresh(); }
                    break;
                case 9:
                    labObj.ry = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0) { labObj.ry0 = labObj.ry; PreparObjDatasForRun(); }
                    else { Refresh(); }
                    break;
                case 10:
                    labObj.rz = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0) { labObj.rz0 = labObj.rz; PreparObjDatasForRun(); }
                    else { Refresh(); }
                    break;
                case 11:
                    labObj.dLength = float.Parse(LabProgram.strValue_tmp);
                    // Negative sizes are clamped to zero before use, so an input of -2 becomes 0.
                    if (labObj.dLength < 0) { labObj.dLength = 0; }
                    if (Lab3D.iPlayStation == 0) { labObj.dLength0 = labObj.dLength; PreparObjDatasForRun(); }
                    else { Refresh(); }
                    break;
                case 12:
                    labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dWidth < 0) { labObj.dWidth = 0; }
                    if (Lab3D.iPlayStation == 0) { labObj.dWidth0 = labObj.dWidth; PreparObjDatasForRun(); }
                    else { Refresh(); }
                    break;
                case 13:
                    labObj.dHeight = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dHeight < 0) { labObj.dHeight = 0; }
                    if (Lab3D.iPlayStation == 0) { labObj.dHeight0 = labObj.dHeight; PreparObjDatasForRun(); }
                    else { Refresh(); }
                    break;
            }
        }
    }
    /// <summary>
    /// Recolours the edges on every call, then redraws all arrows only if an input differs from the
    /// snapshot taken at the last redraw.
    /// </summary>
    void ReFreshArrow()
    {
        lineRenderEdgeXY1.material.color = labObj.colorDates[0];
        lineRenderEdgeXY2.material.color = labObj.colorDates[0];
        lineRenderEdgeXY3.material.color = labObj.colorDates[0];
        lineRenderEdgeXY4.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_1.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_2.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_3.material.color = labObj.colorDates[0];
        lineRenderEdgeXY_4.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ1.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ2.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ3.material.color = labObj.colorDates[0];
        lineRenderEdgeYZ4.material.color = labObj.colorDates[0];
        //参量没有变化时不刷新
        if (colOld == labObj.colorDates[0] &&
            VecOldScale == gmeBody.transform.localScale &&
            VecdNewtonVector == labObj.dNewtonVector[0] &&
            fOldFloatDates0 == labObj.floatDates[0] &&
            bOldboolDates0 == labObj.boolDates[0] &&
            bOldboolDates1 == labObj.boolDates[1] &&
            bOldboolDates2 == labObj.boolDates[2] &&
            bOldIsVisible == labObj.isVisible)
        { return; }
        // Moves the panels onto the AreaMask layer before any raycast so that the rays can stop on
        // them; the call does nothing unless panel 1 is on Default.
        SetLayerToTestPaper();
        colOld = labObj.colorDates[0];
        VecOldScale = gmeBody.transform.localScale;
        VecdNewtonVector = labObj.dNewtonVector[0];
        fOldFloatDates0 = labObj.floatDates[0];
        bOldboolDates0 = labObj.boolDates[0];
        bOldboolDates1 = labObj.boolDates[1];
        bOldboolDates2 = labObj.boolDates[2];
        bOldIsVisible = labObj.isVisible;
        // Every other field object of type 801–803 or 901–903 is told to redraw as well. This
        // object's snapshot is stored before this loop, so a redraw passed back to it stops at
        // the check above.
        foreach (var item in NewtonCommon.labObjNewtons)
        {
            if (!((item.iNewtonType >= 801 && item.iNewtonType <= 803) ||
                (item.iNewtonType >= 901 && item.iNewtonType <= 903))) { continue; }
            if (item == labObj) { continue; }
            item.gmeObj.SendMessage("ReFreshArrow");
        }

        // Rays start at the world position of this object's origin; TransformVector turns the
        // field vector into world space, including this transform's rotation and scale, and only
        // its direction matters to the raycast.
        Vector3 vct0 = base.transform.TransformPoint(0, 0, 0);
        //从这一点，沿着dNewtonVector方向作射线
        Vector3 dNewtonV = base.transform.TransformVector(labObj.dNewtonVector[0]);
        // This far-off value marks that a ray hit nothing, and the checks further down stop the
        // drawing if either ray missed.
        Vector3 vctHit0 = new Vector3(9.99e+09f, 9.99e+09f, 9.99e+09f);
        Vector3 vctHit1 = new Vector3(9.99e+09f, 9.99e+09f, 9.99e+09f);
        Vector3 vctMiddle = Vector3.zero;
        RaycastHit hit;
        int nLayerMask = 1 << LayerMask.NameToLayer("AreaMask");
        // The hit along the vector becomes the arrow head end (vctHit1), and the hit against it
        // becomes the tail (vctHit0); both rays reach 10000 units at most.
        if (Physics.Raycast(vct0, dNewtonV, out hit, 10000, nLayerMask))
        {
            vctHit1 = hit.point;
        }
        if (Physics.Raycast(vct0, -dNewtonV, out hit, 10000, nLayerMask))
        {
            vctHit0 = hit.point;
        }
        // Old arrows are removed before the guards below, so a hidden or switched-off object ends
        // up with no arrows.
        foreach (var item in gmeArrows) { DestroyImmediate(item); }
        gmeArrows.Clear();
        if (!labObj.boolDates[0]) { return; }
        if (!labObj.isVisible) { return; }
        if (vctHit0 == new Vector3(9.99e+09f, 9.99e+09f, 9.99e+09f)) { return; }
        if (vctHit1 == new Vector3(9.99e+09f, 9.99e+09f, 9.99e+09f)) { return; }
        if (labObj.dNewtonVector[0].magnitude == 0) { return; }

        // The central arrow is placed at the tail, turned by LookAt toward the head, and given the
        // distance between the two hits as its length.
        GameObject tmp = Instantiate(Resources.Load("Arrow1"), vctHit0, Quaternion.identity) as GameObject;
        tmp.transform.SetParent(gameObject.transform);
        tmp.transform.LookAt(vctHit1);
        tmp.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(vctHit0, vctHit1));
        tmp.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
        gmeArrows.Add(tmp);
        // Midpoint of the central arrow; both side walks start from here.
        vctMiddle = (vctHit0 + vctHit1) / 2;
        Vector3 vctStart = vctMiddle;

        //参量方向接近y轴时，平行线沿x轴旋转得到
        int parellel = 1;
        // Example: for the default vector (10,0,0) the angle to y is 90, so parellel stays 1; a
        // vector of (0,10,0) gives 0, which selects 2.
        float z = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0, 1, 0));
        if (z < 45 || z > 135) { parellel = 2; }
        //参量方向接近z轴时，垂直线沿x轴叉乘得到
        int iCrossAxis = 1;
        // The angle to z picks the axis for the cross product: for (10,0,0) it is 90, so the cross
        // with (0,0,1) gives (0,-1,0), and cross arrows step downward by floatDates[0].
        z = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0, 0, 1));
        if (z < 45 || z > 135) { iCrossAxis = 2; }

        // On the first pass fYoffset is 0, so no side arrow is drawn and only the cross arrows
        // around the central line are made; after that pass fYoffset becomes nonzero and each pass
        // steps sideways by fXoffset from the last side arrow.
        float fXoffset = labObj.floatDates[0];
        float fYoffset = 0;
        Vector3 vctArrow1;
        while (true)
        {
            if (parellel == 1)
            {
                // The step is fXoffset times the result of Math3D.VectorRotateRound on the unit
                // vector, taken about the y axis by 90, or about the x axis when parellel is 2.
                vctArrow1 = vctStart + fXoffset * Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, new Vector3(0, 1, 0), 90);
            }
            else
            {
                vctArrow1 = vctStart + fXoffset * Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, new Vector3(1, 0, 0), 90);
            }
            if (IsInArea_Vector3(vctArrow1))
            {
                //显示左右平行箭头
                if (fYoffset != 0 && labObj.boolDates[1])
                {
                    // Side arrows are ranged by the same two-way raycast as the central one, and
                    // the next step starts from this arrow's midpoint.
                    if (Physics.Raycast(vctArrow1, dNewtonV, out hit, 10000, nLayerMask))
                    {
                        vctHit1 = hit.point;
                    }
                    if (Physics.Raycast(vctArrow1, -dNewtonV, out hit, 10000, nLayerMask))
                    {
                        vctHit0 = hit.point;
                    }
                    GameObject tmp1 = Instantiate(Resources.Load("Arrow1"), vctHit0, Quaternion.identity) as GameObject;
                    tmp1.transform.SetParent(gameObject.transform);
                    tmp1.transform.LookAt(vctHit1);
                    tmp1.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(vctHit0, vctHit1));
                    tmp1.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                    gmeArrows.Add(tmp1);
                    vctStart = (vctHit0 + vctHit1) / 2;
                }
                //显示垂直方向箭头
                if (labObj.boolDates[2] && labObj.floatDates[0] != 0)
                {
                    // Cross arrows walk from vctStart along the cross product in steps of
                    // floatDates[0]; the cross with a unit vector has length equal to the sine of
                    // the angle between them, so the real step can be shorter than floatDates[0].
                    float fAngleChange = labObj.floatDates[0];
                    Vector3 vctArrowStart = vctStart;
                    Vector3 vctArrow2;
                    while (true)
                    {
                        if (iCrossAxis == 1)
                        {
                            vctArrow2 = vctArrowStart + fAngleChange * Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(0, 0, 1));
                        }
                        else
                        {
                            vctArrow2 = vctArrowStart + fAngleChange * Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(1, 0, 0));
                        }
                        // The walk continues while IsInArea_Vector3 accepts the point, moving its
                        // start to the midpoint of each new arrow.
                        if (IsInArea_Vector3(vctArrow2))
                        {
                            if (Physics.Raycast(vctArrow2, dNewtonV, out hit, 10000, nLayerMask))
                            {
                                vctHit1 = hit.point;
                            }
                            if (Physics.Raycast(vctArrow2, -dNewtonV, out hit, 10000, nLayerMask))
                            {
                                vctHit0 = hit.point;
                            }
                            GameObject tmp2 = Instantiate(Resources.Load("Arrow1"), vctHit0, Quaternion.identity) as GameObject;
                            tmp2.transform.SetParent(gameObject.transform);
                            tmp2.transform.LookAt(vctHit1);
                            tmp2.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(vctHit0, vctHit1));
                            tmp2.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                            gmeArrows.Add(tmp2);
                            vctArrowStart = (vctHit0 + vctHit1) / 2;
                        }
                        else if (fAngleChange > 0)
                        {
                            //超出区域后向反方向继续
                            fAngleChange = -labObj.floatDates[0];
                            // On leaving the area in the positive direction the walk restarts from
                            // vctStart in the negative direction; leaving in the negative
                            // direction ends it.
                            vctArrowStart = vctStart;
                        }
                        else if (fAngleChange < 0)
                        {
                            break;
                        }
                    }
                }
            }
            else if (fXoffset > 0)
            {
                //超出区域后向反方向继续
                fXoffset = -labObj.floatDates[0];
                // The sideways walk also restarts from the central midpoint in the negative
                // direction, with fYoffset reset to 0, so that side again begins with a pass that
                // draws no side arrow.
                vctStart = vctMiddle;
                fYoffset = 0;
            }
            else if (fXoffset < 0)
            {
                // Leaving the area on the negative side ends the whole drawing.
                return;
            }
            // With side arrows off or a spacing of zero, drawing ends after one pass, which leaves
            // the central arrow and its cross arrows.
            if (!labObj.boolDates[1] || fXoffset == 0) { return; }
            fYoffset += fXoffset;
        }
    }
    //数据来源于Labset
    public void PreparObjDatasForRun()
    {
        labObj.z = labObj.z0;
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        //---
        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale),
            (float)(labObj.y / NewtonCommon.dScale),
            (float)(labObj.z / NewtonCommon.dScale));
        base.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gmeBody.transform.localScale = new Vector3(
        (float)(labObj.dLength / NewtonCommon.dScale),
        (float)(labObj.dHeight / NewtonCommon.dScale),
        (float)(labObj.dWidth / NewtonCommon.dScale));
    }
    /// <summary>
    /// Rebuilds the transform from the live values only, without resetting them; WriteBLToObj uses
    /// it when iPlayStation is not 0.
    /// </summary>
    public void Refresh()
    {
        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale),
        (float)(labObj.y / NewtonCommon.dScale),
        (float)(labObj.z / NewtonCommon.dScale));
        base.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale),
        (float)(labObj.dHeight / NewtonCommon.dScale),
        (float)(labObj.dWidth / NewtonCommon.dScale));
    }
    /// <summary>
    /// Inverse of PreparObjDatasForRun into the design fields: position and size are multiplied by
    /// dScale. Unity's eulerAngles returns values from 0 to 360, so rx0, ry0 and rz0 fall in that
    /// range.
    /// </summary>
    public void DealObjDatasInUpdate_Stop()
    {
        labObj.x0 = base.transform.position.x * NewtonCommon.dScale;
        labObj.y0 = base.transform.position.y * NewtonCommon.dScale;
        labObj.z0 = base.transform.position.z * NewtonCommon.dScale;
        labObj.rx0 = base.gameObject.transform.eulerAngles.x;
        labObj.ry0 = base.gameObject.transform.eulerAngles.y;
        labObj.rz0 = base.gameObject.transform.eulerAngles.z;
        labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
    }
    /// <summary>
    /// Same reading as DealObjDatasInUpdate_Stop but into the live fields; the field vector is left
    /// as it is.
    /// </summary>
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x = base.transform.position.x * NewtonCommon.dScale;
        labObj.y = base.transform.position.y * NewtonCommon.dScale;
        labObj.z = base.transform.position.z * NewtonCommon.dScale;
        labObj.rx = base.gameObject.transform.eulerAngles.x;
        labObj.ry = base.gameObject.transform.eulerAngles.y;
        labObj.rz = base.gameObject.transform.eulerAngles.z;
        labObj.dHeight = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dLength = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dWidth = gmeBody.transform.localScale.z * NewtonCommon.dScale;
    }
    /// <summary>
    /// Fills the shared Lab3D.propertySets with 24 entries in a fixed order; ApplyPropertyPanel
    /// reads them back by position, so any entry added, removed or moved here must be mirrored
    /// there.
    /// </summary>
    void SetPropertyPanel()
    {
        // The shared list is cleared first, so the positions counted by ApplyPropertyPanel start
        // at 0.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300f;
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        PropertySet propertySet;

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "🏭";
        propertySet.strType = "标题";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "名称";
        propertySet.strEnd = "";
        propertySet.strType = "文本";
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "矢量 x";
        propertySet.strEnd = "";
        propertySet.strType = "数值";
        propertySet.strPlaceholder = "";
        // The vector rows show the design vector, not the live one.
        propertySet.dProperty = labObj.dNewtonVector0[0].x;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "矢量 y";
        propertySet.strEnd = "";
        propertySet.strType = "数值";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = labObj.dNewtonVector0[0].y;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "矢量 z";
        propertySet.strEnd = "";
        propertySet.strType = "数值";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = labObj.dNewtonVector0[0].z;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "分隔线";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "外观";
        propertySet.strType = "标题";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "颜色";
        propertySet.strEnd = "";
        propertySet.strType = "颜色";
        propertySet.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "显示物体名称";
        propertySet.strEnd = "";
        propertySet.strType = "选择框";
        propertySet.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "变化幅度";
        propertySet.strEnd = "";
        propertySet.strType = "滑动条";
        // The slider holds the reciprocal of the spacing: the default 1.2 shows as about 0.83, and
        // the range 0.1 to 2 maps back to spacings from 10 down to 0.5, so a higher slider value
        // draws denser arrows.
        propertySet.fProperty = 1f / labObj.floatDates[0];
        propertySet.dmin = 0.1;
        propertySet.dmax = 2;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "左右箭头显示";
        propertySet.strEnd = "";
        propertySet.strType = "选择框";
        propertySet.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "开关量";
        propertySet.strEnd = "";
        propertySet.strType = "选择框";
        propertySet.bProperty = labObj.boolDates[2];
        Lab3D.propertySets.Add(propertySet);

        //---
        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "位置";
        propertySet.strType = "标题";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = " x 坐标";
        propertySet.strEnd = "";
        propertySet.strType = "数值";
        propertySet.strPlaceholder = "";
        // The value is formatted with Lab3D.strNumberRule and parsed again, so the panel shows it
        // rounded to that format.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = " y 坐标";
        propertySet.strEnd = "";
        propertySet.strType = "数值";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = " z 坐标";
        propertySet.strEnd = "";
        propertySet.strType = "数值";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //---
        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "角度";
        propertySet.strType = "标题";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "绕 x 轴保持角度";
        propertySet.strEnd = "";
        propertySet.strType = "数值";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "绕 y 轴保持角度";
        propertySet.strEnd = "";
        propertySet.strType = "数值";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "绕 z 轴保持角度";
        propertySet.strEnd = "";
        propertySet.strType = "数值";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //---
        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "尺寸";
        propertySet.strType = "标题";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        // The first size row is bound to dLength0, which maps to the body's x scale; the order
        // length, width, height must match ApplyPropertyPanel.
        propertySet.strName = "深度";
        propertySet.strEnd = "";
        propertySet.strType = "数值";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "宽度";
        propertySet.strEnd = "";
        propertySet.strType = "数值";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "高度";
        propertySet.strEnd = "";
        propertySet.strType = "数值";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.dHeight0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }
    /// <summary>
    /// Reads the entries by the positions used in SetPropertyPanel, skipping title and divider
    /// rows, writes the design values straight to the transform, forces an arrow redraw, and raises
    /// isNeedRefreshDCX.
    /// </summary>
    void ApplyPropertyPanel()
    {
        int ind = 0;
        //第一位是标题
        ind++;
        //第二位是名称
        labObj.showName = Lab3D.propertySets[ind++].strProperty;
        //第三到五位是矢量
        double dX = Lab3D.propertySets[ind++].dProperty;
        double dY = Lab3D.propertySets[ind++].dProperty;
        double dZ = Lab3D.propertySets[ind++].dProperty;
        labObj.dNewtonVector0[0] = new Vector3((float)dX, (float)dY, (float)dZ);
        // Both the design and the live vector are set, so the new vector holds in every play
        // state.
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        //分隔线和标题
        ind++;
        ind++;
        //颜色
        labObj.colorDates[0] = Lab3D.propertySets[ind++].colProperty;
        //是否显示名字
        labObj.boolDates[0] = Lab3D.propertySets[ind++].bProperty;
        //变化幅度
        labObj.floatDates[0] = 1f / Lab3D.propertySets[ind++].fProperty;
        //是否显示左右箭头
        labObj.boolDates[1] = Lab3D.propertySets[ind++].bProperty;
        //是否显示开关量
        labObj.boolDates[2] = Lab3D.propertySets[ind++].bProperty;
        //位置标题
        ind++;
        labObj.x0 = Lab3D.propertySets[ind++].dProperty;
        labObj.y0 = Lab3D.propertySets[ind++].dProperty;
        labObj.z0 = Lab3D.propertySets[ind++].dProperty;
        //角度标题
        ind++;
        labObj.rx0 = Lab3D.propertySets[ind++].dProperty;
        labObj.ry0 = Lab3D.propertySets[ind++].dProperty;
        labObj.rz0 = Lab3D.propertySets[ind++].dProperty;
        //尺寸标题
        ind++;
        labObj.dLength0 = Lab3D.propertySets[ind++].dProperty;
        labObj.dWidth0 = Lab3D.propertySets[ind++].dProperty;
        labObj.dHeight0 = Lab3D.propertySets[ind++].dProperty;

        // Only the design fields and the transform are written here; the live fields follow on the
        // next Update, through PreparObjDatasForRun, while iPlayStation is 0.
        base.gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale),
            (float)(labObj.y0 / NewtonCommon.dScale),
            (float)(labObj.z0 / NewtonCommon.dScale));
        base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0);
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength0 / NewtonCommon.dScale),
            (float)(labObj.dHeight0 / NewtonCommon.dScale),
            (float)(labObj.dWidth0 / NewtonCommon.dScale));
        // The negated scale makes the no-change check in ReFreshArrow fail, so the arrows are
        // redrawn even when only the name or the position changed.
        VecOldScale = -gmeBody.transform.localScale;
        ReFreshArrow();
        NewtonCommon.isNeedRefreshDCX = true;

    }
    /// <summary>
    /// Puts all six panels back on Default, which is outside the mask used by ReFreshArrow's
    /// raycasts; panel 1's layer stands for all six, so nothing happens unless it is on AreaMask.
    /// </summary>
    public void SetLayerToDefault()
    {
        if (gmePanelTest1.layer != LayerMask.NameToLayer("AreaMask")) { return; }
        gmePanelTest1.layer = LayerMask.NameToLayer("Default");
        gmePanelTest2.layer = LayerMask.NameToLayer("Default");
        gmePanelTest3.layer = LayerMask.NameToLayer("Default");
        gmePanelTest4.layer = LayerMask.NameToLayer("Default");
        gmePanelTest5.layer = LayerMask.NameToLayer("Default");
        gmePanelTest6.layer = LayerMask.NameToLayer("Default");
    }
    /// <summary>
    /// Reverse of SetLayerToDefault; it returns at once unless panel 1 is on Default.
    /// </summary>
    public void SetLayerToTestPaper()
    {
        if (gmePanelTest1.layer != LayerMask.NameToLayer("Default")) { return; }
        gmePanelTest1.layer = LayerMask.NameToLayer("AreaMask");
        gmePanelTest2.layer = LayerMask.NameToLayer("AreaMask");
        gmePanelTest3.layer = LayerMask.NameToLayer("AreaMask");
        gmePanelTest4.layer = LayerMask.NameToLayer("AreaMask");
        gmePanelTest5.layer = LayerMask.NameToLayer("AreaMask");
        gmePanelTest6.layer = LayerMask.NameToLayer("AreaMask");
    }

    /// <summary>
    /// Raises the shared flag so that the removal of this object is noticed, just as Update does
    /// for a move.
    /// </summary>
    public void OnDestroy()
    {
        NewtonCommon.isNeedRefreshDCX = true;
    }
}
