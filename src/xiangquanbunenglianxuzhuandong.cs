/*
 * Swings this object about its z axis toward a resting angle of 270 degrees while the dianyuan and
 * kaiguan transforms are in their active poses, and handles buttons that toggle line displays and
 * three fixed-pose modes. Start sets up shared Lab3D scene settings and then loads the words.
 * Update acts each frame on the flags the handlers set. The handlers keep ztj, zty and ztb
 * mutually exclusive, and blance pauses the swing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class xiangquanbunenglianxuzhuandong : MonoBehaviour {

    public Transform dianyuan;
    public Transform kaiguan;
    public Transform l1;
    public Transform l2;
    public Transform l1dot;
    public Transform l2dot;
    public Transform JT1;
    public Transform JT2;

    public GameObject dl;

    /// <summary>
    /// Sets how fast currentSpeed, the per-frame z rotation step in degrees, builds up over time.
    /// </summary>
    private float speed = 5f;
    private float currentSpeed;
    private bool bdl, bl;
    private bool ztj,zty,ztb;
    public Text xianShiShouLi, xianShiDianLiu;
    public Text State_Z, State_C, State_S;
    /// <summary>
    /// While true, the free swing in Update is skipped.
    /// </summary>
    public bool blance = false;

    public _Switch_S tmpSwitch;
    public xueshengdianyuan_kaiguan tmpKaiGuan;
    public Text textOpenOff;
    public Text textBtnReset;
    string strLanguage1, strLanguage2, strLanguage3, strLanguage4, strLanguage5, strLanguage6, strLanguage7, strLanguage8;

    void Start () {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f,0.45f,-0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.currentSceneNotesName = "S07_01_EleGeiLiangPing01";
        Lab3D.currentSceneTitleName = "S07_01_EleGeiLiangPing01";
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.titleNamePY = "S07_01_EleGeiLiangPing01_PY"; // used for title
        Lab3D.currentSceneName = "Lab3D";

        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 255f / 255f);

        Lab3D.labScene.iniTCamrea(GameObject.Find("1-Cam1").GetComponent<Camera>(), 1); // Get main camera object    

        // Runs after the Lab3D setup because it loads words for Lab3D.currentSceneName, which is
        // set above.
        this.ChangeLanguage();

    }

    // Update is called once per frame
    void Update ()
    {
        // Each mode sets kaiguan to x 270, which passes the switch checks below, and pins this
        // object at z 0, 270 or 225.
        if (ztj)
        {
            kaiguan.rotation = Quaternion.Euler(new Vector3(270.0f, 270.0f, 270.0f));
            transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
        }
        else if (zty)
        {
            kaiguan.rotation = Quaternion.Euler(new Vector3(270.0f, 270.0f, 270.0f));
            transform.rotation = Quaternion.Euler(new Vector3(0.0f,0.0f,270.0f));
        }
        else if (ztb)
        {
            kaiguan.rotation = Quaternion.Euler(new Vector3(270.0f, 270.0f, 270.0f));
            transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 225.0f));
        }
        else
        {
            Quaternion tmpveecterDY = dianyuan.rotation;
            Vector3 tmpeulersDY = tmpveecterDY.eulerAngles;

            Quaternion tmpveecterK = kaiguan.rotation;
            Vector3 tmpeulersK = tmpveecterK.eulerAngles;

            // Swings only while dianyuan is near z 0, kaiguan's x is under 271 and blance is
            // false; otherwise the last pose is kept.
            if (tmpeulersDY.z < 1 && tmpeulersK.x < 271 && !blance)
            {
                Quaternion tmpveecterZZ = transform.rotation;
                Vector3 tmpeulersZZ = tmpveecterZZ.eulerAngles;

                // Stops once the angle is between 268 and 272 and almost still.
                if (!(tmpeulersZZ.z > 268 && tmpeulersZZ.z < 272 && Mathf.Abs(currentSpeed) < 0.1f))
                {
                    // Angles above 270 or below 90 push the step negative, and angles from 90 to
                    // 270 push it positive. For example, at z 300 currentSpeed falls, which turns
                    // the object back toward 270, and the 0.99 damping lets it settle.
                    if (transform.rotation.eulerAngles.z > 270 || transform.rotation.eulerAngles.z < 90)
                    {
                        currentSpeed -= Time.deltaTime * speed;
                    }
                    else if (transform.rotation.eulerAngles.z < 270)
                    {
                        currentSpeed += Time.deltaTime * speed;
                    }
                    currentSpeed *= 0.99f;
                    transform.Rotate(new Vector3(0, 0, currentSpeed));
                }
            }
        }

        l1.gameObject.SetActive(bl);
        l2.gameObject.SetActive(bl);
        dl.SetActive(bdl);

        // Hides the lines whatever bl and bdl say once kaiguan passes x 271 or dianyuan passes z
        // 1.
        if (kaiguan.rotation.eulerAngles.x > 271 || dianyuan.rotation.eulerAngles.z > 1)
        {
            dl.SetActive(false);
            l1.gameObject.SetActive(false);
            l2.gameObject.SetActive(false);
        }

        l1.position = l1dot.position;
        l2.position = l2dot.position;
        // JT1 follows l2dot and JT2 follows l1dot, each offset 0.015 in x, and each keeps its own
        // z.
        JT1.position = new Vector3(l2dot.position.x + 0.015f, l2dot.position.y, JT1.position.z);
        JT2.position = new Vector3(l1dot.position.x + 0.015f, l1dot.position.y, JT2.position.z);
    }

    public void buttonclick() {
        // Reloading the active scene resets every flag and label.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void buttonclick2()
    {
        // The label then names what the next click does.
        bdl = !bdl;

        if (bdl == true)
        {
            xianShiDianLiu.text = strLanguage4;
        }
        else
        {
            xianShiDianLiu.text = strLanguage3;

        }

    }


    public void buttonclick3()
    {

        // Checked before the toggle, so the text describes the next click.
        if (bl == true)
        {
            xianShiShouLi.text = strLanguage1;
        }
        else
        {
            xianShiShouLi.text = strLanguage2;

        }
        bl = !bl;

    }

    public void buttonclick4() {

        // Turning a mode on marks its label with strLanguage8 and resets the other two modes.
        ztj = !ztj;
        if (ztj == true)
        {
            State_S.text = strLanguage8;
            State_C.text = strLanguage6;
            State_Z.text = strLanguage7;
            zty = false;
            ztb = false;
        }
        else
        {
            State_S.text = strLanguage5;
            blance = false;
        }

    }
    public void buttonclick5()
    {
        zty = !zty;
        if (zty == true)
        {
            State_C.text = strLanguage8;
            State_S.text = strLanguage5;
            State_Z.text = strLanguage7;
            ztj = false;
            ztb = false;
            // Turning this mode off leaves blance true, so the swing resumes only when
            // buttonclick4 or buttonclick6 turns its own mode off.
            blance = true;
        }
        else {

            State_C.text = strLanguage6;
        }

    }
    public void buttonclick6()
    {
        ztb = !ztb;
        if (ztb == true)
        {
            State_Z.text = strLanguage8;
            State_S.text = strLanguage5;
            State_C.text = strLanguage6;
            zty = false;
            ztj = false;
        }
        else
        {
            
            State_Z.text = strLanguage7;
            blance = false;
        }

    }

    /// <summary>
    /// Caches the words for the handlers and resets every label to its default, whatever the
    /// current flags are.
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName); //load all words with current language

        strLanguage1 = Lab3D.languagesDic["kaishilishou"];
        strLanguage2 = Lab3D.languagesDic["tingzhilishou"];
        xianShiShouLi.text = strLanguage1;

        strLanguage3 = Lab3D.languagesDic["dakaidianyuan"];
        strLanguage4 = Lab3D.languagesDic["guanbidianyuan"];
        xianShiDianLiu.text = strLanguage3;

        strLanguage5 = Lab3D.languagesDic["zhengchang"];
        State_S.text = strLanguage5;

        strLanguage6 = Lab3D.languagesDic["jiaohuan"];
        State_C.text = strLanguage6;

        strLanguage7 = Lab3D.languagesDic["mianzhijian"];
        State_Z.text = strLanguage7;

        strLanguage8 = Lab3D.languagesDic["tiaoshile"];

        textOpenOff.text = Lab3D.languagesDic["Open/Off"];

        textBtnReset.text = Lab3D.languagesDic["resetScene"];

    }
}
