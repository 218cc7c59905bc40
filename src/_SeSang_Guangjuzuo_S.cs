/*
 * Sets up one optical bench in the lab scene. Awake looks up its parts and colour meshes, picks a
 * display name not yet taken, and registers a LabObjectOptics record in Lab3D.labObjs. It also
 * adds a bounded position control for each movable part to Lab3D.tranCtrls. Start then calls
 * PreparObjDatasForRun and publishes six of the record's position and angle values as program
 * variables in LabProgram.BLs. Order matters: the variables are named from the showName chosen in
 * Awake, and each new bench checks the shared labObjs list for names taken by benches built before
 * it.
 */
using UnityEngine;

public partial class _SeSang_Guangjuzuo_S : MonoBehaviour
{
    /// <summary>
    /// Record built in Awake and shared through Lab3D.labObjs; Start reads its showName and its x,
    /// y, z, rx, ry, rz values.
    /// </summary>
    private LabObjectOptics labObj;
    private Transform Ray_L, Ray_R; //射线检测起始端点
    private GameObject PinXingLight, GuangYuan, Xin, DengJia, SanLengJing, SLJ_Huakuai, GuangPing, GP_Huakuai;
    /// <summary>
    /// One pair per colour, the underscore variant second; all are found by absolute scene path in
    /// Awake.
    /// </summary>
    private GameObject RedMesh, RedMesh_, OrangeMesh, OrangeMesh_, YellowMesh, YellowMesh_, GreenMesh, GreenMesh_, CyanMesh, CyanMesh_, BlueMesh, BlueMesh_, PurpleMesh, PurpleMesh_;
    /// <summary>
    /// Bit mask of the two named layers, built once in Awake.
    /// </summary>
    private int mask;

    // Ignore Raycast, Desktop//限定到：忽略射线，桌面
    void Awake()
    {
        Ray_L = Lab3D.GetChildGameObjectStartsWith(gameObject, "Ray_L").transform; //【Transforms】射线检测起始端点
        Ray_R = Lab3D.GetChildGameObjectStartsWith(gameObject, "Ray_R").transform; //【Transforms】射线检测起始端点
        PinXingLight = Lab3D.GetChildGameObjectStartsWith(gameObject, "PinXingLight");  //平行光-用于高亮显示模型
        // GameObject.Find searches the whole scene by absolute path rather than under this bench,
        // and returns null when the object is missing or inactive.
        RedMesh = GameObject.Find("Main/SeSang/Guangjuzuo/PinXingGuang/ZhuGuang/输出结果光1/RedMesh");
        RedMesh_ = GameObject.Find("Main/SeSang/Guangjuzuo/PinXingGuang/ZhuGuang/输出结果光1/RedMesh_");
        OrangeMesh = GameObject.Find("Main/SeSang/Guangjuzuo/PinXingGuang/ZhuGuang/输出结果光1/OrangeMesh");
        OrangeMesh_ = GameObject.Find("Main/SeSang/Guangjuzuo/PinXingGuang/ZhuGuang/输出结果光1/OrangeMesh_");
        YellowMesh = GameObject.Find("Main/SeSang/Guangjuzuo/PinXingGuang/ZhuGuang/输出结果光1/YellowMesh");
        YellowMesh_ = GameObject.Find("Main/SeSang/Guangjuzuo/PinXingGuang/ZhuGuang/输出结果光1/YellowMesh_");
        GreenMesh = GameObject.Find("Main/SeSang/Guangjuzuo/PinXingGuang/ZhuGuang/输出结果光1/GreenMesh");
        GreenMesh_ = GameObject.Find("Main/SeSang/Guangjuzuo/PinXingGuang/ZhuGuang/输出结果光1/GreenMesh_");
        CyanMesh = GameObject.Find("Main/SeSang/Guangjuzuo/PinXingGuang/ZhuGuang/输出结果光1/CyanMesh");
        CyanMesh_ = GameObject.Find("Main/SeSang/Guangjuzuo/PinXingGuang/ZhuGuang/输出结果光1/CyanMesh_");
        BlueMesh = GameObject.Find("Main/SeSang/Guangjuzuo/PinXingGuang/ZhuGuang/输出结果光1/BlueMesh");
        BlueMesh_ = GameObject.Find("Main/SeSang/Guangjuzuo/PinXingGuang/ZhuGuang/输出结果光1/BlueMesh_");
        PurpleMesh = GameObject.Find("Main/SeSang/Guangjuzuo/PinXingGuang/ZhuGuang/输出结果光1/PurpleMesh");
        PurpleMesh_ = GameObject.Find("Main/SeSang/Guangjuzuo/PinXingGuang/ZhuGuang/输出结果光1/PurpleMesh_");
        GuangYuan = Lab3D.GetChildGameObjectStartsWith(gameObject, "SeSang_DengGuang"); //光源
        Xin = Lab3D.GetChildGameObjectStartsWith(gameObject, "Xin"); //心
        DengJia = Lab3D.GetChildGameObjectStartsWith(gameObject, "DengPao_DengZuo"); //灯架
        SanLengJing = Lab3D.GetChildGameObjectStartsWith(gameObject, "SanLengJingLiBian"); //三棱镜
        SLJ_Huakuai = Lab3D.GetChildGameObjectStartsWith(gameObject, "SeSang_DengGuang_D"); //三棱镜滑块
        GuangPing = Lab3D.GetChildGameObjectStartsWith(gameObject, "Guangping"); //光屏
        GP_Huakuai = Lab3D.GetChildGameObjectStartsWith(gameObject, "Guangping_Huakuai_1"); //光屏滑块

        // << binds tighter than |, so each layer index becomes one bit and the two bits are OR-ed
        // into a single mask.
        mask = (1 << LayerMask.NameToLayer("IgnoreRaycast") | 1 << LayerMask.NameToLayer("Desktop"));//忽略射线	"IgnoreRaycast"0	//桌面"Desktop"8	

        // Post-increment: the object name uses the counter's current value, and the shared counter
        // then moves on by one.
        gameObject.name = Lab3D.ObjPreName + Lab3D.ObjNameNO++;

        // Starts from the already advanced counter. For example, if ObjNameNO was 3, the object is
        // named with 3 and the first candidate display name is 光具座4.
        int nameNO = 0;
        string showName = "光具座" + (Lab3D.ObjNameNO + nameNO);
        // Scans every registered object for the candidate name; the result is a showName no
        // existing entry uses.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (showName == Lab3D.labObjs[i].showName)
            {
                nameNO++;
                showName = "光具座" + (Lab3D.ObjNameNO + nameNO);
                // A clash bumps the suffix and restarts the scan from the first entry, since the
                // loop's i++ turns -1 into 0. If 光具座4 and 光具座5 are both taken, the loop ends on
                // 光具座6.
                i = -1;
            }
        }

        // Position limits are the desktop bounds pulled inward: x by 1 on both sides, y by 2 at
        // the bottom and 1 at the top, and z by 1.25 on both sides. With an orthographic main
        // camera, the limit types are 0 instead of 2.
        labObj = new LabObjectOptics
        {
            name = gameObject.name 
            //物体参数//配置
            //【EntityParameters】
            ,
            type = "Main/SeSang/Guangjuzuo"
            ,
            parentName = string.Empty //父模型名称//如果为空（string.Empty="")
            ,
            showName = showName//名称
            ,
            settingDialogName = "Dlg_set_shiyansheshi"
            ,
            iSelectOrder = 1
            //--------------------------------------------------------
            //【GameObject】物体游戏对象
            ,
            gmeObj = gameObject //
            ,
            prefabName = "Chongwu" /*fileName*/ //预制件名称（string.Empty="")
            ,
            isCastShadows = true
            //--------------------------------------------------------
            //【Rigidbody】
            ,
            isRigidbody = false //物体刚体属性
            //--------------------------------------------------------
            //【Limit】用于限定位移和放缩
            #region 限定位移
            ,
            limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f)
            ,
            limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f)
            ,
            limitPXType = Camera.main.orthographic ? 0 : 2 //0=不限制//1手动限制极值//2使用桌面范围限制
            ,
            limitPYType = Camera.main.orthographic ? 0 : 2 //0=不限制//1手动限制极值//2使用桌面范围限制
            ,
            limitPZType = Camera.main.orthographic ? 0 : 2 //0=不限制//1手动限制极值//2使用桌面范围限制
            #endregion
            #region 限定旋转角度
            ,
            limitEXType = 0 //0=不限制//1手动限制极值
            ,
            limitEYType = 0 //0=不限制//1手动限制极值
            ,
            limitEZType = 0 //0=不限制//1手动限制极值
            #endregion
            //--------------------------------------------------------
            //物体初始状态
            ,
            position0 = transform.position //物体位置初始值
            ,
            eulerAngles0 = transform.eulerAngles //
            ,
            scale0 = transform.localScale //
            ,
            dLength0 = transform.localScale.x //透镜组属性
            ,
            dWidth0 = transform.localScale.y //透镜组属性
            ,
            dHeight0 = transform.localScale.z //透镜组属性
            #region 菜单
            ,
            isMenuEnable = true //是否启用动态菜单
            ,
            labMenu = new LabMenu()
            {
                menuPosition = new Vector3( 0f, 0f, 0f )
                ,
                strMenu = new string[] { "启动", "复位" },
                iMenuState = new int[] { 2, 2 },
                iCount = 2,
                isShowing = false
            }
            #endregion
            #region 映射限定轴的坐标采样值到物体坐标值
            //Unity坐标X,Y,驱动接受值northX,northY==============
            ,
            x0 = transform.position.x
            ,
            y0 = transform.position.y
            ,
            z0 = transform.position.z
            //X转角,Y转角,驱动接受值nRotationX,nRotationY===============
            ,
            rx0 = transform.eulerAngles.x
            ,
            ry0 = transform.eulerAngles.y
            ,
            rz0 = transform.eulerAngles.z
            #endregion
        };

        // Registered here so that benches created later see this showName in their uniqueness
        // scan.
        Lab3D.labObjs.Add(labObj);

        #region【TransformCtrl】移动/旋转/缩放控制
        Lab3D.TranslateControl tran = new Lab3D.TranslateControl();

        #region tran光源灯架
        // Lamp stand: min and max differ only in y, from -0.785 to 0.006, so y is the only axis
        // given a range.
        tran = new Lab3D.TranslateControl();
        tran.gameObject = DengJia;
        tran.type = Lab3D.TransformType.Position;
        tran.isCheckMinMax = true;
        tran.position = Vector3.zero;
        tran.rotate = new Vector3(90f, 0f, 0f);
        tran.min = new Vector3(0f, -0.785f, 0f);
        tran.max = new Vector3(0f, 0.006f, 0f);
        Lab3D.tranCtrls.Add(tran);
        #endregion

        #region 光源
        // Light source: y is fixed at 0.3186 and z at 0 in both bounds, so only x spans from
        // -0.4329 to 0.4329.
        tran = new Lab3D.TranslateControl();
        tran.gameObject = GuangYuan;
        tran.type = Lab3D.TransformType.Position;
        tran.isCheckMinMax = true; //检查位置限制
        tran.position = Vector3.zero;
        tran.rotate = new Vector3(0f, 0f, 0f); //旋转角度
        tran.min = new Vector3(-0.4329f, 0.3186f, 0f); //不允许移动的最小坐标
        tran.max = new Vector3(0.4329f, 0.3186f, 0f); //允许移动的终点坐标
        Lab3D.tranCtrls.Add(tran);
        #endregion

        #region 三棱镜
        // Prism: only z is given a range, from -0.6 to 0.1.
        tran = new Lab3D.TranslateControl();
        tran.gameObject = SanLengJing;
        tran.type = Lab3D.TransformType.Position;
        tran.isCheckMinMax = true;
        tran.position = Vector3.zero;
        tran.rotate = new Vector3(0f, 0f, 0f);
        tran.min = new Vector3(0f, 0f, -0.6f);
        tran.max = new Vector3(0f, 0f, 0.1f);
        Lab3D.tranCtrls.Add(tran);
        #endregion

        #region 三棱镜滑块
        // Prism slider: same x span as the light source, with y pinned at 0.2808 and a 90°
        // rotation on x.
        tran = new Lab3D.TranslateControl();
        tran.gameObject = SLJ_Huakuai;
        tran.type = Lab3D.TransformType.Position;
        tran.isCheckMinMax = true;
        tran.position = Vector3.zero;
        tran.rotate = new Vector3(90f, 0f, 0f);//特定位置,自身旋转90度,x轴滑动
        tran.min = new Vector3(-0.4329f, 0.2808f, 0f); //不允许移动的最小坐标
        tran.max = new Vector3(0.4329f, 0.2808f, 0f);
        Lab3D.tranCtrls.Add(tran);
        #endregion

        #region 光屏
        // Light screen: only z is given a range, from -0.67 to 0.01.
        tran = new Lab3D.TranslateControl();
        tran.gameObject = GuangPing;
        tran.type = Lab3D.TransformType.Position;
        tran.isCheckMinMax = true;
        tran.position = Vector3.zero;
        tran.rotate = new Vector3(0f, 0f, 0f);
        tran.min = new Vector3(0f, 0f, -0.67f);
        tran.max = new Vector3(0f, 0f, 0.01f);
        Lab3D.tranCtrls.Add(tran);
        #endregion

        #region 光屏滑块
        // Screen slider: same x span and rotation as the prism slider, with y pinned at 0.2889.
        tran = new Lab3D.TranslateControl();
        tran.gameObject = GP_Huakuai;
        tran.type = Lab3D.TransformType.Position;
        tran.isCheckMinMax = true;
        tran.position = Vector3.zero;
        tran.rotate = new Vector3(90f, 0f, 0f);
        tran.min = new Vector3(-0.4329f, 0.2889f, 0f); //不允许移动的最小坐标
        tran.max = new Vector3(0.4329f, 0.2889f, 0f);
        Lab3D.tranCtrls.Add(tran);
        #endregion
        #endregion
    }

    // Use this for initialization
    void Start()
    {
        // Runs before the variables below are built, because they read labObj's x, y, z, rx, ry
        // and rz.
        PreparObjDatasForRun();

        LabProgram.BL bl;
        #region
        // Each variable name is showName plus a fixed suffix, so a unique showName keeps the six
        // names of one bench apart from those of other benches.
        bl = new LabProgram.BL();//滑块1_初始坐标
        bl.name = labObj.showName + "初始化_光1X坐标";//滑块1_初始坐标
        // float.ToString uses the current culture, so the stored text follows that culture's
        // number format; strValue starts as a copy of this initial text.
        bl.strInitValue = labObj.x.ToString();//滑块1_初始坐标
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "滑块1_初始坐标";//滑块1_初始坐标
        LabProgram.BLs.Add(bl);
        #endregion
        #region 
        bl = new LabProgram.BL();//滑块2_初始坐标
        bl.name = labObj.showName + "初始化_光1Y坐标";//滑块2_初始坐标
        bl.strInitValue = labObj.y.ToString();//滑块2_初始坐标
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "滑块2_初始坐标";//滑块2_初始坐标
        LabProgram.BLs.Add(bl);
        #endregion
        #region
        bl = new LabProgram.BL();//光屏_初始坐标
        bl.name = labObj.showName + "初始化_光1Z坐标";//光屏_初始坐标
        bl.strInitValue = labObj.z.ToString();//光屏_初始坐标
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "光屏_初始坐标";//光屏_初始坐标
        LabProgram.BLs.Add(bl);
        #endregion
        #region 灯架
        // The three angle variables follow the same pattern as the coordinates, reading rx, ry and
        // rz.
        bl = new LabProgram.BL();//灯X
        bl.name = labObj.showName + "初始化_光1X角度";//灯X
        bl.strInitValue = labObj.rx.ToString();//灯X
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "灯X";//灯X
        LabProgram.BLs.Add(bl);
        #endregion

        #region 灯架
        bl = new LabProgram.BL();//灯Y
        bl.name = labObj.showName + "初始化_光1Y角度";//灯Y
        bl.strInitValue = labObj.ry.ToString();//灯Y
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "灯Y";//灯Y
        LabProgram.BLs.Add(bl);
        #endregion

        #region 灯架
        bl = new LabProgram.BL();//灯Z
        // This name uses the suffix 光1-2Z角度, unlike the 光1 pattern of the other five, so anything
        // that looks this variable up must use that exact string.
        bl.name = labObj.showName + "初始化_光1-2Z角度";//灯Z
        bl.strInitValue = labObj.rz.ToString();//灯Z
        bl.strValue = bl.strInitValue;
        bl.strType = string.Empty;
        bl.strNote = "灯Z";//灯Z
        LabProgram.BLs.Add(bl);
        #endregion
    }

}
