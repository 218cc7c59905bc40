/*
 * Builds and edits a triangular prism from six draggable handle objects. Awake lays the handles
 * out as two triangles at local z −0.1 and +0.1, moves the pivot to their centre and registers a
 * LabObjectOptics record in Lab3D.labObjs. Start restores the saved pose and handle positions,
 * then CreatMesh writes the handle positions into the five BoLi face meshes and the ForSelect
 * hull. Each frame, Update mirrors the transform and handles back into labObj. LateUpdate tracks
 * mouse or VR trigger selection of a handle, rebuilds the meshes during a drag with CreatMesh or
 * NewMesh depending on whether the dragged vertex has crossed its opposite edge, and recentres the
 * pivot on release. SetPropertyPanel and ApplyPropertyPanel exchange values with
 * Lab3D.propertySets by fixed index, and PreparObjDatasForRun pushes stored values back onto the
 * transform.
 */
using UnityEngine;
using UnityEngine.UI;
public class _DenYaoSanLengJin_S : MonoBehaviour
{
    /// <summary>
    /// BoLi_1 to BoLi_5 receive the five face meshes built in CreatMesh and NewMesh, and ForSelect
    /// receives the convex hull built from the Emi children. EmptyGam is a scene object used only
    /// as a temporary parent while the pivot moves.
    /// </summary>
    GameObject BoLi_1, BoLi_2, BoLi_3, BoLi_4, BoLi_5, ForSelect, EmptyGam;
    /// <summary>
    /// The six handles are the corners of the prism. Even-numbered handles form the triangle at
    /// local z −0.1 and odd-numbered ones the triangle at z +0.1, so 0/1, 2/3 and 4/5 are the three
    /// lengthwise edges. Every BoLi vertex is read from these positions.
    /// </summary>
    public GameObject CubLine_0, CubLine_1, CubLine_2, CubLine_3, CubLine_4, CubLine_5;
    /// <summary>
    /// Children found by the "Emi_" prefix. Their world positions become the six ForSelect hull
    /// vertices, in the same index order as the handles.
    /// </summary>
    GameObject ForSelect_0, ForSelect_1, ForSelect_2, ForSelect_3, ForSelect_4, ForSelect_5;
    /// <summary>
    /// Cub24_0, Cub02_4 and Cub04_2 are fixed once in Awake. Each is a vector from the midpoint of
    /// the opposite side of the front triangle to vertex 0, 4 or 2. LateUpdate compares the current
    /// vectors with them to detect a mirrored triangle.
    /// </summary>
    Vector3 OldCubLine_0, OldCubLine_1, OldCubLine_2, OldCubLine_3, OldCubLine_4, OldCubLine_5, Cub24_0, Cub02_4, Cub04_2;
    /// <summary>
    /// obj holds the handle last picked by the VR trigger. ParentObj is the currently selected
    /// root, or null when nothing of this prism is selected, and it drives handle visibility at the
    /// end of LateUpdate.
    /// </summary>
    GameObject obj, ParentObj;
    /// <summary>
    /// Vertex arrays filled in CreatMesh and reused in place by NewMesh. NewMesh therefore needs
    /// CreatMesh to have run first, which Start guarantees.
    /// </summary>
    Vector3[] MeshVertices_1, MeshVertices_2, MeshVertices_3, MeshVertices_4, MeshVertices_5, MeshVertices_Select;
    int[] MeshTriangles_1, MeshTriangles_2, MeshTriangles_3, MeshTriangles_4, MeshTriangles_5, MeshTriangles_Select;
    /// <summary>
    /// Dot product of the current and reference vectors for the dragged handle; its sign chooses
    /// the winding in LateUpdate. It keeps its last value on frames where no handle branch matches.
    /// </summary>
    float V3Dot;
    /// <summary>
    /// DrawMash is true while a handle drag is in progress. Is2D and Is3D record which limit set
    /// labObj holds, so Update rewrites the limits only when the camera projection changes.
    /// FirstCrest marks that the first Update has run.
    /// </summary>
    bool DrawMash, Is2D, Is3D, FirstCrest, CubDot;
    Ray ray;
    LayerMask Mask;
    RaycastHit hit;
    /// <summary>
    /// The record registered in Lab3D.labObjs. It stores this prism's pose, handle positions,
    /// parameter and menu, and the frame methods read and write it continuously.
    /// </summary>
    LabObjectOptics labObj;
    /// <summary>
    /// Component taken from the handle being dragged. It is enabled while the drag runs and
    /// disabled on release.
    /// </summary>
    TCControler TC;

    // Use this for initialization
    void Awake()
    {
        // Children are looked up by name prefix, so these lookups must happen before the handles
        // are renamed below. After renaming, the names no longer start with "_CubLine_" and a
        // second search would not find them.
        BoLi_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "波粒１");
        BoLi_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "波粒２");
        BoLi_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "波粒３");
        BoLi_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "波粒４");
        BoLi_5 = Lab3D.GetChildGameObjectStartsWith(gameObject, "波粒５");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelect");

        CubLine_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "_CubLine_0");
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "_CubLine_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "_CubLine_2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "_CubLine_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "_CubLine_4");
        CubLine_5 = Lab3D.GetChildGameObjectStartsWith(gameObject, "_CubLine_5");

        ForSelect_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Emi_0");
        ForSelect_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Emi_1");
        ForSelect_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Emi_2");
        ForSelect_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Emi_3");
        ForSelect_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Emi_4");
        ForSelect_5 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Emi_5");

        // Found by scene name; every reparenting step in this class depends on this object
        // existing.
        EmptyGam = GameObject.Find("EmptyGameObj");

        // Places the handles relative to the object's position. Handles 0 and 1 are the apex pair
        // at height 0.1/√3 ≈ 0.0577; 2/3 sit at x −0.1 and 4/5 at x +0.1 on the base. Even handles
        // are at z −0.1 and odd ones at z +0.1, so the base edge is 0.2 long and each slanted edge
        // about 0.1155.
        CubLine_0.transform.position = new Vector3(0, 0.1f / Mathf.Sqrt(3), -0.1f) + gameObject.transform.position;
        CubLine_1.transform.position = new Vector3(0, 0.1f / Mathf.Sqrt(3), 0.1f) + gameObject.transform.position;
        CubLine_2.transform.position = new Vector3(-0.1f, 0, -0.1f) + gameObject.transform.position;
        CubLine_3.transform.position = new Vector3(-0.1f, 0, 0.1f) + gameObject.transform.position;
        CubLine_4.transform.position = new Vector3(0.1f, 0, -0.1f) + gameObject.transform.position;
        CubLine_5.transform.position = new Vector3(0.1f, 0, 0.1f) + gameObject.transform.position;

        // Each reference vector runs from the midpoint of the opposite side of the front triangle
        // to one vertex, so the object position cancels out. With the layout above, Cub24_0 = (0,
        // 0.0577, 0), Cub02_4 ≈ (0.15, −0.0289, 0) and Cub04_2 ≈ (−0.15, −0.0289, 0).
        Cub24_0 = CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2f;
        Cub02_4 = CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2f;
        Cub04_2 = CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2f;

        // ObjNameNO is read and then incremented, so consecutive instances get distinct scene
        // names. The handle names built from it below are what LateUpdate matches against, which
        // keeps prisms from claiming each other's handles while their numbers differ.
        gameObject.name = "DenYaoSanLengJin_" + Lab3D.ObjNameNO++;
        ParentObj = gameObject;
        ParentObj.name = gameObject.name;

        CubLine_0.name = gameObject.name + "_CubLine_0";
        CubLine_1.name = gameObject.name + "_CubLine_1";
        CubLine_2.name = gameObject.name + "_CubLine_2";
        CubLine_3.name = gameObject.name + "_CubLine_3";
        CubLine_4.name = gameObject.name + "_CubLine_4";
        CubLine_5.name = gameObject.name + "_CubLine_5";

        // Detaching all children to EmptyGam before moving the root keeps their world positions
        // fixed while the pivot moves, because SetParent keeps world position by default.
        BoLi_1.transform.SetParent(EmptyGam.transform);
        BoLi_2.transform.SetParent(EmptyGam.transform);
        BoLi_3.transform.SetParent(EmptyGam.transform);
        BoLi_4.transform.SetParent(EmptyGam.transform);
        BoLi_5.transform.SetParent(EmptyGam.transform);

        CubLine_0.transform.SetParent(EmptyGam.transform);
        CubLine_1.transform.SetParent(EmptyGam.transform);
        CubLine_2.transform.SetParent(EmptyGam.transform);
        CubLine_3.transform.SetParent(EmptyGam.transform);
        CubLine_4.transform.SetParent(EmptyGam.transform);
        CubLine_5.transform.SetParent(EmptyGam.transform);

        ForSelect.transform.SetParent(EmptyGam.transform);

        // The new pivot takes x and y from the centroid of the front triangle 0/2/4 and z from the
        // midpoint of edge 0–1. Relative to the old position, the initial layout gives (0, 0.0192,
        // 0), since y = 0.0577 / 3.
        gameObject.transform.position = new Vector3(
            (CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3f,
            (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3f,
            (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);

        //防止改变obj的节点层级关系
        BoLi_1.transform.SetParent(gameObject.transform);
        BoLi_2.transform.SetParent(gameObject.transform);
        BoLi_3.transform.SetParent(gameObject.transform);
        BoLi_4.transform.SetParent(gameObject.transform);
        BoLi_5.transform.SetParent(gameObject.transform);


        // Reattaching keeps world positions, so the handles stay where they are but their local
        // positions are now measured from the new pivot.
        CubLine_0.transform.SetParent(gameObject.transform);
        CubLine_1.transform.SetParent(gameObject.transform);
        CubLine_2.transform.SetParent(gameObject.transform);
        CubLine_3.transform.SetParent(gameObject.transform);
        CubLine_4.transform.SetParent(gameObject.transform);
        CubLine_5.transform.SetParent(gameObject.transform);

        ForSelect.transform.SetParent(gameObject.transform);

        // The face meshes and the hull are moved onto the pivot so their local space matches the
        // one InverseTransformPoint uses in CreatMesh. The handles are not reset, because their
        // positions are the vertices.
        BoLi_1.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_2.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_3.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_4.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_5.transform.localPosition = new Vector3(0, 0, 0);
        ForSelect.transform.localPosition = new Vector3(0, 0, 0);

        labObj = new LabObjectOptics();

        labObj.gmeObj = gameObject;
        labObj.name = gameObject.name;

        int tempOut = 0;
        // The display name starts from the already incremented ObjNameNO, so the first candidate
        // number is one higher than the number in the scene name.
        labObj.showName = "_DenYaoSanLengJin" + (Lab3D.ObjNameNO + tempOut);

        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj)
            {
                continue;
            }
            else
            {
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    tempOut++;
                    labObj.showName = "_DenYaoSanLengJin" + (Lab3D.ObjNameNO + tempOut);
                    // On a clash, the candidate number is raised and i is set to −1, so the loop's
                    // i++ restarts the scan at index 0. The loop ends only after a full pass finds
                    // no clash. Example: ObjNameNO is 3, the name ending in 3 is taken and the one
                    // ending in 4 is free, so the result ends in 4.
                    i = -1;
                }
                else
                {
                    continue;
                }
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "_DenYaoSanLengJin";
        labObj.type = "物理实验";
        labObj.iSelectOrder = 1;

        // The pose after the pivot move is stored both as vectors and as the x0 to dHeight0 fields
        // that PreparObjDatasForRun reads later.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic camera sets limit type 0 on all axes and marks Is3D. A perspective
        // camera sets type 2 and marks Is2D. Update uses the same flags to switch when the
        // projection changes.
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

        // The allowed position box is the desktop bounds inset by 1 in x and 1.25 in z. In y it
        // runs from 2.02 above the minimum to 1 below the maximum.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2 + 0.02f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // floatDates[0] carries the N value of ZheSheLv_S. PreparObjDatasForRun writes it back to
        // both ZheSheLv_S and ForSelected_S, and the property panel edits it within 1.3 to 2.1.
        labObj.floatDates.Add(gameObject.GetComponent<ZheSheLv_S>().N);

        // Indices 0 to 5 hold the world positions of handles 0 to 5 in order. Start restores the
        // handles from them, and DealObjDatasInUpdate_RuningAndPause keeps them current.
        labObj.vector3Dates.Add(CubLine_0.transform.position);
        labObj.vector3Dates.Add(CubLine_1.transform.position);
        labObj.vector3Dates.Add(CubLine_2.transform.position);
        labObj.vector3Dates.Add(CubLine_3.transform.position);
        labObj.vector3Dates.Add(CubLine_4.transform.position);
        labObj.vector3Dates.Add(CubLine_5.transform.position);

        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        // Scale x, y and z are stored as length, width and height, and PreparObjDatasForRun
        // applies them back in the same axis order.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;

        // A two-entry context menu whose entries both start in state 2; strMenu and iMenuState are
        // indexed in parallel.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "开始必理图";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "隐藏必理图";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "ZZXPForTracking_Set";

        Lab3D.labObjs.Add(labObj);
    }
    void Start()
    {
        // Resets the transform from the stored pose first. The handles are children and move with
        // the root, so their world positions are restored from vector3Dates immediately
        // afterwards.
        PreparObjDatasForRun();

        CubLine_0.transform.position = labObj.vector3Dates[0];
        CubLine_1.transform.position = labObj.vector3Dates[1];
        CubLine_2.transform.position = labObj.vector3Dates[2];
        CubLine_3.transform.position = labObj.vector3Dates[3];
        CubLine_4.transform.position = labObj.vector3Dates[4];
        CubLine_5.transform.position = labObj.vector3Dates[5];

        // This is the first mesh build. It must precede any NewMesh call, because it fills the
        // vertex arrays NewMesh reuses.
        CreatMesh();

        LabProgram.BL BL_Temp;

        // Six entries are appended to LabProgram.BLs. Three are named with the _CubLine_0 suffix
        // and hold x, y and z; three are named with _CubLine_1 and hold rx, ry and rz. Each takes
        // the live value just set by PreparObjDatasForRun as both its initial and current value.
        BL_Temp = new LabProgram.BL();
        BL_Temp.name = labObj.showName + "_CubLine_0";
        BL_Temp.strType = string.Empty;
        BL_Temp.strInitValue = labObj.x.ToString();
        BL_Temp.strValue = BL_Temp.strInitValue;
        BL_Temp.strNote = "参量";
        LabProgram.BLs.Add(BL_Temp);

        BL_Temp = new LabProgram.BL();
        BL_Temp.name = labObj.showName + "_CubLine_0";
        BL_Temp.strType = string.Empty;
        BL_Temp.strInitValue = labObj.y.ToString();
        BL_Temp.strValue = BL_Temp.strInitValue;
        BL_Temp.strNote = "参量";
        LabProgram.BLs.Add(BL_Temp);

        BL_Temp = new LabProgram.BL();
        BL_Temp.name = labObj.showName + "_CubLine_0";
        BL_Temp.strType = string.Empty;
        BL_Temp.strInitValue = labObj.z.ToString();
        BL_Temp.strValue = BL_Temp.strInitValue;
        BL_Temp.strNote = "参量";
        LabProgram.BLs.Add(BL_Temp);

        BL_Temp = new LabProgram.BL();
        BL_Temp.name = labObj.showName + "_CubLine_1";
        BL_Temp.strType = string.Empty;
        BL_Temp.strInitValue = labObj.rx.ToString();
        BL_Temp.strValue = BL_Temp.strInitValue;
        BL_Temp.strNote = "参量";
        LabProgram.BLs.Add(BL_Temp);

        BL_Temp = new LabProgram.BL();
        BL_Temp.name = labObj.showName + "_CubLine_1";
        BL_Temp.strType = string.Empty;
        BL_Temp.strInitValue = labObj.ry.ToString();
        BL_Temp.strValue = BL_Temp.strInitValue;
        BL_Temp.strNote = "参量";
        LabProgram.BLs.Add(BL_Temp);

        BL_Temp = new LabProgram.BL();
        BL_Temp.name = labObj.showName + "_CubLine_1";
        BL_Temp.strType = string.Empty;
        BL_Temp.strInitValue = labObj.rz.ToString();
        BL_Temp.strValue = BL_Temp.strInitValue;
        BL_Temp.strNote = "参量";
        LabProgram.BLs.Add(BL_Temp);
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the current pose and handle positions into labObj every frame, so the property
        // panel and a later PreparObjDatasForRun see what is on screen.
        DealObjDatasInUpdate_RuningAndPause();

        // Rewrites the position limit types only on the frame the projection changes. Afterwards
        // the flags no longer match the branch, so later frames skip the assignments.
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

        // Called after the limit types are settled, so these calls see this frame's settings.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        // Runs only on the first Update; FirstCrest then stays true.
        if (FirstCrest != true)
        {
            labObj.vector3Dates[0] = CubLine_0.transform.position;
            labObj.vector3Dates[1] = CubLine_1.transform.position;
            labObj.vector3Dates[2] = CubLine_2.transform.position;
            labObj.vector3Dates[3] = CubLine_3.transform.position;
            labObj.vector3Dates[4] = CubLine_4.transform.position;
            labObj.vector3Dates[5] = CubLine_5.transform.position;
            FirstCrest = true;
        }
    }

    void LateUpdate()
    {
        // VR trigger press. A press on one of this prism's handles, matched by the prefixed names
        // from Awake, records it in obj and starts a drag if it is on the ObjCollider layer. A
        // press on the prism itself selects it, and anything else clears ParentObj.
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            if (ShowLine.UseObj.name == gameObject.name + "_CubLine_0"
                || ShowLine.UseObj.name == gameObject.name + "_CubLine_1"
                || ShowLine.UseObj.name == gameObject.name + "_CubLine_2"
                || ShowLine.UseObj.name == gameObject.name + "_CubLine_3"
                || ShowLine.UseObj.name == gameObject.name + "_CubLine_4"
                || ShowLine.UseObj.name == gameObject.name + "_CubLine_5")
            {
                obj = ShowLine.UseObj;
                // ParentObj becomes the root found one level above the handle; the visibility
                // block at the end compares it by name.
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                if (obj.layer == LayerMask.NameToLayer("ObjCollider"))
                {
                    DrawMash = true;
                }
            }
            else if (ShowLine.UseObj.name == gameObject.name)
            {
                ParentObj = gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }

        // The mouse path mirrors the VR one, but compares ForRay.Obj_ForPlayercontroller by
        // reference and uses Lab3D.lastSelectedGmeObjName for the whole-object case. obj is not
        // set here.
        if (Input.GetMouseButtonDown(0))
        {
            if (ForRay.Obj_ForPlayercontroller == CubLine_0
                || ForRay.Obj_ForPlayercontroller == CubLine_1
                || ForRay.Obj_ForPlayercontroller == CubLine_2
                || ForRay.Obj_ForPlayercontroller == CubLine_3
                || ForRay.Obj_ForPlayercontroller == CubLine_4
                || ForRay.Obj_ForPlayercontroller == CubLine_5)
            {
                if (ForRay.Obj_ForPlayercontroller.layer == LayerMask.NameToLayer("ObjCollider"))
                {
                    ParentObj = Lab3D.GetRootGameObjectFormChild(ForRay.Obj_ForPlayercontroller, 1);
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
        else if (Input.GetMouseButtonUp(0))
        {
            // Ends a drag on mouse release. It disables the handle component, moves the pivot back
            // to the prism's centre with the same detach, move and reattach sequence as Awake, and
            // rebuilds with CreatMesh. Reattaching every handle to the root also undoes the
            // pairing made during the drag, where one handle was parented to another.
            if (DrawMash)
            {
                DrawMash = false;
                TC.enabled = false;

                BoLi_1.transform.SetParent(EmptyGam.transform);
                BoLi_2.transform.SetParent(EmptyGam.transform);
                BoLi_3.transform.SetParent(EmptyGam.transform);
                BoLi_4.transform.SetParent(EmptyGam.transform);
                BoLi_5.transform.SetParent(EmptyGam.transform);

                CubLine_0.transform.SetParent(EmptyGam.transform);
                CubLine_1.transform.SetParent(EmptyGam.transform);
                CubLine_2.transform.SetParent(EmptyGam.transform);
                CubLine_3.transform.SetParent(EmptyGam.transform);
                CubLine_4.transform.SetParent(EmptyGam.transform);
                CubLine_5.transform.SetParent(EmptyGam.transform);

                ForSelect.transform.SetParent(EmptyGam.transform);

                gameObject.transform.position = new Vector3(
                    (CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3f,
                    (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3f,
                    (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);

                BoLi_1.transform.SetParent(gameObject.transform);
                BoLi_2.transform.SetParent(gameObject.transform);
                BoLi_3.transform.SetParent(gameObject.transform);
                BoLi_4.transform.SetParent(gameObject.transform);
                BoLi_5.transform.SetParent(gameObject.transform);

                CubLine_0.transform.SetParent(gameObject.transform);
                CubLine_1.transform.SetParent(gameObject.transform);
                CubLine_2.transform.SetParent(gameObject.transform);
                CubLine_3.transform.SetParent(gameObject.transform);
                CubLine_4.transform.SetParent(gameObject.transform);
                CubLine_5.transform.SetParent(gameObject.transform);

                ForSelect.transform.SetParent(gameObject.transform);

                BoLi_1.transform.localPosition = new Vector3(0, 0, 0);
                BoLi_2.transform.localPosition = new Vector3(0, 0, 0);
                BoLi_3.transform.localPosition = new Vector3(0, 0, 0);
                BoLi_4.transform.localPosition = new Vector3(0, 0, 0);
                BoLi_5.transform.localPosition = new Vector3(0, 0, 0);
                ForSelect.transform.localPosition = new Vector3(0, 0, 0);

                CreatMesh();
            }
        }
        else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame)
        {
            if (DrawMash)
            {
                DrawMash = false;
                TC.enabled = false;

                BoLi_1.transform.SetParent(EmptyGam.transform);
                BoLi_2.transform.SetParent(EmptyGam.transform);
                BoLi_3.transform.SetParent(EmptyGam.transform);
                BoLi_4.transform.SetParent(EmptyGam.transform);
                BoLi_5.transform.SetParent(EmptyGam.transform);

                CubLine_0.transform.SetParent(EmptyGam.transform);
                CubLine_1.transform.SetParent(EmptyGam.transform);
                CubLine_2.transform.SetParent(EmptyGam.transform);
                CubLine_3.transform.SetParent(EmptyGam.transform);
                CubLine_4.transform.SetParent(EmptyGam.transform);
                CubLine_5.transform.SetParent(EmptyGam.transform);

                ForSelect.transform.SetParent(EmptyGam.transform);

                gameObject.transform.position = new Vector3(
                    (CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3f,
                    (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3f,
                    (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);

                BoLi_1.transform.SetParent(gameObject.transform);
                BoLi_2.transform.SetParent(gameObject.transform);
                BoLi_3.transform.SetParent(gameObject.transform);
                BoLi_4.transform.SetParent(gameObject.transform);
                BoLi_5.transform.SetParent(gameObject.transform);

                CubLine_0.transform.SetParent(gameObject.transform);
                CubLine_1.transform.SetParent(gameObject.transform);
                CubLine_2.transform.SetParent(gameObject.transform);
                CubLine_3.transform.SetParent(gameObject.transform);
                CubLine_4.transform.SetParent(gameObject.transform);
                CubLine_5.transform.SetParent(gameObject.transform);

                ForSelect.transform.SetParent(gameObject.transform);

                BoLi_1.transform.localPosition = new Vector3(0, 0, 0);
                BoLi_2.transform.localPosition = new Vector3(0, 0, 0);
                BoLi_3.transform.localPosition = new Vector3(0, 0, 0);
                BoLi_4.transform.localPosition = new Vector3(0, 0, 0);
                BoLi_5.transform.localPosition = new Vector3(0, 0, 0);
                ForSelect.transform.localPosition = new Vector3(0, 0, 0);

                CreatMesh();
            }
        }

        // On every frame of a drag, the dragged handle (from the mouse ray or the VR pick) has its
        // component enabled and takes its lengthwise partner as a child, so both ends of that edge
        // move together. The vertex's current vector from the opposite side's midpoint is then
        // measured on the front triangle.
        if (DrawMash)
        {
            if (ForRay.Obj_ForPlayercontroller == CubLine_0 || obj == CubLine_0)
            {
                TC = CubLine_0.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_1.transform.SetParent(CubLine_0.transform);
                // For handle 0 this is the same construction as Cub24_0, so the dot product stays
                // positive while the apex stays on its original side of base 2–4.
                Vector3 a = CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2;
                V3Dot = Vector3.Dot(Cub24_0, a);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_1 || obj == CubLine_1)
            {
                TC = CubLine_1.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.SetParent(CubLine_1.transform);
                // Handle 1 is measured through handle 0, which now rides under it, so dragging
                // either end of edge 0–1 produces the same test. The odd handles 3 and 5 below
                // work the same way through 2 and 4.
                Vector3 b = CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2;
                V3Dot = Vector3.Dot(Cub24_0, b);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_2 || obj == CubLine_2)
            {
                TC = CubLine_2.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_3.transform.SetParent(CubLine_2.transform);
                Vector3 c = CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2;
                V3Dot = Vector3.Dot(Cub04_2, c);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_3 || obj == CubLine_3)
            {
                TC = CubLine_3.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_2.transform.SetParent(CubLine_3.transform);
                Vector3 d = CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2;
                V3Dot = Vector3.Dot(Cub04_2, d);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_4 || obj == CubLine_4)
            {
                TC = CubLine_4.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_5.transform.SetParent(CubLine_4.transform);
                Vector3 e = CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2;
                V3Dot = Vector3.Dot(Cub02_4, e);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_5 || obj == CubLine_5)
            {
                TC = CubLine_5.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_4.transform.SetParent(CubLine_5.transform);
                Vector3 f = CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2;
                V3Dot = Vector3.Dot(Cub02_4, f);
            }

            // A positive dot product means the vertex is still on its original side of the
            // opposite edge, so CreatMesh's winding is used. A negative one means the triangle is
            // mirrored, which flips the facing of every face, so NewMesh reverses the winding.
            // Example: apex 0 dragged from y 0.0577 to −0.03 gives (0, −0.03, 0)·(0, 0.0577, 0) ≈
            // −0.0017, so NewMesh runs. A product of exactly zero rebuilds nothing that frame.
            if (V3Dot > 0)
            {
                CreatMesh();
            }
            else if (V3Dot < 0)
            {
                NewMesh();
            }
        }

        // Handle visibility follows ParentObj. Handles are hidden when nothing is selected and
        // shown when this prism is selected. When another object is selected they are hidden
        // unless Lab3D.iShowModalLevel is 1. CubLine_1.activeSelf stands for all six, so SetActive
        // runs only on a change.
        if (ParentObj == null)
        {
            if (CubLine_1.activeSelf)
            {
                CubLine_0.SetActive(false);
                CubLine_1.SetActive(false);
                CubLine_2.SetActive(false);
                CubLine_3.SetActive(false);
                CubLine_4.SetActive(false);
                CubLine_5.SetActive(false);
            }
        }
        else if (ParentObj.name == gameObject.name)
        {
            if (!CubLine_1.activeSelf)
            {
                CubLine_0.SetActive(true);
                CubLine_1.SetActive(true);
                CubLine_2.SetActive(true);
                CubLine_3.SetActive(true);
                CubLine_4.SetActive(true);
                CubLine_5.SetActive(true);
            }
        }
        else if (ParentObj.name != gameObject.name)
        {
            if (Lab3D.iShowModalLevel != 1 && CubLine_1.activeSelf)
            {
                CubLine_0.SetActive(false);
                CubLine_1.SetActive(false);
                CubLine_2.SetActive(false);
                CubLine_3.SetActive(false);
                CubLine_4.SetActive(false);
                CubLine_5.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Writes handle positions, converted to this object's local space, into the existing mesh
    /// vertex arrays. The meshes must already hold at least 8 vertices for BoLi_1 to BoLi_3 and 6
    /// for BoLi_4, BoLi_5 and ForSelect, or the index writes throw.
    /// </summary>
    public void CreatMesh()
    {

        // BoLi_1 is the side face through handles 0, 1, 2 and 3. Indices 4 to 7 repeat 0 to 3, so
        // the whole 8-vertex box index list lies in that one quad.
        MeshVertices_1 = BoLi_1.GetComponent<MeshFilter>().mesh.vertices;
        MeshVertices_1[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_1[4] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[5] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[6] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[7] = transform.InverseTransformPoint(CubLine_3.transform.position);
        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };
        // The collider is given the rebuilt mesh and switched off and on. The same three steps
        // follow every face in both rebuild methods.
        BoLi_1.GetComponent<MeshCollider>().sharedMesh = BoLi_1.GetComponent<MeshFilter>().mesh;
        BoLi_1.GetComponent<MeshCollider>().enabled = false;
        BoLi_1.GetComponent<MeshCollider>().enabled = true;


        // BoLi_2 is the base face through handles 2, 3, 4 and 5, with the same duplication and the
        // same index list.
        MeshVertices_2 = BoLi_2.GetComponent<MeshFilter>().mesh.vertices;
        MeshVertices_2[0] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[1] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[2] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[3] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[5] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[6] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[7] = transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };
        BoLi_2.GetComponent<MeshCollider>().sharedMesh = BoLi_2.GetComponent<MeshFilter>().mesh;
        BoLi_2.GetComponent<MeshCollider>().enabled = false;
        BoLi_2.GetComponent<MeshCollider>().enabled = true;

        // BoLi_3 is the other side face, through handles 1, 0, 5 and 4.
        MeshVertices_3 = BoLi_3.GetComponent<MeshFilter>().mesh.vertices;
        MeshVertices_3[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[3] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[4] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[5] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[7] = transform.InverseTransformPoint(CubLine_4.transform.position);
        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };
        BoLi_3.GetComponent<MeshCollider>().sharedMesh = BoLi_3.GetComponent<MeshFilter>().mesh;
        BoLi_3.GetComponent<MeshCollider>().enabled = false;
        BoLi_3.GetComponent<MeshCollider>().enabled = true;



        // BoLi_4 is the back triangle 1, 3, 5, with each vertex repeated twice to fit its 6-vertex
        // index list. BoLi_5 below does the same with the front triangle 0, 2, 4.
        MeshVertices_4 = BoLi_4.GetComponent<MeshFilter>().mesh.vertices;
        MeshVertices_4[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_4[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_4[2] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_4[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_4[4] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_4[5] = transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 1, 2, 0, 4, 5, 0, 5, 1, 0, 2, 4, 1, 5, 3 };
        BoLi_4.GetComponent<MeshCollider>().sharedMesh = BoLi_4.GetComponent<MeshFilter>().mesh;
        BoLi_4.GetComponent<MeshCollider>().enabled = false;
        BoLi_4.GetComponent<MeshCollider>().enabled = true;


        MeshVertices_5 = BoLi_5.GetComponent<MeshFilter>().mesh.vertices;
        MeshVertices_5[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_5[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_5[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[3] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_5[5] = transform.InverseTransformPoint(CubLine_4.transform.position);
        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 5, 4, 0, 1, 5, 0, 4, 2, 1, 3, 5 };
        BoLi_5.GetComponent<MeshCollider>().sharedMesh = BoLi_5.GetComponent<MeshFilter>().mesh;
        BoLi_5.GetComponent<MeshCollider>().enabled = false;
        BoLi_5.GetComponent<MeshCollider>().enabled = true;

        MeshVertices_Select = ForSelect.GetComponent<MeshFilter>().mesh.vertices;
        // Each hull vertex is pushed 0.001 outward along its handle's direction: the apex pair
        // upward, the base corners downward and out in x, and all corners out in z toward their
        // own end. This makes the hull slightly larger than the prism.
        MeshVertices_Select[0] = transform.InverseTransformPoint(ForSelect_0.transform.position + new Vector3(0, 0.001f, -0.001f));
        MeshVertices_Select[1] = transform.InverseTransformPoint(ForSelect_1.transform.position + new Vector3(0, 0.001f, 0.001f));
        MeshVertices_Select[2] = transform.InverseTransformPoint(ForSelect_2.transform.position + new Vector3(-0.001f, -0.001f, -0.001f));
        MeshVertices_Select[3] = transform.InverseTransformPoint(ForSelect_3.transform.position + new Vector3(-0.001f, -0.001f, 0.001f));
        MeshVertices_Select[4] = transform.InverseTransformPoint(ForSelect_4.transform.position + new Vector3(0.001f, -0.001f, -0.001f));
        MeshVertices_Select[5] = transform.InverseTransformPoint(ForSelect_5.transform.position + new Vector3(0.001f, -0.001f, 0.001f));
        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 4, 2, 2, 5, 3, 2, 4, 5, 4, 1, 5, 4, 0, 1, 1, 3, 5 };
        ForSelect.GetComponent<MeshCollider>().sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh;
        ForSelect.GetComponent<MeshCollider>().convex = true;
        ForSelect.GetComponent<MeshCollider>().enabled = false;
        ForSelect.GetComponent<MeshCollider>().enabled = true;
    }

    /// <summary>
    /// Places faces 1 to 3 exactly as CreatMesh does, but reverses every triangle's winding. BoLi_4
    /// and BoLi_5 swap roles here: BoLi_4 takes the front triangle 0, 2, 4 and BoLi_5 the back
    /// triangle 1, 3, 5. The method writes into the arrays CreatMesh left instead of reading
    /// mesh.vertices again.
    /// </summary>
    public void NewMesh()
    {
        MeshVertices_1[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_1[4] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[5] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[6] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[7] = transform.InverseTransformPoint(CubLine_3.transform.position);
        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3, 1, 5, 7, 3 };
        BoLi_1.GetComponent<MeshCollider>().sharedMesh = BoLi_1.GetComponent<MeshFilter>().mesh;
        BoLi_1.GetComponent<MeshCollider>().enabled = false;
        BoLi_1.GetComponent<MeshCollider>().enabled = true;


        MeshVertices_2[0] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[1] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[2] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[3] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[5] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[6] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[7] = transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3, 1, 5, 7, 3 };
        BoLi_2.GetComponent<MeshCollider>().sharedMesh = BoLi_2.GetComponent<MeshFilter>().mesh;
        BoLi_2.GetComponent<MeshCollider>().enabled = false;
        BoLi_2.GetComponent<MeshCollider>().enabled = true;

        MeshVertices_3[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[3] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[4] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[5] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[7] = transform.InverseTransformPoint(CubLine_4.transform.position);
        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3, 1, 5, 7, 3 };
        BoLi_3.GetComponent<MeshCollider>().sharedMesh = BoLi_3.GetComponent<MeshFilter>().mesh;
        BoLi_3.GetComponent<MeshCollider>().enabled = false;
        BoLi_3.GetComponent<MeshCollider>().enabled = true;


        MeshVertices_4[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_4[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_4[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_4[3] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_4[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_4[5] = transform.InverseTransformPoint(CubLine_4.transform.position);
        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 4, 0, 1, 5, 0, 4, 2, 1, 3, 5 };
        BoLi_4.GetComponent<MeshCollider>().sharedMesh = BoLi_4.GetComponent<MeshFilter>().mesh;
        BoLi_4.GetComponent<MeshCollider>().enabled = false;
        BoLi_4.GetComponent<MeshCollider>().enabled = true;


        MeshVertices_5[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_5[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_5[2] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[4] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_5[5] = transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 4, 5, 0, 5, 1, 0, 2, 4, 1, 5, 3 };
        BoLi_5.GetComponent<MeshCollider>().sharedMesh = BoLi_5.GetComponent<MeshFilter>().mesh;
        BoLi_5.GetComponent<MeshCollider>().enabled = false;
        BoLi_5.GetComponent<MeshCollider>().enabled = true;

        // Here the hull uses the Emi positions without the 0.001 outward offset, together with the
        // reversed hull winding.
        MeshVertices_Select[0] = transform.InverseTransformPoint(ForSelect_0.transform.position);
        MeshVertices_Select[1] = transform.InverseTransformPoint(ForSelect_1.transform.position);
        MeshVertices_Select[2] = transform.InverseTransformPoint(ForSelect_2.transform.position);
        MeshVertices_Select[3] = transform.InverseTransformPoint(ForSelect_3.transform.position);
        MeshVertices_Select[4] = transform.InverseTransformPoint(ForSelect_4.transform.position);
        MeshVertices_Select[5] = transform.InverseTransformPoint(ForSelect_5.transform.position);

        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 2, 4, 2, 3, 5, 2, 5, 4, 4, 5, 1, 4, 1, 0, 1, 5, 3 };
        ForSelect.GetComponent<MeshCollider>().sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh;
        ForSelect.GetComponent<MeshCollider>().convex = true;
        ForSelect.GetComponent<MeshCollider>().enabled = false;
        ForSelect.GetComponent<MeshCollider>().enabled = true;

    }

    /// <summary>
    /// Copies the stored values into the live fields and applies them to the transform; children,
    /// including the handles, follow the root. Scale uses dLength, dWidth and dHeight on x, y and
    /// z, matching how Awake stored them.
    /// </summary>
    public virtual void PreparObjDatasForRun()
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

        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
        ///参量部分
        gameObject.GetComponent<ZheSheLv_S>().N = labObj.floatDates[0];
        // Both components receive the same floatDates[0] value, so a panel edit reaches both.
        ForSelect.GetComponent<ForSelected_S>().N = labObj.floatDates[0];
    }

    /// <summary>
    /// Works in the opposite direction to PreparObjDatasForRun: the transform goes into the stored
    /// x0 to rz0 fields and the handle positions into vector3Dates. Scale is not mirrored, so
    /// dLength0, dWidth0 and dHeight0 keep their last set values.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.vector3Dates[0] = CubLine_0.transform.position;
        labObj.vector3Dates[1] = CubLine_1.transform.position;
        labObj.vector3Dates[2] = CubLine_2.transform.position;
        labObj.vector3Dates[3] = CubLine_3.transform.position;
        labObj.vector3Dates[4] = CubLine_4.transform.position;
        labObj.vector3Dates[5] = CubLine_5.transform.position;
    }


    /// <summary>
    /// Rebuilds Lab3D.propertySets in a fixed order that ApplyPropertyPanel reads by index: 0
    /// label, 1 name, 2 floatDates[0], 3 space, 4 label, 5 to 7 position, 8 label, 9 to 11
    /// rotation. Adding or moving a row requires the same change there.
    /// </summary>
    void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet p;

        p = new PropertySet();
        p.strName = string.Empty;
        p.strCenter = "基本参数";
        p.strType = "Label";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "名称";
        p.strEnd = string.Empty;
        p.strType = "TextField";
        p.strPlaceholder = string.Empty;
        p.strProperty = labObj.showName;
        p.isStrCannotEmpty = true;
        p.isNameOrder = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "玻璃管半径";
        p.strEnd = string.Empty;
        p.strType = "NumberField";
        p.strPlaceholder = string.Empty;
        // Rounded to two decimals through a formatted string, so 1.456 becomes 1.46. Accepted
        // range is 1.3 to 2.1 inclusive.
        p.dProperty = double.Parse(labObj.floatDates[0].ToString("0.00"));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = 1.3f;
        p.isdminInclude = true;
        p.dmax = 2.1f;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = "Space";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = string.Empty;
        p.strCenter = "位置参数";
        p.strType = "Label";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "位置";
        p.strEnd = "米";
        p.strType = "NumberField";
        p.strPlaceholder = string.Empty;
        // Position rows are formatted with Lab3D.strNumberRule before parsing. Limits are x −1 to
        // 1, y 0 to 1 and z −0.75 to 0.75, all inclusive.
        p.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = -1;
        p.isdminInclude = true;
        p.dmax = 1;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = " ";
        p.strEnd = "米";
        p.strType = "NumberField";
        p.strPlaceholder = string.Empty;
        p.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = 0;
        p.isdminInclude = true;
        p.dmax = 1;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = " ";
        p.strEnd = "米";
        p.strType = "NumberField";
        p.strPlaceholder = string.Empty;
        p.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = -0.75;
        p.isdminInclude = true;
        p.dmax = 0.75;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = string.Empty;
        p.strCenter = "方向参数";
        p.strType = "Label";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "方向";
        p.strEnd = "度";
        p.strType = "NumberField";
        p.strPlaceholder = string.Empty;
        // Each rotation row accepts −360 to 360 inclusive.
        p.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = -360;
        p.isdminInclude = true;
        p.dmax = 360;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = " ";
        p.strEnd = "度";
        p.strType = "NumberField";
        p.strPlaceholder = string.Empty;
        p.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = -360;
        p.isdminInclude = true;
        p.dmax = 360;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = " ";
        p.strEnd = "度";
        p.strType = "NumberField";
        p.strPlaceholder = string.Empty;
        p.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = -360;
        p.isdminInclude = true;
        p.dmax = 360;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);
    }
    void ApplyPropertyPanel()
    {
        // The index skips label 0, reads name 1 and parameter 2, skips rows 3 and 4, reads
        // position rows 5 to 7, skips label 8 and reads rotation rows 9 to 11.
        int i = 0;
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        labObj.floatDates[0] = (float)Lab3D.propertySets[i++].dProperty;
        i++;
        i++;

        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;

        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // Applies the edited values to the transform. The handles move with the root, and
        // DealObjDatasInUpdate_RuningAndPause records their new positions on the next Update.
        PreparObjDatasForRun();
    }
}
