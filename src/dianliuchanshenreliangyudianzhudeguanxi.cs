/*
 * Drives a Unity lab scene with four liquid columns whose heights are y scales. Start sets up the
 * camera, the background and the UI language. While the switch is on and the object's z rotation
 * is under 1 degree, Update moves liquid from youzhu1 into youzhu2 and from youzhu4 into youzhu3.
 * Once youzhu1 falls to 1, the DDBK flag locks the switch, tilts the object and shows a prompt. Lo
 * then raises youzhu1 and youzhu4 back toward 2 and clears the lock once youzhu1 passes 1.5.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 实验的总控制脚本---电流产生热量与电阻的关系脚本
/// </summary>
public class dianliuchanshenreliangyudianzhudeguanxi : MonoBehaviour
{
    public GameObject Z_Light;
    public Scrollbar KaiGuan;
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
    /// These are the base rates in scale units per second. speed5 drives the youzhu1/youzhu2 pair
    /// and speed10 drives the youzhu3/youzhu4 pair.
    /// </summary>
    [SerializeField] float speed5;
    [SerializeField] float speed10;
    /// <summary>
    /// Scales the transfer rate by (1 - 2 * R_H / 125). With R_H = 1 the factor is 0.984.
    /// </summary>
    float R_H;
    /// <summary>
    /// While true and not paused, Update skips the transfer code and runs only the lock and refill
    /// branch.
    /// </summary>
    public bool DDBK = false;
    bool IsPause;
    public Text textPause;
    public OpenOffCtrl scriptOpenOff;
    public Text textBtnOpenOff;
    public Text textBtnReset;
    /// <summary>
    /// These hold the localized texts used at run time: the pause label, the continue label, the
    /// pause prompt and the heating prompt.
    /// </summary>
    string strLanguage1;
    string strLanguage2;
    string strLanguage3;
    string strLanguage4;

    // Start is called before the first frame update
    void Start()
    {
        #region 初始化场景状态,相机状态，视角等等
        //获取场景中液柱的初始高度
        initf1 = youzhu1.localScale.y;
        initf2 = youzhu2.localScale.y;
        initf3 = youzhu3.localScale.y;
        initf4 = youzhu4.localScale.y;
        //设置具体的摄像机移动属性值
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.51f, -0.92f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.37f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        //设置场景的背景颜色
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255, 80f / 255, 80f / 255, 255f / 255);
        #endregion

        //多语言设置
        Lab3D.currentSceneName = "dianliuchanshenreliangyudianzhudeguanxi";
        Lab3D.currentSceneTitleName = "电流产生热量与电阻的关系";
        Lab3D.currentSceneNotesName = "dianliuchanshenreliangyudianzhudeguanxiNotesName";
        Lab3D.titleNamePY = "diànliú chǎnshēng rèliàng yǔ diànzǔ de guānxì";
        //初始化只需要传入摄像机组件和目标相机在mCamsList的列表下的索引即可
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        // This call needs Lab3D.currentSceneName, so it must run after the assignment above.
        ChangeLanguage();
        R_H = 1f;
    }

    void Update()
    {
        #region 实验一些状态的控制以及按键控制
        if (DDBK)
        {
            if (!IsPause)
            {
                KaiGuan.value = 0f;
                KaiGuan.interactable = false;
                // The z tilt of 24 degrees makes the z < 1 test below fail, so the transfer stays
                // off until this angle changes.
                transform.localRotation = Quaternion.Euler(0, 90, 24);
                Z_Light.SetActive(false);
                Lo();
                return;
            }
        }

        // A pause freezes every column, including the refill done by Lo.
        if (IsPause)
            return;
        #endregion

        #region 液柱变化
        // The switch has to be open and the object upright before any transfer happens.
        if (transform.rotation.eulerAngles.z < 1f && scriptOpenOff.IsOpen)
        {
            if (youzhu1.localScale.y > 1)
            {
                // The same amount is taken from youzhu1 and added to youzhu2, so their summed
                // height holds. For example, with speed5 = 0.5 and a 0.02 s frame, each changes by
                // 0.5 * 0.984 * 0.02 = 0.00984.
                youzhu1.localScale = new Vector3(youzhu1.localScale.x, youzhu1.localScale.y - speed5 * (1 - 2 * R_H / 125) * Time.deltaTime, youzhu1.localScale.z);
                youzhu2.localScale = new Vector3(youzhu2.localScale.x, youzhu2.localScale.y + speed5 * (1 - 2 * R_H / 125) * Time.deltaTime, youzhu2.localScale.z);
            }
            else
            {
                // This is reached once youzhu1 is at or below 1. Lo then refills it on the
                // following frames.
                DDBK = true;
                TiShiCtrl.instance.TiShiMessageSet(strLanguage4);
            }

            // youzhu4 stops at 0.1, but youzhu1 reaching 1 can trigger the lock before that.
            if (youzhu4.localScale.y > 0.1f)
            {
                youzhu4.localScale = new Vector3(youzhu4.localScale.x, youzhu4.localScale.y - speed10 * (1 - 2 * R_H / 125) * Time.deltaTime, youzhu4.localScale.z);
                youzhu3.localScale = new Vector3(youzhu3.localScale.x, youzhu3.localScale.y + speed10 * (1 - 2 * R_H / 125) * Time.deltaTime, youzhu3.localScale.z);
            }
        }
        else
        {
            Lo();
        }
        #endregion
    }

    /// <summary>
    /// Moves the columns back toward a height of 2 at half the base rate with no R_H factor,
    /// keeping each pair's total.
    /// </summary>
    void Lo()
    {
        if (youzhu1.localScale.y < 2)
        {
            youzhu1.localScale = new Vector3(youzhu1.localScale.x, youzhu1.localScale.y + speed5 * 1 * 0.5f * Time.deltaTime, youzhu1.localScale.z);
            youzhu2.localScale = new Vector3(youzhu2.localScale.x, youzhu2.localScale.y - speed5 * 1 * 0.5f * Time.deltaTime, youzhu2.localScale.z);
            // The unlock happens at 1.5, not at 2. Starting from 1, it takes 0.5 / (speed5 * 0.5)
            // = 1 / speed5 seconds.
            if (youzhu1.localScale.y > 1.5f)
            {
                DDBK = false;
                KaiGuan.interactable = true;
                TiShiCtrl.instance.SetGmeMessageFalse();
            }
        }
        if (youzhu4.localScale.y < 2)
        {
            youzhu4.localScale = new Vector3(youzhu4.localScale.x, youzhu4.localScale.y + speed10 * 1 * 0.5f * Time.deltaTime, youzhu4.localScale.z);
            youzhu3.localScale = new Vector3(youzhu3.localScale.x, youzhu3.localScale.y - speed10 * 1 * 0.5f * Time.deltaTime, youzhu3.localScale.z);
        }
    }

    /// <summary>
    /// 暂停
    /// </summary>
    public void Pause()
    {
        // A label showing strLanguage1 means the scene is running. The button then offers to
        // pause.
        IsPause = !IsPause;
        textPause.text = !IsPause ? strLanguage1 : strLanguage2;

        if (IsPause)
        {
            TiShiCtrl.instance.TiShiMessageSet(strLanguage3);
        }
        else
        {
            TiShiCtrl.instance.SetGmeMessageFalse();
        }

        // This runs after the message was cleared above, so resuming while locked brings back the
        // heating prompt.
        if (!IsPause && DDBK)
        {
            TiShiCtrl.instance.TiShiMessageSet(strLanguage4);
        }
    }

    /// <summary>
    /// 重新实验
    /// </summary>
    public void ReNew()
    {
        // Reloading the scene creates fresh objects, so every field and every column scale is
        // reset.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// 改变语言方法
    /// </summary>
    public void ChangeLanguage()
    {
        // The dictionary is loaded for the current scene name. Each key below is looked up
        // directly, with no fallback.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtnOpenOff.text = Lab3D.languagesDic["开/关"];
        textBtnReset.text = Lab3D.languagesDic["重置"];
        strLanguage1 = Lab3D.languagesDic["暂停"];
        strLanguage2 = Lab3D.languagesDic["继续"];
        textPause.text = strLanguage1;
        strLanguage3 = Lab3D.languagesDic["加热暂停"];
        strLanguage4 = Lab3D.languagesDic["正在加热中"];
    }
}
