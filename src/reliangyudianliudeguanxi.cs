/*
 * Moves y scale between two pairs of column transforms. While the shared switch is open and this
 * object's z angle is under 1 degree, youzhu1 drains into youzhu2 and youzhu4 into youzhu3;
 * otherwise Lo moves the scale back. When youzhu1 falls to 0.6, DDBK locks the Scrollbar, tilts
 * this object, hides the light and forces Lo until youzhu1 passes 1.5. Pause freezes all of this,
 * and ChangeLanguage fills the button and message strings.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class reliangyudianliudeguanxi : MonoBehaviour
{
   public float R_H;
   public Transform youzhu1;
   public Transform youzhu2;
   public Transform youzhu3;
   public Transform youzhu4;
   public _Switch_S tmpSwitch;
   public xueshengdianyuan_kaiguan tmpKaiGuan;
   float initf1;
   float initf2;
   float initf3;
   float initf4;
   /// <summary>
   /// Per-second scale rates for the youzhu1/youzhu2 pair and the youzhu4/youzhu3 pair, each
   /// multiplied by the R_H factor.
   /// </summary>
   [SerializeField] float speed5;
   [SerializeField] float speed10;
   /// <summary>
   /// Set when youzhu1 drains to 0.6 and cleared by Lo once it refills past 1.5; while set, Update
   /// runs only the refill.
   /// </summary>
   public bool DDBK;
    public Scrollbar KaiGuan;
    public GameObject Z_Light;
    /// <summary>
    /// 暂停标识
    /// </summary>
    bool IsPause;
    /// <summary>
    /// 暂停按钮
    /// </summary>
    public Text textPause;
    /// <summary>
    /// 开关状态同步
    /// </summary>
    public OpenOffCtrl scriptOpenOff;
    /// <summary>
    /// 开关按钮
    /// </summary>
    public Text textBtnOpenOff;
    /// <summary>
    /// 重置按钮
    /// </summary>
    public Text textBtnReset;
    string strLanguage1;
    string strLanguage2;
    string strLanguage3;
    string strLanguage4;
    void Start()
    {
        initf1 = youzhu1.localScale.y;
        initf2 = youzhu2.localScale.y;
        initf3 = youzhu3.localScale.y;
        initf4 = youzhu4.localScale.y;
        Lab3D.currentSceneName = "12台光电练习风电能量交换系统MJC_STA";

        Lab3D.currentSceneNotesName = "12台光电练习风电能量交换系统MJC_STA_notes";

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.3f, 0f);
        ;
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.iniTCamrea(GameObject.Find("ThirdPersonController").GetComponent<Camera>(), 1);
        Lab3D.titleNamePY = "12taiguangdianlianxifengdiannlznhskMJC_STA";
        ChangeLanguage();
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 255 / 255f);

        Lab3D.currentSceneTitleName = "12台光电练习风电能量交换系统MJC_STA";
        R_H = 1;

    }
    void Update()
    {
        // The lock applies only when not paused, so a pause also freezes the refill.
        if (DDBK && !IsPause)
        {
            // Resets and disables the Scrollbar, so it cannot be reopened until Lo re-enables it.
            KaiGuan.value = 0;
            KaiGuan.interactable = false;
            // Sets a local z tilt of 24 degrees, away from the near-zero angle the draining branch
            // requires.
            transform.localRotation = Quaternion.Euler(0, 90f, 0 + 24);
            Z_Light.SetActive(false);
            Lo();
            return;
        }

        if (IsPause)
        {
            return;
        }

        if (scriptOpenOff.IsOpen)
        {
            Vector3 rz;
            rz = transform.rotation.eulerAngles;
            if (rz.z < 1f)
            {
                Vector3 aa;

                aa = youzhu1.localScale;
                if (aa.y > 0.6f)
                {
                    // Rate factor: R_H = 1 (set in Start) gives (1 - 0.02) × 1.159 + 0.174 ≈ 1.31,
                    // while R_H = 50 would give 0.174. Both columns change by the same amount each
                    // frame, so the pair's total scale stays constant.
                    youzhu1.localScale -= new Vector3(0, speed5 * ((1 - R_H / 50) * 1.159f + 0.174f) * Time.deltaTime, 0);
                    youzhu2.localScale += new Vector3(0, speed5 * ((1 - R_H / 50) * 1.159f + 0.174f) * Time.deltaTime, 0);
                }
                else
                {
                    // Draining stops at 0.6, and from the next frame the lock branch takes over.
                    DDBK = true;
                    TiShiCtrl.instance.TiShiMessageSet(strLanguage4);
                }

                aa = youzhu4.localScale;
                // The second pair has no lock; it simply stops once youzhu4 reaches 1.4.
                if (aa.y > 1.4f)
                {
                    youzhu4.localScale -= new Vector3(0, speed10 * ((1 - R_H / 50) * 1.159f + 0.174f) * Time.deltaTime, 0);
                    youzhu3.localScale += new Vector3(0, speed10 * ((1 - R_H / 50) * 1.159f + 0.174f) * Time.deltaTime, 0);
                }
            }
            else
            {
                Lo();
            }
        }
        else
        {
            Lo();
        }
    }
    public void Lo()
    {
        Vector3 aa;
        aa = youzhu1.localScale;

        // The refill stops near 2; one frame's step can carry the scale slightly past it.
        if (aa.y < 2f)
        {
            youzhu1.localScale += new Vector3(0, speed5 * ((1 - R_H / 50) * 1.159f + 0.174f) * Time.deltaTime, 0);
            youzhu2.localScale -= new Vector3(0, speed5 * ((1 - R_H / 50) * 1.159f + 0.174f) * Time.deltaTime, 0);
            aa = youzhu1.localScale;
            // Unlock happens at 1.5, so the lock lasts while youzhu1 regains 0.9 of scale from
            // 0.6.
            if (aa.y > 1.5f)
            {
                DDBK = false;
                KaiGuan.interactable = true;
                TiShiCtrl.instance.SetGmeMessageFalse();
            }
        }

        aa = youzhu4.localScale;
        if (aa.y < 2f)
        {
            youzhu4.localScale += new Vector3(0, speed10 * ((1 - R_H / 50) * 1.159f + 0.174f) * Time.deltaTime, 0);
            youzhu3.localScale -= new Vector3(0, speed10 * ((1 - R_H / 50) * 1.159f + 0.174f) * Time.deltaTime, 0);
        }
    }
    /// <summary>
    /// 暂停
    /// </summary>
    public void Pause()
    {
        // Reads IsPause before it flips, so pausing shows strLanguage2 and resuming shows
        // strLanguage1.
        textPause.text = IsPause ? strLanguage1 : strLanguage2;
        if (!IsPause)
        {
            TiShiCtrl.instance.TiShiMessageSet(strLanguage3);
        }
        else
        {
            TiShiCtrl.instance.SetGmeMessageFalse();
        }
        IsPause = !IsPause;
    }
    /// <summary>
    /// 闭合开关
    /// </summary>
    public void ReNew()
    {
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
        // Unity completes LoadScene on the next frame, so this clear runs before the reloaded
        // scene starts.
        Lab3D.labObjs.Clear();
    }
    /// <summary>
    /// 更改语言
    /// </summary>
    public void ChangeLanguage()
    {
        // Must follow the currentSceneName assignment in Start, because the table is loaded by
        // that name.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtnOpenOff.text = Lab3D.languagesDic["btnOpen"];
        textBtnReset.text = Lab3D.languagesDic["btnreset"];
        strLanguage1 = Lab3D.languagesDic["zhanting1"];// "暂停";
        strLanguage2 = Lab3D.languagesDic["zhanting2"];//"继续";
        // The pause button starts on strLanguage1, matching the unpaused state.
        textPause.text = strLanguage1;
        strLanguage3 = Lab3D.languagesDic["zhanting3"];//"暂停模式无法打开开关..."
        strLanguage4 = Lab3D.languagesDic["zhanting4"];//"请确认叶片以停止转速，然后打开总开关..."
    }
}
