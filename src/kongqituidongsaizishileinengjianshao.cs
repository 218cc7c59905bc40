/*
 * Runs an interactive scene in which pingsai is ejected while a cloud of particles speeds up, with
 * an optional micro view. Start sets up the shared Lab3D camera and scene titles. buttonclick
 * starts a ping-pong iTween on this object whose repeated completions call fun; on its tenth call
 * fun moves pingsai away and tweens dot2/dot3, and that tween ends in fun2. FixedUpdate runs only
 * while b is set: it reveals particles one at a time and ramps the WeiGuanDotMove speed scales up
 * while isSpeedUp, then down once WaitSecond sets isSpeedDown. Update drives the six qiu children
 * and, when pingsai is dropped back near corkPosition, resets this state so the run can repeat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class kongqituidongsaizishileinengjianshao : MonoBehaviour
{
    /// <summary>
    /// Start fills these from pingsai and dot1–dot3.
    /// </summary>
    Vector3 pos, pos1, pos2, pos3;
    public Transform pingsai;
    public GameObject suiqi;
    public Transform dot1;
    public Transform dot2;
    public Transform dot3;
    public Transform dot;
    public Transform dot15;
    public Transform dot17;
    public Transform dotA;
    public Transform dotB;
    /// <summary>
    /// Counts fun calls in the current run; fun sets it back to 0 after the tenth.
    /// </summary>
    private int count;
    /// <summary>
    /// True while a run is under way: it gates FixedUpdate, blocks a second buttonclick and lets
    /// OnShowBtnClick touch group 1 particles.
    /// </summary>
    public bool b;
    public bool isShow;//显示背景和分割线
    private GameObject labRoom;
    private GameObject table;
    public Text roomBtnText;
    //木塞子目标位置
    public Transform corkPosition;
    public GameObject shaobei;
    public GameObject weiguan;
    public bool isWG;
    public Text showBtnText;
    public GameObject water;
    public GameObject qiu;
    private bool isSpeedDown;
    /// <summary>
    /// 1 in normal view and 10 in micro view; ramp rates are divided by it and tween times
    /// multiplied by it, so micro view runs about ten times slower.
    /// </summary>
    private int speedTime;
    // Use this for initialization
    void Start()
    {
        suiqi.SetActive(false);
        pos1 = dot1.position;
        pos2 = dot2.position;
        pos3 = dot3.position;
        pos = pingsai.position;
        isShow = true;
        isWG = false;
        speedTime = 1;
        isSpeedUp = false;
        isSpeedDown = false;
        water.SetActive(false);
        qiu.SetActive(false);

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.7f / 2, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f, 1);

        Lab3D.currentSceneName = "UA-3-42";
        Lab3D.currentSceneTitleName = "-1-1-4";
        Lab3D.currentSceneNotesName = "项目-1(实验)[第1部分：力现象]\n>实验单元-1.2（固体摩擦力）";
        Lab3D.titleNamePY = "ka3-1-1-7,8";
        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera1").GetComponent<Camera>(), 1);
    }
    void Update()
    {
        // Keeps dot1, dot15 and dot17 glued to their guides every frame.
        dot1.position = dot.position;
        dot15.position = dotA.position;
        dot17.position = dotB.position;
        // While pingsai is on layer 8 and the mouse state is 1 it is held upright, and it snaps
        // home only once it is within 0.05 units of corkPosition.
        if (pingsai.gameObject.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                pingsai.eulerAngles = new Vector3(-90, 0, 0);
                float a = Vector3.Distance(pingsai.position, corkPosition.position);
                if (a < 0.05f)
                {
                    #region 动画
                    pingsai.position = corkPosition.position;
                    pingsai.GetComponent<Rigidbody>().useGravity = false;
                    // Kinematic and layer 0 keep physics from moving it and stop this branch from
                    // running again until its layer returns to 8.
                    pingsai.GetComponent<Rigidbody>().isKinematic = true;
                    pingsai.gameObject.layer = 0;
                    pingsai.gameObject.tag = ("Untagged");
                    Lab3D.UpdatePlayerAndPlayerControl();
                    num = 0;
                    numAdd = 0;
                    isSpeedUp = false;
                    isSpeedDown = false;
                    water.SetActive(false);
                    // Group 0 particles: the first eight go into a narrow box (x 0.18–0.19, y
                    // 0.1–0.14) and the rest into a wider, lower box; they are visible only in
                    // micro view.
                    for (int i = 0; i < weiguan.transform.GetChild(0).childCount; i++)
                    {
                        weiguan.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                        if (i < 8)
                        {
                            weiguan.transform.GetChild(0).GetChild(i).position = new Vector3(Random.Range(0.18f, 0.19f), Random.Range(0.1f, 0.14f), Random.Range(-0.008f, 0.008f));
                        }
                        else
                        {
                            weiguan.transform.GetChild(0).GetChild(i).position = new Vector3(Random.Range(0.16f, 0.2f), Random.Range(0.007f, 0.07f), Random.Range(-0.03f, 0.03f));
                        }
                        weiguan.transform.GetChild(0).GetChild(i).GetComponent<MeshRenderer>().enabled = isWG;
                    }
                    // Group 1 particles at indices 0–7 and 71–111 go into the narrow box and all
                    // start hidden; FixedUpdate reveals them again once a run starts.
                    for (int j = 0; j < weiguan.transform.GetChild(1).childCount; j++)
                    {
                        weiguan.transform.GetChild(1).GetChild(j).gameObject.SetActive(true);
                        if (j < 8 || (j > 70 && j < 112))
                        {
                            weiguan.transform.GetChild(1).GetChild(j).position = new Vector3(Random.Range(0.18f, 0.19f), Random.Range(0.1f, 0.14f), Random.Range(-0.008f, 0.008f));
                        }
                        else
                        {
                            weiguan.transform.GetChild(1).GetChild(j).position = new Vector3(Random.Range(0.16f, 0.2f), Random.Range(0.007f, 0.07f), Random.Range(-0.03f, 0.03f));
                        }
                        weiguan.transform.GetChild(1).GetChild(j).GetComponent<MeshRenderer>().enabled = false;
                    }
                    b = false;
                    // 0.1 is below each of the 0.12, 0.16 and 0.2 thresholds in MoveGmeD/E/F, so
                    // those three balls stay hidden until the ramp raises moveSpeed.
                    moveSpeed = 0.1f;
                    qiu.SetActive(isWG);
                    weiguan.transform.GetComponent<WeiGuanDotMove>().xSpeedScale = 1;
                    weiguan.transform.GetComponent<WeiGuanDotMove>().ySpeedScale = 4;
                    weiguan.transform.GetComponent<WeiGuanDotMove>().zSpeedScale = 1;
                    shaobei.transform.GetComponent<MeshRenderer>().material.color = new Color(1, 0, 0, 0);
                    shaobei.transform.GetComponent<MeshRenderer>().enabled = isWG;
                    // Stops every iTween in the scene, including the pingPong loop and any fades.
                    iTween.Stop();
                    suiqi.SetActive(false);
                    #endregion
                }
            }
        }
        // Runs every frame whether or not a run is active; each ball keeps its own speed field.
        MoveGmeA(qiu.transform.GetChild(0).gameObject);
        MoveGmeB(qiu.transform.GetChild(1).gameObject);
        MoveGmeC(qiu.transform.GetChild(2).gameObject);
        MoveGmeD(qiu.transform.GetChild(3).gameObject);
        MoveGmeE(qiu.transform.GetChild(4).gameObject);
        MoveGmeF(qiu.transform.GetChild(5).gameObject);
    }
    int num;
    float numAdd;
    public void FixedUpdate()
    {
        if (!b)
        {
            return;
        }
        // num counts revealed group 1 particles. With speedTime 1 it rises each fixed step; with
        // speedTime 10 numAdd gains 0.1 per step, so num rises about once every tenth step.
        if (num < weiguan.transform.GetChild(1).childCount)
        {
            if (speedTime == 1)
            {
                num++;
            }
            else
            {
                numAdd += 0.1f;
                if (numAdd >= 1)
                {
                    num++;
                    numAdd = 0;
                }
            }
            // With a 0.02 s fixed step and speedTime 1, xSpeedScale gains 0.03 and moveSpeed 0.002
            // per step, so xSpeedScale goes from 1 to 5 in about 134 steps, during which moveSpeed
            // passes 0.12, 0.16 and 0.2 and the hidden balls appear.
            if (isSpeedUp)
            {
                if (weiguan.transform.GetComponent<WeiGuanDotMove>().xSpeedScale < 5)
                {
                    weiguan.transform.GetComponent<WeiGuanDotMove>().xSpeedScale += Time.fixedDeltaTime * 1.5f / speedTime;
                    weiguan.transform.GetComponent<WeiGuanDotMove>().ySpeedScale += Time.fixedDeltaTime * 8f / speedTime;
                    weiguan.transform.GetComponent<WeiGuanDotMove>().zSpeedScale += Time.fixedDeltaTime * 1.5f / speedTime;
                    moveSpeed += Time.fixedDeltaTime / (10 * speedTime);
                }
            }
        }
        // Enables the first num renderers of group 1, so particles appear one per increment of
        // num.
        if (num < weiguan.transform.GetChild(1).childCount)
        {
            for (int i = 0; i < num; i++)
            {
                weiguan.transform.GetChild(1).GetChild(i).GetComponent<MeshRenderer>().enabled = isWG;
            }
        }
        else if (num > weiguan.transform.GetChild(1).childCount)
        {
            for (int i = 0; i < weiguan.transform.GetChild(1).childCount; i++)
            {
                weiguan.transform.GetChild(1).GetChild(i).GetComponent<MeshRenderer>().enabled = isWG;
            }
            num = weiguan.transform.GetChild(1).childCount;
        }
        //动
        if (isSpeedDown)
        {
            if (weiguan.transform.GetComponent<WeiGuanDotMove>().xSpeedScale > 1)
            {
                weiguan.transform.GetComponent<WeiGuanDotMove>().xSpeedScale -= Time.fixedDeltaTime * 2;
                weiguan.transform.GetComponent<WeiGuanDotMove>().ySpeedScale -= Time.fixedDeltaTime * 10.5f;
                weiguan.transform.GetComponent<WeiGuanDotMove>().zSpeedScale -= Time.fixedDeltaTime * 2;
            }
        }
    }
    /// <summary>
    /// Delays the slow-down by 3.5 s after fun2.
    /// </summary>
    IEnumerator WaitSecond()
    {
        yield return new WaitForSeconds(3.5f);
        isSpeedDown = true;
    }

    /// <summary>
    /// 点击关闭/打开背景
    /// </summary>
    public void OnBackgroundShowClick()
    {
        // Looked up once by name on first click and cached.
        if (labRoom == null)
        {
            labRoom = GameObject.Find("room001_rote");
            table = GameObject.Find("table02");
        }
        if (isShow)
        {
            isShow = false;
            roomBtnText.text = "打开背景";
        }
        else
        {
            isShow = true;
            roomBtnText.text = "关闭背景";
        }
        // Room children follow isShow, except those named with "group", which are always hidden.
        for (int i = 0; i < labRoom.transform.childCount; i++)
        {
            labRoom.transform.GetChild(i).gameObject.SetActive(isShow);
            if (labRoom.transform.GetChild(i).gameObject.name.StartsWith("group"))
            {
                labRoom.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        // The table stays visible in both states.
        table.SetActive(true);
    }
    /// <summary>
    /// 点击微观图像
    /// </summary>
    public void OnShowBtnClick()
    {
        // Turning micro view on sets speedTime to 10, which affects only ramps, counters and
        // tweens started after this point.
        if (isWG)
        {
            isWG = false;
            showBtnText.text = "显示微观";
            speedTime = 1;
        }
        else
        {
            isWG = true;
            showBtnText.text = "关闭微观";
            speedTime = 10;
        }
        shaobei.transform.GetComponent<MeshRenderer>().enabled = isWG;
        qiu.SetActive(isWG);
        for (int i = 0; i < weiguan.transform.GetChild(0).childCount; i++)
        {
            weiguan.transform.GetChild(0).GetChild(i).GetComponent<MeshRenderer>().enabled = isWG;
        }
        // Group 1 renderers change only during a run; otherwise they stay hidden until FixedUpdate
        // reveals them.
        if (b)
        {
            for (int i = 0; i < weiguan.transform.GetChild(1).childCount; i++)
            {
                weiguan.transform.GetChild(1).GetChild(i).GetComponent<MeshRenderer>().enabled = isWG;
            }
        }
    }
    #region x
    /// <summary>
    /// Bounces a ball along local y between −8 and 8: past a bound its speed takes the current
    /// moveSpeed with the sign pointing back; between bounds it keeps its last speed, which starts
    /// at 0.
    /// </summary>
    public void MoveGmeA(GameObject gme)
    {
        if (gme.transform.localPosition.y > 8)
        {
            moveSpeedA = -moveSpeed;
        }
        else if (gme.transform.localPosition.y < -8)
        {
            moveSpeedA = moveSpeed;
        }
        gme.transform.Translate(new Vector3(0, moveSpeedA * Time.deltaTime, 0));
    }
    #endregion

    #region x
    public void MoveGmeB(GameObject gme)
    {
        if (gme.transform.localPosition.y > 8)
        {
            moveSpeedB = -moveSpeed;
        }
        else if (gme.transform.localPosition.y < -8)
        {
            moveSpeedB = moveSpeed;
        }
        gme.transform.Translate(new Vector3(0, moveSpeedB * Time.deltaTime, 0));
    }
    #endregion

    #region x
    float moveSpeedA, moveSpeedB, moveSpeedC, moveSpeedD, moveSpeedE, moveSpeedF;

    public void MoveGmeC(GameObject gme)
    {
        if (gme.transform.localPosition.y > 8)
        {
            moveSpeedC = -moveSpeed;
        }
        else if (gme.transform.localPosition.y < -8)
        {
            moveSpeedC = moveSpeed;
        }
        gme.transform.Translate(new Vector3(0, moveSpeedC * Time.deltaTime, 0));

    }

    #endregion

    #region x
    public void MoveGmeD(GameObject gme)
    {
        if (gme.transform.localPosition.y < -8)
        {
            moveSpeedD = moveSpeed;
        }
        else if (gme.transform.localPosition.y > 8)
        {
            moveSpeedD = -moveSpeed;
        }
        gme.transform.Translate(new Vector3(0, moveSpeedD * Time.deltaTime, 0));
        // Shown only when moveSpeed is 0.12 or more; E and F use 0.16 and 0.2, so balls appear one
        // by one as the speed ramps.
        if (moveSpeed < 0.12f)
        {
            gme.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            gme.GetComponent<MeshRenderer>().enabled = true;
        }
    }
    #endregion

    #region x
    public void MoveGmeE(GameObject gme)
    {
        if (gme.transform.localPosition.y > 8)
        {
            moveSpeedE = -moveSpeed;
        }
        else if (gme.transform.localPosition.y < -8)
        {
            moveSpeedE = moveSpeed;
        }
        gme.transform.Translate(new Vector3(0, moveSpeedE * Time.deltaTime, 0));
        if (moveSpeed < 0.16f)
        {
            gme.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            gme.GetComponent<MeshRenderer>().enabled = true;
        }
    }
    #endregion

    #region x
    public void MoveGmeF(GameObject gme)
    {
        if (gme.transform.localPosition.y > 8)
        {
            moveSpeedF = -moveSpeed;
        }
        else if (gme.transform.localPosition.y < -8)
        {
            moveSpeedF = moveSpeed;
        }
        gme.transform.Translate(new Vector3(0, moveSpeedF * Time.deltaTime, 0));
        if (moveSpeed < 0.2f)
        {
            gme.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            gme.GetComponent<MeshRenderer>().enabled = true;
        }
    }
    #endregion
    float moveSpeed;
    private bool isSpeedUp;

    /// <summary>
    /// Starts a run; returns at once while b is set, so repeated clicks do nothing until the reset
    /// in Update clears b.
    /// </summary>
    public void buttonclick()
    {
        if (b)
        {
            return;
        }
        b = true;
        shaobei.transform.GetComponent<MeshRenderer>().enabled = isWG;
        // Half-period of the ping-pong: 0.1 s in micro view, 0.2 s otherwise, times speedTime
        // (micro view gives 0.1 × 10 = 1 s).
        float num;
        if (isWG)
        {
            num = 0.1f;
        }
        else
        {
            num = 0.2f;
        }
        // Loops this object 0.1 units along −x and back; the name "pingPong" lets fun stop this
        // tween alone, and each completion iTween reports calls fun.
        iTween.MoveTo(gameObject, iTween.Hash("name", "pingPong", "x", (gameObject.transform.position.x - 0.1f), "time", num * speedTime, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear, "oncomplete", "fun"));
        // Fades shaobei to half opacity over 2 s, or 20 s in micro view.
        iTween.ColorTo(shaobei, iTween.Hash("a", 0.5f, "time", 2f * speedTime));
        isSpeedUp = true;
    }

    /// <summary>
    /// Each call moves the next batch of ten group 1 particles back into the narrow box, and the
    /// tenth call ends the ping-pong.
    /// </summary>
    private void fun()
    {
        count++;
        // count 1 covers indices 10–19 and count 10 covers 100–109, so group 1 needs at least 110
        // children.
        for (int i = count * 10; i < (count + 1) * 10; i++)
        {
            weiguan.transform.GetChild(1).GetChild(i).position = new Vector3(Random.Range(0.18f, 0.19f), Random.Range(0.1f, 0.14f), Random.Range(-0.008f, 0.008f));
        }
        // On the tenth call the loop stops, count resets for the next run, and pingsai is set at a
        // fixed tilted pose with water and suiqi shown.
        if (count > 9)
        {
            iTween.StopByName("pingPong");
            count = 0;
            // dot2 takes 0.6 s and calls fun2 on this object when done; dot3 reaches the same
            // height in 0.5 s.
            iTween.MoveTo(dot2.gameObject, iTween.Hash("y", 0.265f / 10, "time", 0.6f, "oncomplete", "fun2", "oncompletetarget", this.gameObject));
            iTween.MoveTo(dot3.gameObject, iTween.Hash("y", 0.265f / 10, "time", 0.5f));
            iTween.ColorTo(shaobei, iTween.Hash("a", 0, "time", 5f));
            water.SetActive(true);
            pingsai.eulerAngles = new Vector3(20, 30, 0);
            pingsai.position = new Vector3(0.12f, 0.02f, -0.05f);
            pingsai.gameObject.tag = ("Untagged");
            qiu.SetActive(false);
            Lab3D.UpdatePlayerAndPlayerControl();
            suiqi.SetActive(true);
        }
    }

    /// <summary>
    /// Ends the speed-up and starts the 3.5 s wait before FixedUpdate begins slowing the particles.
    /// </summary>
    private void fun2()
    {
        b = true;
        isSpeedUp = false;
        StartCoroutine(WaitSecond());
    }

    /// <summary>
    /// 重置场景
    /// </summary>
    public void buttonclick2()
    {
        Scene currentScene = SceneManager.GetActiveScene(); //获取现在的场景
        // Stops all tweens before reloading the active scene by name, which rebuilds every object
        // from its saved state.
        iTween.Stop();
        SceneManager.LoadScene(currentScene.name);
    }

}
