/*
 * Sets up a draggable scene object with a coloured child mesh, registers it as an entry in the
 * shared Lab3D.labObjs list, and keeps that entry in step with the object's transform. Awake
 * records the starting transform as baseline fields (x0, rx0, dLength0 and so on) and picks a
 * unique display name. Start copies the baseline into the working fields and publishes six
 * position and rotation variables to LabProgram.BLs. Each frame, Update writes the transform back
 * into the baseline, switches the position limit types when the main camera changes projection,
 * and hands the entry to Lab3D for adjustment. SetPropertyPanel and ApplyPropertyPanel share a
 * fixed index layout in Lab3D.propertySets, and applying ends by pushing the edited baseline back
 * onto the transform.
 */
using UnityEngine;

public class _QiuBlue_S : MonoBehaviour
{
    /// <summary>
    /// Child object found by name in Awake; its MeshRenderer receives colorDates[0] in
    /// PreparObjDatasForRun.
    /// </summary>
    private GameObject SP;
    /// <summary>
    /// Is2D and Is3D record which projection mode was last applied, so Update rewrites the limit
    /// types only when the projection switches, not every frame.
    /// </summary>
    private bool Is2D;
    private bool Is3D;
    /// <summary>
    /// The entry shared with Lab3D.labObjs; every method here reads or writes it.
    /// </summary>
    private LabObjectOptics labObj;

    /// <summary>
    /// Awake runs before Start, so the entry and its unique showName exist by the time Start
    /// publishes variables built from that name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Awake()
    {
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // The counter is read and then incremented, so if ObjNameNO is 3 the object is named with
        // 3 and the counter becomes 4.
        gameObject.name = "光学元件_" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;
        SP = Lab3D.GetChildGameObjectByName(gameObject, "回转体");
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "激光元件设置";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "光线追踪";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.y0 = gameObject.transform.position.y;
        labObj.x0 = gameObject.transform.position.x;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        // Scale axes map z to height, y to width and x to length; PreparObjDatasForRun rebuilds
        // localScale in the same order, so the round trip keeps each axis.
        labObj.dHeight0 = gameObject.transform.localScale.z;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.iSelectOrder = 0;
        labObj.type = "光学元件";
        labObj.prefabName = "光学元件元件";
        labObj.parentName = string.Empty;
        // showName starts from the already incremented counter; each clash with another entry's
        // showName adds one to the suffix and restarts the scan. Example: counter 4 and an
        // existing entry named with 4 gives suffix 1, a name ending in 5, then a full rescan.
        int nameSuffix = 0;
        labObj.showName = "光学元件" + (Lab3D.ObjNameNO + nameSuffix);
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
                    nameSuffix++;
                    labObj.showName = "光学元件" + (Lab3D.ObjNameNO + nameSuffix);
                    // Set to -1 so the loop's i++ resumes at 0, because the new name could match
                    // an entry the scan has already passed.
                    i = -1;
                }
            }
        }
        labObj.settingDialogName = "光学元件设置";
        // An orthographic main camera sets Is3D and position limit type 0; a perspective one sets
        // Is2D and type 2. Rotation limit types are 0 in both cases.
        if (Camera.main.orthographic)
        {
            Is3D = true;
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            labObj.limitEXType = 0;
            labObj.limitEYType = 0;
            labObj.limitEZType = 0;
            // Bounds are the desk extents shrunk inward: 1 off x and y at the top, 1.25 off z at
            // both ends, and 2.025 up from the bottom in y. With desktopMin.y 0 and desktopMax.y
            // 5, the allowed y range is 2.025 to 4.
            labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1,
                Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
            labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1,
                Lab3D.labScene.desktopMin.y + 2.025f, Lab3D.labScene.desktopMin.z + 1.25f);
        }
        else
        {
            Is2D = true;
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            labObj.limitEXType = 0;
            labObj.limitEYType = 0;
            labObj.limitEZType = 0;
            labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1,
                Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
            labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1,
                Lab3D.labScene.desktopMin.y + 2.025f, Lab3D.labScene.desktopMin.z + 1.25f);
        }

        // Slot 0 of colorDates is the only colour read here, by PreparObjDatasForRun and both
        // panel methods, so it must exist before they run.
        labObj.colorDates.Add(new Color(0, 0, 1));
        // Added last, so the name scan above compares only against entries registered earlier.
        Lab3D.labObjs.Add(labObj);
    }

    // Start is called before the first frame update
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        // Copies the baseline into x, y, z, rx, ry and rz first; the variables below take their
        // initial values from those working fields.
        PreparObjDatasForRun();
        // Each variable is named showName plus an axis suffix, so a unique showName keeps these
        // six names distinct from other objects' variables. The initial and current values start
        // equal.
        LabProgram.BL blData = new LabProgram.BL();
        blData.name = labObj.showName + "X轴位置";
        blData.strType = string.Empty;
        blData.strNote = "";
        blData.strInitValue = labObj.x.ToString();
        blData.strValue = blData.strInitValue;
        LabProgram.BLs.Add(blData);
        blData = new LabProgram.BL();
        blData.name = labObj.showName + "Y轴位置";
        blData.strType = string.Empty;
        blData.strNote = "";
        blData.strInitValue = labObj.y.ToString();
        blData.strValue = blData.strInitValue;
        LabProgram.BLs.Add(blData);
        blData = new LabProgram.BL();
        blData.name = labObj.showName + "Z轴位置";
        blData.strType = string.Empty;
        blData.strNote = "";
        blData.strInitValue = labObj.z.ToString();
        blData.strValue = blData.strInitValue;
        LabProgram.BLs.Add(blData);
        blData = new LabProgram.BL();
        blData.name = labObj.showName + "X轴旋转";
        blData.strType = string.Empty;
        // Rotation variables carry a note string; position variables have an empty note.
        blData.strNote = "后缀“°”";
        blData.strInitValue = labObj.rx.ToString();
        blData.strValue = blData.strInitValue;
        LabProgram.BLs.Add(blData);
        blData = new LabProgram.BL();
        blData.name = labObj.showName + "Y轴旋转";
        blData.strType = string.Empty;
        blData.strNote = "后缀“°”";
        blData.strInitValue = labObj.ry.ToString();
        blData.strValue = blData.strInitValue;
        LabProgram.BLs.Add(blData);
        blData = new LabProgram.BL();
        blData.name = labObj.showName + "Z轴旋转";
        blData.strType = string.Empty;
        blData.strNote = "后缀“°”";
        blData.strInitValue = labObj.rz.ToString();
        blData.strValue = blData.strInitValue;
        LabProgram.BLs.Add(blData);
    }

    // Update is called once per frame
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        // Runs first so the baseline follows the transform as it is moved, before the limit
        // checks.
        DealObjDatasInUpdate_RuningAndPause();
        // Only a change of projection since the last applied mode rewrites the position limit
        // types; the flags flip so each block runs once per switch.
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

        // Lab3D adjusts the entry after this frame's limit types are set.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    /// <summary>
    /// Resets the working values from the baseline and applies them, narrowed to float, to the
    /// transform, then colours the child mesh. Called from Start and at the end of
    /// ApplyPropertyPanel.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dLength = labObj.dLength0;
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
        // Reading .material gives this renderer its own material instance, so the colour change
        // does not affect other renderers sharing the asset. If Awake found no such child, SP is
        // null and this line throws.
        SP.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
    }

    /// <summary>
    /// Copies the current position and Euler angles into the baseline; scale is not copied, so
    /// dLength0 and the other size fields keep their Awake values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Rebuilds Lab3D.propertySets from scratch in a fixed order that ApplyPropertyPanel reads by
    /// index: 0 title label, 1 name, 2 colour, 3 to 7 spacers, 8 position label, 9 to 11 X Y Z, 12
    /// rotation label, 13 to 15 rotations.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        PropertySet ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "国家新增VR互动展品信息";
        ps.strType = "label";
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strName = "展品名称";
        ps.strEnd = string.Empty;
        ps.strType = "string";
        ps.strPlaceholder = string.Empty;
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strName = "展品颜色红色量";
        ps.strEnd = string.Empty;
        ps.strType = "float";
        ps.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(ps);
        for (int k = 0; k < 5; k++)
        {
            ps = new PropertySet();
            ps.strType = "space";
            Lab3D.propertySets.Add(ps);
        }

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "展品位置";
        ps.strType = "label";
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strName = "展品X轴位置";
        ps.strType = "float";
        ps.strEnd = "m";
        // The baseline is formatted with Lab3D.strNumberRule and parsed back, so the panel starts
        // from the value rounded to that format.
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.strPlaceholder = string.Empty;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // The allowed X range is -1 to 1 inclusive; Y below is 0 to 1 and Z is -0.75 to 0.75.
        ps.dmin = -1;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strName = "展品Y轴位置";
        ps.strType = "float";
        ps.strEnd = "m";
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.strPlaceholder = string.Empty;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strName = "展品Z轴位置";
        ps.strType = "float";
        ps.strEnd = "m";
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.strPlaceholder = string.Empty;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -0.75;
        ps.isdminInclude = true;
        ps.dmax = 0.75;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "展品旋转";
        ps.strType = "label";
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strName = "展品X轴旋转";
        ps.strType = "float";
        ps.strEnd = "°";
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.strPlaceholder = string.Empty;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // Each rotation axis accepts -360 to 360 inclusive.
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strName = "展品Y轴旋转";
        ps.strType = "float";
        ps.strEnd = "°";
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ps.strPlaceholder = string.Empty;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strName = "展品Z轴旋转";
        ps.strType = "float";
        ps.strEnd = "°";
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.strPlaceholder = string.Empty;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        // The panel is 450 by 256 with content height 200, and neither the init button nor the
        // variable button is shown.
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        Lab3D.PropertyContentHeight = 200;
    }

    /// <summary>
    /// Reads the panel back using the index layout of SetPropertyPanel; adding or removing any
    /// entry there shifts every index here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        int i = 0;
        // Skips index 0, the title label.
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
        // After name and colour, i is 3; skipping the five spacers and the position label lands on
        // 9.
        i += 6;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        // Skips the rotation label at 12, so rotations are read from 13 to 15.
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        // Pushes the edited baseline and colour onto the transform and mesh at once.
        PreparObjDatasForRun();
    }
}
