/*
 * Runs a bottle experiment scene in which the upper half of a bottle is dragged until it snaps
 * onto the lower bottle, after which moving the separator far enough sideways starts the reaction.
 * Start sets render order and the scene camera through Lab3D. Update gates everything on IsBegin,
 * then locks the top half in place, fades the inner material while b is set, and fires the
 * one-time reaction (guarded by IsK) that tints the bottle and moves bl away. Past that gate it
 * also shows the WeiGuan button and starts the coroutine that reveals the WeiGuan content and
 * enables WeiGuanDotMove. The button handlers start the motion along a path, reload the scene, or
 * toggle between the bottle and the WeiGuan content.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Valve.VR;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class qitikuosandeshiyan : MonoBehaviour {
    /// <summary>
    /// 确定渲染顺序
    /// </summary>
    public int ss;
    public GameObject PZShang;//瓶子上半部分
    public GameObject btn1;
    public GameObject bl;
    Vector3 initDot;
    public float speed;
    public Transform jiqiping;
    public GameObject pingZi;
    public GameObject pingZiDi;
    public GameObject PingZiNeiDan;
    public GameObject GeBan;
    bool IsK = false;
    bool b = false;
    iTweenPath path;
    bool isStarted = false;
    bool isFirstUpdate = false;
    public bool IsBegin;
    public float JIaodux;
    float YY;
    public bool IsButtonUp;
    /// <summary>
    /// 开启围观模式
    /// </summary>
    public bool isWeiGuan = false;

    /// <summary>
    /// 待显示或隐藏的围观示意内容
    /// </summary>
    public Transform weiGuanShiYiTuTra;

    /// <summary>
    /// 控制围观时瓶子里小球的移动逻辑
    /// </summary>
    public WeiGuanDotMove weiGuanDotMoveScript;

    public Text weiGuanButtonText;

    public Transform downPing;

    // Use this for initialization
    void Start()
    {
        // The inner part is fixed at queue 2900, so with ss set to, say, 3000 it is drawn before
        // the bottle body.
        pingZi.GetComponent<Renderer>().material.renderQueue = ss;
        PingZiNeiDan.GetComponent<Renderer>().material.renderQueue = 2900;
        initDot = bl.transform.position;
        path = bl.GetComponent<iTweenPath>();
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.1f, 0.28f, -0.5f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.1f, 0.26f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f);
        Lab3D.currentSceneName = "313学习了解其他牙钻NEW";
        Lab3D.currentSceneTitleName = "313";
        Lab3D.currentSceneNotesName = Lab3D.currentSceneName;
        Lab3D.titleNamePY = "固化硬化";
        // GameObject.Find needs an active object named exactly like the scene name set above, and
        // it must carry a Camera.
        Lab3D.labScene.iniTCamrea(GameObject.Find(Lab3D.currentSceneNotesName).GetComponent<Camera>(), 1);
    }

    // Update is called once per frame
    void Update()
    {
        float c;

        if (Lab3D.mouseState == 1)
        {
            IsButtonUp = false;
        }
        if (Lab3D.mouseState == 0)
        {
            IsButtonUp = true;
        }

        if (!IsBegin)
        {
            // Tilt follows x while dragging: at x = 0.005 the angle is 180, at x = -0.056 it is
            // 180 - 180 * 0.061 / 0.061 = 0, and anything outside is clamped to 0..180.
            JIaodux = Mathf.Clamp(180 - 180 * (0.005f - PZShang.transform.position.x) / 0.061f, 0, 180);
            PZShang.transform.rotation = Quaternion.Euler(new Vector3(JIaodux, 90, 0));

            // Snap only when within 0.05 of the fixed mount point and while Lab3D.mouseState is 0.
            if (Vector3.Distance(PZShang.transform.position, new Vector3(0.008f, 0.089f, 0.0239f)) < 0.05f && Lab3D.mouseState == 0)
            {
                YY = 0.0989f;
                IsBegin = true;
            }
        }

        // Second snap path: this one also reparents the top half under downPing, so the
        // localPosition set below is relative to it, and it keeps running until isStarted is set.
        if (IsButtonUp && Vector3.Distance(PZShang.transform.position, new Vector3(0.008f, 0.089f, 0.0239f)) < 0.05f && !isStarted)
        {
            YY = 0.0989f;
            IsBegin = true;
            PZShang.transform.parent = downPing;
        }

        if (!IsBegin)
        {
            return;
        }

        PZShang.GetComponent<BoxCollider>().enabled = false;
        GeBan.GetComponent<BoxCollider>().enabled = true;
        // YY is 0.0989 before the reaction and 0.0974 after it, which lowers the top half by
        // 0.0015.
        PZShang.transform.localPosition = new Vector3(0.005f, YY, 0.0165f);
        PZShang.transform.localEulerAngles = new Vector3(180, 90, 0);

        if (b)
        {
            // _ALBehind drops by speed per second; from 1 with speed 0.5 it reaches 0 in 2
            // seconds, then it is clamped and b stops the fade.
            c = PingZiNeiDan.GetComponent<Renderer>().material.GetFloat("_ALBehind") -
                Time.deltaTime * speed;
            if (c < 0)
            {
                c = 0;
                b = false;
            }
            PingZiNeiDan.GetComponent<Renderer>().material.SetFloat("_ALBehind", c);
        }

        if (IsK == false)
        {
            // Fires when the separator leaves the x range -0.06 to 0.072; IsK makes this block run
            // only once.
            if (GeBan.transform.position.x < -0.06f || GeBan.transform.position.x > 0.072f)
            {
                b = true;
                isStarted = true;
                iTween.ColorTo(pingZi, new Color(118 / 255f, 91 / 255f, 60 / 255f, 96 / 255f), 21);
                iTween.ColorTo(pingZiDi, new Color(118 / 255f, 91 / 255f, 60 / 255f, 96 / 255f), 21);
                iTween.MoveTo(bl, new Vector3(0.124f, 0.00026f, 0.0006f), 1f);
                // Detaching bl lets it keep its world position instead of following its old
                // parent.
                bl.transform.parent = null;
                IsK = true;
                YY = 0.0974f;
                // The downPing collider is enlarged to cover the whole assembled bottle.
                downPing.GetComponent<BoxCollider>().center = new Vector3(0.005f, 0.125f, 0f);
                downPing.GetComponent<BoxCollider>().size = new Vector3(0.07f, 0.25f, 0.1f);
            }
        }

        // Same point bl is sent to above; once the separator is within 0.01 of it, its collider is
        // turned off.
        if (Vector3.Distance(new Vector3(0.124f, 0.00026f, 0.0006f), GeBan.transform.position) < 0.01f)
        {
            GeBan.GetComponent<BoxCollider>().enabled = false;
        }

        weiGuanButtonText.transform.parent.gameObject.SetActive(true);
        base.StartCoroutine(WeiGuanShiTuSetTrue());
    }

    /// <summary>
    /// 延时显示围观示意内容并开启小球移动
    /// </summary>
    /// <returns></returns>
    IEnumerator WeiGuanShiTuSetTrue()
    {
        // The content is shown and WeiGuanDotMove is enabled 0.02 seconds later.
        yield return new WaitForSeconds(0.02f);

        weiGuanShiYiTuTra.gameObject.SetActive(true);

        weiGuanDotMoveScript.enabled = true;
    }

    public void buttonclick()
    {
        b = true;
        isStarted = true;
        iTween.MoveTo(bl, iTween.Hash("str26890", iTweenPath.GetPath("str26890"), "str26740", 1f));
        // Lowers jiqiping to y = -0.0075 over 0.75 seconds, keeping its x and z.
        iTween.MoveTo(jiqiping.gameObject, new Vector3(jiqiping.position.x, -0.0075f, jiqiping.position.z), 0.75f);
        btn1.SetActive(false);
    }

    public void buttonclick2()
    {
        // All running tweens are stopped before the active scene is reloaded by name, which resets
        // every field of this scene.
        iTween.Stop();
        Scene v = SceneManager.GetActiveScene();
        SceneManager.LoadScene(v.name);
    }
    /// <summary>
    /// 开关围观模式，控制瓶子与示意内容的显示
    /// </summary>
    public void OnClickWeiGuanButton()
    {
        // Only grandchildren of weiGuanShiYiTuTra are switched below; the child objects themselves
        // keep their own renderer state.
        isWeiGuan = !isWeiGuan;

        if (isWeiGuan)
        {
            weiGuanButtonText.text = "开启围观";
            pingZi.GetComponent<MeshRenderer>().enabled = false;
            pingZiDi.GetComponent<MeshRenderer>().enabled = false;
            PingZiNeiDan.GetComponent<MeshRenderer>().enabled = false;

            for (int iChild = 0; iChild < weiGuanShiYiTuTra.childCount; iChild++)
            {
                for (int iGrandChild = 0; iGrandChild < weiGuanShiYiTuTra.GetChild(iChild).childCount; iGrandChild++)
                {
                    weiGuanShiYiTuTra.GetChild(iChild).GetChild(iGrandChild).GetComponent<MeshRenderer>().enabled = true;
                }
            }
        }
        else
        {
            // Turning the mode off restores the three bottle renderers and hides the same
            // grandchildren again.
            weiGuanButtonText.text = "关闭围观";
            pingZi.GetComponent<MeshRenderer>().enabled = true;
            pingZiDi.GetComponent<MeshRenderer>().enabled = true;
            PingZiNeiDan.GetComponent<MeshRenderer>().enabled = true;

            for (int iChild = 0; iChild < weiGuanShiYiTuTra.childCount; iChild++)
            {
                for (int iGrandChild = 0; iGrandChild < weiGuanShiYiTuTra.GetChild(iChild).childCount; iGrandChild++)
                {
                    weiGuanShiYiTuTra.GetChild(iChild).GetChild(iGrandChild).GetComponent<MeshRenderer>().enabled = false;
                }
            }
        }
    }
}
