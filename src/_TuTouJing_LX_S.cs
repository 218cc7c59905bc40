/*
 * Drives a lens object in the lab scene. Awake builds a LabObjectOptics record for it with a
 * unique display name, menu, position limits and default options, and Start publishes its position
 * and angles as program variables. Update keeps the record's saved pose in step with the transform
 * and applies the scene limits. Four marker spheres sit on the local x axis at +f, -f, +2f and
 * -2f, and dragging any one of them in LateUpdate moves the other three to match and reshapes the
 * lens mesh. The value f is kept in floatDates[0] and four visibility toggles in
 * optBoolDates[0..3]; SetPropertyPanel and ApplyPropertyPanel exchange them with the shared
 * property list, and PreparObjDatasForRun rebuilds the object from the record.
 */
using UnityEngine;


public class _TuTouJing_LX_S : MonoBehaviour
{

    private GameObject LiXiangTuTouJing;
    private GameObject ZhuZhou;
    private GameObject GuangXin;
    private GameObject JiaoDianSphere_0;
    private GameObject JiaoDianSphere_1;
    private GameObject JiaoDianSphere_2_0;
    private GameObject JiaoDianSphere_2_1;

    /// <summary>
    /// Distance in world units from the sphere being dragged to the object's origin; it sets the
    /// lens thickness while dragging, whereas PreparObjDatasForRun uses the stored local x value
    /// directly.
    /// </summary>
    private float JiaoJu;

    /// <summary>
    /// At most one of these four drag flags is acted on per frame, because LateUpdate tests them in
    /// an else-if chain; each one stays set from mouse down on its sphere until mouse up.
    /// </summary>
    private bool HitSphere_0;
    private bool HitSphere_0_2;
    private bool HitSphere_1;
    private bool HitSphere_1_2;
    /// <summary>
    /// Record which limit mode was last applied, so Update rewrites the limit types only on the
    /// frame the camera projection changes and not on every frame.
    /// </summary>
    private bool Is2D;
    private bool Is3D;

    private LabObjectOptics labObj;
    private ZheSheLv_S ZSL;
    private RaycastHit hit;
    private TCControler TC;

    void Awake()
    {
        // Children are found by name prefix, so these lookups need the prefab's child names.
        // JiaoDianSphere_2_0 and JiaoDianSphere_2_1 start with "JiaoDianSphere_2" and so cannot be
        // mistaken for JiaoDianSphere_0 or JiaoDianSphere_1.
        ZhuZhou = Lab3D.GetChildGameObjectStartsWith(gameObject, "ZhuZhou");
        GuangXin = Lab3D.GetChildGameObjectStartsWith(gameObject, "GuangXin");
        JiaoDianSphere_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_0");
        JiaoDianSphere_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_1");
        JiaoDianSphere_2_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_2_0");
        JiaoDianSphere_2_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_2_1");
        // This is the starting distance taken from the prefab layout; it is recomputed once a
        // sphere is dragged.
        JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, this.gameObject.transform.position);
        LiXiangTuTouJing = Lab3D.GetChildGameObjectStartsWith(gameObject, "LiXiangTuTouJing");

        labObj = new LabObjectOptics();

        //GameObject
        labObj.gmeObj = gameObject;

        // The name uses the counter before the post-increment, while showName below reads the
        // counter after it. For example, with ObjNameNO at 5 the object is named TuTouJing_LX5 and
        // the first showName candidate is TuTouJing_LX6.
        gameObject.name = "TuTouJing_LX" + (Lab3D.ObjNameNO++);
        labObj.name = gameObject.name;//名称

        //id号获取
        int nameNO = 0;
        labObj.showName = "TuTouJing_LX" + (Lab3D.ObjNameNO + nameNO);
        // The loop scans for a clashing showName. On a clash it bumps the suffix and sets i to -1,
        // so the loop restarts from index 0 and the new candidate is checked against every entry
        // again. It ends only when one full pass finds no clash, which gives a name unique among
        // the registered objects.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            // An entry that is this same record is skipped, so a record is never counted as its
            // own duplicate.
            if (labObj == Lab3D.labObjs[i])
            {
                continue;
            }
            else if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                nameNO++;
                labObj.showName = "TuTouJing_LX" + (Lab3D.ObjNameNO + nameNO);
                i = -1;
            }
        }

        labObj.prefabName = "_TuTouJing_LX_S";

        //设置父窗物体名称
        labObj.parentName = string.Empty;
        labObj.isRigidbody = false;
        labObj.iSelectOrder = 1;

        //是否静态
        labObj.type = StaticString.STATIC;

        //是否投射阴影
        labObj.isCastShadows = true;

        //菜单项是否可选
        labObj.isMenuEnable = true;

        //菜单项名称&（菜单）选择信息
        labObj.labMenu = new LabMenu();
        // strMenu and iMenuState are parallel arrays, and iCount must match their length of two.
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "菜单";
        labObj.labMenu.strMenu[1] = "复制";
        labObj.labMenu.iCount = 2;
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;

        //菜单视图显示或不显示
        labObj.labMenu.isShowing = false;

        //菜单位置
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);

        //对话窗名称
        labObj.settingDialogName = StaticString.SETTING_DIALOG2;

        //对象位置
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        //设置限制
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.1f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f , Lab3D.labScene.desktopMax.z - 1.25f);
        // The position limit types start from the camera projection at creation time; Update
        // follows later switches.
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
        // These three rotation limit types stay at 0 in both projection modes; only the position
        // limit types change.
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        //对象尺寸
        labObj.scale0 = transform.localScale;
        // In the record, length is the x scale, width the y scale and height the z scale;
        // PreparObjDatasForRun writes them back in that order.
        labObj.dHeight0 = gameObject.transform.localScale.z;
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;

        //对象角度
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        //对象位置坐标
        labObj.position0 = transform.position;

        //可选择的布尔型数据
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);

        //可选择的浮点型数据
        labObj.floatDates.Add(0.18f);

        // The record is added to the shared list only after every field is filled in, so other
        // code reading labObjs does not see a half-built entry.
        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        LabProgram.BL BL;

        //初始化程序窗口可选择的数据信息
        PreparObjDatasForRun();

        // The six variables are registered in the order x, y, z, rx, ry, rz. Each one is keyed by
        // showName plus an axis label, and its current value starts equal to its initial value.
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ": x:";
        BL.strType = string.Empty;
        BL.strNote = "单位m。";
        BL.strInitValue = labObj.x.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ": y:";
        BL.strType = string.Empty;
        BL.strNote = "单位m。";
        BL.strInitValue = labObj.y.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ": z:";
        BL.strType = string.Empty;
        BL.strNote = "单位m。";
        BL.strInitValue = labObj.z.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ": rx:";
        BL.strType = string.Empty;
        BL.strNote = "单位:角度 °";
        BL.strInitValue = labObj.rx.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ": 旋转y:";
        BL.strType = string.Empty;
        BL.strNote = "单位:角度 °";
        BL.strInitValue = labObj.ry.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ": rz:";
        BL.strType = string.Empty;
        BL.strNote = "单位:角度 °";
        BL.strInitValue = labObj.rz.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
    }

    void Update()
    {
        // Copying the live transform into the saved pose every frame keeps x0..rz0 current. The
        // property panel and the next PreparObjDatasForRun then start from where the object is
        // now, not from where it was created.
        DealObjDatasInUpdate_RuningAndPause();

        // A perspective camera switches the position limits to type 2, and an orthographic camera
        // switches them back to type 0. The Is2D and Is3D flags make each switch happen once per
        // change.
        if (Camera.main.orthographic == false)
        {
            if (Is3D == true)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }
        else if (Is2D == true)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        //固定位置
        Lab3D.FixPosition(labObj);

        //将速度、加速度控制在一个比较合理的范围内
        Lab3D.FixVelocity(labObj);
    }

    void LateUpdate()
    {
        // A press starts a drag only when the object under the pointer is one of the four named
        // spheres and its parent has this object's name. Spheres on other lens copies are left to
        // their own component.
        if (Input.GetMouseButtonDown(0))
        {
            if (ForRay.Obj_ForPlayercontroller != null)
            {
                string hitName = ForRay.Obj_ForPlayercontroller.name;
                if (hitName == "JiaoDianSphere_0" || hitName == "JiaoDianSphere_2_0" || hitName == "JiaoDianSphere_1" || hitName == "JiaoDianSphere_2_1")
                {
                    if (ForRay.Obj_ForPlayercontroller.transform.parent.name == gameObject.name)
                    {
                        // The TCControler on the sphere is switched on only while the sphere is
                        // being dragged and off again on release, so the sphere can be moved only
                        // during a drag.
                        ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = true;
                        if (hitName == "JiaoDianSphere_0")
                        {
                            HitSphere_0 = true;
                        }
                        else if (hitName == "JiaoDianSphere_2_0")
                        {
                            HitSphere_0_2 = true;
                        }
                        else if (hitName == "JiaoDianSphere_1")
                        {
                            HitSphere_1 = true;
                        }
                        else
                        {
                            HitSphere_1_2 = true;
                        }
                    }
                }
            }
        }

        if (HitSphere_0 == true)
        {
            // The +f sphere leads the drag. The -f sphere mirrors it through the origin, and the
            // ±2f spheres sit at twice its offset. For example, a drag to x=0.1 puts the others at
            // -0.1, 0.2 and -0.2.
            JiaoDianSphere_2_0.transform.localPosition = 2f * JiaoDianSphere_0.transform.localPosition;
            JiaoDianSphere_1.transform.localPosition = -JiaoDianSphere_0.transform.localPosition;
            JiaoDianSphere_2_1.transform.localPosition = -2f * JiaoDianSphere_0.transform.localPosition;
            JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, this.gameObject.transform.position);
            // The lens thins as f grows: the y scale is 1.46 - 3·f, so f=0.05 gives 1.31 and f=0.2
            // gives 0.86. It reaches zero at about f=0.487.
            LiXiangTuTouJing.transform.localScale = new Vector3(1f, 1.46f - JiaoJu * 3f, 1f);
            if (Input.GetMouseButtonUp(0))
            {
                ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
                // On release, the +f sphere's local x becomes the stored f, so the next
                // PreparObjDatasForRun rebuilds the same layout.
                labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
                HitSphere_0 = false;
            }
        }
        else if (HitSphere_0_2 == true)
        {
            // When a 2f sphere is dragged, the f spheres are placed at half its offset. This keeps
            // the 2:1 spacing whichever sphere leads.
            JiaoDianSphere_0.transform.localPosition = JiaoDianSphere_2_0.transform.localPosition / 2f;
            JiaoDianSphere_1.transform.localPosition = -JiaoDianSphere_2_0.transform.localPosition / 2f;
            JiaoDianSphere_2_1.transform.localPosition = -JiaoDianSphere_2_0.transform.localPosition;
            JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, this.gameObject.transform.position);
            LiXiangTuTouJing.transform.localScale = new Vector3(1f, 1.46f - JiaoJu * 3f, 1f);
            if (Input.GetMouseButtonUp(0))
            {
                ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
                labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
                HitSphere_0_2 = false;
            }
        }
        else if (HitSphere_1 == true)
        {
            JiaoDianSphere_2_1.transform.localPosition = 2f * JiaoDianSphere_1.transform.localPosition;
            JiaoDianSphere_0.transform.localPosition = -JiaoDianSphere_1.transform.localPosition;
            JiaoDianSphere_2_0.transform.localPosition = -2f * JiaoDianSphere_1.transform.localPosition;
            // The distance to the -f sphere is used here; it equals the distance to the +f sphere,
            // because the two were just placed symmetrically.
            JiaoJu = Vector3.Distance(JiaoDianSphere_1.transform.position, this.gameObject.transform.position);
            LiXiangTuTouJing.transform.localScale = new Vector3(1f, 1.46f - JiaoJu * 3f, 1f);
            if (Input.GetMouseButtonUp(0))
            {
                ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
                // The +f sphere's x is stored here too, even though the -f sphere led the drag.
                // This keeps floatDates[0] as the signed +f offset in every case.
                labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
                HitSphere_1 = false;
            }
        }
        else if (HitSphere_1_2 == true)
        {
            // The -2f sphere leads here. Halving and negating its offset puts the -f sphere at
            // half of it and the +f sphere on the other side. For example, -0.3 gives -0.15 and
            // 0.15.
            JiaoDianSphere_1.transform.localPosition = JiaoDianSphere_2_1.transform.localPosition / 2f;
            JiaoDianSphere_0.transform.localPosition = -JiaoDianSphere_2_1.transform.localPosition / 2f;
            JiaoDianSphere_2_0.transform.localPosition = -JiaoDianSphere_2_1.transform.localPosition;
            JiaoJu = Vector3.Distance(JiaoDianSphere_1.transform.position, this.gameObject.transform.position);
            LiXiangTuTouJing.transform.localScale = new Vector3(1f, 1.46f - JiaoJu * 3f, 1f);
            if (Input.GetMouseButtonUp(0))
            {
                ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
                labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
                HitSphere_1_2 = false;
            }
        }
    }

    //创建、运行前，物体参数值初始化
    public virtual void PreparObjDatasForRun()
    {
        //设置物体是否按指定大小缩放
        labObj.dHeight = labObj.dHeight0;
        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;

        //设置物体是否旋转
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        //设置物体是否位移
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        //更改物体的可用数据
        ZhuZhou.SetActive(labObj.optBoolDates[1]);
        GuangXin.SetActive(labObj.optBoolDates[0]);
        JiaoDianSphere_0.SetActive(labObj.optBoolDates[2]);
        JiaoDianSphere_1.SetActive(labObj.optBoolDates[2]);
        JiaoDianSphere_2_0.SetActive(labObj.optBoolDates[3]);
        JiaoDianSphere_2_1.SetActive(labObj.optBoolDates[3]);

        // The spheres are placed only on local x, so any y or z offset left from a drag is cleared
        // here.
        JiaoDianSphere_0.transform.localPosition = new Vector3(labObj.floatDates[0],0,0);
        JiaoDianSphere_1.transform.localPosition = new Vector3(-labObj.floatDates[0], 0, 0);
        JiaoDianSphere_2_0.transform.localPosition = new Vector3(labObj.floatDates[0]*2, 0, 0);
        JiaoDianSphere_2_1.transform.localPosition = new Vector3(-labObj.floatDates[0]*2, 0, 0);

        // This uses the same thickness formula as the drag branches, with the stored local f in
        // place of a measured world distance.
        LiXiangTuTouJing.transform.localScale = new Vector3(1f, 1.46f-labObj.floatDates[0] * 3f, 1f);

        //应用设置
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
    }

    //每次开始模拟运行、暂停时，物体参数值更新
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Position and Euler angles are refreshed from the transform, but scale is not, so
        // dHeight0, dLength0 and dWidth0 keep their values from creation.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        //设置保存物体的欧拉角
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    void SetPropertyPanel()
    {
        // The panel list is rebuilt from scratch each time. ApplyPropertyPanel reads it back by
        // fixed index: 0 heading, 1 name, 2 f, 3 to 6 toggles, 7 line, 8 heading, 9 to 11
        // position, 12 heading, 13 to 15 angles. Adding or reordering entries here means changing
        // ApplyPropertyPanel to match.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        Lab3D.PropertyContentHeight = 200;

        if (Lab3D.isPropertySetsFormHasInitButton == true)
        {
            Lab3D.isPropertySetsFormHasInitButton = false;
        }

        if (Lab3D.isPropertySetsFormHasBLButton == true)
        {
            Lab3D.isPropertySetsFormHasBLButton = false;
        }

        //添加属性
        PropertySet P;

        P = new PropertySet();
        P.strName = string.Empty;
        P.strCenter = "基本信息";
        P.strType = "Text";
        Lab3D.propertySets.Add(P);

        P = new PropertySet();
        P.strName = "物体名称";
        P.strEnd = string.Empty;
        P.strType = "InputField";
        P.strPlaceholder = string.Empty;
        P.strProperty = labObj.showName;
        P.isStrCannotEmpty = true;
        P.isNameOrder = true;
        Lab3D.propertySets.Add(P);

        P = new PropertySet();
        P.strName = "正Focus位置";
        P.strEnd = string.Empty;
        P.strType = "InputField";
        P.strPlaceholder = string.Empty;
        // Formatting with "0.00" and parsing again rounds f to two decimals for display; for
        // example, 0.183 is shown as 0.18. The panel accepts f from 0.05 to 0.2 inclusive.
        P.dProperty = double.Parse(labObj.floatDates[0].ToString("0.00"));
        P.isStrCannotEmpty = true;

        P.isdMinMax = true;
        P.dmin = 0.05f;
        P.isdminInclude = true;
        P.dmax = 0.2f;
        P.isdmaxInclude = true;
        Lab3D.propertySets.Add(P);

        P = new PropertySet();
        P.strName = "显示指针";
        P.strEnd = string.Empty;
        P.strType = "Toggle";
        // The four toggles are listed in optBoolDates index order 0 to 3, which matches the order
        // ApplyPropertyPanel reads them back in.
        P.bProperty = labObj.optBoolDates[0];
        Lab3D.propertySets.Add(P);

        P = new PropertySet();
        P.strName = "显示主轴";
        P.strEnd = string.Empty;
        P.strType = "Toggle";
        P.bProperty = labObj.optBoolDates[1];
        Lab3D.propertySets.Add(P);

        P = new PropertySet();
        P.strName = "显示中心平面";
        P.strEnd = string.Empty;
        P.strType = "Toggle";
        P.bProperty = labObj.optBoolDates[2];
        Lab3D.propertySets.Add(P);

        P = new PropertySet();
        P.strName = "显示焦点";
        P.strEnd = string.Empty;
        P.strType = "Toggle";
        P.bProperty = labObj.optBoolDates[3];
        Lab3D.propertySets.Add(P);

        P = new PropertySet();
        P.strType = "Line";
        Lab3D.propertySets.Add(P);

        P = new PropertySet();
        P.strName = string.Empty;
        P.strCenter = "中心位置";
        P.strType = "Text";
        Lab3D.propertySets.Add(P);

        P = new PropertySet();
        P.strName = "x";
        P.strEnd = "m";
        P.strType = "InputField";
        P.strPlaceholder = string.Empty;
        // The pose fields show the saved values that Update refreshes every frame, rounded by the
        // shared number format. The range is -1 to 1 m on x, 0 to 1 m on y and -0.75 to 0.75 m on
        // z.
        P.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        P.isStrCannotEmpty = true;

        P.isdMinMax = true;
        P.dmin = -1d;
        P.isdminInclude = true;
        P.dmax = 1d;
        P.isdmaxInclude = true;
        Lab3D.propertySets.Add(P);

        P = new PropertySet();
        P.strName = "y";
        P.strEnd = "m";
        P.strType = "InputField";
        P.strPlaceholder = string.Empty;
        P.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        P.isStrCannotEmpty = true;

        P.isdMinMax = true;
        P.dmin = 0d;
        P.isdminInclude = true;
        P.dmax = 1d;
        P.isdmaxInclude = true;
        Lab3D.propertySets.Add(P);

        P = new PropertySet();
        P.strName = "z";
        P.strEnd = "m";
        P.strType = "InputField";
        P.strPlaceholder = string.Empty;
        P.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        P.isStrCannotEmpty = true;

        P.isdMinMax = true;
        P.dmin = -0.75;
        P.isdminInclude = true;
        P.dmax = 0.75;
        P.isdmaxInclude = true;
        Lab3D.propertySets.Add(P);

        P = new PropertySet();
        P.strName = string.Empty;
        P.strCenter = "欧拉角";
        P.strType = "Text";
        Lab3D.propertySets.Add(P);

        P = new PropertySet();
        P.strName = "rx";
        P.strEnd = "°";
        P.strType = "InputField";
        P.strPlaceholder = string.Empty;
        P.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        P.isStrCannotEmpty = true;

        P.isdMinMax = true;
        // All three angles accept -360 to 360 degrees. The values shown come from
        // transform.eulerAngles, which Unity reports in the range 0 to 360.
        P.dmin = -360d;
        P.isdminInclude = true;
        P.dmax = 360d;
        P.isdmaxInclude = true;
        Lab3D.propertySets.Add(P);

        P = new PropertySet();
        P.strName = "ry";
        P.strEnd = "°";
        P.strType = "InputField";
        P.strPlaceholder = string.Empty;
        P.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        P.isStrCannotEmpty = true;

        P.isdMinMax = true;
        P.dmin = -360d;
        P.isdminInclude = true;
        P.dmax = 360d;
        P.isdmaxInclude = true;
        Lab3D.propertySets.Add(P);

        P = new PropertySet();
        P.strName = "rz";
        P.strEnd = "°";
        P.strType = "InputField";
        P.strPlaceholder = string.Empty;
        P.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        P.isStrCannotEmpty = true;

        P.isdMinMax = true;
        P.dmin = -360d;
        P.isdminInclude = true;
        P.dmax = 360d;
        P.isdmaxInclude = true;
        Lab3D.propertySets.Add(P);
    }

    void ApplyPropertyPanel()
    {
        // The counter walks the list in the exact order SetPropertyPanel built it. Each bare
        // increment skips a heading or line entry that holds no value.
        int num = 0;

        num++;// Text 基本信息
        labObj.showName = Lab3D.propertySets[num++].strProperty;//物体名称//String

        labObj.floatDates[0] = (float)Lab3D.propertySets[num++].dProperty;//焦距位置m

        labObj.optBoolDates[0] = Lab3D.propertySets[num++].bProperty;//显示指针
        labObj.optBoolDates[1] = Lab3D.propertySets[num++].bProperty;//显示主轴
        labObj.optBoolDates[2] = Lab3D.propertySets[num++].bProperty;//显示中心平面
        labObj.optBoolDates[3] = Lab3D.propertySets[num++].bProperty;//显示焦点

        // Two entries are skipped here: the line separator and the 中心位置 heading.
        num++;
        num++;// Text 中心位置
        labObj.x0 = Lab3D.propertySets[num++].dProperty;//x//double
        labObj.y0 = Lab3D.propertySets[num++].dProperty;//y
        labObj.z0 = Lab3D.propertySets[num++].dProperty;//z

        num++;// Text 欧拉角
        labObj.rx0 = Lab3D.propertySets[num++].dProperty;//rx//double
        labObj.ry0 = Lab3D.propertySets[num++].dProperty;//ry
        labObj.rz0 = Lab3D.propertySets[num++].dProperty;//rz

        // Rebuilding from the record applies the new f, toggles, position and angles to the
        // transform and spheres straight away.
        PreparObjDatasForRun();

        return;
    }
}
