/*
 * Runs an interactive tube-and-trough scene. Start sets the shared Lab3D camera values and scene
 * names, then loads the UI strings. buttonclick starts a chain of iTween callbacks (fun, fun2,
 * then fun3 and fun4) that turns the parent assembly over, lowers it and finally sets canrotate.
 * Until canrotate is set, Update holds the tilt slider at zero; after that it tilts the tube from
 * sd and recomputes the column height from the tilt, the tube height and pressure slider sd2.
 * Knocking works only after that point and can break the tube, after which Update eases the column
 * toward targetScaleY.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class tuolichalishiyan : MonoBehaviour
{
    Vector3 initPosition, initPositionZhiChi1m;

    //===============
    public GameObject handmesh;

    public Transform shiguanshuiying;
    public Transform shuiying;
    public Transform box;
    public Transform dot;
    public Transform zhiChi1m;
    public Transform kongQiButton;
    public Transform shiGuanTra;
    public Transform shuiYingCao;
    public Transform chuiZi;
    public Transform analyzeTra;
    public Transform handTwo;
    public Transform transShiGuan;

    private float y;
    //====zuoanniu 
    public GameObject btn;
    public GameObject gmeLine;//分析辅助线
    public bool isShowLine;//是否显示辅助线
    public Text textShowLine;//显示辅助线UI文字

    public bool hasKongQi;//是否有空气
    public Text kongQiButtonText;//设置空气过多选项UI文字

    public bool isKnock;//是否敲击
    public bool isPo;//试管是否已破
    public Text knockButtonText;//设置进行敲击实验UI文字

    public bool isShowAnalye;//是否分析

    public Text analyeButtonText;

    public Slider sd;
    public Slider sd2;
    public Text Tsd;

    public Text Tsd2;
    /// <summary>
    /// Height the column eases toward in Update once the tube is broken; this class never assigns
    /// it.
    /// </summary>
    public float targetScaleY;
    //修正旋转量
    public float xiuZhengRotation;

    //流程控制
    private bool canrotate;
    /// <summary>
    /// Set on the mesh of shiGuanTra's first grandchild: poShiGuan when the knock coroutine breaks
    /// the tube, haoShiGuan when knocking is switched off.
    /// </summary>
    public Mesh poShiGuan;
    public Mesh haoShiGuan;

    public phy_chu_VRMove vrMoveInstance;
    //----改变试管半径
    public Slider sliderChangeRadius;
    public Transform transChuiZiPos;
    public Text textHuanJingQiYa;//环境气压.text
    public Text textBoLiGuanCuXi;//玻璃管粗细.text
    public Text textQingXieShuiYinBoLiGuan;//请卸下水银玻璃管.text
    public Text textFangZhiShuiYinBoLiGuan;
    public Text textBtnReset;//重置.text

    private string strLanguage1;
    private string strLanguage2;
    private string strLanguage3;
    private string strLanguage4;
    private string strLanguage5;
    private string strLanguage6;
    private string strLanguage7;
    private string strLanguage8;

    void Start()
    {
        y = Mathf.Abs(shuiying.position.y - dot.position.y);

        initPosition = transform.parent.position;
        //初始位置

        initPositionZhiChi1m = zhiChi1m.position;

        //设置VR相机参数
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.06f, 1.0f, -1.12f);
        // These camera values must be set before iniTCamrea below reads the scene camera.
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.06f, 0.7f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.labScene.backGroundColor1 = new Color(80f/255f, 80f / 255f, 80f / 255f, 255f / 255f);

        // ChangeLanguage, called at the end of Start, loads its table by currentSceneName, so this
        // assignment must come first.
        Lab3D.currentSceneName = "SCENE_NAME";
        Lab3D.currentSceneTitleName = "SCENE_TITLE_NAME";
        Lab3D.currentSceneNotesName = "SCENE_NOTES_NAME";
        Lab3D.titleNamePY = "new_method_control_UI_Move";

        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);//获取当前场景的相机参数

        // Matches isShowLine starting false, so the first click of OnShowHideLineClick shows the
        // line.
        gmeLine.SetActive(false);

        ChangeLanguage();
    }
    void Update()
    {
        // The slider's local position is reset every frame, which cancels the iTween move on sd
        // that fun2 uses only as a timer for fun3.
        sd.transform.localPosition = new Vector3(0, 28.4f, 0);

        if (canrotate == false)
        {
            // Before the intro chain ends, any tilt the user drags is discarded.
            sd.value = 0;
        }
        else
        {
            shuiYingCao.parent.GetComponent<BoxCollider>().enabled = false;

            // Once tilting is enabled, the trough's parent is pinned at the origin with its
            // collider off.
            if (shuiYingCao.parent.position != Vector3.zero)
            {
                shuiYingCao.parent.position = Vector3.zero;
            }

            shiguanshuiying.localRotation = Quaternion.Euler(0, 0, sd.value);

            if (isKnock)
            {
                if (isPo)
                {
                    // The step is deltaTime times the remaining gap, so the column closes about
                    // that fraction of the distance each frame and slows near the target. The z
                    // scale reuses x, keeping the footprint set by OnValueSliderChange.
                    shuiying.localScale = new Vector3(shuiying.localScale.x, Mathf.MoveTowards(shuiying.localScale.y, targetScaleY, Time.deltaTime * (shuiying.localScale.y - targetScaleY)), shuiying.localScale.x);
                    shuiYingCao.localScale=new Vector3(0.39f,0.39f, Mathf.MoveTowards(shuiYingCao.localScale.z, 0.44f, Time.deltaTime*(0.44f- shuiYingCao.localScale.z)));
                }
            }
            else
            {
                if (sd.value > 0)
                {
                    // Height = (0.76 + (0.25 − tube y) + sd2 − 0.0055) / cos(tilt), with
                    // 0.017453292 turning degrees into radians. Example: sd2 = 0, tube y = 0.25,
                    // tilt 0 gives 0.7545. At 60° it would be about 1.509, so the column is capped
                    // at 1.
                    if ((0.76f + (0.25f - shiGuanTra.position.y) + sd2.value - 0.0055f) / Mathf.Cos(sd.value * 0.017453292f + xiuZhengRotation) < 1f)
                    {
                        shuiying.localScale = new Vector3(shuiying.localScale.x, (0.76f + (0.25f - shiGuanTra.position.y) + sd2.value - 0.0055f) / Mathf.Cos(sd.value * 0.017453292f + xiuZhengRotation), shuiying.localScale.x);
                    }
                    else
                    {
                        shuiying.localScale = new Vector3(shuiying.localScale.x, 1f, shuiying.localScale.x);
                    }
                }
                else
                {
                    if ((0.76f + (0.25f - shiGuanTra.position.y) + sd2.value - 0.0055f) / Mathf.Cos(sd.value * 0.017453292f) < 1f)
                    {
                        shuiying.localScale = new Vector3(shuiying.localScale.x, (0.76f + (0.25f - shiGuanTra.position.y) + sd2.value - 0.0055f) / Mathf.Cos(sd.value * 0.017453292f - xiuZhengRotation), shuiying.localScale.x);
                    }
                    else
                    {
                        shuiying.localScale = new Vector3(shuiying.localScale.x, 1f, shuiying.localScale.x);
                    }
                }
                // Outside the broken state the trough stays at its base uniform scale of 0.39.
                shuiYingCao.localScale = Vector3.one * 0.39f;
            }
        }
        // Shows the whole-degree magnitude of the tilt, so tilting either way reads as positive.
        Tsd.text = string.Empty + (int)Mathf.Abs(sd.value) + "度";
        // Pressure shown is 1.3328 × (0.76 + sd2). With sd2 = 0 that is 1.01 ×10^5 Pa.
        Tsd2.text = string.Empty + (1.3328f * (0.76f + sd2.value)).ToString("f2")+ " ×10^5 Pa";
        // The second hand copies the tube's rotation every frame.
        handTwo.parent.localEulerAngles = shiguanshuiying.localEulerAngles;
    }
    public void OnShowHideLineClick()
    {
        if (isShowLine)
        {
            isShowLine = false;
            gmeLine.SetActive(false);
        }
        else
        {
            isShowLine = true;
            gmeLine.SetActive(true);
        }

        // The label follows the new state: strLanguage1 while the line is shown, strLanguage2
        // while it is hidden.
        if (isShowLine)
        {
            textShowLine.text = strLanguage1;
        }
        else
        {
            textShowLine.text = strLanguage2;
        }

        Lab3D.UpdatePlayerAndPlayerControl();
    }
    //点击空气按钮方法
    public void OnClickKongQiButton()
    {
        hasKongQi = !hasKongQi;
        if (hasKongQi)
        {
            kongQiButtonText.text = strLanguage3;
            // Toggling only shifts the column's local y between 0.01 and 0.00614; its height is
            // still set by Update.
            shuiying.localPosition = new Vector3(0, 0.01f, 0);
        }
        else
        {
            kongQiButtonText.text = strLanguage4;
            shuiying.localPosition = new Vector3(0, 0.00614f, 0);
        }
    }
    //点击分析按钮方法
    public void OnClickAnalyeButton()
    {
        //分析动画效果
        isShowAnalye = !isShowAnalye;
        if (isShowAnalye)
        {
            analyzeTra.gameObject.SetActive(true);
            analyeButtonText.text = strLanguage5;
        }
        else
        {
            analyzeTra.gameObject.SetActive(false);
            analyeButtonText.text = strLanguage6;
        }
    }

    //点击敲击按钮方法
    public void OnClickKnockButton()
    {
        // Clicks before canrotate is set are ignored, so knocking cannot start during the intro
        // chain.
        if (canrotate)
        {
            isKnock = !isKnock;
        }
        else
        {
            return;
        }
        if (isKnock)
        {
            StartCoroutine(ChuiZiDongHua());
            knockButtonText.text = strLanguage7;
        }
        else
        {
            // Clearing isPo here sends Update back to the tilt-based height formula.
            isPo = false;
            knockButtonText.text = strLanguage8;
            shiGuanTra.GetChild(0).GetChild(0).GetComponent<MeshFilter>().mesh = haoShiGuan;
        }
    }
    IEnumerator ChuiZiDongHua()
    {
        chuiZi.localEulerAngles = new Vector3(0, 0, -30);
        chuiZi.gameObject.SetActive(true);
        // The hammer starts at −30° on z, offset from the transChuiZiPos marker.
        chuiZi.position = transChuiZiPos.position + new Vector3(0.0724f, 0.01095f, 0);
        while (true)
        {
            // The callback handed to JD_Tools.ChildLocalRotate swaps in the broken mesh, sets isPo
            // and hides the hammer. The loop calls it again each frame until isPo is true.
            JD_Tools.ChildLocalRotate(chuiZi, new Vector3(0, 0, -30), Vector3.zero, 0.2f, () =>
            {
                shiGuanTra.GetChild(0).GetChild(0).GetComponent<MeshFilter>().mesh = poShiGuan;
                isPo = true;
                chuiZi.gameObject.SetActive(false);
            });
            if (isPo)
            {
                yield break;
            }
            yield return new WaitForEndOfFrame();
        }
    }
    public void buttonclick()
    {

        // First step of the intro: after a 1.5 s turn to 180° on z, iTween calls fun on this
        // object.
        iTween.RotateTo(transform.parent.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 180f), "time", 1.5f, "oncomplete", "fun", "oncompletetarget", gameObject));
        btn.SetActive(false);
        kongQiButton.gameObject.SetActive(true);
    }

    void fun()
    {
        // Raises the parent to y 0.3, then calls fun2.
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(0f, 0.3f, 0f), "time", 1.5f, "oncomplete", "fun2", "oncompletetarget", gameObject));
    }

    void fun2()
    {
        // Two tweens start together. The parent settles at y 0.25 and then runs fun4, while the 1
        // s tween on the slider just delays fun3.
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(0f, 0.25f, 0f), "time", 1.2f, "oncomplete", "fun4", "oncompletetarget", gameObject));
        iTween.MoveTo(sd.gameObject, iTween.Hash("position", sd.transform.position, "time", 1f, "oncomplete", "fun3", "oncompletetarget", gameObject));
    }

    void fun4()//隐藏出现玩家控制摇杆
    {
        // The loop body runs exactly once.
        for(int i=0;i<1;i++)
        {
            handmesh.SetActive(false);
        }
        // Enables the collider on the same grandchild whose mesh the knock logic swaps.
        shiGuanTra.GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled = true;
        handTwo.gameObject.SetActive(true);
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    void fun3()//设置缩放
    {
        // Grows the column over 2 s to a height of 0.76 + sd2. Setting canrotate next lets Update
        // take over the height each frame.
        iTween.ScaleTo(shuiying.gameObject, new Vector3(0.8f, 0.76f + sd2.value, 0.8f), 2);
        
        canrotate = true;
        handmesh.SetActive(false);

    }
    //改变缩放，显示试管倾斜度赋值滑动条方法
    public void OnValueSliderChange()
    {
        // Lab3D.isMouseCtrlButton is set before each resize from the radius slider.
        Lab3D.isMouseCtrlButton = true;
        transShiGuan.transform.localScale = new Vector3(sliderChangeRadius.value, transShiGuan.transform.localScale.y, sliderChangeRadius.value);
        // The column keeps 0.8 of the tube's x and z scale. A slider value of 1.5 gives the column
        // 1.2.
        shuiying.transform.localScale = new Vector3(transShiGuan.transform.localScale.x * 0.8f, shuiying.transform.localScale.y, transShiGuan.transform.localScale.z * 0.8f);
    }
    //重置按钮
    public void buttonclick2()
    {
        // Lab3D.labObjs is cleared before the active scene is reloaded by name, which resets every
        // field in this class.
        Lab3D.labObjs.Clear();
        var currentScene= SceneManager.GetActiveScene();//获取当前场景对象
        SceneManager.LoadScene(currentScene.name);
    }
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        strLanguage1 = Lab3D.languagesDic["IdString0"];
        strLanguage2 = Lab3D.languagesDic["IdString1"];
        // Each toggle label starts with its off-state string, matching the false defaults of
        // isShowLine, hasKongQi, isShowAnalye and isKnock.
        textShowLine.text = strLanguage2;
        strLanguage3 = Lab3D.languagesDic["IdString31"];
        strLanguage4 = Lab3D.languagesDic["IdString32"];
        kongQiButtonText.text = strLanguage4;
        strLanguage5 = Lab3D.languagesDic["IdString17"];
        strLanguage6 = Lab3D.languagesDic["IdString33"];
        analyeButtonText.text = strLanguage6;
        strLanguage7 = Lab3D.languagesDic["IdString34"];
        strLanguage8 = Lab3D.languagesDic["IdString35"];
        knockButtonText.text = strLanguage8;
        textHuanJingQiYa.text = Lab3D.languagesDic["IdString29"];
        textBoLiGuanCuXi.text = Lab3D.languagesDic["IdString36"];
        textQingXieShuiYinBoLiGuan.text = Lab3D.languagesDic["IdString42"];
        textFangZhiShuiYinBoLiGuan.text = Lab3D.languagesDic["IdString37"];
        textBtnReset.text = Lab3D.languagesDic["IdString14"];
    }
}
