/*
 * Runs a plane-mirror imaging experiment scene. Start picks the scene names, camera defaults and
 * UI strings from shiYanNo. Each frame, Update places virtualLaZhuAnotherCamera and
 * virtualLaZhuLayer at lazhu1's local position mirrored through z = 0, and shows each one only
 * when a ray from its camera reaches an object named m1. The button handlers toggle pingmianjing,
 * draw a line between lazhu1 and lazhu2, move the main camera, swap lights and reload the scene.
 * The isMoveCamera flag links buttonclick5, Update and pb: buttonclick5 sets it, Update calls
 * CameraMove while it is true, and pb, passed to CameraMove as the finish callback, clears it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class pingmianjingchenxiangdetedian : MonoBehaviour
{
    public Transform lineobject;
    public Transform lazhu1;
    public Transform lazhu2;
    public Transform pingmianjing;

    private float speed_SF;
    private float step_SF;
    private LineRenderer line;

    private bool isshow = false;

    public GameObject xiang;
    public Transform dot1;
    public Transform dot2;
    public Transform dot3;

    private RaycastHit objhit;
    private Ray _ray;

    //用来存放生成的Transform
    private ArrayList lines;
    private Transform ts;
    public GameObject zhiche;

    public string shiYanNo;

    bool isFirstUpdate = true;
    /// <summary>
    /// Starts false, so the first buttonclick4 call turns the pingmianjing panel on.
    /// </summary>
    bool isSetBoLiBan;
    public Text textBtnBoLiBan;

    public Transform virtualLaZhuAnotherCamera;//探头另一个相机下的
    public Transform virtualLaZhuLayer;

    //两条射线射向拉杆
    public Ray ray1;
    public Ray ray2;

    //射线打到的物体信息
    public RaycastHit hit1;
    public RaycastHit hit2;

    //主相机是否到达设定点
    public bool isMoveCamera = false;

    //S灯
    public Transform _light;
    //实验室灯
    public Transform labRoomLight;
    public Text lightText;

    public Material virtualHuoMiao50;
    public Material virtualHuoMiao122;
    public ParticleSystem virtualParticle;
    public Transform yanShiQi;
    public TCControler lazhu2Tc;
    public TCControler zhiChiTc;

    public Transform cameraMain;
    public Transform cameraMainVR;
    public Text textLianXian;       //线实例化
    public Text textCeLiang;        //测量值
    public Text textBtnReset;       //重测

    string strLanguage1;        //开灯
    string strLanguage2;        //关灯
    string strLanguage3;        //隐藏玻璃板
    string strLanguage4;        //显示玻璃板

    private void Start()
    {
        lines = new ArrayList();
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.52f, -1.25f);       //设置摄像机的初始焦点
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.3f, 0);       //设置摄像机的初始焦点
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f);             //设置背景色

        // Only these two values are handled; any other value leaves the scene names unchanged and
        // loads no language strings.
        if (shiYanNo == "T-1-2-2")
        {
            Lab3D.currentSceneName = "pingmianjingchenxiangdushiyan21";                              //设置当前场景名
            Lab3D.currentSceneTitleName = "平面镜的成像特点";
            Lab3D.currentSceneNotesName = "Panel/反射实验2-1";             //设置当前场景说明文件名
            Lab3D.titleNamePY = "pmjcxdsy2";
            Lab3D.labScene.iniTCamrea(GameObject.Find("Camera_main").GetComponent<Camera>(), 1);        //设置摄像机初始化数据
            ChangeLanguage018();
        }
        else if (shiYanNo == "T-1-2-1")
        {
            Lab3D.currentSceneName = "pingmianjingchengxiangdushiyan22";                              //设置当前场景名
            Lab3D.currentSceneTitleName = "光的反射";
            Lab3D.currentSceneNotesName = "Panel/反射实验1-1";             //设置当前场景说明文件名
            Lab3D.titleNamePY = "pmjcxdsy2";
            ChangeLanguage099();
        }
    }

    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            cameraMainVR = ShowLine.VR_Head.transform;
            // The three single-bit layer masks are ORed and then inverted, so the VR camera
            // renders every layer except watergutsuifuyong, visibleCamera and Default.
            cameraMainVR.GetComponent<Camera>().cullingMask = ~(1 << LayerMask.NameToLayer("watergutsuifuyong") | 1 << LayerMask.NameToLayer("visibleCamera") | 1 << LayerMask.NameToLayer("Default"));
        }
        else
        {
            // Outside the IsChange case, the main camera is looked up by name on every frame.
            cameraMain = GameObject.Find("Camera_main").transform;
            if (CameraMain_S.IsVR)
            {
                cameraMainVR = ShowLine.VR_Head.transform;
                cameraMainVR.GetComponent<Camera>().cullingMask = ~(1 << LayerMask.NameToLayer("watergutsuifuyong") | 1 << LayerMask.NameToLayer("visibleCamera") | 1 << LayerMask.NameToLayer("Default"));
            }
        }

        // Mirrors lazhu1 through the local z = 0 plane: x is kept, z is negated and each object
        // keeps its own y. For example, lazhu1 at (0.1, y, -0.2) puts both objects at (0.1, y',
        // 0.2).
        virtualLaZhuAnotherCamera.localPosition = new Vector3(lazhu1.localPosition.x, virtualLaZhuAnotherCamera.localPosition.y, -lazhu1.localPosition.z);
        virtualLaZhuLayer.localPosition = new Vector3(lazhu1.localPosition.x, virtualLaZhuLayer.localPosition.y, -lazhu1.localPosition.z);

        if (cameraMain == null)
            cameraMain = GameObject.Find("Camera_main").transform;
        // Each ray aims from its camera at the last child of the matching mirrored object.
        ray1 = new Ray(cameraMain.position, virtualLaZhuAnotherCamera.GetChild(virtualLaZhuAnotherCamera.childCount - 1).position - cameraMain.position);

        if (cameraMainVR != null)
            ray2 = new Ray(cameraMainVR.position, virtualLaZhuLayer.GetChild(virtualLaZhuLayer.childCount - 1).position - cameraMainVR.position);

        // The object shows only if the first hit on the LaZhu layer is named m1; a nearer collider
        // on that layer hides it.
        if (Physics.Raycast(ray2, out hit2, Mathf.Infinity, 1 << LayerMask.NameToLayer("LaZhu")) && hit2.collider.name == "m1")
        {
            virtualLaZhuLayer.gameObject.SetActive(true);
        }
        else
        {
            virtualLaZhuLayer.gameObject.SetActive(false);
        }

        // Besides hitting m1, the main camera must also be on the negative-z side in world space.
        if (Physics.Raycast(ray1, out hit1, Mathf.Infinity, 1 << LayerMask.NameToLayer("LaZhu")) && hit1.collider.name == "m1" && cameraMain.position.z < 0)
        {
            virtualLaZhuAnotherCamera.gameObject.SetActive(true);
        }
        else
        {
            virtualLaZhuAnotherCamera.gameObject.SetActive(false);
        }

        if (Lab3D.mouseState == 0)
            lazhu2.gameObject.layer = 0;

        // Snaps lazhu2 onto the mirrored position when it is within 0.02 units and mouseState is
        // 0. For example, an offset of (0.01, 0, 0.01) has magnitude of about 0.014, so it snaps.
        var virtualPosition = lazhu2.localPosition - virtualLaZhuAnotherCamera.localPosition;
        if (virtualPosition.magnitude < 0.02f && Lab3D.mouseState == 0)
        {
            lazhu2Tc.localPosition = virtualLaZhuAnotherCamera.localPosition;
        }

        //使主相机旋转至平面镜中心点
        if (isMoveCamera)
        {
            // Called on every frame while the flag holds; pb ends the repeats by clearing
            // isMoveCamera.
            JD_Tools.CameraMove(new Vector3(0.05f, 0.55f, 0), Vector3.zero, pb, 5, 5);
        }
    }


    /// <summary>
    /// 按钮绘制线和移动1
    /// </summary>
    public void buttonclick1()
    {
        pingmianjing.gameObject.SetActive(false);

        // The copy is parented to yanShiQi and then zeroed in local space, so the line points
        // below are read relative to yanShiQi.
        ts = Instantiate(lineobject, lineobject.localPosition, Quaternion.identity, yanShiQi);
        ts.localEulerAngles = Vector3.zero;
        ts.localPosition = Vector3.zero;

        line = ts.GetComponent<LineRenderer>();
        line.SetVertexCount(2);
        // Both endpoints take the x and z of lazhu1 and lazhu2 at y = 0.001, just above y = 0,
        // which joins each object to its partner across the mirror.
        line.SetPosition(0, new Vector3(lazhu1.localPosition.x, 0.001f, lazhu1.localPosition.z));
        line.SetPosition(1, new Vector3(lazhu2.localPosition.x, 0.001f, lazhu2.localPosition.z));
        lines.Add(ts);

        // Hides the children and disables the colliders of lazhu1 and lazhu2 so they cannot be
        // dragged while the line is shown; buttonclick3 turns all of these back on.
        lazhu1.GetChild(0).gameObject.SetActive(false);
        lazhu1.GetChild(1).gameObject.SetActive(false);
        lazhu1.GetComponent<BoxCollider>().enabled = false;
        lazhu2.GetChild(0).gameObject.SetActive(false);
        lazhu2.GetComponent<BoxCollider>().enabled = false;

        virtualLaZhuAnotherCamera.GetChild(0).gameObject.SetActive(false);
        virtualLaZhuAnotherCamera.GetChild(1).gameObject.SetActive(false);
        virtualLaZhuLayer.GetChild(0).gameObject.SetActive(false);
        virtualLaZhuLayer.GetChild(1).gameObject.SetActive(false);
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void buttonclick2()
    {
        //重置场景
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);           //重新加载场景
    }

    /// <summary>
    /// 按钮绘制线和移动2
    /// </summary>
    public void buttonclick3()
    {
        pingmianjing.gameObject.SetActive(true);               //平面镜
        lazhu1.GetChild(0).gameObject.SetActive(true);
        lazhu1.GetChild(1).gameObject.SetActive(true);         //测试点1
        lazhu1.GetComponent<BoxCollider>().enabled = true;      //能否拖动
        lazhu2.GetChild(0).gameObject.SetActive(true);         //测试点2
        lazhu2.GetComponent<BoxCollider>().enabled = true;

        virtualLaZhuAnotherCamera.GetChild(0).gameObject.SetActive(true);
        virtualLaZhuAnotherCamera.GetChild(1).gameObject.SetActive(true);

        virtualLaZhuLayer.GetChild(0).gameObject.SetActive(true);
        virtualLaZhuLayer.GetChild(1).gameObject.SetActive(true);

        // Uses the same x and z as buttonclick5 but y = 100 instead of 0.003.
        zhiChiTc.localPosition = new Vector3(-0.3f, 100, zhiche.transform.localPosition.z);
    }

    /// <summary>
    /// 按钮绘制线和移动3
    /// </summary>
    public void buttonclick4()
    {
        // Each call flips the panel. Turning it on reuses buttonclick3, which also re-enables
        // dragging and moves zhiChiTc; turning it off only hides pingmianjing.
        isSetBoLiBan = !isSetBoLiBan;
        if (isSetBoLiBan)
        {
            buttonclick3();
        }
        else
        {
            pingmianjing.gameObject.SetActive(false);
        }
        // While the panel is shown, the label holds strLanguage3; while it is hidden,
        // strLanguage4.
        textBtnBoLiBan.text = !isSetBoLiBan ? strLanguage4 : strLanguage3;
    }

    /// <summary>
    /// 按钮绘制线和移动4
    /// </summary>
    public void buttonclick5()
    {
        pingmianjing.gameObject.SetActive(false);
        isMoveCamera = true;
        zhiChiTc.localPosition = new Vector3(-0.3f, 0.003f, zhiche.transform.localPosition.z);
    }

    /// <summary>
    /// 相机移动结束回调
    /// </summary>
    void pb()
    {
        isMoveCamera = false;
    }

    /// <summary>
    /// SF灯
    /// </summary>
    public void OnClickCloseLightButton()
    {
        if (labRoomLight == null)
            labRoomLight = GameObject.Find("实验台").transform.Find("LabRoom_Light");
        // The on/off state is read from _light itself rather than from a separate flag, so both
        // branches stay in step with the scene.
        if (_light.gameObject.activeSelf)
        {
            _light.gameObject.SetActive(false);
            if (labRoomLight != null)
                labRoomLight.gameObject.SetActive(false);
            lightText.text = strLanguage2;
            // With the lights off, the particle's renderer is given virtualHuoMiao122; with the
            // lights on, virtualHuoMiao50.
            virtualParticle.GetComponent<Renderer>().material = virtualHuoMiao122;
        }
        else
        {
            _light.gameObject.SetActive(true);
            if (labRoomLight != null)
                labRoomLight.gameObject.SetActive(true);
            lightText.text = strLanguage1;
            virtualParticle.GetComponent<Renderer>().material = virtualHuoMiao50;
        }
    }

    /// <summary>
    /// 半透明(语言设置)
    /// </summary>
    public void ChangeLanguage018()
    {
        // Loads the table for currentSceneName, so Start must set that name before calling this
        // method.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textLianXian.text = Lab3D.languagesDic["lianxian"];           //连线
        textCeLiang.text = Lab3D.languagesDic["celiangzhi"];          //测量值
        textBtnReset.text = Lab3D.languagesDic["chongce"];                //重测

        strLanguage1 = Lab3D.languagesDic["kai"];
        strLanguage2 = Lab3D.languagesDic["guan"];
        lightText.text = strLanguage1;

        strLanguage3 = Lab3D.languagesDic["banboliban"];
        strLanguage4 = Lab3D.languagesDic["secunbanbo"];
        textBtnBoLiBan.text = strLanguage3;
    }

    /// <summary>
    /// Sets the same texts as ChangeLanguage018, except that strLanguage1, strLanguage2 and
    /// lightText are left unchanged.
    /// </summary>
    public void ChangeLanguage099()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textLianXian.text = Lab3D.languagesDic["lianxian"];           //连线
        textCeLiang.text = Lab3D.languagesDic["celiangzhi"];          //测量值
        textBtnReset.text = Lab3D.languagesDic["chongce"];                //重测

        strLanguage3 = Lab3D.languagesDic["banboliban"];
        strLanguage4 = Lab3D.languagesDic["secunbanbo"];
        textBtnBoLiBan.text = strLanguage3;
    }
}
