/*
 * Runs a lab scene where clicking a button or tile plays a knock sound, shakes a stand and pushes
 * a ping-pong ball, with a slider setting volume, push force and shake size. Update turns clicks
 * into buttonclick1 calls by raycast and applies a single push while the ball touches the tile
 * "cizhuan2". It also slides the stand's grandparent to x = -0.065 and then back to x = 0.0407. A
 * click while the sound plays stops it and resets the stand. Start must run first, since it caches
 * the Rigidbody and the language strings.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class xiangduyushengmeyouguan : MonoBehaviour
{
    Vector3 chushi;
    public GameObject Hand;                     //手柄
    private bool IsWen;

    public Text Dian;         //UI对话框   
    public Transform chuzi;

    public Transform yingcha;
    public Transform pingpangqiu;   //乒乓球
    public Transform dot; //乒乓球临时对象
    
    public AudioClip theSound;
    public Slider sd;   //滑动条
    public AudioSource ads;      //音量大小

    public float all;       //所有的
    private float speed;    //速度
    private float speed2;    //速度
    public bool isjiechu;   //判断是否碰到瓷砖
    public float force;     //力的大小
    public float forceSpeed;
    public float forceTotalSpeed;
    
    public bool canTan;     //是否可以弹起
    
    private bool isMove;    //是否移动至初始位置
    private bool isReturn;  //是否返回，即是否在随后时间内进行判断
    private Rigidbody rigidPingPangQiu; 
    
    public Text textBtnForce;  // 初始施力按钮引用
    public Text textBtnKnock;  // 敲击瓷砖按钮引用
    public Text textBtnReset;  // 重置按钮引用

    private string strLanguage1;
    private string strLanguage2;

    //得到起始位置
    void Start()
    {
        chushi = pingpangqiu.transform.position;

        // Cached so Update can test drag and velocity each frame without looking it up again.
        rigidPingPangQiu = pingpangqiu.GetComponent<Rigidbody>();

        //设备中心
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.35f, 0.0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f, 1.0f);

        //得到该场景名
        Lab3D.currentSceneName = "44_xiangduyushengmeyouguan";
        Lab3D.currentSceneTitleName = "相对于乒乓球临桌和地面，敲击瓷砖时，声音有无变化";

        Lab3D.currentSceneNotesName = "xiangduyushengmeyouguan";
        Lab3D.titleNamePY = "xiangduyushengmeyouguan";

        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        // Must come after currentSceneName is set above, because the language table is loaded by
        // that name.
        ChangeLanguage();
    }

    //接收点击
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // A hit on the collider "anniu_2", or on any collider whose parent is named
                // "dian", acts like the button.
                if (hit.collider.name == "anniu_2")
                {
                    buttonclick1();
                }
                else if (hit.collider.transform.parent != null)
                {
                    if (hit.collider.transform.parent.name == "dian")
                    {
                        buttonclick1();
                    }
                }
            }
        }

        dot.position = pingpangqiu.transform.position;

        // canTan is set by buttonclick1 and cleared here, so each click pushes the ball at most
        // once. Both branches push the same way. Slider 0.5 gives force 2 and a push of -1 on x.
        if (isjiechu == true)
        {
            if (canTan)
            {
                if (CameraMain_S.IsChange == true)
                {
                    pingpangqiu.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(-force * 0.5f, 0, 0));
                }
                else
                {
                    pingpangqiu.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(-force * 0.5f, 0, 0));
                }
                canTan = false;
            }
        }

        // Once the sound ends, the prompt returns to the knock text.
        if (!ads.isPlaying)
        {
            Dian.text = strLanguage1;
        }
        
        //调下时，将乒乓球调回抬起时的的位置
        if (isMove)
        {
            // Each frame covers 3% of the remaining distance to x = -0.065 and stops within 0.001
            // of it.
            yingcha.transform.parent.parent.position = Vector3.Lerp(yingcha.transform.parent.parent.position, new Vector3(-0.065f, yingcha.transform.parent.parent.position.y, yingcha.transform.parent.parent.position.z), 0.03f);
            if (Mathf.Abs(yingcha.transform.parent.parent.position.x + 0.065f) <= 0.001f)
            {
                isMove = false;
            }
        }

        // Reads the quaternion's z component, which is 0 when the stand has no tilt about z.
        // Unrotated and at -0.065, the return move starts and drag is set to 1.
        if (yingcha.gameObject.transform.rotation.z == 0)
        {
            if (Mathf.Abs(yingcha.transform.parent.parent.position.x + 0.065f) <= 0.001f)
            {
                isReturn = true;
                rigidPingPangQiu.drag = 1;
            }
        }

        if (isReturn)
        {
            yingcha.transform.parent.parent.position = Vector3.Lerp(yingcha.transform.parent.parent.position, new Vector3(0.0407f, yingcha.transform.parent.parent.position.y, yingcha.transform.parent.parent.position.z), 0.03f);
            if (Mathf.Abs(yingcha.transform.parent.parent.position.x - 0.0407f) <= 0.001f)
            {
                isReturn = false;
            }
        }

        // Drag 1 works as a flag. When the ball comes to rest, which Unity's Vector3 == judges
        // with a small tolerance, drag and rotation are reset.
        if (rigidPingPangQiu.drag == 1 && rigidPingPangQiu.velocity == Vector3.zero)
        {
            rigidPingPangQiu.drag = 0;
            pingpangqiu.transform.localEulerAngles = Vector3.zero;
        }
    }

    //点击按键
    public void buttonclick1()
    {
        // A second click while the sound plays stops the sound and tweens, and later2 levels the
        // stand after 0.3 s.
        if (ads.isPlaying)
        {
            ads.Stop();
            iTween.Stop();
            StartCoroutine(later2());
            Dian.text = strLanguage1;
            IsWen = true;
            Hand.SetActive(true);
            pingpangqiu.GetComponent<Rigidbody>().drag = 0;
            return;
        }
        Dian.text = strLanguage2;
        IsWen = false;
        // speed comes only from valuechange. It stays 0 until the slider changes, and a louder
        // setting gives a shorter punch.
        iTween.PunchRotation(chuzi.gameObject, new Vector3(0, 0, 25), speed);
        // Shake size is twice the slider value in degrees, and it lasts 4 seconds.
        iTween.ShakeRotation(yingcha.gameObject, new Vector3(0, 0, 1f * sd.value * 2), 4f);
        ads.volume = sd.value;
        force = 4 * sd.value;
        forceSpeed = forceTotalSpeed * sd.value;
        ads.clip = theSound;
        ads.Play();
        ads.pitch = 0.7f;
        canTan = true;
        StartCoroutine(later());
        // Clearing isReturn keeps an unfinished return move from fighting the new move left.
        isReturn = false;
    }

    IEnumerator later()
    {
        yield return new WaitForSeconds(0.3f);
        isMove = true;
    }

    IEnumerator later2()
    {
        yield return new WaitForSeconds(0.3f);
        yingcha.gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
        Hand.SetActive(false);
    }

    public void valuechange()
    {
        // Slider 0.8 gives a punch time of 0.2 s.
        speed = 1 - sd.value;
    }

    //检测是否碰到瓷砖
    void OnCollisionEnter(Collision other)
    {
        if (other.collider.name == "cizhuan2")
        {
            isjiechu = true;
        }
    }

    void OnCollisionExit(Collision other)
    {
        if (other.collider.name == "cizhuan2")
        {
            isjiechu = false;
        }
    }

    //重新开始
    public void Again()
    {
        iTween.Stop();
        //点击重新开始重载船场景
        Scene scene;//Unity  场景对象  
        // Lab3D.labObjs is emptied before the same scene reloads, so the new load starts from an
        // empty list.
        Lab3D.labObjs.Clear();
        scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }

    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        textBtnForce.text = Lab3D.languagesDic["施加作用力"];
        textBtnReset.text = Lab3D.languagesDic["重置"];
        strLanguage1 = Lab3D.languagesDic["敲击瓷砖"];
        strLanguage2 = Lab3D.languagesDic["小球下落"];
        // The knock button and the idle prompt share one string.
        textBtnKnock.text = strLanguage1;
    }
}
