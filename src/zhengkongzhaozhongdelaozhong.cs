/*
 * Drives a Unity scene in which a clip plays under a movable cover (zhaozi). Each frame it sets
 * the hour and minute hands from the system clock, snaps and clamps the cover, shows a prompt when
 * the cover enters or leaves a region, and sets the clip's volume from the cover's distance,
 * famen's rotation and the chouqi flag. The buttonclick handlers set famen's rotation, chouqi and
 * jt's visibility, which Update then reads. Start must run ChangeLanguage before Update uses the
 * prompt strings.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Configuration = JLSGUbWRWlHBPFk832;

public partial class zhengkongzhaozhongdelaozhong : MonoBehaviour
{
    Vector3 yslz, yszz;
    public Transform jt;
    public Transform famen;
    public Transform zhaozi;
    public Text txt;
    public Transform fz; //分针

    public Transform sz; //时针

    bool chouqi;
    AudioSource ads;
    /// <summary>
    /// Target volume, from 0 up to 1. It reaches the AudioSource only while the switch reports on;
    /// otherwise the volume is forced to 0.
    /// </summary>
    float andioValue;

    bool isNaoZhongRinging;
    GameObject gmeSwitch;
    /// <summary>
    /// isFirstOpen starts true and isFirstClose false, so the flags alternate and each prompt is
    /// shown once per entry into or exit from the region.
    /// </summary>
    bool isFirstOpen;
    bool isFirstClose;


    //英语标题字符串
    public Text textOpenOff;
    public Text textBtn1;
    public Text textBtn2;
    public Text textBtn3;
    public Text textBtn4;
    string strWord1;
    string strWord2;


    // Use this for initialization
    void Start()
    {
        Lab3D.currentSceneName = Configuration.HoldingHope.AiVF0Wc6T(14896);
        Lab3D.titleNamePY = Configuration.HoldingHope.AiVF0Wc6T(31928);
        Lab3D.currentSceneNotesName = Configuration.HoldingHope.AiVF0Wc6T(31842);
        Lab3D.labScene.backGroundColor1 = new Color(0.0784313753f, 0.0784313753f, 0.0784313753f, 1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0161f, 0.25f, 0f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0161f, 0.45f, -0.8f);
        Lab3D.currentSceneTitleName = Configuration.HoldingHope.AiVF0Wc6T(31824);
        //设置摄像头的变化范围
        Lab3D.labScene.iniTCamrea(GameObject.Find(Configuration.HoldingHope.AiVF0Wc6T(1884)).GetComponent<Camera>(), 1);

        Lab3D.labScene.initfieldOfView1=Lab3D.labScene.initFieldOfView1Value;

        yslz = transform.position;
        yszz = zhaozi.position;
        // The clip starts at volume 0 and keeps playing, so Update only needs to change its
        // volume.
        ads = transform.GetComponent<AudioSource>();
        ads.volume = 0;
        ads.Play();
        gmeSwitch = GameObject.Find(Configuration.HoldingHope.AiVF0Wc6T(31756));

        isFirstOpen = true;

        //添加来国际化
        ChangeLanguage();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 famenAngles = famen.rotation.eulerAngles;
        if (famenAngles.y == 90f)
        {
            // An exact y angle of 90, as buttonclick3 sets, hides jt. An angle of 0 shows it
            // again, but only while chouqi is set.
            jt.gameObject.SetActive(false);
        }
        else if (famenAngles.y == 0f && chouqi == true)
        {
            jt.gameObject.SetActive(true);
        }

        isNaoZhongRinging = gmeSwitch.GetComponent<_Switch_S>().switchState;

        // The cover never rests below y 0.27. At that floor its velocity is cleared and its
        // collider center is moved.
        if (zhaozi.position.y <= 0.27f)
        {
            zhaozi.position = new Vector3(zhaozi.position.x, 0.27f, zhaozi.position.z);
            zhaozi.GetComponent<Rigidbody>().velocity = 
                Vector3.zero;
            zhaozi.GetComponent<BoxCollider>().center = new Vector3(-0.3f, -1.05f, 0f);
        }

        // When mouseState is 0, x snaps to one of two rest spots. For example, x 0.1 becomes 0.043
        // and x 0.2 becomes 0.275; x 0.3 stays.
        if (Lab3D.mouseState==0)
        {
            if (zhaozi.position.x < 0.156f)
            {
                zhaozi.position = new Vector3(0.0430000015f, zhaozi.position.y, zhaozi.position.z);
            }
            else if (zhaozi.position.x < 0.275f)
            {
                zhaozi.position = new Vector3(0.275000006f, zhaozi.position.y, zhaozi.position.z);
            }
            Lab3D.isMouseCtrlButton = false;
        }

        Vector3 zhaoziPosition = zhaozi.position;
        // Inside this box strWord1 is shown once. Outside it strWord2 is shown once, including on
        // the first frame if the cover starts outside.
        if (zhaoziPosition.y > 0.22f && zhaoziPosition.y < 0.32f && zhaoziPosition.x > -0.007f && zhaoziPosition.x < 0.093f)
        {
            if (isFirstClose == true)
            {
                TiShiCtrl.instance.TiShiMessageSet(strWord1);
                isFirstClose = false;
                isFirstOpen = true;
            }
        }
        else if (isFirstOpen == true)
        {
            TiShiCtrl.instance.TiShiMessageSet(strWord2);
            isFirstOpen = false;
            isFirstClose = true;
        }


        //时针运动角度
        DateTime timeNow = System.DateTime.Now;
        // Each hour is 30 degrees, plus 0.5 per minute. At 3:30 this gives 90 + 15 = 105.
        float hourAngle = (timeNow.Hour % 12 * 30) + (timeNow.Minute * 0.5f);
        sz.localRotation = Quaternion.Euler(0f, 0f, hourAngle);

        //分针运动角度
        float minuteAngle = timeNow.Minute * 6;
        // Each minute is 6 degrees, plus a fixed 80 offset. At 3:30 this gives 80 + 180 = 260.
        fz.localRotation = Quaternion.Euler(0f, 0f, 80f + minuteAngle);

        float distance = Vector3.Distance(transform.position, zhaozi.position);
        // At 0.28 or more the target is 1. Entering 0.275 drops it once to 0.6. Within 0.26 it
        // fades by 0.1 per second: down to 0 with chouqi, up to 0.6 without. Between 0.26 and
        // 0.275 it holds.
        if (distance <= 0.275f && andioValue >= 1f)
        {
            andioValue = 0.6f;
        }
        else if (distance >= 0.28f)
        {
            andioValue = 1f;
        }
        else if (distance <= 0.26f)
        {
            if (chouqi == true)
            {
                if (famen.rotation.eulerAngles.y == 0f && Mathf.Abs(transform.position.y - zhaozi.position.y) <= 0.26f)
                {
                    andioValue -= Time.deltaTime * 0.1f;
                    if (andioValue < 0f)
                    {
                        andioValue = 0f;
                    }
                }
            }
            else if (famen.rotation.eulerAngles.y == 0f)
            {
                andioValue += Time.deltaTime * 0.1f;
                if (andioValue > 0.6f)
                {
                    andioValue = 0.6f;
                }
            }
        }

        if (isNaoZhongRinging == true)
        {
            ads.volume = andioValue;
        }
        else
        {
            ads.volume = 0;
        }
    }

    public void buttonclick1()
    {
        jt.gameObject.SetActive(true);
        // This leaves famen's y angle at 0, so while chouqi is true Update keeps jt shown.
        famen.rotation = Quaternion.Euler(0f, 0f, 90f);
        chouqi = true;
    }

    public void buttonclick2()
    {
        // Reloading the active scene resets every field here through Start.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void buttonclick3()
    {
        // A y angle of 90 makes Update keep jt hidden.
        famen.rotation = Quaternion.Euler(0, 90, 90);
        jt.gameObject.SetActive(false);
        chouqi = false;
    }
    public void buttonclick4()
    {
        jt.gameObject.SetActive(false);
        chouqi = false;
        famen.rotation = Quaternion.Euler(0, 0f, 90);
    }
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        // The language table must load first, because every lookup below reads from it.
        textOpenOff.text = Lab3D.languagesDic[Configuration.HoldingHope.AiVF0Wc6T(31946)];
        textBtn1.text = Lab3D.languagesDic[Configuration.HoldingHope.AiVF0Wc6T(31958)];
        textBtn2.text = Lab3D.languagesDic[Configuration.HoldingHope.AiVF0Wc6T(31978)];
        textBtn3.text = Lab3D.languagesDic[Configuration.HoldingHope.AiVF0Wc6T(32000)];
        textBtn4.text = Lab3D.languagesDic[Configuration.HoldingHope.AiVF0Wc6T(30782)];
        strWord1 = Lab3D.languagesDic[Configuration.HoldingHope.AiVF0Wc6T(32020)];
        strWord2 = Lab3D.languagesDic[Configuration.HoldingHope.AiVF0Wc6T(32038)];
    }
}
