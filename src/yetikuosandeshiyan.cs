/*
 * Runs a pouring demonstration whose progress is shown by advancing shader floats. Start hides the
 * pouring props and configures the shared Lab3D camera and scene texts. Update waits until the
 * user drags ShaoBei past a position threshold while Lab3D.mouseState is 0, then calls buttonclick
 * to start pouring and set b. While b is true, _DECAY, _DECAY1 and _DECAY2 on yt's material rise
 * in two speed phases, and h drives lddan's _DECAY1. The funnel and lid are moved by tweens and
 * snapped when close. OnShowClick toggles overlay objects, and buttonclick2 restarts the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class yetikuosandeshiyan : MonoBehaviour
{
    public GameObject ShaoBei;
    public GameObject PingMian;  //挡板
    public GameObject GaiZi;   //盖子
    public Transform ytboot;
    public Transform yt;
    public float speed;
    /// <summary>
    /// Written to lddan's _DECAY1 every frame. buttonclick sets it to -0.17. It rises at 0.25/s up
    /// to 0.02, then falls at 0.5/s down to -0.05 once _DECAY1 reaches 0.06.
    /// </summary>
    public float h;
    public Transform daoshui;
    public Transform daoshuishaobei;
    public Transform changjingloudou;
    public Transform lddan;
    public ParticleSystem ps; //粒子系统
    /// <summary>
    /// True from buttonclick until yt's _DECAY1 reaches 0.15. Clearing it freezes all shader and h
    /// updates.
    /// </summary>
    public bool b;
    /// <summary>
    /// Latches after the first trigger so buttonclick runs only once per scene load.
    /// </summary>
    private bool IsBegin;
    bool ShaoBeiMove = false;
    bool ChangMove = false;
    bool JiaGai = false;
    private bool isShow = false;
    public Text text;
    public GameObject showButton;
    public GameObject water;
    public GameObject bule;
    public GameObject floor;
    public GameObject waterCylider;
    // Start is called before the first frame update
    void Start()
    {
        ytboot.gameObject.SetActive(false);
        daoshui.GetComponent<Renderer>().enabled = false;
        daoshuishaobei.GetComponent<Renderer>().enabled = false;
        lddan.gameObject.SetActive(false);
        ps.gameObject.SetActive(false);
        yt.GetComponent<Renderer>().material.SetFloat("_DECAY", 0.05f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.3f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);

        Lab3D.currentSceneName = "Yetikuoshuaishiyan";
        Lab3D.currentSceneTitleName = "夜体扩散和蔓延的实验";
        Lab3D.currentSceneNotesName = "发生扩散和蔓延的条件有什么？";
        Lab3D.titleNamePY = "注意1：旋转罩使用时要垂直盖住柱形烧杯，防止水飞溅出来。";
        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera").GetComponent<Camera>(), 1);

        isShow = false;
        showButton.SetActive(false);
        floor.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (!IsBegin)
        {
            if (Lab3D.mouseState == 0)
            {
                // The beaker must be both right of x -0.07 and above y 0.26. For example, a beaker
                // at (-0.05, 0.3) starts the pour.
                if (ShaoBei.transform.position.x > -0.07f && ShaoBei.transform.position.y > 0.26f)
                {
                    ShaoBei.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 33));
                    PingMian.SetActive(false);
                    buttonclick();
                    IsBegin = true;
                }
            }
        }
        lddan.GetComponent<Renderer>().material.SetFloat("_DECAY1", h);
        // The radius is centred on the target of the tween issued further down. When that tween
        // brings the funnel near, it is sent to its lowered pose. ChangMove then stops the raise
        // tween from being issued again.
        if (Vector3.Distance(new Vector3(-0.02f, 0.4f, 0), changjingloudou.position) < 0.02f)
        {
            ChangMove = true;
            iTween.MoveTo(changjingloudou.gameObject, new Vector3(-0.129f, 0.02f, 0), 1f);
            iTween.RotateTo(changjingloudou.gameObject, new Vector3(85, 0, 0), 1f);
            JiaGai = true;
        }
        if (JiaGai)
        {
            // Within 0.1 of the rest pose, the lid is pinned there. It is made kinematic and its
            // collider is disabled so physics can no longer move it.
            if (Vector3.Distance(GaiZi.transform.position, new Vector3(-0.027f, 0.2078f, 0)) < 0.1f)
            {
                GaiZi.transform.position = new Vector3(-0.027f, 0.2078f, 0);
                GaiZi.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                GaiZi.GetComponent<Rigidbody>().isKinematic = true;
                GaiZi.GetComponent<BoxCollider>().enabled = false;
            }
        }
        if (b)
        {
            // Starting from -0.17, h reaches the 0.02 cap after about 0.76 s.
            if (h < 0.02f)
            {
                h += Time.deltaTime * 0.25f;
            }
            else
            {
                h = 0.02f;
            }
            Material material = yt.GetComponent<Renderer>().material;
            float decay1 = material.GetFloat("_DECAY1");
            float decay = material.GetFloat("_DECAY");
            float decay2 = material.GetFloat("_DECAY2");
            // The thresholds are checked from largest to smallest, so only the first match is
            // shown. For example, decay2 0.01 selects the third message. At 0 or below, no message
            // is set.
            if (decay2 > 0.02f)
            {
                TiShiCtrl.instance.TiShiMessageSet("盖上盖子");
            }
            else if (decay2 > 0.012f)
            {
                TiShiCtrl.instance.TiShiMessageSet("将水注入长颈漏斗中");
            }
            else if (decay2 > 0.008f)
            {
                TiShiCtrl.instance.TiShiMessageSet("液体浓度小的，不能通过半透膜进入浓度大的液体中");
            }
            else if (decay2 > 0.004f)
            {
                TiShiCtrl.instance.TiShiMessageSet("水通过半透膜进入漏斗，长柱形变粗，柏房变高。");
            }
            else if (decay2 > 0f)
            {
                TiShiCtrl.instance.TiShiMessageSet("将小柱形等量灌满长颈漏斗");
            }

            // In phase one, _DECAY1 and _DECAY climb together at speed units per second until
            // _DECAY1 reaches 0.06.
            if (decay1 < 0.06f)
            {
                float step = Time.deltaTime * speed;
                material.SetFloat("_DECAY1", decay1 + step);
                material.SetFloat("_DECAY", decay + step);
            }
            else
            {
                if (h > -0.05f)
                {
                    h -= Time.deltaTime * 0.5f;
                }
                else
                {
                    h = -0.05f;
                }
                daoshui.GetComponent<Renderer>().enabled = false;
                daoshuishaobei.GetComponent<Renderer>().enabled = false;
                if (!ChangMove)
                {
                    iTween.MoveTo(changjingloudou.gameObject, new Vector3(-0.02f, 0.4f, 0), 1f);
                }
                // Runs once. It swings the beaker aside, shows the concentration button and hides
                // the floor.
                if (!ShaoBeiMove)
                {
                    iTween.MoveTo(ShaoBei, new Vector3(-0.23f, 0.14f, 0), 1f);
                    iTween.RotateTo(ShaoBei, new Vector3(0, 0, 90), 1f);
                    ShaoBeiMove = true;
                    showButton.SetActive(true);
                    floor.SetActive(false);
                }
                ps.gameObject.SetActive(false);
                if (decay1 < 0.15f)
                {
                    // Phase two runs at 15% of speed, and _DECAY2 gains 0.8 of each step. For
                    // example, speed 0.1 gives _DECAY1 +0.015/s and _DECAY2 +0.012/s.
                    float step = Time.deltaTime * speed * 0.15f;
                    material.SetFloat("_DECAY1", decay1 + step);
                    material.SetFloat("_DECAY2", decay2 + step * 0.8f);
                }
                else
                {
                    b = false;
                }
            }
        }
    }
    /// <summary>
    /// Arms the pour. b is set first, so the SetActive calls below all switch the props on.
    /// </summary>
    public void buttonclick() 
    {
        b = true;
        daoshui.tag = "Untagged";
        ShaoBei.transform.position = new Vector3(-0.05f, 0.325f, 0);
        // The beaker tilts slowly, over 12 seconds. Its collider is disabled so it can no longer
        // be grabbed.
        iTween.RotateTo(ShaoBei, new Vector3(0, 0, -5), 12f);
        ShaoBei.GetComponent<BoxCollider>().enabled = false;
        ytboot.gameObject.SetActive(b);
        daoshui.GetComponent<Renderer>().enabled = b;
        Animation anim = daoshui.GetComponent<Animation>();
        anim.Play();
        // The daoshui animation plays at 35% speed.
        anim["daoshui"].speed = 0.35f;
        daoshuishaobei.GetComponent<Renderer>().enabled = b;
        lddan.gameObject.SetActive(b);
        h = -0.17f;
        ps.gameObject.SetActive(b);
    }
    public void buttonclick2()
    {
        // Stops every running tween before reloading the active scene, so the scene starts again
        // from Start.
        iTween.Stop();
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }

    /// <summary>
    /// Toggles between showing the water and bule overlays and showing waterCylider. The label text
    /// switches to match.
    /// </summary>
    public void OnShowClick()
    {
        if (!isShow)
        {
            isShow = true;
            text.text = "关闭液体变色";
            water.SetActive(true);
            bule.SetActive(true);
            Refush();
        }
        else
        {
            isShow = false;
            text.text = "显示浓度";
            water.SetActive(false);
            bule.SetActive(false);
            Refush();
        }
        waterCylider.SetActive(!isShow);
    }
    /// <summary>
    /// Each direct child of water and bule needs a MeshRenderer, because GetComponent on a child
    /// without one returns null and the enabled assignment throws.
    /// </summary>
    public void Refush()
    {
        for (int i = 0; i < water.transform.childCount; i++)
        {
            water.transform.GetChild(i).GetComponent<MeshRenderer>().enabled = isShow;
        }
        for (int i = 0; i < bule.transform.childCount; i++)
        {
            bule.transform.GetChild(i).GetComponent<MeshRenderer>().enabled = isShow;
        }
    }
}
