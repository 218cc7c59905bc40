/*
 * Runs a red, green and blue light-mixing scene. Start writes shared Lab3D scene and camera
 * settings, then loads the UI text through ChangeLanguage. The three slider handlers map each
 * slider's value onto a tint ball's alpha, a knob's emission and two lights' intensity, scaled by
 * baseIntensity. LightCtrl toggles the room lighting, lazily caches objects under "BeiJing", then
 * reruns the slider handlers so the intensities pick up its new base. Update patches the
 * background material once it exists and holds three light objects' rotation while
 * CameraMain_S.IsChange is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class guangchaseguangdehunhe : MonoBehaviour
{
    //红绿蓝色调色板对应的滑块
    public Slider sliderRed;
    public Slider sliderGreen;
    public Slider sliderBlue;
    public Light lightRed;
    public Light lightGreen;
    public Light lightBlue;
    //红绿蓝对应的色调球
    public GameObject lr;
    public GameObject lg;
    public GameObject lb;
    //红绿蓝对应的滑块上的球
    public GameObject Rb;
    public GameObject Gb;
    public GameObject Bb;
    //红绿蓝对应的散发的光
    public Light lr2;
    public Light lg2;
    public Light lb2;
    
    /// <summary>
    /// False means the room lights are on; LightCtrl flips it on every call.
    /// </summary>
    bool isCloseLight = false;
    //房间灯光开关
    public Text textLight;
    /// <summary>
    /// Set once the background shader is swapped, so Update stops searching for and patching
    /// "BeiJing" after the first frame where it exists.
    /// </summary>
    bool isChangeHeiBenSmooth = false;
    GameObject gmeLabRoom;
    GameObject gmeLabRoomLight;
    GameObject gmeLight;
    ReflectionProbe reflectLabRoom;
    Material matLabOutSide;
    Material matLabOutSide2;
    Material matLabDeng;
    public Texture texDeng;
    public MeshRenderer renderCube;
    /// <summary>
    /// Each light's intensity is this times its slider value; it starts at 2, and LightCtrl sets 3
    /// with the room lights on and 2 with them off.
    /// </summary>
    float baseIntensity = 2;

    public GameObject gmeLightR;
    public GameObject gmeLightG;
    public GameObject gmeLightA;
    public Text textRedLight; 
    public Text textGreenLight; 
    public Text textBlueLight; 
    string strLanguage1;
    string strLanguage2;

    void Start()
    {
        Lab3D.titleNamePY = "guangchaseguangdehunhe";
        Lab3D.currentSceneNotesName = "GuangChaSeGuangDeHunHe";
        Lab3D.currentSceneTitleName = "AllColors";
        Lab3D.currentSceneName = "Ketang-guangdefenjie2";
        Lab3D.labScene.backGroundColor1 = new Color(10f / 255f, 10f / 255f, 10f / 255f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.3f, 0f);
        // 27 matches the spot angle LightCtrl uses while the room lights are on.
        lightRed.spotAngle = 27;
        lightGreen.spotAngle = 27;
        lightBlue.spotAngle = 27;
        Lab3D.labScene.iniTCamrea(GameObject.Find("CameraRenderScene1").GetComponent<Camera>(), 1);
        // Fills strLanguage1 and strLanguage2, which LightCtrl later writes into textLight.
        ChangeLanguage();
    }

    void Update()
    {
        if (!isChangeHeiBenSmooth)
        {
            // Searched every frame until the background appears, since it may not exist yet when
            // Start runs.
            if (GameObject.Find("BeiJing"))
            {
                GameObject.Find("BeiJing").transform.Find("ShiJie").GetComponent<MeshRenderer>().material.shader = Shader.Find("Standard");
                isChangeHeiBenSmooth = true;
                GameObject.Find("BeiJing").transform.Find("GeiZaiHou").GetComponent<MeshRenderer>().materials[2].SetFloat("_OcclusionStrength", 0.5f);
            }
        }
        // While CameraMain_S.IsChange is false, the three light objects are forced back to 270
        // degrees about X each frame.
        if (!CameraMain_S.IsChange)
        {
            gmeLightR.transform.localEulerAngles = new Vector3(270f, 0, 0);
            gmeLightG.transform.localEulerAngles = new Vector3(270f, 0, 0);
            gmeLightA.transform.localEulerAngles = new Vector3(270f, 0, 0);
        }
    }

    public void LightCtrl()
    {
        // Each reference is looked up only on the first call, so "BeiJing", its children and
        // "GuangYuan2" must exist by the time LightCtrl is first invoked.
        if (gmeLabRoomLight == null)
            gmeLabRoomLight = GameObject.Find("BeiJing").transform.Find("GuangYuan").gameObject;
        if (reflectLabRoom == null)
            reflectLabRoom = GameObject.Find("BeiJing").transform.Find("FanShe").GetComponent<ReflectionProbe>();
        if (matLabOutSide == null)
            matLabOutSide = GameObject.Find("BeiJing").transform.Find("GeiZaiHou").GetComponent<MeshRenderer>().materials[0];
        if (matLabOutSide2 == null)
            matLabOutSide2 = GameObject.Find("BeiJing").transform.Find("GeiZaiHou").GetComponent<MeshRenderer>().materials[1];
        if (matLabDeng == null)
            matLabDeng = GameObject.Find("BeiJing").transform.Find("RoomWall").GetComponent<MeshRenderer>().materials[1];
        if (gmeLight == null)
            gmeLight = GameObject.Find("GuangYuan2");

        // Toggled before anything is applied, so the first call turns the lights off, because the
        // field starts false.
        isCloseLight = !isCloseLight;
        gmeLight.SetActive(!isCloseLight);
        gmeLabRoomLight.SetActive(!isCloseLight);
        textLight.text = isCloseLight ? strLanguage2 : strLanguage1;
        reflectLabRoom.intensity = !isCloseLight ? 1f : 0.4f;
        matLabOutSide.SetColor("_Color", !isCloseLight ? new Color(248f / 255f, 248f / 255f, 248f / 255f) : new Color(100f / 255f, 100f / 255f, 100f / 255f));
        matLabOutSide2.SetColor("_Color", !isCloseLight ? new Color(248f / 255f, 248f / 255f, 248f / 255f) : new Color(100f / 255f, 100f / 255f, 100f / 255f));
        // The lamp material loses its texture with the lights on and shows texDeng with them off.
        matLabDeng.SetTexture("_MainTex", !isCloseLight ? null : texDeng);
        RenderSettings.ambientLight = !isCloseLight ? new Color(150f / 255f, 150f / 255f, 150f / 255f) : new Color(50f / 255f, 50f / 255f, 50f / 255f);
        // With the lights on and a slider at 0.5, the light gets 3 × 0.5 = 1.5; with them off it
        // gets 2 × 0.5 = 1.0.
        baseIntensity = !isCloseLight ? 3 : 2;
        lightRed.spotAngle = isCloseLight ? 30 : 27;
        lightGreen.spotAngle = isCloseLight ? 30 : 27;
        lightBlue.spotAngle = isCloseLight ? 30 : 27;
        renderCube.material.color = new Color(200f / 255f, 200f / 255f, 200f / 255f, 200f / 255f);
        // Rerunning the handlers applies the new baseIntensity at once, without waiting for a
        // slider to move.
        OnValueChange_sdRed();
        OnValueChange_sdGreen();
        OnValueChange_sdBlue();
    }
    //颜色更改
    public void OnValueChange_sdRed()
    {
        switch (Lab3D.currentLanguage)
        {
            default:
                {
                    // Slider value drives the ball's alpha, so at 0 the red ball becomes fully
                    // transparent, and the knob's red emission uses the same value.
                    lr.GetComponent<Renderer>().material.color = new Color(1, 0, 0, sliderRed.value);
                    Rb.GetComponent<Renderer>().material.SetColor("_EmissionColor", new Color(sliderRed.value, 0, 0));
                    break;
                }
        }
        // The spot light and the glow light get the same intensity, so both dim together as the
        // slider moves.
        lightRed.intensity = baseIntensity * sliderRed.value;
        lr2.intensity = baseIntensity * sliderRed.value;
    }

    public void OnValueChange_sdGreen()
    {
        switch (Lab3D.currentLanguage)
        {
            default:
                {
                    lg.GetComponent<Renderer>().material.color = new Color(0, 1, 0, sliderGreen.value);
                    Gb.GetComponent<Renderer>().material.SetColor("_EmissionColor", new Color(0, sliderGreen.value, 0));
                    break;
                }
        }
        lightGreen.intensity = baseIntensity * sliderGreen.value;
        lg2.intensity = baseIntensity * sliderGreen.value;
    }

    public void OnValueChange_sdBlue()
    {
        switch (Lab3D.currentLanguage)
        {
            default:
                {
                    lb.GetComponent<Renderer>().material.color = new Color(0, 0, 1, sliderBlue.value);
                    Bb.GetComponent<Renderer>().material.SetColor("_EmissionColor", new Color(0, 0, sliderBlue.value));
                    break;
                }
        }
        lightBlue.intensity = baseIntensity * sliderBlue.value;
        lb2.intensity = baseIntensity * sliderBlue.value;
    }
    public void ChangeLanguage()
    {
        switch (Lab3D.currentLanguage)
        {
            default:
                {
                    Lab3D.LoadLanguages(Lab3D.currentSceneName);
                    strLanguage1 = Lab3D.languagesDic["CurrentStatus-KaiDeng"];
                    strLanguage2 = Lab3D.languagesDic["CurrentStatus-GuanDeng"];
                    textRedLight.text = Lab3D.languagesDic["RedLight"];
                    textGreenLight.text = Lab3D.languagesDic["GreenLight"];
                    textBlueLight.text = Lab3D.languagesDic["BlueLight"];
                    break;
                }
        }
        // Resets the switch label to the lights-on text even if the lights are currently off.
        textLight.text = strLanguage1;
    }
}
