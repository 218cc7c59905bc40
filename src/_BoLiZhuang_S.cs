/*
 * Builds and maintains an editable box: eight corner handles (CubLine_0..7) define it, six pane
 * children are meshed over its faces, and ForSelect covers the whole volume. Awake places the
 * corners, moves the root to their centre and registers a LabObjectOptics record in Lab3D.labObjs.
 * Start pushes that record onto the transform, restores the corners and builds the meshes. Each
 * Update copies the live transform and corners back into the record. LateUpdate handles mouse or
 * VR-trigger picks, drags one corner with its neighbours kept aligned, and recentres and remeshes
 * on release.
 */
using System;
using UnityEngine;


public class _BoLiZhuang_S : MonoBehaviour
{
    /// <summary>
    /// BoLi_1..BoLi_6 each get a flat mesh over four corners in CreatMesh. ForSelect gets a closed
    /// mesh over all eight corners. EmptyGam is only a temporary parent used while the root is
    /// moved.
    /// </summary>
    private GameObject BoLi_1, BoLi_2, BoLi_3, BoLi_4, BoLi_5, BoLi_6;
    private GameObject ForSelect, EmptyGam;
    /// <summary>
    /// Corner layout as placed in Awake: corners 0–3 sit at x −0.02 and 4–7 at x +0.02; corners 0,
    /// 1, 6 and 7 sit at y 0.15 and the rest at y 0; even-numbered corners sit at z −0.075 and odd
    /// ones at z +0.075.
    /// </summary>
    private GameObject CubLine_0;           //左3--left3↓
    private GameObject CubLine_1;           //左4--left4↑
    private GameObject CubLine_2;           //前5--front5←
    private GameObject CubLine_3;           //前6--front6→
    private GameObject CubLine_4;           //后1--back1←
    private GameObject CubLine_5;           //后2--back2→
    private GameObject CubLine_6;           //右1--right1↑
    private GameObject CubLine_7;           //右2--right2↓
    /// <summary>
    /// obj is the corner picked last and drives the drag branch in LateUpdate. ParentObj decides
    /// whether the corners are shown; null hides them.
    /// </summary>
    private GameObject obj,ParentObj;
    /// <summary>
    /// Each array holds exactly eight vertices and is refilled and reassigned on every CreatMesh
    /// call, so its length must match the highest triangle index plus one.
    /// </summary>
    private Vector3[] MeshVertices_0 = new Vector3[8], MeshVertices_1 = new Vector3[8], MeshVertices_2 = new Vector3[8], MeshVertices_3 = new Vector3[8], MeshVertices_4 = new Vector3[8], MeshVertices_5 = new Vector3[8], MeshVertices_6, MeshVertices_Select = new Vector3[8];
    private int[] MeshTriangles_0, MeshTriangles_1, MeshTriangles_2, MeshTriangles_3, MeshTriangles_4, MeshTriangles_5, MeshTriangles_6, MeshTriangles_Select;

    /// <summary>
    /// Is3D is set while the orthographic limit types are in force, and Is2D while the perspective
    /// ones are. Update uses them to rewrite the limits only on a projection switch. DrawMash stays
    /// true from the pick of a corner until the release.
    /// </summary>
    private bool Is2D, Is3D, DrawMash;
    /// <summary>
    /// labObj is the record shared with Lab3D, the property panel and LabProgram. TC holds the
    /// TCControler of the corner dragged most recently; it is enabled during the drag and disabled
    /// on release.
    /// </summary>
    private LabObjectOptics labObj;
    private TCControler TC;

    /// <summary>
    /// Order matters here. First the children are looked up and the corners are placed and renamed.
    /// Next the root is moved to the corners' centre. Only then is labObj filled and registered, so
    /// the record captures the recentred transform and the final corner positions.
    /// </summary>
    void Awake()
    {
        int i, iNO;

        BoLi_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_1");
        BoLi_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_2");
        BoLi_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_3");
        BoLi_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_4");
        BoLi_5 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_5");
        BoLi_6 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_6");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelect");
        CubLine_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_0");
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_4");
        CubLine_5 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_5");
        CubLine_6 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_6");
        CubLine_7 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_7");
        // Group_Objects is only parked under briefly below, so the root can move without dragging
        // its children along.
        EmptyGam = GameObject.Find("Group_Objects");

        // The offsets are added in world space and ignore the root's rotation and scale, which
        // gives a box 0.04 wide in x and 0.15 in both y and z.
        CubLine_0.transform.position = new Vector3(-0.02f, 0.15f, -0.075f) + gameObject.transform.position;
        CubLine_1.transform.position = new Vector3(-0.02f, 0.15f,  0.075f) + gameObject.transform.position;
        CubLine_2.transform.position = new Vector3(-0.02f, 0f,    -0.075f) + gameObject.transform.position;
        CubLine_3.transform.position = new Vector3(-0.02f, 0f,     0.075f) + gameObject.transform.position;
        CubLine_4.transform.position = new Vector3( 0.02f, 0f,    -0.075f) + gameObject.transform.position;
        CubLine_5.transform.position = new Vector3( 0.02f, 0f,     0.075f) + gameObject.transform.position;
        CubLine_6.transform.position = new Vector3( 0.02f, 0.15f, -0.075f) + gameObject.transform.position;
        CubLine_7.transform.position = new Vector3( 0.02f, 0.15f,  0.075f) + gameObject.transform.position;

        // Post-increment: if Lab3D.ObjNameNO is 5, the object becomes "BoLiZhuang5" and the
        // counter moves on to 6.
        gameObject.name = "BoLiZhuang" + Lab3D.ObjNameNO++;
        ParentObj = gameObject;
        ParentObj.name = gameObject.name;

        //顶点对象名
        CubLine_0.name = gameObject.name + "CubLine_0";
        // Each corner name is the root name plus a fixed suffix, so LateUpdate can tell this
        // object's corners from those of other instances by plain string comparison.
        CubLine_1.name = gameObject.name + "CubLine_1";
        CubLine_2.name = gameObject.name + "CubLine_2";
        CubLine_3.name = gameObject.name + "CubLine_3";
        CubLine_4.name = gameObject.name + "CubLine_4";
        CubLine_5.name = gameObject.name + "CubLine_5";
        CubLine_6.name = gameObject.name + "CubLine_6";
        CubLine_7.name = gameObject.name + "CubLine_7";

        //以各顶点中心为本体位置
        BoLi_1.transform.SetParent(EmptyGam.transform);
        // SetParent without a second argument keeps world positions. Parking every child under
        // EmptyGam therefore lets the root move below while the panes and corners stay exactly
        // where they are.
        BoLi_2.transform.SetParent(EmptyGam.transform);
        BoLi_3.transform.SetParent(EmptyGam.transform);
        BoLi_4.transform.SetParent(EmptyGam.transform);
        BoLi_5.transform.SetParent(EmptyGam.transform);
        BoLi_6.transform.SetParent(EmptyGam.transform);

        CubLine_0.transform.SetParent(EmptyGam.transform);
        CubLine_1.transform.SetParent(EmptyGam.transform);
        CubLine_2.transform.SetParent(EmptyGam.transform);
        CubLine_3.transform.SetParent(EmptyGam.transform);
        CubLine_4.transform.SetParent(EmptyGam.transform);
        CubLine_5.transform.SetParent(EmptyGam.transform);
        CubLine_6.transform.SetParent(EmptyGam.transform);
        CubLine_7.transform.SetParent(EmptyGam.transform);
        ForSelect.transform.SetParent(EmptyGam.transform);

        // Takes the x midpoint of corners 0 and 6, the y midpoint of 0 and 2, and the z midpoint
        // of 0 and 1. With the root first at (1, 2, 3), the corners span x 0.98–1.02, y 2–2.15 and
        // z 2.925–3.075, so the root moves to (1, 2.075, 3).
        gameObject.transform.position = new Vector3(
            (CubLine_0.transform.position.x + CubLine_6.transform.position.x) / 2f,
            (CubLine_0.transform.position.y + CubLine_2.transform.position.y) / 2f,
            (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);

        // Reattaching keeps each corner's world position, so the corners now have local
        // coordinates centred on the root, for example (−0.02, 0.075, −0.075) for corner 0 under
        // an unrotated, unit-scale root.
        BoLi_1.transform.SetParent(gameObject.transform);
        BoLi_2.transform.SetParent(gameObject.transform);
        BoLi_3.transform.SetParent(gameObject.transform);
        BoLi_4.transform.SetParent(gameObject.transform);
        BoLi_5.transform.SetParent(gameObject.transform);
        BoLi_6.transform.SetParent(gameObject.transform);

        CubLine_0.transform.SetParent(gameObject.transform);
        CubLine_1.transform.SetParent(gameObject.transform);
        CubLine_2.transform.SetParent(gameObject.transform);
        CubLine_3.transform.SetParent(gameObject.transform);
        CubLine_4.transform.SetParent(gameObject.transform);
        CubLine_5.transform.SetParent(gameObject.transform);
        CubLine_6.transform.SetParent(gameObject.transform);
        CubLine_7.transform.SetParent(gameObject.transform);
        ForSelect.transform.SetParent(gameObject.transform);

        // Panes and ForSelect are put back at the root's origin. Their local space then matches
        // the root's, and CreatMesh depends on that because it builds their vertices with the
        // root's InverseTransformPoint.
        BoLi_1.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_2.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_3.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_4.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_5.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_6.transform.localPosition = new Vector3(0f, 0f, 0f);
        ForSelect.transform.localPosition = new Vector3(0f, 0f, 0f);

        // 动态添加顶点对象field
        labObj = new LabObjectOptics();
        // labObj links the scene object to the lab record. Most of the fields below are initial
        // values that Start and PreparObjDatasForRun later read back.
        labObj.gmeObj = gameObject;
        labObj.name = gameObject.name;

        //显示名不可重复
        iNO = 0;
        // Because the counter was already advanced above, the display suffix starts one higher
        // than the suffix in gameObject.name. With ObjNameNO now 6, the first candidate is
        // "BoLiZhuang6".
        labObj.showName = "BoLiZhuang" + (Lab3D.ObjNameNO + iNO);
        // The scan ends only after a full pass finds no equal showName. If "BoLiZhuang6" and
        // "BoLiZhuang7" already exist, the candidate goes from 6 to 7 to 8.
        for (i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj)
            {
                continue;
            }

            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNO++;
                labObj.showName = "BoLiZhuang" + (Lab3D.ObjNameNO + iNO);
                // Setting i to −1 lets the loop's i++ restart the scan at index 0, so every
                // earlier entry is checked again against the new candidate.
                i = -1;
            }
        }

        //上属节点名名
        labObj.parentName = String.Empty;
        //标识prefab名
        labObj.prefabName = "_BoLiZhuang_S";
        //标准化名称
        labObj.type = "BoLiZhuang";
        labObj.iSelectOrder = 1;

        // The launch-time transform is kept apart from the x0/rx0 fields set further down, which
        // Update keeps overwriting.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic main camera selects limit type 0 on all three axes and marks Is3D; a
        // perspective one selects type 2 and marks Is2D. Update reapplies the same choice whenever
        // the projection changes.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is2D = true;
        }

        // The movement box is the scene's desktop bounds shrunk by fixed margins: 1 on each x
        // side, 2.075 at the bottom and 1 at the top in y, and 1.25 on each z side.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2.075f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y          - 1f, Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        //折射率
        labObj.floatDates.Add(gameObject.GetComponent<ZheSheLv_S>().N);

        // 各顶点位置
        labObj.vector3Dates.Add(CubLine_0.transform.position);
        // Index n of vector3Dates holds the world position of CubLine_n. Start and
        // DealObjDatasInUpdate_RuningAndPause both read or write by that index, so the order of
        // these eight adds must not change.
        labObj.vector3Dates.Add(CubLine_1.transform.position);
        labObj.vector3Dates.Add(CubLine_2.transform.position);
        labObj.vector3Dates.Add(CubLine_3.transform.position);
        labObj.vector3Dates.Add(CubLine_4.transform.position);
        labObj.vector3Dates.Add(CubLine_5.transform.position);
        labObj.vector3Dates.Add(CubLine_6.transform.position);
        labObj.vector3Dates.Add(CubLine_7.transform.position);

        // These start equal to the recentred root transform but are overwritten every frame by
        // DealObjDatasInUpdate_RuningAndPause.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;

        //设置菜单
        labObj.labMenu = new LabMenu();
        // Two menu entries, with iCount, strMenu and iMenuState all sized 2. Index 0 is the delete
        // entry and index 1 the setting entry.
        labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        //菜单状态
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "|-Delete++";
        labObj.labMenu.iMenuState[0] = 2; // 2可选,1遮盖
        labObj.labMenu.strMenu[1] = "⊙-Setting++";
        labObj.labMenu.iMenuState[1] = 2; // 2可选,1遮盖

        labObj.settingDialogName = "BoLiZhuang_S";

        // The record is added only after all of its fields are set. It was therefore absent from
        // the showName scan above, and nothing reading Lab3D.labObjs sees it half-filled.
        Lab3D.labObjs.Add(labObj);
    }

    /// <summary>
    /// Start runs after every Awake, so labObj is complete by then. It applies the record to the
    /// scene, rebuilds the meshes and publishes six program variables.
    /// </summary>
    void Start()
    {
        LabProgram.BL B;

        // Writing position, rotation and scale to the root also carries the child corners, which
        // is why their saved world positions are restored straight after.
        PreparObjDatasForRun();

        // Corner n goes back to vector3Dates[n], so the box shape stored in the record wins over
        // wherever the root's transform change moved the corners.
        CubLine_0.transform.position = labObj.vector3Dates[0];
        CubLine_1.transform.position = labObj.vector3Dates[1];
        CubLine_2.transform.position = labObj.vector3Dates[2];
        CubLine_3.transform.position = labObj.vector3Dates[3];
        CubLine_4.transform.position = labObj.vector3Dates[4];
        CubLine_5.transform.position = labObj.vector3Dates[5];
        CubLine_6.transform.position = labObj.vector3Dates[6];
        CubLine_7.transform.position = labObj.vector3Dates[7];

        // The mesh is built only once the corners hold their final positions; vertices are taken
        // relative to the root as it stands now.
        CreatMesh();

        // Each entry's name is showName plus a suffix, and both strValue and strInitValue start
        // from the current value of x, y, z, rx, ry or rz. The names are built once here, from
        // showName as it stands at Start.
        B = new LabProgram.BL();
        B.name = labObj.showName + ".x ¤Left5";
        B.strValue = B.strInitValue = labObj.x.ToString();
        B.strType = string.Empty;
        B.strNote = "<上属节点名>";

        LabProgram.BLs.Add(B);

        B = new LabProgram.BL();
        B.name = labObj.showName + ".y ¤Left6";
        B.strValue = B.strInitValue = labObj.y.ToString();
        B.strType = string.Empty;
        B.strNote = "<上属节点名>";

        LabProgram.BLs.Add(B);

        B = new LabProgram.BL();
        B.name = labObj.showName + ".z ¤Left7";
        B.strValue = B.strInitValue = labObj.z.ToString();
        B.strType = string.Empty;
        B.strNote = "<上属节点名>";

        LabProgram.BLs.Add(B);

        B = new LabProgram.BL();
        B.name = labObj.showName + ".rx ¤Left15";
        B.strValue = B.strInitValue = labObj.rx.ToString();
        B.strType = string.Empty;
        B.strNote = "<上属节点名>";

        LabProgram.BLs.Add(B);

        B = new LabProgram.BL();
        B.name = labObj.showName + ".ry ¤Right15";
        B.strValue = B.strInitValue = labObj.ry.ToString();
        B.strType = string.Empty;
        B.strNote = "<上属节点名>";

        LabProgram.BLs.Add(B);

        B = new LabProgram.BL();
        B.name = labObj.showName + ".rz ¤Left16";
        B.strValue = B.strInitValue = labObj.rz.ToString();
        B.strType = string.Empty;
        B.strNote = "<上属节点名>";

        LabProgram.BLs.Add(B);
    }

    /// <summary>
    /// Runs the record sync, then the projection check, then the Lab3D position and velocity fixes,
    /// in that order every frame.
    /// </summary>
    void Update()
    {
        // The sync runs before FixPosition. The x0..rz0 values recorded this frame are therefore
        // the pre-fix transform, and any correction is picked up on the next frame.
        DealObjDatasInUpdate_RuningAndPause();

        // Only a change of projection rewrites the limit types. For example, going from
        // orthographic to perspective finds Is3D set and switches the limit types to 2.
        if (Camera.main.orthographic)
        {
            if (Is2D)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
                Is3D = true;
                Is2D = false;
            }
        }
        else
        {
            if (Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }

        // labObj is passed after its limit types are current, so both fixes see the projection
        // state of this frame.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    /// <summary>
    /// Runs after Update. It works out which corner or object was picked, ends a drag on release,
    /// propagates a dragged corner to its neighbours while dragging, and finally shows or hides the
    /// corner handles.
    /// </summary>
    void LateUpdate()
    {
        //VR手柄扳机按下时选取顶点
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            // The VR path compares the pointed object's name with this root's eight corner names.
            // A match starts a drag only when that corner is on the "Tracker" layer.
            if (ShowLine.UseObj.name == gameObject.name + "CubLine_0" ||
                ShowLine.UseObj.name == gameObject.name + "CubLine_1" ||
                ShowLine.UseObj.name == gameObject.name + "CubLine_2" ||
                ShowLine.UseObj.name == gameObject.name + "CubLine_3" ||
                ShowLine.UseObj.name == gameObject.name + "CubLine_4" ||
                ShowLine.UseObj.name == gameObject.name + "CubLine_5" ||
                ShowLine.UseObj.name == gameObject.name + "CubLine_6" ||
                ShowLine.UseObj.name == gameObject.name + "CubLine_7")
            {
                obj = ShowLine.UseObj;
                // Unlike the mouse path below, ParentObj changes here only for a Tracker-layer
                // corner. A corner on another layer leaves both ParentObj and DrawMash as they
                // were.
                if (obj.layer == LayerMask.NameToLayer("Tracker"))
                {
                    ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                    DrawMash = true;
                }
            }
            else if (ShowLine.UseObj.name == gameObject.name)
            {
                // Picking the root itself makes it the parent, so the corner handles are shown in
                // the visibility block below.
                ParentObj = gameObject;
            }
            else
            {
                // Anything else picked by the trigger clears ParentObj, and the visibility block
                // then hides this object's corners.
                ParentObj = null;
            }
        }

        //鼠标按下时选取顶点
        if (Input.GetMouseButtonDown(0))
        {
            // Runs after the VR block. If the trigger and the mouse button go down in the same
            // frame, the mouse result overwrites ParentObj.
            if (Lab3D.lastSelectedGmeObjName == gameObject.name + "CubLine_0" ||
                Lab3D.lastSelectedGmeObjName == gameObject.name + "CubLine_1" ||
                Lab3D.lastSelectedGmeObjName == gameObject.name + "CubLine_2" ||
                Lab3D.lastSelectedGmeObjName == gameObject.name + "CubLine_3" ||
                Lab3D.lastSelectedGmeObjName == gameObject.name + "CubLine_4" ||
                Lab3D.lastSelectedGmeObjName == gameObject.name + "CubLine_5" ||
                Lab3D.lastSelectedGmeObjName == gameObject.name + "CubLine_6" ||
                Lab3D.lastSelectedGmeObjName == gameObject.name + "CubLine_7")
            {
                // The picked corner is found as a child of this root by its full prefixed name,
                // which works because the corners were reparented under the root in Awake.
                obj = Lab3D.GetChildGameObjectByName(gameObject, Lab3D.lastSelectedGmeObjName);
                // Here ParentObj is updated for any corner, while DrawMash is set only when the
                // corner is on the Tracker layer.
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                if (obj.layer == LayerMask.NameToLayer("Tracker"))
                {
                    DrawMash = true;
                }
            }
            else if (Lab3D.lastSelectedGmeObjName == gameObject.name)
            {
                ParentObj = gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }
        else if ((Input.GetMouseButtonUp(0) || (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame)) && DrawMash)
        {
            //拖动结束: 以各顶点中心重定本体位置
            DrawMash = false;
            // TC is the controller enabled during the last drag frame. Disabling it here ends that
            // corner's movement before the root is recentred.
            TC.enabled = false;

            // Repeats the Awake recentring. Every child is parked, the root moves to the new
            // corner centre, and the children are reattached with their world positions kept.
            BoLi_1.transform.SetParent(EmptyGam.transform);
            BoLi_2.transform.SetParent(EmptyGam.transform);
            BoLi_3.transform.SetParent(EmptyGam.transform);
            BoLi_4.transform.SetParent(EmptyGam.transform);
            BoLi_5.transform.SetParent(EmptyGam.transform);
            BoLi_6.transform.SetParent(EmptyGam.transform);
            CubLine_0.transform.SetParent(EmptyGam.transform);
            CubLine_1.transform.SetParent(EmptyGam.transform);
            CubLine_2.transform.SetParent(EmptyGam.transform);
            CubLine_3.transform.SetParent(EmptyGam.transform);
            CubLine_4.transform.SetParent(EmptyGam.transform);
            CubLine_5.transform.SetParent(EmptyGam.transform);
            CubLine_6.transform.SetParent(EmptyGam.transform);
            CubLine_7.transform.SetParent(EmptyGam.transform);
            ForSelect.transform.SetParent(EmptyGam.transform);

            // Example with an unrotated, unit-scale root: if corner 0 was dragged to local (−0.05,
            // 0.10), its aligned neighbours put corner 6 at local x 0.02 and corner 2 at local y
            // −0.075. The root then shifts by (−0.015, 0.0125, 0).
            gameObject.transform.position = new Vector3(
                (CubLine_0.transform.position.x + CubLine_6.transform.position.x) / 2f,
                (CubLine_0.transform.position.y + CubLine_2.transform.position.y) / 2f,
                (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);

            BoLi_1.transform.SetParent(gameObject.transform);
            BoLi_2.transform.SetParent(gameObject.transform);
            BoLi_3.transform.SetParent(gameObject.transform);
            BoLi_4.transform.SetParent(gameObject.transform);
            BoLi_5.transform.SetParent(gameObject.transform);
            BoLi_6.transform.SetParent(gameObject.transform);
            CubLine_0.transform.SetParent(gameObject.transform);
            CubLine_1.transform.SetParent(gameObject.transform);
            CubLine_2.transform.SetParent(gameObject.transform);
            CubLine_3.transform.SetParent(gameObject.transform);
            CubLine_4.transform.SetParent(gameObject.transform);
            CubLine_5.transform.SetParent(gameObject.transform);
            CubLine_6.transform.SetParent(gameObject.transform);
            CubLine_7.transform.SetParent(gameObject.transform);
            ForSelect.transform.SetParent(gameObject.transform);

            BoLi_1.transform.localPosition = new Vector3(0f, 0f, 0f);
            BoLi_2.transform.localPosition = new Vector3(0f, 0f, 0f);
            BoLi_3.transform.localPosition = new Vector3(0f, 0f, 0f);
            BoLi_4.transform.localPosition = new Vector3(0f, 0f, 0f);
            BoLi_5.transform.localPosition = new Vector3(0f, 0f, 0f);
            BoLi_6.transform.localPosition = new Vector3(0f, 0f, 0f);
            ForSelect.transform.localPosition = new Vector3(0f, 0f, 0f);

            // Moving the root changed every corner's root-local coordinates, so all vertex arrays
            // and colliders are rebuilt to match.
            CreatMesh();
        }

        //拖动顶点时其余顶点随之对齐
        if (DrawMash)
        {
            // Whichever corner is held sets x and/or y on the corners sharing its face or edge,
            // keeping the box's faces flat in root-local space. No branch writes any corner's z.
            if (obj.name == gameObject.name + "CubLine_0")
            {
                // The held corner's controller is fetched and enabled on every drag frame, and TC
                // keeps it for the release branch.
                TC = CubLine_0.GetComponent<TCControler>();
                TC.enabled = true;
                // Example with corner 0 dragged to local (−0.05, 0.10, −0.075): corner 1 becomes
                // (−0.05, 0.10, 0.075), corners 2 and 3 take x −0.05, and corners 6 and 7 take y
                // 0.10.
                CubLine_1.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, CubLine_1.transform.localPosition.z);
                CubLine_2.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, CubLine_2.transform.localPosition.z);
                CubLine_3.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x, CubLine_3.transform.localPosition.y, CubLine_3.transform.localPosition.z);
                CubLine_6.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, CubLine_6.transform.localPosition.z);
                CubLine_7.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x, CubLine_0.transform.localPosition.y, CubLine_7.transform.localPosition.z);
            }
            else if (obj.name == gameObject.name + "CubLine_1")
            {
                TC = CubLine_1.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x, CubLine_1.transform.localPosition.y, CubLine_0.transform.localPosition.z);
                CubLine_2.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x, CubLine_2.transform.localPosition.y, CubLine_2.transform.localPosition.z);
                CubLine_3.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x, CubLine_3.transform.localPosition.y, CubLine_3.transform.localPosition.z);
                CubLine_6.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x, CubLine_1.transform.localPosition.y, CubLine_6.transform.localPosition.z);
                CubLine_7.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x, CubLine_1.transform.localPosition.y, CubLine_7.transform.localPosition.z);
            }
            else if (obj.name == gameObject.name + "CubLine_2")
            {
                TC = CubLine_2.GetComponent<TCControler>();
                TC.enabled = true;
                // Corner 2 is a bottom corner, so it passes its x to corners 0 and 1, both x and y
                // to corner 3, and its y to corners 4 and 5.
                CubLine_0.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x, CubLine_0.transform.localPosition.y, CubLine_0.transform.localPosition.z);
                CubLine_1.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x, CubLine_1.transform.localPosition.y, CubLine_1.transform.localPosition.z);
                CubLine_3.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, CubLine_3.transform.localPosition.z);
                CubLine_4.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, CubLine_4.transform.localPosition.z);
                CubLine_5.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x, CubLine_2.transform.localPosition.y, CubLine_5.transform.localPosition.z);
            }
            else if (obj.name == gameObject.name + "CubLine_3")
            {
                TC = CubLine_3.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x, CubLine_0.transform.localPosition.y, CubLine_0.transform.localPosition.z);
                CubLine_1.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x, CubLine_1.transform.localPosition.y, CubLine_1.transform.localPosition.z);
                CubLine_2.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x, CubLine_3.transform.localPosition.y, CubLine_2.transform.localPosition.z);
                CubLine_4.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x, CubLine_3.transform.localPosition.y, CubLine_4.transform.localPosition.z);
                CubLine_5.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x, CubLine_3.transform.localPosition.y, CubLine_5.transform.localPosition.z);
            }
            else if (obj.name == gameObject.name + "CubLine_4")
            {
                TC = CubLine_4.GetComponent<TCControler>();
                TC.enabled = true;
                // Corner 4 is on the +x bottom edge, so it shares y with corners 2 and 3, x and y
                // with corner 5, and x with corners 6 and 7.
                CubLine_2.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x, CubLine_4.transform.localPosition.y, CubLine_2.transform.localPosition.z);
                CubLine_3.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x, CubLine_4.transform.localPosition.y, CubLine_3.transform.localPosition.z);
                CubLine_5.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x, CubLine_4.transform.localPosition.y, CubLine_5.transform.localPosition.z);
                CubLine_6.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x, CubLine_6.transform.localPosition.y, CubLine_6.transform.localPosition.z);
                CubLine_7.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x, CubLine_7.transform.localPosition.y, CubLine_7.transform.localPosition.z);
            }
            else if (obj.name == gameObject.name + "CubLine_5")
            {
                TC = CubLine_5.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_2.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x, CubLine_5.transform.localPosition.y, CubLine_2.transform.localPosition.z);
                CubLine_3.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x, CubLine_5.transform.localPosition.y, CubLine_3.transform.localPosition.z);
                CubLine_4.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x, CubLine_5.transform.localPosition.y, CubLine_4.transform.localPosition.z);
                CubLine_6.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x, CubLine_6.transform.localPosition.y, CubLine_6.transform.localPosition.z);
                CubLine_7.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x, CubLine_7.transform.localPosition.y, CubLine_7.transform.localPosition.z);
            }
            else if (obj.name == gameObject.name + "CubLine_6")
            {
                TC = CubLine_6.GetComponent<TCControler>();
                TC.enabled = true;
                // Corner 6 is on the +x top edge, so it shares y with corners 0 and 1, x with
                // corners 4 and 5, and x and y with corner 7.
                CubLine_0.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x, CubLine_6.transform.localPosition.y, CubLine_0.transform.localPosition.z);
                CubLine_1.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x, CubLine_6.transform.localPosition.y, CubLine_1.transform.localPosition.z);
                CubLine_4.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, CubLine_4.transform.localPosition.z);
                CubLine_5.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x, CubLine_5.transform.localPosition.y, CubLine_5.transform.localPosition.z);
                CubLine_7.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, CubLine_7.transform.localPosition.z);
            }
            else if (obj.name == gameObject.name + "CubLine_7")
            {
                TC = CubLine_7.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x, CubLine_7.transform.localPosition.y, CubLine_0.transform.localPosition.z);
                CubLine_1.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x, CubLine_7.transform.localPosition.y, CubLine_1.transform.localPosition.z);
                CubLine_4.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x, CubLine_4.transform.localPosition.y, CubLine_4.transform.localPosition.z);
                CubLine_5.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x, CubLine_5.transform.localPosition.y, CubLine_5.transform.localPosition.z);
                CubLine_6.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x, CubLine_7.transform.localPosition.y, CubLine_6.transform.localPosition.z);
            }

            // The meshes are rebuilt on every drag frame, so the panes follow the corner while it
            // moves. The root stays put until the release.
            CreatMesh();
        }

        //顶点显隐
        if (ParentObj == null)
        {
            // CubLine_1's active state stands for all eight corners, so all eight are switched
            // together and only when the state is wrong.
            if (CubLine_1.activeSelf)
            {
                CubLine_0.SetActive(false);
                CubLine_1.SetActive(false);
                CubLine_2.SetActive(false);
                CubLine_3.SetActive(false);
                CubLine_4.SetActive(false);
                CubLine_5.SetActive(false);
                CubLine_6.SetActive(false);
                CubLine_7.SetActive(false);
            }
        }
        else if (ParentObj.name == gameObject.name)
        {
            // A parent with this root's name shows the handles; a corner parent whose root is this
            // object falls into this case too, as long as the names match.
            if (!CubLine_1.activeSelf)
            {
                CubLine_0.SetActive(true);
                CubLine_1.SetActive(true);
                CubLine_2.SetActive(true);
                CubLine_3.SetActive(true);
                CubLine_4.SetActive(true);
                CubLine_5.SetActive(true);
                CubLine_6.SetActive(true);
                CubLine_7.SetActive(true);
            }
        }
        else if (Lab3D.iShowModalLevel != 1 && CubLine_1.activeSelf)
        {
            // Another object being the parent hides the handles, except while
            // Lab3D.iShowModalLevel is 1.
            CubLine_0.SetActive(false);
            CubLine_1.SetActive(false);
            CubLine_2.SetActive(false);
            CubLine_3.SetActive(false);
            CubLine_4.SetActive(false);
            CubLine_5.SetActive(false);
            CubLine_6.SetActive(false);
            CubLine_7.SetActive(false);
        }
    }
  
    /// <summary>
    /// Rebuilds the six pane meshes, the ForSelect mesh and their box colliders from the current
    /// corner positions. Each world position is turned into root-local space, so the root must
    /// already be where it should be and the panes must sit at its local origin.
    /// </summary>
    public void CreatMesh()
    {
        //左面
        MeshVertices_0[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        // Each pane gets its four face corners twice: entries 4–7 repeat 0–3. This makes the
        // shared 36-index list below produce a flat, two-sided quad rather than a solid.
        MeshVertices_0[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_0[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_0[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_0[4] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_0[5] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_0[6] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_0[7] = transform.InverseTransformPoint(CubLine_3.transform.position);
        // Vertices are assigned before triangles so that no triangle index exceeds the vertex
        // count at the moment it is set. Reading MeshFilter.mesh gives this object its own mesh
        // instance to edit.
        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_0;
        // Because 4–7 repeat 0–3, side triangles such as 0,1,5 collapse to zero area (corners
        // 0,1,1). Of the rest, 0,3,1 and 0,2,3 wind one way and 5,6,4 and 5,7,6 (corners 1,2,0 and
        // 1,3,2) the other, so the quad faces both sides.
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };
        // The collider centre is set in local coordinates: at corner 0's x, midway between corners
        // 0 and 2 in y, and midway between 0 and 1 in z.
        BoLi_1.GetComponent<BoxCollider>().center = new Vector3(
            CubLine_0.transform.localPosition.x,
            (CubLine_0.transform.localPosition.y + CubLine_2.transform.localPosition.y) / 2f,
            (CubLine_0.transform.localPosition.z + CubLine_1.transform.localPosition.z) / 2f);
        // Zero thickness in x. The height is the world distance from corner 0 to corner 2, while
        // the depth is fixed at 0.15 and does not follow edits.
        BoLi_1.GetComponent<BoxCollider>().size = new Vector3(0f, Vector3.Distance(CubLine_0.transform.position, CubLine_2.transform.position), 0.15f);

        //右面
        MeshVertices_1[0] = transform.InverseTransformPoint(CubLine_4.transform.position);
        // Uses the four +x corners 4, 5, 6 and 7, in the same doubled layout as the pane above.
        MeshVertices_1[1] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_1[2] = transform.InverseTransformPoint(CubLine_6.transform.position);
        MeshVertices_1[3] = transform.InverseTransformPoint(CubLine_7.transform.position);
        MeshVertices_1[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_1[5] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_1[6] = transform.InverseTransformPoint(CubLine_6.transform.position);
        MeshVertices_1[7] = transform.InverseTransformPoint(CubLine_7.transform.position);
        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };
        // The centre sits at corner 6's local x, midway between corners 6 and 4 in y, and midway
        // between 6 and 7 in z. The size below keeps x at 0 and z at 0.15.
        BoLi_2.GetComponent<BoxCollider>().center = new Vector3(
            CubLine_6.transform.localPosition.x,
            (CubLine_6.transform.localPosition.y + CubLine_4.transform.localPosition.y) / 2f,
            (CubLine_6.transform.localPosition.z + CubLine_7.transform.localPosition.z) / 2f);
        BoLi_2.GetComponent<BoxCollider>().size = new Vector3(0f, Vector3.Distance(CubLine_6.transform.position, CubLine_4.transform.position), 0.15f);

        //前面
        MeshVertices_2[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        // Uses the +z corners 1, 7, 3 and 5.
        MeshVertices_2[1] = transform.InverseTransformPoint(CubLine_7.transform.position);
        MeshVertices_2[2] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[3] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_2[5] = transform.InverseTransformPoint(CubLine_7.transform.position);
        MeshVertices_2[6] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[7] = transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };
        // The centre and size are read from corners 2, 4 and 0, and the collider has zero depth in
        // z.
        BoLi_3.GetComponent<BoxCollider>().center = new Vector3(
            (CubLine_2.transform.localPosition.x + CubLine_4.transform.localPosition.x) / 2f,
            (CubLine_0.transform.localPosition.y + CubLine_2.transform.localPosition.y) / 2f,
            CubLine_2.transform.localPosition.z);
        BoLi_3.GetComponent<BoxCollider>().size = new Vector3(
            Vector3.Distance(CubLine_2.transform.position, CubLine_4.transform.position),
            Vector3.Distance(CubLine_2.transform.position, CubLine_0.transform.position),
            0f);

        //后面
        MeshVertices_3[0] = transform.InverseTransformPoint(CubLine_6.transform.position);
        // Uses the −z corners 6, 0, 4 and 2.
        MeshVertices_3[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[3] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_3[4] = transform.InverseTransformPoint(CubLine_6.transform.position);
        MeshVertices_3[5] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[7] = transform.InverseTransformPoint(CubLine_2.transform.position);
        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };
        // The centre and size are read from corners 3, 5 and 1, again with zero depth in z.
        BoLi_4.GetComponent<BoxCollider>().center = new Vector3(
            (CubLine_3.transform.localPosition.x + CubLine_5.transform.localPosition.x) / 2f,
            (CubLine_3.transform.localPosition.y + CubLine_1.transform.localPosition.y) / 2f,
            CubLine_3.transform.localPosition.z);
        BoLi_4.GetComponent<BoxCollider>().size = new Vector3(
            Vector3.Distance(CubLine_3.transform.position, CubLine_5.transform.position),
            Vector3.Distance(CubLine_3.transform.position, CubLine_1.transform.position),
            0f);

        //上面
        MeshVertices_4[0] = transform.InverseTransformPoint(CubLine_6.transform.position);
        // Uses the top corners 6, 7, 0 and 1. Its collider below has zero height in y and sits at
        // corner 1's local y.
        MeshVertices_4[1] = transform.InverseTransformPoint(CubLine_7.transform.position);
        MeshVertices_4[2] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_4[3] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_4[4] = transform.InverseTransformPoint(CubLine_6.transform.position);
        MeshVertices_4[5] = transform.InverseTransformPoint(CubLine_7.transform.position);
        MeshVertices_4[6] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_4[7] = transform.InverseTransformPoint(CubLine_1.transform.position);
        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };
        BoLi_5.GetComponent<BoxCollider>().center = new Vector3(
            (CubLine_1.transform.localPosition.x + CubLine_7.transform.localPosition.x) / 2f,
            CubLine_1.transform.localPosition.y,
            (CubLine_1.transform.localPosition.z + CubLine_0.transform.localPosition.z) / 2f);
        BoLi_5.GetComponent<BoxCollider>().size = new Vector3(
            Vector3.Distance(CubLine_1.transform.position, CubLine_7.transform.position),
            0f,
            Vector3.Distance(CubLine_1.transform.position, CubLine_0.transform.position));

        //下面
        MeshVertices_5[0] = transform.InverseTransformPoint(CubLine_2.transform.position);
        // Uses the bottom corners 2, 3, 4 and 5. Its collider is centred on the bottom corners at
        // corner 4's local y.
        MeshVertices_5[1] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[2] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_5[3] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_5[4] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[5] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[6] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_5[7] = transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_6.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        BoLi_6.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };
        // The centre comes from the bottom corners, while the size below is measured along corners
        // 1–7 and 1–0.
        BoLi_6.GetComponent<BoxCollider>().center = new Vector3(
            (CubLine_4.transform.localPosition.x + CubLine_2.transform.localPosition.x) / 2f,
            CubLine_4.transform.localPosition.y,
            (CubLine_4.transform.localPosition.z + CubLine_5.transform.localPosition.z) / 2f);
        BoLi_6.GetComponent<BoxCollider>().size = new Vector3(
            Vector3.Distance(CubLine_1.transform.position, CubLine_7.transform.position),
            0f,
            Vector3.Distance(CubLine_1.transform.position, CubLine_0.transform.position));

        //选取用整体
        MeshVertices_Select[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        // Here each corner appears once, index n being CubLine_n, so the triangle list below can
        // form a closed box.
        MeshVertices_Select[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_Select[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_Select[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_Select[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_Select[5] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_Select[6] = transform.InverseTransformPoint(CubLine_6.transform.position);
        MeshVertices_Select[7] = transform.InverseTransformPoint(CubLine_7.transform.position);
        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        // Twelve triangles, two per face over the eight distinct corners, so ForSelect covers the
        // whole volume rather than a single face.
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 4, 2, 0, 6, 4, 0, 1, 7, 0, 7, 6, 2, 5, 3, 2, 4, 5, 5, 4, 6, 5, 6, 7, 5, 7, 1, 5, 1, 3 };
        ForSelect.GetComponent<BoxCollider>().center = new Vector3(
            (CubLine_0.transform.localPosition.x + CubLine_6.transform.localPosition.x) / 2f,
            (CubLine_0.transform.localPosition.y + CubLine_2.transform.localPosition.y) / 2f,
            (CubLine_0.transform.localPosition.z + CubLine_1.transform.localPosition.z) / 2f);
        // Each side is the corner-to-corner distance plus 0.001, so none is zero. At the initial
        // corners this gives 0.041 × 0.151 × 0.151.
        ForSelect.GetComponent<BoxCollider>().size = new Vector3(
            Vector3.Distance(CubLine_0.transform.position, CubLine_6.transform.position) + 0.001f,
            Vector3.Distance(CubLine_0.transform.position, CubLine_2.transform.position) + 0.001f,
            Vector3.Distance(CubLine_0.transform.position, CubLine_1.transform.position) + 0.001f);
    }

    /// <summary>
    /// Copies the stored starting values into the live fields and then onto the root transform.
    /// Start and ApplyPropertyPanel both rely on it, so it must run after labObj and floatDates[0]
    /// exist.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        // x, y, z and rx, ry, rz are the values the transform is set from just below.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        // Corners and panes are children of the root, so this moves the whole box. Start then
        // resets the corners from vector3Dates; the property panel leaves them where the root
        // takes them.
        gameObject.transform.position = new Vector3(
            (float)labObj.x,
            (float)labObj.y,
            (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3(
            (float)labObj.rx,
            (float)labObj.ry,
            (float)labObj.rz);
        gameObject.transform.localScale = new Vector3(
            (float)labObj.dLength,
            (float)labObj.dHeight,
            (float)labObj.dWidth);

        // The same value goes to both ZheSheLv_S on the root and ForSelected_S on ForSelect, so
        // the two stay equal after each call.
        gameObject.GetComponent<ZheSheLv_S>().N = labObj.floatDates[0];
        ForSelect.GetComponent<ForSelected_S>().N = labObj.floatDates[0];
    }

    /// <summary>
    /// Called first in every Update. It keeps the record equal to the scene, so saving or reopening
    /// the panel sees the latest pose and corners.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // After this, x0..rz0 hold the current transform rather than a fixed start value.
        // PreparObjDatasForRun's next call therefore reapplies the present pose.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        // Assigns by index into the eight entries added in Awake; the list must already hold at
        // least eight items.
        labObj.vector3Dates[0] = CubLine_0.transform.position;
        labObj.vector3Dates[1] = CubLine_1.transform.position;
        labObj.vector3Dates[2] = CubLine_2.transform.position;
        labObj.vector3Dates[3] = CubLine_3.transform.position;
        labObj.vector3Dates[4] = CubLine_4.transform.position;
        labObj.vector3Dates[5] = CubLine_5.transform.position;
        labObj.vector3Dates[6] = CubLine_6.transform.position;
        labObj.vector3Dates[7] = CubLine_7.transform.position;
    }

    /// <summary>
    /// 设置属性设置栏中显示数据及持久化各参数
    /// </summary>
    private void SetPropertyPanel()
    {
        // The rows are added in a fixed order: title, name, N, line, title, X, Y, Z, title, Rx,
        // Ry, Rz. ApplyPropertyPanel reads them back by index, so any row added or moved here must
        // be mirrored there.
        PropertySet PS;

        // 属性设置窗口格式调整
        {
            // Clearing first makes this object's rows the only ones in the shared list.
            Lab3D.propertySets.Clear();
            // The window is 450 × 356, and neither the init nor the BL button is shown for this
            // object.
            Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
            Lab3D.PropertyContentHeight = 300f;
            Lab3D.isPropertySetsFormHasInitButton = false;
            Lab3D.isPropertySetsFormHasBLButton = false;
        }
        // 标题
        {
            PS = new PropertySet();
            PS.strName = String.Empty;
            PS.strCenter = "基本属性";
            PS.strType = "title";

            Lab3D.propertySets.Add(PS);
        }
        // 名称
        {
            PS = new PropertySet();
            PS.strName = "顶点对象名称";
            PS.strEnd = String.Empty;
            PS.strType = "text";
            PS.strPlaceholder = String.Empty;
            PS.strProperty = labObj.showName;
            PS.isStrCannotEmpty = true;
            PS.isNameOrder = true;

            Lab3D.propertySets.Add(PS);
        }
        // 折射率
        {
            PS = new PropertySet();
            PS.strName = "折 射 率";
            PS.strEnd = String.Empty;
            PS.strType = "number";
            PS.strPlaceholder = String.Empty;
            // Formatting with "0.00" and parsing back rounds N to two decimals, so 1.5049 is shown
            // as 1.5. The accepted range is 1.3 to 2.1 inclusive.
            PS.dProperty = Double.Parse(labObj.floatDates[0].ToString("0.00"));
            PS.isStrCannotEmpty = true;
            PS.isdMinMax = true;
            PS.dmin = 1.3f; PS.isdminInclude = true;
            PS.dmax = 2.1f; PS.isdmaxInclude = true;

            Lab3D.propertySets.Add(PS);
        }
        // 分隔线
        {
            PS = new PropertySet();
            PS.strType = "line";

            Lab3D.propertySets.Add(PS);
        }
        // 标题
        {
            PS = new PropertySet();
            PS.strName = String.Empty;
            PS.strCenter = "位     置";
            PS.strType = "title";

            Lab3D.propertySets.Add(PS);
        }
        // 位置：x0
        {
            PS = new PropertySet();
            PS.strName = "位 置 X";
            PS.strEnd = "m";
            PS.strType = "number";
            PS.strPlaceholder = String.Empty;
            // The value is rounded through the Lab3D.strNumberRule format before parsing. X
            // accepts −1 to 1 and Z accepts −0.75 to 0.75; Y below accepts 0 to 1, all inclusive.
            PS.dProperty = Double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
            PS.isStrCannotEmpty = true;
            PS.isdMinMax = true;
            PS.dmin = -1; PS.isdminInclude = true;
            PS.dmax = 1; PS.isdmaxInclude = true;

            Lab3D.propertySets.Add(PS);
        }
        // 位置：y0
        {
            PS = new PropertySet();
            PS.strName = "位 置 Y";
            PS.strEnd = "m";
            PS.strType = "number";
            PS.strPlaceholder = String.Empty;
            PS.dProperty = Double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
            PS.isStrCannotEmpty = true;
            PS.isdMinMax = true;
            PS.dmin = 0; PS.isdminInclude = true;
            PS.dmax = 1; PS.isdmaxInclude = true;

            Lab3D.propertySets.Add(PS);
        }
        // 位置：z0
        {
            PS = new PropertySet();
            PS.strName = "位 置 Z";
            PS.strEnd = "m";
            PS.strType = "number";
            PS.strPlaceholder = String.Empty;
            PS.dProperty = Double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
            PS.isStrCannotEmpty = true;
            PS.isdMinMax = true;
            PS.dmin = -0.75; PS.isdminInclude = true;
            PS.dmax = 0.75; PS.isdmaxInclude = true;

            Lab3D.propertySets.Add(PS);
        }
        // 标题
        {
            PS = new PropertySet();
            PS.strName = String.Empty;
            PS.strCenter = "角     度";
            PS.strType = "title";

            Lab3D.propertySets.Add(PS);
        }
        // 角度：rx
        {
            PS = new PropertySet();
            PS.strName = "角 度 Rx";
            PS.strEnd = "度";
            PS.strType = "number";
            PS.strPlaceholder = String.Empty;
            // All three angles accept −360 to 360 inclusive, while the rx0..rz0 values fed in come
            // from eulerAngles and so lie between 0 and 360.
            PS.dProperty = Double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
            PS.isStrCannotEmpty = true;
            PS.isdMinMax = true;
            PS.dmin = -360; PS.isdminInclude = true;
            PS.dmax = 360; PS.isdmaxInclude = true;

            Lab3D.propertySets.Add(PS);
        }
        // 角度：ry
        {
            PS = new PropertySet();
            PS.strName = "角 度 Ry";
            PS.strEnd = "度";
            PS.strType = "number";
            PS.strPlaceholder = String.Empty;
            PS.dProperty = Double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
            PS.isStrCannotEmpty = true;
            PS.isdMinMax = true;
            PS.dmin = -360; PS.isdminInclude = true;
            PS.dmax = 360; PS.isdmaxInclude = true;

            Lab3D.propertySets.Add(PS);
        }
        // 角度：rz
        {
            PS = new PropertySet();
            PS.strName = "角 度 Rz";
            PS.strEnd = "度";
            PS.strType = "number";
            PS.strPlaceholder = String.Empty;
            PS.dProperty = Double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
            PS.isStrCannotEmpty = true;
            PS.isdMinMax = true;
            PS.dmin = -360; PS.isdminInclude = true;
            PS.dmax = 360; PS.isdmaxInclude = true;

            Lab3D.propertySets.Add(PS);
        }
    }

    /// <summary>
    /// 属性值变化应用
    /// </summary>
    private void ApplyPropertyPanel()
    {
        // i walks the rows in the order SetPropertyPanel added them, skipping index 0 (title), 3
        // (line), 4 (title) and 8 (title). It reads the name at 1, N at 2, X/Y/Z at 5–7 and
        // Rx/Ry/Rz at 9–11. N is narrowed to float, and the final PreparObjDatasForRun call moves
        // and rotates the root, carrying the corners with it.
        int i = 0;
        // 标题
        { i++; }
        // 名称
        labObj.showName = (Lab3D.propertySets[i++].strProperty);
        // 折射率
        labObj.floatDates[0] = (float)Lab3D.propertySets[i++].dProperty;
        // 分隔线
        { i++; }
        // 标题
        { i++; }
        // 位置[-1m,1m]m：x0
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        // 位置[0m,1m]m：y0
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        // 位置[-0.75m,0.75m]m：z0
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        // 标题
        { i++; }
        // 角度[-360度,360度]度：rx
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        // 角度[-360度,360度]度：ry
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        // 角度[-360度,360度]度：rz
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        //设置应用到labObj中
        PreparObjDatasForRun();
    }
}
