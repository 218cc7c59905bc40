/*
 * Runs one laser light source in the lab scene: it registers an editable LabObjectOptics record in
 * Lab3D.labObjs, keeps that record in step with the transform, and each frame traces the beam
 * through mirrors, placing a spot light at every bounce. Awake builds the record and picks a
 * unique display name. Start copies the stored values onto the transform and registers six
 * position and angle variables with LabProgram. Update refreshes the stored pose, reapplies
 * position limits, casts the beam and removes spot lights left over from longer paths. FanSheLit
 * reuses the ray and hit fields that Update has just filled. SetPropertyPanel and
 * ApplyPropertyPanel write and read Lab3D.propertySets by the same fixed indices, so their order
 * must stay matched.
 */
using UnityEngine;

public class _ShouDianTong_FuSe_S : MonoBehaviour {
    public  GameObject dianTongRay;
    public Light beamLight;

    public static bool HitBool;
    /// <summary>
    /// Found in Awake by child-name prefix; PreparObjDatasForRun recolors both meshes with
    /// colorDates[0].
    /// </summary>
    private GameObject DengPao;
    private GameObject GuangZhu;
    private Ray ray; //定义射线
    private RaycastHit hit;
    private LayerMask mask;//射线不射到
    /// <summary>
    /// Spot lights placed at the bounce points, indexed by bounce order; FanSheLit grows the array
    /// to nReflections the first time it is needed.
    /// </summary>
    private GameObject[] SportLit;
    /// <summary>
    /// Lights placed in the current frame; Update resets it before the cast and FanSheLit advances
    /// it once per light.
    /// </summary>
    private int NamNumber;
    /// <summary>
    /// Largest light count seen so far; Update destroys array entries from NamNumber up to this
    /// value.
    /// </summary>
    private int NamNymberEnd;


    /// <summary>
    /// 反射次数
    /// </summary>
    public int nReflections = 5; //反射次数
    /// <summary>
    /// Together with inDirection, carries the beam direction from one bounce to the next inside
    /// FanSheLit.
    /// </summary>
    float angle = 0;
    Vector3 inDirection = Vector3.zero;

    /// <summary>
    /// Previous bounce point, used to measure the length of the next segment.
    /// </summary>
    Vector3 Hit_Point;

    Vector3 Ray_star;

    /// <summary>
    /// Running value that FanSheLit halves at each bounce and subtracts from light intensity.
    /// </summary>
    float Distance;

    /// <summary>
    /// Is2D and Is3D record which limit set was last applied, so Update switches it only once per
    /// camera-mode change; Is3D is the one set for an orthographic camera.
    /// </summary>
    bool Is2D;

    bool Is3D;

    LabObjectOptics labObj;
    void Awake()
    {
        // Prefix search, so child names only need to begin with these strings.
        DengPao = Lab3D.GetChildGameObjectStartsWith(gameObject, "DengPao");
        GuangZhu = Lab3D.GetChildGameObjectStartsWith(gameObject, "激光光束");

        labObj = new LabObjectOptics(); //创建对象类
        labObj.gmeObj = gameObject; //指定对象
        // ObjNameNO is read before it is incremented, so the object name and the display name
        // differ by one: with ObjNameNO at 2, the name gets 2 and showName starts at 3.
        gameObject.name = "灯光" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        //场景中已有同名对象时，显示名称的序号依次加1
        int a = 0;
        labObj.showName = "光源" + (Lab3D.ObjNameNO + a); //对象的名称，用来在界面上显示
        int b = 0;
        // Rescans from index 0 after every clash, because the raised number could match an object
        // already passed. Example: if 光源3 and 光源4 both exist, a goes to 1 and then 2, giving 光源5.
        while (b < Lab3D.labObjs.Count)
        {
            if (Lab3D.labObjs[b] != labObj && labObj.showName == Lab3D.labObjs[b].showName)
            {
                a++;
                labObj.showName = "光源" + (Lab3D.ObjNameNO + a);
                b = 0;
                continue;
            }
            b++;
        }

        //用来设置模型间的层次嵌套关系
        labObj.parentName = string.Empty;

        labObj.prefabName = "激光光源";
        labObj.type = "激光光源"; //教学实验的对象类型

        labObj.iSelectOrder = 1;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        //指定位置是非限定的还是限定的
        //要设置min小于max
        if (Camera.main.orthographic)
        {
            // An orthographic main camera gives every position axis limit type 0; a perspective
            // camera gives type 2.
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
        // Keeps the light inside the desktop box, inset 1 on x, 2 from the bottom and 1 from the
        // top on y, and 1.25 on z.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.0f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // White with alpha 1, which PreparObjDatasForRun turns into a beam intensity of 8.
        labObj.colorDates.Add(new Color(1f, 1f, 1f));

        //-----------给对象类的参数赋值，都是当前值----------
        labObj.x0 = gameObject.transform.position.x; //X 坐标，表示当前值
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x; //X 方向旋转，表示当前值
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        //第一个尺寸参数：length 方向
        labObj.dLength0 = gameObject.transform.localScale.x;
        //第二个尺寸参数：height 方向
        labObj.dHeight0 = gameObject.transform.localScale.y;
        //第三个尺寸参数：width 方向
        labObj.dWidth0 = gameObject.transform.localScale.z;     

        labObj.isMenuEnable = true; //是否可操作

        //-------------设置改变外观的下拉菜单内容
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // iCount must agree with the lengths of strMenu and iMenuState.
        labObj.labMenu.iCount = 2; //两项
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false; //是否正处于显示中 
        labObj.labMenu.strMenu[0] = "灯泡亮"; //显示项1
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "灯泡不亮"; //显示项2
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "";

        // Added only after the name search, so it never has to compare against itself under a
        // changing name.
        Lab3D.labObjs.Add(labObj); //加入对象集合
    }
    void Start()
    {
        // Must run before the BL entries are built, because it fills labObj.x through rz from the
        // stored values.
        PreparObjDatasForRun(); //初始化对象值

        LabProgram.BL a;

        a = new LabProgram.BL();
        // Each BL holds the current value as both its initial and its live string, under showName
        // plus an axis suffix. The name is taken at Start, so it reflects showName at that moment.
        a.strInitValue = labObj.x.ToString();
        a.strValue = a.strInitValue;
        a.name = labObj.showName + ".位置.X";
        a.strNote = "物理实验.部件配置程序.三维图.合并列.设置坐标不小于6.重叠设置数值.设为=.取得=.位置.X";
        a.strType = string.Empty;
        LabProgram.BLs.Add(a);

        a = new LabProgram.BL();
        a.strInitValue = labObj.y.ToString();
        a.strValue = a.strInitValue;
        a.name = labObj.showName + ".位置.Y";
        a.strNote = "物理实验.部件配置程序.三维图.合并列.设置坐标不小于4.重叠设置数值.设为=.取得=.位置.Y";
        a.strType = string.Empty;
        LabProgram.BLs.Add(a);

        a = new LabProgram.BL();
        a.strInitValue = labObj.z.ToString();
        a.strValue = a.strInitValue;
        a.name = labObj.showName + ".位置.Z";
        a.strNote = "物理实验.部件配置程序.三维图.合并列.设置坐标不小于6.重叠设置数值.设为=.取得=.位置.Z";
        a.strType = string.Empty;
        LabProgram.BLs.Add(a);
        a = new LabProgram.BL();

        a.strInitValue = labObj.rx.ToString();
        a.strValue = a.strInitValue;
        a.name = labObj.showName + ".角度.X";
        a.strNote = "物理实验.部件配置程序.三维图.合并列.设置坐标不小于6.重叠设置数值.设为=.取得=.角度.X";
        a.strType = string.Empty;
        LabProgram.BLs.Add(a);
        a = new LabProgram.BL();

        a.strInitValue = labObj.ry.ToString();
        a.strValue = a.strInitValue;
        a.name = labObj.showName + ".角度.Y";
        a.strNote = "物理实验.部件配置程序.三维图.合并列.设置坐标不小于6.重叠设置数值.设为=.取得=.角度.Y";
        a.strType = string.Empty;
        LabProgram.BLs.Add(a);
        a = new LabProgram.BL();

        a.strInitValue = labObj.rz.ToString();
        a.strValue = a.strInitValue;
        a.name = labObj.showName + ".角度.Z";
        a.strNote = "物理实验.部件配置程序.三维图.合并列.设置坐标不小于6.重叠设置数值.设为=.取得=.角度.Z";
        a.strType = string.Empty;
        LabProgram.BLs.Add(a);
    }
    void Update()
    {
        // Copies the transform into the stored values every frame, so the property panel and
        // PreparObjDatasForRun see the pose after any drag.
        DealObjDatasInUpdate_RuningAndPause(); //运行中和暂停中的数据更新

        // Handles a camera-mode switch after Awake, using the same limit types that Awake chose.
        if (Camera.main.orthographic == false && Is3D == true)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic == true && Is2D == true)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        // Runs after any limit change, so a new limit type takes effect in the same frame.
        Lab3D.FixPosition(labObj); //限制了位置就不会超出范围
        Lab3D.FixVelocity(labObj);  //使速度为0

        // The beam leaves dianTongRay along its negative local x axis.
        ray = new Ray(dianTongRay.transform.position, -dianTongRay.transform.right);
        // Shift binds tighter than OR, so this is bit 4 (Unity's built-in Ignore Raycast layer)
        // plus the Tigger layer; ~mask then casts against every other layer.
        mask = 4 | 1 << LayerMask.NameToLayer("Tigger");
        // The count restarts every frame, before the ray is cast.
        NamNumber = 0;
        // Only a first hit on a collider named 反射镜 or Mirror starts the reflection trace;
        // otherwise NamNumber stays 0.
        if (Physics.Raycast(ray, out hit, 1000, ~mask))
        {
            if (hit.collider.name == "反射镜" || hit.collider.name == "Mirror")
            {
                FanSheLit();
            }
        }

        // The end count only grows, so leftovers from the longest path so far are covered.
        if (NamNymberEnd < NamNumber)
        {
            NamNymberEnd = NamNumber;
        }
        // Example: three lights last frame and one now destroys SportLit[2] and then SportLit[1].
        for (int i = NamNymberEnd; i > NamNumber; i--)
        {
            Destroy(SportLit[i - 1]);
        }
    }
    public void FanSheLit()
    {
        // Growing in place keeps the references already stored at lower indices.
        if (SportLit == null || SportLit.Length < nReflections) System.Array.Resize(ref SportLit, nReflections);
        // The loop runs at most nReflections passes and may end earlier at one of the breaks.
        for (int i = 0; i < nReflections; i++)
        {
            if (i == 0)
            {
                // The first pass reuses the hit from Update and continues only for a collider
                // named 反射镜.
                if (hit.collider.name != "反射镜")
                {
                    break;
                }
                Ray_star = hit.point;
                inDirection = hit.point - dianTongRay.transform.position;
                // inDirection points into the surface while the normal points out, so for a 45°
                // incidence the angle is 135 and this gives 45. Rotating toward the normal by 90°
                // then yields the mirrored direction.
                angle = Vector3.Angle(inDirection, hit.normal) - 90;
                // A max magnitude delta of 0 keeps the vector length unchanged, so only its
                // direction turns.
                inDirection = Vector3.RotateTowards(inDirection, hit.normal, 2.0f * angle * Mathf.Deg2Rad, 0);
                // Example: an emitter 4 units from the mirror gives Distance 2.
                Distance = Vector3.Distance(dianTongRay.transform.position, hit.point) / 2;
                Hit_Point = hit.point;
            }
            else
            {
                // Casts the ray built at the end of the previous pass; the trace stops at the
                // first miss or at any collider not named 反射镜.
                if (!Physics.Raycast(ray, out hit, 1000F, ~mask) || hit.collider.name != "反射镜")
                {
                    break;
                }
                // Averages the running value with the new segment: with Distance 2 and a 6-unit
                // segment it becomes 4.
                Distance = (Distance + Vector3.Distance(Hit_Point, hit.point)) / 2;
                print(Distance);
                angle = Vector3.Angle(inDirection, hit.normal) - 90;
                inDirection = Vector3.RotateTowards(inDirection, hit.normal, 2.0f * angle * Mathf.Deg2Rad, 0);
                Ray_star = hit.point;
                Hit_Point = hit.point;
            }

            // The next cast starts at this bounce point and heads along the reflected direction.
            ray = new Ray(Ray_star, inDirection);

            // Looks the light up by source name plus index, so each source reuses its own lights
            // from earlier frames instead of creating new ones.
            SportLit[NamNumber] = GameObject.Find(gameObject.name + "聚光灯" + NamNumber);
            if (SportLit[NamNumber] == null)
            {
                // Created from the Resources prefab only when no light with that name exists yet.
                SportLit[NamNumber] = (GameObject)Object.Instantiate(Resources.Load("聚光灯"));
                SportLit[NamNumber].name = gameObject.name + "聚光灯" + NamNumber;
            }
            SportLit[NamNumber].transform.position = Ray_star;
            // Aims the spot along the reflected ray by looking at a point one unit along it.
            SportLit[NamNumber].transform.LookAt(ray.GetPoint(1));
            SportLit[NamNumber].GetComponent<Light>().color = beamLight.color; 
            // The first light derives from the beam light and later lights from the one before.
            // Example: a beam with intensity 8 and Distance 2 gives intensity 6 and spot angle
            // plus 62.
            if (i == 0)
            {
                SportLit[NamNumber].GetComponent<Light>().intensity = beamLight.intensity - Distance;
                SportLit[NamNumber].GetComponent<Light>().spotAngle = beamLight.spotAngle + Distance + Distance * 30;
            }
            else
            {
                // Each further bounce dims the light by Distance and widens it by 30 times
                // Distance from the previous light; with Distance 4 that is minus 4 and plus 120.
                SportLit[NamNumber].GetComponent<Light>().intensity = SportLit[NamNumber - 1].GetComponent<Light>().intensity - Distance;
                SportLit[NamNumber].GetComponent<Light>().spotAngle = SportLit[NamNumber - 1].GetComponent<Light>().spotAngle + Distance * 30;
            }
            NamNumber = NamNumber + 1;  
        }

    }

    /// <summary>
    /// 在仿真运行前实现对象数据的设置和新创建对象准备对象数据
    /// </summary>
    //在运行开始前，更新仿真对象的参数
    public virtual void PreparObjDatasForRun()
    {
        // Resets the working values from the stored values, then pushes them onto the transform.
        labObj.x = labObj.x0; //X 坐标
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0; //X 方向旋转
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        beamLight.color = labObj.colorDates[0];
        // Intensity scales with the color's alpha, from 0 up to 8.
        beamLight.intensity = labObj.colorDates[0].a * 8;

        //修改颜色--需要渲染器
        Renderer render =DengPao.GetComponent<MeshRenderer>();  //获取光源材料
        render.material.color = labObj.colorDates[0];
        Renderer renderLight=GuangZhu.GetComponent<MeshRenderer>();  //获取激光材料
        renderLight.material.color = labObj.colorDates[0];



        //实现尺寸的参数传递
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength,
                (float)labObj.dHeight, (float)labObj.dWidth);
    }
    /// <summary>
    /// 在每帧Update中执行更新对象数据的函数
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Keeps the stored values equal to the live transform; eulerAngles reports angles in the
        // range 0 to 360.
        labObj.x0 = transform.position.x; //X坐标
        labObj.y0 = transform.position.y;
        labObj.z0 = transform.position.z;
        labObj.rx0 = transform.eulerAngles.x; //X方向旋转
        labObj.ry0 = transform.eulerAngles.y;
        labObj.rz0 = transform.eulerAngles.z;
    }

    /// <summary>
    /// 设置面板的内容
    /// </summary>
    private void SetPropertyPanel()
    {
        // The list is rebuilt from scratch, and ApplyPropertyPanel depends on this exact order: 0
        // header, 1 name, 2 color, 3 to 7 lines, 8 header, 9 to 11 position, 12 header, 13 to 15
        // angles.
        Lab3D.propertySets.Clear();

        PropertySet p;

        p = new PropertySet();
        p.strName = string.Empty;
        p.strType = string.Empty;
        p.strCenter = "属性";
        Lab3D.propertySets.Add(p);

        //物体名称
        p = new PropertySet();
        p.isStrCannotEmpty = true;
        p.isNameOrder = true;
        p.strName = "物体名称";
        p.strType = "String";
        p.strProperty = labObj.showName;
        p.strPlaceholder = string.Empty;
        p.strEnd = string.Empty;
        Lab3D.propertySets.Add(p);

        //颜色
        p = new PropertySet();
        p.strName = string.Empty;
        p.strType = "Color";
        p.colProperty = labObj.colorDates[0]; //颜色
        p.strEnd = string.Empty; //名称结尾
        Lab3D.propertySets.Add(p);

        // The five spacer lines fill indices 3 to 7, which ApplyPropertyPanel skips over.
        for (int i = 0; i < 5; i++)
        {
            p = new PropertySet();
            p.strType = "Line";
            Lab3D.propertySets.Add(p);
        }

        //位置
        p = new PropertySet();
        p.strName = string.Empty;
        p.strType = string.Empty;
        p.strCenter = "位置";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.strName = "X";
        p.strType = "Double";
        // Formatting with strNumberRule and parsing back rounds the displayed value to that number
        // rule.
        p.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        p.dmin = -1;
        p.dmax = 1;
        p.isdminInclude = true;
        p.isdmaxInclude = true;
        p.strPlaceholder = string.Empty;
        p.strEnd = "m";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.strName = "Y";
        p.strType = "Double";
        p.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        p.dmin = 0;
        p.dmax = 1;
        p.isdminInclude = true;
        p.isdmaxInclude = true;
        p.strPlaceholder = string.Empty;
        p.strEnd = "m";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.strName = "Z";
        p.strType = "Double";
        p.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        p.dmin = -0.75;
        p.dmax = 0.75;
        p.isdminInclude = true;
        p.isdmaxInclude = true;
        p.strPlaceholder = string.Empty;
        p.strEnd = "m";
        Lab3D.propertySets.Add(p);

        //角度
        p = new PropertySet();
        p.strName = string.Empty;
        p.strType = string.Empty;
        p.strCenter = "角度";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.strName = "X轴";
        p.strType = "Double";
        p.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        p.dmin = -360;
        p.dmax = 360;
        p.isdminInclude = true;
        p.isdmaxInclude = true;
        p.strPlaceholder = string.Empty;
        p.strEnd = "°";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.strName = "Y轴";
        p.strType = "Double";
        p.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        p.dmin = -360;
        p.dmax = 360;
        p.isdminInclude = true;
        p.isdmaxInclude = true;
        p.strPlaceholder = string.Empty;
        p.strEnd = "°";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.strName = "Z轴";
        p.strType = "Double";
        p.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        p.dmin = -360;
        p.dmax = 360;
        p.isdminInclude = true;
        p.isdmaxInclude = true;
        p.strPlaceholder = string.Empty;
        p.strEnd = "°";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = "Line";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = string.Empty;
        p.strType = string.Empty;
        p.strCenter = "提示";
        Lab3D.propertySets.Add(p);

        // 各个属性位置参数
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        Lab3D.PropertyContentHeight = 200;
        Lab3D.isPropertySetsFormHasBLButton = false;
        Lab3D.isPropertySetsFormHasInitButton = false;        
    }

    /// <summary>
    /// 设置面板参数生效
    /// </summary>
    private void ApplyPropertyPanel()
    {
        // The index walks the list in the order SetPropertyPanel built it; the trailing comments
        // give the index value after each step.
        int i = 0;

        i++;//i=1
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
        i++;//4
        i++;//5
        i++;//6
        i++;//7
        i++;//8
        i++;//9

        // Indices 9, 10 and 11 hold X, Y and Z.
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        i++;//13
        // Index 12 is the angle header, so the angles come from 13, 14 and 15.
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // Applies the edited values to the transform, the beam light and both materials at once.
        PreparObjDatasForRun(); //初始化对象值，生效标志
    }
}
