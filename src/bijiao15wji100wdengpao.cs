/*
 * Drives a two-bulb scene from two static flags, f24 and f100, each recording whether one bulb's
 * switch is closed. Every frame, Update reads the flags to light each bulb, set its switch blade
 * angle, swap its arc objects and turn the zhuanpan disc by the sum of both bulbs' rates. Button
 * handlers here and the switch script flip the flags, and Update applies the change on the next
 * frame. Start clears both flags, sets the camera and scene values, then fills the button labels
 * through ChangeLanguage.
 */
using JLSGUbWRWlHBPFk832;
using UnityEngine;
using UnityEngine.UI;
public class bijiao15wji100wdengpao : MonoBehaviour
{
    /// <summary>
    /// Static, so the switch objects can flip it directly and the value outlives a scene reload.
    /// </summary>
    public static bool f24;

    public static bool f100;//是否点击100W灯泡开关

    public Transform zhuanpan;

    public GameObject ZhaDao24;

    public GameObject ZhaDao100;

    public GameObject light24;

    public GameObject light100;

    float s1;//转换开关1时盘子的转速

    float s2;//转换开关2时盘子的转速


    bool isFirstUpdate;

    public GameObject gmeArc1;

    public GameObject gmeArc11;

    public GameObject gmeArc2;

    public GameObject gmeArc22;

    public Text textBtn100;

    public Text textBtn24;

    public Text textBtnReset;

    /// <summary>
    /// Both flags are cleared here because ResetScene reloads the scene, and static fields keep
    /// their values across loads.
    /// </summary>
    void Start()
    {
        f24 = false;
        f100 = false;
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.19607843f, 0.19607843f, 0.19607843f);
        Lab3D.currentSceneName = "phy_chu_041";
        Lab3D.currentSceneTitleName = (sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(38450));
        Lab3D.currentSceneNotesName = (sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(38498));
        Lab3D.titleNamePY = (sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(38584));
        Lab3D.labScene.iniTCamrea(GameObject.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1884)).GetComponent<Camera>(), 1);
        ChangeLanguage();
    }

    void Update()
    {
        if (isFirstUpdate)
        {
            isFirstUpdate = false;
        }

        // A closed switch blade sits at 180 degrees about Y, and an open one at 220.
        if (f24)
        {
            // The step is scaled by deltaTime so the speed does not depend on frame rate: 12
            // degrees per second for this bulb, 50 for the other.
            s1 = Time.deltaTime * 12f;
            light24.SetActive(value: true);
            ZhaDao24.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
        else
        {
            s1 = 0f;
            light24.SetActive(value: false);
            ZhaDao24.transform.rotation = Quaternion.Euler(0f, 220f, 0f);
        }

        if (f100)
        {
            s2 = Time.deltaTime * 50f;
            light100.SetActive(value: true);
            ZhaDao100.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
        else
        {
            s2 = 0f;
            light100.SetActive(value: false);
            ZhaDao100.transform.rotation = Quaternion.Euler(0f, 220f, 0f);
        }

        // Both steps are summed and applied as a negative Z turn. At 60 fps with both bulbs on,
        // -(0.2 + 0.833) ≈ -1.03 degrees per frame, or 62 degrees per second.
        zhuanpan.Rotate(new Vector3(0f, 0f, 0f - s1 - s2));
        // Each arc pair shows exactly one of its two objects. The gmeArc1 pair follows f100 and
        // the gmeArc2 pair follows f24.
        gmeArc1.SetActive(!f100);
        gmeArc11.SetActive(f100);
        gmeArc2.SetActive(!f24);
        gmeArc22.SetActive(f24);
    }

    /// <summary>
    /// 按钮
    /// </summary>
    public void buttonclick1()
    {
        // Only flips the flag; Update shows the result on the next frame.
        f100 = !f100;
    }

    public void buttonclick2()
    {
        f24 = !f24;
    }

    //重置场景
    public void ResetScene()
    {
        // Reloading rebuilds the scene objects, but only Start resets the static flags.
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    //实现界面文字中英文的切换
    public void ChangeLanguage()
    {
        // The scene's language table is loaded first, then the three labels are read from it by
        // key.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtn100.text = Lab3D.languagesDic[sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(38632)];
        textBtn24.text = Lab3D.languagesDic[sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(38650)];
        textBtnReset.text = Lab3D.languagesDic[sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30782)];
    }
}
