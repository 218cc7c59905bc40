/*
 * Switches the scene between the lab-room view and a mini view by toggling which object groups are
 * active, the title text, the match object, the camera background and a camera target. Update then
 * eases the camera toward that target every frame until JD_Tools.CameraMove calls back. Each
 * miniScene call first runs miniStart(false), which resets the mini objects and returns spheres to
 * their parents. The lab and blackboard objects are looked up by name once and cached.
 * gmeLabZhuoZi is only found in Update, so an Update must run before miniScene. ChangeLanguage
 * fills every label from Lab3D.languagesDic at Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MiniCtrl : MonoBehaviour
{
    #region Units
    /// <summary>
    /// Assigned in Awake; if several instances wake, the last one overwrites it.
    /// </summary>
    public static MiniCtrl instance;
    /// <summary>
    /// False means lab view and true means mini view; each miniScene call flips it.
    /// </summary>
    bool IsChange;
    public GameObject btn1;
    public GameObject btnMini;
    public GameObject btnMiniStart;
    public Text textMini;
    public GameObject gmeZhizi;
    public GameObject gmeHuoChai;
    GameObject gmeLabZhuoZi;
    /// <summary>
    /// Snapshot of the match object's active state taken on entering mini view, so leaving restores
    /// it rather than forcing it on.
    /// </summary>
    bool gmeHuoChaiActive;
    GameObject gmeLabRoom;
    GameObject gmeBlackBoard;
    GameObject gmeCameraMain;

    /// <summary>
    /// While true, Update keeps calling CameraMove toward vecTarget and vecLookAt until the
    /// completion callback clears it.
    /// </summary>
    bool isCameraMove;
    Vector3 vecTarget, vecLookAt;
    //骨架 反应
    public List<GameObject> ListGmeLabroom;
    public List<GameObject> ListGmeMiNi;
    public List<MiniZhiZi> ListMiniZhizi;
    public List<Transform> ListSphere;
    public List<GameObject> ListSphereParent;
    public GameObject gmePrefeb;
    public GameObject gmePrefebKe;
    public GameObject gmePrefebBei;
    public Text textBtnFire;
    public Text textBtnStart;
    public Text textBtnReset;
    public TextMesh textZhongZi;
    public List<TextMesh> listYouHe;
    public List<TextMesh> listKeHe;
    public List<TextMesh> listBeiHe;
    string strLanguage1;
    string strLanguage2;
    string strLanguage3;
    string strLanguage4;
    #endregion

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        ChangeLanguage();
    }

    void Update()
    {
        // Find runs every frame until the object is found.
        if (gmeLabZhuoZi == null)
        {
            gmeLabZhuoZi = GameObject.Find("Lab").transform.Find("JD_Lab_Framework").gameObject;
        }
        if (isCameraMove)
        {
            JD_Tools.CameraMove(vecTarget, vecLookAt, () =>
            {
                isCameraMove = false;
            }, 5f, 5f);
        }
    }

    public void miniScene()
    {
        // Resetting before the flip means spheres and mini objects are restored whichever way the
        // view switches.
        miniStart(false);
        IsChange = !IsChange;
        // Example: the first call flips IsChange to true and shows strLanguage2; the next call
        // flips it back and shows strLanguage1.
        textMini.text = !IsChange ? strLanguage1 : strLanguage2;
        btnMiniStart.SetActive(IsChange);
        btn1.SetActive(!IsChange);
        gmeLabZhuoZi.SetActive(!IsChange);
        for (int a = 0; a < ListGmeMiNi.Count; a++)
        {
            ListGmeMiNi[a].SetActive(IsChange);
        }
        for (int b = 0; b < ListGmeLabroom.Count; b++)
        {
            ListGmeLabroom[b].SetActive(!IsChange);
        }
        if (IsChange)
        {
            // The snapshot is taken only on entry, so the next exit restores the state from before
            // mini view.
            gmeHuoChaiActive = gmeHuoChai.activeSelf;
        }
        gmeHuoChai.SetActive(!IsChange ? gmeHuoChaiActive : false);
        if (gmeLabRoom == null)
        {
            gmeLabRoom = GameObject.Find("Lab");
        }
        if (gmeBlackBoard == null)
        {
            gmeBlackBoard = gmeLabZhuoZi.transform.Find("BlackBoard").gameObject;
        }
        gmeLabRoom.SetActive(!IsChange);
        gmeBlackBoard.SetActive(!IsChange);
        if (gmeCameraMain == null)
        {
            gmeCameraMain = GameObject.Find("CameraMain");
        }
        if (IsChange)
        {
            // The mini view uses a darker grey, about 50/255 per channel, than the lab view at
            // about 80/255.
            gmeCameraMain.GetComponent<Camera>().backgroundColor = new Color(0.19607843f, 0.19607843f, 0.19607843f);
        }
        else
        {
            gmeCameraMain.GetComponent<Camera>().backgroundColor = new Color(0.3137255f, 0.3137255f, 0.3137255f);
        }
        // When CameraMain_S.IsChange is set, objects still toggle but no camera move is queued.
        if (CameraMain_S.IsChange)
        {
            return;
        }
        if (IsChange)
        {
            isCameraMove = true;
            vecTarget = new Vector3(-0.023f, -0.047f, -1.1f);
            vecLookAt = new Vector3(-0f, -0.02f, 0f);
        }
        else
        {
            isCameraMove = true;
            vecTarget = new Vector3(0f, 0.45f, -0.8f);
            vecLookAt = new Vector3(-0f, 0.25f, 0f);
        }
    }

    /// <summary>
    /// Sets every MiniZhiZi back to its reset state and reactivates all mini objects. Each sphere
    /// in ListSphere is moved to the parent at the same index in ListSphereParent, so that list
    /// must be at least as long.
    /// </summary>
    public void miniStart(bool boo)
    {
        //伸缩
        for (int a = 0; a < ListMiniZhizi.Count; a++)
        {
            ListMiniZhizi[a].ResetState();
        }
        for (int b = 0; b < ListGmeMiNi.Count; b++)
        {
            ListGmeMiNi[b].SetActive(true);
        }
        for (int c = 0; c < ListSphere.Count; c++)
        {
            // Enumerating a Transform visits only its direct children.
            foreach (Transform trans in ListSphere[c])
            {
                trans.gameObject.SetActive(false);
            }
            ListSphere[c].SetParent(ListSphereParent[c].transform);
            ListSphere[c].transform.localPosition = Vector3.zero;
        }
        // Both lists are emptied, so a second call finds no spheres to restore until new ones are
        // added.
        ListSphere.Clear();
        ListSphereParent.Clear();
        gmeZhizi.GetComponent<MiniZhiZi>().isStart = boo;
    }

    /// <summary>
    /// Loads the current scene's strings, then reads fixed keys. The title is always set to the
    /// lab-view string.
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        strLanguage1 = Lab3D.languagesDic["Player_Chinese"];
        strLanguage2 = Lab3D.languagesDic["Mini_Title2"];
        textMini.text = strLanguage1;
        textBtnFire.text = Lab3D.languagesDic["Mini_BtnFire"];
        textBtnStart.text = Lab3D.languagesDic["Mini_BtnStart"];
        textBtnReset.text = Lab3D.languagesDic["Mini_BtnReset"];
        textZhongZi.text = Lab3D.languagesDic["Mini_ZhongZi"];
        string strYouHe = Lab3D.languagesDic["Mini_YouHe"];
        for (int a = 0; a < listYouHe.Count; a++)
        {
            listYouHe[a].text = strYouHe;
        }
        string strBeiHe = Lab3D.languagesDic["Mini_BeiHe"];
        for (int a = 0; a < listBeiHe.Count; a++)
        {
            listBeiHe[a].text = strBeiHe;
        }
        string strKeHe = Lab3D.languagesDic["Mini_KeHe"];
        for (int a = 0; a < listKeHe.Count; a++)
        {
            listKeHe[a].text = strKeHe;
        }
    }

    void uy()
    {
        isCameraMove = false;
    }
}
