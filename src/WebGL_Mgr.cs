/*
 * Runs a Unity WebGL lab's key handshake with its host page, and handles font fixing, lab-data
 * upload, a shared overlay UI and buffered logging. One persistent instance sends a session key to
 * the page through Application.ExternalCall. The page's reply goes to ReadMessage, which decrypts
 * a Configuration and picks the subject settings. Depending on labModel and isLocalTest, it then
 * enters the scene, fetches key data over HTTP, or validates through CheckKey before
 * Ct_HttpDownload. Uploading captures the screen, raises Evt_SaveLabData, waits until SaveData
 * clears isWriting, then posts the data with the token.
 */
using System.Diagnostics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using WebGL_JD;
using JLSGUbWRWlHBPFk832;
using Debug = UnityEngine.Debug;
public partial class WebGL_Mgr : MonoBehaviour
{
    public delegate void Load();
    public event Load Evt_LoadLabData;

    public delegate void Save(string name);
    /// <summary>
    /// Raised by Ct_UploadLabData with SyName; a subscriber must hand the serialized lab data back
    /// through SaveData, because the upload coroutine waits until that call clears isWriting.
    /// </summary>
    public event Save Evt_SaveLabData;

    public delegate void ChangeName(string name);
    /// <summary>
    /// Raised by StartUpload with the name that arrived in the page's message, before the upload
    /// begins.
    /// </summary>
    public event ChangeName Evt_ChangeName;

    /// <summary>
    /// Claimed by the first instance in Init_Singleton; any later instance destroys its own
    /// GameObject.
    /// </summary>
    public static WebGL_Mgr instance;

    [Header("State")]
    [SerializeField] LabModel labModel;

    [SerializeField] LabSubject labSubject;

    [SerializeField] bool isLocalTest;

    /// <summary>
    /// Backing field for IsReady_WebGL; EnterScene is the only place here that sets it true, and
    /// once true SendMessage_WebGL skips the handshake.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] bool isWebGLReady;

    public bool IsReady_WebGL { get { return isWebGLReady; } private set { isWebGLReady = value; } }

    /// <summary>
    /// Set true just before Evt_SaveLabData is raised and cleared by SaveData; Ct_UploadLabData
    /// polls it once per frame.
    /// </summary>
    bool isWriting;
    [SerializeField] [Header("UserData")] SyID syID;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] public string SyName { get; private set; }

    /// <summary>
    /// Filled by SaveData and sent as syDataBytes in the upload body.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] public byte[] SyData { get; private set; }

    /// <summary>
    /// Sixteen-character value used by CheckKey as both key and IV to decrypt strReady; built from
    /// Lab3D.titleNamePY for TongBu, or replaced by the key service reply for Discovery.
    /// </summary>
    string titleNameKey;

    /// <summary>
    /// Per-session key from SendMessage_WebGL: a 36-character GUID string with its four '-' turned
    /// into '0', then cut to the first 32 characters.
    /// </summary>
    string strKey;
    [HideInInspector] public string strReady;

    /// <summary>
    /// Holds the decrypted strReady, then the spliced string whose MD5 CheckKey compares with the
    /// page's answer.
    /// </summary>
    string strAppIDX;

    /// <summary>
    /// The page's encrypted key from ReadMessage; CheckKey decrypts it in place, so afterwards it
    /// holds plain text.
    /// </summary>
    string strWebReturn;

    /// <summary>
    /// IV paired with strKey when CheckKey decrypts strWebReturn.
    /// </summary>
    readonly string strIV = "YOUR_AES_IV_HERE";

    /// <summary>
    /// Appended to strAppIDX in CheckKey, so the expected hash depends on it.
    /// </summary>
    readonly string strIP = "203.0.113.10";

    /// <summary>
    /// Sent with every HttpTool request; Discovery replaces it with the token from the page
    /// message, and GetToken can replace it too.
    /// </summary>
    [SerializeField] [Header("Http")] string token;
    /// <summary>
    /// Replaced by the decrypted copy in ReadMessage; its isTest flag decides whether Log and
    /// LogError print or buffer.
    /// </summary>
    [SerializeField] Configuration config;
    Configuration_Subject config_Subject;
    readonly HttpTool httpTool = new HttpTool();

    /// <summary>
    /// Font applied by ChangeFont; while it is null, objects passed to ChangeFont are queued in
    /// list_Objs_Load instead.
    /// </summary>
    Font font_Lab;

    GameObject go_Labroom;

    /// <summary>
    /// Queue of objects waiting for font_Lab; ChangeFont_ListObjs applies the font to each and
    /// empties it.
    /// </summary>
    readonly List<GameObject> list_Objs_Load = new List<GameObject>();

    [Header("UI")] [SerializeField] GameObject canvas_WebGL;
    [Header("Mask")] [SerializeField] GameObject panel_Mask;
    Image image_Mask;
    [SerializeField] Color color_Mask;
    /// <summary>
    /// Last state applied by UI_Mask_SetState, so repeated calls with the same state skip
    /// SetActive.
    /// </summary>
    bool isActive_Mask;
    [SerializeField] [Header("Download")] GameObject panel_Download;
    [SerializeField] Slider slider_Progress;
    /// <summary>
    /// Starts true in UI_Download_Init so the first UI_Download_SetState(false) passes the equality
    /// check and really hides the panel.
    /// </summary>
    bool isActive_Download;
    [SerializeField] [Header("Message")] GameObject panel_Message;
    [SerializeField] Text text_Message;
    [SerializeField] Text text_Log;
    [SerializeField] GameObject panel_Prompts;
    /// <summary>
    /// Holds idle prompt objects; UI_Message_ShowPrompt reuses its first child before instantiating
    /// prefab_Prompt.
    /// </summary>
    [SerializeField] GameObject panel_Pool;
    GameObject prefab_Prompt;
    [SerializeField] float offsetY_Prompt;
    [SerializeField] float time_Prompt;
    [SerializeField] AnimationCurve curve_Prompt;
    [SerializeField] float delay_Prompt;
    /// <summary>
    /// Gate for UI_ShowPrompt, closed for delay_Prompt seconds after each prompt so rapid calls are
    /// dropped.
    /// </summary>
    [SerializeField] bool canPrompt;
    [SerializeField] Gradient gdt_Prompt;

    /// <summary>
    /// Messages held while config.isTest is false; the first Log call after it turns true prints
    /// them in order.
    /// </summary>
    List<string> list_Log = new List<string>();
    List<string> list_Error = new List<string>();

    enum ActiveState
    {
        Opened, Opening, Closed, Closing
    }
    enum LabSubject
    {
        Phy, Chm, Bly
    }
    enum LabModel
    {
        TongBu, Discovery, Library
    }
    delegate void Fun();
    /// <summary>
    /// Destroy is deferred to the end of the frame, so a duplicate instance still runs the rest of
    /// Awake. isTest is forced false so logging buffers until a loaded configuration turns it on.
    /// </summary>
    void Awake()
    {
        Init_Singleton();
        IsReady_WebGL = false;
        config.isTest = false;
        UI_Init();
    }

    void Start()
    {
    }

    void Init_Singleton()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// When already ready, it only refits scene fonts and sets the Lab3D flags after 0.03 s.
    /// Otherwise it makes a new session key, derives titleNameKey for TongBu and sends the key to
    /// the page. In a local test it also builds the page's reply itself and passes it to
    /// ReadMessage.
    /// </summary>
    public void SendMessage_WebGL()
    {
        AlertMes infoAlert;
        TongBuMes tongBuMes;
        DiscoveryMes labDiscoveryMes;

        if (IsReady_WebGL)
        {
            ChangeFont_SceneObjs();
            float time = 0.03f;
            StartCoroutine(WaitForSeconds(time, () =>
            {
                Lab3D.isDogFound = true;
                Lab3D.isUnlocked = true;
            }));
            return;
        }
        Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23690));
        Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23734));

        strKey = Guid.NewGuid().ToString();

        strKey = strKey.Replace('-', '0');
        strKey = strKey.Substring(0, 32);

        // Titles of 16 or more characters give their first 16; an empty title logs an error and
        // ends the handshake before anything is sent; shorter titles are appended to titleNameKey
        // until it reaches 16 characters, then trimmed.
        if (labModel == LabModel.TongBu)
        {
            if (Lab3D.titleNamePY.Length >= 16) titleNameKey = Lab3D.titleNamePY.Substring(0, 16);
            else if (Lab3D.titleNamePY.Length == 0)
            {
                LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23758));
                return;
            }
            else
            {
                while (titleNameKey.Length < 16) titleNameKey += Lab3D.titleNamePY;
                titleNameKey = titleNameKey.Substring(0, 16);
            }
        }

        infoAlert = new AlertMes();
        infoAlert.MesTitle = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23794);
        infoAlert.MesInfo = strKey;
        // The handshake resumes when ReadMessage gets the page's reply to this key.
        Application.ExternalCall(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23818), new object[] { JsonUtility.ToJson(infoAlert) });

        // Only local tests go on to build a reply here.
        if (!isLocalTest) return;

        if (labModel == LabModel.TongBu)
        {
            tongBuMes = new TongBuMes();
            tongBuMes.key = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23838);
            // The config is encrypted with the same two strings ReadMessage decrypts with, so the
            // round trip restores the inspector Configuration.
            tongBuMes.config = EncryptHelper.AESEncrypt(JsonUtility.ToJson(config), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23854), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23890));
            ReadMessage(JsonUtility.ToJson(tongBuMes));
        }
        else if (labModel == LabModel.Discovery)
        {
            labDiscoveryMes = new DiscoveryMes();
            labDiscoveryMes.key = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23838);
            labDiscoveryMes.userID = 1;
            labDiscoveryMes.syID = 60;
            labDiscoveryMes.syName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23926);
            labDiscoveryMes.token = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23938);
            labDiscoveryMes.config = EncryptHelper.AESEncrypt(JsonUtility.ToJson(config), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23854), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23890));

            ReadMessage(JsonUtility.ToJson(labDiscoveryMes));
        }
    }
    /// <summary>
    /// Parses the reply as TongBuMes or DiscoveryMes according to labModel; for LabModel.Library
    /// neither branch runs. A parse or decrypt failure is logged and rethrown, so no later step
    /// starts.
    /// </summary>
    void ReadMessage(string message)
    {
        Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23956));
        Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23990));
        if (labModel == LabModel.TongBu)
        {
            TongBuMes tongBuMes;
            try
            {
                tongBuMes = JsonUtility.FromJson<TongBuMes>(message);
                Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24022));
                // Kept encrypted here; CheckKey decrypts it with strKey.
                strWebReturn = tongBuMes.key;
                config = JsonUtility.FromJson<Configuration>(EncryptHelper.AESDecrypt(tongBuMes.config, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23854), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23890)));
                Log(JsonUtility.ToJson(config, true));
                switch (labSubject)
                {
                    case LabSubject.Phy:
                        config_Subject = config.config_Phy;
                        break;
                    case LabSubject.Chm:
                        config_Subject = config.config_Chm;
                        break;
                    case LabSubject.Bly:
                        config_Subject = config.config_Bly;
                        break;
                    default:

                        break;
                }
            }
            catch (Exception e)
            {
                LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24052) + e);
                throw;
            }

            // Local tests skip key validation; otherwise TongBu checks the key at once, using the
            // titleNameKey built in SendMessage_WebGL.
            if (isLocalTest)
            {
                EnterScene();
            }
            else
            {
                CheckKey();
            }
        }
        else if (labModel == LabModel.Discovery)
        {
            DiscoveryMes discoveryMes;
            try
            {
                discoveryMes = JsonUtility.FromJson<DiscoveryMes>(message);
                Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24082));

                strWebReturn = discoveryMes.key;
                syID.userID = discoveryMes.userID;
                syID.syID = discoveryMes.syID;
                SyName = discoveryMes.syName;
                token = discoveryMes.token;

                Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24118) + syID.userID);
                Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24140) + syID.syID);
                Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24158) + SyName);
                config = JsonUtility.FromJson<Configuration>(EncryptHelper.AESDecrypt(discoveryMes.config, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23854), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23890)));
                Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24180));

                Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24208) + config.url_Download);
                Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24238) + config.url_Upload);
                Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24264) + config.url_Key);

                LabSubject labSubject_Get = labSubject;
                switch (labSubject_Get)
                {
                    case LabSubject.Phy:
                        config_Subject = config.config_Phy;
                        break;
                    case LabSubject.Chm:
                        config_Subject = config.config_Chm;
                        break;
                    case LabSubject.Bly:
                        config_Subject = config.config_Bly;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24052) + e);
                throw;
            }

            // Discovery outside local tests first fetches strReady and titleNameKey from the key
            // service, and only that coroutine calls CheckKey.
            if (isLocalTest)
            {
                StartCoroutine(Ct_HttpDownload());
            }
            else
            {
                StartCoroutine(Ct_GetKey_Discovery());
            }
        }
    }
    /// <summary>
    /// Builds the key URL from url_Key, syID and userID, then waits on the GET. A reply with the
    /// error prefix, or a msg other than the success value that EnterScene also sends, logs an
    /// error and stops without showing UI. On success it stores strReady and titleNameKey, then
    /// runs CheckKey.
    /// </summary>
    IEnumerator Ct_GetKey_Discovery()
    {
        Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24642));
        string url_GetKey = string.Format(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24668), config.url_Key, syID.syID, syID.userID);
        string ret_GetKey = string.Empty;

        yield return StartCoroutine(httpTool.GetWebData(url_GetKey, token, (string s) => { ret_GetKey = s; }));

        if (ret_GetKey.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24718)))
        {
            LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24740) + ret_GetKey);
            yield break;
        }

        RetMes<SyKey> ret_SyKey = JsonUtility.FromJson<RetMes<SyKey>>(ret_GetKey);

        if (ret_SyKey.msg != sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24472))
        {
            LogError(string.Format(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24768), ret_SyKey.code, ret_SyKey.msg));
            yield break;
        }

        strReady = ret_SyKey.data.strReady;
        titleNameKey = ret_SyKey.data.titleNameKey;

        CheckKey();
    }
    /// <summary>
    /// Any exception, such as a decrypted strReady shorter than 32 characters making Substring
    /// throw, is caught and treated as a failed check.
    /// </summary>
    void CheckKey()
    {
        Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24284));
        bool _windowPostIsSucces = false;
        string _strMD5 = string.Empty;

        try
        {
            // The page's answer must decrypt with this session's strKey, so a reply to an older
            // key fails.
            strWebReturn = EncryptHelper.AESDecrypt(strWebReturn, strKey, strIV);
            strAppIDX = EncryptHelper.AESDecrypt(strReady, titleNameKey, titleNameKey);
            // The session key goes after the first 9 characters, then characters 9 to 31 (23 of
            // them), a separator and strIP. A 32-character strReady gives 9 + 32 + 23 characters
            // before the suffix.
            strAppIDX = strAppIDX.Substring(0, 9) + strKey + strAppIDX.Substring(9, 23) + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7080) + strIP;
            _strMD5 = EncryptHelper.MD5(strAppIDX);

            if (strWebReturn == _strMD5)
            {
                _windowPostIsSucces = true;
            }
            else
            {
                LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24302) + strWebReturn);
                LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24328));
            }
        }
        catch (Exception e)
        {
            LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24354) + e);
        }

        // Success starts the download; failure leaves the mask up with a message and nothing more.
        if (_windowPostIsSucces)
        {
            Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24410));
            StartCoroutine(Ct_HttpDownload());
        }
        else
        {
            LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24380));
            UI_ShowMessage(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24396));
            return;
        }
    }
    /// <summary>
    /// Clears the overlay before sending the success value to the page.
    /// </summary>
    void EnterScene()
    {
        IsReady_WebGL = true;
        UI_EnterScene();
        Lab3D.isDogFound = true;
        Lab3D.isUnlocked = true;
        Application.ExternalCall(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24448), new object[] { sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24472) });
        Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24490));
    }
    public void OpenUploadInterface()
    {
        Application.ExternalCall(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24522), new object[] { JsonUtility.ToJson(syID) });
    }
    /// <summary>
    /// Only userID, syName and syID are taken from the message; its key, token and config fields
    /// are ignored.
    /// </summary>
    void StartUpload(string message)
    {
        DiscoveryMes discoveryMes;
        discoveryMes = JsonUtility.FromJson<DiscoveryMes>(message);
        syID.userID = discoveryMes.userID;
        SyName = discoveryMes.syName;
        syID.syID = discoveryMes.syID;

        Evt_ChangeName?.Invoke(SyName);
        StartCoroutine(Ct_UploadLabData());
    }
    IEnumerator Ct_UploadLabData()
    {
        // A fully transparent mask still blocks clicks, because UI_Mask_Init set raycastTarget,
        // and it keeps the screenshot clear of any tint.
        UI_Mask_SetState(true, new Color(1, 1, 1, 0));

        Rect rect = new Rect(0, 0, Screen.width, Screen.height);
        Texture2D tex = new Texture2D((int)rect.width, (int)rect.height);

        // ReadPixels must read a finished frame, so the capture waits for the end of the frame.
        yield return new WaitForEndOfFrame();

        tex.ReadPixels(rect, 0, 0);
        tex.Apply();

        byte[] bytes = tex.EncodeToPNG();

        // With no subscriber the upload still goes ahead, carrying whatever SyData already held.
        if (Evt_SaveLabData != null)
        {
            isWriting = true;

            Evt_SaveLabData.Invoke(SyName);

            // There is no timeout; the upload waits until SaveData is called.
            while (isWriting)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        else
        {
            LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25466));
        }

        SyModel syModel = new SyModel()
        {
            userID = syID.userID,
            syID = syID.syID,
            syPicBytes = bytes,
            syDataBytes = this.SyData
        };

        Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25484));

        string str = JsonUtility.ToJson(syModel);
        string ret_Upload = string.Empty;

        yield return StartCoroutine(httpTool.PostWebData(config.url_Upload, token, str, (string s) => { ret_Upload = s; }));

        //string POST返回值
        if (ret_Upload.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25500)))
        {
            LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25524) + ret_Upload);
            UI_Mask_SetState(false, color_Mask);
            UI_Message_ShowPrompt(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25548));
            yield break;
        }

        Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25572) + ret_Upload);
        RetMes<SyID> ret_Record = JsonUtility.FromJson<RetMes<SyID>>(ret_Upload);

        // Checked against the same success value as the key reply; each failure path hides the
        // mask and shows a prompt.
        if (ret_Record.msg != sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24472))
        {
            LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25596) + ret_Record.code);

            UI_Mask_SetState(false, color_Mask);
            UI_Message_ShowPrompt(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25630));
            yield break;
        }

        Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25654));
        UI_Mask_SetState(false, color_Mask);
        UI_Message_ShowPrompt(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25670));
    }
    /// <summary>
    /// Ends the wait started in Ct_UploadLabData; the data must be set before the flag clears,
    /// since the coroutine builds the model on its next frame.
    /// </summary>
    public void SaveData(byte[] data)
    {
        SyData = data;
        isWriting = false;
    }
    public void ChangeState_Labroom()
    {
        if (go_Labroom != null) go_Labroom.SetActive(!go_Labroom.activeSelf);
    }
    public void SetState_Labroom(bool state)
    {
        if (go_Labroom != null) go_Labroom.SetActive(state);
    }

    /// <summary>
    /// GameObject assets get the lab font, or are queued for it, before being returned, so objects
    /// instantiated from them afterwards carry the font.
    /// </summary>
    public UnityEngine.Object ResourcesLoad(string path)
    {
        UnityEngine.Object resourcesObject = Resources.Load(path);

        if (resourcesObject is UnityEngine.GameObject) ChangeFont((UnityEngine.GameObject)resourcesObject);

        return resourcesObject;
    }
    public T ResourcesLoad<T>(string path) where T : UnityEngine.Object
    {
        T resourcesObject = Resources.Load<T>(path);

        if (resourcesObject is UnityEngine.GameObject) ChangeFont(resourcesObject as UnityEngine.GameObject);

        return resourcesObject;
    }
    public UnityEngine.Object ResourcesLoad(string path, System.Type systemTypeInstance)
    {
        UnityEngine.Object resourcesObject = Resources.Load(path, systemTypeInstance);

        if (resourcesObject is UnityEngine.GameObject) ChangeFont(resourcesObject as UnityEngine.GameObject);

        return resourcesObject;
    }
    /// <summary>
    /// Walks every root of the active scene; nothing happens until font_Lab exists.
    /// </summary>
    void ChangeFont_SceneObjs()
    {
        if (font_Lab == null) return;
        GameObject[] goRoot = SceneManager.GetActiveScene().GetRootGameObjects();
        for (int i = 0; i < goRoot.Length; i++)
        {
            ChangeFont(goRoot[i]);
        }
    }
    /// <summary>
    /// Applies the now-available font to each queued object, then empties the queue.
    /// </summary>
    void ChangeFont_ListObjs()
    {
        if (list_Objs_Load.Count <= 0) return;
        for (int i = 0; i < list_Objs_Load.Count; i++)
        {
            ChangeFont(list_Objs_Load[i]);
        }
        list_Objs_Load.Clear();
    }
    /// <summary>
    /// A null object is ignored; without a font the object is queued rather than changed.
    /// </summary>
    public void ChangeFont(GameObject go)
    {
        if (go == null) return;

        if (font_Lab == null)
        {
            list_Objs_Load.Add(go);
            return;
        }
        else ChangeFont(go.transform, font_Lab);
    }
    /// <summary>
    /// Recurses depth-first through every child. A TextMesh also needs its renderer material
    /// switched to the font's material to draw with the new glyphs.
    /// </summary>
    void ChangeFont(Transform tr, Font font)
    {
        if (tr.GetComponent<Text>() != null) tr.GetComponent<Text>().font = font;

        if (tr.GetComponent<TextMesh>() != null)
        {
            tr.GetComponent<TextMesh>().font = font;
            tr.GetComponent<Renderer>().material = font.material;
        }

        for (int i = 0; tr.childCount > 0 && i < tr.childCount; i++)
        {
            ChangeFont(tr.GetChild(i), font);
        }
    }
    string GetObjectPath(Transform tr)
    {
        // Recurses up to the root, joining each parent's path with the object name through the
        // format string.
        return tr.parent == null ? tr.gameObject.name : string.Format(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24560), GetObjectPath(tr.parent), tr.gameObject.name);
    }
    void UI_Init()
    {
        UI_Canvas_Init();
        UI_Mask_Init();
        UI_Download_Init();
        UI_Message_Init();
    }
    /// <summary>
    /// A null message still reaches UI_Message_ShowMes, which shows the text object, but the mask
    /// and download panel are left alone.
    /// </summary>
    void UI_ShowMessage(string message)
    {
        UI_Message_ShowMes(message);
        if (message == null) return;
        UI_Mask_SetState(true, color_Mask);
        UI_Download_SetState(false);
    }
    void UI_StartDownloading()
    {
        UI_Mask_SetState(true, color_Mask);
        UI_Download_SetState(true);
        UI_Message_ShowMes(string.Empty);
    }
    void UI_EnterScene()
    {
        UI_Mask_SetState(false, color_Mask);
        UI_Download_SetState(false);
        UI_Message_ShowMes(string.Empty);
    }
    void UI_ShowPrompt(string message)
    {
        if (!canPrompt) return;
        UI_Message_ShowPrompt(message);
        canPrompt = false;
        StartCoroutine(WaitForSeconds(delay_Prompt, () =>
        {
            canPrompt = true;
        }));
    }
    /// <summary>
    /// Scales from an 800x450 reference with Expand, so the whole layout always fits; sorting order
    /// 30005 draws it above canvases with lower order.
    /// </summary>
    void UI_Canvas_Init()
    {
        UI_Canvas_SetState(true);

        CanvasScaler canvasScaler = canvas_WebGL.GetComponent<CanvasScaler>();

        canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        canvasScaler.referenceResolution = new Vector2(800, 450);
        canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;

        canvas_WebGL.GetComponent<Canvas>().sortingOrder = 30005;
    }
    void UI_Canvas_SetState(bool isActive)
    {
        canvas_WebGL.SetActive(isActive);
    }
    void UI_Mask_Init()
    {
        image_Mask = panel_Mask.GetComponent<Image>();
        image_Mask.raycastTarget = true;
        isActive_Mask = false;
        UI_Mask_SetState(true, color_Mask);
    }
    /// <summary>
    /// The colour is set even when the mask is already active, so a second call can retint it;
    /// hiding leaves the colour as it was.
    /// </summary>
    void UI_Mask_SetState(bool isActive, Color color)
    {
        if (isActive) image_Mask.color = color;

        if (isActive == isActive_Mask) return;
        isActive_Mask = isActive;

        panel_Mask.SetActive(isActive);
    }
    void UI_Download_Init()
    {
        isActive_Download = true;
        UI_Download_SetState(false);
        slider_Progress.interactable = false;
    }
    void UI_Download_SetState(bool isActive)
    {
        if (isActive == isActive_Download) return;
        isActive_Download = isActive;

        panel_Download.SetActive(isActive);
    }
    void UI_Download_ShowProgress(float progress)
    {
        slider_Progress.value = progress;
    }
    void UI_Message_Init()
    {
        panel_Message.SetActive(true);

        text_Message.raycastTarget = false;
        UI_Message_ShowMes(string.Empty);
        text_Log.raycastTarget = false;
        UI_Message_ShowLog(string.Empty);

        panel_Prompts.SetActive(true);
        panel_Pool.SetActive(true);
        // Loaded through ResourcesLoad, so the prompt prefab gets the lab font or waits in the
        // queue for it.
        prefab_Prompt = ResourcesLoad<GameObject>(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24578));
    }
    void UI_Message_ShowMes(string message)
    {
        // An empty string hides the text object; any other value, null included, shows it.
        if (message == string.Empty) text_Message.gameObject.SetActive(false);
        else text_Message.gameObject.SetActive(true);
        text_Message.text = message;
    }
    void UI_Message_ShowLog(string message)
    {
        if (message == string.Empty) text_Log.gameObject.SetActive(false);
        else text_Log.gameObject.SetActive(true);
        text_Log.text = message;
    }
    /// <summary>
    /// Reuses a pooled prompt when one exists, reparents it under panel_Prompts at the origin and
    /// starts its animation; the coroutine returns it to the pool.
    /// </summary>
    void UI_Message_ShowPrompt(string message)
    {
        Transform tr;
        if (panel_Pool.transform.childCount >= 1)
        {
            tr = panel_Pool.transform.GetChild(0);
        }
        else
        {
            tr = Instantiate(prefab_Prompt).transform;
        }
        tr.gameObject.SetActive(true);
        tr.SetParent(panel_Prompts.transform);
        tr.localPosition = Vector3.zero;
        tr.localScale = Vector3.zero;
        tr.localScale = Vector3.one;
        tr.GetComponent<Text>().text = message;
        StartCoroutine(Ct_Propmt(tr.gameObject));
    }
    /// <summary>
    /// Runs on unscaled time, so prompts still move when timeScale is 0. With time_Prompt 2, after
    /// 0.5 s value is 0.25, giving y = curve(0.25) * offsetY_Prompt and gradient colour at 0.25.
    /// Once value reaches 1 the prompt goes back to the pool without drawing that last frame.
    /// </summary>
    IEnumerator Ct_Propmt(GameObject go_Propmt)
    {
        Text text = go_Propmt.GetComponent<Text>();
        float time_Elapsed = 0f;
        float value = 0;
        Vector3 position = go_Propmt.transform.localPosition;

        while (true)
        {
            time_Elapsed += Time.unscaledDeltaTime;
            value = time_Elapsed / time_Prompt;
            if (value >= 1) break;

            position.y = curve_Prompt.Evaluate(value) * offsetY_Prompt;
            go_Propmt.transform.localPosition = position;

            text.color = gdt_Prompt.Evaluate(value);

            yield return null;
        }

        go_Propmt.transform.SetParent(panel_Pool.transform);
        go_Propmt.SetActive(false);
    }
    /// <summary>
    /// While isTest is false messages are only stored; the first call after it turns true prints
    /// the backlog in order, then the new message.
    /// </summary>
    void Log(string message)
    {
        if (!config.isTest)
        {
            list_Log.Add(message);
            return;
        }

        if (list_Log.Count > 0)
        {
            for (int i = 0; i < list_Log.Count; i++)
            {
                Debug.Log(list_Log[i]);
            }
            list_Log.Clear();
        }

        Debug.Log(message);
    }
    /// <summary>
    /// Same buffering as Log, with its own list, printed through Debug.LogError.
    /// </summary>
    void LogError(string message)
    {
        if (!config.isTest)
        {
            list_Error.Add(message);
            return;
        }

        if (list_Error.Count > 0)
        {
            for (int i = 0; i < list_Error.Count; i++)
            {
                Debug.LogError(list_Error[i]);
            }
            list_Error.Clear();
        }

        Debug.LogError(message);
    }
    /// <summary>
    /// Runs the callback after a scaled-time delay; a null callback is skipped.
    /// </summary>
    IEnumerator WaitForSeconds(float time, Fun fun)
    {
        yield return new WaitForSeconds(time);
        fun?.Invoke();
    }
    /// <summary>
    /// Posts a fixed body to a fixed URL with no token. A reply with the error prefix logs and
    /// shows a message; otherwise the parsed token replaces the token field used by later requests.
    /// </summary>
    IEnumerator GetToken()
    {
        string _url = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25682);
        string _savaData = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25758);
        string _result = string.Empty;

        yield return StartCoroutine(httpTool.PostWebData(_url, string.Empty, _savaData, (string s) => { _result = s; }));

        if (_result.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24718)))
        {
            LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25842));
            UI_Message_ShowMes(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25872));
            yield break;
        }

        RetDataToken token = WebGL_JD.DataBase<RetDataToken>.CreateModelFromJSON(_result);

        this.token = token.token;

        Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25888));
    }
}
