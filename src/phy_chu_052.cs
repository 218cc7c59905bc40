/*
 * A slider and gmeWaterHigh's height set each other, and the slider value becomes shui's y scale.
 * At 41 or more, with kaiguanl below 20 degrees, this object tips from 270 to 269.1 on x. That
 * angle, kept in jd, combines with kaiguanr's angle to pick the green lights or the red light.
 * Start registers scene names, loads texts and sets up the camera, and cdot follows dot every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_chu_052: MonoBehaviour
{
    public Transform shui;
    public Transform kaiguanl;
    public Transform kaiguanr;
    public Transform dot;
    public Transform cdot;
    public GameObject gmeRedLight;
    public GameObject gmeGreenLight;

    public Slider sd;
    private bool man = false;
    private float jd = 0;

    public GameObject gmeGreenDengPao;
    public GameObject gmeGreenDengPao2;
    public GameObject gmeWaterHigh;

    public Text textBtnOpenOffLeft;
    public Text textBtnOpenOffRight;
    public Text textBtnShaoBeiYeMian;

    // Use this for initialization
    void Start ()
    {
        // currentSceneName must be set before ChangeLanguage, which loads texts for that scene
        // name.
        Lab3D.titleNamePY = "gblkhwzl";
        Lab3D.currentSceneNotesName = "jingluo";
        Lab3D.currentSceneName = "phy_chu_052";
        Lab3D.currentSceneTitleName = "水沸灯亮";

        ChangeLanguage();

        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f/255, 80f/255, 80f/255, 255f/255);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
     
        Lab3D.labScene.iniTCamrea(GameObject.Find("ThirdPersonCamera").GetComponent<Camera>(), 1);


        sd.onValueChanged.AddListener(sliderOnValueChange);
    }

    private void LateUpdate()
    {
        cdot.position = dot.position;
    }

    // Update is called once per frame
    void Update ()
    {
        if (Lab3D.mouseState == Lab3D.MOUSEDOWN && gmeWaterHigh.layer == 8)
        {
            // This inverts the mapping in sliderOnValueChange: y 0.02564 gives 10 and y 0.1022
            // gives 50, so while gmeWaterHigh is on layer 8 its height drives the slider.
            sd.value = 10 + 40 * (gmeWaterHigh.transform.position.y - 0.02564f) / 0.076560006f;
        }

        if (Lab3D.mouseState == Lab3D.MOUSEUP && gmeWaterHigh.layer == 8)
        {
            // Moving the object off layer 8 lets slider changes set its height again.
            gmeWaterHigh.layer = 0;

            ShowLine.UseObj = null;
        }

        shui.localScale = new Vector3(shui.localScale.x, sd.value, shui.localScale.z);

        if (shui.localScale.y >= 41)
        {
            man = true;
        }
        else
        {
            man = false;
        }

        if (man == true)
        {
            Quaternion q = kaiguanl.rotation;

            Vector3 angl = q.eulerAngles;

            // eulerAngles.z lies in 0 to 360, so 20 separates the 0 and 24 degree positions that
            // phy_chu_052_kaiguan sets; at 24 this object stays at 270.
            if (angl.z < 20)
            {
                transform.localRotation = Quaternion.Euler(269.1f, 0f, 0);
                jd = 269.1f;
            }
            else
            {
                transform.localRotation = Quaternion.Euler(270f, 0f, 0);
                jd = 270;
            }
        }
        else
        {
            transform.localRotation = Quaternion.Euler(270f, 0f, 0);
            jd = 270;
        }


        Quaternion q2 = kaiguanr.rotation;

        Vector3 angl2 = q2.eulerAngles;

        // jd above 269.5 can only be 270, meaning not tipped; green also needs kaiguanr below 20,
        // otherwise the other bulb object is shown.
        if (angl2.z < 20 && jd > 269.5f)
        {
            gmeGreenLight.SetActive(true);

            gmeGreenDengPao2.SetActive(true);
            gmeGreenDengPao.SetActive(false);
        }
        else
        {
            gmeGreenLight.SetActive(false);

            gmeGreenDengPao.SetActive(true);
            gmeGreenDengPao2.SetActive(false);
        }


        // Red needs the tipped angle 269.1 as well as kaiguanr below 20, so red and green are
        // never active together.
        if (jd < 269.5f)
        {
            Quaternion qua = kaiguanr.rotation;

            Vector3 ang = qua.eulerAngles;

            if (ang.z < 20)
            {
                gmeRedLight.SetActive(true);
            }
            else
            {
                gmeRedLight.SetActive(false);
            }
        }
        else
        {
            gmeRedLight.SetActive(false);
        }

        // Also copied in LateUpdate so cdot matches dot even if dot moves later in the frame.
        cdot.position = dot.position;
    }

    public void sliderOnValueChange(float value)
    {
        // Setting sd.value in Update fires this listener; returning while on layer 8 keeps the
        // slider from writing back to the object whose height it is following.
        if (gmeWaterHigh.layer == 8)
        {
            return;
        }
        // Example: value 30 gives y = 0.02564 + 0.07656 * 20 / 40 = 0.06392.
        gmeWaterHigh.transform.position = new Vector3(gmeWaterHigh.transform.position.x, 0.02564f + 0.076560006f*(value - 10)/40, gmeWaterHigh.transform.position.z);
    }

    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
       
        textBtnOpenOffLeft.text = Lab3D.languagesDic["phy_chu_052_textBtnOpenOffLeft"];
        textBtnOpenOffRight.text = Lab3D.languagesDic["phy_chu_052_textBtnOpenOffRight"];
        textBtnShaoBeiYeMian.text = Lab3D.languagesDic["phy_chu_052_textBtnShaoBeiYeMian"];
    }
}
