/*
 * Builds a draggable triangular prism from six corner handles and keeps its state in a shared
 * LabObjectOptics entry. Awake lays out an equilateral prism, centers the root among the handles
 * and registers the entry. Start restores the handles from that entry, builds the meshes and
 * publishes six program variables. In LateUpdate, dragging a handle pulls its partner along and
 * rebuilds the faces and selection hull each frame, choosing CreatMesh or NewMesh by whether the
 * front triangle has flipped; releasing recenters the pivot. Update saves the live pose each
 * frame, and the property panel methods read and write the same fields by row.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Expects child objects whose names start with _BoLi_1 to _BoLi_5, _ForSelect, _CubLine_0 to
/// _CubLine_5 and _ForSelect_0 to _ForSelect_5. It also needs ZheSheLv_S on the root, ForSelected_S
/// on ForSelect, TCControler on each handle and a scene object named EmptyGam.
/// </summary>
public class _DenBianSanLengJin_S : MonoBehaviour
{
    /// <summary>
    /// Five mesh pieces of the prism: BoLi_1 to BoLi_3 are the three rectangular side faces, and
    /// BoLi_4 and BoLi_5 hold the two triangular end caps. CreatMesh and NewMesh rewrite their
    /// vertices in the root's local space.
    /// </summary>
    GameObject BoLi_1;
    GameObject BoLi_2;
    GameObject BoLi_3;
    GameObject BoLi_4;
    GameObject BoLi_5;
    /// <summary>
    /// Carries a convex mesh collider built from the ForSelect_0 to ForSelect_5 points. Its
    /// ForSelected_S component receives the same refractive index as ZheSheLv_S.
    /// </summary>
    GameObject ForSelect;

    /// <summary>
    /// Scene object used as a temporary parent, so the root can be moved without carrying its
    /// children along.
    /// </summary>
    GameObject EmptyGam;

    /// <summary>
    /// Corner handles of the prism: 0, 2 and 4 form the front triangle and 1, 3 and 5 the back one.
    /// Each front corner is paired with the back corner one index above it, and dragging either
    /// member of a pair moves both.
    /// </summary>
    public GameObject CubLine_0;
    public GameObject CubLine_1;
    public GameObject CubLine_2;
    public GameObject CubLine_3;
    public GameObject CubLine_4;

    public GameObject CubLine_5;

    /// <summary>
    /// Points whose world positions become the six vertices of the ForSelect hull.
    /// </summary>
    GameObject ForSelect_0;
    GameObject ForSelect_1;
    GameObject ForSelect_2;
    GameObject ForSelect_3;
    GameObject ForSelect_4;
    GameObject ForSelect_5;

    Vector3 OldCubLine_0;
    Vector3 OldCubLine_1;
    Vector3 OldCubLine_2;
    Vector3 OldCubLine_3;
    Vector3 OldCubLine_4;
    Vector3 OldCubLine_5;

    /// <summary>
    /// Reference vectors from the midpoint of the opposite front edge to each front corner,
    /// captured in Awake from the untouched layout. For the default layout Cub24_0 is (0, 0.1732,
    /// 0), Cub02_4 is (0.15, -0.0866, 0) and Cub04_2 is (-0.15, -0.0866, 0). LateUpdate compares
    /// the live vectors against these to detect a flipped triangle.
    /// </summary>
    Vector3 Cub24_0;
    Vector3 Cub02_4;
    Vector3 Cub04_2;

    /// <summary>
    /// Handle last picked with the VR pointer. LateUpdate checks it alongside the mouse ray target
    /// when deciding which handle is being dragged.
    /// </summary>
    GameObject obj;
    /// <summary>
    /// Selection state that drives handle visibility in LateUpdate. It is this prism's root when
    /// the prism or one of its handles is selected, null when the selection is cleared, or whatever
    /// GetRootGameObjectFormChild returns for a handle.
    /// </summary>
    GameObject ParentObj;

    /// <summary>
    /// Vertex buffers reused across rebuilds. Each side face fills all eight slots with four
    /// corners written twice, giving a flat box of zero thickness. The end caps and the selection
    /// hull fill slots 0 to 5, and no triangle refers to slots 6 and 7.
    /// </summary>
    Vector3[] MeshVertices_1 = new Vector3[8];
    Vector3[] MeshVertices_2 = new Vector3[8];
    Vector3[] MeshVertices_3 = new Vector3[8];
    Vector3[] MeshVertices_4 = new Vector3[8];
    Vector3[] MeshVertices_5 = new Vector3[8];
    Vector3[] MeshVertices_Select = new Vector3[8];

    int[] MeshTriangles_1 = new int[6 * 2 * 3];//网格的面由所引数组中的三个顶点值按顺序构建而成，顺时针或逆时针绘制构建。
    int[] MeshTriangles_2 = new int[6 * 2 * 3];
    int[] MeshTriangles_3 = new int[6 * 2 * 3];
    int[] MeshTriangles_4 = new int[6 * 2 * 3];
    int[] MeshTriangles_5 = new int[6 * 2 * 3];
    int[] MeshTriangles_Select = new int[6 * 2 * 3];
    List<GameObject> ChildGam;
    /// <summary>
    /// Dot product of a reference vector with its live counterpart for the dragged pair. Positive
    /// means the front triangle keeps its original orientation, and negative means the live vector
    /// now points against the reference. Zero leaves the meshes untouched that frame.
    /// </summary>
    float V3Dot = 0;
    /// <summary>
    /// True while a handle is being dragged. It is set on a press over a handle on the Default
    /// layer and cleared on release.
    /// </summary>
    bool DrawMash = false;
    /// <summary>
    /// Record which position-limit mode was last written, so Update rewrites the limits only when
    /// the camera projection changes. Is3D goes with an orthographic camera and limit type 0, Is2D
    /// with a perspective camera and limit type 2.
    /// </summary>
    bool Is2D = false;
    bool Is3D = false;
    bool FirstCrest = true;
    bool CubDot = false;
    Ray ray;
    LayerMask Mask;
    RaycastHit hit;
    /// <summary>
    /// This prism's entry in Lab3D.labObjs. Its *0 fields, floatDates and vector3Dates are the
    /// stored state that Start, Update and the property panel read and write.
    /// </summary>
    LabObjectOptics labObj;

    /// <summary>
    /// Drag controller on the handle being dragged. It is enabled on each drag frame and disabled
    /// on release.
    /// </summary>
    TCControler TC;

    /// <summary>
    /// Finds the parts, lays out the default prism, recenters the pivot, names everything and
    /// registers a new LabObjectOptics entry. Start runs afterwards and reads back what is stored
    /// here.
    /// </summary>
    void Awake()
    {
        BoLi_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_BoLi_1");
        BoLi_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_BoLi_2");
        BoLi_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_BoLi_3");
        BoLi_4 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_BoLi_4");
        BoLi_5 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_BoLi_5");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_ForSelect");

        CubLine_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_CubLine_0");
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_CubLine_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_CubLine_2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_CubLine_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_CubLine_4");
        CubLine_5 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_CubLine_5");

        ForSelect_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_ForSelect_0");
        ForSelect_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_ForSelect_1");
        ForSelect_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_ForSelect_2");
        ForSelect_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_ForSelect_3");
        ForSelect_4 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_ForSelect_4");
        ForSelect_5 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_ForSelect_5");

        // Looked up by name in the scene, then used as a neutral parent while the root is moved.
        EmptyGam = GameObject.Find("EmptyGam");

        // Default layout, offset from the root's position. The front triangle at z = -0.1 has
        // corners (0, 0.1732), (-0.1, 0) and (0.1, 0). That is an equilateral triangle of side
        // 0.2, since 0.1·√3 is its height. The back corners repeat it at z = +0.1.
        CubLine_0.transform.position = new Vector3(0, 0.1f * Mathf.Sqrt(3), -0.1f) + this.gameObject.transform.position;
        CubLine_1.transform.position = new Vector3(0, 0.1f * Mathf.Sqrt(3), 0.1f) + this.gameObject.transform.position;
        CubLine_2.transform.position = new Vector3(-0.1f, 0, -0.1f) + this.gameObject.transform.position;
        CubLine_3.transform.position = new Vector3(-0.1f, 0, 0.1f) + this.gameObject.transform.position;
        CubLine_4.transform.position = new Vector3(0.1f, 0, -0.1f) + this.gameObject.transform.position;
        CubLine_5.transform.position = new Vector3(0.1f, 0, 0.1f) + this.gameObject.transform.position;

        // Taken right after positioning, before anything moves, so the vectors reflect the default
        // equilateral shape.
        Cub24_0 = CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2;
        Cub02_4 = CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2;
        Cub04_2 = CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2;

        // Post-increment: this prism uses the current counter value and the next object gets the
        // following number.
        this.gameObject.name = "DenBianSanLengJing_" + Lab3D.ObjNameNO++;

        ParentObj = this.gameObject;
        ParentObj.name = this.gameObject.name;

        // Handle names embed the root's numbered name. LateUpdate recognises this prism's handles
        // by comparing against these exact strings.
        CubLine_0.name = this.gameObject.name + "_CubLine_0";
        CubLine_1.name = this.gameObject.name + "_CubLine_1";
        CubLine_2.name = this.gameObject.name + "_CubLine_2";
        CubLine_3.name = this.gameObject.name + "_CubLine_3";
        CubLine_4.name = this.gameObject.name + "_CubLine_4";
        CubLine_5.name = this.gameObject.name + "_CubLine_5";

        // Detach every part that must keep its world position, so the root can be moved underneath
        // it.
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

        // The pivot goes to the front triangle's centroid in x and y, and midway between the front
        // and back faces in z. With the default layout, x = (0 - 0.1 + 0.1)/3 = 0, y = (0.1732 + 0
        // + 0)/3 ≈ 0.0577 above the old origin, and z = (-0.1 + 0.1)/2 = 0.
        this.gameObject.transform.position = new Vector3(
            (CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3,
            (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3,
            (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);

        // Reattach. SetParent keeps world positions by default, so the handles stay where they
        // were while their local positions now measure from the new pivot.
        BoLi_1.transform.SetParent(this.gameObject.transform);
        BoLi_2.transform.SetParent(this.gameObject.transform);
        BoLi_3.transform.SetParent(this.gameObject.transform);
        BoLi_4.transform.SetParent(this.gameObject.transform);
        BoLi_5.transform.SetParent(this.gameObject.transform);

        CubLine_0.transform.SetParent(this.gameObject.transform);
        CubLine_1.transform.SetParent(this.gameObject.transform);
        CubLine_2.transform.SetParent(this.gameObject.transform);
        CubLine_3.transform.SetParent(this.gameObject.transform);
        CubLine_4.transform.SetParent(this.gameObject.transform);
        CubLine_5.transform.SetParent(this.gameObject.transform);

        ForSelect.transform.SetParent(this.gameObject.transform);

        // Mesh holders sit on the pivot because CreatMesh writes vertices in the root's local
        // space.
        BoLi_1.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_2.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_3.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_4.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_5.transform.localPosition = new Vector3(0, 0, 0);
        ForSelect.transform.localPosition = new Vector3(0, 0, 0);

        labObj = new LabObjectOptics();

        labObj.gmeObj = this.gameObject;
        labObj.name = this.gameObject.name;

        // Finds a display name no other entry uses. It starts at SanLengJing plus the already
        // incremented counter; on each clash it bumps the suffix and restarts the scan from the
        // first entry (count = -1 becomes 0 after the loop increment). Example: with counter 5, if
        // SanLengJing5 is taken and SanLengJing6 is free, the name is SanLengJing6.
        int nameIndex = 0;
        labObj.showName = "SanLengJing" + (Lab3D.ObjNameNO + nameIndex);
        for (int count = 0; count < Lab3D.labObjs.Count; count++)
        {
            if (Lab3D.labObjs[count] != labObj && labObj.showName == Lab3D.labObjs[count].showName)
            {
                nameIndex++;
                labObj.showName = "SanLengJing" + (Lab3D.ObjNameNO + nameIndex);
                count = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "_DenBianSanLengJing";
        labObj.type = "DenBianSanLengJing";
        labObj.iSelectOrder = 1;

        labObj.position0 = this.transform.position;//[0]
        labObj.eulerAngles0 = this.transform.eulerAngles;//[1]
        labObj.scale0 = this.transform.localScale;//[2]

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic camera gives position limit type 0 and the Is3D flag; a perspective
        // camera gives type 2 and Is2D. Update keeps these in step when the camera changes later.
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

        // Allowed position box, inset from the desktop bounds by 1 in x on each side and 1.25 in z
        // on each side. In y it runs from 2.055 above the minimum to 1 below the maximum.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2 + 0.055f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // Refractive index read from ZheSheLv_S. Slot 0 is where PreparObjDatasForRun and the
        // property panel expect it.
        labObj.floatDates.Add(this.gameObject.GetComponent<ZheSheLv_S>().N);//0

        // World positions of the six handles in handle order. Start restores the handles from
        // these slots, so the order must match.
        labObj.vector3Dates.Add(CubLine_0.transform.position);//[0]
        labObj.vector3Dates.Add(CubLine_1.transform.position);//[1]
        labObj.vector3Dates.Add(CubLine_2.transform.position);//[2]
        labObj.vector3Dates.Add(CubLine_3.transform.position);//[3]
        labObj.vector3Dates.Add(CubLine_4.transform.position);//[4]
        labObj.vector3Dates.Add(CubLine_5.transform.position);//[5]

        // Stored pose that PreparObjDatasForRun applies in Start. Scale is stored as length = x,
        // width = y, height = z.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;

        // Two-entry context menu, delete and select, both with state 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "DEL";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "SEL";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "_GeoShadowLightSetting";

        // Registered last, after every field is filled in.
        Lab3D.labObjs.Add(labObj);
    }

    /// <summary>
    /// Applies the stored pose first; moving the root carries the handles, so their world positions
    /// are overwritten from vector3Dates afterwards. CreatMesh must come after that because it
    /// reads the handle positions. Finally the initial pose is published as program variables.
    /// </summary>
    void Start()
    {
        PreparObjDatasForRun();

        CubLine_0.transform.position = labObj.vector3Dates[0];
        CubLine_1.transform.position = labObj.vector3Dates[1];
        CubLine_2.transform.position = labObj.vector3Dates[2];
        CubLine_3.transform.position = labObj.vector3Dates[3];
        CubLine_4.transform.position = labObj.vector3Dates[4];
        CubLine_5.transform.position = labObj.vector3Dates[5];
        CreatMesh();

        // Six variables, one per pose component (x, y, z, rx, ry, rz). Each is prefixed with
        // showName so variables from different prisms do not share names, and each starts with
        // equal initial and current values.
        LabProgram.BL bl;

        bl = new LabProgram.BL();//0
        bl.name = labObj.showName + "S_LightOptics_0_InitValue";
        bl.strType = string.Empty;
        bl.strNote = "S_LightOptics_0_InitValue=";
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();//1
        bl.name = labObj.showName + "S_LightOptics_1_InitValue";
        bl.strType = string.Empty;
        bl.strNote = "S_LightOptics_1_InitValue=";
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();//2
        bl.name = labObj.showName + "S_LightOptics_2_InitValue";
        bl.strType = string.Empty;
        bl.strNote = "S_LightOptics_2_InitValue=";
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();//3
        bl.name = labObj.showName + "S_LightOptics_3_InitValue";
        bl.strType = string.Empty;
        bl.strNote = "S_LightOptics_3_InitValue=";
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();//4
        bl.name = labObj.showName + "S_LightOptics_4_InitValue";
        bl.strType = string.Empty;
        bl.strNote = "S_LightOptics_4_InitValue=";
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();//5
        bl.name = labObj.showName + "S_LightOptics_5_InitValue";
        bl.strType = string.Empty;
        bl.strNote = "S_LightOptics_5_InitValue=";
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    /// <summary>
    /// Saves the live state into labObj first, then reacts to projection changes and lets Lab3D
    /// handle position and velocity.
    /// </summary>
    void Update()
    {
        DealObjDatasInUpdate_RuningAndPause();

        // Perspective camera while the limits are still in the orthographic setting: switch to
        // type 2 and swap the flags.
        if (!UnityEngine.Camera.main.orthographic)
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
        else if (Is2D)
        {
            // Orthographic camera again after a perspective period: return to type 0.
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        // Runs after the state was saved this frame, so any change these calls make to the
        // transform is stored on the next frame.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        if (!FirstCrest)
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

    /// <summary>
    /// Handles selection, dragging and handle visibility. Because it runs after Update, the state
    /// Update saved this frame predates any drag rebuild done here.
    /// </summary>
    void LateUpdate()
    {
        // VR pointer. A trigger press on one of this prism's handles selects the prism and starts
        // a drag if the handle is on the Default layer. A press on the prism itself selects it,
        // and any other press clears the selection.
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            if (ShowLine.UseObj.name == this.gameObject.name + "_CubLine_0" || ShowLine.UseObj.name == this.gameObject.name + "_CubLine_1"
                || ShowLine.UseObj.name == this.gameObject.name + "_CubLine_2" || ShowLine.UseObj.name == this.gameObject.name + "_CubLine_3"
                || ShowLine.UseObj.name == this.gameObject.name + "_CubLine_4" || ShowLine.UseObj.name == this.gameObject.name + "_CubLine_5")
            {
                obj = ShowLine.UseObj;
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);

                // Handles on other layers select the prism but cannot be dragged.
                if (obj.layer == LayerMask.NameToLayer("Default"))
                    DrawMash = true;
            }
            else if (ShowLine.UseObj.name == this.gameObject.name)
            {
                ParentObj = this.gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }

        // Mouse press, using the object under the ray. If the ray hits something that is not one
        // of these handles, ParentObj is left unchanged. With no hit, the selection follows
        // Lab3D.lastSelectedGmeObjName.
        if (Input.GetMouseButtonDown(0))
        {
            if (ForRay.Obj_ForPlayercontroller != null)
            {
                if (ForRay.Obj_ForPlayercontroller == CubLine_0 || ForRay.Obj_ForPlayercontroller == CubLine_1 || ForRay.Obj_ForPlayercontroller == CubLine_2
                    || ForRay.Obj_ForPlayercontroller == CubLine_3 || ForRay.Obj_ForPlayercontroller == CubLine_4 || ForRay.Obj_ForPlayercontroller == CubLine_5)
                {
                    if (ForRay.Obj_ForPlayercontroller.layer == LayerMask.NameToLayer("Default"))
                    {
                        ParentObj = Lab3D.GetRootGameObjectFormChild(ForRay.Obj_ForPlayercontroller, 1);
                        DrawMash = true;
                    }
                }
            }
            else if (Lab3D.lastSelectedGmeObjName == this.gameObject.name)
            {
                ParentObj = this.gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }
        else if ((Input.GetMouseButtonUp(0) || (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame)) && DrawMash)
        {
            // End of a drag (mouse up, or trigger release in VR): stop the controller and recenter
            // the pivot the same way Awake does.
            DrawMash = false;
            TC.enabled = false;

            // Parenting every handle to EmptyGam and back also undoes the pairing made during the
            // drag, where one handle had been made the child of its partner.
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

            // Same centroid rule as in Awake, now using the moved corners.
            this.gameObject.transform.position = new Vector3(
                (CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3,
                (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3,
                (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);

            BoLi_1.transform.SetParent(this.gameObject.transform);
            BoLi_2.transform.SetParent(this.gameObject.transform);
            BoLi_3.transform.SetParent(this.gameObject.transform);
            BoLi_4.transform.SetParent(this.gameObject.transform);
            BoLi_5.transform.SetParent(this.gameObject.transform);

            CubLine_0.transform.SetParent(this.gameObject.transform);
            CubLine_1.transform.SetParent(this.gameObject.transform);
            CubLine_2.transform.SetParent(this.gameObject.transform);
            CubLine_3.transform.SetParent(this.gameObject.transform);
            CubLine_4.transform.SetParent(this.gameObject.transform);
            CubLine_5.transform.SetParent(this.gameObject.transform);

            ForSelect.transform.SetParent(this.gameObject.transform);

            BoLi_1.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_2.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_3.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_4.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_5.transform.localPosition = new Vector3(0, 0, 0);
            ForSelect.transform.localPosition = new Vector3(0, 0, 0);

            // Rebuilds against the new pivot, since every vertex is stored relative to the root.
            CreatMesh();
        }

        // On each drag frame: find the dragged handle, enable its controller, and make its partner
        // (0–1, 2–3, 4–5) its child so the whole edge moves together. Then compare the pair's
        // front corner against its reference vector.
        if (DrawMash)
        {
            if (ForRay.Obj_ForPlayercontroller == CubLine_0 || obj == CubLine_0)
            {
                TC = CubLine_0.GetComponent<TCControler>();
                TC.enabled = true;

                CubLine_1.transform.SetParent(CubLine_0.transform);

                // Example with the default layout: dragging CubLine_0 down to y = -0.05 relative
                // to the front base gives a live vector of (0, -0.05, 0). Its dot product with (0,
                // 0.1732, 0) is negative, so NewMesh is used.
                V3Dot = Vector3.Dot(Cub24_0, CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_1 || obj == CubLine_1)
            {
                TC = CubLine_1.GetComponent<TCControler>();
                TC.enabled = true;

                CubLine_0.transform.SetParent(CubLine_1.transform);

                // Handle 1 carries handle 0 with it, so the test still measures corner 0; the same
                // holds for the 3 and 5 branches below.
                V3Dot = Vector3.Dot(Cub24_0, CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_2 || obj == CubLine_2)
            {
                TC = CubLine_2.GetComponent<TCControler>();
                TC.enabled = true;

                CubLine_3.transform.SetParent(CubLine_2.transform);

                V3Dot = Vector3.Dot(Cub04_2, CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_3 || obj == CubLine_3)
            {
                TC = CubLine_3.GetComponent<TCControler>();
                TC.enabled = true;

                CubLine_2.transform.SetParent(CubLine_3.transform);

                V3Dot = Vector3.Dot(Cub04_2, CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_4 || obj == CubLine_4)
            {
                TC = CubLine_4.GetComponent<TCControler>();
                TC.enabled = true;

                CubLine_5.transform.SetParent(CubLine_4.transform);

                V3Dot = Vector3.Dot(Cub02_4, CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_5 || obj == CubLine_5)
            {
                TC = CubLine_5.GetComponent<TCControler>();
                TC.enabled = true;

                CubLine_4.transform.SetParent(CubLine_5.transform);

                V3Dot = Vector3.Dot(Cub02_4, CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2);
            }

            // Positive keeps the original winding. Negative means the front triangle is mirrored,
            // so NewMesh rebuilds every face with the opposite winding. Exactly zero leaves the
            // meshes as they were.
            if (V3Dot > 0)
                CreatMesh();
            else if (V3Dot < 0)
                NewMesh();
        }

        // Handle visibility. CubLine_1.activeSelf stands in for all six, so SetActive runs only
        // when the state changes. Handles are hidden when nothing is selected and shown when this
        // prism is. For another selection they are hidden unless Lab3D.iShowModalLevel is 1.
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
        else if (ParentObj.name == this.gameObject.name)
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
        else if (Lab3D.iShowModalLevel != 1 && CubLine_1.activeSelf)
        {
            CubLine_0.SetActive(false);
            CubLine_1.SetActive(false);
            CubLine_2.SetActive(false);
            CubLine_3.SetActive(false);
            CubLine_4.SetActive(false);
            CubLine_5.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the five visible pieces and the selection hull from the current handle positions,
    /// converted to the root's local space with InverseTransformPoint. Reading MeshFilter.mesh
    /// gives each object its own mesh instance, so these edits do not change a shared asset.
    /// </summary>
    public void CreatMesh()
    {
        // Side face through corners 0, 1, 2 and 3, written twice so the eight-vertex box triangle
        // list produces a zero-thickness slab.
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
        // Reassigning sharedMesh and toggling the collider off and on forces the physics collider
        // to rebuild from the edited mesh.
        BoLi_1.GetComponent<MeshCollider>().sharedMesh = BoLi_1.GetComponent<MeshFilter>().mesh;
        BoLi_1.GetComponent<MeshCollider>().enabled = false;
        BoLi_1.GetComponent<MeshCollider>().enabled = true;

        // Bottom face through corners 2, 3, 4 and 5.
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

        // Remaining side face through corners 1, 0, 5 and 4.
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

        // Back cap from corners 1, 3 and 5, each written twice. Its six-triangle list uses only
        // slots 0 to 5.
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

        // Front cap from corners 0, 2 and 4, built the same way.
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

        // Hull points for ForSelect_0..5, taken in the root's local space.
        MeshVertices_Select[0] = transform.InverseTransformPoint(ForSelect_0.transform.position);
        MeshVertices_Select[1] = transform.InverseTransformPoint(ForSelect_1.transform.position);
        MeshVertices_Select[2] = transform.InverseTransformPoint(ForSelect_2.transform.position);
        MeshVertices_Select[3] = transform.InverseTransformPoint(ForSelect_3.transform.position);
        MeshVertices_Select[4] = transform.InverseTransformPoint(ForSelect_4.transform.position);
        MeshVertices_Select[5] = transform.InverseTransformPoint(ForSelect_5.transform.position);

        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        // Eight triangles over the six hull points: two caps plus two per side quad.
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 4, 2, 2, 5, 3, 2, 4, 5, 4, 1, 5, 4, 0, 1, 1, 3, 5 };
        ForSelect.GetComponent<MeshCollider>().sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh;
        ForSelect.GetComponent<MeshCollider>().convex = true;
        ForSelect.GetComponent<MeshCollider>().enabled = false;
        ForSelect.GetComponent<MeshCollider>().enabled = true;
    }

    /// <summary>
    /// Counterpart of CreatMesh for a flipped front triangle. The side faces use the same vertices
    /// with each triangle reversed (0, 3, 1 becomes 0, 1, 3). The two caps trade holders: BoLi_4
    /// takes the front corners 0, 2 and 4, and BoLi_5 the back corners 1, 3 and 5.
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

        MeshVertices_Select[0] = transform.InverseTransformPoint(ForSelect_0.transform.position);
        MeshVertices_Select[1] = transform.InverseTransformPoint(ForSelect_1.transform.position);
        MeshVertices_Select[2] = transform.InverseTransformPoint(ForSelect_2.transform.position);
        MeshVertices_Select[3] = transform.InverseTransformPoint(ForSelect_3.transform.position);
        MeshVertices_Select[4] = transform.InverseTransformPoint(ForSelect_4.transform.position);
        MeshVertices_Select[5] = transform.InverseTransformPoint(ForSelect_5.transform.position);

        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        // The hull triangles are reversed as well, matching the flipped faces.
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 2, 4, 2, 3, 5, 2, 5, 4, 4, 5, 1, 4, 1, 0, 1, 5, 3 };
        ForSelect.GetComponent<MeshCollider>().sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh;
        ForSelect.GetComponent<MeshCollider>().convex = true;
        ForSelect.GetComponent<MeshCollider>().enabled = false;
        ForSelect.GetComponent<MeshCollider>().enabled = true;
    }

    /// <summary>
    /// Copies the stored pose (the *0 fields) into the live fields and applies them to the
    /// transform, then pushes the stored refractive index to both ZheSheLv_S and ForSelect. Moving
    /// the root moves every attached handle and mesh with it. The method is virtual, so a subclass
    /// can replace it.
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

        this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);

        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        // Length, width and height map to x, y and z, the same mapping Awake used when storing.
        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        // floatDates must already hold slot 0; Awake adds it before Start calls this.
        this.gameObject.GetComponent<ZheSheLv_S>().N = labObj.floatDates[0];
        ForSelect.GetComponent<ForSelected_S>().N = labObj.floatDates[0];
    }

    /// <summary>
    /// Called every frame from Update. It overwrites the stored pose and handle positions with the
    /// live ones, so the stored values follow whatever the user moved. Scale and the refractive
    /// index are not refreshed here.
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
    /// Fills Lab3D.propertySets with the panel rows in a fixed order: 0 title, 1 name, 2 refractive
    /// index, 3 divider, 4 Position title, 5 to 7 position, 8 Rotation title, 9 to 11 rotation.
    /// ApplyPropertyPanel reads them back by these indices, so adding or moving a row means
    /// changing both methods.
    /// </summary>
    void SetPropertyPanel()
    {
        //付值前清空
        Lab3D.propertySets.Clear();

        // Panel rectangle of 450 by 356 with a content height of 300; neither the init button nor
        // the BL button is shown.
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);

        Lab3D.PropertyContentHeight = 300;

        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        //赋值
        PropertySet propertySet;

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Equilateral Prism";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = "Name:";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Text";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = "Refractive Index:";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Number";
        propertySet.strPlaceholder = string.Empty;
        // Displayed rounded to two decimals by formatting and then parsing, with an accepted range
        // of 1.3 to 2.1 inclusive. Example: 1.5163 shows as 1.52.
        propertySet.dProperty = double.Parse(labObj.floatDates[0].ToString("0.00"));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 1.3f;
        propertySet.isdminInclude = true;
        propertySet.dmax = 2.1f;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strType = "Line";
        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Position";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = "Pos(X):";
        propertySet.strEnd = "m";
        propertySet.strType = "Number";
        propertySet.strPlaceholder = string.Empty;
        // Position fields are formatted with Lab3D.strNumberRule. Accepted ranges are -1 to 1 for
        // x, 0 to 1 for y and -0.75 to 0.75 for z, all inclusive.
        propertySet.dProperty = double.Parse((labObj.x0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = "Pos(Y):";
        propertySet.strEnd = "m";
        propertySet.strType = "Number";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.y0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = "Pos(Z):";
        propertySet.strEnd = "m";
        propertySet.strType = "Number";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.z0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75d;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Rotation";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = "Rot(X):";
        propertySet.strEnd = "°";
        propertySet.strType = "Number";
        propertySet.strPlaceholder = string.Empty;
        // Each rotation field accepts -360 to 360 degrees inclusive.
        propertySet.dProperty = double.Parse((labObj.rx0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Rot(Y):";
        propertySet.strEnd = "°";
        propertySet.strType = "Number";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.ry0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Rot(Z):";
        propertySet.strEnd = "°";
        propertySet.strType = "Number";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse((labObj.rz0).ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }

    /// <summary>
    /// Reads the edited rows back by position, skipping titles and the divider, and writes them
    /// into labObj's stored fields. PreparObjDatasForRun then applies them, and the next Update
    /// reads the same pose back from the transform.
    /// </summary>
    void ApplyPropertyPanel()
    {
        int count = 0;

        // Skips row 0, the title.
        count++;
        labObj.showName = Lab3D.propertySets[count++].strProperty;

        // Row 2 is stored as a float, so precision beyond float is lost.
        labObj.floatDates[0] = (float)Lab3D.propertySets[count++].dProperty;

        // Skips rows 3 and 4, the divider and the Position title.
        count++;
        count++;

        labObj.x0 = Lab3D.propertySets[count++].dProperty;
        labObj.y0 = Lab3D.propertySets[count++].dProperty;
        labObj.z0 = Lab3D.propertySets[count++].dProperty;

        // Skips row 8, the Rotation title.
        count++;

        labObj.rx0 = Lab3D.propertySets[count++].dProperty;
        labObj.ry0 = Lab3D.propertySets[count++].dProperty;
        labObj.rz0 = Lab3D.propertySets[count++].dProperty;

        // Applies the new pose and index together. The handles follow because they are children of
        // the root.
        PreparObjDatasForRun();
    }

}
