/*
 * Simulates a convex-lens imaging bench. Each frame, Update turns the world x positions of the
 * candle, lens and screen into ruler readings. From those it derives the object distance u, the
 * image distance v from the thin-lens formula, and the magnification, then picks the real-image,
 * no-image or virtual-image case to update labels and objects. FixedUpdate rebuilds two ray lines
 * from marker spheres, scales the picture on the screen from where a ray crosses it, and places
 * that picture. The two loops share u, v, M and mh, so each reads whatever the other last wrote.
 * Button handlers toggle the readings, screen, theory view, lights and notes, and ChangeLanguage
 * fills the strings that later labels use.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class phy_chu_026 : MonoBehaviour
{
    public GameObject GuangPing, gmeLine2CP000, gmeLine2CP001, gmeLine2CP002, gmeLine11CP000, gmeLine11CP001;
    private float xyz;
    public GameObject lzxu;
    public Button Show;
    //显示透镜参数
    public GameObject Ln, Fn, Pn;
    public Text u_vale, v_vale, state, Character, f_vale, txt, txt_Du, tex_M;
    //物体、屏幕、凸透镜的可移动组件
    public TCControler tcLaZhu, tcFangDaJing, tcPingMu;
    //物体、屏幕、凸透镜的模型
    public GameObject gmeFangDaJing, gmePingMu, gmeLaZhu, gmeSphereUp, gmeSphereMid, gmeSphereF, gmeSphereUp2, gmeSphereDown, gmeLine1CP000,
        gmeLine1CP001;
    //记录赋值后的f和u
    public float f;
    private float u;
    private float v;
    private float M;
    private float pm_fdj;
    public ParticleSystem hmxu;
    //物体的初始Y轴位置
    private float hmxu_y;
    public Material ShiXiang;
    public Texture[] tex;
    private float mh;
    private float fv;
    public GameObject LaZhu_Light;
    public GameObject notes;
    public float Pos_La, Pos_FSJ, Pos_PM;
    private float Rea_Sca;
    private float DisP_X;
    private bool IsShowNum;
    private bool IsFirstFrameUp = true;
    //是否开启理论图像
    private bool IsShowTheory = false;
    //理论图像的开关文本
    public Text textTheory;
    /// <summary>
    /// Hides the three ruler labels first so that the DuShu call below, seeing IsShowNum false,
    /// switches them on. ChangeLanguage runs last, so any label written before the private strings
    /// were loaded (they are still null then) is overwritten.
    /// </summary>
    void Start()
    {
        Ln.GetComponent<Renderer>().enabled = false;
        Fn.GetComponent<Renderer>().enabled = false;
        Pn.GetComponent<Renderer>().enabled = false;
        lzxu.gameObject.SetActive(false);
        hmxu_y = hmxu.transform.position.y;

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.25f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.labScene.backGroundColor1 = new Color(0, 0, 0, 1);

        Lab3D.currentSceneName = "phy_chu_026";
        Lab3D.currentSceneTitleName = "阅卷版：凸透镜成像";
        string scene = SceneManager.GetActiveScene().name;
        Lab3D.currentSceneNotesName = scene;

        Lab3D.titleNamePY = "阅卷版：凸透镜成像";
        // Starts the candle flame jitter: lightH runs first after 0.5 s and then every 0.08 s
        // until the object is destroyed.
        InvokeRepeating("lightH", 0.5f, 0.08f);

        // btn_note flips the notes panel, so the panel starts in the opposite of its state in the
        // scene.
        btn_note();
        DuShu();
        Lab3D.labScene.iniTCamrea(GameObject.Find("objs").GetComponent<Camera>(), 1);
        ChangeLanguage();
    }

   
    /// <summary>
    /// Picks one random value and uses it for both x and y, so the flame light shifts along a
    /// diagonal within a band 0.001 wide.
    /// </summary>
    void lightH()
    {
        xyz = UnityEngine.Random.Range(0.0262f, 0.0272f);
        LaZhu_Light.transform.localPosition = new Vector3(xyz, xyz, 0);
    }

    void Update()
    {
        // Uses v and u as left by the previous frame, because both are reassigned further down in
        // this method.
        M = v / u;

        //由模型位置换算刻度尺上的读数
        Pos_La = 50 - 50 * (-0.001887673f - gmeLaZhu.transform.position.x) / 0.49636072f;
        Pos_FSJ = 50 - 30 * (-0.001210643f - gmeFangDaJing.transform.position.x) / 0.2976872f;
        Pos_PM = 75 - 59 * (0.2504666f - gmePingMu.transform.position.x) / 0.5852858f;

        //显示刻度读数
        Ln.GetComponent<TextMesh>().text = Pos_La.ToString("0");
        // Adds the rounded candle reading to u rounded to 0.1. Because u is computed later in this
        // method, this is the u from the previous frame.
        Fn.GetComponent<TextMesh>().text = (float.Parse(Pos_La.ToString("0")) + float.Parse(u.ToString("0.0"))).ToString("0.0");
        Pn.GetComponent<TextMesh>().text = Pos_PM.ToString("0");
        f_vale.text = f.ToString("0.0") + "cm";

        // Layer 8 marks the object being moved, and the mouse-release block below resets it to 0.
        // While the lens is moved, the candle's upper bound and the screen's lower bound follow it
        // with a 0.05 world-unit gap, so neither can pass the lens.
        if (tcFangDaJing.gameObject.layer == 8)
        {
            tcLaZhu.min.x = -0.4978383f;
            tcLaZhu.max.x = (tcFangDaJing.transform.position.x - 0.05f);
            tcLaZhu.Refresh();
            tcPingMu.min.x = (tcFangDaJing.transform.position.x + 0.05f);
            tcPingMu.max.x = 0.4985593f;
            tcPingMu.Refresh();
        }

        if (tcLaZhu.gameObject.layer == 8)
        {
            tcFangDaJing.min.x = (tcLaZhu.transform.position.x + 0.05f);
            tcFangDaJing.Refresh();
        }

        if (tcPingMu.gameObject.layer == 8)
        {
            tcFangDaJing.max.x = (tcPingMu.transform.position.x - 0.05f);
            tcFangDaJing.Refresh();
        }

        //光屏上播放成像的动画帧
        int frame = Mathf.FloorToInt(Time.time * 24f % tex.Length);
        ShiXiang.SetTexture("_MainTex", tex[frame]);

        // The object distance is the lens reading minus the candle reading. The 0.05 margins below
        // act as tolerance bands around f and 2f.
        u = Pos_FSJ - Pos_La;
        u_vale.text = u.ToString("0.0") + "cm";

        //状态判断
        if ((u - f) > 0.05f)
        {
            //物距大于焦距，成实像
            pm_fdj = gmePingMu.transform.position.x - gmeFangDaJing.transform.position.x;
            lzxu.gameObject.SetActive(false);
            gmeLine1.SetActive(false);
            gmeLine2.SetActive(false);
            GuangPing.SetActive(true);

            DisP_X = (pm_fdj * 100.2f) - v;
            Rea_Sca = pm_fdj * 100.2f / v * M;
            mh = Mathf.Abs(DisP_X);

            // Thin-lens image distance. With f = 10 and u = 30, v = 300 / 20 = 15 and M becomes
            // 0.5 next frame. With u = 15, v = 30 and M = 2.
            v = u * f / (u - f);
            v_vale.text = v.ToString("0.0") + "cm";

            if ((u - 2 * f) < -0.05f)
            {
                state.text = "成倒立放大的实像";
                Character.text = strLanguage9;
                tex_M.text = Mathf.Abs(M).ToString("0.00");
            }
            else if (Mathf.Abs(u - 2 * f) <= 0.05f)
            {
                state.text = "成等大的实像";
                Character.text = strLanguage10;
                tex_M.text = "1.00";
            }
            else if (u - 2 > 0.05f)
            {
                state.text = "成倒立缩小的实像";
                Character.text = strLanguage11;
                tex_M.text = Mathf.Abs(M).ToString("0.00");
            }
        }
        else if (Mathf.Abs(u - f) < 0.05f)
        {
            //物体在焦点上，不成像
            lzxu.gameObject.SetActive(false);
            state.text = "不成像";
            v_vale.text = strLanguage13;
            Character.text = strLanguage14;
            tex_M.text = "";
            gmeLine1.SetActive(false);
            gmeLine2.SetActive(false);
        }
        else if ((u - f) < -0.05f)
        {
            //物距小于焦距，成虚像
            v = u * f / (u - f);
            v_vale.text = v.ToString("0.0") + "cm";
            state.text = "成正立放大的虚像";
            Character.text = strLanguage12;
            tex_M.text = Mathf.Abs(M).ToString("0.00");
            lzxu.gameObject.SetActive(true);
            GuangPing.SetActive(false);

            // Overrides M for this frame with f / (f - u), so u = 5 and f = 10 give 2. The virtual
            // candle and its particle size scale by this value.
            M = f / (f - u);
            lzxu.transform.localScale = new Vector3(M, M, M);
            hmxu.startSize = M * 0.07f;
            // Because v is negative, the virtual candle is placed on the candle side of the lens.
            // v = -10 moves it about 0.0998 world units to the left.
            lzxu.transform.position = new Vector3(gmeFangDaJing.transform.position.x + (v / 100.2f), 0.32f, gmeFangDaJing.transform.position.z);

            if (IsShowTheory == true)
            {
                gmeLine1.SetActive(true);
                gmeLine2.SetActive(true);
            }
        }

        //松开鼠标时，将蜡烛和光屏吸附到距凸透镜15cm、30cm处
        if (Lab3D.mouseState == 0)
        {
            if (gmeLaZhu.layer == 8)
            {
                if (Mathf.Abs(Pos_FSJ - Pos_La) >= 13 && Mathf.Abs(Pos_FSJ - Pos_La) <= 17)
                {
                    gmeLaZhu.transform.position = new Vector3((float)(0.49636072 * (Pos_FSJ - 15 - 50) / 50 - 0.001887673), gmeLaZhu.transform.position.y, gmeLaZhu.transform.position.z);
                    GuangPing.SetActive(false);
                }
                if (Mathf.Abs(Pos_FSJ - Pos_La) >= 28 && Mathf.Abs(Pos_FSJ - Pos_La) <= 32)
                {
                    gmeLaZhu.transform.position = new Vector3((float)(0.49636072 * (Pos_FSJ - 30 - 50) / 50 - 0.001887673), gmeLaZhu.transform.position.y, gmeLaZhu.transform.position.z);
                }
                // Clearing layer 8 ends the drag state that the clamping above depends on, so the
                // snap runs once per release.
                gmeLaZhu.layer = 0;
                ShowLine.UseObj = null;
            }

            if (gmePingMu.layer == 8)
            {
                if (Mathf.Abs(Pos_FSJ - Pos_PM) >= 13 && Mathf.Abs(Pos_FSJ - Pos_PM) <= 17)
                {
                    gmePingMu.transform.position = new Vector3((float)((0.5852858 * (Pos_FSJ + 15 - 75) / 59 + 0.2504666)), gmePingMu.transform.position.y, gmePingMu.transform.position.z);
                }
                if (Mathf.Abs(Pos_FSJ - Pos_PM) >= 28 && Mathf.Abs(Pos_FSJ - Pos_PM) <= 32)
                {
                    gmePingMu.transform.position = new Vector3((float)((0.5852858 * (Pos_FSJ + 30 - 75) / 59 + 0.2504666)), gmePingMu.transform.position.y, gmePingMu.transform.position.z);
                }
                gmePingMu.layer = 0;
                ShowLine.UseObj = null;
            }
        }
    }

    void FixedUpdate()
    {
        // Ray 2 runs from the top sphere through the middle sphere. Ray 11 runs from the second
        // top sphere through the focus sphere. Both are extended to x = 5 with work so the lines
        // reach past the bench.
        gmeLine1CP000.transform.position = gmeSphereUp.transform.position;
        gmeLine2CP000.transform.position = gmeSphereUp.transform.position;
        gmeLine1CP001.transform.position = gmeSphereUp2.transform.position;
        gmeLine2CP001.transform.position = gmeSphereMid.transform.position;
        gmeLine2CP002.transform.position = new Vector3(5, work(gmeLine2CP000.transform.position, gmeLine2CP001.transform.position, 5), 0);

        gmeLine11CP000.transform.position = gmeSphereUp2.transform.position;
        gmeLine11CP001.transform.position = new Vector3(5, work(gmeSphereUp2.transform.position, gmeSphereF.transform.position, 5), 0);

        // transform.up points each line from its far end back to its start, which sets the line's
        // orientation.
        gmeLine1.transform.up = gmeLine11CP000.transform.position - gmeLine11CP001.transform.position;
        gmeLine2.transform.up = gmeLine2CP000.transform.position - gmeLine2CP002.transform.position;

        if ((u - f) > 0.05f)
        {
            //控制屏幕的放大倍数
            float m;
            // Takes the height of ray 2 at the screen's x relative to the screen's centre and
            // multiplies by 5 (/0.03*0.15). A 0.03 gap gives scale 0.15. The negative y scale
            // turns the picture upside down.
            m = Mathf.Abs(work(gmeLine2CP000.transform.position, gmeLine2CP001.transform.position, GuangPing.transform.position.x) - GuangPing.transform.position.y) / 0.03f * 0.15f;

            GuangPing.transform.localScale = new Vector3(m, -m, 1f);
        }

        if (IsShowTheory == true)
        {
            // In the theory view the picture sits at the computed image distance v instead of at
            // the physical screen.
            GuangPing.transform.parent.position = new Vector3((v / 100.2f) + gmeFangDaJing.transform.position.x, gmePingMu.transform.position.y, gmePingMu.transform.position.z);
        }
        else
        {
            // Unless the user hid it, the screen is re-enabled on every step while the theory view
            // is off.
            if (!isHidePingMu)
            {
                gmePingMu.SetActive(true);
            }
            if (gmePingMu.activeSelf == true)
            {
                ShiXiang.SetColor("_Color2", (new Color(2 - mh, 2 - mh, 2 - mh)));
            }
            else
            {
                ShiXiang.SetColor("_Color2", (new Color(0f, 0f, 0f)));
            }
            GuangPing.transform.parent.position = gmePingMu.transform.position;
        }
    }

    public void btn_note()
    {
        notes.SetActive(!notes.activeSelf);
    }
    private bool isHidePingMu;
    /// <summary>
    /// Does nothing while the theory view is on. Otherwise it flips the screen and the picture
    /// together and blanks the picture's colour.
    /// </summary>
    public void HidePingMu()
    {
        if (IsShowTheory == true)
        {
            return;
        }
        isHidePingMu = !isHidePingMu;
        gmePingMu.SetActive(!isHidePingMu);
        txt.text = isHidePingMu == false ? strLanguage5 : strLanguage6;
        GuangPing.SetActive(!isHidePingMu);
        ShiXiang.SetColor("_Color2", (new Color(0f, 0f, 0f)));
    }

    //开启关闭读数按钮
    public void DuShu()
    {
        if (IsShowNum == false)
        {
            txt_Du.text = strLanguage4;
            Ln.GetComponent<Renderer>().enabled = true;
            Fn.GetComponent<Renderer>().enabled = true;
            Pn.GetComponent<Renderer>().enabled = true;
            IsShowNum = true;
        }
        else
        {
            txt_Du.text = strLanguage3;
            Ln.GetComponent<Renderer>().enabled = false;
            Fn.GetComponent<Renderer>().enabled = false;
            Pn.GetComponent<Renderer>().enabled = false;
            IsShowNum = false;
        }
    }
    //重置按钮
    public void Again()
    {
        Lab3D.labObjs.Clear();
        Scene scene;
        scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }

    //理论值部分

    /// <summary>
    /// 开启理论图像
    /// </summary>
    public void ShowTheory()
    {
        // Turning the theory view on hides the screen, sets the picture colour to white and
        // collapses the picture to zero scale until FixedUpdate rescales it. Turning it off
        // restores the screen according to the user's hide choice.
        IsShowTheory = !IsShowTheory;

        textTheory.text = !IsShowTheory ? strLanguage7 : strLanguage8;
        meshLine1.enabled = IsShowTheory;
        meshLine2.enabled = IsShowTheory;
        meshLine11.enabled = IsShowTheory;
        gmeVirtualLine.SetActive(IsShowTheory);

        if (IsShowTheory)
        {
            gmePingMu.SetActive(false);
            ShiXiang.SetColor("_Color2", (new Color(1f, 1f, 1f)));
            GuangPing.transform.localScale = Vector3.zero;
            GuangPing.SetActive(true);
        }
        else
        {
            gmeLine1.SetActive(false);
            gmeLine2.SetActive(false);
            gmePingMu.SetActive(!isHidePingMu);
        }
    }

    public GameObject gmeVirtualLine, gmeLine1, gmeLine2;//虚线部分
    public MeshRenderer meshLine1, meshLine2, meshLine11;//第一条线与第二条线

    /// <summary>
    /// Returns the y at x on the straight line through P1 and P2. P1 = (0,0), P2 = (1,2), x = 5
    /// gives 10. If P1.x equals P2.x, the divisor is zero.
    /// </summary>
    public float work(Vector3 P1, Vector3 P2, float x)
    {
        //套用公式进行判断
        return -((P2.y - P1.y) * x + (P2.x * P1.y - P1.x * P2.y)) / (P1.x - P2.x);
    }

    private bool isCloseLight = false;//记录灯光的开关
    public Text textLight;//灯光开关显示的文本
    public GameObject gmeLight1, gmeLight2;//两个不同的灯光
    public void LightCtrl()
    {
        // Looks up the second light by its hierarchy path only when no light was assigned in the
        // inspector.
        if (gmeLight2 == null)
        {
            gmeLight2 = GameObject.Find("光线Light").transform.Find("Directional Light").gameObject;
        }
        isCloseLight = !isCloseLight;
        gmeLight1.SetActive(!isCloseLight);
        if (gmeLight2 != null)
        {
            gmeLight2.SetActive(!isCloseLight);
        }
        textLight.text = isCloseLight == false ? "关灯" : "开灯";
    }

    //多语言部分

    public Text textExamData, textBtnReset, textZhuangTai, textChengXiangTeDian, textJiaoJu,
        textWuJu, textXiangJu, textBeiLv;

    private string strLanguage1, strLanguage2, strLanguage3, strLanguage4, strLanguage5, strLanguage6, strLanguage7, strLanguage8,
        strLanguage9, strLanguage10, strLanguage11, strLanguage12, strLanguage13, strLanguage14;

    /// <summary>
    /// Loads the strings for the current scene and caches the ones that Update and the toggles
    /// write into labels, so it has to run before those labels are shown.
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        strLanguage1 = Lab3D.languagesDic["开灯"];
        strLanguage2 = Lab3D.languagesDic["关灯"];
        textLight.text = strLanguage1;
        strLanguage3 = Lab3D.languagesDic["隐藏数值"];
        strLanguage4 = Lab3D.languagesDic["显示数值"];
        txt_Du.text = strLanguage4;
        strLanguage5 = Lab3D.languagesDic["点击隐藏屏幕"];
        strLanguage6 = Lab3D.languagesDic["点击显示屏幕"];
        txt.text = strLanguage5;
        strLanguage7 = Lab3D.languagesDic["点击显示理论"];
        strLanguage8 = Lab3D.languagesDic["点击隐藏理论"];
        textTheory.text = strLanguage7;
        strLanguage9 = Lab3D.languagesDic["将凸透镜往左移动"];
        strLanguage10 = Lab3D.languagesDic["将凸透镜往右移动"];
        strLanguage11 = Lab3D.languagesDic["关闭灯光"];
        strLanguage12 = Lab3D.languagesDic["将凸透镜往右移动一丢丢"];
        strLanguage13 = Lab3D.languagesDic["放大率估值："];
        strLanguage14 = Lab3D.languagesDic["点击关闭灯光"];
        textExamData.text = Lab3D.languagesDic["阅卷版：凸透镜成像"];
        textBtnReset.text = Lab3D.languagesDic["重置"];
        Character.text = Lab3D.languagesDic["阅卷版：凸透镜成像"];
        textZhuangTai.text = Lab3D.languagesDic["状态 ："];
        textChengXiangTeDian.text = Lab3D.languagesDic["成像特点："];
        textJiaoJu.text = Lab3D.languagesDic["焦距 ："];
        textWuJu.text = Lab3D.languagesDic["物距："];
        textXiangJu.text = Lab3D.languagesDic["像距 ："];
        textBeiLv.text = Lab3D.languagesDic["像的倍率 ："];
    }
}
