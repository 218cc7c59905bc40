/*
 * Moves a needle on a damped spring toward a target angle taken from this object's x position. The
 * target applies only while the kaiguan transform sits near zero z rotation, the shared on/off
 * control is open and BS is hidden. Start sets the shared Lab3D camera, title and language state.
 * Update shows BS and sets _BoxSize on the cached material once the position passes -0.2, which
 * drops the needle's target back to zero in FixedUpdate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class guanchabaoxianshidezhuoyong : MonoBehaviour
{
    public Transform kaiguan;
    public Transform baoxiansi;
    public float m_fDestruktionSpeed = 0, m_fTime;
    public Material m_Mat;
    public _Switch_S tmpSwitch;
    public GameObject BS;
    public OpenOffCtrl _OpenOffCtrl;
    public GameObject gmeZhen;
    public float anglePH = 0f;
    public float angleF = 0f;
    public float angleV = 0f;
    public float angleS = 0f;

    /// <summary>
    /// 开关按钮
    /// </summary>
    public Text textBtnOpenOff;
    /// <summary>
    /// 重置按钮
    /// </summary>
    public Text textBtnReset;
    public Transform zhishideng;
    // Use this for initialization
    void Start()
    {
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 255 / 255f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.4f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.31f, 0f);       
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.currentSceneNotesName = "12台光电练习风电能量交换系统_VR_notes";
        m_fTime = 1.5f;
        Lab3D.currentSceneName = "12台光电练习风电能量交换系统_VR";
        Lab3D.labScene.iniTCamrea(GameObject.Find("ThirdPersonController").GetComponent<Camera>(), 1);
        Lab3D.currentSceneTitleName = "12台光电练习风电能量交换系统_VR";
        Lab3D.titleNamePY = "12taiguangdianlianxifengdiannlznhskk_Vr_1";
        // Reading .material gives this renderer its own material instance, so the _BoxSize change
        // in Update affects only baoxiansi.
        m_Mat = baoxiansi.GetComponent<Renderer>().material;
        {
            // Runs after currentSceneName is set, because the language table is loaded by that
            // name.
            ChangeLanguage();
        }
    }
    // Update is called once per frame
    void Update()
    {
        Quaternion rotation;
        Vector3 rz;
        rotation = kaiguan.rotation;
        rz = rotation.eulerAngles;
        // eulerAngles reports 0 to 360, so this passes only for a z angle from 0 up to 1 degree; a
        // slight negative tilt reads near 359 and fails.
        if (rz.z < 1f)
        {
            Vector3 pos;
            pos = transform.position;
            if (pos.x > -0.2f)
                if (_OpenOffCtrl.IsOpen)
                {
                    BS.SetActive(true);
                    m_Mat.SetFloat("_BoxSize", m_fTime);
                }
        }
    }
    void FixedUpdate()
    {
        Quaternion rotation;
        Vector3 rz;
        rotation = kaiguan.rotation;
        rz = rotation.eulerAngles;
        if (rz.z < 1f && _OpenOffCtrl.IsOpen && !BS.activeSelf)
        {
            Vector3 pos;
            pos = transform.position;
            // Example: x = -0.2 gives (0.1346 × 200) + 15 = 41.92.
            anglePH = (pos.x + 0.3346f) * 200 + 15f;
        }
        else
        {
            anglePH = 0f;
        }
        // Spring toward anglePH with damping on angleV; at rest, angleF and angleV are zero, so
        // angleS settles at 1.02 × anglePH because of the extra 0.01 term.
        angleF = anglePH * 0.01f + (anglePH - angleS) / 2 - angleV / 4;
        // Velocity updates first and the new velocity then moves angleS; with a 0.02 s step, each
        // update adds 0.32 × angleF.
        angleV += (angleF / 5) * Time.fixedDeltaTime * 80;
        angleS += (angleV / 5) * Time.fixedDeltaTime * 80f;
        // The needle's z angle starts at 22.5 and turns down as angleS grows.
        gmeZhen.transform.localEulerAngles = new Vector3(37f, 0f, 22.5f - angleS);
    }

    /// <summary>
    /// 复位
    /// </summary>
    public void buttonclick()
    {
        Scene scene = SceneManager.GetActiveScene();
        // Reloading the active scene by name resets every field and the needle.
        SceneManager.LoadScene(scene.name);
    }
    /// <summary>
    /// 更改语言
    /// </summary>
    public void ChangeLanguage()
    {
        {
            {
                Lab3D.LoadLanguages(Lab3D.currentSceneName);
            }
        }
        textBtnOpenOff.text = Lab3D.languagesDic["btnOpen"];
        textBtnReset.text = Lab3D.languagesDic["btnreset"];
    }
}
