/*
 * Runs an interactive Unity lab scene whose slider sets the height of a moving object (mbgd)
 * relative to a marker (gmeDot), with measurement arrows, a height label and tip objects that
 * follow it. Once mbgd drops below the marker while gmeWater is active, Update starts a draining
 * phase: gmeWater shrinks, one shader fill level falls and another rises, and a timer scaled by a
 * second slider picks timed tip messages. The phase ends when gmeWater reaches zero scale.
 * ShowText toggles the explanatory overlays through IsShow, and click reloads the scene to reset
 * everything.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public partial class dishuishiyan : MonoBehaviour
{
    Vector3 ys;
    public Transform mbgd;
    public Slider sd;
    public GameObject ds;
    public Transform shui, panshui;
    float h;
    float ysh;
    float sy;
    float yssy;
    public Text textExample;
    public GameObject gmeTextH;
    TextMesh textmesh_h;
    public GameObject gmeJianTouUp;
    public GameObject gmeJianTouDown;
    public GameObject TipsUp;
    public GameObject TipsDown;
    public GameObject TextAdd;
    public GameObject TextDele;
    public GameObject gmeMessage;
    public List<GameObject> List3Dtext;
    bool IsShow=false;
    bool isStart=false;
    public Slider sliderTime;
    public GameObject gmeWater;
    public GameObject gmeDot;
    public GameObject gmeTextMessage;
    public float timeAll;
    // Use this for initialization
    void Start()
    {
        // Queue 3500 is above Unity's Transparent queue (3000), so these meshes draw after
        // transparent geometry.
        gmeJianTouUp.transform.GetChild(0).GetComponent<MeshRenderer>().material.renderQueue = 3500;
        gmeJianTouDown.transform.GetChild(0).GetComponent<MeshRenderer>().material.renderQueue = 3500;
        gmeTextH.GetComponent<MeshRenderer>().material.renderQueue = 3500;
         Lab3D.currentSceneName = "SceneName";
         Lab3D.currentSceneTitleName = "浊度测试题目";
         Lab3D.currentSceneNotesName = "浊度测试注意事项";
        List3Dtext[7].GetComponent<MeshRenderer>().material.renderQueue = 3500;
        List3Dtext[1].transform.Find("Text (2)").GetComponent<MeshRenderer>().material.renderQueue = 3500;


        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.18f, -0.5f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.15f, 0);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        textmesh_h = gmeTextH.GetComponent<TextMesh>();
        ys = mbgd.position;
        // Starting fill levels; Update reads the shui value back each frame, so drainage
        // accumulates from here.
        ysh = 0.023f;
        shui.GetComponent<Renderer>().material.SetFloat("_FillRate", ysh);
        yssy = -0.0055f;
        panshui.GetComponent<Renderer>().material.SetFloat("_FillRate", yssy);
        
        Lab3D.titleNamePY = "http://files.example/experiment_background/A2_L0_浊度测试题目.jpg";
        Lab3D.labScene.backGroundColor1 = new Color(50 / 255f, 50 / 255f, 50 / 255f, 1f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
    }

    // Update is called once per frame
    void Update()
    {
        // The slider value is used directly as mbgd's world Y.
        mbgd.position = new Vector3(mbgd.position.x, sd.value, mbgd.position.z);

        // Label size grows 0.06 per unit above 0.08: slider 0.1 gives 0.0003 + 0.02 × 0.06 =
        // 0.0015.
        if (sd.value - 0.08f > 0)
        {
            textmesh_h.characterSize = 0.0003f + (sd.value - 0.08f) * 0.06f;
        }
        else
        {
            // Below the marker this product turns negative; the 180° roll below keeps the label in
            // step with that side.
            textmesh_h.characterSize = (sd.value - gmeDot.transform.position.y) * 0.026f;
        }

        if (sd.value - gmeDot.transform.position.y > 0)
        {
            gmeTextH.transform.localEulerAngles = Vector3.zero;
        }
        else
        {
            gmeTextH.transform.localEulerAngles = new Vector3(0, 0, 180);
        }

        // TipsDown latches. Once it is active, the first condition fails and the else branch keeps
        // it on until IsShow turns false.
        if (IsShow)
        {
            if (mbgd.position.y > gmeDot.transform.position.y && !TipsDown.activeSelf)
            {
                TipsUp.SetActive(true);
                TipsDown.SetActive(false);
                TextDele.SetActive(true);
                TextAdd.SetActive(false);
            }
            else
            {
                TipsDown.SetActive(true);
                TipsUp.SetActive(false);
                TextDele.SetActive(false);
                TextAdd.SetActive(true);
            }
        }
        else
        {
            TipsDown.SetActive(IsShow);
            TipsUp.SetActive(IsShow);
            TextDele.SetActive(IsShow);
            TextAdd.SetActive(IsShow);
        }

        // Keeps the height label centred between the two arrows.
        gmeTextH.transform.position = new Vector3(gmeTextH.transform.position.x, ( gmeJianTouDown.transform.position.y+ gmeJianTouUp.transform.position.y)/2, gmeTextH.transform.position.z);
        // Arrow size tracks the slider: 0.1 gives 1 + 100 × 0.02 = 3.
        gmeJianTouUp.transform.localScale = new Vector3(1+100*(sd.value-0.08f), 1+100 * (sd.value - 0.08f), gmeJianTouUp.transform.localScale.z);
        gmeJianTouDown.transform.localScale = new Vector3(1 + 100 * (sd.value - 0.08f), 1 + 100 * (sd.value - 0.08f), gmeJianTouDown.transform.localScale.z);

        h = shui.GetComponent<Renderer>().material.GetFloat("_FillRate");

        // Only this sets isStart, so raising the slider again does not stop a running drain. Once
        // gmeWater is inactive, a new drain can only begin after a reload.
        if (mbgd.position.y < gmeDot.transform.position.y && gmeWater.activeSelf)
        {
            isStart = true;
        }

        if (isStart)
        {
            ds.SetActive(true);
            // Shrinks by sliderTime/400 per second; sliderTime 2 removes 0.005 of Y scale each
            // second.
            gmeWater.transform.localScale -= new Vector3(0, Time.deltaTime * sliderTime.value / 400, 0);
            shui.GetComponent<Renderer>().material.SetFloat("_FillRate", h - Time.deltaTime * 0.0001f);
            sy = panshui.GetComponent<Renderer>().material.GetFloat("_FillRate");
            panshui.GetComponent<Renderer>().material.SetFloat("_FillRate", sy + Time.deltaTime * 0.00002f);
            // Simulated time runs at 2 × sliderTime per real second, so at 1 the 60 threshold
            // arrives after 30 seconds.
            timeAll += Time.deltaTime * sliderTime.value * 2;
            gmeTextMessage.SetActive(true);

            if (timeAll > 0 && timeAll < 60)
            {
                TiShiCtrl.instance.TiShiMessageSet("计时提示一");
            }
            else if (timeAll >= 60 && timeAll < 300)
            {
                TiShiCtrl.instance.TiShiMessageSet("计时提示二");
            }
            else if (timeAll >= 300 && timeAll < 600)
            {
                TiShiCtrl.instance.TiShiMessageSet("计时提示三");
            }
            else if (timeAll >= 600)
            {
                TiShiCtrl.instance.TiShiMessageSet("计时提示四");
            }

            // Near empty, MoveTowards pulls every scale component toward zero by 0.02 per frame.
            // It returns the target exactly once within that step, so the equality check below
            // does succeed.
            if (gmeWater.transform.localScale.y <= 0.01f)
            {
                gmeWater.transform.localScale = Vector3.MoveTowards(gmeWater.transform.localScale, Vector3.zero, 0.02f);
                if (gmeWater.transform.localScale == Vector3.zero)
                {
                    gmeWater.SetActive(false);
                    ds.SetActive(false);
                    isStart = false;
                }
            }
        }
    }
    public void click()
    {
        // Reloading the active scene resets all fields, including timeAll and the fill levels.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    /// <summary>
    /// Shows or hides the explanatory overlays; the button caption and every listed 3D text follow
    /// the new IsShow value.
    /// </summary>
    public void ShowText()
    {
        IsShow = !IsShow;
        
        textExample.text = IsShow ? "点击关闭实验轻质文字" : "点击打开实验原理";

        for (int i = 0; i < List3Dtext.Count; i++)
        {
            List3Dtext[i].SetActive(IsShow);
        }

        gmeMessage.SetActive(IsShow);
        gmeTextH.SetActive(IsShow);
        gmeJianTouDown.SetActive(IsShow);
        gmeJianTouUp.SetActive(IsShow);
    }
}
