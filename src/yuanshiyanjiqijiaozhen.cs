/*
 * Drives a Unity scene in which a slider moves a target point along the x axis, and four lines
 * from fixed corner dots are re-aimed at that point every frame. Start sets up the camera, scene
 * globals, render order and localized text. Update has two modes, chosen by whether aotoujing is
 * active. When inactive, the point follows houjudian plus the slider value. When active, it
 * follows judian offset by how far the slider has moved since buttonclick stored its value in
 * S_Num. FX_3DLine places each line's end dot where the line to the target crosses a fixed plane.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class yuanshiyanjiqijiaozhen : MonoBehaviour {
    /// <summary>
    /// Target point recomputed at the start of each Update branch; every line rotation and the
    /// extension block below read it.
    /// </summary>
    Vector3 JLJD;

    /// <summary>
    /// Multiplier that turns the distance from an extension line to judian into that line's x
    /// scale.
    /// </summary>
    public float xi;
    public GameObject Xuline;
    public Text Tishi;
    public GameObject[] Line_YanChang;
    public GameObject Line1;//第一条线
    public GameObject Line2;
    public GameObject Line3;
    public GameObject Line4;
    float XuDis;
    public Transform dot1_2;
    public Transform dot2_2;
    public Transform dot3_2;
    public Transform dot4_2;
    public Transform dot1_2_1;
    public Transform dot2_2_1;
    public Transform dot3_2_1;
    public Transform dot4_2_1;
    public Transform dot1_3;
    public Transform dot2_3;
    public Transform dot3_3;
    public Transform dot4_3;
    public Transform aotoujing;
    public Transform judian;
    public Transform houjudian;
    public Text txt;
    public Slider sd; // 滑动条

    public Transform jingZhuangTi;
    /// <summary>
    /// Slider value stored when aotoujing is switched on, and reset to 0 when it is switched off;
    /// subtracting it makes the active-mode target start exactly at judian.
    /// </summary>
    float S_Num;
    public MeshRenderer render1;
    public MeshRenderer render2;


    public Text textAdjust;

    private string strLanguage1;
    private string strLanguage2;
    private string strLanguage3;
    private string strLanguage4;
    private string strLanguage5;
	// Use this for initialization
	void Start () {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f); //相机初始化
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(30f / 255f, 30f / 255f, 30f / 255f);
        Lab3D.currentSceneName = "yuanshiyanjiqijiaozhen";
        Lab3D.currentSceneTitleName = "原始研究器计弯器校真演示";
        Lab3D.currentSceneNotesName = "操作说明：";
        Lab3D.titleNamePY = "原始研究器计弯器校正演示";
        // In Unity, a higher render queue is drawn later, so render2 (3200) draws over render1
        // (3100).
        render1.material.renderQueue = 3100;
        render2.material.renderQueue = 3200;
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        // Must follow the assignment of currentSceneName, because ChangeLanguage loads its strings
        // by that name.
        ChangeLanguage();
     }
	
	// Update is called once per frame
	void Update () {
        // Widens x and narrows z as the slider grows; for example, a value of 0.1 gives an x scale
        // of 2.75 and a z scale of 3.5.
        jingZhuangTi.localScale = new Vector3(2.15f + sd.value * 6f, jingZhuangTi.localScale.y, 4.5f - sd.value * 10f);
        if (aotoujing.gameObject.activeSelf)
        {
            Vector3 basePoint = judian.position;
            // The target's x is judian.x + (sd.value - S_Num), so its sign relative to judian
            // follows the slider movement since the toggle; for example, S_Num 0.02 and slider
            // 0.05 put it 0.03 past judian.
            JLJD = new Vector3(basePoint.x - S_Num + sd.value, basePoint.y, basePoint.z);
            // The _2 and _2_1 corner dots are reset to the same fixed world positions every frame,
            // with a smaller spread than in the inactive mode.
            dot1_2.position = new Vector3(-0.095f, 0.175f, 0.021f);
            dot2_2.position = new Vector3(-0.095f, 0.175f, -0.021f);
            dot3_2.position = new Vector3(-0.095f, 0.126f, -0.021f);
            dot4_2.position = new Vector3(-0.095f, 0.126f, 0.021f);
            dot1_2_1.position = new Vector3(-0.095f, 0.175f, 0.021f);
            dot2_2_1.position = new Vector3(-0.095f, 0.175f, -0.021f);
            dot3_2_1.position = new Vector3(-0.095f, 0.126f, -0.021f);
            dot4_2_1.position = new Vector3(-0.095f, 0.126f, 0.021f);
            // Slider below its stored value: the four end dots collapse onto the target and the
            // dashed object is hidden. The message is re-sent every frame with argument 4.
            if (JLJD.x < judian.position.x)
            {
                TiShiCtrl.instance.TiShiMessageSet(strLanguage4, 4f);
                dot1_3.position = new Vector3(basePoint.x - S_Num + sd.value, basePoint.y, basePoint.z);
                dot2_3.position = new Vector3(basePoint.x - S_Num + sd.value, basePoint.y, basePoint.z);
                dot3_3.position = new Vector3(basePoint.x - S_Num + sd.value, basePoint.y, basePoint.z);
                dot4_3.position = new Vector3(basePoint.x - S_Num + sd.value, basePoint.y, basePoint.z);
                Xuline.SetActive(false);
            }
            else if (JLJD.x > judian.position.x)
            {
                TiShiCtrl.instance.TiShiMessageSet(strLanguage3, 4f);
                Xuline.SetActive(true);
                // Every FX_3DLine call in this file passes the same key and 0.1174, so the end dot
                // always lands where the line meets the plane x = 0.1174.
                FX_3DLine(dot1_2_1.position, JLJD, EncodedStrings.Decoder.Get(36196), 0.1174f, dot1_3.gameObject);
                XuDis = Vector3.Distance(dot1_3.position, JLJD);
                Line1.transform.position = dot1_3.position;
                // Turns the object's local up axis to point from its end dot toward the target.
                Line1.transform.rotation = Quaternion.FromToRotation(Vector3.up, JLJD - Line1.transform.position);
                // The length maps linearly from the distance: 0.1 gives a y scale of 0.48, and
                // 0.023 gives 0.48 - 0.38 = 0.10.
                Line1.transform.localScale = new Vector3(0.1f, 0.48f - (0.1f - XuDis) * 0.38f / 0.077f, 0.1f);
                FX_3DLine(dot2_2_1.position, JLJD, EncodedStrings.Decoder.Get(36196), 0.1174f, dot2_3.gameObject);
                Line2.transform.position = dot2_3.position;
                Line2.transform.rotation = Quaternion.FromToRotation(Vector3.up, JLJD - Line2.transform.position);
                Line2.transform.localScale = new Vector3(0.1f, 0.48f - (0.1f - XuDis) * 0.38f / 0.077f, 0.1f);
                FX_3DLine(dot3_2_1.position, JLJD, EncodedStrings.Decoder.Get(36196), 0.1174f, dot3_3.gameObject);
                Line3.transform.position = dot3_3.position;
                Line3.transform.rotation = Quaternion.FromToRotation(Vector3.up, JLJD - Line3.transform.position);
                Line3.transform.localScale = new Vector3(0.1f, 0.48f - (0.1f - XuDis) * 0.38f / 0.077f, 0.1f);
                FX_3DLine(dot4_2_1.position, JLJD, EncodedStrings.Decoder.Get(36196), 0.1174f, dot4_3.gameObject);
                Line4.transform.position = dot4_3.position;
                Line4.transform.rotation = Quaternion.FromToRotation(Vector3.up, JLJD - Line4.transform.position);
                Line4.transform.localScale = new Vector3(0.1f, 0.48f - (0.1f - XuDis) * 0.38f / 0.077f, 0.1f);
            }
            else
            {
                TiShiCtrl.instance.TiShiMessageSet(strLanguage5, 4f);
            }
        }
        else
        {
            Xuline.SetActive(true);
            Vector3 basePoint = houjudian.position;
            // In inactive mode, the target is houjudian moved by the raw slider value, with no
            // stored offset.
            JLJD = new Vector3(basePoint.x + sd.value, basePoint.y, basePoint.z);
            dot1_2.position = new Vector3(-0.095f, 0.179f, 0.025f);
            dot2_2.position = new Vector3(-0.095f, 0.179f, -0.025f);
            dot3_2.position = new Vector3(-0.095f, 0.122f, -0.025f);
            dot4_2.position = new Vector3(-0.095f, 0.122f, 0.025f);
            dot1_2_1.position = new Vector3(-0.095f, 0.179f, 0.025f);
            dot2_2_1.position = new Vector3(-0.095f, 0.179f, -0.025f);
            dot3_2_1.position = new Vector3(-0.095f, 0.122f, -0.025f);
            dot4_2_1.position = new Vector3(-0.095f, 0.122f, 0.025f);
            FX_3DLine(dot1_2_1.position, JLJD, EncodedStrings.Decoder.Get(36196), 0.1174f, dot1_3.gameObject);
            XuDis = Vector3.Distance(dot1_3.position, JLJD);
            Line1.transform.position = dot1_3.position;
            Line1.transform.rotation = Quaternion.FromToRotation(Vector3.up, JLJD - Line1.transform.position);
            Line1.transform.localScale = new Vector3(0.1f, 0.48f - (0.1f - XuDis) * 0.38f / 0.077f, 0.1f);
            FX_3DLine(dot2_2_1.position, JLJD, EncodedStrings.Decoder.Get(36196), 0.1174f, dot2_3.gameObject);
            Line2.transform.position = dot2_3.position;
            Line2.transform.rotation = Quaternion.FromToRotation(Vector3.up, JLJD - Line2.transform.position);
            Line2.transform.localScale = new Vector3(0.1f, 0.48f - (0.1f - XuDis) * 0.38f / 0.077f, 0.1f);
            FX_3DLine(dot3_2_1.position, JLJD, EncodedStrings.Decoder.Get(36196), 0.1174f, dot3_3.gameObject);
            Line3.transform.position = dot3_3.position;
            Line3.transform.rotation = Quaternion.FromToRotation(Vector3.up, JLJD - Line3.transform.position);
            Line3.transform.localScale = new Vector3(0.1f, 0.48f - (0.1f - XuDis) * 0.38f / 0.077f, 0.1f);
            FX_3DLine(dot4_2_1.position, JLJD, EncodedStrings.Decoder.Get(36196), 0.1174f, dot4_3.gameObject);
            Line4.transform.position = dot4_3.position;
            Line4.transform.rotation = Quaternion.FromToRotation(Vector3.up, JLJD - Line4.transform.position);
            Line4.transform.localScale = new Vector3(0.1f, 0.48f - (0.1f - XuDis) * 0.38f / 0.077f, 0.1f);
            // Runs while aotoujing is hidden, so its width is already set when it is shown; slider
            // 0.04 gives 0.4, and -0.04 gives 0.1.
            aotoujing.localScale = new Vector3(0.4f - 0.3f * (0.04f - sd.value) / 0.08f, aotoujing.localScale.y, aotoujing.localScale.z);
        }
        // Runs after either mode. When the target lies behind judian, it shows four extension
        // objects, and Line_YanChang must hold at least four entries.
        if (JLJD.x < judian.position.x)
        {
            int h;
            for (h = 0; h < 4; h++)
            {
                Line_YanChang[h].SetActive(true);
                Line_YanChang[h].transform.position = new Vector3(dot1_3.position.x, JLJD.y, JLJD.z);
                // Each extension's x scale is its distance to judian times xi.
                Line_YanChang[h].transform.localScale = new Vector3(Vector3.Distance(Line_YanChang[h].transform.position, judian.position) * xi, 1f, 1f);
            }
            // Orients the extension's local left axis toward a corner dot.
            Line_YanChang[0].transform.rotation = Quaternion.FromToRotation(Vector3.left, dot1_2_1.position - Line_YanChang[0].transform.position);
            Line_YanChang[1].transform.rotation = Quaternion.FromToRotation(Vector3.left, dot2_2_1.position - Line_YanChang[0].transform.position);
            Line_YanChang[2].transform.rotation = Quaternion.FromToRotation(Vector3.left, dot3_2_1.position - Line_YanChang[0].transform.position);
            Line_YanChang[3].transform.rotation = Quaternion.FromToRotation(Vector3.left, dot4_2_1.position - Line_YanChang[0].transform.position);
        }
        else
        {
            int j;
            for (j = 0; j < 4; j++)
            {
                Line_YanChang[j].SetActive(false);
            }
        }
	}

    public void buttonclick()
    {
        // Flips the active state first; the check below reads the new state.
        aotoujing.gameObject.SetActive(!aotoujing.gameObject.activeSelf);
        if (!aotoujing.gameObject.activeSelf)
        {
            S_Num = 0f;
            txt.text = strLanguage1;
        }
        else
        {
            Xuline.SetActive(false);
            txt.text = strLanguage2;
            Vector3 basePoint = judian.position;
            // Storing the current slider value makes Update's target start exactly at judian.x, so
            // the equal-position message appears until the slider moves.
            S_Num = sd.value;
            dot1_3.position = new Vector3(basePoint.x, basePoint.y, basePoint.z);
            dot2_3.position = new Vector3(basePoint.x, basePoint.y, basePoint.z);
            dot3_3.position = new Vector3(basePoint.x, basePoint.y, basePoint.z);
            dot4_3.position = new Vector3(basePoint.x, basePoint.y, basePoint.z);
        }
    }
     /// <summary>
     /// Finds the point on the line through P1 and P2 whose chosen coordinate equals num, using t =
     /// (num - P1.coord) / (P2.coord - P1.coord). For example, with P1 = (-0.095, 0.175, ...), P2 =
     /// (0.305, 0.075, ...) and num 0.1174, t is 0.531 and y is about 0.122.
     /// </summary>
     void FX_3DLine(Vector3 P1, Vector3 P2, String state, float num, GameObject Pos) //两点确定一条空间直线
    {
        float x1, y1, x2, z1, z2, y;
        // The key picks which coordinate is fixed. If no key matches, Pos is left unchanged.
        if ((state == EncodedStrings.Decoder.Get(36196)))
        {
            // If P2.x equals P1.x, the float division yields infinity or NaN rather than throwing.
            y1 = (num - P1.x) * (P2.y - P1.y) / (P2.x - P1.x) + P1.y;
            z1 = (num - P1.x) * (P2.z - P1.z) / (P2.x - P1.x) + P1.z;
            Pos.transform.position = new Vector3(num, y1, z1);
        }
        else
        {
            if (state == EncodedStrings.Decoder.Get(29432))
            {
                x2 = (num - P1.y) * (P2.x - P1.x) / (P2.y - P1.y) + P1.x;
                z2 = (num - P1.y) * (P2.z - P1.z) / (P2.y - P1.y) + P1.z;
                Pos.transform.position = new Vector3(x2, num, z2);
            }
            else
            {
                if (state == EncodedStrings.Decoder.Get(36202))
                {
                    x1 = (num - P1.z) * (P2.x - P1.x) / (P2.z - P1.z) + P1.x;
                    y = (num - P1.z) * (P2.y - P1.y) / (P2.z - P1.z) + P1.y;
                    Pos.transform.position = new Vector3(x1, y, num);
                }
            }
        }
    }

 public void ChangeLanguage()
 {
     // Reloads the dictionary for the current scene before any lookups.
     Lab3D.LoadLanguages(Lab3D.currentSceneName);
     strLanguage1 = Lab3D.languagesDic[EncodedStrings.Decoder.Get(36208)];
     strLanguage2 = Lab3D.languagesDic[EncodedStrings.Decoder.Get(36218)];
     // Resets the button label to the first string, whatever state aotoujing is in.
     txt.text = strLanguage1;
     textAdjust.text = Lab3D.languagesDic[EncodedStrings.Decoder.Get(36230)];
     strLanguage3 = Lab3D.languagesDic[EncodedStrings.Decoder.Get(36410)];
     strLanguage4 = Lab3D.languagesDic[EncodedStrings.Decoder.Get(36426)];
     strLanguage5 = Lab3D.languagesDic[EncodedStrings.Decoder.Get(36276)];
 }
}
