/*
 * Drives a blackboard panel that shows one section at a time of a scene's notes text, picked with
 * five tab objects, plus a back control that leaves for StartScene. A press is signalled through
 * layers: Update treats a tab whose layer is "base" as just pressed, handles it and puts it back
 * on "UI", and Start puts gmeSYMD on "base" so the first frame opens that section. Each frame
 * Update also sizes the scrollbar to how far the note text overflows its mask, then recolours the
 * tabs so only the one named in strCurrent is bright. Scene title, resource names, language
 * strings and mouseState all come from the static Lab3D state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class _PlaneBlackboard_S : MonoBehaviour
{
    /// <summary>
    /// Back control; while its layer is "base" and Lab3D.mouseState is 1, Update tears down the lab
    /// state and loads StartScene. That branch never resets the layer, so the check repeats every
    /// frame until mouseState becomes 1.
    /// </summary>
    public GameObject BackTongBu;

    /// <summary>
    /// Needs a TextMesh; it gets Lab3D.currentSceneTitleName once, on the first Update.
    /// </summary>
    public GameObject gme3DTextNameOfShiYan;
    /// <summary>
    /// The five tab objects each need a MeshRenderer for the highlight colour, and their layer
    /// doubles as a one-frame press flag.
    /// </summary>
    public GameObject gmeSYMD;
    public GameObject gmeSYYL;
    public GameObject gmeSYQC;
    public GameObject gmeSYBZ;
    public GameObject gmeSYJL;
    public GameObject gmeSYCJ;
    /// <summary>
    /// Its RectTransform sizeDelta.y is taken as the visible height that the note text is compared
    /// against.
    /// </summary>
    public GameObject gmeRawImageMask;
    /// <summary>
    /// Needs Text and RectTransform; noteText and rectTransformTextNote both come from this object,
    /// so both references move the same box.
    /// </summary>
    public GameObject gmeTextNote;
    /// <summary>
    /// Needs a Scrollbar; a value of 1 puts the text at its top position.
    /// </summary>
    public GameObject gmeScrollBar;

    private float scrollVValue1 = 0f;
    private RectTransform rectTransformTextNote;//笔记文字的可移动文本框
    /// <summary>
    /// Null until the first tab is handled; comparing against it stops a repeated press on the open
    /// tab from reloading and reparsing the notes.
    /// </summary>
    string strCurrent;//当前选中的标签
    Text noteText;
    /// <summary>
    /// Starts false and is set true after the title step, so that step runs only once.
    /// </summary>
    bool isFirstUpdate;//表示是否第一次Update
    string strCurrentShowModel;

    // Use this for initialization
    void Start()
    {
        noteText = gmeTextNote.GetComponent<Text>();
        scrollVValue1 = gmeScrollBar.GetComponent<Scrollbar>().value;
        rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();
        // Seeding this layer makes the first Update open the gmeSYMD section.
        gmeSYMD.layer = LayerMask.NameToLayer("base");
        strCurrentShowModel = Lab3D.showModel;
    }

    void Update()
    {
        string textSYMD = "";
        int indexOfSYMD = -1;
        int startOfSYMD = -1;
        int endOfSYMD = -1;
        string strSYMD = "";

        string textSYYL = "";
        int indexOfSYYL = -1;
        int startOfSYYL = -1;
        int endOfSYYL = -1;
        string strSYYL = "";

        string textSYQC = "";
        int indexOfSYQC = -1;
        int startOfSYQC = -1;
        int endOfSYQC = -1;
        string strSYQC = "";

        string textSYBZ = "";
        int indexOfSYBZ = -1;
        int startOfSYBZ = -1;
        int endOfSYBZ = -1;
        string strSYBZ = "";

        string textSYJL = "";
        int indexOfSYJL = -1;
        int startOfSYJL = -1;
        int endOfSYJL = -1;
        string strSYJL = "";

        Vector2 maskSize;
        float raw;
        float textHeight;
        float size;

        if (!isFirstUpdate)
        {
            isFirstUpdate = true;
            // Done in Update rather than Start, on the first frame only.
            gme3DTextNameOfShiYan.GetComponent<TextMesh>().text = Lab3D.currentSceneTitleName;
        }

        // Only one branch runs per frame, checked in this order, so if several tabs are on "base"
        // at once the later ones wait for following frames.
        if (gmeSYMD.layer == LayerMask.NameToLayer("base"))
        {
            Lab3D.mouseState = 0;
            // Putting the layer back to "UI" clears the press so the same click is not handled
            // again next frame.
            gmeSYMD.layer = LayerMask.NameToLayer("UI");
            if (strCurrent != "SYMD")
            {
                strCurrent = "SYMD";
                // The language-suffixed resource is preferred; the unsuffixed one must exist when
                // it does not, because its result is used without a null check.
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
                {
                    textSYMD = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
                }
                else
                {
                    textSYMD = Resources.Load(Lab3D.currentSceneNotesName).ToString();
                }

                // Removes every '~' from the whole notes text before any section is cut out.
                indexOfSYMD = textSYMD.IndexOf("~");
                while (indexOfSYMD != -1)
                {
                    textSYMD = textSYMD.Substring(0, indexOfSYMD) + textSYMD.Substring(indexOfSYMD + 1, textSYMD.Length - indexOfSYMD - 1);
                    indexOfSYMD = textSYMD.IndexOf("~");
                }
                // Removing every '@' leaves the '@' added after the heading below as the only one
                // in the shown text.
                indexOfSYMD = textSYMD.IndexOf("@");
                while (indexOfSYMD != -1)
                {
                    textSYMD = textSYMD.Substring(0, indexOfSYMD) + textSYMD.Substring(indexOfSYMD + 1, textSYMD.Length - indexOfSYMD - 1);
                    indexOfSYMD = textSYMD.IndexOf("@");
                }

                // The section lies between "%" + judge string + "#" and "%" + judge string + "$";
                // only the first occurrence of each is used.
                startOfSYMD = textSYMD.IndexOf("%" + Lab3D.languageSYMDJudgeStr + "#");
                endOfSYMD = textSYMD.IndexOf("%" + Lab3D.languageSYMDJudgeStr + "$");
                if (startOfSYMD != -1)
                {
                    // The cut starts 7 characters past the end of the opening marker and stops 1
                    // character before the closing marker; e.g. judge length 4, start 0, end 50
                    // gives Substring(13, 36), covering characters 13 to 48.
                    strSYMD = Lab3D.languageSYMDStr + "@" + textSYMD.Substring(startOfSYMD + 9 + Lab3D.languageSYMDJudgeStr.Length, endOfSYMD - startOfSYMD - 10 - Lab3D.languageSYMDJudgeStr.Length);
                }
                else
                {
                    // With no opening marker the panel shows just the heading and the separator.
                    strSYMD = Lab3D.languageSYMDStr + "@";
                }
                noteText.text = strSYMD;
            }
        }
        else if (gmeSYYL.layer == LayerMask.NameToLayer("base"))
        {
            // Same steps as the gmeSYMD branch, using the SYYL judge and heading strings.
            Lab3D.mouseState = 0;
            gmeSYYL.layer = LayerMask.NameToLayer("UI");
            if (strCurrent != "SYYL")
            {
                strCurrent = "SYYL";
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
                {
                    textSYYL = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
                }
                else
                {
                    textSYYL = Resources.Load(Lab3D.currentSceneNotesName).ToString();
                }

                indexOfSYYL = textSYYL.IndexOf("~");
                while (indexOfSYYL != -1)
                {
                    textSYYL = textSYYL.Substring(0, indexOfSYYL) + textSYYL.Substring(indexOfSYYL + 1, textSYYL.Length - indexOfSYYL - 1);
                    indexOfSYYL = textSYYL.IndexOf("~");
                }
                indexOfSYYL = textSYYL.IndexOf("@");
                while (indexOfSYYL != -1)
                {
                    textSYYL = textSYYL.Substring(0, indexOfSYYL) + textSYYL.Substring(indexOfSYYL + 1, textSYYL.Length - indexOfSYYL - 1);
                    indexOfSYYL = textSYYL.IndexOf("@");
                }

                startOfSYYL = textSYYL.IndexOf("%" + Lab3D.languageSYYLJudgeStr + "#");
                endOfSYYL = textSYYL.IndexOf("%" + Lab3D.languageSYYLJudgeStr + "$");
                if (startOfSYYL != -1)
                {
                    strSYYL = Lab3D.languageSYYLStr + "@" + textSYYL.Substring(startOfSYYL + 9 + Lab3D.languageSYYLJudgeStr.Length, endOfSYYL - startOfSYYL - 10 - Lab3D.languageSYYLJudgeStr.Length);
                }
                else
                {
                    strSYYL = Lab3D.languageSYYLStr + "@";
                }
                noteText.text = strSYYL;
            }
        }
        else if (gmeSYQC.layer == LayerMask.NameToLayer("base"))
        {
            // Same steps as the gmeSYMD branch, using the SYQC judge and heading strings.
            Lab3D.mouseState = 0;
            gmeSYQC.layer = LayerMask.NameToLayer("UI");
            if (strCurrent != "SYQC")
            {
                strCurrent = "SYQC";
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
                {
                    textSYQC = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
                }
                else
                {
                    textSYQC = Resources.Load(Lab3D.currentSceneNotesName).ToString();
                }

                indexOfSYQC = textSYQC.IndexOf("~");
                while (indexOfSYQC != -1)
                {
                    textSYQC = textSYQC.Substring(0, indexOfSYQC) + textSYQC.Substring(indexOfSYQC + 1, textSYQC.Length - indexOfSYQC - 1);
                    indexOfSYQC = textSYQC.IndexOf("~");
                }
                indexOfSYQC = textSYQC.IndexOf("@");
                while (indexOfSYQC != -1)
                {
                    textSYQC = textSYQC.Substring(0, indexOfSYQC) + textSYQC.Substring(indexOfSYQC + 1, textSYQC.Length - indexOfSYQC - 1);
                    indexOfSYQC = textSYQC.IndexOf("@");
                }

                startOfSYQC = textSYQC.IndexOf("%" + Lab3D.languageSYQCJudgeStr + "#");
                endOfSYQC = textSYQC.IndexOf("%" + Lab3D.languageSYQCJudgeStr + "$");
                if (startOfSYQC != -1)
                {
                    strSYQC = Lab3D.languageSYQCStr + "@" + textSYQC.Substring(startOfSYQC + 9 + Lab3D.languageSYQCJudgeStr.Length, endOfSYQC - startOfSYQC - 10 - Lab3D.languageSYQCJudgeStr.Length);
                }
                else
                {
                    strSYQC = Lab3D.languageSYQCStr + "@";
                }
                noteText.text = strSYQC;
            }
        }
        else if (gmeSYBZ.layer == LayerMask.NameToLayer("base"))
        {
            // Same steps as the gmeSYMD branch, using the SYBZ judge and heading strings.
            Lab3D.mouseState = 0;
            gmeSYBZ.layer = LayerMask.NameToLayer("UI");
            if (strCurrent != "SYBZ")
            {
                strCurrent = "SYBZ";
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
                {
                    textSYBZ = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
                }
                else
                {
                    textSYBZ = Resources.Load(Lab3D.currentSceneNotesName).ToString();
                }

                indexOfSYBZ = textSYBZ.IndexOf("~");
                while (indexOfSYBZ != -1)
                {
                    textSYBZ = textSYBZ.Substring(0, indexOfSYBZ) + textSYBZ.Substring(indexOfSYBZ + 1, textSYBZ.Length - indexOfSYBZ - 1);
                    indexOfSYBZ = textSYBZ.IndexOf("~");
                }
                indexOfSYBZ = textSYBZ.IndexOf("@");
                while (indexOfSYBZ != -1)
                {
                    textSYBZ = textSYBZ.Substring(0, indexOfSYBZ) + textSYBZ.Substring(indexOfSYBZ + 1, textSYBZ.Length - indexOfSYBZ - 1);
                    indexOfSYBZ = textSYBZ.IndexOf("@");
                }

                startOfSYBZ = textSYBZ.IndexOf("%" + Lab3D.languageSYBZJudgeStr + "#");
                endOfSYBZ = textSYBZ.IndexOf("%" + Lab3D.languageSYBZJudgeStr + "$");
                if (startOfSYBZ != -1)
                {
                    strSYBZ = Lab3D.languageSYBZStr + "@" + textSYBZ.Substring(startOfSYBZ + 9 + Lab3D.languageSYBZJudgeStr.Length, endOfSYBZ - startOfSYBZ - 10 - Lab3D.languageSYBZJudgeStr.Length);
                }
                else
                {
                    strSYBZ = Lab3D.languageSYBZStr + "@";
                }
                noteText.text = strSYBZ;
            }
        }
        else if (gmeSYJL.layer == LayerMask.NameToLayer("base"))
        {
            // Same steps as the gmeSYMD branch, using the SYJL judge and heading strings.
            Lab3D.mouseState = 0;
            gmeSYJL.layer = LayerMask.NameToLayer("UI");
            if (strCurrent != "SYJL")
            {
                strCurrent = "SYJL";
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
                {
                    textSYJL = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
                }
                else
                {
                    textSYJL = Resources.Load(Lab3D.currentSceneNotesName).ToString();
                }

                indexOfSYJL = textSYJL.IndexOf("~");
                while (indexOfSYJL != -1)
                {
                    textSYJL = textSYJL.Substring(0, indexOfSYJL) + textSYJL.Substring(indexOfSYJL + 1, textSYJL.Length - indexOfSYJL - 1);
                    indexOfSYJL = textSYJL.IndexOf("~");
                }
                indexOfSYJL = textSYJL.IndexOf("@");
                while (indexOfSYJL != -1)
                {
                    textSYJL = textSYJL.Substring(0, indexOfSYJL) + textSYJL.Substring(indexOfSYJL + 1, textSYJL.Length - indexOfSYJL - 1);
                    indexOfSYJL = textSYJL.IndexOf("@");
                }

                startOfSYJL = textSYJL.IndexOf("%" + Lab3D.languageSYJLJudgeStr + "#");
                endOfSYJL = textSYJL.IndexOf("%" + Lab3D.languageSYJLJudgeStr + "$");
                if (startOfSYJL != -1)
                {
                    strSYJL = Lab3D.languageSYJLStr + "@" + textSYJL.Substring(startOfSYJL + 9 + Lab3D.languageSYJLJudgeStr.Length, endOfSYJL - startOfSYJL - 10 - Lab3D.languageSYJLJudgeStr.Length);
                }
                else
                {
                    strSYJL = Lab3D.languageSYJLStr + "@";
                }
                noteText.text = strSYJL;
            }
        }
        else if (BackTongBu.layer == LayerMask.NameToLayer("base"))
        {
            //返回
            if (Lab3D.mouseState == 1)
            {
                // Audio is paused and iTween animations are stopped before the Lab3D lists are
                // cleared and the scene is replaced.
                AudioListener.pause = true;
                iTween.Stop();
                Lab3D.RemoveAllLinkeds();
                Lab3D.labObjs.Clear();
                Lab3D.UpdatePlayerAndPlayerControl();
                if (Lab3D.typeOf3D == "Desktop")
                {
                    Cursor.visible = true;
                }
                // Leaving while on ModelA switches the shared CameraMain_S mode to ModelB; any
                // other mode is left as it is.
                if (CameraMain_S.NowShowModel == "ModelA")
                {
                    CameraMain_S.NowShowModel = "ModelB";
                }
                CameraMain_S.IsChange = false;
                if (CameraMain_S.IsVR)
                {
                    // GameObject.Find returns only active objects, so each check only hides the VR
                    // objects that are still showing.
                    if (GameObject.Find("视频载物板切换成抽象教具"))
                    {
                        GameObject.Find("视频载物板切换成抽象教具").gameObject.SetActive(false);
                    }
                    if (GameObject.Find("IntractionPointLaser/LaserParent"))
                    {
                        GameObject.Find("IntractionPointLaser/LaserParent").gameObject.SetActive(false);
                    }
                }
                // Single mode unloads the current scene, this panel included, so nothing after
                // this point matters for this object.
                SceneManager.LoadScene("StartScene", LoadSceneMode.Single);
            }
        }

        // Runs every frame, whether or not a tab was pressed.
        maskSize = gmeRawImageMask.GetComponent<RectTransform>().sizeDelta;
        raw = maskSize.y;
        // The text's preferred height in pixels is scaled by 0.0028 into the same units as the
        // mask height.
        textHeight = noteText.preferredHeight * 0.0028f;
        // Resets the text to its top; the overflow branch below overwrites this with the scrolled
        // offset.
        rectTransformTextNote.anchoredPosition = new Vector3(0, 0, 0);
        // Ratio of visible height to text height; an empty text gives textHeight 0 and an infinite
        // ratio, which falls into the no-scroll branch.
        size = raw / textHeight;

        //内容太长，显示滚动条
        if (size <= 1f)
        {
            gmeScrollBar.SetActive(true);
            gmeScrollBar.GetComponent<Scrollbar>().size = size;
            //滚动条
            noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, (textHeight - raw) * (1f - gmeScrollBar.GetComponent<Scrollbar>().value));
        }
        else
        {
            // Value 1 is stored before hiding, so the next overflowing text starts at its top.
            gmeScrollBar.GetComponent<Scrollbar>().size = 1;
            gmeScrollBar.GetComponent<Scrollbar>().value = 1;
            gmeScrollBar.SetActive(false);
        }

        //切换标签颜色
        gmeSYMD.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        // Every tab is greyed first, then the switch below brightens only the current one;
        // renderer.material gives each tab its own material instance.
        gmeSYYL.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYQC.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYBZ.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYJL.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        // A null strCurrent matches no case and leaves every tab grey.
        switch (strCurrent)
        {
            case "SYMD":
                gmeSYMD.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
                break;
            case "SYYL":
                gmeSYYL.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
                break;
            case "SYQC":
                gmeSYQC.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
                break;
            case "SYBZ":
                gmeSYBZ.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
                break;
            case "SYJL":
                gmeSYJL.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
                break;
        }
    }

    /// <summary>
    /// Sets Lab3D.mouseState back to 0, the same reset each tab press makes, which keeps the back
    /// branch from firing until it becomes 1 again.
    /// </summary>
    public void unfree()
    {
        Lab3D.mouseState = 0;
    }
}
