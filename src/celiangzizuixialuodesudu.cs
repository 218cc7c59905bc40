/*
 * Simulates two bodies dropped side by side from a height set by a slider, each slowed by a
 * vertical drag force of a different strength, and times the fall. Moving the slider (or dragging
 * the line marker) calls TiQiZhiZhui, which puts both bodies back at the chosen height, clears the
 * earlier run and arms the drop; buttonclick then starts the drop once. While isDrop is set,
 * FixedUpdate applies the drag forces, leaves a timed marker copy of each body every 0.2 s, and
 * shows the elapsed time beside each body when it lands. Update drives the height and timer
 * readouts and keeps the line marker and the slider in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class celiangzizuixialuodesudu : MonoBehaviour
{

    public static celiangzizuixialuodesudu instance;
    public GameObject T1;
    public GameObject T2;
    int i;
    public Text Hight;
    public Text JiShi;
    float Jitime;
    public Transform zcp1;
    public Transform zcp2;
    public Transform perp1;
    public Transform perp2;
    public Transform line;
    public Slider sd;
    /// <summary>
    /// Holds the marker clones left along each body's path, so that TiQiZhiZhui can destroy them on
    /// the next reset.
    /// </summary>
    ArrayList snap1 = new ArrayList();
    ArrayList snap2 = new ArrayList();
    bool isDrop;


    /// <summary>
    /// Starts true, so buttonclick does nothing until the slider has changed at least once and
    /// cleared it.
    /// </summary>
    bool isDropClamp = true;
    public float tmpt = 0;
    public float tmpt2 = 0, tmpt3, tmpt1 = 0;




    Quaternion Rota1, Rota2;
    public float xSpeed = 10;

    public float rotateSpeed = 1.0f;  // 圆周上转动的速度

    public Text totalTimeText;
    public TextMesh downLeftText;
    public TextMesh downRightText;
    public List<Text> listText;
    void Start()
    {
        Lab3D.labScene.backGroundColor1 = new Color(0.19607843137254902f, 0.19607843137254902f, 0.19607843137254902f, 1f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("CameraManager/5/CameraActionE/CameraOculus/CenterEyeAnchor").GetComponent<Camera>(), 1);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0, 1.25f, -1.22f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.82f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        sd.onValueChanged.AddListener(OnSliderValueChange);
        Lab3D.titleNamePY = "T1";

        instance = this;
        Rota1 = zcp1.transform.rotation;
        Rota2 = zcp2.transform.rotation;
        Lab3D.currentSceneNotesName = "Base";
        Lab3D.currentSceneName = "phy_chu_090";
        Lab3D.currentSceneTitleName = "P1";
        // Each listed Text's current content is used as the lookup key, so the strings set in the
        // editor must be the keys.
        ChangeLanguage();
        Lab3D.labScene.maxCameraPosition1 = new Vector3(3.0f, 2.0f, 4);

        zcp1.GetComponent<Rigidbody>().isKinematic = false;
        zcp2.GetComponent<Rigidbody>().isKinematic = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the slider value as a percentage, e.g. 0.753 becomes "75.3%".
        Hight.text = (100 * sd.value).ToString("F1") + "%";
        Vector3 pos1 = zcp2.position;
        Vector3 pos2 = zcp1.position;
        // The timer keeps running until both bodies are at or below 0.01 in height.
        if (pos1.y > 0.01f || pos2.y > 0.01f)
        {
            if (isDrop)
            {
                tmpt1 += Time.deltaTime;
                totalTimeText.text = tmpt1.ToString("F2") + "S";
            }
        }
        // While the line sits on layer 8 and the mouse state is 1, the line's height sets the
        // slider and resets the run; otherwise the line is moved back to the slider's height.
        if (line.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            sd.value = line.position.y;
            TiQiZhiZhui();
        }
        else
        {
            line.gameObject.layer = 0;
            line.position = new Vector3(0, sd.value, 0);
        }
    }



    void FixedUpdate()
    {//固定帧工作
        if (isDrop)
        {
            tmpt += Time.deltaTime;
            tmpt2 += Time.deltaTime;
            tmpt3 += Time.deltaTime;
            // Jitime advances in fixed 0.2 steps rather than by the measured time, so the marker
            // labels read 0.2, 0.4 and so on.
            if (tmpt3 >= 0.2f)
            {
                tmpt3 = 0;
                Vector3 pos1 = zcp2.position;
                Vector3 pos2 = zcp1.position;
                if (pos1.y > 0.01f || pos2.y > 0.01f)
                {
                    Jitime += 0.2f;
                }
            }

            if (zcp1.position.y > 0.01f)
            {
                zcp1.GetComponent<Rigidbody>().isKinematic = false;
                // The upward force is proportional to the falling speed, e.g. vy = -2 gives +20.6
                // here against +14 on zcp2, so zcp1 is slowed more.
                zcp1.GetComponent<Rigidbody>().AddForce(new Vector3(0, -zcp1.GetComponent<Rigidbody>().velocity.y * 10.3f, 0));
                // The integer overload of Random.Range excludes its upper bound, so the body turns
                // by -1, 0 or +1 times the rotation step.
                zcp1.Rotate(Vector3.up, Time.deltaTime * rotateSpeed * UnityEngine.Random.Range(-1, 2), Space.World);
                if (tmpt >= 0.2f)
                {
                    tmpt = 0;
                    Transform perpClone1 = Instantiate(perp1, zcp1.position, zcp1.rotation);
                    perpClone1.GetChild(0).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0}S", Jitime);
                    // Turns the label toward a point just above the body, using Vector3.back as
                    // the up direction.
                    perpClone1.GetChild(0).LookAt(zcp1.position + Vector3.up, Vector3.back);
                    snap1.Add(perpClone1);
                }
            }
            else if (downLeftText.gameObject.activeSelf == false)
            {
                downLeftText.gameObject.SetActive(true);
                downLeftText.text = string.Format("{0}S", tmpt1);
            }

            if (zcp2.position.y > 0.01f)
            {
                zcp2.GetComponent<Rigidbody>().isKinematic = false;
                zcp2.GetComponent<Rigidbody>().AddForce(new Vector3(0, -zcp2.GetComponent<Rigidbody>().velocity.y * 7, 0));
                zcp2.Rotate(Vector3.up, Time.deltaTime * rotateSpeed * UnityEngine.Random.Range(-1, 2), Space.World);
                if (tmpt2 >= 0.2f)
                {
                    tmpt2 = 0;
                    Transform perpClone2 = Instantiate(perp2, zcp2.position, zcp2.rotation);
                    perpClone2.GetChild(0).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0}S", Jitime);
                    perpClone2.GetChild(0).LookAt(zcp2.position + Vector3.up, Vector3.back);
                    snap2.Add(perpClone2);
                }
            }
            else if (downRightText.gameObject.activeSelf == false)
            {
                downRightText.gameObject.SetActive(true);
                downRightText.text = string.Format("{0}S", tmpt1);
            }
        }
        else
        {
            // Outside a drop, both bodies are held still with zero velocity and put to sleep, so
            // they stay at the height the slider set.
            zcp1.GetComponent<Rigidbody>().velocity = Vector3.zero;
            zcp2.GetComponent<Rigidbody>().velocity = Vector3.zero;
            zcp1.GetComponent<Rigidbody>().Sleep();
            zcp2.GetComponent<Rigidbody>().Sleep();
        }
    }

    //通过代码，实现球块的加载和球偏的放置
    public void buttonclick()
    {
        if (!isDropClamp)
        {
            isDrop = true;
            isDropClamp = true;
            // The first pair of markers is placed at the start position. Waking the bodies lets
            // FixedUpdate's drop branch move them.
            Transform perpClone1 = Instantiate(perp1, zcp1.position, zcp1.rotation);
            snap1.Add(perpClone1);
            Transform perpClone2 = Instantiate(perp2, zcp2.position, zcp2.rotation);
            snap2.Add(perpClone2);
            zcp1.GetComponent<Rigidbody>().WakeUp();
            zcp2.GetComponent<Rigidbody>().WakeUp();
        }
    }

    //记录下落时间的函数

    public void JiLu()
    {
        if (isDrop == false)
        {
            return;
        }
        // Writes the current JiShi text to T2 on the first call and to T1 on the second. Later
        // calls do nothing until TiQiZhiZhui sets i back to 0.
        if (i == 0)
        {
            T2.GetComponent<TextMesh>().text = JiShi.text;
            i = 1;
        }
        else if (i == 1)
        {
            T1.GetComponent<TextMesh>().text = JiShi.text;
            i = 2;
        }
    }

    public void buttonclick2()
    { //通过代码重新加载场景

        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }

    public void OnSliderValueChange(float f)
    {
        TiQiZhiZhui();
        // Clearing the flag lets the next buttonclick start a drop from the new height.
        isDropClamp = false;
    }

    //实现球块的提起和高度的自由修改

    public void TiQiZhiZhui()
    {
        Jitime = 0;
        i = 0;
        T2.GetComponent<TextMesh>().text = string.Empty;
        T1.GetComponent<TextMesh>().text = string.Empty;
        // Places the bodies 0.2 apart on the x axis at the slider height and restores their
        // starting rotations.
        zcp1.position = new Vector3(-0.1f, sd.value, 0);
        zcp2.position = new Vector3(0.1f, sd.value, 0);
        zcp1.GetComponent<Rigidbody>().isKinematic = false;
        zcp2.GetComponent<Rigidbody>().isKinematic = false;
        zcp1.transform.rotation = Rota1;
        zcp2.transform.rotation = Rota2;
        isDrop = false;
        totalTimeText.text = string.Empty;
        tmpt1 = 0;
        downRightText.gameObject.SetActive(false);
        downLeftText.gameObject.SetActive(false);
        // Only snap1's count is checked, and both lists are emptied inside this block.
        if (snap1.Count > 0)
        {
            foreach (Transform snapshot in snap1)
            {
                DestroyImmediate(snapshot.gameObject);
            }
            foreach (Transform snapshot2 in snap2)
            {
                DestroyImmediate(snapshot2.gameObject);
            }
            snap1.Clear();
            snap2.Clear();

        }
    }
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        for (int i = 0; i < listText.Count; i++)
        {
            listText[i].text = Lab3D.languagesDic[listText[i].text];
        }
    }
}
