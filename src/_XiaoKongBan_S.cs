/*
 * Registers this object as an optics lab item and, once per frame after movement, shows a view
 * through one side of the Kong child. Awake builds the LabObjectOptics record with a menu,
 * position limits and a display name that no other registered object uses, then adds it to
 * Lab3D.labObjs. Start publishes position and rotation as program variables, and Update copies the
 * live transform back into the stored initial values. LateUpdate casts rays both ways along Kong's
 * forward axis against the "CamCollider" layer; a hit on a collider named "Cub" turns on the
 * camera on the opposite side and one of the CubL/CubR planes under that collider, with tint and
 * field of view scaled by distance. SetPropertyPanel and ApplyPropertyPanel share a fixed row
 * order in Lab3D.propertySets, so any change to one must be matched in the other.
 */
using UnityEngine;
using UnityEngine.UI;



public class _XiaoKongBan_S : MonoBehaviour {

    /// <summary>
    /// Plane_L, Plane_R and MaoBoLi start null and are looked up from the first "Cub" hit, then
    /// kept. Later hits on a different "Cub" object still use the objects found first.
    /// </summary>
    GameObject KongCam_R, KongCam_L, Kong, Plane_R, Plane_L,
               FuZhu_0, FuZhu_1, Obj, Pos_0, Pos_1, MaoBoLi;
    Material PlaneMat;
    RenderTexture PlaneTexture;
    string LabObjNam;
    Ray Ray_L, Ray_R;
    RaycastHit Hit_L, Hit_R;
    LayerMask mask;
    /// <summary>
    /// Kong_Ping holds the latest distance from the hit collider's transform to Kong. It drives
    /// both the tint and the camera field of view.
    /// </summary>
    float Kong_Ping, Dis_0, Dis_1;
    /// <summary>
    /// Is2D and Is3D record which set of position limit types was last applied, so Update rewrites
    /// them only when the camera projection changes. FirstIn marks that PlanPos must be captured
    /// again.
    /// </summary>
    bool lightDate, Ray_L_b, Ray_R_b, Is2D, Is3D, IsBanDing, FirstIn = true;
    /// <summary>
    /// Plane_R position captured on the first frame that MaoBoLi is on the CamCollider layer, then
    /// held while it stays there.
    /// </summary>
    Vector3 PlanPos;
    LabObjectOptics labObj;

    /// <summary>
    /// Runs before Start. It must finish adding labObj to Lab3D.labObjs, because Start and every
    /// later method read labObj without a null check.
    /// </summary>
    void Awake()
    {
        labObj = new LabObjectOptics();
        labObj.labMenu = new LabMenu();
        labObj.prefabName = "_XiaoKongBan_S";
        labObj.type = Cydebex.Localization.Instance.GetValue(161);
        labObj.isMenuEnable = true;
        labObj.iSelectOrder = 1;
        labObj.settingDialogName = Cydebex.Localization.Instance.GetValue(14588);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = Cydebex.Localization.Instance.GetValue(14410);
        labObj.labMenu.strMenu[1] = Cydebex.Localization.Instance.GetValue(14500);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.isRigidbody = false;
        labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
        // The children are found by name prefix. A child name starting with "Kong" also matches
        // the "KongCam_" children, so the result depends on how Lab3D.GetChildGameObjectStartsWith
        // orders its search.
        KongCam_R = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "KongCam_R");
        KongCam_L = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "KongCam_L");
        Kong = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Kong");
        FuZhu_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "FuZhu_0");
        FuZhu_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "FuZhu_1");
        // Instantiate gives this component its own copies of the material and render texture from
        // Resources, and the material copy is then pointed at the texture copy.
        PlaneMat = (Material)GameObject.Instantiate(Resources.Load("PlaneMat"));
        PlaneTexture = (RenderTexture)GameObject.Instantiate(Resources.Load("PlaneTexture"));
        // Helpers and both cameras start hidden; LateUpdate turns a camera on only while its ray
        // hits "Cub".
        FuZhu_0.SetActive(false);
        FuZhu_1.SetActive(false);
        KongCam_R.SetActive(false);
        KongCam_L.SetActive(false);
        PlaneMat.mainTexture = PlaneTexture;
        //----------------------------------------------
        labObj.gmeObj = this.gameObject;
        // Post-increment: with ObjNameNO at 4 the object is named "showNameObj4", and the counter
        // becomes 5 before showName reads it, so the suffix starts at 5.
        this.gameObject.name = "showNameObj" + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;
        int ID = 0;
        labObj.showName = "¥ÓøÙBOO" + (Lab3D.ObjNameNO + ID);
        // Setting i to -1 restarts the scan from index 0 after a clash. Example: if suffix 5 is
        // taken, ID becomes 1 and suffix 6 is checked against the whole list again, until no
        // object shares the name.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj)
            {
                continue;
            }
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                ID++;
                labObj.showName = "¥ÓøÙBOO" + (Lab3D.ObjNameNO + ID);
                i = -1;
            }
        }
        // The starting pose is stored twice, as vectors and as separate x0..dHeight0 fields.
        // PreparObjDatasForRun rebuilds the transform from the separate fields.
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        labObj.parentName = string.Empty;

        labObj.isCastShadows = true;// Light->Shadow->Caster

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        // An orthographic main camera gets limit type 0 on all axes and sets Is3D; a perspective
        // camera gets type 2 and sets Is2D. Update flips between these states only when the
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
        //===================================
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);

        // The record is added last, so the name scan above never meets this object's own entry.
        Lab3D.labObjs.Add(labObj);
    }


    /// <summary>
    /// PreparObjDatasForRun runs first so that x..rz equal the stored x0..rz0 before they become
    /// initial values. Six variables are added, named from showName with suffixes .x, .y, .z, .rx,
    /// .ry and .rz, and each starts with its value equal to its initial value.
    /// </summary>
    void Start(){
        PreparObjDatasForRun();
        LabProgram.BL ttsLabProgramBl = new LabProgram.BL();
        ttsLabProgramBl.name = labObj.showName + ".x";
        ttsLabProgramBl.strInitValue = labObj.x.ToString();
        ttsLabProgramBl.strValue = ttsLabProgramBl.strInitValue;
        ttsLabProgramBl.strNote = "xλ (m)";
        ttsLabProgramBl.strType = string.Empty;
        LabProgram.BLs.Add(ttsLabProgramBl);
        ttsLabProgramBl = new LabProgram.BL();
        ttsLabProgramBl.name = labObj.showName + ".y";
        ttsLabProgramBl.strInitValue = labObj.y.ToString();
        ttsLabProgramBl.strValue = ttsLabProgramBl.strInitValue;
        ttsLabProgramBl.strNote = "yλ (m)";
        ttsLabProgramBl.strType = string.Empty;
        LabProgram.BLs.Add(ttsLabProgramBl);
        ttsLabProgramBl = new LabProgram.BL();
        ttsLabProgramBl.name = labObj.showName + ".z";
        ttsLabProgramBl.strInitValue = labObj.z.ToString();
        ttsLabProgramBl.strValue = ttsLabProgramBl.strInitValue;
        ttsLabProgramBl.strNote = "zλ (m)";
        ttsLabProgramBl.strType = string.Empty;
        LabProgram.BLs.Add(ttsLabProgramBl);
        ttsLabProgramBl = new LabProgram.BL();
        ttsLabProgramBl.name = labObj.showName + ".rx";
        ttsLabProgramBl.strInitValue = labObj.rx.ToString();
        ttsLabProgramBl.strValue = ttsLabProgramBl.strInitValue;
        ttsLabProgramBl.strNote = "xrx (¡)";
        ttsLabProgramBl.strType = string.Empty;
        LabProgram.BLs.Add(ttsLabProgramBl);
        ttsLabProgramBl = new LabProgram.BL();
        ttsLabProgramBl.name = labObj.showName + ".ry";
        ttsLabProgramBl.strInitValue = labObj.ry.ToString();
        ttsLabProgramBl.strValue = ttsLabProgramBl.strInitValue;
        ttsLabProgramBl.strNote = "yry (¡)";
        ttsLabProgramBl.strType = string.Empty;
        LabProgram.BLs.Add(ttsLabProgramBl);
        ttsLabProgramBl = new LabProgram.BL();
        ttsLabProgramBl.name = labObj.showName + ".rz";
        ttsLabProgramBl.strInitValue = labObj.rz.ToString();
        ttsLabProgramBl.strValue = ttsLabProgramBl.strInitValue;
        ttsLabProgramBl.strNote = "zrz (¡)";
        ttsLabProgramBl.strType = string.Empty;
        LabProgram.BLs.Add(ttsLabProgramBl);
    }

    /// <summary>
    /// The stored initial pose is refreshed from the transform before the limit types are checked.
    /// Lab3D.FixPosition and Lab3D.FixVelocity then run every frame against those limits.
    /// </summary>
    void Update(){
        DealObjDatasInUpdate_RuningAndPause();
        //===================================	
        if (Camera.main.orthographic)
        {
            if (Is2D)
            {//2D
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
                Is3D = true;
                Is2D = false;
            }
        }
        else if (Is3D)
        {//3D
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    //****************************************
    void LateUpdate(){
        // The mask is a single-bit layer mask, so both raycasts see only colliders on the
        // "CamCollider" layer, up to 1000 units away.
        mask = 1 << LayerMask.NameToLayer("CamCollider");
        // Ray_L points backward along Kong's forward axis and Ray_R points forward. A backward hit
        // enables KongCam_R, and a forward hit enables KongCam_L.
        Ray_L = new Ray(Kong.transform.position, -Kong.transform.forward);
        Ray_R = new Ray(Kong.transform.position, Kong.transform.forward);

        // The forward-ray block runs after this one. If both rays hit "Cub" in the same frame, the
        // forward block decides the final state of both cameras and both planes.
        if (Physics.Raycast(Ray_L, out Hit_L, 1000f, mask))
        {
            if (Hit_L.collider.name == "Cub")
            {
                if (KongCam_L.activeSelf)
                {
                    KongCam_L.SetActive(false);
                }
                if (KongCam_R.activeSelf == false)
                {
                    KongCam_R.SetActive(true);
                }
                if (Plane_L == null)
                {
                    Plane_L = Lab3D.GetChildGameObjectStartsWith(Hit_L.collider.gameObject, "CubL");
                }
                Plane_L.SetActive(true);
                if (Plane_R == null)
                {
                    Plane_R = Lab3D.GetChildGameObjectStartsWith(Hit_L.collider.gameObject, "CubR");
                }
                Plane_R.SetActive(false);
                Kong_Ping = Vector3.Distance(Hit_L.collider.gameObject.transform.position, Kong.transform.position);
                GameObject ttsPos = Lab3D.GetChildGameObjectStartsWith(Plane_L, "Pos");
                // Each color channel is 3 / (distance × 255) and alpha is 0. At distance 2 each
                // channel is 3 / 510 ≈ 0.0059, so the tint grows darker as Kong moves away.
                ttsPos.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(3f / (Kong_Ping * 255), 3f / (Kong_Ping * 255), 3f / (Kong_Ping * 255), 0f));
                // The field of view shrinks with distance: 6 / 2 = 3 degrees at distance 2 and 6 /
                // 0.5 = 12 degrees at 0.5.
                KongCam_R.GetComponent<Camera>().fieldOfView = 6f / Kong_Ping;
                if (MaoBoLi == null)
                {
                    // MaoBoLi is read from the first hit and kept, so the layer test below always
                    // checks that same object.
                    MaoBoLi = Lab3D.GetRootGameObjectFormChild(Hit_L.collider.gameObject, 1);
                }
                // While MaoBoLi is on CamCollider, Plane_R is held at the position captured on the
                // first such frame. When it leaves the layer, FirstIn is set again so the next
                // entry captures a fresh position.
                if (MaoBoLi.layer == LayerMask.NameToLayer("CamCollider"))
                {
                    if (FirstIn)
                    {
                        PlanPos = Plane_R.transform.position;
                        FirstIn = false;
                    }
                    Plane_R.transform.position = PlanPos;
                }
                else
                {
                    FirstIn = true;
                }
            }
            else
            {
                // A hit on a collider that is not "Cub", or no hit at all, turns off KongCam_R and
                // Plane_L. The null check covers frames before any "Cub" hit has set Plane_L.
                KongCam_R.SetActive(false);
                if (Plane_L != null)
                {
                    Plane_L.SetActive(false);
                }
            }
        }
        else
        {
            KongCam_R.SetActive(false);
            if (Plane_L != null)
            {
                Plane_L.SetActive(false);
            }
        }
        //==============================
        if (Physics.Raycast(Ray_R, out Hit_R, 1000f, mask))
        {
            if (Hit_R.collider.name == "Cub")
            {
                if (KongCam_L.activeSelf == false)
                {
                    KongCam_L.SetActive(true);
                }
                if (KongCam_R.activeSelf)
                {
                    KongCam_R.SetActive(false);
                }
                if (Plane_L == null)
                {
                    Plane_L = Lab3D.GetChildGameObjectStartsWith(Hit_R.collider.gameObject, "CubL");
                }
                Plane_L.SetActive(false);
                if (Plane_R == null)
                {
                    Plane_R = Lab3D.GetChildGameObjectStartsWith(Hit_R.collider.gameObject, "CubR");
                }
                Plane_R.SetActive(true);
                Kong_Ping = Vector3.Distance(Hit_R.collider.gameObject.transform.position, Kong.transform.position);
                GameObject ttsPos = Lab3D.GetChildGameObjectStartsWith(Plane_R, "Pos");
                ttsPos.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(3f / (Kong_Ping * 255), 3f / (Kong_Ping * 255), 3f / (Kong_Ping * 255), 0f));
                // Same distance scaling as the backward branch, applied to KongCam_L.
                KongCam_L.GetComponent<Camera>().fieldOfView = 6f / Kong_Ping;
                if (MaoBoLi == null)
                {
                    MaoBoLi = Lab3D.GetRootGameObjectFormChild(Hit_R.collider.gameObject, 1);
                }
                if (MaoBoLi.layer == LayerMask.NameToLayer("CamCollider"))
                {
                    if (FirstIn)
                    {
                        PlanPos = Plane_R.transform.position;
                        FirstIn = false;
                    }
                    UnityEngine.Transform ttsTransform = Plane_R.transform;
                    // On this side only y and z stay at PlanPos. The x coordinate follows MaoBoLi,
                    // offset by -0.0022, so Plane_R tracks it along x.
                    ttsTransform.position = new Vector3(MaoBoLi.transform.position.x - 0.0022f, PlanPos.y, PlanPos.z);
                }
                else
                {
                    FirstIn = true;
                }
            }
            else
            {
                // Mirror of the backward branch: turns off KongCam_L and Plane_R when the forward
                // ray misses "Cub".
                KongCam_L.SetActive(false);
                if (Plane_R != null)
                {
                    Plane_R.SetActive(false);
                }
            }
        }
        else
        {
            KongCam_L.SetActive(false);
            if (Plane_R != null)
            {
                Plane_R.SetActive(false);
            }
        }
    }



    /// <summary>
    /// Copies the stored *0 values into the live fields, then writes position, rotation and scale
    /// to the transform with the double values cast to float. ApplyPropertyPanel calls it to apply
    /// edited values, and Start calls it before publishing variables.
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
        labObj.dWidth = labObj.dWidth0;
        labObj.dHeight = labObj.dHeight0;
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }

    /// <summary>
    /// Writes only position and rotation back into x0..rz0, so a moved object keeps its new pose as
    /// its baseline. Scale is not copied back.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }


    //================================ SetPropertyPanel
    void SetPropertyPanel()
    {
        // Builds the rows in a fixed order that ApplyPropertyPanel reads by index: 0 header, 1
        // name, 2–7 six blank rows, 8 position header, 9–11 x/y/z, 12 rotation header, 13–15
        // rx/ry/rz. The list is cleared first so the indices start at 0.
        PropertySet ttsPropertySet;//SetPropertyPanel,ApplyPropertyPanel
        Lab3D.propertySets.Clear();
        //---------------------
        ttsPropertySet = new PropertySet();
        ttsPropertySet.strName = string.Empty;
        ttsPropertySet.strCenter = "";
        ttsPropertySet.strType = "string";
        Lab3D.propertySets.Add(ttsPropertySet);
        //---------------------
        ttsPropertySet = new PropertySet();
        ttsPropertySet.strName = "";
        ttsPropertySet.strEnd = string.Empty;
        ttsPropertySet.strProperty = labObj.showName;
        ttsPropertySet.strType = "string";
        ttsPropertySet.isStrCannotEmpty = true;
        ttsPropertySet.isNameOrder = true;
        ttsPropertySet.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(ttsPropertySet);
        //---------------------
        for (int i = 0; i < 6; i++)
        {
            ttsPropertySet = new PropertySet();
            ttsPropertySet.strType = "string";
            Lab3D.propertySets.Add(ttsPropertySet);
        }
        //---------------------
        ttsPropertySet = new PropertySet();
        ttsPropertySet.strName = string.Empty;
        ttsPropertySet.strCenter = "λ( x , y , z )";
        ttsPropertySet.strType = "string";
        Lab3D.propertySets.Add(ttsPropertySet);
        //
        ttsPropertySet = new PropertySet();
        ttsPropertySet.strName = "";
        ttsPropertySet.strEnd = "m";
        ttsPropertySet.strType = "string";
        ttsPropertySet.isStrCannotEmpty = true;
        // Inclusive range limits: x in [-1, 1] here, y in [0, 1] and z in [-0.75, 0.75] below, and
        // each angle in [-360, 360].
        ttsPropertySet.isdMinMax = true;
        ttsPropertySet.dmax = 1d;
        ttsPropertySet.isdmaxInclude = true;
        ttsPropertySet.dmin = -1d;
        ttsPropertySet.isdminInclude = true;
        ttsPropertySet.strPlaceholder = string.Empty;
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows the
        // value rounded to that format rather than the raw float.
        ttsPropertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        Lab3D.propertySets.Add(ttsPropertySet);
        //
        ttsPropertySet = new PropertySet();
        ttsPropertySet.strName = "";
        ttsPropertySet.strEnd = "m";
        ttsPropertySet.strType = "string";
        ttsPropertySet.isStrCannotEmpty = true;
        ttsPropertySet.isdMinMax = true;
        ttsPropertySet.dmax = 1d;
        ttsPropertySet.isdmaxInclude = true;
        ttsPropertySet.dmin = 0d;
        ttsPropertySet.isdminInclude = true;
        ttsPropertySet.strPlaceholder = string.Empty;
        ttsPropertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        Lab3D.propertySets.Add(ttsPropertySet);
        //
        ttsPropertySet = new PropertySet();
        ttsPropertySet.strName = "";
        ttsPropertySet.strEnd = "m";
        ttsPropertySet.strType = "string";
        ttsPropertySet.isStrCannotEmpty = true;
        ttsPropertySet.isdMinMax = true;
        ttsPropertySet.dmax = 0.75;
        ttsPropertySet.isdmaxInclude = true;
        ttsPropertySet.dmin = -0.75;
        ttsPropertySet.isdminInclude = true;
        ttsPropertySet.strPlaceholder = string.Empty;
        ttsPropertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        Lab3D.propertySets.Add(ttsPropertySet);
        //---------------------
        ttsPropertySet = new PropertySet();
        ttsPropertySet.strName = string.Empty;
        ttsPropertySet.strCenter = "x( x ¡ )";
        ttsPropertySet.strType = "string";
        Lab3D.propertySets.Add(ttsPropertySet);
        //
        ttsPropertySet = new PropertySet();
        ttsPropertySet.strName = "";
        ttsPropertySet.strEnd = "¡";
        ttsPropertySet.strType = "string";
        ttsPropertySet.isStrCannotEmpty = true;
        ttsPropertySet.isdMinMax = true;
        ttsPropertySet.dmax = 360d;
        ttsPropertySet.isdmaxInclude = true;
        ttsPropertySet.dmin = -360d;
        ttsPropertySet.isdminInclude = true;
        ttsPropertySet.strPlaceholder = string.Empty;
        ttsPropertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        Lab3D.propertySets.Add(ttsPropertySet);

        ttsPropertySet = new PropertySet();
        ttsPropertySet.strName = "";
        ttsPropertySet.strEnd = "¡";
        ttsPropertySet.strType = "string";
        ttsPropertySet.isStrCannotEmpty = true;
        ttsPropertySet.isdMinMax = true;
        ttsPropertySet.dmax = 360d;
        ttsPropertySet.isdmaxInclude = true;
        ttsPropertySet.dmin = -360d;
        ttsPropertySet.isdminInclude = true;
        ttsPropertySet.strPlaceholder = string.Empty;
        ttsPropertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        Lab3D.propertySets.Add(ttsPropertySet);

        ttsPropertySet = new PropertySet();
        ttsPropertySet.strName = "";
        ttsPropertySet.strEnd = "¡";
        ttsPropertySet.strType = "string";
        ttsPropertySet.isStrCannotEmpty = true;
        ttsPropertySet.isdMinMax = true;
        ttsPropertySet.dmax = 360d;
        ttsPropertySet.isdmaxInclude = true;
        ttsPropertySet.dmin = -360d;
        ttsPropertySet.isdminInclude = true;
        ttsPropertySet.strPlaceholder = string.Empty;
        ttsPropertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        Lab3D.propertySets.Add(ttsPropertySet);
        //************
        Lab3D.PropertyContentHeight = 200;
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        //************
        Lab3D.isPropertySetsFormHasBLButton = false;
        Lab3D.isPropertySetsFormHasInitButton = false;


    }


    //================================ ApplyPropertyPanel()
    void ApplyPropertyPanel()
    {
        // The index walks the layout SetPropertyPanel built: 0 → 1 reads the name, then 2 + 6 = 8,
        // skipping the header moves it to 9, x/y/z are read from 9–11, 12 is skipped, and rx/ry/rz
        // are read from 13–15.
        int ID = 0;
        ID++;
        labObj.showName = Lab3D.propertySets[ID++].strProperty;
        ID += 6;
        //-----------
        ID++;//transform.position		
        //----------- x
        labObj.x0 = Lab3D.propertySets[ID++].dProperty;
        //----------- y
        labObj.y0 = Lab3D.propertySets[ID++].dProperty;
        //----------- z
        labObj.z0 = Lab3D.propertySets[ID++].dProperty;
        //-----------
        ID++;// transform.eulerAngles


        labObj.rx0 = Lab3D.propertySets[ID++].dProperty;
        labObj.ry0 = Lab3D.propertySets[ID++].dProperty;
        labObj.rz0 = Lab3D.propertySets[ID++].dProperty;
        //********************

        PreparObjDatasForRun();
    }

}
