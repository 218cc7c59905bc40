using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class tanjiuyingxiangdianliurexiaoyingdeyingsu : MonoBehaviour {
    Vector3 minpos, maxpos, yskedu, yskedu2, _vec3TargetScreenSpace, _vec3MouseScreenSpace, _vec3Offset, _vec3TargetWorldSpace;
    public Slider TimeSpeed;
    public Text ShowTimeSpeed;
    public Button JiaBtn;
    public Button JianBtn;
    private Transform _trans;

    public Transform kedu;
    public Transform kedu2;

    public Transform zxp1;
    public Transform zxp2;
    public DianLiuBiaoZhiZhenCtrl zhen;
    public Transform kaig;

    private float ysx;
    private float I;



    public float speed;
    public float unSpeed;
    public float t;
    public float tmpt;
    public float lt;


    private float currentSpeed1;
    private float currentSpeed2;

    [SerializeField] private float maxscaley;
    public Text txt;
    public Text txtWarning;
    public float framet;
    public _Switch_S tmpSwitch;
    public xueshengdianyuan_kaiguan kaiguan;

    public GameObject gmeCanvas1;
    public GameObject gmeCanvas2;
    public OpenOffCtrl _OpenOffCtrl;

    bool IsPause;
    public Text PauseText;

    public Transform _Message;
    public Text TipMess;
    private void Awake()
    {
        minpos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        // Only x differs between minpos and maxpos, so the clamp in the drag loop fixes y and z at
        // their starting values.
        maxpos = new Vector3(transform.position.x + 0.172f, transform.position.y, transform.position.z);

        zxp1.GetComponent<Renderer>().material.SetFloat("_Alpha", 0.01f);
        zxp2.GetComponent<Renderer>().material.SetFloat("_Alpha", 0.01f);
        _trans = transform;
        yskedu = kedu.localScale;
        yskedu2 = kedu2.localScale;


        // Starting x, used in Update as the zero point of the position term in the current
        // formula.
        ysx = transform.position.x;
    }


    void Start()
    {
        //修改值保证不同实验能设置不同的摄像机值
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.3f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f); ;//背景颜色 赋初值 
        //场景唯一编码  unity 界面设置预制件一致 ，但是也可以unity 界面不设置，只设置代码值
        Lab3D.currentSceneName = "tj_yxrldlxyd";
        //场景名称 赋值代码 赋值unity界面
        Lab3D.currentSceneTitleName = "探究影响电流热效应大速度影响因素";
        //场景note字段赋初值 赋值代码
        Lab3D.currentSceneNotesName = "探究影响电流热效应大小的因素";
        Lab3D.titleNamePY = "SHUJINGELVBANBU";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Canvas1").GetComponent<Camera>(), 1);
    }
    /// <summary>
    /// Unity runs this as a coroutine. The loop repeats once per fixed update for as long as the
    /// left button stays held.
    /// </summary>
    IEnumerator OnMouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
        _vec3TargetScreenSpace = Camera.main.WorldToScreenPoint(_trans.position);

        //得到鼠标的当前屏幕坐标系位置 
        _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);

        // Keeps the grab point's offset from the cursor, so the object does not jump under the
        // cursor when the drag begins.
        _vec3Offset = _trans.position - Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);

        while (Input.GetMouseButton(0))
        {
            _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);//这一句是必须的，保持鼠标移动过程中z轴数值不变，否则物体resultPosition的z值会跟随摄像机的位置变化而变化
            _vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace) + _vec3Offset;

            _vec3TargetWorldSpace = new Vector3(Mathf.Clamp(_vec3TargetWorldSpace.x, minpos.x, maxpos.x),
                                          Mathf.Clamp(_vec3TargetWorldSpace.y, minpos.y, maxpos.y),
                                 Mathf.Clamp(_vec3TargetWorldSpace.z, minpos.z, maxpos.z));

            _trans.localPosition = _vec3TargetWorldSpace;
            yield return new WaitForFixedUpdate();
        }
    }

    void Update()

    {
        txt.text = "电流计示数：" + t.ToString("f1") + "A";
        ShowTimeSpeed.text = "倍速：" + TimeSpeed.value;

        if (Input.GetMouseButton(0))
        {
            txtWarning.text = string.Empty;
        }

        var t1 = kaig.rotation;

        if (t1.eulerAngles.z < 1f && _OpenOffCtrl.IsOpen)
        {
            t += TimeSpeed.value * Time.deltaTime;
            framet += TimeSpeed.value * Time.deltaTime;

            // At the start position I = 16/(30+50) = 0.2, and the needle angle is 22.5 - 112.5·0.2
            // = 0. At the far end I = 16/30 ≈ 0.533, and the angle is about -37.5.
            I = 16f / (30f + 50f * (1f - (transform.position.x - ysx) / 0.172f));
            zhen.anglePH= 22.5f - 112.5f * I;

            // framet holds only this frame's scaled time because it is reset below. With I = 0.2,
            // speed 1 and a 0.02 s frame, the value is 0.04·10·0.02 = 0.008, so the bar grows
            // 0.008/5000 = 1.6e-6.
            currentSpeed1 = I * I * 10 * framet;

            // The limit is checked before growing, so a bar can pass maxscaley by one step and is
            // clamped on the next frame.
            if (kedu.localScale.y >= maxscaley)
            {
                kedu.localScale = new Vector3(kedu.localScale.x, maxscaley, kedu.localScale.z);
                TiShiMess("超过电流计最大值，停止增加");
                tmpSwitch.gameObject.GetComponent<Scrollbar>().value = 0;
                kaiguan.chang();
            }
            else
            {
                kedu.localScale = kedu.localScale + new Vector3(0, currentSpeed1 / 5000, 0);
            }

            // Twice the coefficient used for kedu, so kedu2 rises twice as fast for the same
            // current.
            currentSpeed2 = I * I * 20 * framet;

            if (kedu2.localScale.y >= maxscaley)
            {
                kedu2.localScale = new Vector3(kedu2.localScale.x, maxscaley, kedu2.localScale.z);
                TiShiMess("超过电流计最大值，停止增加");
                tmpSwitch.gameObject.GetComponent<Scrollbar>().value = 0;
                kaiguan.chang();
            }
            else
            {
                kedu2.localScale = kedu2.localScale + new Vector3(0, currentSpeed2 / 5000, 0);
            }
        }
        else
        {
            // With the circuit off, the needle goes back to its resting angle.
            zhen.anglePH = 22.5f;
        }

        // Reset every frame, including while the circuit is off, so time never carries over
        // between frames.
        framet = 0f;

        // A scale of 4.25 puts the label at y = 0.206, and each extra unit of scale raises it by
        // 0.025.
        gmeCanvas1.transform.position = new Vector3(gmeCanvas1.transform.position.x, 0.206f + (kedu.transform.localScale.y - 4.25f) / 40, gmeCanvas1.transform.position.z);
        gmeCanvas2.transform.position = new Vector3(gmeCanvas2.transform.position.x, 0.206f + (kedu2.transform.localScale.y - 4.25f) / 40, gmeCanvas2.transform.position.z);
    }
    public void Jia()
    {
        // Unity's Slider keeps value inside its min and max, so repeated presses stop at the
        // slider's limits.
        TimeSpeed.value += 1;
    }
    public void Jian()
    {
        TimeSpeed.value -= 1;
    }

    public void click()
    {
        // Time scale is restored before reloading, so a paused session does not reload frozen.
        Lab3D.labObjs.Clear();
        Time.timeScale = 1;
        Scene currentScene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(currentScene.name);
    }

    public void Pause()
    {
        IsPause = !IsPause;
        //通过设置时间缩放为0来暂停。
        Time.timeScale = IsPause ? 0 : 1;
        PauseText.text = IsPause ? "未暂停" : "已暂停";
    }



    public void TiShiMess(string text)
    {
        TipMess.text = text;
        // The panel is given a fixed size each time before it is shown.
        _Message.GetComponent<RectTransform>().sizeDelta = new Vector2(243f, 48f);
        _Message.gameObject.SetActive(true);
    }
}
