/*
 * Drives a single Unity lab scene with three views (ceMian, dingMian, diMian), each with its own
 * buttons, sliders, images and camera target. Start configures the shared Lab3D camera and scene
 * settings, hooks the slider listeners and translates the UI texts. Each frame, Update eases the
 * camera toward the active view's target while isMoveCamera is set. It also shrinks the yeti
 * column while the Zhui animations have finished, and drives the shiGuan scales from the sliders.
 * The view click handlers switch which objects are active and raise isMoveCamera, while
 * buttonclick1–3 start the Zhui objects and buttonclick4 reloads the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class yetileibuzhiyouxiangxiadeyaqiang : MonoBehaviour
{
    Vector3 targetPos;
    public Vector3 start1, end1, start2, end2;
    public GameObject Yeti;
    public Transform dot1;
    public Transform dot1_0;
    public Transform dot2_0;
    public Transform dot2;
    public Transform xiaoguo1;
    public Transform xiaoguo2;
    public Transform yeti;
    public Transform line1;
    public Transform line2;

    public GameObject Zhui1;
    public GameObject Zhui2;

    /// <summary>
    /// Set each frame while Zhui1 (b1) or Zhui2 (b2) is active and its animation has stopped, and
    /// cleared once yeti's Y scale drops below that flag's threshold; each flag also toggles its
    /// line and xiaoguo object.
    /// </summary>
    private bool b1;
    private bool b2;
    /// <summary>
    /// Units of yeti Y scale removed per second by each active flag, so with both flags set the
    /// column drops at twice this rate.
    /// </summary>
    private float speed;

    public Transform ceMian;
    public Transform dingMian;
    public Transform diMian;

    public Button ceMianButton;
    public Button dingMianButton;
    public Button diMianButton;
    public Button daKong1Button;
    public Button daKong2Button;
    public Button daKong12Button;

    public SplinePathMeshBuilder line1Spline;
    public SplinePathMeshBuilder line2Spline;

    public Transform shiGuan1;
    public Transform shiGuan1Scale;
    public Transform shiGuan2;
    public Transform shiGuan2Scale1;
    public Transform shiGuan2Scale2;
    public Slider slider1;
    public Slider slider2;
    public Image dingMianImage;
    public Image diMianImage;

    public bool isMoveCamera; //锁定视角移动

    public TCControler shiGuan1TC;
    public Transform yanShiQi;

    public bool isSelectLookMove;
    public float moveSpeed=4f;
    public Quaternion targetRot;

    GameObject gmeMySystemClone;
    //视野切换初始化
    void Start()
    {
        targetRot = Quaternion.identity;
        targetPos = Vector3.zero;
        // Raises the yeti material's render queue to 3500, past Unity's default transparent queue
        // of 3000, so it draws after those objects.
        Yeti.GetComponent<Renderer>().material.renderQueue = 3500;

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.15f, 0.5f, -0.97f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.15f, 0.35f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.19607843f, 0.19607843f, 0.19607843f, 1f);
        Lab3D.currentSceneName = "lidishipinghengshiyan";
        Lab3D.currentSceneTitleName = "力敌式平衡实验";
        Lab3D.currentSceneNotesName = "力敌式平衡实验";
        Lab3D.titleNamePY = "20230105a_gb2312";
        // The Lab3D camera defaults above are assigned before this call and before any view switch
        // reads initCameraPosition1 and initLookAtPosition1.
        Lab3D.labScene.iniTCamrea(GameObject.Find("CSVScene2").GetComponent<Camera>(), 1);
        slider1.onValueChanged.AddListener(OnDingMianSliderValueChange);
        slider2.onValueChanged.AddListener(OnDiMianSliderValueChange);
        // Runs after currentSceneName is set, because ChangeLanguage loads the language table by
        // that name.
        ChangeLanguage();
    }

    void Update()
    {
        if (ceMian.gameObject.activeSelf)
        {
            if (isMoveCamera)
            {
                // The completion callback clears isMoveCamera, so the camera eases toward the view
                // target only once per view switch.
                JD_Tools.CameraMove(Lab3D.labScene.initCameraPosition1, Lab3D.labScene.initLookAtPosition1, () => { isMoveCamera = false; }, 5f, 5f);
            }
        }

        // The effect objects follow the dots every frame, including frames where the yeti block
        // below repositions the dots.
        xiaoguo1.position = dot1.position;
        xiaoguo2.position = dot2.position;

        if (Zhui1.activeSelf)
        {
            // b1 is set again on every frame after the animation ends, so only the scale threshold
            // below can keep it false.
            if (!Zhui1.GetComponent<Animation>().IsPlaying("TianPingShuiYa_liBaZha_ZhuiXiaXianDong_1"))
            {
                b1 = true;
            }
        }
        if (Zhui2.activeSelf)
        {
            if (!Zhui2.GetComponent<Animation>().IsPlaying("TianPingShuiYa_liBaZha_ZhuiXiaXianDong_2"))
            {
                b2 = true;
            }
        }

        if (b1 || b2)
        {
            // The thresholds are checked before shrinking, so a flag stays off once the scale is
            // below its limit: 1.2 for b1 and 0.77 for b2.
            if (yeti.localScale.y < 1.2f)
            {
                b1 = false;
            }

            Vector3 b = yeti.localScale;
            if (b.y < 0.77f)
            {
                b2 = false;
            }

            if (b1)
            {
                float d = 1.67f;
                // d maps the scale from 1.67 (d=0) down to 1.2 (d=1). At y=1.67, dot1 sits at
                // x=-0.26 and dot1_0 at x=-0.165. At y=1.2, both sit at -0.076.
                d = (d - yeti.localScale.y) / 0.47f;

                dot1_0.position = new Vector3(-0.076f - 0.0890f * (1 - d), dot1_0.position.y, dot1_0.position.z);
                dot1.position = new Vector3(-0.076f - 0.1840f * (1 - d), dot1.position.y, dot1.position.z);

                yeti.localScale = new Vector3(yeti.localScale.x, yeti.localScale.y - speed * Time.deltaTime, yeti.localScale.z);
            }

            if (b2)
            {
                float m = 1.67f;
                // m spans a wider drop, from 1.67 (m=0) to 0.77 (m=1). At m=0, dot2 sits at
                // x=-0.348 and dot2_0 at -0.215. At m=1, both sit at -0.076.
                m = (m - yeti.localScale.y) / 0.9f;

                dot2_0.position = new Vector3(-0.076f - 0.139f * (1 - m), dot2_0.position.y, dot2_0.position.z);
                dot2.position = new Vector3(-0.076f - 0.272f * (1 - m), dot2.position.y, dot2.position.z);

                yeti.localScale = new Vector3(yeti.localScale.x, yeti.localScale.y - speed * Time.deltaTime, yeti.localScale.z);
            }
        }

        line1.gameObject.SetActive(b1);
        xiaoguo1.gameObject.SetActive(b1);
        line2.gameObject.SetActive(b2);
        xiaoguo2.gameObject.SetActive(b2);

        if (dingMian.gameObject.activeSelf)
        {
            if (isMoveCamera)
            {
                JD_Tools.CameraMove(start1, end1, () => { isMoveCamera = false; }, 5f, 5f);
            }
        }

        // When shiGuan1 is on layer 8 and Lab3D.mouseState is 1, the tube's height drives the
        // slider instead of the reverse. For example, localPosition.y=0.105 gives value
        // 0.07+0.03=0.1. The scale is the slider's normalized value plus 0.01, so it never reaches
        // zero.
        if (shiGuan1.gameObject.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                slider1.value = 0.07f + (0.135f - shiGuan1.localPosition.y);
                shiGuan1Scale.localScale = new Vector3(shiGuan1Scale.localScale.x, (slider1.value - slider1.minValue) / (slider1.maxValue - slider1.minValue) + 0.01f, shiGuan1Scale.localScale.z);
            }
        }

        if (diMian.gameObject.activeSelf)
        {
            if (isMoveCamera)
            {
                JD_Tools.CameraMove(start2, end2, () => { isMoveCamera = false; }, 5f, 5f);
            }
        }

        // Both tube scales track slider2 every frame, whichever view is shown. Scale1 uses
        // normalized+0.01 and Scale2 uses normalized×4, so at slider2.maxValue they are 1.01 and
        // 4.
        shiGuan2Scale1.localScale = new Vector3(shiGuan2Scale1.localScale.x, (slider2.value - slider2.minValue) / (slider2.maxValue - slider2.minValue) + 0.01f, shiGuan2Scale1.localScale.z);
        shiGuan2Scale2.localScale = new Vector3(shiGuan2Scale2.localScale.x, (slider2.value - slider2.minValue) / (slider2.maxValue - slider2.minValue) * 4f, shiGuan2Scale2.localScale.z);
    }

    public void buttonclick1()
    {
        Zhui1.SetActive(true);
    }
    public void buttonclick2()
    {
        Zhui2.SetActive(true);
    }
    public void buttonclick3()
    {
        Zhui1.SetActive(true);
        Zhui2.SetActive(true);
    }
    public void buttonclick4()
    {
        // Reloading the active scene rebuilds every object, so it resets all flags, scales and
        // view state at once.
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    public void OnClickCeMianButton()
    {
        ceMianButton.gameObject.SetActive(false);
        dingMianButton.gameObject.SetActive(true);
        diMianButton.gameObject.SetActive(true);

        dingMianButton.transform.localPosition = new Vector3(0, -17, 0);
        diMianButton.transform.localPosition = new Vector3(0, -51, 0);

        ceMian.gameObject.SetActive(true);
        dingMian.gameObject.SetActive(false);
        diMian.gameObject.SetActive(false);

        Zhui1.SetActive(false);
        Zhui2.SetActive(false);

        b1 = false;
        b2 = false;

        // Restoring the Y scale to 1.67 puts d and m back at 0, so the next Zhui run starts the
        // dots from their outermost positions.
        yeti.localScale = new Vector3(yeti.localScale.x, 1.67f, yeti.localScale.z);

        daKong1Button.gameObject.SetActive(true);
        daKong2Button.gameObject.SetActive(true);
        daKong12Button.gameObject.SetActive(true);
        slider1.gameObject.SetActive(false);
        slider2.gameObject.SetActive(false);
        dingMianImage.gameObject.SetActive(false);
        diMianImage.gameObject.SetActive(false);

        isMoveCamera = true;

        // The spline rebuild is deferred to the Refresh coroutine instead of running inside this
        // click.
        StartCoroutine(Refresh());

        if (gmeMySystemClone != null)
        {
            // Skipped when no clone exists. Otherwise the clone takes ShowLine.viewpos here, while
            // the other two views use a fixed offset.
            gmeMySystemClone.transform.localPosition = ShowLine.viewpos;
        }
    }
    IEnumerator Refresh()
    {
        // Both SplinePathMeshBuilder meshes are rebuilt 0.02 seconds after the side view is
        // switched on.
        yield return new WaitForSeconds(0.02f);
        line1Spline.Refresh();
        line2Spline.Refresh();
    }

    public void OnClickDingMianButton()
    {
        dingMianButton.gameObject.SetActive(false);
        ceMianButton.gameObject.SetActive(true);
        diMianButton.gameObject.SetActive(true);

        ceMianButton.transform.localPosition = new Vector3(0, -17, 0);
        diMianButton.transform.localPosition = new Vector3(0, -51, 0);

        dingMian.gameObject.SetActive(true);
        ceMian.gameObject.SetActive(false);
        diMian.gameObject.SetActive(false);

        daKong1Button.gameObject.SetActive(false);
        daKong2Button.gameObject.SetActive(false);
        daKong12Button.gameObject.SetActive(false);
        slider1.gameObject.SetActive(true);
        slider2.gameObject.SetActive(false);
        dingMianImage.gameObject.SetActive(true);
        diMianImage.gameObject.SetActive(false);
        isMoveCamera = true;

        Lab3D.UpdatePlayerAndPlayerControl();

        if (gmeMySystemClone != null)
        {
            gmeMySystemClone.transform.localPosition = new Vector3(-0.051f, 0.02f, -0.247f);
        }
    }

    public void OnClickDiMianButton()
    {
        diMianButton.gameObject.SetActive(false);
        dingMianButton.gameObject.SetActive(true);
        ceMianButton.gameObject.SetActive(true);

        ceMianButton.transform.localPosition = new Vector3(0, -17, 0);
        dingMianButton.transform.localPosition = new Vector3(0, -51, 0);

        diMian.gameObject.SetActive(true);
        ceMian.gameObject.SetActive(false);
        dingMian.gameObject.SetActive(false);

        daKong1Button.gameObject.SetActive(false);
        daKong2Button.gameObject.SetActive(false);
        daKong12Button.gameObject.SetActive(false);

        slider1.gameObject.SetActive(false);
        slider2.gameObject.SetActive(true);

        dingMianImage.gameObject.SetActive(false);
        diMianImage.gameObject.SetActive(true);
        isMoveCamera = true;

        if (gmeMySystemClone!=null)
        {
            gmeMySystemClone.transform.localPosition = new Vector3(-0.051f, 0.02f, -0.247f);
        }
    }

    public void OnDiMianSliderValueChange(float f)
    {
        // Only flags the mouse as being on a UI control, because Update already derives the
        // shiGuan2 scales from slider2 each frame.
        Lab3D.isMouseCtrlButton = true;
    }
    public void OnDingMianSliderValueChange(float f)
    {
        // Returns while Update is writing slider1.value from the tube's height, so this listener
        // does not push a position back onto the tube it is reading.
        if (shiGuan1.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            return;
        }
        Lab3D.isMouseCtrlButton = true;
        shiGuan1Scale.localScale = new Vector3(shiGuan1Scale.localScale.x, (f - slider1.minValue) / (slider1.maxValue - slider1.minValue) + 0.01f, shiGuan1Scale.localScale.z);
        // This inverts Update's mapping when slider1.minValue is 0.07. For example, f=0.1 gives
        // y=0.135-0.03=0.105, and Update turns 0.105 back into 0.1.
        shiGuan1TC.localPosition = new Vector3(shiGuan1.localPosition.x, 0.135f - (f - slider1.minValue), shiGuan1.localPosition.z);
    }


    /// <summary>
    /// Each Text's current string serves as the key into Lab3D.languagesDic and is then replaced by
    /// the looked-up value.
    /// </summary>
    public List<Text> listText = new List<Text>();
    //简体中文切换
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        for (int i = 0; i < listText.Count; i++)
        {
            listText[i].text = Lab3D.languagesDic[listText[i].text];
        }
    }
}
