/*
 * Keeps a screen canvas with a time button. On wake it removes a fixed list of named scene
 * objects. It writes the seconds since Lab3D.fTimeWhenRun onto the button text, and on click it
 * builds a form panel from a Resources prefab when none is found under this object. It shares
 * state through static Lab3D and CameraMain_S members and writes the name counter and the mouse
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Canvas_S : MonoBehaviour
{
    public GameObject gmeButtonTime;                            //把Hierarchy裡的物件拉到Inspector裡的欄位
    public Text textTime;                                       //把Hierarchy裡的物件拉到Inspector裡的欄位
    public float fMaxWidthTextTime = 500;
    float fLastRealTime = 0;                                    //上次真實時間

    /// <summary>
    /// Runs before Start and clears leftover canvas pieces by exact name. DestroyImmediate removes
    /// each one at once, so a later Find in the same frame no longer returns it.
    /// </summary>
    void Awake()
    {
        GameObject testobj = null;

        testobj = GameObject.Find("Canvas_S (2023)_Text Time");
        if (testobj != null)
            DestroyImmediate(testobj);

        testobj = GameObject.Find("Canvas_S (2023)_Panel Form");
        if (testobj != null)
            DestroyImmediate(testobj);

        testobj = GameObject.Find("Canvas_S (2022)_Focus");
        if (testobj != null)
            DestroyImmediate(testobj);

        testobj = GameObject.Find("Canvas_S (2022)_BackgroundImge");
        if (testobj != null)
            DestroyImmediate(testobj);

        testobj = GameObject.Find("Earth_NewCanvas_Second_Button_Panel Form_Base");
        if (testobj != null)
            DestroyImmediate(testobj);

        testobj = GameObject.Find("Earth_NewCanvas_Slider Speed");
        if (testobj != null)
            DestroyImmediate(testobj);

        testobj = GameObject.Find("Earth_NewCanvas_Button.Time_Out");
        if (testobj != null)
            DestroyImmediate(testobj);

        testobj = GameObject.Find("Earth_NewCanvas_ButtonLogIn");
        if (testobj != null)
            DestroyImmediate(testobj);

        testobj = GameObject.Find("Canvas_S (2022)_Time");
        if (testobj != null)
            DestroyImmediate(testobj);

        testobj = GameObject.Find("Canvas_S (2022)_Second_Button");
        if (testobj != null)
        {
            DestroyImmediate(testobj);
            // Only these two removals lower Lab3D.ObjNameNO, so the counter drops by 0, 1 or 2.
            Lab3D.ObjNameNO--;
        }

        testobj = GameObject.Find("Canvas_S (2022)_Text Time");
        if (testobj != null)
            DestroyImmediate(testobj);

        testobj = GameObject.Find("Eath_SearchCanvas_Button1_Mouse left button-center");
        if (testobj != null)
        {
            DestroyImmediate(testobj);
            Lab3D.ObjNameNO--;
        }

        testobj = GameObject.Find("Canvas_S (2022)_Slider Speed");
        if (testobj != null)
            DestroyImmediate(testobj);

        testobj = GameObject.Find("Earth_VR_WatchMeter_Canvas2");
        if (testobj != null)
            DestroyImmediate(testobj);
    }

    void Start()
    {

    }

    void Update()
    {



    }

    // 刷新时间按钮上的时间：自运行开始（Lab3D.fTimeWhenRun）以来的秒数
    public void RefreshButtonTime()
    {
        // Time.time counts from app start, so subtracting the run start gives the run time; for
        // example 12.5 minus 2.0 shows "10.50".
        fLastRealTime = Time.time - Lab3D.fTimeWhenRun;
        if (textTime != null)
            textTime.text = fLastRealTime.ToString("0.00");
    }

    public void OnButtonTimeClick()
    {
        GameObject Refer_Gme = null;

        //If Refer_Gme is exist
        Refer_Gme = Lab3D.GetChildGameObjectStartsWith(gameObject, "Earth_NewCanvas_Second_Button_Panel Form_Base");
        // A new panel is built only when the prefix search under this object finds nothing.
        if (Refer_Gme == null)
        {
            GameObject Refer_Gme_Canvas_S = null;

            Refer_Gme_Canvas_S = Resources.Load("File/Prefab/Canvas_S/Panel Form") as GameObject;     //From assets
            Refer_Gme = Instantiate(Refer_Gme_Canvas_S, Vector3.zero, Quaternion.identity);
            Refer_Gme.transform.SetParent(GameObject.Find("Canvas_S (2023)_Button_Sun").transform);    //画布放到被转物体下才能锁定显示

            // Each axis gets PanelFormScaleBase / PanelFormScale; for example 1 / 2 gives half
            // size.
            Refer_Gme.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

            // In 3D or VR the panel keeps its local x at the parent's height and depth. Otherwise
            // it goes to the screen centre by integer halves, so 1920x1080 gives (960, 540, 0).
            if (CameraMain_S.Is3D == true || CameraMain_S.IsVR == true)
                Refer_Gme.transform.localPosition = new Vector3(Refer_Gme.transform.localPosition.x, 0, 0);
            else
                Refer_Gme.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);    //畫面中心點
        }

        // This runs after the build step, so the flag is set whether or not a panel was just made.
        if (Lab3D.isMouseCtrlButton == false)
            Lab3D.isMouseCtrlButton = true;
    }
}
