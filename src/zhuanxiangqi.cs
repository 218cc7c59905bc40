/*
 * Spins the xianquan transform at a speed that builds up along the current direction while this
 * object is level, and winds down to rest once it is tilted. UI buttons flip the direction by
 * swapping dot1 and dot2, toggle the visibility of dl and of the l1/l2 markers, pause the spin or
 * reload the scene. Start records the dot positions, sets the shared Lab3D camera and scene
 * fields, then fills the labels from Lab3D.languagesDic. Each frame, Update also turns the arrows
 * and markers to match the direction and the coil's angle.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class zhuanxiangqi : MonoBehaviour {

    /// <summary>
    /// speed is the per-frame step applied to currentSpeed; currentSpeed is in degrees per second,
    /// since Update multiplies it by Time.deltaTime and then scales it by the slider.
    /// </summary>
    private float speed,currentSpeed;
    public Transform xianquan,l1,l2,l1dot,l2dot,jt1,jt2;
    public Slider sd;
    public GameObject dl;
    public Transform dot1, dot2;
    /// <summary>
    /// bdl drives dl's visibility and bl drives the l1/l2 markers; both start false, which matches
    /// the off labels set in ChangeLanguage.
    /// </summary>
    private bool bdl, bl, b;
    private bool bb = false;
    private float fDirectOfDianLiu = 0;//  1 顺时针,  0 不动, -1 逆时针
    public Text showDianLiuText,showLiText;
    public _Switch_S tmpSwitch;
    public xueshengdianyuan_kaiguan tmpKaiGuan;

    public bool IsPasue;

    public Text textPause;
    public Text textPlaySpeed;
    public Text textOpenOff;
    public Text textChangeElectricity;
    public Text textBtnReset;

    private string strLanguage1;
    private string strLanguage2;
    private string strLanguage3;
    private string strLanguage4;
    private string strLanguage5;
    private string strLanguage6;

    // Use this for initialization
    void Start () {
        // buttonclick2 compares dot1 against v1 to tell whether the dots are swapped, so these
        // start positions must be captured before any click.
        v1 = dot1.position;
        v2 = dot2.position;

        //直接更改，每次进入场景，摄像机外部参数是一直的
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0.0f);
        Lab3D.currentSceneNotesName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41124);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.80f);

        //场景背景更改颜色
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.titleNamePY = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41210);

        //当前所在的场景名字,每个场景 中必须修改
        Lab3D.currentSceneName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22662);
        Lab3D.currentSceneTitleName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41114);

        Lab3D.labScene.iniTCamrea(GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1884)).GetComponent<Camera>(), 1);

        ChangeLanguage();
    }
	
	// Update is called once per frame
	void Update () {
        l1.position = l1dot.position;
        l2.position = l2dot.position;

        // eulerAngles.z is in [0, 360), so only a tilt in [0, 1) degrees counts as level; a small
        // negative tilt reads as about 359 and takes the slowing branch.
        if (transform.rotation.eulerAngles.z < 1)
        {
            currentSpeed += speed * fDirectOfDianLiu;
            // While the spin still opposes the direction, an extra |speed|/1.5 step toward zero is
            // added, so reversing brakes faster than it accelerates. With speed 3, direction -1
            // and currentSpeed 10: 10 - 3 = 7, then 7 - 2 = 5.
            if (currentSpeed * fDirectOfDianLiu < 0)
            {
                if (currentSpeed > 0)
                    currentSpeed -= Mathf.Abs(speed / 1.5f);
                else
                    currentSpeed += Mathf.Abs(speed / 1.5f);
            }
            // The cap only limits the side the current drives; with direction 0 the else branch
            // bounds only the negative side.
            if (fDirectOfDianLiu > 0)
            {
                if (currentSpeed > 1000) currentSpeed = 1000;
            }
            else if (currentSpeed < -1000) currentSpeed = -1000;

            if (!IsPasue)
                xianquan.Rotate(new Vector3(0, 0, Time.deltaTime * currentSpeed * sd.value));

            l1.gameObject.SetActive(bl);
            l2.gameObject.SetActive(bl);
            dl.SetActive(bdl);
        }
        else
        {
            float lastSpeed = currentSpeed;
            if (currentSpeed > 0)
                currentSpeed -= Mathf.Abs(speed / 1.5f);
            else
                currentSpeed += Mathf.Abs(speed / 1.5f);
            // A zero or sign-changing product means the last step passed rest, so the speed is
            // pinned to 0. For example, 1 with a step of 2 becomes -1, the product is -1, and the
            // speed becomes 0.
            if (lastSpeed * currentSpeed <= 0)
                currentSpeed = 0;

            if (!IsPasue)
                xianquan.Rotate(new Vector3(0, 0, Time.deltaTime * currentSpeed * sd.value));

            l1.gameObject.SetActive(false);
            l2.gameObject.SetActive(false);
            dl.SetActive(false);
        }

        var Ang = xianquan.rotation.eulerAngles;
        // Between 90 and 270 degrees the coil is turned over, so the arrows and markers take the
        // opposite orientation from the upright range. Direction 0 gets the same orientation as
        // -1.
        if (Ang.z > 90 && Ang.z < 270)
        {
            if (fDirectOfDianLiu > 0) //顺时针
            {
                jt1.localRotation = Quaternion.Euler(0, 0, 180);
                jt2.localRotation = Quaternion.Euler(0, 0, 0);
                l1.rotation = Quaternion.Euler(0, 0, 180);
                l2.rotation = Quaternion.Euler(0, 0, 0);
            }
            else
            {
                jt1.localRotation = Quaternion.Euler(0, 0, 0);
                jt2.localRotation = Quaternion.Euler(0, 0, 180);
                l1.rotation = Quaternion.Euler(0, 0, 0);
                l2.rotation = Quaternion.Euler(0, 0, 180);
            }
        }
        else
        {
            if (fDirectOfDianLiu > 0) //顺时针
            {
                jt1.localRotation = Quaternion.Euler(0, 0, 0);
                jt2.localRotation = Quaternion.Euler(0, 0, 180);
                l1.rotation = Quaternion.Euler(0, 0, 0);
                l2.rotation = Quaternion.Euler(0, 0, 180);
            }
            else
            {
                jt1.localRotation = Quaternion.Euler(0, 0, 180);
                jt2.localRotation = Quaternion.Euler(0, 0, 0);
                l1.rotation = Quaternion.Euler(0, 0, 180);
                l2.rotation = Quaternion.Euler(0, 0, 0);
            }
        }

    }


    public Vector3 v1,v2;
    /// <summary>
    /// Reloading the active scene resets every field, including the direction and the dot
    /// positions.
    /// </summary>
    public void buttonclick()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
    public void buttonclick2()
    {
        // If dot1 is away from v1, the dots are swapped: they are restored and the direction
        // becomes 1. From the start state, the first click therefore sets -1 and swaps them.
        if(Vector3.Distance(v1, dot1.position) > 0.001f)
        {
            fDirectOfDianLiu = 1;
            dot1.position = v1;
            dot2.position = v2;
        }
        else
        {
            fDirectOfDianLiu = -1;
            dot1.position = v2;
            dot2.position = v1;
        }

        // These 180-degree flips last only until the next Update, which sets l1, l2, jt1 and jt2
        // again from the direction and the coil's angle.
        l1.rotation = Quaternion.Euler(l1.rotation.eulerAngles.x, l1.rotation.eulerAngles.y, l1.rotation.eulerAngles.z + 180);
        l2.rotation = Quaternion.Euler(l2.rotation.eulerAngles.x, l2.rotation.eulerAngles.y, l2.rotation.eulerAngles.z + 180);
        jt1.rotation = Quaternion.Euler(jt1.rotation.eulerAngles.x, jt1.rotation.eulerAngles.y, jt1.rotation.eulerAngles.z + 180);
        jt2.rotation = Quaternion.Euler(jt2.rotation.eulerAngles.x, jt2.rotation.eulerAngles.y, jt2.rotation.eulerAngles.z + 180);
    }

    public void buttonclick3()
    {
        // strLanguage3 is the off text and strLanguage4 the on text.
        bdl = !bdl;
        if (!bdl)
        {
            showDianLiuText.text = strLanguage3;
        }     //改变文字
        else
        {
            showDianLiuText.text = strLanguage4;
        }
    }

    public void buttonclick4()
    {
        bl = !bl;
        if (!bl)
        {
            showLiText.text = strLanguage5;
        }
        else
        {
            showLiText.text = strLanguage6;
        }
    }


    public void onPause()
    {
        // Pausing only skips the Rotate calls; currentSpeed keeps changing in Update while paused.
        IsPasue = !IsPasue;

        textPause.text = IsPasue ? strLanguage2 : strLanguage1;
    }

    public void ChangeLanguage()
    {
        // Each lookup indexes the dictionary directly, so a key missing from the loaded table
        // throws KeyNotFoundException.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        strLanguage1 = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(38842)];
        strLanguage2 = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(38850)];
        strLanguage3 = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39806)];
        strLanguage4 = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39790)];
        strLanguage5 = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41034)];
        strLanguage6 = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41050)];

        textPause.text = strLanguage1;
        textPlaySpeed.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(40880)];
        textOpenOff.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(38830)];
        textChangeElectricity.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41220)];
        textBtnReset.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30782)];

        // Both status labels get their off text while bdl and bl keep their current values.
        showDianLiuText.text = strLanguage3;
        showLiText.text = strLanguage5;
    }

}
