/*
 * Runs a scene in which a screen on PingMu flashes grey and sound plays while bd is on, and
 * buttons toggle bd, switch chouqi, reload the scene or relabel the controls. Update reads the
 * shared static phy_chu_058_Kai.Iskai every frame: while it is false, chouqi is cleared, jt is
 * hidden and the ads volume neither falls nor rises. The ads volume is copied to zds each frame,
 * and both sources are muted whenever the screen is dark. ChangeLanguage fills the static
 * strLanguage3 and strLanguage4 that phy_chu_058_Kai shows on its TextMesh.
 */
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using System.Runtime.CompilerServices;
using System;
using UnityEngine.UI;
using UnityEngine.Networking;

public class dianciboshizhenyangchuanbode : MonoBehaviour
{
    public GameObject PingMu;
    public Transform jt;
    public Material mat;
    public Transform famen;
    public AudioSource zds;
    /// <summary>
    /// When true and Iskai is set, Update shrinks the ads volume; when false it grows it.
    /// </summary>
    private bool chouqi;
    private bool bd;
    private AudioSource ads;
    public AudioClip[] theSound;
    /// <summary>
    /// Real time at which bd was last switched on; the flash and the sound wait 0.5 s after it.
    /// </summary>
    float tmp;
    bool isFirstUpdate;
    bool IsColo;
    /// <summary>
    /// Frame counter for the jitter of shouji, reset to 0 after each move.
    /// </summary>
    float i;
    public GameObject shouji;
    public Text textBtnChouChuKongQi;
    public Text textBtnFangRuKongQi;
    public Text textBtnReset;
    public Text textBtnPhone;
    public TextMesh textMeshHaveOpen;

    string strLanguage1;
    string strLanguage2;
    /// <summary>
    /// Static so phy_chu_058_Kai can read the labels: strLanguage3 is shown while Iskai is true,
    /// strLanguage4 while it is false.
    /// </summary>
    public static string strLanguage3;
    public static string strLanguage4;
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.currentSceneName = (("dianciboshizhenyangchuanbodedianciboshizhenyangchuanbode"));
        Lab3D.currentSceneNotesName = (("" +
            "DianciboshizhenyangchuanbodeNotes"));
        Lab3D.currentSceneTitleName = (("DianciboshizhenyangchuanbodeTitle"));
        // ChangeLanguage must run after currentSceneName is set, since it loads the language table
        // by that name.
        ChangeLanguage();
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.titleNamePY = (("DianciBoShiZhen"));
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera (eye)").GetComponent<Camera>(), 1);
        ads = transform.GetComponent<AudioSource>();
    }
    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        {//阀门关闭
            if (!phy_chu_058_Kai.Iskai)
            {
                chouqi = false;
                jt.gameObject.SetActive(false);
            }
        }
        {//声音大小
            zds.volume = ads.volume;
        }
        {//针头抖动
            if (IsColo)
            {
                i++;
                // Moves shouji on every sixth frame that IsColo is on (i counts 1 to 6), by up to
                // 0.0001 along its local x; the offsets add up and are not undone.
                if (i > 5)
                {
                    shouji.transform.Translate(new Vector3(UnityEngine.Random.Range(-0.0001f, 0.0001f), 0, 0));
                    i = 0;
                }
            }
        }
        {//抽气与放气
            if (chouqi)
            {
                if (phy_chu_058_Kai.Iskai)
                {
                    // Multiplicative decay: each frame the volume is multiplied by 1 - 0.6 x
                    // deltaTime, e.g. 0.988 at 50 fps, so it nears 0 exponentially, and a volume
                    // already at 0 stays 0.
                    ads.volume -= Time.deltaTime * ads.volume * 0.6f;
                    if (ads.volume < 0f)
                    {
                        ads.volume = 0;
                    }
                }
            }
            else
            {
                if (phy_chu_058_Kai.Iskai)
                {
                    // Growth is multiplicative too, so a volume of 0 could never rise;
                    // buttonclick2 floors it at 0.0001 for this reason. From 0.0001 it reaches the
                    // clamp of 1 after about ln(10000)/0.6, roughly 15 seconds.
                    ads.volume += Time.deltaTime * ads.volume * 0.6f;
                    if (ads.volume > 1f)
                    {
                        ads.volume = 1;
                    }
                }
            }
        }
        {//屏幕闪烁
            Color c = new Color();
            // The screen stays dark and both sources stay muted for the first 0.5 s of real time
            // after buttonclick3 turns bd on. Once lit, the red channel sweeps from 0.2 to 1.0 and
            // back, and g and b copy it for a grey pulse; alpha stays 0 because c starts from new
            // Color().
            if (bd && Time.realtimeSinceStartup - tmp > 0.5f)
            {
                c.r = 0.2f + Mathf.PingPong(Time.time, 0.8f);
                zds.mute = false;
                ads.mute = false;
            }
            else
            {
                c.r = 0f;
                zds.mute = true;
                ads.mute = true;
            }
            c.g = c.r;
            c.b = c.r;
            mat.color = c;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick1()
    {//抽气按钮
        // Iskai is opened first; otherwise Update would clear chouqi again on the next frame.
        phy_chu_058_Kai.Iskai = true;
        jt.gameObject.SetActive(true);
        chouqi = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick2()
    {//放气按钮
        phy_chu_058_Kai.Iskai = true;
        jt.gameObject.SetActive(false);
        chouqi = false;
        if (ads.volume < 0.0001f)
        {
            ads.volume = 0.0001f;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick3()
    {//场景开关
        bd = !bd;
        if (bd)
        {
            textBtnPhone.text = strLanguage2;
            // Needs at least 16 materials on the PingMu renderer; index 15 is turned white here
            // and black when bd is switched off.
            PingMu.GetComponent<Renderer>().materials[15].color = Color.white;
            tmp = Time.realtimeSinceStartup;
            IsColo = true;
        }
        else
        {
            textBtnPhone.text = strLanguage1;
            PingMu.GetComponent<Renderer>().materials[15].color = Color.black;
            IsColo = false;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick4()
    {//重置按钮
        // Iskai is static and outlives the reload, so it is set again here; phy_chu_058_Kai.Start
        // also sets it true when the scene starts.
        Scene loadedLevel = SceneManager.GetActiveScene();
        SceneManager.LoadScene(loadedLevel.name);
        phy_chu_058_Kai.Iskai = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {//切换语言
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        textBtnChouChuKongQi.text = Lab3D.languagesDic["ChouChuKongQi"];
        textBtnFangRuKongQi.text = Lab3D.languagesDic["FangRuKongQi"];
        textBtnReset.text = Lab3D.languagesDic["Reset"];
        // strLanguage1 and strLanguage2 are kept so buttonclick3 can swap the label without a new
        // lookup.
        textBtnPhone.text = strLanguage1 = Lab3D.languagesDic["Phone1"];
        strLanguage2 = Lab3D.languagesDic["Phone2"];
        textMeshHaveOpen.text = strLanguage3 = Lab3D.languagesDic["HaveOpen1"];
        strLanguage4 = Lab3D.languagesDic["HaveOpen2"];
    }
}
