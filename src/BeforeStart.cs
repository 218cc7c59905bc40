/*
 * Startup controller that reads an optional scene name from the command line, shows a black cover
 * panel on the first launch and then either loads a lab scene or shows an expiry message. Awake
 * collects the permitted scene names and the argument. Start lays out the debug text, opens the
 * cover and runs the time check, whose result picks between EnterScene and the message box. Update
 * mirrors Lab3D.strDebug into the on-screen debug text every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BeforeStart : MonoBehaviour
{
    #region 操作方式
    [Header("操作方式")]
    public GameObject eventSystem;
    public GameObject pico;
    /// <summary>
    /// Stays empty unless a command-line argument is given; EnterScene uses emptiness to choose the
    /// home scene instead of a named one.
    /// </summary>
    private string scene_Load = "";
    /// <summary>
    /// Only names in this list are ever loaded by Partial_LoadLabScene; any other argument loads
    /// nothing.
    /// </summary>
    private List<string> yanShiName = new List<string>();
    /// <summary>
    /// Static, so it keeps its value across scene loads and only the first Start opens the cover
    /// panel.
    /// </summary>
    private static bool isFirstLoad = true;
    /// <summary>
    /// Held so that repeated EnterScene calls cannot start a second home-scene load.
    /// </summary>
    private Coroutine ct_LoadScene;
    #endregion

    #region UI显示
    [Header("UI显示")]
    public GameObject canvasMain;
    public Text text_StrDebug;
    public GameObject panel_Background;
    /// <summary>
    /// Lets CloseMask run its fade once and return early if the cover was never opened.
    /// </summary>
    private bool isMask = false;
    private GameObject mask_VR;
    readonly Color color_Background_PC = new Color(0, 0, 0, 1);
    readonly Color color_Background_VR = new Color(0, 0, 0, 0.5f);
    private float time_Fade = 0.5f;
    private Coroutine ct_Fade_PC, ct_Fade_Pico;
    #endregion

    #region Unity周期函数
    private void Awake()
    {
        //创建研石场景的标识码集合
        {
            yanShiName.Add("phy_chu_010");
            yanShiName.Add("phy_chu_020");
            yanShiName.Add("phy_chu_018");
            yanShiName.Add("phy_chu_022");
            yanShiName.Add("phy_chu_032");
            yanShiName.Add("phy_chu_034");
            yanShiName.Add("phy_chu_026");
            yanShiName.Add("phy_chu_035");
            yanShiName.Add("phy_chu_047");
            yanShiName.Add("phy_chu_060");
            yanShiName.Add("phy_chu_090");
            yanShiName.Add("phy_chu_109");
        }

        Awake_SceneMgr();
    }

    private void Start()
    {
        // Order matters: the cover is opened before the time check so the screen is black while
        // the scene decision is made, and isFirstLoad is cleared only after Start_Mask has read
        // it.
        Start_UI();
        Start_OperationMode();
        Start_Mask();
        Start_Encryption();
        isFirstLoad = false;
    }

    private void Update()
    {
        text_StrDebug.text = Lab3D.strDebug;
        Update_Encryption();
    }
    #endregion

    #region 操作方式
    private void Start_OperationMode()
    {
    }
    /// <summary>
    /// Converts the main canvas to world space and swaps the mouse raycaster and standalone input
    /// for pointer-based components.
    /// </summary>
    private void Switch2VRMode()
    {
        //设置Canvas
        {
            canvasMain.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            canvasMain.transform.position = new Vector3(0, 0.781f, 0.672f);
            canvasMain.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
        }

        //设置图形射线投射
        {
            canvasMain.GetComponent<GraphicRaycaster>().enabled = false;
            canvasMain.AddComponent<WorldCanvasRaycast>();
        }

        //设置输入系统
        {
            eventSystem.GetComponent<StandaloneInputModule>().enabled = false;
            eventSystem.AddComponent<VRInputModule>();
            eventSystem.AddComponent<VRPointer>();
        }

        //设置相机
        {
            Camera cm = GetComponent<Camera>();
            if (cm != null)
            {
                // A culling mask of 0 draws no layers, so this camera shows only the solid
                // background colour.
                cm.cullingMask = 0;
                cm.clearFlags = CameraClearFlags.SolidColor;
                cm.backgroundColor = color_Background_PC;
            }
        }
    }
    #endregion

    #region 加密
    private void Start_Encryption()
    {
        {
            try
            {
                // Caches the path in Lab3D; if reading it throws, an error is logged and startup
                // continues.
                Lab3D.str_Application_persistentDataPath = Application.persistentDataPath;
            }
            catch (System.Exception)
            {
                Debug.LogError("您可能使用的有程序访问了Application.PersistentDataPath");
            }
        }


        // Compares local time with LimitTime: before it, the scene loads; otherwise the message
        // box is shown and the cover is faded so the message is visible.
        if (System.DateTime.Now < LimitTime)
        {
            EnterScene();
        }
        else
        {
            Lab3D.ShowMessageBoxForClose("体验版已到期", "请购买完整版", 0, null);
            {
                // If the message canvas is not found by name, no quit listener is attached.
                GameObject go = GameObject.Find("Canvas_Message");
                if (go != null)
                {
                    Transform trans_BackGround = go.transform.Find("Image_Background");
                    trans_BackGround.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        Application.Quit();
                        Debug.Log("Bye！");
                    });
                }
            }
            CloseMask();
        }
    }
    private void Update_Encryption()
    {

    }
    #endregion

    #region 加载场景
    private void Awake_SceneMgr()
    {
        // Element 0 is the executable path, so index 1 is the first real argument, e.g. "app.exe
        // phy_chu_026" gives scene_Load "phy_chu_026".
        string[] strs = System.Environment.GetCommandLineArgs();
        if (strs.Length > 1)
        {
            scene_Load = strs[1];
        }
    }
    private void EnterScene()
    {
        if (scene_Load == string.Empty)
        {
            if (ct_LoadScene == null)
            {
                ct_LoadScene = StartCoroutine(Ct_LoadScene());
            }
        }
        else
        {
            Partial_LoadLabScene(scene_Load);
        }
    }
    IEnumerator Ct_LoadScene()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(Partial_GetHomeScene());
        // With activation allowed, the scene switches in as soon as loading finishes.
        async.allowSceneActivation = true;
        yield return async;
    }
    #endregion

    #region 黑幕
    private void Start_Mask()
    {
        if (isFirstLoad)
        {
            isMask = true;
            OpenMask_PC();
        }
    }
    private void CloseMask()
    {
        if (!isMask)
        {
            return;//本来就没开启黑幕
        }
        isMask = false;

        CloseMask_PC();
    }
    #endregion
    #region 黑幕-PC
    private void OpenMask_PC()
    {
        // The cover ignores raycasts, so it never blocks clicks on UI underneath.
        panel_Background.GetComponent<Image>().raycastTarget = false;
        panel_Background.SetActive(true);
        panel_Background.GetComponent<Image>().color = color_Background_PC;
    }
    private void CloseMask_PC(bool isFade = true)
    {
        if (isFade)
        {
            ct_Fade_PC = StartCoroutine(Ct_FadeEnter_PC(time_Fade));
        }
        else
        {
            panel_Background.SetActive(false);
        }
    }
    IEnumerator Ct_FadeEnter_PC(float time_Fade)
    {
        Image image = panel_Background.GetComponent<Image>();
        Color color = color_Background_PC;
        image.color = color_Background_PC;
        float now = 0;
        while (true)
        {
            now += Time.deltaTime;
            // With time_Fade 0.5, after 0.25 s the alpha is 1 - 0.25/0.5 = 0.5.
            if (now >= time_Fade)
            {
                break;
            }
            color.a = 1 - now / time_Fade;
            image.color = color;
            yield return new WaitForEndOfFrame();
        }
        // Forces full transparency and hides the panel, because the loop exits before alpha
        // reaches exactly 0.
        color.a = 0;
        image.color = color;
        panel_Background.SetActive(false);
    }
    #endregion

    #region UI
    private void Start_UI()
    {
        //调试监视器
        {
            // Centres the debug text at half scale and lets long strings overflow instead of
            // wrapping or clipping.
            RectTransform rect = text_StrDebug.GetComponent<RectTransform>();
            rect.pivot = new Vector2(0.5f, 0.5f);
            rect.anchorMin = rect.anchorMax = new Vector2(0.5f, 0.5f);
            rect.anchoredPosition = Vector2.zero;
            rect.localScale = new Vector3(0.5f, 0.5f, 1);

            Text text_Debug = text_StrDebug.GetComponent<Text>();
            text_Debug.color = Color.yellow;

            text_Debug.fontSize = 28;
            text_Debug.horizontalOverflow = HorizontalWrapMode.Overflow;
            text_Debug.verticalOverflow = VerticalWrapMode.Overflow;
        }
    }
    #endregion

    #region 通用函数
    /// <summary>
    /// These helpers run a callback after a delay or at frame end; a null callback is skipped.
    /// </summary>
    IEnumerator Ct_WaitForSeconds(float time, Fun fun)
    {
        yield return new WaitForSeconds(time);
        fun?.Invoke();
    }
    IEnumerator Ct_EndFrame(Fun fun)
    {
        yield return new WaitForEndOfFrame();
        fun?.Invoke();
    }
    delegate void Fun();
    #endregion

    #region 获取场景 || //加载场景
    /// <summary>
    /// 截止载入时间
    /// </summary>
    private System.DateTime LimitTime
    {
        // Read only by Start_Encryption; being a plain date, it means midnight local time.
        get
        {
            //这个才是到期时间
            return new System.DateTime(2020, 6, 1);
        }
    }
    private string Partial_GetHomeScene()
    {
        // Used only when no command-line scene is given.
        return "phy_chu_026";
    }
    private void Partial_LoadLabScene(string mes)
    {
        Scene currentScene = SceneManager.GetActiveScene();
        // Does nothing when the requested scene is already active; otherwise Lab3D.Init runs
        // before the list is searched.
        if (currentScene.name != mes)
        {
            Lab3D.Init();
            int i = 0;
            while (i < yanShiName.Count)
            {
                // Loads once for each matching entry; the list has no duplicates, so a match loads
                // exactly once.
                if (mes == yanShiName[i])
                {
                    SceneManager.LoadScene(mes);
                }
                i++;
            }
        }
    }
    #endregion
}
