/*
 * Runs one lens object in a lab scene. On Awake it builds a LabObjectOptics record for the object,
 * gives the record a unique display name and adds it to the shared Lab3D.labObjs list. Start
 * resets the transform from the record's base values and registers six position and angle
 * variables in LabProgram.BLs. Each frame it copies the transform back into the base values,
 * switches position limits and the SiDe child with the camera projection, then passes the record
 * to Lab3D. SetPropertyPanel fills Lab3D.propertySets and ApplyPropertyPanel reads it back by
 * fixed index, so the two must keep the same row order.
 */
using UnityEngine;

public class _TuTouJing_DM_S : MonoBehaviour {
    private GameObject TuTouJin;
    private GameObject SiDe;
    private float Cam_Plan;
    private GameObject Cubline;
    private GameObject DinDian;
    private GameObject AMJ_Pos;
    private GameObject AoMianJing;
    public float F;
    private float Ratio;
    private float Ratio_Cubline;
    private float ScaleSpeed;
    private bool ScaleBool;
    /// <summary>
    /// Is2D and Is3D are never both true once Awake has run; Update uses them to act only when the
    /// camera's projection mode changes, not on every frame.
    /// </summary>
    private bool Is2D = false;
    private bool Is3D = false;
    private GameObject CublinePos;

    /// <summary>
    /// The record this component owns and registers in Lab3D.labObjs; all base (suffix 0) and live
    /// values shown by the panel and program variables live here.
    /// </summary>
    private LabObjectOptics labObj;
    void Awake()
    {
        // Both children are found by name prefix and used without a null check, so the prefab must
        // contain them or later calls throw.
        TuTouJin = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "A_TuTouJin");
        SiDe = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "SiDe");

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // Post-increment: the object name uses the current counter, then the counter moves on.
        // With ObjNameNO at 5, the object becomes CoLa5 and the counter becomes 6.
        gameObject.name = LPU.CoLa + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        int order = 0;
        bool isNameTaken = true;
        // Searches for a free display name, starting from the already incremented counter. With
        // the counter at 6 and LabThreeD6 in use by another record, order becomes 1 and LabThreeD7
        // is tried; the loop ends once no other record matches.
        while (isNameTaken)
        {
            labObj.showName = LPU.LabThreeD + (Lab3D.ObjNameNO + order);
            isNameTaken = false;
            int ik = 0;
            while (ik < Lab3D.labObjs.Count)
            {
                // The reference check skips this record itself, so a rescan never counts its own
                // name as taken.
                if (Lab3D.labObjs[ik] != labObj && labObj.showName == Lab3D.labObjs[ik].showName)
                {
                    order++;
                    isNameTaken = true;
                    break;
                }
                ik++;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "PF_A_TuTouJing";
        labObj.type = "新TuTouJing";
        labObj.iSelectOrder = 1;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic camera gets clamped position limits and the SiDe child hidden. A
        // perspective camera gets no position limits and shows SiDe. Update repeats this switch
        // whenever the projection changes later.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = LabLimitType.SettingMinMax;
            labObj.limitPYType = LabLimitType.SettingMinMax;
            labObj.limitPZType = LabLimitType.SettingMinMax;
            SiDe.SetActive(false);
            Is3D = true;
        }
        else
        {
            labObj.limitPXType = LabLimitType.NeverLimit;
            labObj.limitPYType = LabLimitType.NeverLimit;
            labObj.limitPZType = LabLimitType.NeverLimit;
            SiDe.SetActive(true);
            Is2D = true;
        }
        // The allowed position box is the desktop bounds pulled inward: 1.0 on each x side, 2.1 up
        // from the bottom and 1.0 down from the top in y, and 1.25 on each z side.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.1f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = LabLimitType.SettingMinMax;
        labObj.limitEYType = LabLimitType.SettingMinMax;
        labObj.limitEZType = LabLimitType.SettingMinMax;

        // Formatting with "F" and parsing again rounds the index to the culture's fixed-point
        // digits, two in most cultures, so 1.5234 is stored as 1.52.
        labObj.zheSheLv0 = double.Parse(TuTouJin.GetComponent<ZheSheLv_S>().N.ToString("F"));
        labObj.x0 = transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        // Scale x, y and z are stored as length, width and height. PreparObjDatasForRun writes
        // them back in the same order.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z; ;

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // iCount, strMenu and iMenuState must agree in length; both arrays hold the two entries
        // filled below.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "属性";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "初始";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "_TuTouJing_DM_S";
        // The record is only added after the name search, so that search compared against other
        // objects only.
        Lab3D.labObjs.Add(labObj);
    }


    // Use this for initialization
    void Start () {
        // This must run before the variables below, because they read the live x..rz values that
        // it copies from the base values.
        PreparObjDatasForRun();

        // Each variable is named after the display name with an axis suffix, for example
        // LabThreeD6_x. Its initial and current value strings start as the live value.
        LabProgram.BL bl = new LabProgram.BL();
        //--x inited in realtime
        bl.name = labObj.showName+"_x";
        bl.strType = string.Empty;
        bl.strNote = "float";
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        //--y inited in realtime
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_y";
        bl.strType = string.Empty;
        bl.strNote = "float";
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        //--z inited in realtime
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_z";
        bl.strType = string.Empty;
        bl.strNote = "float";
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        //--rx inited in realtime
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_rx";
        bl.strType = string.Empty;
        bl.strNote = "float";
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        //--ry inited in realtime
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_ry";
        bl.strType = string.Empty;
        bl.strNote = "float";
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        //--rz inited in realtime
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_rz";
        bl.strType = string.Empty;
        bl.strNote = "float";
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }
	
	// Update is called once per frame
	void Update () {
        // Base values are taken from the transform before the limit switch, so they hold where the
        // object stood at the start of this frame.
        DealObjDatasInUpdate_RuningAndPause();
        // Acts only on a change in projection. Perspective after orthographic drops the position
        // limits and shows SiDe. Orthographic after perspective restores the limits and hides
        // SiDe.
        if (!Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = LabLimitType.NeverLimit;
            labObj.limitPYType = LabLimitType.NeverLimit;
            labObj.limitPZType = LabLimitType.NeverLimit;
            Is3D = false;
            Is2D = true;
            SiDe.SetActive(true);
        }
        else if (Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = LabLimitType.SettingMinMax;
            labObj.limitPYType = LabLimitType.SettingMinMax;
            labObj.limitPZType = LabLimitType.SettingMinMax;
            Is3D = true;
            Is2D = false;
            SiDe.SetActive(false);
        }
        // Runs after the limit switch, so the limit types set this frame are already in the record
        // when it is passed to Lab3D.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    public virtual void PreparObjDatasForRun()
    {
        // Copies every base value into its live value, then pushes the live values to the
        // transform and the refractive component. This returns the object to its stored state and
        // also applies new panel values.
        labObj.zheSheLv = labObj.zheSheLv0;

        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        // The index goes back to the ZheSheLv_S component on the child found in Awake. It is
        // narrowed from double to float.
        TuTouJin.GetComponent<ZheSheLv_S>().N = (float)labObj.zheSheLv;
    }

    /// <summary>
    /// Only position and angles track the transform; scale and refractive index base values are
    /// left unchanged here.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        //--x inited in realtime
        labObj.x0 = base.gameObject.transform.position.x;
        //--y inited in realtime
        labObj.y0 = base.gameObject.transform.position.y;
        //--z inited in realtime
        labObj.z0 = base.gameObject.transform.position.z;

        labObj.rx0 = base.gameObject.transform.eulerAngles.x;

        labObj.ry0 = base.gameObject.transform.eulerAngles.y;

        labObj.rz0 = base.gameObject.transform.eulerAngles.z;
    }

    void SetPropertyPanel()
    {
        // Clears the shared list and rebuilds it in a fixed order: title, name, index, separator
        // line, title, x, y, z, title, rx, ry, rz. These are indices 0 to 11, which
        // ApplyPropertyPanel relies on.
        Lab3D.propertySets.Clear();
        PropertySet propSet;

        propSet = new PropertySet();
        propSet.strName = string.Empty;
        propSet.strCenter = "基本信息";
        propSet.strType = "title";
        Lab3D.propertySets.Add(propSet);

        propSet = new PropertySet();
        propSet.strName = "名称";
        propSet.strEnd = string.Empty;
        propSet.strType = "string";
        propSet.strPlaceholder = string.Empty;
        propSet.strProperty = labObj.showName;
        propSet.isStrCannotEmpty = true;
        propSet.isNameOrder = true;
        Lab3D.propertySets.Add(propSet);

        propSet = new PropertySet();
        propSet.strName = "折射率";
        propSet.strEnd = string.Empty;
        propSet.strType = "label";
        propSet.strPlaceholder = string.Empty;
        // The index row allows 1.3 to 2.1, both ends included.
        propSet.dProperty = double.Parse(labObj.zheSheLv0.ToString("F"));
        propSet.isStrCannotEmpty = true;
        propSet.isdMinMax = true;
        propSet.dmin = 1.3f;
        propSet.isdminInclude = true;
        propSet.dmax = 2.1f;
        propSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propSet);

        propSet = new PropertySet();
        propSet.strType = "line";
        Lab3D.propertySets.Add(propSet);

        propSet = new PropertySet();
        propSet.strName = string.Empty;
        propSet.strCenter = "位置";
        propSet.strType = "title";
        Lab3D.propertySets.Add(propSet);

        propSet = new PropertySet();
        propSet.strName = "";
        propSet.strEnd = LPU.StrSmallC;
        propSet.strType = "label";
        propSet.strPlaceholder = string.Empty;
        // Each position row shows the base value formatted with Lab3D.strNumberRule and parsed
        // again. Ranges are x in -1..1, y in 0..1 and z in -0.75..0.75, ends included.
        propSet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propSet.isStrCannotEmpty = true;
        propSet.isdMinMax = true;
        propSet.dmin = -1;
        propSet.isdminInclude = true;
        propSet.dmax = 1;
        propSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propSet);


        propSet = new PropertySet();
        propSet.strName = "";
        propSet.strEnd = LPU.StrSmallC;
        propSet.strType = "label";
        propSet.strPlaceholder = string.Empty;
        propSet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propSet.isStrCannotEmpty = true;
        propSet.isdMinMax = true;
        propSet.dmin = 0;
        propSet.isdminInclude = true;
        propSet.dmax = 1;
        propSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propSet);


        propSet = new PropertySet();
        propSet.strName = "";
        propSet.strEnd = LPU.StrSmallC;
        propSet.strType = "label";
        propSet.strPlaceholder = string.Empty;
        propSet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propSet.isStrCannotEmpty = true;
        propSet.isdMinMax = true;
        propSet.dmin = -0.75;
        propSet.isdminInclude = true;
        propSet.dmax = 0.75;
        propSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propSet);

        propSet = new PropertySet();
        propSet.strName = string.Empty;
        propSet.strCenter = "角度";
        propSet.strType = "title";
        Lab3D.propertySets.Add(propSet);

        propSet = new PropertySet();
        propSet.strName = "";
        propSet.strEnd = LPU.SMarkDu;
        propSet.strType = "label";
        propSet.strPlaceholder = string.Empty;
        // Each angle row allows -360 to 360 degrees, ends included.
        propSet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propSet.isStrCannotEmpty = true;
        propSet.isdMinMax = true;
        propSet.dmin = -360;
        propSet.isdminInclude = true;
        propSet.dmax = 360;
        propSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propSet);

        propSet = new PropertySet();
        propSet.strName = "";
        propSet.strEnd = LPU.SMarkDu;
        propSet.strType = "label";
        propSet.strPlaceholder = string.Empty;
        propSet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propSet.isStrCannotEmpty = true;
        propSet.isdMinMax = true;
        propSet.dmin = -360;
        propSet.isdminInclude = true;
        propSet.dmax = 360;
        propSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propSet);

        propSet = new PropertySet();
        propSet.strName = "";
        propSet.strEnd = LPU.SMarkDu;
        propSet.strType = "label";
        propSet.strPlaceholder = string.Empty;
        propSet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propSet.isStrCannotEmpty = true;
        propSet.isdMinMax = true;
        propSet.dmin = -360;
        propSet.isdminInclude = true;
        propSet.dmax = 360;
        propSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propSet);

        // The form shows neither the variable nor the initial-value button, and uses a 300-high
        // content area inside a 450 by 356 rectangle.
        Lab3D.isPropertySetsFormHasBLButton = false;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.PropertyContentHeight = 300f;
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
    }

    /// <summary>
    /// Walks the list with ik, stepping over the title and line rows without reading them. Name is
    /// read from index 1 and the index from 2. Position comes from 5, 6 and 7, and angles from 9,
    /// 10 and 11. Inserting or removing a row in SetPropertyPanel shifts every later read.
    /// </summary>
    void ApplyPropertyPanel()
    {
        int ik = 0;
        ik++;

        labObj.showName = Lab3D.propertySets[ik++].strProperty;

        labObj.zheSheLv0 = Lab3D.propertySets[ik++].dProperty;
        ik++;
        ik++;

        labObj.x0 = Lab3D.propertySets[ik++].dProperty;

        labObj.y0 = Lab3D.propertySets[ik++].dProperty;

        labObj.z0 = Lab3D.propertySets[ik++].dProperty;
        ik++;

        labObj.rx0 = Lab3D.propertySets[ik++].dProperty;

        labObj.ry0 = Lab3D.propertySets[ik++].dProperty;

        labObj.rz0 = Lab3D.propertySets[ik++].dProperty;

        // Pushes the new base values at once, so the transform and refractive component update
        // without waiting for Start.
        PreparObjDatasForRun();
    }
}

/// <summary>
/// 位置与角度的限制方式，与 LabObject.limitPXType 等的取值相同：0=不限制 1=手动限制极值
/// </summary>
public static class LabLimitType
{
    /// <summary>
    /// Zero leaves that axis free; one clamps it to limitMinPosition and limitMaxPosition, as set
    /// in Awake and Update.
    /// </summary>
    public const int NeverLimit = 0;
    public const int SettingMinMax = 1;
}

/// <summary>
/// 凸透镜用到的名称和单位文字；原文不在项目里，这里以键名作文字
/// </summary>
public static class LPU
{
    /// <summary>
    /// CoLa prefixes the scene object name and LabThreeD the display name. StrSmallC and SMarkDu
    /// are the unit suffixes on position and angle rows.
    /// </summary>
    public const string CoLa = "CoLa";
    public const string LabThreeD = "LabThreeD";
    public const string StrSmallC = "StrSmallC";
    public const string SMarkDu = "SMarkDu";
}
