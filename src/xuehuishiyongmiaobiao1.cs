/*
 * Runs a stopwatch scene: Start sets the Lab3D scene camera, colours and titles and caches the two
 * buttons' TCControler components. FixedUpdate, pinned to a 0.01 s step, advances the two hands
 * while running and turns two cameras and raw images with them. It also plays two-phase press
 * animations, with finger models, for the start/stop and reset buttons. Clicks are read when
 * Lab3D.mouseState is 1 and a button is on layer 8. ShowView toggles two view objects and their
 * label.
 */
using UnityEngine;
using UnityEngine.UI;

public class xuehuishiyongmiaobiao1 : MonoBehaviour {

    bool isStart = false;
    bool isPause = false;
    public GameObject gmeZhiZhenBig; //指针，大
    public GameObject gmeZhiZhenSmall; //指针，小
    public GameObject gmeOpenOff; //开-关
    public GameObject gmeReset; //重置

    TCControler tcOpenOff; //开-关
    TCControler tcReset; //重置

    bool isMoveOpenOff = false;
    bool isMoveOpenOffMid = false;
    bool isMoveReset = false;
    bool isMoveResetMid = false;
    bool IsFirstFrameDown = false;

    bool IsShowBigView = false; //是否在显示大景
    public Text textBigView; //查看大景文本对象
    public GameObject gmeView1;
    public GameObject gmeView2;
    public GameObject gmeCamera1;
    public GameObject gmeCameraFollow1;
    public GameObject gmeCameraReset1;
    public GameObject gmeCamera2;
    public GameObject gmeCameraFollow2;
    public GameObject gmeCameraReset2;
    public GameObject gmeFinger1;
    public GameObject gmeFinger2;
    public GameObject gmeRawImageMin;
    public GameObject gmeRawImageSec;

    // Start is called before the first frame update
    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.35f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1f);
        Lab3D.currentSceneName = "xsysmb"; //设定场景名称
        Lab3D.currentSceneTitleName = "与标准值相比核素是否具有影响";
        Lab3D.currentSceneNotesName = "note-🧪-☢️-有影响-无影响"; //该场景对应——笔记名称
        Lab3D.titleNamePY = "KangXin-XiaoBiaoTiY-2C94C";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera").GetComponent<Camera>(), 1);

        tcOpenOff = gmeOpenOff.GetComponent<TCControler>();
        tcReset = gmeReset.GetComponent<TCControler>();
    }

    private void FixedUpdate()
    {
        // Hand rates are per step, so the step is pinned: at 0.01 s the big hand turns 0.12° per
        // step, 12°/s, one revolution in 30 s; the small hand turns 0.4°/s, one revolution in 900
        // s.
        if (Time.fixedDeltaTime != 0.01f)
        {
            Time.fixedDeltaTime = 0.01f; //调整更新值
        }

        if (Lab3D.mouseState == 0)
        {
            IsFirstFrameDown = true;
        }

        // Copying the hands' up vectors turns the raw images and cameras with the hands on every
        // step, whether or not the watch is running.
        gmeRawImageMin.transform.up = gmeZhiZhenSmall.transform.up; //矢量旋转
        gmeRawImageSec.transform.up = gmeZhiZhenBig.transform.up; //矢量旋转
        gmeCamera1.transform.up = gmeZhiZhenBig.transform.up; //矢量旋转
        gmeCamera2.transform.up = gmeZhiZhenSmall.transform.up; //矢量旋转

        if (isStart)
        {
            gmeZhiZhenBig.transform.localEulerAngles -= new Vector3(0f, 0f, 0.12f); //自身旋转
            gmeZhiZhenSmall.transform.localEulerAngles -= new Vector3(0f, 0f, 0.004f); //自身旋转
            // Only while running do the cameras also move to their follow anchors.
            gmeCamera1.transform.position = gmeCameraFollow1.transform.position;
            gmeCamera2.transform.position = gmeCameraFollow2.transform.position;
        }

        // Press animation in two phases: the button first moves toward y 0.14 at 0.002 per step,
        // five steps from 0.15, while the finger turns toward 290°, then both return toward 0.15
        // and 320°.
        if (isMoveOpenOff)
        {
            if (isMoveOpenOffMid)
            {
                tcOpenOff.localPosition = Vector3.MoveTowards(gmeOpenOff.transform.localPosition, new Vector3(0f, 0.15f, -0.0026f), 0.002f); //移动到指定的位置
                gmeFinger1.transform.localEulerAngles = Vector3.MoveTowards(gmeFinger1.transform.localEulerAngles, new Vector3(0f, 0f, 320f), 2f); //自身旋转

                // The phase ends when the transform's local position equals the target exactly;
                // MoveTowards yields the exact target once it is within one step.
                if (gmeOpenOff.transform.localPosition == new Vector3(0f, 0.15f, -0.0026f))
                { //若归回
                    isMoveOpenOff = false;
                    isMoveOpenOffMid = false;
                }
            }
            else
            {
                tcOpenOff.localPosition = Vector3.MoveTowards(gmeOpenOff.transform.localPosition, new Vector3(0f, 0.14f, -0.0026f), 0.002f); //移动到指定的位置
                gmeFinger1.transform.localEulerAngles = Vector3.MoveTowards(gmeFinger1.transform.localEulerAngles, new Vector3(0f, 0f, 290f), 2f); //自身旋转

                if (gmeOpenOff.transform.localPosition == new Vector3(0f, 0.14f, -0.0026f))
                {
                    isMoveOpenOffMid = true;
                }
            }
        }

        // Reset press works the same way along z, from 0 to -0.004 and back at 0.001 per step,
        // four steps each way, with the finger turning toward 315° then 325°.
        if (isMoveReset)
        {
            if (isMoveResetMid)
            {
                tcReset.localPosition = Vector3.MoveTowards(gmeReset.transform.localPosition, Vector3.zero, 0.001f); //移动到指定的位置
                gmeFinger2.transform.localEulerAngles = Vector3.MoveTowards(gmeFinger2.transform.localEulerAngles, new Vector3(347f, 11f, 325f), 2f); //自身旋转

                if (gmeReset.transform.localPosition == Vector3.zero)
                { //若归回
                    isMoveReset = false;
                    isMoveResetMid = false;
                }
            }
            else
            {
                tcReset.localPosition = Vector3.MoveTowards(gmeReset.transform.localPosition, new Vector3(0f, 0f, -0.004f), 0.001f); //移动到指定的位置
                gmeFinger2.transform.localEulerAngles = Vector3.MoveTowards(gmeFinger2.transform.localEulerAngles, new Vector3(347f, 11f, 315f), 2f); //自身旋转

                if (gmeReset.transform.localPosition == new Vector3(0f, 0f, -0.004f))
                {
                    isMoveResetMid = true;
                }
            }
        }

        if (Lab3D.mouseState == 1)
        {
            // Layer 8 marks a button as picked; setting it back to 0 keeps the same press from
            // firing again on the next step until the layer is 8 once more.
            if (gmeOpenOff.layer == 8)
            {
                if (IsFirstFrameDown)
                {
                    // Start/stop toggles running; the first press after a reset starts the watch,
                    // because reset leaves isStart false.
                    isStart = !isStart;
                    isMoveOpenOff = true;
                    gmeOpenOff.layer = 0;
                    ShowLine.IsResUse = true;
                    IsFirstFrameDown = true;
                }
            }

            if (gmeReset.layer == 8)
            {
                if (IsFirstFrameDown)
                {
                    // Reset stops the watch, zeroes both hands and moves the cameras to their
                    // reset anchors at once, while the button animation plays over the following
                    // steps.
                    isStart = false;
                    isMoveReset = true;
                    gmeReset.layer = 0;
                    ShowLine.IsResUse = true;
                    IsFirstFrameDown = true;
                    gmeZhiZhenBig.transform.localEulerAngles = Vector3.zero; //自身旋转
                    gmeZhiZhenSmall.transform.localEulerAngles = Vector3.zero; //自身旋转
                    gmeCamera1.transform.position = gmeCameraReset1.transform.position;
                    gmeCamera2.transform.position = gmeCameraReset2.transform.position;
                }
            }
        }
    }

    public void ShowView()
    {
        // The label names the view the next press switches to, so it offers the small view while
        // the big view is shown; both view objects are shown or hidden together.
        IsShowBigView = !IsShowBigView;
        textBigView.text = IsShowBigView ? "查看小景" : "查看大景";
        gmeView1.SetActive(IsShowBigView);
        gmeView2.SetActive(IsShowBigView);
    }
}
