/*
 * Keeps an area object registered in Lab3D.labObjs, keeps its LabObjectNewton record (labObj) in
 * step with its transform, and draws line objects through the area parallel to a stored vector.
 * Awake fills the record with defaults and a unique showName. Start syncs the transform and adds
 * fourteen editable rows to LabProgram.BLs. Update then copies transform data into the record
 * according to Lab3D.iPlayStation, rewrites those rows, switches the edge renderers and forces a
 * redraw when visibility or scale changed. The record holds start values (names ending in 0) and
 * live values; while iPlayStation is 0 the live set is rebuilt from the start set each frame and
 * pushed back into the scene. WriteBLToObj applies single edited values, SetPropertyPanel and
 * ApplyPropertyPanel share one fixed row order in Lab3D.propertySets, and ReFreshArrow measures
 * the area by raycasting against the "_Leader" layer, onto which SetLayerToTestPaper moves the six
 * test panels.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// gmeBody, fMin_Scale_X/Y/Z and IsInArea_Vector3 are used without being declared here, so they
/// come from _CubeArea_S; gmeBody's local scale is the area's size in scene units, while this
/// object's own transform carries position and rotation.
/// </summary>
public class _AreaObj_CiChang_S : _CubeArea_S  {
    /// <summary>
    /// Shared with the rest of the program through Lab3D.labObjs; its list fields are read by fixed
    /// positions that Awake sets up, so the order of those Add calls defines what each index means.
    /// </summary>
    public LabObjectNewton labObj;
    Vector3 oldGmeBodyScale;

    public  GameObject gmeEdgeXY1;
    public  GameObject gmeEdgeXY2;
    public  GameObject gmeEdgeXY3;
    public  GameObject gmeEdgeXY4;

    public GameObject gmeEdgeXY_1;
    public  GameObject gmeEdgeXY_2;
    public  GameObject gmeEdgeXY_3;
    public  GameObject gmeEdgeXY_4;

    public GameObject gmeEdgeYZ1;
    public GameObject gmeEdgeYZ2;
    public GameObject gmeEdgeYZ3;
    public GameObject gmeEdgeYZ4;

    /// <summary>
    /// All twelve edge renderers are switched together with the highlight mesh by labObj.isVisible,
    /// in Start and again in every Update, and ReFreshArrow recolours them with colorDates[0] on
    /// each call.
    /// </summary>
    public  LineRenderer lineRenderEdgeXY1;
    public  LineRenderer lineRenderEdgeXY2;
    public  LineRenderer lineRenderEdgeXY3;
    public  LineRenderer lineRenderEdgeXY4;

    public  LineRenderer lineRenderEdgeXY_1;
    public  LineRenderer lineRenderEdgeXY_2;
    public  LineRenderer lineRenderEdgeXY_3;
    public  LineRenderer lineRenderEdgeXY_4;

    public  LineRenderer lineRenderEdgeYZ1;
    public  LineRenderer lineRenderEdgeYZ2;
    public  LineRenderer lineRenderEdgeYZ3;
    public  LineRenderer lineRenderEdgeYZ4;

    /// <summary>
    /// The six panels move as a group between the "Ignore Raycast" and "_Leader" layers;
    /// ReFreshArrow's raycasts can hit them only while they are on "_Leader".
    /// </summary>
    public GameObject gmePanelTest1;
    public GameObject gmePanelTest2;
    public GameObject gmePanelTest3;
    public GameObject gmePanelTest4;
    public GameObject gmePanelTest5;
    public GameObject gmePanelTest6;

    public GameObject gmeCubeHighLight;

    public bool isNeedRefreshArrow = true;
    /// <summary>
    /// Holds every line object ReFreshArrow spawns; each rebuild destroys the whole list before
    /// drawing, so it never mixes objects from two rebuilds.
    /// </summary>
    public List<GameObject> gmeArrows;

    /// <summary>
    /// Update's snapshot of isVisible; with VecOldScale it decides when Update forces a rebuild.
    /// </summary>
    bool bOldVisible;
    /// <summary>
    /// Shared by Update and ReFreshArrow. Storing the negated body scale makes both change tests
    /// see a difference, e.g. scale (2,1,3) stored as (-2,-1,-3); after drawing, both store the
    /// real scale again.
    /// </summary>
    Vector3 VecOldScale;
    /// <summary>
    /// Values from the last rebuild, compared with labObj in ReFreshArrow to skip redundant work;
    /// colOld is stored inside the rebuild branch, the others right after it.
    /// </summary>
    Vector3 VecdNewtonVector;
    Color colOld;
    float fOldFloatDates0;
    bool bOldboolDates0;
    bool bOldboolDates1;
    bool bOldboolDates2;
    bool bOldIsVisible;

    // 通常在构造类实例的一瞬间，设置物体的参数
    public override void Awake()
    {
        // Base setup runs before any field here is assigned, so the values below override anything
        // base.Awake put into the same fields.
        base.Awake();

        fMin_Scale_X = 0.1f;
        fMin_Scale_Y = 0.1f;
        fMin_Scale_Z = 0.1f;

        // 设置 labObj牛顿物体实例，并赋值参数
        labObj = new LabObjectNewton();
        // Other instances reach this component through gmeObj; ReFreshArrow elsewhere sends
        // RunningPrepare through it.
        labObj.gmeObj = gameObject;

        // Post-increment: the object name uses the counter's old value N and the counter becomes
        // N+1, which is why showName below subtracts 1 to get back to N.
        gameObject.name = "CiChang_" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        // 显示名与已有物体重名时，序号依次后移
        int iNameOffset = 0;
        labObj.showName = "CiChang_" + (Lab3D.ObjNameNO - 1 + iNameOffset);
        // Each clash bumps the suffix and sets i to -1, so after the loop's i++ the scan restarts
        // at 0 and the new candidate is checked against every object. Example: with N = 3 and
        // existing showNames CiChang_3 and CiChang_4, the offset ends at 2 and showName is
        // CiChang_5, while gameObject.name stays CiChang_3.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj)
                continue;

            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameOffset++;
                labObj.showName = "CiChang_" + (Lab3D.ObjNameNO - 1 + iNameOffset);
                i = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "Prefabs/LabPrefabs/AreaObj/_AreaObj_CiChang_S";
        labObj.type = "AreaObj_CiChang_S";
        // 901 is one of the two type codes, 801 and 901, that ReFreshArrow sends RunningPrepare
        // to, so instances of this class notify each other when one of them rebuilds.
        labObj.iNewtonType = 901;
        labObj.iSelectOrder = 2;

        // Captures the transform as it is during Awake, before Start's PreparObjDatasForRun can
        // move it.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        labObj.isSeparateXZ = false;

        labObj.limitPXType = 0;  // -1:限下值, 0:不限制, 1:限上值
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;

        labObj.colObject = new Color(0.7411765f, 0.7411765f, 0.7411765f);
        labObj.fMetallic = 0.0f;
        labObj.fSmoothness = 0.5f;

        // 添加一些文件名
        labObj.strAlbedo = string.Empty;
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;

        labObj.fHeightMapLevel = 0;

        labObj.colEmission = new Color(0.0f, 0.0f, 0.0f);
        labObj.fEmissionLevel = 0f;

        labObj.InitNewtonObject(gameObject);

        // Start sizes come from gmeBody after InitNewtonObject, multiplying scene scale by
        // NewtonCommon.dScale; Refresh and PreparObjDatasForRun divide by the same factor, so
        // scale (2,1,3) gives dLength0 = 2·dScale, dHeight0 = dScale, dWidth0 = 3·dScale and maps
        // back to (2,1,3).
        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;  // 往X轴方向长度，单位米
        labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;  // 往Y轴方向高度，单位米
        labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;  // 往Z轴方向宽度，单位米

        // Each list gets one element and every method here reads element 0; while stopped,
        // PreparObjDatasForRun copies dNewtonVector0[0] over dNewtonVector[0] each frame. The
        // default (0,0,10) points along local +z.
        labObj.dNewtonVector0.Add(new Vector3(0f, 0f, 10f));
        labObj.dNewtonVector.Add(new Vector3(0f, 0f, 10f));

        // colorDates[0] colours the edges and every spawned line object.
        labObj.colorDates.Add(new Color(0.2509804f, 1f, 0.5019608f, 1f));

        // In order: boolDates[0] turns the drawn lines on at all, [1] allows extra lines beside
        // the central one, [2] allows the cross-wise set around each line; ReFreshArrow and the
        // property panel read them by these positions.
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(true);

        // floatDates[0] is the spacing between drawn lines in scene units; the property panel
        // shows its reciprocal, so the default 1.2 appears as about 0.833.
        labObj.floatDates.Add(1.2f);

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // iCount matches the two arrays created next; entry i pairs button name strMenu[i] with
        // state iMenuState[i].
        labObj.labMenu.iCount = 2;

        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "Delete_Btn";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "Property_Btn";
        labObj.labMenu.iMenuState[1] = 2;

        // settingDialogName 设置为空值，这样表面材质设置框就不会出现刚体部分
        labObj.settingDialogName = string.Empty;

        // Registered only after every field is set, so the name scan above ran against the list
        // without this record.
        Lab3D.labObjs.Add(labObj);
    }
    // 通常当物体实例被添加到场景中时，物体的 Start 方法在 Awake 方法的下一帧中来初始化物体
    // 一般当脚本运行触发参数无初始值时，用于补充赋初值；或是为了后面方法使用方便，对参数进行再次演算和再次赋值
    public override void Start()
    {
        base.Start();

        oldGmeBodyScale = gmeBody.transform.localScale;

        // Places the transform from the start values and then reads them back from it, so the
        // start set matches what the scene holds before the rows below are filled.
        PreparObjDatasForRun();
        DealObjDatasInUpdate_Stop();

        // With the Awake defaults the cached flags are false while boolDates are true, so this
        // first call passes the change test and rebuilds.
        ReFreshArrow();

        // Negated so the first Update sees a scale change and forces another rebuild.
        VecOldScale = -gmeBody.transform.localScale;
        bOldVisible = labObj.isVisible;

        // 把参数添加到修改窗口中的列表中
        LabProgram.BL BL;

        // Row names are showName plus the suffixes RefreshBL switches on; WriteBLToObj receives
        // the same suffix without its leading underscore. Each row starts with strValue equal to
        // strInitValue.
        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_dNewtonVector.x";
        BL.strType = string.Empty;
        BL.strNote = "CiChang_EditBL_Note11";
        BL.strInitValue = labObj.dNewtonVector[0].x.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_dNewtonVector.y";
        BL.strType = string.Empty;
        BL.strNote = "CiChang_EditBL_Note12";
        BL.strInitValue = labObj.dNewtonVector[0].y.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_dNewtonVector.z";
        BL.strType = string.Empty;
        BL.strNote = "CiChang_EditBL_Note13";
        BL.strInitValue = labObj.dNewtonVector[0].z.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_position.x";
        BL.strType = string.Empty;
        BL.strNote = "CiChang_EditBL_Note0";
        // Position, angle and size rows take the live values, which PreparObjDatasForRun has just
        // set from the start values.
        BL.strInitValue = labObj.x.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_position.y";
        BL.strType = string.Empty;
        BL.strNote = "CiChang_EditBL_Note1";
        BL.strInitValue = labObj.y.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_position.z";
        BL.strType = string.Empty;
        BL.strNote = "CiChang_EditBL_Note2";
        BL.strInitValue = labObj.z.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_eulerAngles.x";
        BL.strType = string.Empty;
        BL.strNote = "CiChang_EditBL_Note3";
        BL.strInitValue = labObj.rx.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_eulerAngles.y";
        BL.strType = string.Empty;
        BL.strNote = "CiChang_EditBL_Note4";
        BL.strInitValue = labObj.ry.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_eulerAngles.z";
        BL.strType = string.Empty;
        BL.strNote = "CiChang_EditBL_Note5";
        BL.strInitValue = labObj.rz.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_Length";
        BL.strType = string.Empty;
        BL.strNote = "CiChang_EditBL_Note6";
        BL.strInitValue = labObj.dLength.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_Width";
        BL.strType = string.Empty;
        BL.strNote = "CiChang_EditBL_Note7";
        BL.strInitValue = labObj.dWidth.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_Height";
        BL.strType = string.Empty;
        BL.strNote = "CiChang_EditBL_Note8";
        BL.strInitValue = labObj.dHeight.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_isEnable";
        BL.strType = string.Empty;
        BL.strNote = "CiChang_EditBL_Note9";
        // Booleans are stored as "1" or "0"; WriteBLToObj turns them back with a 0.5 threshold.
        if (labObj.isEnable)
            BL.strInitValue = "1";
        else
            BL.strInitValue = "0";
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_isVisible";
        BL.strType = string.Empty;
        BL.strNote = "CiChang_EditBL_Note10";
        if (labObj.isVisible)
            BL.strInitValue = "1";
        else
            BL.strInitValue = "0";
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        if (labObj.isVisible)
        {
            lineRenderEdgeXY1.enabled = true;
            lineRenderEdgeXY2.enabled = true;
            lineRenderEdgeXY3.enabled = true;
            lineRenderEdgeXY4.enabled = true;

            lineRenderEdgeXY_1.enabled = true;
            lineRenderEdgeXY_2.enabled = true;
            lineRenderEdgeXY_3.enabled = true;
            lineRenderEdgeXY_4.enabled = true;

            lineRenderEdgeYZ1.enabled = true;
            lineRenderEdgeYZ2.enabled = true;
            lineRenderEdgeYZ3.enabled = true;
            lineRenderEdgeYZ4.enabled = true;

            gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            lineRenderEdgeXY1.enabled = false;
            lineRenderEdgeXY2.enabled = false;
            lineRenderEdgeXY3.enabled = false;
            lineRenderEdgeXY4.enabled = false;

            lineRenderEdgeXY_1.enabled = false;
            lineRenderEdgeXY_2.enabled = false;
            lineRenderEdgeXY_3.enabled = false;
            lineRenderEdgeXY_4.enabled = false;

            lineRenderEdgeYZ1.enabled = false;
            lineRenderEdgeYZ2.enabled = false;
            lineRenderEdgeYZ3.enabled = false;
            lineRenderEdgeYZ4.enabled = false;

            gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    // Update 方法会被每一帧来调用
    public override void Update()
    {
        base.Update();

        // Only the object whose name equals lastSelectedGmeObjName reads its transform back: into
        // the start values when iPlayStation is 0, into the live values when it is 1 or 2. Any
        // other iPlayStation value does nothing here.
        if (Lab3D.lastSelectedGmeObjName == base.gameObject.name)
        {
            if (Lab3D.iPlayStation == 0)
            {
                DealObjDatasInUpdate_Stop();
            }
            else if (Lab3D.iPlayStation == 1)
            {
                DealObjDatasInUpdate_RuningAndPause();
            }
            else if (Lab3D.iPlayStation == 2)
            {
                DealObjDatasInUpdate_RuningAndPause();
            }
        }

        // Order matters while stopped: for the selected object the transform was just copied into
        // the start values, so this call writes the same values back; for every other object it
        // resets the live values and the transform to the stored start values each frame.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }

        // Rows are rewritten every frame in every play state, so each row's strValue mirrors the
        // record as of this frame.
        RefreshBL();

        // Checked every frame, so a change to isVisible from any source shows within one frame
        // without a call to ReFreshArrow.
        if (labObj.isVisible)
        {
            lineRenderEdgeXY1.enabled = true;
            lineRenderEdgeXY2.enabled = true;
            lineRenderEdgeXY3.enabled = true;
            lineRenderEdgeXY4.enabled = true;

            lineRenderEdgeXY_1.enabled = true;
            lineRenderEdgeXY_2.enabled = true;
            lineRenderEdgeXY_3.enabled = true;
            lineRenderEdgeXY_4.enabled = true;

            lineRenderEdgeYZ1.enabled = true;
            lineRenderEdgeYZ2.enabled = true;
            lineRenderEdgeYZ3.enabled = true;
            lineRenderEdgeYZ4.enabled = true;

            gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            lineRenderEdgeXY1.enabled = false;
            lineRenderEdgeXY2.enabled = false;
            lineRenderEdgeXY3.enabled = false;
            lineRenderEdgeXY4.enabled = false;

            lineRenderEdgeXY_1.enabled = false;
            lineRenderEdgeXY_2.enabled = false;
            lineRenderEdgeXY_3.enabled = false;
            lineRenderEdgeXY_4.enabled = false;

            lineRenderEdgeYZ1.enabled = false;
            lineRenderEdgeYZ2.enabled = false;
            lineRenderEdgeYZ3.enabled = false;
            lineRenderEdgeYZ4.enabled = false;

            gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = false;
        }

        // A size edit pushed through PreparObjDatasForRun or Refresh shows up here as a scale
        // change on the next frame; the snapshots are updated after the rebuild so the following
        // frame sees no change.
        if (bOldVisible != labObj.isVisible || VecOldScale != gmeBody.transform.localScale)
        {
            // Forces ReFreshArrow past its own change test.
            VecOldScale = -gmeBody.transform.localScale;
            ReFreshArrow();

            bOldVisible = labObj.isVisible;
            VecOldScale = gmeBody.transform.localScale;
        }
    }

    // 被修改窗口调用，用 Lab3D 中的变量來对应的更改物体的属性
    void RefreshBL()
    {
        // 更新修改窗口中 Label 的数据变量
        int i;
        int iIndex;
        string strBLName_tmp = string.Empty;

        // Row names are showName + "_" + field. A row belongs to this object when it starts with
        // showName + "_". The rest, underscore included, selects the case, which is why every label
        // starts with "_".
        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            // 要在这用 显示名_vType 区分一下
            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;
            // The trailing underscore keeps other objects out: for showName CiChang_3, the row
            // CiChang_31_Length fails because its next character is '1', while CiChang_3_Length
            // passes and the cut below leaves _Length.
            if (!LabProgram.BLs[i].name.StartsWith(labObj.showName + "_"))
                continue;

            iIndex = labObj.showName.Length;
            strBLName_tmp = LabProgram.BLs[i].name.Substring(iIndex, LabProgram.BLs[i].name.Length - iIndex);

            // 更新修改窗口中 Label 的记录时间
            LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;

            // Every matching row gets the new timestamp, even one whose suffix matches no case
            // below; such a row keeps its old strValue.
            switch (strBLName_tmp)
            {
                case "_dNewtonVector.x":
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].x.ToString();
                    break;
                case "_dNewtonVector.y":
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].y.ToString();
                    break;
                case "_dNewtonVector.z":
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].z.ToString();
                    break;
                case "_position.x":
                    LabProgram.BLs[i].strValue = labObj.x.ToString();
                    break;
                case "_position.y":
                    LabProgram.BLs[i].strValue = labObj.y.ToString();
                    break;
                case "_position.z":
                    LabProgram.BLs[i].strValue = labObj.z.ToString();
                    break;
                case "_eulerAngles.x":
                    LabProgram.BLs[i].strValue = labObj.rx.ToString();
                    break;
                case "_eulerAngles.y":
                    LabProgram.BLs[i].strValue = labObj.ry.ToString();
                    break;
                case "_eulerAngles.z":
                    LabProgram.BLs[i].strValue = labObj.rz.ToString();
                    break;
                case "_Length":
                    LabProgram.BLs[i].strValue = labObj.dLength.ToString();
                    break;
                case "_Width":
                    LabProgram.BLs[i].strValue = labObj.dWidth.ToString();
                    break;
                case "_Height":
                    LabProgram.BLs[i].strValue = labObj.dHeight.ToString();
                    break;
                case "_isEnable":
                    if (labObj.isEnable)
                        LabProgram.BLs[i].strValue = "1";
                    else
                        LabProgram.BLs[i].strValue = "0";
                    break;
                case "_isVisible":
                    if (labObj.isVisible)
                        LabProgram.BLs[i].strValue = "1";
                    else
                        LabProgram.BLs[i].strValue = "0";
                    break;
            }
        }
    }

    // 被修改框调用，用修改窗口的数据变量更改物体属性
    public void WriteBLToObj(string strSubBL)
    {
        // Callers pass the suffix without its underscore, e.g. "Length". An unknown suffix falls
        // through the switch and changes nothing. Every value comes from LabProgram.strValue_tmp
        // through float.Parse, which throws FormatException on text that is not a number.
        strSubBL = "_" + strSubBL;

        switch (strSubBL)
        {
            case "_isEnable":
                // Threshold 0.5: "1" and "0.7" give true, "0" and "0.4" give false.
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    labObj.isEnable = true;
                else
                    labObj.isEnable = false;
                break;
            case "_isVisible":
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    labObj.isVisible = true;
                else
                    labObj.isVisible = false;
                break;
            case "_dNewtonVector.x":
                // Only x is replaced; y and z come from the current vector. While stopped the
                // start vector is updated too, otherwise PreparObjDatasForRun would overwrite the
                // edit with dNewtonVector0[0] on the next frame.
                labObj.dNewtonVector[0] = new Vector3(float.Parse(LabProgram.strValue_tmp), labObj.dNewtonVector[0].y, labObj.dNewtonVector[0].z);
                // 更新可能推动改变的参数
                if (Lab3D.iPlayStation == 0)
                    labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                // Called directly because the vector is part of ReFreshArrow's change test, so the
                // new vector passes it and the lines are rebuilt at once.
                ReFreshArrow();
                break;
            case "_dNewtonVector.y":
                labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x, float.Parse(LabProgram.strValue_tmp), labObj.dNewtonVector[0].z);
                if (Lab3D.iPlayStation == 0)
                    labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                ReFreshArrow();
                break;
            case "_dNewtonVector.z":
                labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x, labObj.dNewtonVector[0].y, float.Parse(LabProgram.strValue_tmp));
                if (Lab3D.iPlayStation == 0)
                    labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                ReFreshArrow();
                break;
            case "_position.x":
                // Stopped: the edit goes into both value sets and PreparObjDatasForRun moves the
                // transform, so an unselected object is not pulled back to the old x0 on the next
                // frame. Otherwise Refresh moves the transform from the live values only and x0
                // keeps its value.
                labObj.x = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.x0 = labObj.x;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                }
                break;
            case "_position.y":
                labObj.y = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.y0 = labObj.y;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                }
                break;
            case "_position.z":
                labObj.z = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.z0 = labObj.z;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                }
                break;
            case "_eulerAngles.x":
                // Degrees as typed; once applied to eulerAngles, Unity reports them in the 0–360
                // range, so 370 reads back through DealObjDatasInUpdate_Stop as about 10.
                labObj.rx = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.rx0 = labObj.rx;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                }
                break;
            case "_eulerAngles.y":
                labObj.ry = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.ry0 = labObj.ry;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                }
                break;
            case "_eulerAngles.z":
                labObj.rz = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.rz0 = labObj.rz;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                }
                break;
            case "_Length":
                // Negative sizes are clamped to 0, so "-2" becomes 0; the vector, position and
                // angle cases have no clamp.
                labObj.dLength = float.Parse(LabProgram.strValue_tmp);
                if (labObj.dLength < 0)
                {
                    labObj.dLength = 0;
                }
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dLength0 = labObj.dLength;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                }
                break;
            case "_Width":
                // Width goes to gmeBody's z scale and Height to its y scale in Refresh and
                // PreparObjDatasForRun.
                labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
                if (labObj.dWidth < 0)
                {
                    labObj.dWidth = 0;
                }
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dWidth0 = labObj.dWidth;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                }
                break;
            case "_Height":
                labObj.dHeight = float.Parse(LabProgram.strValue_tmp);
                if (labObj.dHeight < 0)
                {
                    labObj.dHeight = 0;
                }
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dHeight0 = labObj.dHeight;
                    PreparObjDatasForRun();
                }
                else
                {
                    Refresh();
                }
                break;
        }
    }

    // 根据物体的所有参数来显示物体的当前场景属性
    public void Refresh()
    {
        // Pushes the live values into the scene: position divided by dScale, size mapped as
        // (dLength, dHeight, dWidth) onto gmeBody's x, y, z scale, angles unchanged. It leaves the
        // start values alone and does not redraw; a size change reaches ReFreshArrow through
        // Update's scale check next frame.
        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
        base.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
    }

    /// <summary>
    /// Rebuilds the line objects drawn through the area parallel to dNewtonVector[0]. It raycasts
    /// from the object's origin both ways along the vector to find two crossing points, spawns one
    /// line object between them, then steps sideways in one or two directions, raycasting again
    /// from each test point IsInArea_Vector3 accepts, so each line's length follows the area's span
    /// at that spot.
    /// </summary>
    void ReFreshArrow()
    {
        Vector3 vecRayPoint;
        Vector3 vecVector;
        Vector3 vecStart;
        Vector3 vecEnd;
        Vector3 vecCenter;
        Vector3 vecLineCenter;
        Vector3 vecArrowCenter;
        // Marks a missed raycast; its components lie far beyond the 10000-unit cast range, so no
        // hit point can equal it.
        Vector3 vecInvalid = new Vector3(9.99e+09f, 9.99e+09f, 9.99e+09f);
        RaycastHit hit;
        int layPlane = 0;

        int iLineAxis;
        int iArrowAxis;
        float fAngle;
        float fLineStep;
        float fLineOffset;
        float fArrowStep;

        GameObject gme1;

        // Edge colours are refreshed on every call, whether or not the lines are rebuilt.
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

        // Redraws only when something that shapes the drawing changed. Callers that must redraw
        // anyway first set VecOldScale to the negated scale; the scale term then differs and a
        // redraw is forced. A zero scale negates to itself and forces nothing.
        if (bOldboolDates0 != labObj.boolDates[0] ||
            colOld != labObj.colorDates[0] ||
            bOldboolDates1 != labObj.boolDates[1] ||
            fOldFloatDates0 != labObj.floatDates[0] ||
            bOldboolDates2 != labObj.boolDates[2] ||
            VecdNewtonVector != labObj.dNewtonVector[0] ||
            VecOldScale != gmeBody.transform.localScale ||
            bOldIsVisible != labObj.isVisible)
        {
            // The panels must be on "_Leader" before the casts below; nothing here moves them
            // back, so they stay hittable until SetLayerToDefault runs.
            SetLayerToTestPaper();

            // Every other registered object with type 801 or 901 gets RunningPrepare through
            // SendMessage, which calls a method of that name on that object's components; this
            // object is skipped.
            foreach (LabObjectNewton o in NewtonCommon.labObjNewtons)
            {
                if (o.iNewtonType != 801 && o.iNewtonType != 901) continue;
                if (o == labObj) continue;

                o.gmeObj.SendMessage("RunningPrepare");
            }

            colOld = labObj.colorDates[0];
        }
        else
        {
            return;
        }

        // Snapshots are taken before drawing, so a rebuild that ends at one of the early returns
        // below still counts as done until something in the test changes again.
        fOldFloatDates0 = labObj.floatDates[0];
        bOldboolDates0 = labObj.boolDates[0];
        bOldboolDates1 = labObj.boolDates[1];
        bOldboolDates2 = labObj.boolDates[2];
        VecdNewtonVector = labObj.dNewtonVector[0];
        VecOldScale = gmeBody.transform.localScale;
        bOldIsVisible = labObj.isVisible;

        // The cast starts at the object's world position; TransformVector turns the local vector
        // into world space, applying the object's rotation and its transform scale.
        vecRayPoint = base.transform.TransformPoint(0, 0, 0);
        vecVector = base.transform.TransformVector(labObj.dNewtonVector[0]);
        vecStart = vecInvalid;
        vecEnd = vecInvalid;
        vecCenter = Vector3.zero;
        // Only the "_Leader" layer is hit; a miss in either direction leaves the marker in
        // vecStart or vecEnd.
        layPlane = 1 << LayerMask.NameToLayer("_Leader");

        // 获取射线信息，沿场方向找到区域两侧的边界点
        if (Physics.Raycast(vecRayPoint, vecVector, out hit, 10000f, layPlane))
        {
            vecEnd = hit.point;
        }
        if (Physics.Raycast(vecRayPoint, -vecVector, out hit, 10000f, layPlane))
        {
            vecStart = hit.point;
        }

        // Old objects go before any early return, so turning the show flag or visibility off, a
        // missed cast or a zero vector all end with no lines drawn.
        foreach (GameObject gme in gmeArrows)
        {
            DestroyImmediate(gme);
        }

        gmeArrows.Clear();

        if (labObj.boolDates[0] == false)
        {
            return;
        }
        if (labObj.isVisible == false)
        {
            return;
        }
        if (vecStart == vecInvalid || vecEnd == vecInvalid)
        {
            return;
        }
        if (labObj.dNewtonVector[0].magnitude == 0f)
        {
            return;
        }

        // 通过区域中心的那条磁感线
        gme1 = Instantiate(Resources.Load("Prefabs/LabPrefabs/AreaObj/_AreaObj_CiChang_NewtonVector"), vecStart, Quaternion.identity) as GameObject;
        gme1.transform.SetParent(base.gameObject.transform);
        gme1.transform.LookAt(vecEnd);
        gme1.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(vecStart, vecEnd));
        gme1.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
        gmeArrows.Add(gme1);

        // vecCenter keeps the central line's midpoint for the whole call; the line loop restarts
        // from it when it turns to the negative side.
        vecCenter = (vecStart + vecEnd) / 2f;
        vecLineCenter = vecCenter;

        // 磁感线的排列方向
        iLineAxis = 1;
        // The offset direction for extra lines comes from Math3D.VectorRotateRound with the y axis
        // (iLineAxis 1) unless the vector lies within 45° of ±y, when the x axis is passed
        // instead. The default (0,0,10) is at 90° to y, so iLineAxis stays 1.
        fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0f, 1f, 0f));
        if (fAngle < 45f || fAngle > 135f)
        {
            iLineAxis = 2;
        }

        // 箭头的排列方向
        iArrowAxis = 1;
        // The cross-wise direction is the cross product with z, or with x when the vector lies
        // within 45° of ±z. The chosen axis is always at least 45° from the vector, so this cross
        // product of the unit vector has length between about 0.707 and 1, and the real step is
        // the spacing times that. For (0,1,1) the angle to z is exactly 45°, so z is used and
        // steps shrink to 0.707 of the spacing; the default (0,0,10) uses x and steps along +y.
        fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0f, 0f, 1f));
        if (fAngle < 45f || fAngle > 135f)
        {
            iArrowAxis = 2;
        }

        // With spacing s, the first pass tests vecCenter + s·offset but draws nothing there, since
        // fLineOffset is still 0, and only lays the cross-wise set around the central line; the
        // second pass tests the same point and draws the first extra line. So the central line
        // gets its cross-wise set only when that first point is inside the area. A negative s
        // covers one side only: the first miss then returns at once.
        fLineStep = labObj.floatDates[0];
        fLineOffset = 0f;
        // Steps away from the central line one spacing at a time: first with +fLineStep until a
        // test point leaves the box, then from vecCenter again with the sign flipped, returning
        // once a negative step leaves the box. At 0 the test point never moves, so then, as with
        // lines turned off, only the first pass runs, without the arrows across it.
        while (true)
        {
            if (iLineAxis == 1)
            {
                vecRayPoint = vecLineCenter + fLineStep * Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, new Vector3(0f, 1f, 0f), 90f);
            }
            else
            {
                vecRayPoint = vecLineCenter + fLineStep * Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, new Vector3(1f, 0f, 0f), 90f);
            }

            if (IsInArea_Vector3(vecRayPoint))
            {
                if (fLineOffset != 0f && labObj.boolDates[1])
                {
                    // 获取射线信息
                    if (Physics.Raycast(vecRayPoint, vecVector, out hit, 10000f, layPlane))
                    {
                        vecEnd = hit.point;
                    }
                    if (Physics.Raycast(vecRayPoint, -vecVector, out hit, 10000f, layPlane))
                    {
                        vecStart = hit.point;
                    }

                    gme1 = Instantiate(Resources.Load("Prefabs/LabPrefabs/AreaObj/_AreaObj_CiChang_NewtonVector"), vecStart, Quaternion.identity) as GameObject;
                    gme1.transform.SetParent(base.gameObject.transform);
                    gme1.transform.LookAt(vecEnd);
                    gme1.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(vecStart, vecEnd));
                    gme1.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                    gmeArrows.Add(gme1);

                    // The next step starts from this line's midpoint rather than from the test
                    // point, so offsets follow the lines actually drawn.
                    vecLineCenter = (vecStart + vecEnd) / 2f;
                }

                // The zero check matters: with spacing 0 the test point would stay inside the area
                // and the inner loop would never end.
                if (labObj.boolDates[2] && labObj.floatDates[0] != 0f)
                {
                    // Two-sided walk like the line loop: positive side until a point falls
                    // outside, then again from vecLineCenter with the negated spacing, breaking at
                    // the first negative-side miss. There is no offset counter here, so the very
                    // first inside point already gets a line.
                    fArrowStep = labObj.floatDates[0];
                    vecArrowCenter = vecLineCenter;
                    while (true)
                    {
                        if (iArrowAxis == 1)
                        {
                            vecRayPoint = vecArrowCenter + fArrowStep * Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(0f, 0f, 1f));
                        }
                        else
                        {
                            vecRayPoint = vecArrowCenter + fArrowStep * Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(1f, 0f, 0f));
                        }

                        if (IsInArea_Vector3(vecRayPoint))
                        {
                            // 获取射线信息
                            if (Physics.Raycast(vecRayPoint, vecVector, out hit, 10000f, layPlane))
                            {
                                vecEnd = hit.point;
                            }
                            if (Physics.Raycast(vecRayPoint, -vecVector, out hit, 10000f, layPlane))
                            {
                                vecStart = hit.point;
                            }

                            gme1 = Instantiate(Resources.Load("Prefabs/LabPrefabs/AreaObj/_AreaObj_CiChang_NewtonVector"), vecStart, Quaternion.identity) as GameObject;
                            gme1.transform.SetParent(base.gameObject.transform);
                            gme1.transform.LookAt(vecEnd);
                            gme1.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(vecStart, vecEnd));
                            gme1.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                            gmeArrows.Add(gme1);

                            vecArrowCenter = (vecStart + vecEnd) / 2f;
                        }
                        else if (fArrowStep > 0f)
                        {
                            fArrowStep = -labObj.floatDates[0];
                            vecArrowCenter = vecLineCenter;
                        }
                        else if (fArrowStep < 0f)
                        {
                            break;
                        }
                    }
                }
            }
            else if (fLineStep > 0f)
            {
                // The reset fLineOffset becomes -s at the bottom of this pass, so the first
                // negative-side point that is inside draws a line.
                fLineStep = -labObj.floatDates[0];
                vecLineCenter = vecCenter;
                fLineOffset = 0f;
            }
            else if (fLineStep < 0f)
            {
                return;
            }

            // With extra lines off, the loop ends after its first pass, which has at most added
            // the cross-wise set around the central line.
            if (labObj.boolDates[1] == false || fLineStep == 0f)
            {
                return;
            }

            fLineOffset += fLineStep;
        }
    }

    // 为运行计算准备数据
    public void PreparObjDatasForRun()
    {
        // Copies every start value, the vector included, into the live set, then places the
        // transform and body scale from them. Update calls this every stopped frame, so anything
        // that changes only the live values while iPlayStation is 0 is undone on the next frame.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];

        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
        base.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
    }

    // 在轨迹停止后需要处理的动作
    public void DealObjDatasInUpdate_Stop()
    {
        // Reads the start values back from the scene: position times dScale, euler angles in
        // degrees as Unity reports them, and gmeBody's x, y, z scale as length, height and width.
        // It mirrors the placement in PreparObjDatasForRun, so running one after the other changes
        // values only by float rounding and angle normalisation.
        labObj.x0 = gameObject.transform.position.x * NewtonCommon.dScale;
        labObj.y0 = gameObject.transform.position.y * NewtonCommon.dScale;
        labObj.z0 = gameObject.transform.position.z * NewtonCommon.dScale;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
    }

    // 在轨迹运行和暂停时将数据记入以备图像显示和数据保存用
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        // Same reads as DealObjDatasInUpdate_Stop, written into the live values; Update calls it
        // only when iPlayStation is 1 or 2, and the start values stay untouched.
        labObj.x = gameObject.transform.position.x * NewtonCommon.dScale;
        labObj.y = gameObject.transform.position.y * NewtonCommon.dScale;
        labObj.z = gameObject.transform.position.z * NewtonCommon.dScale;

        labObj.rx = gameObject.transform.eulerAngles.x;
        labObj.ry = gameObject.transform.eulerAngles.y;
        labObj.rz = gameObject.transform.eulerAngles.z;

        labObj.dLength = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth = gmeBody.transform.localScale.z * NewtonCommon.dScale;
    }

    // 设置修改物体属性的 property form
    void SetPropertyPanel()
    {
        // Rebuilds Lab3D.propertySets from scratch with 24 rows in a fixed order: title, name,
        // vector x/y/z, blank, title, colour, show, diameter, line, arrow, title, position x/y/z,
        // title, angles x/y/z, title, size x/y/z. ApplyPropertyPanel reads them back by position
        // only, so adding, removing or reordering a row here needs the same change there.
        PropertySet propertySet;

        // 先删除在 Lab3D 中的设置集合 propertySets
        Lab3D.propertySets.Clear();

        // 更新尺寸（初始值）属性控制面板内容
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);

        Lab3D.PropertyContentHeight = 300f;

        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        // 给 propertySet 的各个属性赋值，最后把 propertySet 添加到 propertySets 集合中去
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "dNewtonVector";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Name";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "String";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_x";
        propertySet.strEnd = "(m)";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        // Vector rows show the start vector, not the live one; ApplyPropertyPanel writes the
        // result to both.
        propertySet.dProperty = labObj.dNewtonVector0[0].x;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_y";
        propertySet.strEnd = "(m)";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = labObj.dNewtonVector0[0].y;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_z";
        propertySet.strEnd = "(m)";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = labObj.dNewtonVector0[0].z;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "Blank";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Option";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Color";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Color";
        propertySet.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_Show";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Toggle";
        propertySet.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_Diameter";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Float";
        // Shown as the reciprocal of the spacing: the default 1.2 appears as about 0.833 and
        // ApplyPropertyPanel inverts it back. The 0.1 and 2 bounds correspond to spacings of 10
        // and 0.5.
        propertySet.fProperty = 1f / labObj.floatDates[0];
        propertySet.dmin = 0.1;
        propertySet.dmax = 2;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_Line";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Toggle";
        propertySet.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_Arrow";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Toggle";
        propertySet.bProperty = labObj.boolDates[2];
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Position";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_x";
        propertySet.strEnd = "(m)";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        // Formatting with Lab3D.strNumberRule before parsing makes the form show the value rounded
        // to that format rather than the full float.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_y";
        propertySet.strEnd = "(m)";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_z";
        propertySet.strEnd = "(m)";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "EulerAngles";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_x";
        propertySet.strEnd = "(°)";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Angle rows allow -360 to 360 inclusive, while the other numeric rows allow the whole
        // float range.
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_y";
        propertySet.strEnd = "(°)";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_z";
        propertySet.strEnd = "(°)";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Scale";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_x";
        propertySet.strEnd = "(m)";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        // The size rows are labelled _x, _y, _z but hold dLength0, dWidth0 and dHeight0 in that
        // order, while gmeBody's y scale is height and z is width; ApplyPropertyPanel reads them
        // in the same order, so each value returns to the field it came from.
        propertySet.dProperty = double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_y";
        propertySet.strEnd = "(m)";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "_z";
        propertySet.strEnd = "(m)";
        propertySet.strType = "Float";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dHeight0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }

    // 应用修改物体属性的 property form
    void ApplyPropertyPanel()
    {
        // Reads rows strictly by position; each bare i++ steps over a title or blank row, matching
        // SetPropertyPanel's order. In the vector line C# evaluates the three arguments left to
        // right, so they take rows 2, 3 and 4.
        int i = 0;

        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;

        labObj.dNewtonVector0[0] = new Vector3((float)Lab3D.propertySets[i++].dProperty, (float)Lab3D.propertySets[i++].dProperty, (float)Lab3D.propertySets[i++].dProperty);
        // The live vector is set too, so the rebuild at the end uses the new vector even while
        // running.
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        i++;
        i++;

        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
        labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
        // Spacing is 1 / fProperty: 0.5 gives 2, and 0 gives positive infinity in float arithmetic
        // rather than an exception.
        labObj.floatDates[0] = 1f / Lab3D.propertySets[i++].fProperty;
        labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;
        labObj.boolDates[2] = Lab3D.propertySets[i++].bProperty;
        i++;

        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;

        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        i++;

        labObj.dLength0 = Lab3D.propertySets[i++].dProperty;
        labObj.dWidth0 = Lab3D.propertySets[i++].dProperty;
        labObj.dHeight0 = Lab3D.propertySets[i++].dProperty;

        // Places the object from the new start values directly; the live position, angles and size
        // are not copied here, and while stopped the next Update's PreparObjDatasForRun copies
        // them over.
        base.gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
        base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0);
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength0 / NewtonCommon.dScale), (float)(labObj.dHeight0 / NewtonCommon.dScale), (float)(labObj.dWidth0 / NewtonCommon.dScale));

        // Forcing past the scale test means an edit to position or angles alone, which
        // ReFreshArrow does not watch, still rebuilds the lines.
        VecOldScale = -gmeBody.transform.localScale;
        ReFreshArrow();
    }

    // 设置测试面板的图层为 Ignore Raycast
    public void SetLayerToDefault()
    {
        // Acts only when the first panel is on "_Leader", and only that panel is checked, so all
        // six are treated as sharing one layer. A panel on any third layer makes both this and
        // SetLayerToTestPaper do nothing.
        if (gmePanelTest1.layer != LayerMask.NameToLayer("_Leader"))
            return;

        gmePanelTest1.layer = LayerMask.NameToLayer("Ignore Raycast");
        gmePanelTest2.layer = LayerMask.NameToLayer("Ignore Raycast");
        gmePanelTest3.layer = LayerMask.NameToLayer("Ignore Raycast");
        gmePanelTest4.layer = LayerMask.NameToLayer("Ignore Raycast");
        gmePanelTest5.layer = LayerMask.NameToLayer("Ignore Raycast");
        gmePanelTest6.layer = LayerMask.NameToLayer("Ignore Raycast");
    }

	// 设置测试面板的图层为射线检测用的图层
	public void SetLayerToTestPaper()
	{
        // ReFreshArrow calls this before each rebuild; if panel 1 is already on "_Leader" the call
        // changes nothing.
        if (gmePanelTest1.layer != LayerMask.NameToLayer("Ignore Raycast"))
            return;

        gmePanelTest1.layer = LayerMask.NameToLayer("_Leader");
        gmePanelTest2.layer = LayerMask.NameToLayer("_Leader");
        gmePanelTest3.layer = LayerMask.NameToLayer("_Leader");
        gmePanelTest4.layer = LayerMask.NameToLayer("_Leader");
        gmePanelTest5.layer = LayerMask.NameToLayer("_Leader");
        gmePanelTest6.layer = LayerMask.NameToLayer("_Leader");
    }
}
