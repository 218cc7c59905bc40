/*
 * Keeps an object made of four SplineBend children (HCC, BC, Xin, ForSelect) shaped between two
 * child points, Point_1 and Point_2, and registers it with the lab scene. Awake finds the children
 * and builds a LabObjectOptics record with a unique display name, position limits and a two-item
 * menu, then adds it to Lab3D.labObjs. Start restores the saved state and publishes six program
 * variables. Each frame Update copies the transform and both point positions back into the record.
 * LateUpdate rebuilds the splines, throttled while a point is being moved and once more on
 * release, and re-aims the stretch and selection pieces. The record's vector3Dates list holds the
 * two point positions and is shared by all of these steps.
 */
using UnityEngine;

public class _GuangQian_S : MonoBehaviour
{
    private GameObject MainCam;

    private GameObject Point_1;//物体上的点点1，用来改变长宽高及位置的坐标
    private GameObject Point_2;//物体上的点点2
    private GameObject HCC;
    private GameObject HCC_Marker1;
    private GameObject HCC_Marker2;
    private GameObject BC;
    private GameObject BC_Marker1;
    private GameObject BC_Marker2;
    private GameObject Xin;
    private GameObject Xin_Marker1;
    private GameObject Xin_Marker2;
    private GameObject Xin_L;//左边的拉伸光迁，用来弥补间隙
    private GameObject Xin_R;//右边的拉伸光迁，用来弥补间隙
    private GameObject ForSelect;
    private GameObject ForSelect_Mak1;//为选择而存在的Marker1
    private GameObject ForSelect_Mak2;//为选择而存在的Marker2
    private GameObject XinText;
    private GameObject BaoCenText;
    private GameObject HCCText;
    private GameObject Select_1;//用于选择对象的光迁，指示的方向永远在Point_1
    private GameObject Select_2;//用于选择对象的光迁，指示的方向永远在Point_2
    private GameObject Select_3;//用于选择对象的光迁，指示的方向永远在Point_2

    /// <summary>
    /// Seconds gathered since the last throttled spline rebuild in LateUpdate; it is reset to 0
    /// after each rebuild.
    /// </summary>
    private float A;

    private bool setGuangQian;//光迁的位置设置

    private SplineBend HCC_SP;
    private SplineBend BC_SP;
    private SplineBend Xin_SP;
    private SplineBend FSelct;

    //用来标记2d还是3d
    private bool Is2D;
    /// <summary>
    /// The two flags always hold opposite values, so Update can detect a change in camera
    /// projection and rewrite the position limit types only on that change.
    /// </summary>
    private bool Is3D;

    /// <summary>
    /// Scene record for this object; it is created in Awake and read or written by every other
    /// method here, so Awake must run first.
    /// </summary>
    private LabObjectOptics labObj;
    private void Awake()
    {
        MainCam = GameObject.Find("Main Camera");
        // Every child is found by name prefix, and each one is dereferenced later without a null
        // check, so a prefab missing any of these children fails in Awake or on the first frame.
        HCC = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "HCC");
        HCC_Marker1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "HCC_Marker1");
        HCC_Marker2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "HCC_Marker2");
        BC = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BC");
        BC_Marker1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BC_Marker1");
        BC_Marker2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BC_Marker2");
        Xin = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Xin");
        Xin_Marker1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Xin_Marker1");
        Xin_Marker2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Xin_Marker2");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ForSelect");
        ForSelect_Mak1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ForSelect_Mak1");
        ForSelect_Mak2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ForSelect_Mak2");
        Point_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Point_1");
        Point_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Point_2");
        Xin_L = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Xin_L");
        Xin_R = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Xin_R");
        XinText = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ZebTex");
        BaoCenText = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "BaoCenText");
        HCCText = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "HCCText");
        Select_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Select_1");
        Select_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Select_2");
        Select_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Select_3");

        // Cached once so that SetGuangQianWangQu can rebuild the four splines without looking up
        // components every time.
        HCC_SP = HCC.GetComponent<SplineBend>();
        BC_SP = BC.GetComponent<SplineBend>();
        Xin_SP = Xin.GetComponent<SplineBend>();
        FSelct = ForSelect.GetComponent<SplineBend>();

        labObj = new LabObjectOptics();//这句话一定要放在所有的改变labObject的语句的上面

        labObj.gmeObj = this.gameObject;
        // ObjNameNO is incremented after it is read, so the first object gets "GuangQian_<n>" and
        // the counter moves to n+1 before showName is built from it.
        this.gameObject.name = "GuangQian_" + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;

        // Finds a display name not used by any other record, restarting the scan from the first
        // entry after each clash so that a new name is checked against all earlier entries again.
        // Example: with ObjNameNO at 6 and another object already named 光迁6, iNO becomes 1, the
        // name becomes 光迁7 and the scan starts over.
        int iNO = 0;
        labObj.showName = "光迁" + (Lab3D.ObjNameNO + iNO);
        int i = 0;
        while (i < Lab3D.labObjs.Count)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNO++;
                labObj.showName = "光迁" + (Lab3D.ObjNameNO + iNO);
                i = 0;
            }
            else
            {
                i++;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "光迁_Z";
        labObj.type = "GuangQian";
        labObj.iSelectOrder = 0;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // The orthographic branch sets the limit types to 0 and the other branch sets them to 2.
        // Update repeats this choice whenever the camera projection changes.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }

        // The allowed positions are the desktop bounds pulled inward: 1 on each side in x, 2 at
        // the bottom and 1 at the top in y, and 1.25 on each side in z.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // Index 0 holds Point_1 and index 1 holds Point_2. PreparObjDatasForRun and
        // DealObjDatasInUpdate_RuningAndPause use these fixed indices, so the list must keep
        // exactly this order.
        labObj.vector3Dates.Add(Point_1.transform.position);
        labObj.vector3Dates.Add(Point_2.transform.position);

        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;

        // Scale x is stored as length, y as width and z as height. PreparObjDatasForRun maps them
        // back in the same order.
        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;

        // The menu arrays are sized to iCount, which is 2, and both entries start with state 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "删除";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "属性";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "loadAndsave";

        //不要忘了
        Lab3D.labObjs.Add(labObj);
    }

    /// <summary>
    /// PreparObjDatasForRun runs first so that labObj.x, y, z, rx, ry and rz hold the restored
    /// values before they are copied into the program variables below.
    /// </summary>
    private void Start()
    {
        LabProgram.BL labBL;

        PreparObjDatasForRun();

        // Each variable is seeded from one running value of the record, and strValue starts equal
        // to strInitValue.
        labBL = new LabProgram.BL();
        labBL.name = labObj.showName + "-移动";
        labBL.strType = string.Empty;
        labBL.strNote = "『时间』选择不写『开始』『结束』时间：表示时间不受限制。";
        labBL.strInitValue = labObj.x.ToString();
        labBL.strValue = labBL.strInitValue;
        LabProgram.BLs.Add(labBL);

        labBL = new LabProgram.BL();
        labBL.name = labObj.showName + "-隐藏/显示";
        labBL.strType = string.Empty;
        labBL.strNote = "『时间』选择不填『开始』『结束』时间：表示时间不受限制。";
        labBL.strInitValue = labObj.y.ToString();
        labBL.strValue = labBL.strInitValue;
        LabProgram.BLs.Add(labBL);

        labBL = new LabProgram.BL();
        labBL.name = labObj.showName + "-移动";
        labBL.strType = string.Empty;
        labBL.strNote = "『时间』选择不写『开始』『结束』时间：表示时间不受限制。";
        labBL.strInitValue = labObj.z.ToString();
        labBL.strValue = labBL.strInitValue;
        LabProgram.BLs.Add(labBL);

        labBL = new LabProgram.BL();
        labBL.name = labObj.showName + "-隐藏/显示";
        labBL.strType = string.Empty;
        labBL.strNote = "『时间』选择不写『开始』『结束』时间：表示时间不受限制。";
        labBL.strInitValue = labObj.rx.ToString();
        labBL.strValue = labBL.strInitValue;
        LabProgram.BLs.Add(labBL);

        labBL = new LabProgram.BL();
        labBL.name = labObj.showName + "-转动";
        labBL.strType = string.Empty;
        labBL.strNote = "『时间』选择不写『开始』『结束』时间：表示时间不受限制。";
        labBL.strInitValue = labObj.ry.ToString();
        labBL.strValue = labBL.strInitValue;
        LabProgram.BLs.Add(labBL);

        labBL = new LabProgram.BL();
        labBL.name = labObj.showName + "-度";
        labBL.strType = string.Empty;
        labBL.strNote = "『时间』选择不写『开始』『结束』时间：表示时间不受限制。";
        labBL.strInitValue = labObj.rz.ToString();
        labBL.strValue = labBL.strInitValue;
        LabProgram.BLs.Add(labBL);
    }

    private void Update()
    {
        // Runs before the projection check and the Fix calls, so the record's x0 to rz0 and point
        // positions reflect this frame's transform when they run.
        DealObjDatasInUpdate_RuningAndPause();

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

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    private void LateUpdate()
    {
        // A trigger press or a left mouse press starts continuous spline rebuilding, but only
        // while either point is on the ZhongQingLight layer.
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            if (Point_1.layer == LayerMask.NameToLayer("ZhongQingLight") || Point_2.layer == LayerMask.NameToLayer("ZhongQingLight"))
            {
                setGuangQian = true;
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            if (Point_1.layer == LayerMask.NameToLayer("ZhongQingLight") || Point_2.layer == LayerMask.NameToLayer("ZhongQingLight"))
            {
                setGuangQian = true;
            }
        }
        if (setGuangQian)
        {
            // Throttles the rebuild to one per 0.05 s. At 0.02 s per frame, A reaches 0.02, 0.04
            // and then 0.06, so the rebuild runs on every third frame and A restarts from 0,
            // dropping the extra 0.01.
            A += Time.deltaTime;
            if (A > 0.05f)
            {
                SetGuangQianWangQu();
                A = 0;
            }
        }
        // On mouse release, or on trigger release in VR, the splines are rebuilt at once so the
        // final point positions are applied whatever the throttle timer holds, and continuous
        // rebuilding stops.
        if (Input.GetMouseButtonUp(0) && (Point_1.layer == LayerMask.NameToLayer("ZhongQingLight") || Point_2.layer == LayerMask.NameToLayer("ZhongQingLight")))
        {
            SetGuangQianWangQu();
            setGuangQian = false;
        }
        else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame && (Point_1.layer == LayerMask.NameToLayer("ZhongQingLight") || Point_2.layer == LayerMask.NameToLayer("ZhongQingLight")))
        {
            SetGuangQianWangQu();
            setGuangQian = false;
        }

        // Only one side is re-aimed per frame. Point_1 takes priority when both points are on the
        // layer.
        if (Point_1.layer == LayerMask.NameToLayer("ZhongQingLight"))
        {
            SetCollider_Point_1();
        }
        else if (Point_2.layer == LayerMask.NameToLayer("ZhongQingLight"))
        {
            SetCollider_Point_2();
        }

        // The three labels turn toward the camera position every frame, so they stay readable from
        // any viewpoint.
        XinText.transform.LookAt(MainCam.transform.position);
        BaoCenText.transform.LookAt(MainCam.transform.position);
        HCCText.transform.LookAt(MainCam.transform.position);
    }

    /// <summary>
    /// Copies each stored starting value into its running value, applies position, rotation and
    /// scale to the transform, and puts both points back from vector3Dates. It then rebuilds the
    /// splines and re-aims both sides so that the whole shape matches the restored points.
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

        this.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        this.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        this.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        Point_1.transform.position = labObj.vector3Dates[0];
        Point_2.transform.position = labObj.vector3Dates[1];
        SetGuangQianWangQu();
        SetCollider_Point_1();
        SetCollider_Point_2();
    }

    /// <summary>
    /// Keeps the starting values in step with the live transform and points, so the next
    /// PreparObjDatasForRun restores the current pose. Scale is not written back here.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
        labObj.vector3Dates[0] = Point_1.transform.position;
        labObj.vector3Dates[1] = Point_2.transform.position;
    }

    /// <summary>
    /// Rebuilds the shared property list in a fixed order: title 0, name 1, separator 2, title 3,
    /// X/Y/Z 4 to 6, title 7, angles 8 to 10. ApplyPropertyPanel reads entries by these indices, so
    /// any entry added or moved here must be matched there.
    /// </summary>
    private void SetPropertyPanel()
    {
        PropertySet ps;

        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "属性";
        ps.strType = "title";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "名称";
        ps.strEnd = string.Empty;
        ps.strType = "string";
        ps.strPlaceholder = string.Empty;
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "line";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "位置";
        ps.strType = "title";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "X坐标";
        ps.strEnd = "m";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        // Formats the value with Lab3D.strNumberRule and parses it back, so the panel shows the
        // rounded value rather than the full float.
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // Inclusive range: X is limited to -1 to 1, Y to 0 to 1 and Z to -0.75 to 0.75.
        ps.dmin = -1;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "Y坐标";
        ps.strEnd = "m";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "Z坐标";
        ps.strEnd = "m";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -0.75;
        ps.isdminInclude = true;
        ps.dmax = 0.75;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "角度";
        ps.strType = "title";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "X角度";
        ps.strEnd = "°";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // Each rotation angle accepts -360 to 360, both ends inclusive.
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "Y角度";
        ps.strEnd = "°";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "Z角度";
        ps.strEnd = "°";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
    }

    /// <summary>
    /// Walks the list in the order SetPropertyPanel built it, skipping titles and the separator,
    /// and writes the name, position and angles into the starting values. PreparObjDatasForRun then
    /// applies them to the transform and points.
    /// </summary>
    private void ApplyPropertyPanel()
    {
        int i = 0;

        i++;//标题

        labObj.showName = Lab3D.propertySets[i++].strProperty;

        i++;//分隔线
        i++;//标题

        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        i++;//标题

        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        PreparObjDatasForRun();
    }

    /// <summary>
    /// Moves the first and second markers of all four splines onto Point_1 and Point_2, then
    /// updates each SplineBend. The markers must be moved before UpdateNow, or the splines would be
    /// rebuilt from their old positions.
    /// </summary>
    public void SetGuangQianWangQu()
    {
        HCC_Marker1.transform.position = Point_1.transform.position;
        BC_Marker1.transform.position = Point_1.transform.position;
        Xin_Marker1.transform.position = Point_1.transform.position;
        ForSelect_Mak1.transform.position = Point_1.transform.position;

        HCC_Marker2.transform.position = Point_2.transform.position;
        BC_Marker2.transform.position = Point_2.transform.position;
        Xin_Marker2.transform.position = Point_2.transform.position;
        ForSelect_Mak2.transform.position = Point_2.transform.position;

        HCC_SP.UpdateNow();
        BC_SP.UpdateNow();
        Xin_SP.UpdateNow();
        FSelct.UpdateNow();
    }

    //光迁转化为碰撞盒
    public void SetCollider_Point_1()
    {
        // Points Xin_L at Point_1. Select_2 is placed on Point_1 and aimed at Point_2, so its
        // forward axis runs along the line between the two points.
        Xin_L.transform.LookAt(Point_1.transform.position);
        Select_1.transform.LookAt(Point_1.transform.position);
        Select_2.transform.position = Point_1.transform.position;
        Select_2.transform.LookAt(Point_2.transform.position);
        Select_3.transform.LookAt(Point_2.transform.position);
    }

    public void SetCollider_Point_2()
    {
        // Matches SetCollider_Point_1 except that Xin_R is aimed at Point_2 instead of Xin_L at
        // Point_1. The three Select objects are aimed the same way in both methods.
        Xin_R.transform.LookAt(Point_2.transform.position);
        Select_1.transform.LookAt(Point_1.transform.position);
        Select_2.transform.position = Point_1.transform.position;
        Select_2.transform.LookAt(Point_2.transform.position);
        Select_3.transform.LookAt(Point_2.transform.position);
    }

}
