/*
 * Runs a scene with a tank that can be filled with water, a qiu object, and an optional view that
 * draws three LineRenderer segments. Start sets up the Lab3D camera and scene data, hides the line
 * objects and loads localized labels. Update runs queued camera moves, scales this object by its
 * height while water is on, and redraws the lines while this object is on layer 8 and
 * Lab3D.mouseState is 1 with the view shown. buttonclick toggles the water. OnShowButtonClick
 * toggles the view, which only works with water on. Turning water off also closes the view, and
 * ChangeLanguage fills the label strings both buttons use.
 */
using JLSGUbWRWlHBPFk832;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class lshuizhongwutikanqilaibishijigaoxie : MonoBehaviour
{
    public GameObject shui;
    public GameObject gme;
    public GameObject qiu;
    public Material redQiu;
    public Material redXuYing;
    private float y;
    private bool isHaveWater;
    private bool isShow;
    public Text textBtnWater;
    public Text textShow;
    public GameObject gmeCurrent;
    public GameObject gmeQiu;
    public GameObject gmeFloor;
    public GameObject lineUp;
    public GameObject lineDown;
    public GameObject lineXuYing;
    public GameObject view;
    public Transform linePosition;
    public Transform viewPosition;
    private bool isRefush;
    public GameObject cameraM;
    public bool isMove;
    private bool isFirst;
    public Text textBtnReset;
    private string strLanguage1;
    private string strLanguage2;
    private string strLanguage3;
    private string strLanguage4;

    void Start()
    {
        // These camera values are stored in Lab3D.labScene before iniTCamrea is called on the
        // found camera.
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        Lab3D.currentSceneName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16902);
        Lab3D.currentSceneTitleName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34660);
        Lab3D.currentSceneNotesName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34688);
        Lab3D.titleNamePY = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34774);
        Lab3D.labScene.iniTCamrea(GameObject.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1884)).GetComponent<Camera>(), 1);
        isHaveWater = false;
        isShow = false;
        isRefush = false;
        // isFirst makes Update run the opening camera move until its callback clears the flag.
        isFirst = true;
        lineUp.SetActive(false);
        lineDown.SetActive(false);
        lineXuYing.SetActive(false);
        view.SetActive(false);
        // Fills strLanguage1 to strLanguage4, which the button handlers later copy into the texts.
        ChangeLanguage();
    }

    void Update()
    {
        // CameraMove is called again every frame while isMove is set, and it stops only when the
        // callback clears the flag.
        if (isMove)
        {
            JD_Tools.CameraMove(new Vector3(0.6f, 0.5f, -0.3f), this.gmeCurrent.transform.position, () => {
                this.isMove = false;
            }
            ,3f, 3f);
        }
        if (isFirst)
        {
            JD_Tools.CameraMove(new Vector3(0f, 0.5f, -0.8f), Lab3D.labScene.initLookAtPosition1, () => {
                this.isFirst = false;
            }
            ,2f, 2f);
        }
        if (this.isHaveWater)
        {
            // The vertical scale grows as this object sinks below y, since the scale is 1 - 1.5 *
            // (y - position.y). For example, if y is 0.2 above position.y, the scale is 1 - 0.3 =
            // 0.7.
            base.transform.localScale = new Vector3(1f, 1f - 1.5f * (this.y - base.transform.position.y), 1f);
            // gmeCurrent follows this object only while water is on.
            this.gmeCurrent.transform.position = base.transform.position;
        }
        else
        {
            base.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        // isRefush is set only when the object is on layer 8, the mouse state is 1 and the view is
        // shown. Otherwise it is cleared, so the redraw below runs on each such frame.
        if (base.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            if (isShow)
            {
                isRefush = true;
            }
        }
        else
        {
            isRefush = false;
        }
        if (isRefush)
        {
            this.OnRefushLine();
            isRefush = false;
        }
    }

    public void buttonclick()
    {
        isHaveWater = !isHaveWater;
        shui.SetActive(isHaveWater);
        textBtnWater.text = !isHaveWater ? strLanguage1 : strLanguage2;
        // Removing the water also hides the view, because the view needs water.
        if (!isHaveWater && isShow)
        {
            isShow = false;
            textShow.text = strLanguage3;
            OnHideGme();
        }
        if (isHaveWater)
        {
            // The floor sits at y 0.028 with water and at y 0.0015 without.
            gmeFloor.transform.position = new Vector3(0f, 0.028f, 0f);
        }
        else
        {
            gmeFloor.transform.position = new Vector3(0f, 0.0015f, 0f);
        }
    }

    public void OnShowButtonClick()
    {
        if (!isHaveWater)
        {
            return;
        }
        if (isShow)
        {
            isShow = false;
            textShow.text = strLanguage3;
            OnHideGme();
            return;
        }
        isShow = true;
        textShow.text = strLanguage4;
        OnShowGme();
    }

    /// <summary>
    /// Swaps gme for gmeCurrent, gives qiu the redXuYing material and starts the camera move toward
    /// gmeCurrent. lineUp's active state stands for all four line and view objects.
    /// </summary>
    public void OnShowGme()
    {
        gme.SetActive(false);
        qiu.GetComponent<MeshRenderer>().material = redXuYing;
        gmeCurrent.SetActive(true);
        this.isMove = true;
        if (!this.lineUp.activeSelf)
        {
            lineUp.SetActive(true);
            lineDown.SetActive(true);
            lineXuYing.SetActive(true);
            view.SetActive(true);
        }
        OnRefushLine();
    }

    /// <summary>
    /// Reverses OnShowGme but leaves any camera move that is running.
    /// </summary>
    public void OnHideGme()
    {
        gme.SetActive(true);
        qiu.GetComponent<MeshRenderer>().material = redQiu;
        gmeCurrent.SetActive(false);
        if (lineUp.activeSelf)
        {
            lineUp.SetActive(false);
            lineDown.SetActive(false);
            lineXuYing.SetActive(false);
            view.SetActive(false);
        }
    }

    public void OnRefushLine()
    {
        // Places linePosition where the straight line from viewPosition to qiu crosses the plane y
        // = 0.13, using z only, with x set to 0. For example, take view y 0.45, z -0.5 and qiu y
        // 0.05, z 0. Then height is 0.4, surfaceHeight is 0.32 and depth is 0.5. The offset is
        // 0.4, so z is -0.1. A height of 0 makes the division give infinity or NaN.
        float height = viewPosition.position.y - qiu.transform.position.y;
        float surfaceHeight = viewPosition.position.y - 0.13f;
        float z = qiu.transform.position.z;
        float depth = z - viewPosition.position.z;
        float offset = depth / height * surfaceHeight;
        linePosition.position = new Vector3(0f, 0.13f, viewPosition.position.z + offset);
        lineUp.GetComponent<LineRenderer>().SetPosition(0, linePosition.position);
        lineUp.GetComponent<LineRenderer>().SetPosition(1, viewPosition.position);
        // The start points take the x and y of gmeQiu and qiu with z set to 0, while linePosition
        // keeps its computed z.
        lineDown.GetComponent<LineRenderer>().SetPosition(0, new Vector3(gmeQiu.transform.position.x, gmeQiu.transform.position.y, 0f));
        lineDown.GetComponent<LineRenderer>().SetPosition(1, linePosition.position);
        lineXuYing.GetComponent<LineRenderer>().SetPosition(0, new Vector3(qiu.transform.position.x, qiu.transform.position.y, 0f));
        lineXuYing.GetComponent<LineRenderer>().SetPosition(1, linePosition.position);
    }

    public void buttonclick2()
    {
        // Reloading the active scene by name resets every field and the water state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void ChangeLanguage()
    {
        // languagesDic must be filled for the current scene before the lookups below.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtnReset.text = Lab3D.languagesDic[sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30782)];
        strLanguage1 = Lab3D.languagesDic[sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34802)];
        strLanguage2 = Lab3D.languagesDic[sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34810)];
        // The labels are chosen from the current state, so switching language keeps them matching
        // the toggles.
        if (isHaveWater)
        {
            textBtnWater.text = strLanguage2;
        }
        else
        {
            textBtnWater.text = strLanguage1;
        }
        strLanguage3 = Lab3D.languagesDic[sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34818)];
        strLanguage4 = Lab3D.languagesDic[sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34832)];
        if (isShow)
        {
            textShow.text = strLanguage4;
        }
        else
        {
            textShow.text = strLanguage3;
        }
    }

    private void pe()
    {
        isFirst = false;
    }

    private void pc()
    {
        this.isMove = false;
    }
}
