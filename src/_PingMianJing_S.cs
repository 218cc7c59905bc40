/*
 * Sets up a mirror object in the lab scene: a child camera renders into a private RenderTexture
 * that a private material shows on the mirror plane, and the object registers itself as a
 * LabObjectOptics record in Lab3D.labObjs. Awake builds the render chain and the record. Start
 * resets the pose from the saved initial values and publishes six position and rotation variables
 * to LabProgram.BLs. Each Update copies the live transform back into those initial values and
 * switches the position limit types when the main camera's projection changes. The panel methods
 * build and read back a fixed-order Lab3D.propertySets list whose indices must stay in step.
 */
using UnityEngine;

public class _PingMianJing_S : MonoBehaviour
{
    //Mirror surface
    GameObject Plan;

    /// <summary>
    /// Per-instance copy of the render texture that links the mirror camera's output to the mirror
    /// material.
    /// </summary>
    RenderTexture RenderText;

    Camera Cam;

    Material Mat;

    //Mirror camera object
    GameObject Jin_Cam;

    /// <summary>
    /// Together with Is3D, records which projection the limit types were last set for, so Update
    /// rewrites them only when Camera.main.orthographic changes.
    /// </summary>
    bool Is2D;

    bool Is3D;

    /// <summary>
    /// The record this mirror registers with Lab3D; it holds the initial values (x0, rx0, dWidth0…)
    /// and the current values that PreparObjDatasForRun applies to the transform.
    /// </summary>
    LabObjectOptics labObj;

    GarnozoMirrorPlane ChiMiPlan;

    GarnozoMirror ChiMi;

    void Awake()
    {
        // Jin_Cam and Cam come from the same child lookup: the GameObject is kept so it can be
        // switched on and off, and its Camera is kept for the render target.
        Jin_Cam = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "huijingTu");

        Plan = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "MianJing");

        Cam = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "huijingTu").GetComponent<Camera>();

        // Instantiate gives each mirror its own texture and material, so several mirrors in one
        // scene do not draw into the same target.
        RenderText = (RenderTexture)GameObject.Instantiate(Resources.Load("RT/RenderTexture_Zong000"));

        Mat = (Material)GameObject.Instantiate(Resources.Load("Material/Jing_Mat_VR"));

        Plan.GetComponent<MeshRenderer>().material = Mat;

        // The chain is camera to RenderTexture to material to the plane's MeshRenderer, so what
        // the child camera sees appears on the mirror surface.
        Mat.mainTexture = RenderText;

        Cam.targetTexture = RenderText;

        ChiMiPlan = gameObject.GetComponent<GarnozoMirrorPlane>();

        ChiMi = gameObject.GetComponent<GarnozoMirror>();

        labObj = new LabObjectOptics();

        labObj.gmeObj = this.gameObject;

        // ObjNameNO is post-incremented, so the GameObject name uses the old counter and the show
        // name below starts from the new one: with ObjNameNO at 4 the object becomes "MianJing4"
        // and the first candidate show name is "MianJing#5".
        gameObject.name = "MianJing" + (Lab3D.ObjNameNO++);

        labObj.name = gameObject.name;

        //Pick a show name that no other object uses
        int i = 0;
        labObj.showName = "MianJing#" + (Lab3D.ObjNameNO + i);
        // Setting j to -1 restarts the scan after every bump, so a new candidate is checked
        // against all records again, including ones already passed. If "#5" and "#6" are both
        // taken, the loop ends on "#7".
        for (int j = 0; j < Lab3D.labObjs.Count; j++)
        {
            if ((Lab3D.labObjs[j] != labObj) && (labObj.showName == Lab3D.labObjs[j].showName))
            {
                i++;
                labObj.showName = "MianJing#" + (Lab3D.ObjNameNO + i);
                j = -1;
            }
        }

        labObj.parentName = string.Empty;

        labObj.prefabName = "Prefabs/VR_GameObject/_Optics0_v2/PingMianJing_S_VR";

        labObj.type = "OPTICS_1";

        labObj.iSelectOrder = 1;

        labObj.position0 = gameObject.transform.position;

        labObj.eulerAngles0 = gameObject.transform.eulerAngles;

        labObj.scale0 = gameObject.transform.localScale;

        labObj.isCastShadows = true;

        labObj.isRigidbody = false;

        // Orthographic projection sets the position limit types to 0 and raises Is3D; perspective
        // sets them to 2 and raises Is2D. Update keeps this pairing whenever the projection
        // changes.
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

        // Allowed positions are the desktop bounds shrunk by 1 on x, 1.25 on z, 2 at the bottom
        // and 1 at the top. For example, desktopMin.x of -2 gives a minimum x of -1.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f,
            Lab3D.labScene.desktopMin.y + 2.0f,
            Lab3D.labScene.desktopMin.z + 1.25f);

        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f,
            Lab3D.labScene.desktopMax.y - 1.0f,
            Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // Slot 0 of optBoolDates is the shadow switch. PreparObjDatasForRun uses it to show or
        // hide the mirror camera and plane, and the property panel reads and writes it.
        labObj.optBoolDates.Add(true);  //Cast_Shadows

        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.dLength0 = gameObject.transform.localScale.x;

        // Width and height are stored as the z and y scales times 30, and PreparObjDatasForRun
        // divides by 30 again. A z scale of 0.5 gives dWidth0 15 and goes back to 0.5. Length uses
        // the x scale unscaled.
        labObj.dWidth0 = gameObject.transform.localScale.z * 30.0f;

        labObj.dHeight0 = gameObject.transform.localScale.y * 30.0f;

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();

        labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);

        labObj.labMenu.iCount = 2;

        // strMenu and iMenuState must both hold iCount (2) entries, because each menu slot is
        // filled by index.
        labObj.labMenu.strMenu = new string[2];

        labObj.labMenu.iMenuState = new int[2];

        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "Cast_Shadows";
        labObj.labMenu.iMenuState[0] = 2;

        labObj.labMenu.strMenu[1] = "MenuItem_2";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "PingMianJing_S";

        // The record joins the shared list only after all fields are set, so other code scanning
        // Lab3D.labObjs never sees it half filled.
        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        // Runs after Awake has built labObj. It copies the initial values into the current ones
        // first, so the variables below start from the reset pose.
        PreparObjDatasForRun();

        //properties panel
        LabProgram.BL BLs;

        BLs = new LabProgram.BL();

        // Each variable is named from the show name plus a fixed suffix, for example
        // "MianJing#5_MJ_S_X". Changing the show name later does not rename entries already added.
        BLs.strNote = "X";
        BLs.strType = string.Empty;
        BLs.name = labObj.showName + "_MJ_S_X";
        BLs.strInitValue = labObj.x.ToString();
        BLs.strValue = BLs.strInitValue;

        LabProgram.BLs.Add(BLs);

        BLs = new LabProgram.BL();

        BLs.strNote = "Y";
        BLs.strType = string.Empty;
        BLs.name = labObj.showName + "_MJ_S_Y";
        BLs.strInitValue = labObj.y.ToString();
        BLs.strValue = BLs.strInitValue;

        LabProgram.BLs.Add(BLs);

        BLs = new LabProgram.BL();
        BLs.strNote = "Z";
        BLs.strType = string.Empty;
        BLs.name = labObj.showName + "_MJ_S_Z";
        BLs.strInitValue = labObj.z.ToString();
        BLs.strValue = BLs.strInitValue;

        LabProgram.BLs.Add(BLs);

        BLs = new LabProgram.BL();
        BLs.strNote = "X_press";
        BLs.strType = string.Empty;
        BLs.name = labObj.showName + "_MJ_S_Xp";
        BLs.strInitValue = labObj.rx.ToString();
        BLs.strValue = BLs.strInitValue;

        LabProgram.BLs.Add(BLs);

        BLs = new LabProgram.BL();
        BLs.strNote = "Y_press";
        BLs.strType = string.Empty;
        BLs.name = labObj.showName + "_MJ_S_Yp";
        BLs.strInitValue = labObj.ry.ToString();
        BLs.strValue = BLs.strInitValue;

        LabProgram.BLs.Add(BLs);

        BLs = new LabProgram.BL();
        BLs.strNote = "Z_press";
        BLs.strType = string.Empty;
        BLs.name = labObj.showName + "_MJ_S_Zp";
        BLs.strInitValue = labObj.rz.ToString();
        BLs.strValue = BLs.strInitValue;

        LabProgram.BLs.Add(BLs);
    }

    void Update()
    {
        // Syncing first means x0..rz0 always hold the pose from this frame. A later
        // PreparObjDatasForRun then restores wherever the object was moved to, not where it was
        // spawned. Scale is not synced back here.
        DealObjDatasInUpdate_RuningAndPause();

        // Only a change of projection enters either branch, because each branch flips the flags
        // that guard it. The limit types are therefore rewritten once per switch, not every frame.
        if (!Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;

            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;

            Is3D = true;
            Is2D = false;
        }

        // FixPosition and FixVelocity receive the record after the limit types are current for
        // this frame.
        Lab3D.FixPosition(labObj);

        Lab3D.FixVelocity(labObj);
    }

    public virtual void PreparObjDatasForRun()
    {
        // Copies every initial value into its current field and then drives the transform from the
        // current fields, so the object snaps to its saved pose and size.
        labObj.x = labObj.x0;

        labObj.y = labObj.y0;

        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;

        labObj.ry = labObj.ry0;

        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;

        labObj.dHeight = labObj.dHeight0;

        labObj.dWidth = labObj.dWidth0;

        gameObject.transform.position = new Vector3((float)labObj.x,
            (float)labObj.y,
            (float)labObj.z);

        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx,
            (float)labObj.ry,
            (float)labObj.rz);

        gameObject.transform.localScale = new Vector3((float)labObj.dLength,
            (float)labObj.dHeight / 30.0f,
            (float)labObj.dWidth / 30.0f);

        // One flag controls both the mirror camera and the plane renderer, so turning shadows off
        // hides the mirror surface and stops its camera together.
        Jin_Cam.SetActive(labObj.optBoolDates[0]);

        Plan.GetComponent<MeshRenderer>().enabled = labObj.optBoolDates[0];
    }

    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Only position and rotation are written back. Width, height and length keep the values
        // last set in Awake or through the panel.
        labObj.x0 = gameObject.transform.position.x;

        labObj.y0 = gameObject.transform.position.y;

        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;

        labObj.ry0 = gameObject.transform.eulerAngles.y;

        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    #region SetProperty

    private void SetPropertyPanel()
    {
        PropertySet propertySet;

        // The list is cleared and rebuilt from scratch, so ApplyPropertyPanel can read entries by
        // fixed position.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 64 * 4);
        Lab3D.PropertyContentHeight = 200;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        //Title
        propertySet = new PropertySet();

        propertySet.strName = string.Empty;
        propertySet.strCenter = "Flat_properties";
        propertySet.strType = "Label";

        Lab3D.propertySets.Add(propertySet);

        //Name
        propertySet = new PropertySet();

        propertySet.strName = "VR_";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "InputName";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;

        Lab3D.propertySets.Add(propertySet);

        //Width
        propertySet = new PropertySet();

        propertySet.strName = "Width";
        propertySet.strEnd = "cm";
        propertySet.strType = "Input";
        propertySet.strPlaceholder = string.Empty;
        // Each value is formatted with Lab3D.strNumberRule and parsed back, so the panel starts
        // from the number as that format renders it.
        propertySet.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 100;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //Height
        propertySet = new PropertySet();

        propertySet.strName = "Height";
        propertySet.strEnd = "cm";
        propertySet.strType = "Input";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dHeight0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 100;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //Cast shadows
        propertySet = new PropertySet();

        propertySet.strName = "Plan_cast_shadows";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Select";
        propertySet.bProperty = labObj.optBoolDates[0];
        Lab3D.propertySets.Add(propertySet);

        // These three Line entries fill indices 5 to 7. ApplyPropertyPanel skips them by count, so
        // adding or removing one shifts every later index.
        propertySet = new PropertySet();
        propertySet.strType = "Line";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "Line";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "Line";
        Lab3D.propertySets.Add(propertySet);

        //Position title
        propertySet = new PropertySet();

        propertySet.strName = string.Empty;
        propertySet.strCenter = "Position";
        propertySet.strType = "Label";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "X0";
        propertySet.strEnd = "m";
        propertySet.strType = "Input";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Limits are inclusive: X0 from -1 to 1, Y0 from 0 to 1 and Z0 from -0.75 to 0.75. The
        // rotation entries below allow -360 to 360.
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "Y0";
        propertySet.strEnd = "m";
        propertySet.strType = "Input";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "Z0";
        propertySet.strEnd = "m";
        propertySet.strType = "Input";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //Rotation title
        propertySet = new PropertySet();

        propertySet.strName = string.Empty;
        propertySet.strCenter = "Rotation";
        propertySet.strType = "Label";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "θx0";
        propertySet.strEnd = "°";
        propertySet.strType = "Input";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();

        propertySet.strName = "θy0";
        propertySet.strEnd = "°";
        propertySet.strType = "Input";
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

        propertySet.strName = "θz0";
        propertySet.strEnd = "°";
        propertySet.strType = "Input";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }

    private void ApplyPropertyPanel()
    {
        int i;

        // Walks the list in the order SetPropertyPanel built it: 0 title, 1 name, 2 width, 3
        // height, 4 shadows, 5–7 lines, 8 position title, 9–11 X0–Z0, 12 rotation title, 13–15
        // θx0–θz0. Reordering either method without the other assigns values to the wrong fields.
        i = 0;

        //Title
        i++;

        labObj.showName = Lab3D.propertySets[i++].strProperty;

        labObj.dWidth0 = Lab3D.propertySets[i++].dProperty;

        labObj.dHeight0 = Lab3D.propertySets[i++].dProperty;

        labObj.optBoolDates[0] = Lab3D.propertySets[i++].bProperty;

        //Lines
        i++;
        i++;
        i++;

        //Position title
        i++;

        labObj.x0 = Lab3D.propertySets[i++].dProperty;

        labObj.y0 = Lab3D.propertySets[i++].dProperty;

        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        //Rotation title
        i++;

        labObj.rx0 = Lab3D.propertySets[i++].dProperty;

        labObj.ry0 = Lab3D.propertySets[i++].dProperty;

        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // Writing only the initial values would leave the transform unchanged until the next
        // reset. This call applies the edited pose, size and shadow flag at once.
        PreparObjDatasForRun();
    }

    #endregion
}
