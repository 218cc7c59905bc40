/*
 * Drives a bending paddle, built on a MegaBend, that launches the ball Rigidbody along +x. The
 * launch can come from a button, which pulls the paddle back by an amount set by slider1, or from
 * dragging the dir handle. Update runs the shared flags as a small state machine: la means pulling
 * back, tan means the forward swing and recoil, isBack means returning, and isBoDong means the
 * paddle was dragged by hand. Other handlers reset the ball, switch between the box scene and the
 * egg-and-water scene, reload the scene, or restore Time.timeScale.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class xiaoqiudeguanxing : MonoBehaviour
{
    Vector3 gpInitPosition, xqInitPosition;
    public Vector3 dirOffset;
    MegaBend mb;
    public float ag;
    public float y = 0.2f; //最大弯曲度
    public float speed;
    public Rigidbody gp; //小球
    public Transform xq; //箱体
    public GameObject gmeQP; //球拍
    public GameObject gmeXQ; //箱体
    public GameObject gmeDebugText;
    public Slider slider1;
    public Slider timeSlider;
    public bool tan = false; //开始球拍摆动
    public bool la = false;
    public bool isBoDong;
    public Text timeText;
    public Text sceneText;
    public bool isBack;
    public bool isJiDanScene = false;
    public Transform xiaoQiuYiQi1;
    public Transform xiaoQiuYiQi2;
    public Transform jiDan;
    public Transform beiZi;
    public Transform dir;
    public Material waterMater;
    public float height = 0.4f;
    public float targetAngel;

    public float forceScaleZiDong;
    public float forceScaleShouDong;
    public float baseVelocity;

    void Start()
    {
        mb = transform.GetComponent<MegaBend>(); //球拍
        y = 0.2f;
        // MegaBend bends along the Z axis, so mb.angle in degrees is the paddle's swing: negative
        // is pulled left and positive is swung right.
        mb.axis = MegaAxis.Z; //沿z轴
        mb.Offset = new Vector3(0, y, 0); //y是最大弯曲度0.2f
        gpInitPosition = gmeQP.transform.position;
        xqInitPosition = gmeXQ.transform.position; //初始箱体位置

        //实验室透视调节
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.47f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.37f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80.0f / 255, 80.0f / 255, 80.0f / 255, 255.0f / 255);

        Lab3D.currentSceneName = "dddd";
        Lab3D.currentSceneTitleName = "简易模式";
        Lab3D.currentSceneNotesName = "无";
        Lab3D.titleNamePY = "js";
        height = 0.4f;
        // The camera and background values above are stored on Lab3D.labScene first, so iniTCamrea
        // can apply them here.
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
    }

    void Update()
    {
        // Physics steps at 100 Hz, so the fast paddle and ball collide in small steps.
        Time.fixedDeltaTime = 0.01f;
        timeText.text = string.Format("{0}", timeSlider.value);

        if (tan) //开始球拍摆动
        {
            if (isBack)
            {
                // The recoil stops at -10 degrees. Then the flags and the angle are cleared, and
                // the slow motion set at launch is undone later.
                if (mb.angle > -10f)
                {
                    mb.angle -= Time.deltaTime * speed; //向左摆
                }
                else
                {
                    tan = false;
                    isBoDong = false;
                    isBack = false;
                    mb.angle = 0;
                    StartCoroutine(ResetTimeScale());
                }
            }
            else if (mb.angle <= 14f)
            {
                mb.angle += Time.deltaTime * speed; //向右摆
            }
            else
            {
                isBack = true;
                // The ball is launched once, at the frame the paddle passes 14 degrees; isBack is
                // set, so the next frame goes to the recoil branch. It is launched only while the
                // paddle's x is below 0.04.
                if (gmeQP.transform.position.x < 0.04f)
                {
                    Time.timeScale = timeSlider.value;
                    if (isBoDong)
                    {
                        // A hand drag scales speed by the dragged angle, and a button launch
                        // scales it by slider1. For example, base 1, scale 2 and slider 0.5 give 2
                        // along x.
                        gp.velocity = new Vector3(baseVelocity + forceScaleShouDong * targetAngel, 0, 0); //向x轴方向移动
                    }
                    else
                    {
                        gp.velocity = new Vector3(baseVelocity + forceScaleZiDong * slider1.value, 0, 0); //向x轴方向移动
                    }
                }
            }
        }

        if (la)
        {
            gmeDebugText.GetComponent<Text>().text = mb.angle.ToString() + " " + Time.deltaTime.ToString() + " " + Time.realtimeSinceStartup.ToString();
            mb.angle -= Time.deltaTime * 50f; //向左摆
            // The pull ends at -45 - 30 × slider1; a slider of 0.5 gives -60 degrees. Then the
            // forward swing starts.
            if (mb.angle <= -45 - 30 * slider1.value)
            {
                la = false;
                tan = true;
            }
            if (xq.position.y > 0.24f)
            {
                xq.GetComponent<Rigidbody>().useGravity = false;
                xq.GetComponent<Rigidbody>().useGravity = true;
            }
        }

        Vector3 jiDanPosition = jiDan.position;
        // Once the egg drops below 0.15, the water depth rises at 2 per second to a cap of 0.6.
        // Its speed is set to 0.05 upward each frame while it is above 0.05.
        if (jiDanPosition.y < .15f)
        {
            if (height < 0.6f)
            {
                height += (Time.deltaTime * 2);
            }
            else
            {
                height = 0.6f;
            }
            waterMater.SetFloat("_depth", height);
            if (jiDan.position.y > 0.05f)
            {
                ((Rigidbody)jiDan.GetComponent(typeof(Rigidbody))).velocity = new Vector3(0, 0.05f, 0);
            }
        }

        // Releasing the mouse clears the handle's layer, which ends the drag branch below.
        if (Lab3D.mouseState != 1)
        {
            dir.gameObject.layer = 0;
        }

        // Hand dragging is ignored while a button pull or a swing is running.
        if (la || tan)
        {
            return;
        }

        if (dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // The target angle is the angle from straight up to the handle, measured from a point
            // offset slightly from the paddle. The paddle bends left until it reaches that angle.
            targetAngel = Vector3.Angle(Vector3.up, (dir.position) - new Vector3(transform.position.x + .02f, transform.position.y, transform.position.z - .02f));
            if (mb.angle > -targetAngel)
            {
                mb.angle -= Time.deltaTime * 50f; //向左摆
            }
            isBoDong = true;
            return;
        }

        // After release the handle snaps back to the paddle. A drag past -10 degrees launches
        // through the tan path; a smaller drag only wobbles to 5 degrees and settles back at 0.
        dir.position = transform.position + dirOffset;
        if (mb.angle < -10f)
        {
            tan = true;
            isBack = false;
        }
        else if (isBoDong)
        {
            if (isBack)
            {
                if (mb.angle > 0)
                {
                    mb.angle -= Time.deltaTime * speed; //向左摆
                }
                else
                {
                    mb.angle = 0;
                    isBack = false;
                    isBoDong = false;
                }
            }
            else if (mb.angle <= 5)
            {
                mb.angle += Time.deltaTime * speed; //向右摆
            }
            else
            {
                isBack = true;
            }
        }
    }

    IEnumerator ResetTimeScale()
    {
        // WaitForSeconds counts scaled time, so 3 × timeScale gives about 3 real seconds. At
        // timeScale 0.2, it waits 0.6 scaled seconds.
        yield return new WaitForSeconds(3 * Time.timeScale);
        Time.timeScale = 1;
    }

    public void buttonclick()
    {
        // Clearing isBack and isBoDong means a stale drag or recoil state can't take over the new
        // pull.
        la = true;
        isBack = false;
        isBoDong = false;
    }

    public void OnClickResetButton()
    {
        gp.velocity = Vector3.zero;
        // Puts the ball back at its start position, at rest. In the egg scene the cup, egg and
        // water depth are reset too; otherwise the box is.
        gp.transform.position = new Vector3(0.001f, 0.242f, 0.0034f);
        gp.transform.rotation = Quaternion.identity;
        if (isJiDanScene)
        {
            beiZi.position = new Vector3(0, 0.0392f, 0);
            jiDan.position = new Vector3(0, 0.2713f, 0);
            jiDan.GetComponent<Rigidbody>().velocity = Vector3.zero;
            jiDan.localEulerAngles = new Vector3(180f, -90f, 90f);
            height = 0.4f;
            waterMater.SetFloat("_depth", height);
        }
        else
        {
            xq.position = new Vector3(0.002f, 0.27f, 0.0015f);
        }
    }

    public void OnClickSceneButton()
    {
        // Toggles which props are active, then resets positions and the time scale for the scene
        // now shown.
        isJiDanScene = !isJiDanScene;
        if (isJiDanScene)
        {
            sceneText.text = "防空鸡蛋";
            xiaoQiuYiQi1.gameObject.SetActive(false);
            xiaoQiuYiQi2.gameObject.SetActive(false);
            xq.gameObject.SetActive(false);
            jiDan.gameObject.SetActive(true);
            beiZi.gameObject.SetActive(true);
            beiZi.position = new Vector3(0, 0.0392f, 0);
            jiDan.position = new Vector3(0, 0.2713f, 0);
            jiDan.GetComponent<Rigidbody>().velocity = Vector3.zero;
            jiDan.localEulerAngles = new Vector3(180f, -90f, 90f);
            height = 0.4f;
            waterMater.SetFloat("_depth", height);
        }
        else
        {
            sceneText.text = "提升高度";
            jiDan.gameObject.SetActive(false);
            beiZi.gameObject.SetActive(false);
            xiaoQiuYiQi1.gameObject.SetActive(true);
            xiaoQiuYiQi2.gameObject.SetActive(true);
            xq.gameObject.SetActive(true);
            xq.position = new Vector3(0.002f, 0.27f, 0.0015f);
        }
        Time.timeScale = 1;
        gp.velocity = Vector3.zero;
        gp.transform.position = new Vector3(0.001f, 0.242f, 0.0034f);
        gp.transform.rotation = Quaternion.identity;
    }

    public void buttonclick2()
    {
        // Reloading the active scene restores every object; OnDestroy first returns timeScale to
        // 1.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    void OnDestroy()
    {
        // timeScale is global, so it is set back to 1 here so slow motion doesn't carry over.
        Time.timeScale = 1;
    }
}
