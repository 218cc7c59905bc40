/*
 * Runs a gas-tank spark explosion demo, driven by three buttons and a speed slider. buttonclick1
 * moves the lid to an open point. Update then calls fun, which shows the gas effects and lowers
 * the baffle, and fun1, which closes the lid again. buttonclick2 runs only after that sequence,
 * plays the spark and starts coroutines. One of them releases the lid to physics with a velocity
 * derived from the slider. Time.timeScale is shared state: it is held at timeRecord while the fire
 * or bomb is active, and reset to 1 by buttonclick1 and OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class guanchadianhuobaozaxianxiang : MonoBehaviour {
    /// <summary>
    /// gzysd, jjysd and scale are captured in Start; vecTarget is whichever point the lid is
    /// currently lerping toward, either the open point or gzysd.
    /// </summary>
    Vector3 gzysd, jjysd, scale, vecTarget;

    public GameObject diguan;
    //挡板1
    public GameObject jj1;
    //压板2，现在用不到了
    public GameObject jj2;
    //气罐压盖
    public GameObject gaizi;
    //电火花旋钮变大对象
    public GameObject dgjiujing;
    //旋钮的位置，用来 判断变的式子
    public Transform jiujing;
    //盖子的目标位置点
    public Transform dotdh;
    //挡板的目标位置
    public Transform dotbz;
    //液体挡板
    public GameObject yeti;

    //点击爆炸按钮后才出现火星
    private bool b = false;
    //点击关闭电火花才会爆炸
    private bool bb = false;
    //挡板1是否上升结束
    private bool cpMove = false;
    //电火花旋钮变化量
    private float ysh;

    private bool isFirstUpdate = false;

    /*计时器*/
    //计时
    private float t = 0;
    public ParticleSystem GasPS;
    public ParticleSystem firePs; //The first Particle System
    ParticleSystem.MainModule firePsMain;
    public GameObject psFire; //The second Particle System
    public GameObject psBomb; //The second Particle System
    public Slider timeSlider;
    public Text timeText;
    /// <summary>
    /// Set by SliderValueChange as slider value / 10, so a slider value of 5 gives a time scale of
    /// 0.5.
    /// </summary>
    public float timeRecord; //The slider and Text ,is the remark of time
    private bool IsGaiZiAddSpeed = false; //The Value of IsGaiZiAddSpeed

    public float velocity = 3; //The speed of boom
    public float waitForSecond; //The time of waitForSecond

    private bool IsGaiZiMove = false;

    private bool isOpen = false;
    private bool isClose = false;
    public Text textBtnAdd;
    public Text textBtnFire;
    public Text textBtnReset;

    string strLanguage1;

    /// <summary>
    /// Positions and the shader baseline ysh must be captured here, before any button moves the
    /// lid; firePsMain must also be fetched before buttonclick2 writes to it.
    /// </summary>
    void Start () {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f, 1f);
        Lab3D.currentSceneName = "03 气罐电火花爆炸现象";
        Lab3D.currentSceneTitleName = "03 气罐电火花爆炸现象";
        Lab3D.currentSceneNotesName = "03，电火花是引发爆炸的先决条件";
        Lab3D.titleNamePY = "What:压气罐盖就能爆炸吗？";
        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera").GetComponent<Camera>(), 1);

        ChangeLanguage();

        gzysd = gaizi.transform.position;
        jjysd = jj1.transform.position;
        this.scale = dgjiujing.transform.localScale;

        ysh = jiujing.GetComponent<Renderer>().material.GetFloat("_ElectricVar");
        Time.timeScale = 1;
        firePsMain = firePs.main;
    }
    void Update () {
        // Re-applied every frame because buttonclick1 resets timeScale to 1 while effects may
        // still be running.
        if (firePs.isPlaying || psBomb.activeSelf)
        {
            Time.timeScale = timeRecord;
        }
        // While b is set, the shader value grows by 0.1 per second, and the gas is re-activated
        // and Play is called on every frame.
        if (b)
        {
            float electricVar = jiujing.GetComponent<Renderer>().material.GetFloat("_ElectricVar");
            jiujing.GetComponent<Renderer>().material.SetFloat("_ElectricVar", electricVar + Time.deltaTime * 0.1f);
            yeti.SetActive(true);
            GasPS.gameObject.SetActive(true);
            GasPS.Play();
        }
        if (cpMove)
        {
            // The step is a fixed 0.0012 per frame, not scaled by deltaTime; from 0.5517 this
            // takes about 77 frames. The exact equality check works because MoveTowards returns
            // the target itself once within one step.
            jj1.transform.localPosition = Vector3.MoveTowards(jj1.transform.localPosition, new Vector3(jj1.transform.localPosition.x, 0.4593f, jj1.transform.localPosition.z), 0.0012f);
            if (jj1.transform.localPosition.y == 0.4593f)
            {
                cpMove = false;
                fun1();
            }
        }
        if (IsGaiZiAddSpeed)
        {
            // Velocity ramps at 5 per second up to a cap of 3 and overwrites the rigidbody's x/y
            // velocity each frame. For example, with slider 10 it goes from 1.8 to 3 in 0.24 s of
            // scaled time.
            velocity += Time.deltaTime * 5;
            if (velocity >= 3)
            {
                velocity = 3;
                IsGaiZiAddSpeed = false;
            }
            gaizi.GetComponent<Rigidbody>().velocity = new Vector3(velocity, velocity, 0);
        }
        if (IsGaiZiMove)
        {
            // Buttons 1 and 2 stay blocked until the lid falls below world y -0.8.
            if (gaizi.transform.position.y <= -0.8f)
            {
                IsGaiZiMove = false;
            }
        }
        if (isOpen)
        {
            // Closing 7% of the remaining distance each frame gives an ease-out; arrival within
            // 0.002 triggers fun.
            gaizi.transform.position = Vector3.Lerp(gaizi.transform.position, vecTarget, 0.07f);
            if (Vector3.Distance(gaizi.transform.position, vecTarget) <= 0.002)
            {
                isOpen = false;
                fun();
            }
        }
        if (isClose)
        {
            gaizi.transform.position = Vector3.Lerp(gaizi.transform.position, vecTarget, 0.07f);
            if (Vector3.Distance(gaizi.transform.position, vecTarget) <= 0.002)
            {
                isClose = false;
            }
        }
    }
    public void buttonclick1()
    {
        //默认按钮
        Time.timeScale = 1;
        // Ignored during flight, after gas is added, or while gas is flowing, so the sequence
        // cannot restart midway.
        if (IsGaiZiMove)
            return;
        if (bb)
            return;
        if (b)
            return;
        velocity = 1;
        gaizi.transform.localEulerAngles = new Vector3(0, 0, -53.84f);
        // Kinematic so gravity does not fight the scripted lerp.
        gaizi.GetComponent<Rigidbody>().isKinematic = true;
        isOpen = true;
        vecTarget = new Vector3(0.242f, 0.4f, 0f);
    }
    private void fun()
    {
        //按顺序
        diguan.SetActive(true);
        // Snaps the baffle up to 0.5517 so cpMove can slide it down to 0.4593.
        jj1.transform.localPosition = new Vector3(jj1.transform.localPosition.x, 0.5517f, jj1.transform.localPosition.z);
        b = true;
        dgjiujing.SetActive(true);
        dgjiujing.transform.localScale = scale;
        cpMove = true;
    }
    private void fun1()
    {
        //按顺序
        bb = true;
        // Arms firing and stops the shader ramp and gas loop.
        b = false;
        dgjiujing.SetActive(false);
        diguan.SetActive(false);
        isClose = true;
        vecTarget = gzysd;
    }
    public void buttonclick2()
    {
        if (IsGaiZiMove)
            return;
        if (!bb)
            return;
        // Firing waits until the lid has finished closing.
        if (isClose)
            return;
        psFire.SetActive(true);
        Time.timeScale = timeRecord;
        firePs.Play();
        // For example, with timeRecord 0.5 the lifetime becomes 0.14 and the speed 1.0.
        firePsMain.startLifetime = 0.07f / timeRecord;
        firePsMain.startSpeed = 2f * timeRecord;
        // Slider 5 gives a launch speed of 1.9, which Update then ramps up to 3.
        velocity = 2f - timeSlider.value * 0.02f;
        bb = false;
        b = false;
        // Restores the shader value read in Start.
        jiujing.GetComponent<Renderer>().material.SetFloat("_ElectricVar", ysh);
        yeti.SetActive(false);
        // WaitForSeconds uses scaled time, so a lower timeRecord stretches both waits in real
        // time.
        StartCoroutine(later());
        StartCoroutine(later2());
    }
    IEnumerator later()
    {
        // 将电火花表现形式停止
        yield return new WaitForSeconds(1);
        psFire.SetActive(false);
        psBomb.SetActive(false);
    }
    IEnumerator later2()
    {
        //产生速度 加速度变化  到一定速   炸开     
        yield return new WaitForSeconds(waitForSecond);
        psBomb.SetActive(true);
        // Handing the lid to physics lets gravity take over once the speed ramp stops.
        gaizi.GetComponent<Rigidbody>().isKinematic = false;
        IsGaiZiMove = true;
        IsGaiZiAddSpeed = true;
        gaizi.GetComponent<Rigidbody>().velocity = new Vector3(velocity, velocity, 0);
    }
    public void buttonclick3()
    {
        //重来
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void SliderValueChange() //当滑杆值发生变化时调用
    {
        //本来设计用来改变动画播放速度，但是由于播放特效等效果导致这并不能实现效果。更改为通过调整粒子系统播放速度来实现调整爆炸速度
        //挂载在slider中的事件方法，调整了timeSlider参数后播放速度降低
        timeRecord = timeSlider.value / 10f;            //Time.timeScale调整
        // Slider 5 gives timeRecord 0.5 and waitForSecond 0.1; slider 10 gives 1.0 and 0.
        waitForSecond = (10 - timeSlider.value) * 0.02f;//粒子系统waitForSecond参数的值
        timeText.text = strLanguage1 + "：" + (timeSlider.value/10f).ToString("0.0");

    }
    public void pointDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }
    private void OnDestroy()
    {
        Time.timeScale = 1;
    }
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        // Cached so SliderValueChange can rebuild the label without reloading.
        strLanguage1 = Lab3D.languagesDic["speed"];
        timeText.text = strLanguage1 + "：" + (timeSlider.value / 10f).ToString("0.0");

        textBtnAdd.text = Lab3D.languagesDic["Add Gas"];      
        textBtnReset.text = Lab3D.languagesDic["reset"];     
        textBtnFire.text = Lab3D.languagesDic["off the fire"];



    }
}
