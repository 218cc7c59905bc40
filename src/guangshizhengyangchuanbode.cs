/*
 * Runs a centrifuge-tube lab scene. Update polls positions each frame: once CanMoveDiGuan is
 * dragged near its target it is snapped in place and buttonclick1 starts a sequence that raises
 * the shui and guang alphas, drives the ShuiMian distortion, and then tweens CanMoveDiGuan through
 * two waypoints, stepped by the state field. ison, set by buttonclick3 from scrbar, controls the
 * laser line and the Point markers. ShuiJian runs on a repeating timer to jitter texture offsets.
 * ChangeLanguage fills the strings that LightCtrl shows, so Start calls it first.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class guangshizhengyangchuanbode : MonoBehaviour
{
    /// <summary>
    /// Captured once in Start so that every buttonclick1 restarts dot's tween from the same start
    /// point to the same end point.
    /// </summary>
    Vector3 pos, pos1;
    public GameObject DiGuanXu;
    public GameObject ShuiMian;//水面
    public GameObject QieMian;//切面
    private Vector2 offset_col;
    private Vector2 offset_Nor;
    /// <summary>
    /// Kept between 1 and 20. It rises 4 per second while isgoing and falls 2 per second otherwise;
    /// for example, from 1 it reaches 9 after 2 seconds of isgoing.
    /// </summary>
    private float Distor;//扭曲

    public GameObject CanMoveDiGuan;
    public GameObject JiaoTou;
    public Transform shui;
    public Transform dot;
    public Transform dot1;
    public Transform dot2;
    public Transform dot3;
    public Transform niunai;
    public Transform guang;
    public Transform guang2;
    public Transform anniu;
    public ParticleSystem donghua;
    public GameObject line;
    public GameObject jiGuangBiXin;
    public Scrollbar scrbar;
    public Transform Point1;//标识1
    public Transform Point2;//标识2
    public Transform Point3;//标识3
    public Transform Point4;//标识4
    public Transform Point5;//3D笔
    private bool ison;
    private bool isok;
    bool isgoing;
    bool candi;
    /// <summary>
    /// Steps 0 to 1 to 2 in Update's sequence and only returns to 0 when buttonclick2 reloads the
    /// scene.
    /// </summary>
    int state;
    /// <summary>
    /// Defaults to false, so mouseState 1 cannot toggle scrbar until mouseState has been 0 for at
    /// least one frame.
    /// </summary>
    bool isFirstChange;
    bool isCloseLight;//是否关闭光源

    [Header("光源")]
    public GameObject gmeLight1;//方形灯(Light1)
    public GameObject gmeLight2;//圆形灯(Light)
    public Text textLight;//打开/关闭光源文字
    public MeshRenderer matLightLine;//光源可控线
    public GameObject gmeLightForGuang;//白光

    [Header("底部按钮的文字")]
    public Text textBtnOpenOff;//激光笔打开/关闭 的文字
    public Text textBtnReset;//恢复/归位

    string strLanguage1;
    string strLanguage2;

    void Start()
    {
        // Queue 2000 draws guang with opaque geometry, ahead of matLightLine at 2900.
        guang.GetComponent<Renderer>().material.renderQueue = 2000;//透明介质置后，如果该物体初始就不透明，则置前
        Point1.gameObject.SetActive(false);
        Point2.gameObject.SetActive(false);
        Point3.gameObject.SetActive(false);
        Point4.gameObject.SetActive(false);

        pos = new Vector3(dot.position.x, dot.position.y, dot.position.z);
        // The 0.01 lift makes dot finish slightly above dot1.
        pos1 = new Vector3(dot1.position.x, dot1.position.y + 0.01f, dot1.position.z);

        ison = false;
        isok = false;
        isgoing = false;

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.3f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.labScene.backGroundColor1 = new Color32(50,50,50,255);

        Lab3D.currentSceneName = "广实-离心管points多语言";
        Lab3D.currentSceneTitleName = "实验二";
        Lab3D.currentSceneNotesName = "离心管物理分离shiyan2";
        Lab3D.titleNamePY = "renmingyiyuan";

        // After 0.5 s, ShuiJian runs every 0.08 s, about 12.5 times per second.
        InvokeRepeating("ShuiJian", 0.5f, 0.08f);
        matLightLine.material.renderQueue = 2900;//光源可控线，与水面颜色相似，稍提前显示

        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        // Run here so that strLanguage1 and strLanguage2 are set before LightCtrl can use them.
        ChangeLanguage();
    }
    void Update()
    {
        // Snap test. After the snap, z becomes 0.0, which puts the object 0.061 from this point
        // (more than 0.03), so the block does not repeat on later frames.
        if (Vector3.Distance(CanMoveDiGuan.transform.position, new Vector3(-0.163f, 0.3f, 0.061f)) < 0.03f)
        {
            Lab3D.mouseState = 0;
            CanMoveDiGuan.GetComponent<TCControler>().enabled = false;
            ShowLine.UseObj = null;
            CanMoveDiGuan.transform.tag = "btn";
            Lab3D.UpdatePlayerAndPlayerControl();
            CanMoveDiGuan.transform.position = new Vector3(-0.163f, 0.3f, 0.0f);
            CanMoveDiGuan.GetComponent<BoxCollider>().enabled = false;
            JiaoTou.GetComponent<BoxCollider>().enabled = true;
            candi = true;
            DiGuanXu.SetActive(false);
            // Starts the sequence that Update then advances while isgoing is true.
            buttonclick1();
        }

        Vector3 posDiGuan = CanMoveDiGuan.transform.position;
        // Above 0.27 the object is turned upright; at or below 0.27 it is tilted and QieMian is
        // shown.
        if (posDiGuan.y > 0.27f)
        {
            iTween.RotateTo(CanMoveDiGuan, new Vector3(0, 0, 0), 0.2f);
            QieMian.SetActive(false);
        }
        else
        {
            iTween.RotateTo(CanMoveDiGuan, new Vector3(0, 0, 329.6386f), 0.2f);
            QieMian.SetActive(true);
            if (isok)
            {
                QieMian.transform.localPosition = new Vector3(0.0007f, 0.3574f, 0);
            }
        }

        // Clicking the niunai collider flips scrbar between 0 and 1, with 0.5 as the threshold.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out RaycastHit hitInfo))
            {
                if (hitInfo.collider.name == "niunai")
                {
                    if (scrbar.value < 0.5f)
                    {
                        scrbar.value = 1;
                    }
                    else
                    {
                        scrbar.value = 0;
                    }
                }
            }
        }
        // Does the same toggle, but only once each time mouseState has returned to 0, because
        // isFirstChange guards it.
        if (Lab3D.mouseState == 1)//切面
        {
            if (ShowLine.NormalTr != null)
            {
                if (ShowLine.NormalTr.name == "niunai")
                {
                    if (isFirstChange)
                    {
                        isFirstChange = false;
                        if (scrbar.value < 0.5f)
                        {
                            scrbar.value = 1;
                        }
                        else
                        {
                            scrbar.value = 0;
                        }
                    }
                }
            }
        }
        if (Lab3D.mouseState == 0)
        {
            isFirstChange = true;
        }

        // Color is a struct, so col is a copy. Its alpha is zeroed every frame, and guang stays
        // transparent unless a later branch raises it.
        Color col = guang.GetComponent<Renderer>().material.color;
        col.a = 0;
        Color colShui = shui.GetComponent<Renderer>().material.color;

        // dot2 and dot3 track this object's height.
        dot2.position = new Vector3(dot2.position.x, transform.position.y, dot2.position.z);
        dot3.position = new Vector3(dot3.position.x, transform.position.y, dot3.position.z);

        if (ison)
        {
            Point4.gameObject.SetActive(true);
            Point4.position = new Vector3(-3.2715f, gameObject.transform.position.y, 0);
            line.GetComponent<Renderer>().enabled = true;
            jiGuangBiXin.GetComponent<Renderer>().material.color = new Color(1f, 0f, 0f, 0.5882353f);

            // With ison set: below 0.155 Point1 and Point2 are shown; from 0.155 up to 0.259 they
            // are hidden; from 0.259 up only Point4 is forced on.
            if (gameObject.transform.position.y < 0.259f)
            {
                if (gameObject.transform.position.y < 0.155f)
                {
                    Point1.gameObject.SetActive(true);
                    Point2.gameObject.SetActive(true);
                    Point1.position = new Vector3(0.1361f, gameObject.transform.position.y, 0);
                    Point2.position = new Vector3(-0.4533f, gameObject.transform.position.y, 0);
                }
                else
                {
                    Point1.gameObject.SetActive(false);
                    Point2.gameObject.SetActive(false);
                }
            }
            else
            {
                Point3.gameObject.SetActive(false);
                Point4.gameObject.SetActive(true);
            }
        }
        else
        {
            Point1.gameObject.SetActive(false);
            Point2.gameObject.SetActive(false);
            Point3.gameObject.SetActive(false);
            Point4.gameObject.SetActive(false);
            line.GetComponent<Renderer>().enabled = false;
            jiGuangBiXin.GetComponent<Renderer>().material.color = Color.black;
        }

        // Hides the line whenever y exceeds 0.0975, which overrides the enable above.
        if (gameObject.transform.position.y > 0.0975f)
        {
            line.GetComponent<Renderer>().enabled = false;
        }

        if (isgoing)
        {
            // Alpha grows by 0.15 per second. Starting from 0, it passes 0.3 after 2 s and 0.7
            // after about 4.7 s.
            colShui.a = colShui.a + 0.15f * Time.deltaTime;
            Distor += 4f * Time.deltaTime;
            Distor = Mathf.Clamp(Distor, 1, 20);

            if (colShui.a > 0.3f)
            {
                // Lerp clamps its t of 40 to 1, so this yields 0.7.
                col.a = Mathf.Lerp(0, 0.7f, 40f);
                guang.GetComponent<Renderer>().material.color = col;
            }
            if (colShui.a > 0.7f)
            {
                // In state 0 the move to the upper waypoint is issued and state becomes 1 in the
                // same frame. State 1 waits until the object is within 0.01 of that point, then
                // starts the downward move and clears isgoing, which ends this block.
                if (state == 0)
                {
                    iTween.MoveTo(CanMoveDiGuan, new Vector3(0.3051f, 0.3f, 0.06f), 0.5f);
                    state = 1;
                }
                if (state == 1)
                {
                    if (Vector3.Distance(CanMoveDiGuan.transform.position, new Vector3(0.3051f, 0.3f, 0.06f)) < 0.01f)
                    {
                        iTween.MoveTo(CanMoveDiGuan, new Vector3(0.3051f, 0.0926f, 0.06f), 0.5f);
                        state = 2;
                        isgoing = false;
                    }
                }
                // Runs on every frame while alpha is above 0.7. It hides niunai and sets isok.
                niunai.gameObject.SetActive(false);
                isok = true;
            }
        }
        else
        {
            Distor -= 2f * Time.deltaTime;
            Distor = Mathf.Clamp(Distor, 1, 20);
        }

        ShuiMian.GetComponent<Renderer>().material.SetFloat("_Katamari_Radius", Distor);

        // Once isok is set, both alphas stay at 0.7 no matter what the branches above did.
        if (isok)
        {
            col.a = 0.7f;
            guang.GetComponent<Renderer>().material.color = col;
            colShui.a = 0.7f;
        }
        guang.GetComponent<Renderer>().material.color = col;
        shui.GetComponent<Renderer>().material.color = colShui;
    }
    /// <summary>
    /// Picks random vertical offsets between 0.2 and 0.8 for the main texture and for _BumpMap on
    /// ShuiMian.
    /// </summary>
    void ShuiJian()
    {
        offset_col = new Vector2(0, UnityEngine.Random.Range(0.2f, 0.8f));
        offset_Nor = new Vector2(0, UnityEngine.Random.Range(0.2f, 0.8f));
        ShuiMian.GetComponent<Renderer>().material.mainTextureOffset = offset_col;
        ShuiMian.GetComponent<Renderer>().material.SetTextureOffset("_BumpMap", offset_Nor);
    }
    /// <summary>
    /// Resets the sequence flags and shows niunai. It moves dot back to pos and tweens it to pos1
    /// over 4 s, and it sends a value falling from 5 to 0 over 3 s to a method named updateAngle on
    /// this object.
    /// </summary>
    public void buttonclick1()
    {
        isgoing = true;
        isok = false;
        niunai.gameObject.SetActive(true);

        dot.position = pos;
        iTween.MoveTo(dot.gameObject, pos1, 4f);

        Hashtable args = iTween.Hash("from", 5, "to", 0f, "time", 3f, "onupdate", "updateAngle");
        iTween.ValueTo(gameObject, args);
    }
    /// <summary>
    /// Sets the same end state that Update reaches once alpha passes 0.7.
    /// </summary>
    void oncomplete()//分离完成
    {
        niunai.gameObject.SetActive(false);
        isgoing = false;
        isok = true;
    }

    /// <summary>
    /// Stops all tweens and clears labObjs, then reloads the active scene, which recreates this
    /// component with default field values.
    /// </summary>
    public void buttonclick2()
    {
        iTween.Stop();

        Lab3D.labObjs.Clear();
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }

    void changeMotionBlur(float newValue)
    {
        donghua.emissionRate = newValue;
    }
    /// <summary>
    /// A scrbar value of 0.5 or more turns the pen on: red channel 1, ison set, line shown. Below
    /// 0.5 it dims red to 0.5 and turns ison off.
    /// </summary>
    public void buttonclick3()//开光
    {
        Color col = anniu.GetComponent<Renderer>().material.color;
        if (scrbar.value < 0.5f)
        {
            col.r = 0.5f;
            ison = false;
            line.GetComponent<Renderer>().enabled = false;
        }
        else
        {
            col.r = 1;
            ison = true;
            line.GetComponent<Renderer>().enabled = true;
        }
        anniu.GetComponent<Renderer>().material.color = col;
    }

    #region 光源部分
    //打开/关闭光源
    public void LightCtrl()
    {
        // If the second light was not assigned, it is looked up by hierarchy path on first use.
        if (gmeLight2 == null) gmeLight2 = GameObject.Find("SC004- Plugins/Night_AE_1_拷贝_1/light").transform.Find("Point light (1)").gameObject;

        // isCloseLight starts false, so the first call switches the lights off. It hides both
        // lamps, shows gmeLightForGuang, shows strLanguage2, and sets the line's queue to 3100.
        isCloseLight = !isCloseLight;

        gmeLight1.SetActive(!isCloseLight ? true : false);
        if (gmeLight2 != null) gmeLight2.SetActive(!isCloseLight ? true : false);
        gmeLightForGuang.SetActive(!isCloseLight ? false : true);

        textLight.text = !isCloseLight ? strLanguage1 : strLanguage2;

        // 2900 draws the line before the transparent queue at 3000; 3100 draws it after.
        matLightLine.material.renderQueue = !isCloseLight ? 2900 : 3100;
    }
    #endregion
    #region 改变按钮文字//将该方法绑定到：“语言”按钮的OnClick函数
    public void ChangeLanguage()
    {
        // Loads the table for currentSceneName, which Start set earlier, and then reads four keys
        // from it.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        textBtnOpenOff.text = Lab3D.languagesDic["Light_On_Off"];
        textBtnReset.text = Lab3D.languagesDic["Reset"];
        strLanguage1 = Lab3D.languagesDic["Turn_On"];
        strLanguage2 = Lab3D.languagesDic["Turn_Off"];

        // Always resets the label to strLanguage1, whatever the current state of isCloseLight.
        textLight.text = strLanguage1;
    }
    #endregion
}
