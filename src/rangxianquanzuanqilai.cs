/*
 * Spins this model about its local x axis, building up or bleeding off currentSpeed each frame,
 * and drives the scene's buttons and labels. Start sets up the Lab3D camera and scene names, loads
 * the language strings and records where dot1 and dot2 start. Update begins driving once JT drops
 * below z 0.444, speeds up or slows down depending on kaiguan's rotation and the heights of
 * canKao1 and canKao2, and shows one of two arrows. The button handlers pause, reload, reverse the
 * direction and toggle the arrows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// 让线圈转起来
/// </summary>
public class rangxianquanzuanqilai : MonoBehaviour
{
    public Text textTui;
    private bool isPause = false;
    public GameObject JT;
    private bool IsShow = false;
    private float showtime = 0;
    public Transform kaiguan;
    public Transform dot1;
    public Transform dot2;
    public GameObject ct1;
    public GameObject ct2;
    private Transform dlfx;
    private Transform jt1;
    private Transform jt2;
    private bool givef = false;
    private Quaternion cswz;

    /// <summary>
    /// speed is the per-frame acceleration step, and the sign of flg picks the direction; both
    /// reverse buttons negate flg.
    /// </summary>
    public float speed;
    public float currentSpeed;
    public float flg;

    private bool isShowDianLiu = false;
    public _Switch_S tmpSwitch;
    public xueshengdianyuan_kaiguan tmpKaiGuan;

    public Transform canKao1;
    public Transform canKao2;

    public Text showDianLiuText;

    public Text textPlaySpeed;

    public Text textOpenOff;
    public Text textChangeDir1;
    public Text textChangeDir2;
    public Text textShowDir;
    public Text textBtnReset;

    private bool Tui = true;
    public Slider sliderSpeed;

    private string strLanguage1;
    private string strLanguage2;
    private string strLanguage3;
    private string strLanguage4;
    private string strLanguage5;
    private string strLanguage6;
    private string strLanguage7;

    void Start()
    {
        Lab3D.currentSceneName = "c模型扭转起来";
        Lab3D.currentSceneTitleName = "假想的地球";
        Lab3D.currentSceneNotesName = "c模型扭转起来";
        Lab3D.titleNamePY = "lxdqhjbnzqlh";
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 255f / 255f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main  Camera").GetComponent(typeof(Camera)) as Camera, 1);

        ChangeLanguage();

        // jt1 and jt2 are arrows found by child name, and Update shows at most one of them.
        jt1 = transform.Find("中底座02-1-2-2jt1");
        jt2 = transform.Find("中底座02-1-2-2jt2");
        dlfx = jt1;
        cswz = transform.rotation;
        // d1 and d2 are the reference positions that buttonclick3 swaps the dots between and that
        // Update compares against, so they must be captured before either dot moves.
        d1 = dot1.position;

        d2 = dot2.position;
    }

    private bool isCheck = false;
    private bool isChange = false;

    void Update()
    {
        if (Tui)
        {
            if (JT.transform.position.z < 0.444f)
            {
                givef = true;
            }
        }

        if (givef && !isPause)
        {
            Vector3 v = kaiguan.rotation.eulerAngles;
            // An Euler z below 1 degree counts as kaiguan being in its zero position; any other
            // angle falls through to pure deceleration.
            if (v.z < 1f)
            {
                // While Tui is set, speed builds up regardless of the canKao heights.
                if (canKao1.position.y > canKao2.position.y || Tui)
                {
                    if (flg < 0f)
                    {
                        currentSpeed = currentSpeed - speed;
                    }
                    else
                    {
                        currentSpeed = currentSpeed + speed;
                    }
                }
                else
                {
                    // Deceleration removes speed/9 per frame and snaps to zero when the sign would
                    // flip: with speed 45, currentSpeed 3 becomes -2, f*currentSpeed is -6, so it
                    // is set to 0 instead of reversing.
                    float f = currentSpeed;
                    if (currentSpeed > 0)
                    {
                        currentSpeed -= Mathf.Abs(speed / 9f);
                    }
                    else
                    {
                        currentSpeed += Mathf.Abs(speed / 9f);
                    }
                    if (f * currentSpeed <= 0)
                    {
                        currentSpeed = 0;
                    }
                }

                // The exact zero test works because of that snap; once stopped with canKao1 below
                // canKao2, driving ends until buttonclick1 restarts it, and flg resets to -1.
                if (currentSpeed == 0 && canKao1.position.y < canKao2.position.y)
                {
                    givef = false;
                    Tui = false;
                    textTui.text = strLanguage3;
                    flg = -1f;
                }

                if (currentSpeed > 600)
                {
                    currentSpeed = 600;
                }
                else if (currentSpeed < -600)
                {
                    currentSpeed = -600;
                }
                // The turn is scaled by frame time and the slider: currentSpeed 600 with slider
                // 0.5 turns 300 degrees per second.
                transform.Rotate(new Vector3(Time.deltaTime * currentSpeed * sliderSpeed.value, 0, 0));
            }
            else
            {
                float f = currentSpeed;
                if (currentSpeed > 0)
                {
                    currentSpeed -= Mathf.Abs(speed / 9f);
                }
                else
                {
                    currentSpeed += Mathf.Abs(speed / 9f);
                }
                if (f * currentSpeed <= 0)
                {
                    currentSpeed = 0;
                }
                transform.Rotate(new Vector3(Time.deltaTime * currentSpeed * sliderSpeed.value, 0, 0));
            }
        }

        // Arrows appear only when buttonclick5 has enabled them, tmpSwitch is on and canKao1 is
        // above canKao2.
        bool showDir = isShowDianLiu && tmpSwitch.switchState && canKao1.position.y > canKao2.position.y;
        // Which arrow shows depends on whether dot1 still sits at d1, that is, whether
        // buttonclick3 has swapped the dots an even number of times.
        if (Vector3.Distance(d1, dot1.position) < 0.0001f)
        {
            jt1.gameObject.SetActive(false);
            jt2.gameObject.SetActive(showDir);
        }
        else
        {
            jt1.gameObject.SetActive(showDir);
            jt2.gameObject.SetActive(false);
        }
    }

    public void buttonclick1()
    {
        // During a push the button only pauses or resumes; otherwise it restarts the push, but
        // only when kaiguan is in its zero position.
        if (Tui)
        {
            isPause = !isPause;
            textTui.text = !isPause ? strLanguage4 : strLanguage5;
        }
        else
        {
            Vector3 v = kaiguan.rotation.eulerAngles;
            if (v.z < 1)
            {
                JT.SetActive(true);
                Tui = true;
                IsShow = true;
                textTui.text = strLanguage4;
            }
        }
    }

    public void buttonclick2()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    private Vector3 d1;
    private Vector3 d2;
    /// <summary>
    /// 扭转
    /// </summary>
    public void buttonclick3()
    {
        flg = -flg;
        isCheck = true;
        // Moves the dots between the two recorded positions, so repeated presses alternate between
        // the starting and swapped layout.
        if (Vector3.Distance(d2, dot2.position) < 0.0001f)
        {
            dot2.position = d1;
            dot1.position = d2;
        }
        else
        {
            dot2.position = d2;
            dot1.position = d1;
        }
    }

    public void buttonclick4()
    {
        // This flips flg like buttonclick3, but toggles ct1 and ct2 instead of moving the dots.
        flg = -flg;
        isCheck = true;
        ct1.SetActive(!ct1.activeSelf);
        ct2.SetActive(!ct2.activeSelf);
    }

    public void buttonclick5()
    {
        isShowDianLiu = !isShowDianLiu;
        // The label shows strLanguage1 while arrows are enabled and strLanguage2 while they are
        // disabled.
        if (!isShowDianLiu)
        {
            showDianLiuText.text = strLanguage2;
        }
        else
        {
            showDianLiuText.text = strLanguage1;
        }
    }

    public void MouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }


    /// <summary>
    /// 将会语言切换
    /// </summary>
    public void ChangeLanguage()
    {
        // The language table for the current scene is loaded before any of the lookups below.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        strLanguage1 = Lab3D.languagesDic["showDirOff"];
        strLanguage2 = Lab3D.languagesDic["分步游戏界面/游戏界面/表演/show dir on"];
        textShowDir.text = strLanguage2;
        strLanguage3 = Lab3D.languagesDic["textTui"];
        strLanguage4 = Lab3D.languagesDic["分步游戏界面/游戏界面/表演/text pause"];
        strLanguage5 = Lab3D.languagesDic["text start"];
        textTui.text = strLanguage3;

        textPlaySpeed.text = Lab3D.languagesDic["PlaySpeed"];

        textOpenOff.text = Lab3D.languagesDic["OpenOff"];
        textChangeDir1.text = Lab3D.languagesDic["changeDirMinus"];
        textChangeDir2.text = Lab3D.languagesDic["changeDirAdd"];
        textBtnReset.text = Lab3D.languagesDic["Reset"];
    }
}
