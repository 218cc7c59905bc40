/*
 * Runs a scene in which this object, once launched, spins and rides a spline while a slider-angled
 * pointer pushes forward. The object stops with a sound once it passes a position threshold. Start
 * records the rest positions and sets up the shared Lab3D camera. Update applies the slider angle
 * to the pointer and, when toggled, eases the camera between two views. buttonclick launches only
 * when the pointer is near level and the object is at rest. OnClickResetButton undoes the launch
 * so it can run again, and the speed slider changes the global Time.timeScale, which OnDestroy
 * puts back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public partial class yingbitiaogaobisai : MonoBehaviour
{
    /// <summary>
    /// resetPos and jianTouResetPos are captured in Start and restored on reset; cameraMoveStartPos
    /// and cameraMoveStartLook hold the camera pose at the moment a view switch began.
    /// </summary>
    Vector3 dot, resetPos, jianTouResetPos, cameraMoveStartPos, cameraMoveStartLook;
    public Vector3 cameraPingPos, cameraPingLook;
    //铜纽扣
    public AudioSource dropSound;
    //方向针
    public Transform transJianTou;
    //旋转量
    public Slider sd;
    public Slider playSpeedSlider;
    public Text txt;
    //返回的位置,安放铜纽扣的位置
    public iTweenPath ip;
    //player速度文字显示
    public Text playerSpeedText;
    //视角文字显示
    public Text viewText;
    public bool isShuiPing;
    public bool isCameraMove;
    /// <summary>
    /// Degrees per second about local X in RotationYingBi, so 360 is one turn per second at time
    /// scale 1.
    /// </summary>
    public float rotationSpeed = 360;
    public float time = 0;
    /// <summary>
    /// Set on launch and cleared only by reset; it blocks a second launch and chooses which hint
    /// buttonclick shows.
    /// </summary>
    bool tiao=  false;
    Coroutine rotationRoutine;
    iTweenPath path;
    //箭头1,2
    public Transform jianTouMove1;
    public Transform jianTouMove2;

    public GameObject gmeParent;

    public GameObject gmeYingBi;
    public GameObject gmeMood;
    public GameObject gmeBook;

    SplineWalkerDistance walkerScript;
    public CurvySpline splineRoad;

    public GameObject gmeBtn2;
    public GameObject gmeBtn3;
    public GameObject gmeBtn4;

    // Use this for initialization
    void Start()
    {
        dot = transform.position;
        path = transform.GetComponent<iTweenPath>();
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.28f, -0.82f);   //设置摄像机初始位置         
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.22f, 0.0f);      //设置摄像机初始注视点      
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;           //摄像机视角  
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 1);
        Lab3D.currentSceneName = "三影楼-平版显示错误效果图";
        Lab3D.currentSceneTitleName = "三影楼-平版显示错误效果";
        Lab3D.currentSceneNotesName = "三影楼";
        Lab3D.titleNamePY = "sylpxsclpxxgxg";
        Lab3D.labScene.iniTCamrea(GameObject.Find("CameraAct").GetComponent<Camera>(), 1);   //摄像机初始位置
        playSpeedSlider.onValueChanged.AddListener(PlayerSpeedSliderOnValueChange);
        // buttonclick compares against this exact local position, so a launch is allowed only
        // while the object sits precisely here.
        resetPos = transform.localPosition;
        jianTouResetPos = transJianTou.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // Unity reads localEulerAngles back in 0..360, so a slider value of -3 reads as 357; that
        // is why buttonclick accepts both below 5 and above 355.
        transJianTou.localEulerAngles = new Vector3(sd.value, 0, 0);

        if (isCameraMove)
        {
            // OnClickViewButton has already flipped isShuiPing, so false here means heading back
            // to the initial view.
            if (!isShuiPing)
            {
                // time is zeroed when a switch starts and passed by ref so it carries across
                // frames; the callback clears isCameraMove to end the move.
                JD_Tools.CameraMove(cameraMoveStartPos, Lab3D.labScene.initCameraPosition1, cameraMoveStartLook, Lab3D.labScene.initLookAtPosition1, ref time, 1f * Time.timeScale, () =>
                {
                    isCameraMove = false;
                });
            }
            else
            {
                JD_Tools.CameraMove(cameraMoveStartPos, cameraPingPos, cameraMoveStartLook, cameraPingLook, ref time, 1f * Time.timeScale, () =>
                {
                    isCameraMove = false;
                });
            }
        }
    }



    public void buttonclick()  //按钮调用
    {
        Vector3 a = transJianTou.localEulerAngles;
        // Pointer within 5 degrees of level on either side of zero.
        if (a.x < 5 || transJianTou.localEulerAngles.x > 355)
        {
            if (!tiao && transform.localPosition == resetPos)
            {
                tiao = true;
                rotationRoutine = StartCoroutine(RotationYingBi());
                // Pushes the pointer 0.4 units along its forward axis over 0.4 s; RotationYingBi
                // puts it back when the run ends.
                iTween.MoveTo(transJianTou.gameObject, transJianTou.position + transJianTou.forward * 0.4f, 0.4f);

                // A walker is added on each launch; reset removes it with DestroyImmediate.
                gmeYingBi.AddComponent<SplineWalkerDistance>();
                walkerScript = gmeYingBi.GetComponent<SplineWalkerDistance>();

                walkerScript.Spline = splineRoad;
                walkerScript.Forward = true;
                walkerScript.SetOrientation = false;

                walkerScript.Speed = 0.5f;

                return;
            }
        }

        Vector3 c = transJianTou.localEulerAngles;
        // Reached when the pointer is level but a launch was refused; the hint appears only if
        // already launched.
        if (c.x < 5 || transJianTou.localEulerAngles.x > 355)
        {
            if (tiao)
            {
                TiShiCtrl.instance.TiShiMessageSet("现在请用手托住方向指示针，并让方向指示针向前、后平动一小段距离。", 5 * Time.timeScale);
            }
            return;
        }

        TiShiCtrl.instance.TiShiMessageSet("把\"小\"字样向你身前推，装置快速旋转，当装置转动时将铜纽扣放下", 5 * Time.timeScale); //提示消息
    }

    void fun()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, 0, 0.046f), "time", 0.1f));
    }

    public void buttonclick1()   //按钮调用
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// 箭头移动
    /// </summary>
    /// <returns></returns>
    IEnumerator JianTouMove()
    {
        // WaitForSeconds counts scaled time, so at scale 2 a 0.3 s wait takes 0.15 s real time,
        // keeping the real delay at 0.15 s.
        yield return new WaitForSeconds(0.15f * Time.timeScale);
        jianTouMove1.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.15f * Time.timeScale);
        jianTouMove2.gameObject.SetActive(true);

    }


    /// <summary>
    /// 铜纽扣移动，旋转
    /// </summary>
    /// <returns></returns>
    IEnumerator RotationYingBi()
    {
        while (true)
        {
            // Rotation uses deltaTime, so the spin rate follows the time scale.
            transform.Rotate(Vector3.right, Time.deltaTime * rotationSpeed);
            Vector3 pos = transform.localPosition;
            // Ends only when local z exceeds 0.044 and y is below 0.005, e.g. z 0.045 with y
            // 0.004.
            if (pos.z > 0.044f)
            {
                Vector3 pos2 = transform.localPosition;
                if (pos2.y < 0.005)
                {
                    transform.localEulerAngles = new Vector3(90, 0, 0);
                    dropSound.Play();

                    yield return new WaitForSeconds(0.4f);

                    // tiao stays true here, so another launch needs a reset first.
                    transJianTou.localPosition = jianTouResetPos;
                    yield break;
                }
            }

            yield return new WaitForEndOfFrame();
        }
    }

    public void OnClickResetButton()
    {
        // Stopping the coroutine before moving the object keeps it from spinning on after the
        // reset.
        if (rotationRoutine != null) StopCoroutine(rotationRoutine);
        rotationRoutine = null;
        transform.localPosition = resetPos;

        transJianTou.localPosition = jianTouResetPos;

        jianTouMove1.gameObject.SetActive(false);
        jianTouMove2.gameObject.SetActive(false);
        tiao = false;

        DestroyImmediate(walkerScript);
    }

    /// <summary>
    /// 播放速度滑动条数值改变时调用的方法
    /// </summary>
    /// <param name="f">当前滑动条数值</param>
    public void PlayerSpeedSliderOnValueChange(float f)
    {
        //标记鼠标控制
        if (Lab3D.isMouseCtrlButton == false)
        {
            Lab3D.isMouseCtrlButton = true;
        }



        //设置播放倍数
        Time.timeScale = f;
        // A value of 0.5 shows as "x0.5".
        playerSpeedText.text = string.Format("x{0}", f);
    }
    /// <summary>
    /// 视角文字的显示
    /// </summary>
    public void OnClickViewButton()
    {
        // Ignores clicks mid-move so the start pose and the view flag are not changed during a
        // transition.
        if (isCameraMove) return;
        //移动摄像机的一个标记
        isCameraMove = true;
        //归0
        time = 0;
        //保持动态
        cameraMoveStartPos = Camera.main.transform.position;
        // Starts from wherever the camera is now, so the move eases from the user's current view.
        cameraMoveStartLook = Lab3D.labScene.lookAtPositionNow1;

        if (isShuiPing) viewText.text = "纵视"; else viewText.text = "横视";
        //后置动作
        isShuiPing = !isShuiPing;
    }
    private void OnDestroy()
    {
        // Time.timeScale is global and outlives this scene, including the reload done by
        // buttonclick1.
        Time.timeScale = 1;
    }
}
