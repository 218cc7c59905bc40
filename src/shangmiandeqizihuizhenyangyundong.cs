/*
 * Sets up the scene's Lab3D labels and camera, then on a button press swings this object about y
 * until it hits a "qizi"-tagged body or passes 50 degrees. The zhu flag ties the parts together.
 * buttonClick sets it, Update turns the object while it is set, and the first qizi trigger clears
 * it and gives the body one push sized by the slider. The slider also switches the qizi physic
 * material between two friction levels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class shangmiandeqizihuizhenyangyundong : MonoBehaviour
{
    public float fixtime;
    public float speed = 20;
    public bool zhu = false;
    private float tmpt = 0f;
    public Slider sd;
    public GameObject gme;
    public PhysicMaterial phyMatQiZi;

    // Start is called before the first frame update
    void Start()
    {
        Lab3D.currentSceneName = "phy_chu_063";//当前场景英文名，用于索取场景归档视频
        Lab3D.currentSceneTitleName = "惯性定律";//当前场景中文名，用于索取场景归档视频
        Lab3D.currentSceneNotesName = "惯性定律";//当前场景操作笔记文档名,后面必须加“中文”两个字,用于索取场景操作文档
        Lab3D.titleNamePY = "Lab3D.vr_phy_chu_063_guanxidinglv";//配音键前辍
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0,0.1f, -0.42f);
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 255 / 255f);//默认(-1,-1,-1,-1)背景色-1默认
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f,0.11f,0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.iniTCamrea(GameObject.Find("Chu_063").GetComponent<Camera>(), 1);//第二个摄像机,可启用观察模式
    }
    // Update is called once per frame
    void Update()
    {
        // This is set again every frame, so the 1 ms physics step holds even if something else
        // changes it.
        Time.fixedDeltaTime = 0.001f;
        if (zhu)
        {
            // speed is in degrees per second. At 20 it takes about 2.5 s to pass 50 degrees with
            // no hit.
            transform.Rotate(new Vector3(0, Time.deltaTime * speed, 0));
            Vector3 eular = transform.eulerAngles;
            if (eular.y > 50)
            {
                zhu = false;
                transform.rotation = Quaternion.identity;
            }
        }
    }

    public void buttonClick()
    {
        zhu = true;
    }
    public void buttonclick2()
    {
        // Reloading the active scene puts every object back to its starting state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    void OnTriggerEnter(Collider other)
    {
        // Clearing zhu first means only one push happens per swing, even though both Enter and
        // Stay run this.
        if (other.tag == "qizi" && zhu)
        {
            zhu = false;
            transform.rotation = Quaternion.identity;
            if (CameraMain_S.IsChange)
            {
                // The push is (2v, 0, -v) for slider value v. At v = 10 it is (20, 0, -10), given
                // in a single AddForce call. Both camera states use the same push.
                other.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(sd.value * 2, 0, -sd.value));
            }
            else
            {
                other.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(sd.value * 2, 0, -sd.value));
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "qizi" && zhu)
        {
            zhu = false;
            transform.rotation = Quaternion.identity;
            if (CameraMain_S.IsChange)
            {         
                other.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(sd.value * 2, 0, -sd.value));
            }
            else
            {
                other.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(sd.value * 2, 0, -sd.value));
            }
        }
    }

    public void SliderOnValueChange()
    {
        // Values above 15 use friction 0.02; anything else, 15 included, uses 0.1.
        if (sd.value > 15)
        {
            phyMatQiZi.dynamicFriction = 0.02f;
            phyMatQiZi.staticFriction = 0.02f;
        }
        else
        {
            phyMatQiZi.dynamicFriction = 0.1f;
            phyMatQiZi.staticFriction = 0.1f;
        }
        Lab3D.isMouseCtrlButton = true;
    }
}
