/*
 * Places this object from three sliders on every physics step and, once the mouse is released
 * after a slider drag, glides it back to where it started. A damped spring model turns the z
 * motion of gmeCylinder into a z rotation of zhizhen. Start records the home position and the
 * cylinder's z, sets the scene in Lab3D and loads the labels. ChangeLanguage must run before
 * ShowOrHideTheLine, because the toggle reads the two label strings it stores. CheckIsStart
 * disables phy_chu_VRMove and may put its objects back in place.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class shengmeqingkuangxiacikeyishengdian : MonoBehaviour {
    /// <summary>
    /// World position at Start, which the reset glides back to.
    /// </summary>
    Vector3 ys;
    /// <summary>
    /// 发光体的指针
    /// </summary>
    public Transform zhizhen;
    /// <summary>
    /// 控制移动的X,Y,Z中的滑动条
    /// </summary>
    public Slider sdx, sdy, sdz;
    /// <summary>
    /// 底座复位的间隔
    /// </summary>
    public float deltz;
    /// <summary>
    /// 按钮上的文本
    /// </summary>
    public Text ButtonText;
    /// <summary>
    /// 滑动条的值是否改变
    /// </summary>
    public bool IsSliderValueChange;
    /// <summary>
    /// Starts false, so the first toggle shows the line.
    /// </summary>
    private bool isShow;
    public GameObject gmeShowLine;
    /// <summary>
    /// 底座是否可以复位
    /// </summary>
    private bool IsReset;
    private phy_chu_VRMove phychuVRMove;
    /// <summary>
    /// 底座是否可以移动
    /// </summary>
    public bool IsStart;
    public GameObject gmeCylinder;
    /// <summary>
    /// Last seen z of the cylinder, so each step can measure how far it moved.
    /// </summary>
    private float CylinderZ;
    /// <summary>
    /// angleS becomes the needle's z angle, angleV is integrated into angleS, angleF into angleV,
    /// and anglePH drives them.
    /// </summary>
    public float anglePH, angleF, angleV, angleS;
    /// <summary>
    /// Set while Lab3D.mouseState is 1 and cleared on the first frame it is 0, so a release is
    /// handled only once.
    /// </summary>
    private bool IsFirstFrameUp;
    /// <summary>
    /// 语言切换用的文本内容
    /// </summary>
    public Text textBtnLeftToRight, textBtnUpToDown, textBtnForwardToBack;
    private string strLanguage1, strLanguage2;
    void Start() {
        ys = transform.position;
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0, 0.45f, 0 - 0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.3f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f, 1);
        Lab3D.currentSceneName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22704);
        Lab3D.currentSceneTitleName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41232);
        Lab3D.currentSceneNotesName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41260);
        Lab3D.titleNamePY = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41346);
        Lab3D.labScene.iniTCamrea(GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1884)).GetComponent<Camera>(), 1);
        phychuVRMove = GetComponent<phy_chu_VRMove>();
        CylinderZ = gmeCylinder.transform.position.z;
        ChangeLanguage();
    }
    void Update() {
        if (Lab3D.mouseState == 0 && IsFirstFrameUp)
        {
            IsFirstFrameUp = false;
            // Only a release that follows a slider change starts the glide home.
            if (IsSliderValueChange)
            {
                IsReset = true;
                IsSliderValueChange = false;
            }
        }
        if (Lab3D.mouseState == 1)
        {
            IsFirstFrameUp = true;
        }
        if (IsReset)
        {
            // Moves at most 0.001 units per frame, so a point 0.05 away takes 50 frames. The
            // sliders are written back because FixedUpdate copies them into the position and would
            // otherwise undo the glide.
            transform.position = Vector3.MoveTowards(transform.position, ys, 0.001f);
            sdx.value = transform.position.x;
            sdy.value = transform.position.y;
            sdz.value = transform.position.z;
            // MoveTowards lands exactly on the target, so the exact comparison does end the reset.
            if (transform.position == ys)
            {
                IsReset = false;
            }
        }
    }
    void FixedUpdate() {
        // The sliders decide the position on every physics step.
        transform.position = new Vector3(sdx.value, sdy.value, sdz.value);
        if (CylinderZ != gmeCylinder.transform.localPosition.z)
        {
            // If the cylinder moves 0.001 toward -z in one step, anglePH is 5. It is 0 when the
            // cylinder is still.
            anglePH = (CylinderZ - gmeCylinder.transform.localPosition.z) * 5000;
            CylinderZ = gmeCylinder.transform.localPosition.z;
        }
        else
        {
            anglePH = 0;
        }
        // From rest with anglePH 5 and a 0.02 s step: angleF = 0.05 + 2.5 = 2.55, angleV = 0.816,
        // angleS ≈ 0.26. The -angleS/2 and -angleV/2 terms pull the needle back and damp it once
        // the cylinder stops. angleS uses the angleV just updated.
        angleF = anglePH * 0.01f + (anglePH - angleS) / 2.0f - angleV / 2.0f;
        angleV = angleV + angleF / 5.0f * Time.fixedDeltaTime * 80.0f;
        angleS = angleS + angleV / 5.0f * Time.fixedDeltaTime * 80.0f;
        zhizhen.localEulerAngles = new Vector3(zhizhen.localEulerAngles.x, zhizhen.localEulerAngles.y, angleS);
    }
    public void SliderValueChange(float value)
    {
        // The slider value is ignored; only the flag matters.
        IsSliderValueChange = true;
    }
    public void ShowOrHideTheLine()
    {
        isShow = !isShow;
        ButtonText.text = isShow ? strLanguage1 : strLanguage2;
        gmeShowLine.SetActive(isShow ? true : false);
    }
    public void CheckIsStart()
    {
        IsStart = true;
        phychuVRMove.enabled = false;
        // The reset needs at least one move object and runs only when the first object's tag
        // matches. The loop retags every object. resetPosList and resetRotList are matched to
        // moveObjs by index.
        if (phychuVRMove.moveObjs[0].moveTra.tag == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1908))
        {
            for (int i = 0; i < phychuVRMove.moveObjs.Length; i++)
            {
                phychuVRMove.moveObjs[i].moveTra.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31188);
                phychuVRMove.moveObjs[i].moveTra.position = phychuVRMove.resetPosList[i];
                phychuVRMove.moveObjs[i].moveTra.rotation = phychuVRMove.resetRotList[i];
                for (int j = 0; j < phychuVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    // Each moveCp is snapped to the moveFollow entry with the same index.
                    phychuVRMove.moveObjs[i].moveCp[j].position = phychuVRMove.moveObjs[i].moveFollow[j].position;
                }
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
    /// <summary>
    /// 进行语言切换的函数
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtnLeftToRight.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41382)];
        textBtnUpToDown.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41394)];
        textBtnForwardToBack.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41406)];
        strLanguage1 = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39460)];
        strLanguage2 = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39446)];
        // Whatever the toggle state, the button always shows the first string after a language
        // load.
        ButtonText.text = strLanguage1;
    }
}
