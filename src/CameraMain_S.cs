/*
 * Holds the state and setup of the main camera script in a Unity scene. This part of the partial
 * class declares the camera, canvas, stereo-eye and input-speed fields, static flags shared by
 * every instance, Win32 window functions, and Awake. Awake adjusts the screen, audio and the
 * attached Camera, removes any object found as "Canvas_main", and then stops unless the object is
 * named "CameraMain". Only that object goes on to cache the screen size, reset the static Lab3D
 * flags, set scene lighting and assign path. The fields declared here can be used by every other
 * part of this partial class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Valve.VR;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// 主摄像机
/// </summary>
public partial class CameraMain_S : MonoBehaviour
{
    #region 变量
    /// <summary>
    /// Set from Screen.width and Screen.height in Awake, and only after the name check passes; on
    /// any other object they keep their default of 0.
    /// </summary>
    float screenWidth;      //屏幕宽度
    float screenHeight;     //屏幕长度

    public float step_SF = 1.5f;         //散分 视角旋转的比率
    float cameraDistance3;                   //实验室时，与住宅之间的距离

    float speed_SP = 60.0f;             //设定速度为 60

    float step_SP = 0.25f;               //上抬的比率
    float speed_FY = 60.0f;             //设定速度为 60
    float step_FY = 0.25f;               //俯仰的比率

    float speed_SF = 500.0f;            //设定速度为 500

    float speed_ALP = 300.0f;           //设定速度为 300
    /// <summary>
    /// Read as a share of screen width, 0.025 on a 1920-pixel-wide screen comes to 48 pixels.
    /// </summary>
    float step_ALP = 0.025f;             //左右平移 鼠标方式宽度比率
    float speed_AUP = 300.0f;            //设定速度为 300
    float step_AUP = 0.025f;             //上下平移 鼠标方式高度比率
    float speed_AFP = 1.25f;            //向前向后平移的速度
    float step_AFP = 0.005f;             //向前向后平移 调整的比率

    float speedLeftArrow = 0.5f;    //上下左右箭头键上下左右移动是的速度
    float speedUpArrow = 0.3f;      //按上键前进时的速度慢一点，因为鼠标滚轮与此同时转动时幅度会变大
    float speedFrontArrow = 0.3f;   //按下下键后退时速度慢一点，因为此时镜头所处的位置会非常靠近障碍物，靠近障碍物是不会被限制的

    bool isMengTaiQi = false;   //是否蒙太奇
    bool isMengTaiQiing = false; //是不是蒙太奇音画没统一
    float fMTQStartTime = 0f;       //蒙太奇播放的开始时间。

    //GameObject
    private GameObject TCControlPlane;
    GameObject gmeCanvas;                   //得到Canvas物体 公共
    GameObject gme_CanvasMain;              //得到MainCanvas物体 公共
    GameObject gme_CanvasNotes;             //得到笔记的background物体
    GameObject gmeCanvasNotesTop;           //笔记上面的标题等（问题）
    GameObject gmeCanvasNotesSub1;          //笔记的下面材料等（答案）
    GameObject gmeCanvasHomeTongBu;         //笔记童布上的界面标识面板

    GameObject gmeTextDebug;

    GameObject gmeCameraMain;
    GameObject gmeTextDevelopState;         //调试输出信息的输出框
    private Camera cameraMain;              //得到摄像机
    GameObject gmeTcpClient;                //得到TcpClient物体
    GameObject gmeSellaViaHomeServer;          //聚道服务器对象
    GameObject L_Cam;                       //左眼摄像机物体
    GameObject R_Cam;                       //右眼摄像机物体
    GameObject L_Mouse;                     //左眼鼠标位置物体
    GameObject R_Mouse;                     //右眼鼠标位置物体
    GameObject RendCame;                    //用于渲染的摄像机
    Camera L_E;                          //左眼摄像机物体
    Camera R_E;                          //右眼摄像机物体

    private bool MyModel = false;           //是否是演示者

    /// <summary>
    /// These flags are static, so one value is shared by every instance and stays set when a new
    /// scene is loaded.
    /// </summary>
    public static bool Is3D;           //3D状态

    public static bool IsVR;           //VR状态

    public static bool IsReady;         //脚本加载完成

    public static bool IsVRUI;          //VRUI界面开启状态

    int i;                              //重复的参数    

    GameObject ShowText;                //UI显示框

    GameObject UI_End;
    GameObject UI_3D;
    GameObject UI_Dis;
    GameObject UI_Cam;
    GameObject UI_View;
    GameObject UI_Show;

    GameObject Mouse3D;
    GameObject Cl_CavMainCamer;

    GameObject Cl_UICamera;

    GameObject L_UI;
    GameObject R_UI;

    GameObject EnveManger;              //环境控制器物体

    /// <summary>
    /// Static as well, so any instance or other class reads and writes the same change flag and
    /// model name.
    /// </summary>
    public static bool IsChange;
    public static string NowShowModel;

    /// <summary>
    /// Holds the same text as the literal that Awake compares against the object's name.
    /// </summary>
    public static string PartCameraMain = "CameraMain";   //主摄像机物体的名字
    public GameObject gmePanelPopMenu;                  //右键弹出菜单
    public GameObject gmePanelPopMenu_nor;              //电路图的右键弹出菜单
    public GameObject gmePanelPopMenu_VR;               //VR的弹出菜单
    public GameObject gmePanelQiJianXiang;              //器件箱面板
    public GameObject gmePanelQJXButtons;               //器件箱的按钮组

    float d1;
    float s1;
   
    string path;
    #endregion

    //声明隔离房间和楼外环境（需要重新布局）
    GameObject gmeLabRoom;
    GameObject gmeOutSide;
    GameObject gmePlaneBlackboard;      //黑板的物体信息
    GameObject PlaneBackUI;

    #region 变量
    Vector2 _canvasScl;
    float relativeX = 0;//以走廊为参照物，鼠标相对于走廊左边的宽度（从左边开始）
    float relativeY = 0;//以走廊为参照物，鼠标相对于走廊底面的高度（从下面开始）
    float scrollCurrentValueQJX = 0;//记录当前加载完后的滚轮值（场景中新添加的地方不需要滑动，滚轮值很可能为0），
    bool isFirstMouseDown;
    bool isFirstMove;
    bool isFirstUpdate;
    bool isPanelBottomLocked;
    bool isPanelBottomShowed;
    public bool isGloabCreating;
    bool isRaycastObject;
    bool isTmpUseGravity;
    bool isTmpKinematic;
    float tmpMouseX;
    float tmpMouseY;
    float tmpOldMouseX;
    float tmpOldMouseY;
    Vector2 lastTouchPos1;
    Vector2 lastTouchPos2;

    GameObject selectedRootGameObject;
    GameObject gmePico;

    int iMaxCount;
    public Material matVRUI;

    /// <summary>
    /// 记录最开始是否有两根手指点击页面
    /// </summary>
    bool isFirstTouchCount_2;
    bool isFirstTouchCount_1;
    #endregion

    #region 场景包
    public Rect screenPosition;

    #region 设置应用全屏窗口无边框
    private int initAntiAliasing_OS_WINDOWS = 0; //在windows操作系统下的抗锯齿倍数，0:2个，1:4个，2: 8个
    private int initAntiAliasing_OS_ANDROID = 0; //在Android操作系统下的抗锯齿倍数，0:1个，1:2个，2: 4个，3: 8个
    private int initAntiAliasing_WEBGL = 0; //在WEBGL操作系统下的抗锯齿倍数，0:关闭 1:1个，2:2个，3: 4个，4: 8个
    #endregion
    #endregion

    #region Window窗口置顶
    /// <summary>
    /// The one-second interval and the frame counter below are kept apart from the FPS list in the
    /// next region.
    /// </summary>
    private float updateInterval = 1;
    private float updateCount_Frame;//计数器-----每次1秒增加1
    private double lastInterval; 
    private int frames = 0;             //白色字体的TextFPS数字
    float fps;
    #endregion

    #region FPS
    List<float> list_fps;

    bool isCheck_Frame = false;
    int curState_Frame = 0;    // 记录完成状态 0 未完成 1 初始化
    int curCount_Frame = 0;   // 执行次数大于50 进行下一步判断 连续10次
    /// <summary>
    /// Hidden from debugger variable windows; the two static fields are shared by all instances.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static ChangeFrame gm;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static ChangeQuality gn;
    #endregion 

    #region 窗口接口
    /// <summary>
    /// Win32 functions loaded from user32.dll; they exist only on Windows, and calling one on
    /// another platform fails when the call is made.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
    private static extern IntPtr SetWindowLong(IntPtr hwnd, int _nIndex, int dwNewLong);

    [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
    private static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

    [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
    private static extern IntPtr GetForegroundWindow();

    [DllImport("user32.dll", EntryPoint = "MoveWindow", CharSet = CharSet.Auto)]
    public static extern int MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool BRePaint);

    /// <summary>
    /// Sequential layout keeps the fields in the Win32 RECT order Left, Top, Right, Bottom, so
    /// GetWindowRect can fill it by reference.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT { public int Left, Top, Right, Bottom; }

    [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
    private static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);
    #endregion

    #region 天空盒
    /// <summary>
    /// 设置环境
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        //此处刷新屏幕分辨率与设置里的一致
        Screen.SetResolution(Screen.width, Screen.height, Screen.fullScreen);
        // Awake has already reapplied the current width, height and fullscreen flag; this step and
        // the camera setup below run on every instance, before the name check.
        AudioListener.pause = false; //取消声音暂停
        gmeCameraMain = gameObject;
        cameraMain = gmeCameraMain.GetComponent<Camera>();  //获取摄像机
        // With no eye mask the camera does not render into either eye of a headset and draws to
        // the normal display; the field of view is then fixed at 60 degrees.
        cameraMain.stereoTargetEye = StereoTargetEyeMask.None;//渲染目标眼部设置为无眼睛遮罩
        cameraMain.fieldOfView = 60f;                       //设置摄像机的视野为60

        // GameObject.Find returns the first active object with that exact name, or null when there
        // is none.
        gme_CanvasMain = GameObject.Find("Canvas_main");  //得到MainCanvas物体 
        if (gme_CanvasMain != null)
        {
            // DestroyImmediate removes the object at once instead of at the end of the frame, so
            // later lookups in this frame no longer find it.
            DestroyImmediate(gme_CanvasMain);   //提前销毁主场景中的CanvasMain
            gme_CanvasMain = null;
        }
        // Only the object named exactly "CameraMain" continues; other instances keep the camera
        // settings and canvas removal but skip everything below.
        if (gameObject.name != "CameraMain")
            return;

        screenWidth = Screen.width;                         //获取屏幕宽度 
        screenHeight = Screen.height;                      // 获取屏幕高度
        // Static fields keep their values across scene loads, so the debug text and the four Lab3D
        // flags are cleared here on every start of the main camera.
        Lab3D.strDebug = string.Empty;                      //调试输出字符串为空
        Lab3D.isDogFound = false;                           //清空小狗初始化为 false
        Lab3D.isDogOpened = false;                          //清空小狗放记录的状态为 false
        Lab3D.isDogCommon = false;                          //清空小狗使用次数 设定 false
        Lab3D.isUnlocked = false;                           //清空网络桥梁状态

        #region 关闭环境光
        // Clearing the skybox and setting fixed ambient values gives a flat, even light; 0.588 per
        // channel is about 150 out of 255, a mid grey.
        RenderSettings.skybox = null;
        RenderSettings.ambientIntensity = 0.5f; //将环境光强度设为0.5
        RenderSettings.ambientLight = new Color(0.588f, 0.588f, 0.588f); //将环境光颜色调整为灰色
        RenderSettings.reflectionIntensity = 1.0f; //将环境光反射强度调整为1
        // Two bounces let a reflective surface also show reflections it sees in other reflective
        // surfaces.
        RenderSettings.reflectionBounces = 2; //将环境光反弹次数调整为2次
        #endregion 

        // Assigned last, so path is set only on the CameraMain object and stays null on any other
        // instance.
        path = "/Web2/3Dzhuzhai";            //获取正式模型xml的路径
    }
    #endregion
}
