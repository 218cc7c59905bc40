/*
 * Runs a demonstration in which a ball is held by a hand, released, and kept hovering with a
 * jitter while an air stream is on. Start finds the ball and the hand and saves the ball's rest
 * local position in ys. It also sets up the lab camera and scene info, loads the button strings,
 * and hides every arrow renderer. Update pins the ball at ys until release, switches gravity
 * around the 0.275 local height, detects landing, and turns objects toward the active camera. The
 * button handlers share the public static flags isChuiQi and fangshouing, which FixedUpdate reads
 * to jitter the ball while it hovers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/*
 *在页面初始化中添加：
 *图片（包括图标、箭头）取消启用
 */
public partial class phy_chu_003_jiantou : MonoBehaviour
{

    public AudioSource theSound;//音频
    public static Transform shou;//换手           
    public static Transform pingpangqiu;//乒乓球        
    float tmp;      
    /// <summary>
    /// Read once in Start. Every reset, and the per-frame pin in Update, puts the ball back here.
    /// </summary>
    Vector3 ys;//乒乓球初始位置
    /// <summary>
    /// Each frame tmp moves by 0.001*flg and this object by 0.0005*flg. The sign of flg flips once
    /// |tmp| passes 0.01, so with flg at 1 the motion reverses about every 11 frames.
    /// </summary>
    float flg;//控制球上下的变量
    public static bool fangshouing = false;
    public bool ischongzhi = false;
    int i = 0;//用来控制鼠标点击开始放手的次数
    public Text shiYiTuText;//实验说明文本
    public Text chuiQiText;//实验说明文本
    public Text textBtnFangShou;
    public Text textBtnFuWei;
    public Text textBtnReset;
    public bool isShowShiYiTu = false;//是否显示实验示意图
    public Transform ShiYiTu;//实验示意图
    public Transform liZiTra;//跟随摄像机的粒子物体
    //粒子
    public ParticleSystem particle1;
    public ParticleSystem particle2;
    public ParticleSystem particle3;
    public ParticleSystem particle4;
    public ParticleSystem particle5;
    public ParticleSystem particle6;
    public ParticleSystem particle7;
    public ParticleSystem particle8;
    public ParticleSystem particle9;
    public TCControler pingPangTC;
    public static bool isChuiQi = false;//是否启用吹气
    public static float isSmallX;//是否吹气时启动震动程序
    public GameObject gmeListLine;
    public static Transform cameraMain;//摄像机
    public GameObject gmeUp;
    public GameObject gmeTotalJianTou1; //显示第一排的箭头
    public GameObject gmeTotalJianTou2; //显示第二排的箭头
    /// <summary>
    /// Filled in Start with two renderers per arrow. These are only shown while blowing and the
    /// diagram toggle are both on.
    /// </summary>
    List<MeshRenderer> listRenderAllJianTou = new List<MeshRenderer>();//所有箭头的列表
    string strLanguage1;
    string strLanguage2;
    string strLanguage3;
    string strLanguage4;

    void Start()
    {
        // Find returns null when the named object is missing, so the next lines would throw.
        // Turning off the collider and gravity keeps the ball still in the hand until release.
        pingpangqiu = GameObject.Find("平抛_弹丸").transform.Find("QIUZHONGXIN");
        pingpangqiu.GetComponent<Collider>().enabled = false;
        pingpangqiu.GetComponent<Rigidbody>().useGravity = false;
        // Puts this object far out of view. Blowing moves it to y 0.49, and stopping or resetting
        // sends it back here.
        base.transform.position = new Vector3(0, 100, 0);
        shou = GameObject.Find("hand").transform;
        ys = pingpangqiu.localPosition;

        //初始化摄像机的初始位置和视角跟随功能相关参数
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.45f, -0.70f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.4f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 255f / 255f);

        Lab3D.currentSceneName = "phy_chu_003";
        Lab3D.currentSceneTitleName = "验证皮球跳高";
        Lab3D.currentSceneNotesName = "使乒乓球保持较高的初速，比较相同时间内球运动的情况，演示乒乓球克服的阻力";
        Lab3D.titleNamePY = "chuiqi";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        // Must run before any button handler, because they write strLanguage1 to strLanguage4 into
        // the texts.
        ChangeLanguage();

        //往箭头列表里添加组件
        foreach (Transform tra in gmeTotalJianTou1.transform)
        {
            foreach (Transform tra1 in tra)
            {
                listRenderAllJianTou.Add(tra1.GetChild(0).GetComponent<MeshRenderer>());
                listRenderAllJianTou.Add(tra1.GetChild(1).GetComponent<MeshRenderer>());
            }
        }
        foreach (Transform tra in gmeTotalJianTou2.transform)
        {
            foreach (Transform tra1 in tra)
            {
                listRenderAllJianTou.Add(tra1.GetChild(0).GetComponent<MeshRenderer>());
                listRenderAllJianTou.Add(tra1.GetChild(1).GetComponent<MeshRenderer>());
            }
        }

        for (int i = 0; i < listRenderAllJianTou.Count; i++)
        {
            listRenderAllJianTou[i].enabled = false;
        }
    }


    //更新
    void Update()
    {
        // Resolved every frame so a switch between VR and desktop cameras takes effect at once.
        if (CameraMain_S.IsChange)//VR相机
        {
            cameraMain = ShowLine.VR_Head.transform;
        }
        else//非VR相机
        {
            cameraMain = GameObject.Find("Main Camera").transform;
        }

        // The target keeps liZiTra's own height, so it only turns around the vertical axis.
        // Vector3.down is passed as its up direction.
        liZiTra.LookAt(new Vector3(cameraMain.position.x, liZiTra.position.y, cameraMain.position.z), Vector3.down);

        //控制上下摆动
        if (Mathf.Abs(tmp) > 0.01f)
        {
            flg = -1 * flg;
        }
        tmp += 0.001f * flg;
        transform.Translate(0, 0.0005f * flg, 0);

        // While the ball is on layer 8 and mouseState is 1, gravity is off. Lifting it above 0.275
        // resets the demo and puts the ball back on layer 0.
        if (pingpangqiu.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            pingpangqiu.GetComponent<Rigidbody>().useGravity = false;
            if (pingpangqiu.transform.localPosition.y > 0.275f)
            {
                OnClickResetButton();
                pingpangqiu.gameObject.layer = 0;
                ShowLine.IsResUse = true;
            }
        }
        else if (pingpangqiu.transform.localPosition.y <= 0.275)
        {
            pingpangqiu.GetComponent<Rigidbody>().useGravity = true;
        }

        // The tag makes this run once per landing. A ball below 0.03 that moves slower than 0.05
        // counts as landed, and its position is copied into its TCControler.
        if (pingpangqiu.localPosition.y < 0.03f && pingpangqiu.tag != "shouxia")//避免直接碰撞地面或杯子引起位置混淆
        {
            if (pingpangqiu.GetComponent<Rigidbody>().velocity.magnitude < 0.05f)
            {
                pingpangqiu.GetComponent<TCControler>().localPosition = new Vector3(pingpangqiu.localPosition.x, pingpangqiu.localPosition.y, pingpangqiu.localPosition.z);
                pingpangqiu.tag = "shouxia";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }

        // Until release, physics is overridden every frame: position and TCControler go back to ys
        // and both velocities are zeroed.
        if (!fangshouing)//没开放手
        {
            pingPangTC.localPosition = ys;
            pingpangqiu.localPosition = ys;
            pingpangqiu.GetComponent<Rigidbody>().velocity = Vector3.zero;
            pingpangqiu.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        }

        // The parent BoxCollider is enabled only while the ball is above 0.275.
        if (pingpangqiu.localPosition.y > 0.275f)
        {
            transform.parent.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            transform.parent.GetComponent<BoxCollider>().enabled = false;
        }
        // Turns gmeUp horizontally to face the camera, since the target has gmeUp's own height.
        gmeUp.transform.forward = new Vector3(cameraMain.position.x, gmeUp.transform.position.y, cameraMain.position.z) - gmeUp.transform.position;
    }

    //定时刷新
    void FixedUpdate()
    {
        // Random.Range(int, int) excludes its max, so each axis offset is an integer from -5 to 4
        // times 0.0005, which is -0.0025 to 0.002. The ball and its TCControler get separate
        // random offsets, and the rotation is random whole degrees.
        if (isChuiQi && fangshouing)
        {
            if (pingpangqiu.localPosition.y > 0.275f)
            {
                ///设置震动参数
                pingPangTC.localPosition = ys + new Vector3(Random.Range(-5, 5), Random.Range(-5, 5), Random.Range(-5, 5)) * 0.0005f;
                pingpangqiu.localPosition = ys + new Vector3(Random.Range(-5, 5), Random.Range(-5, 5), Random.Range(-5, 5)) * 0.0005f;
                pingpangqiu.rotation = Quaternion.Euler(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
            }
        }
    }

    /// <summary>
    /// 控制震动
    /// </summary>
    public void buttonclick_chuiqi()
    {
        // Turning on puts the ball back in the hand with fangshouing false, so Update pins it
        // again. The user has to release it afresh before FixedUpdate jitters it.
        isChuiQi = !isChuiQi;
        if (isChuiQi)
        {
            pingpangqiu.tag = "zhencidonghua";
            Lab3D.UpdatePlayerAndPlayerControl();
            pingpangqiu.localPosition = ys;
            fangshouing = false;
            shou.gameObject.SetActive(true);
            pingpangqiu.GetComponent<Rigidbody>().velocity = Vector3.zero;
            pingpangqiu.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            pingpangqiu.GetComponent<Rigidbody>().useGravity = false;
            transform.position = new Vector3(0, 0.49f, 0);

            chuiQiText.text = strLanguage2;
            theSound.Play();

            // If the diagram toggle was switched on earlier, it takes effect here.
            if (isShowShiYiTu)
            {
                ShiYiTu.gameObject.SetActive(true);
                for (int i = 0; i < listRenderAllJianTou.Count; i++)
                {
                    listRenderAllJianTou[i].enabled = true;
                }
            }
        }
        else
        {
            chuiQiText.text = strLanguage1;
            // Turning off goes through buttonclick_stopchuiqi, which drops a ball that has already
            // been released.
            buttonclick_stopchuiqi();
            theSound.Stop();
            shiYiTuText.text = strLanguage3;
            ShiYiTu.gameObject.SetActive(false);
            for (int i = 0; i < listRenderAllJianTou.Count; i++)
            {
                listRenderAllJianTou[i].enabled = false;
            }
        }
        // Both paths zero countPlay on the ball's phy_chu_003_PP.
        pingpangqiu.GetComponent<phy_chu_003_PP>().countPlay = 0;
    }

    /// <summary>
    /// 当停止吹气时调用（ShowLine2.cs中实现当按住位移时实现停止吹气的功能）
    /// </summary>
    public void buttonclick_stopchuiqi()
    {
        isChuiQi = false;
        ShiYiTu.gameObject.SetActive(false);
        pingpangqiu.tag = "zhencidonghua";
        Lab3D.UpdatePlayerAndPlayerControl();
        transform.position = new Vector3(0, 100, 0);

        // A ball released during blowing has its collider and gravity turned on here, so it falls
        // once the stream stops.
        if (fangshouing)
        {
            pingpangqiu.GetComponent<Collider>().enabled = true;
            pingpangqiu.GetComponent<Rigidbody>().useGravity = true;
        }

        ShiYiTu.gameObject.SetActive(false);
        for (int i = 0; i < listRenderAllJianTou.Count; i++)
        {
            listRenderAllJianTou[i].enabled = false;
        }
    }


    /// <summary>
    /// 放手按钮单击事件
    /// </summary>
    public void buttonclick_fangshou()
    {
        fangshouing = true;

        // While blowing, the collider and gravity are left for buttonclick_stopchuiqi to turn on.
        if (!isChuiQi)//代表停止吹气
        {
            pingpangqiu.GetComponent<Collider>().enabled = true;
            pingpangqiu.GetComponent<Rigidbody>().useGravity = true;
        }

        shou.gameObject.SetActive(false);

        if (i == 1)
        {
            i++;
        }
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void buttonclick_chongzhi()
    {
        // OnClickResetButton runs first because static fields such as isChuiQi and fangshouing
        // keep their values across LoadLanguages and scene loads. Clearing them before reloading
        // the active scene by name means Start sees clean flags.
        OnClickResetButton();
        Lab3D.labObjs.Clear();

        Scene currentLoadedScene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(currentLoadedScene.name);
    }

    /// <summary>
    /// 重置开关键(单击事件)
    /// </summary>
    public void OnClickResetButton()
    {
        // The step order matters: fangshouing is set false before buttonclick_stopchuiqi runs at
        // the end. That way the stop call moves the blower away and hides the arrows, but does not
        // turn gravity back on.
        pingpangqiu.tag = "zhencidonghua";
        Lab3D.UpdatePlayerAndPlayerControl();
        pingpangqiu.localPosition = ys;
        isChuiQi = false;
        fangshouing = false;
        shou.gameObject.SetActive(true);
        pingpangqiu.GetComponent<Rigidbody>().velocity = Vector3.zero;
        pingpangqiu.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        pingpangqiu.GetComponent<Rigidbody>().useGravity = false;
        pingpangqiu.GetComponent<phy_chu_003_PP>().countPlay = 0;
        this.transform.position = new Vector3(0, 100, 0);
        ShiYiTu.gameObject.SetActive(false);
        chuiQiText.text = strLanguage1;
        theSound.Stop();
        buttonclick_stopchuiqi();
    }

    /// <summary>
    /// 实验示意图按钮单击事件
    /// </summary>
    public void OnClickShiYiTuButton()
    {
        // With blowing off, only the flag and the label change. The diagram and arrows appear
        // later, when buttonclick_chuiqi turns blowing on.
        isShowShiYiTu = !isShowShiYiTu;
        if (isShowShiYiTu)
        {
            shiYiTuText.text = strLanguage4;
            if (isChuiQi)//表示开始实验（按下吹气开始按钮）
            {
                ShiYiTu.gameObject.SetActive(true);
                for (int i = 0; i < listRenderAllJianTou.Count; i++)
                {
                    listRenderAllJianTou[i].enabled = true;
                }
            }
        }
        else
        {
            shiYiTuText.text = strLanguage3;
            ShiYiTu.gameObject.SetActive(false);
            for (int i = 0; i < listRenderAllJianTou.Count; i++)
            {
                listRenderAllJianTou[i].enabled = false;
            }
        }
    }

    ///  <summary>
    /// 加载语言包数据
    ///  </summary>
    public void ChangeLanguage()
    {

        // LoadLanguages for the current scene must fill languagesDic before these key lookups.
        // strLanguage1 and strLanguage2 alternate on chuiQiText, and strLanguage3 and strLanguage4
        // alternate on shiYiTuText.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtnFangShou.text = Lab3D.languagesDic["btnFangShou"];
        textBtnFuWei.text = Lab3D.languagesDic["btnFuWei"];
        textBtnReset.text = Lab3D.languagesDic["btnReset"];
        strLanguage1 = Lab3D.languagesDic["btnChuiQi"];
        strLanguage2 = Lab3D.languagesDic["btnChuiQiEnd"];
        chuiQiText.text = strLanguage1;
        strLanguage3 = Lab3D.languagesDic["btnShiYiTuEnd"];
        strLanguage4 = Lab3D.languagesDic["btnShiYiTu"];
        shiYiTuText.text = strLanguage3;


    }
}
