/*
 * Runs a home-screen canvas where the user picks a lab category, browses or searches the lab list,
 * reads six text sections about the chosen lab, steps to neighbouring labs and starts that lab's
 * scene. Shared state lives in the static Phy_Chu_Labs fields: category handlers set currentNode
 * and rebuild the list through RefreshLabs, while the arrow handlers change currentScene and call
 * RefreshNotes. RefreshNotes parses the lab's Notice text asset into six sections and shows the
 * one named by strCurrentNoteType. Update polls the mouse wheel, the run button's lock state and
 * the search box every frame. OnButtonRunDown starts the StartLoading coroutine, which holds scene
 * activation until the progress bar reaches 100%.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public partial class _CanvasHomeTongBu_S : MonoBehaviour
{

    public Text XiaoBiaoTi;

    GameObject tmpText;
    /// <summary>
    /// Selects which of the six parsed sections RefreshNotes shows and which section button stays
    /// orange; the Down handlers set it to "JianJie", "MuDi", "QiCai", "BuZhou", "JieLun" or
    /// "YuanLi", and any other value leaves the note text unchanged.
    /// </summary>
    public string strCurrentNoteType;

    public GameObject HomeBtn;

    public GameObject gmePanelItems;
    public GameObject gmeScrollbarVertical;
    public GameObject gmeScrollbarHorizontal;
    public Text gmePanelItemsTitle;
    public GameObject gmeContentItems;
    public GameObject gmeViewPort;

    public GameObject gmeTextNote;
    public GameObject gmeContentNote;
    public GameObject gmeBigLabName;

    public GameObject gmeArrowLeft;
    public GameObject gmeArrowRight;

    public GameObject gmeRawImageLab;

    public GameObject gmeButtonQuanBu;//全部实验下拉控制
    public GameObject gmeButtonLiXue;
    public GameObject gmeButtonNengLiang;
    public GameObject gmeButtonGuangXue;
    public GameObject gmeButtonDianXue;
    public GameObject gmeButtonShengXianXiang;

    public GameObject gmeButtonJianJie;//实验简介下拉控制
    public GameObject gmeButtonMuDi;
    public GameObject gmeButtonQiCai;
    public GameObject gmeButtonBuZhou;
    public GameObject gmeButtonJieLun;
    public GameObject gmeButtonYuanLi;


    /// <summary>
    /// Set back to 1 at the start of each RefreshNotes call.
    /// </summary>
    public Scrollbar scv;
    public GameObject RawImageLogo;
    public GameObject gmeTextTitle;
    public GameObject gmeTextSellaVia;

    public GameObject RawImageLogo_D;

    public RectTransform closeButton;

    /// <summary>
    /// Polled every frame by Find; a non-empty text switches the lab list into its filtered layout.
    /// </summary>
    public InputField SeachInput;

    /// <summary>
    /// Visible row count used by Find to size the filtered list at 20 units per row.
    /// </summary>
    int HCount;
    float MaxWidth=0;

    float width = 0;
    float height = 0;
    float oldWidth = 0;
    float oldHeight = 0;
    /// <summary>
    /// Number of rows built by the last RefreshLabs call; it sets the content height and each row's
    /// vertical slot.
    /// </summary>
    int iRowCount = 0;
    /// <summary>
    /// Holds the value Lab3D.isFreeze had before Start forced it to true.
    /// </summary>
    bool isFreeze = false;
    /// <summary>
    /// True while Find's filtered layout is in place, so that clearing the search text rebuilds the
    /// full list exactly once.
    /// </summary>
    bool refresh = false;

    /// <summary>
    /// Rich-text bodies of the six sections, rebuilt from the Notice asset by each RefreshNotes
    /// call.
    /// </summary>
    string strJianJie, strMuDi, strQiCai, strBuZhou, strJieLun, strYuanLi;
    int j;
    /// <summary>
    /// Set on the first accepted press so that later presses return before starting a second load.
    /// </summary>
    bool isClickRunButton = false;

    #region 1118页面字键加载代码


    public Slider slidrValue;
    public Text textValue;
    public GameObject gmePanel;
    /// <summary>
    /// Both are percentages from 0 to 100; toProgress follows the real load and displayProgress
    /// eases toward it for the bar.
    /// </summary>
    float toProgress, displayProgress;
    /// <summary>
    /// Scene load started by StartLoading; its allowSceneActivation stays false until the bar is
    /// full.
    /// </summary>
    AsyncOperation op;


    #endregion

    // Use this for initialization
    void Awake()
    {
        // Hidden here, before Start builds the list, so the category list is not visible when the
        // canvas first appears.
        gmePanelItems.SetActive(false);
        ChangeLanguage();
    }

    // Use this for initialization
    void Start()
    {
        slidrValue.gameObject.SetActive(false);
        // Stores the previous freeze flag before the home canvas forces Lab3D.isFreeze on.
        isFreeze = Lab3D.isFreeze;
        Lab3D.isFreeze = true;

        // Resets the note text's parent to the origin so that the notes start from a fixed
        // position.
        gmeTextNote.transform.parent.localPosition = Vector3.zero;

        width = this.gameObject.GetComponent<RectTransform>().rect.width;
        height = this.gameObject.GetComponent<RectTransform>().rect.height;

        oldWidth = 0;
        oldHeight = 0;

        Phy_Chu_Labs.init();

        // With no lab chosen yet, "LPZTB" is the scene whose notes and image are shown first.
        if (Phy_Chu_Labs.currentScene == string.Empty)
        {
            Phy_Chu_Labs.currentScene = "LPZTB";
        }

        // Restores the category selected earlier: the Enter call turns its label white and the
        // Down call selects it, colours it orange and builds its list; an empty node means all
        // labs.
        if (Phy_Chu_Labs.currentNode == string.Empty)
        {
            OnQuanBuEnter();
            OnQuanBuDown();
        }
        else if( Phy_Chu_Labs.currentNode == "LiXue")
        {
            OnLiXueEnter();
            OnLiXueDown();
        }
        else if (Phy_Chu_Labs.currentNode == "NengLiang")
        {
            OnNengLiangEnter();
            OnNengLiangDown();
        }
        else if(Phy_Chu_Labs.currentNode == "GuangXue")
        {
            OnGuangXueEnter();
            OnGuangXueDown();
        }
        else if (Phy_Chu_Labs.currentNode == "DianXue")
        {
            OnDianXueEnter();
            OnDianXueDown();
        }
        else if(Phy_Chu_Labs.currentNode == "ShengXianXiang")
        {
            OnShengXianXiangEnter();
            OnShengXianXiangDown();
        }

        // Down opened the list panel, so it is hidden again; the list has been built but stays
        // closed until the user opens a category.
        gmePanelItems.SetActive(false);

        RefreshNotes();
    }

    // Update is called once per frame
    void Update()
    {
        if (gmePanelItems.activeSelf)
        {
            // Wheel scrolling is handled here only while the list panel is open.
            float fScroll = Input.GetAxis("Mouse ScrollWheel");
            if (fScroll > 0)
            {
                // Turns a 20-unit step into a scrollbar fraction of the scrollable height; for
                // example, content 220 high in a viewport 120 high gives 20/100 = 0.2 per wheel
                // notch, and the clamp below keeps the value within 0 to 1.
                gmeScrollbarVertical.GetComponent<Scrollbar>().value = gmeScrollbarVertical.GetComponent<Scrollbar>().value + ((20 / (gmeContentItems.GetComponent<RectTransform>().rect.height - gmeViewPort.GetComponent<RectTransform>().rect.height)));

                if ((gmeScrollbarVertical.GetComponent<Scrollbar>().value > 1))
                {
                    gmeScrollbarVertical.GetComponent<Scrollbar>().value = 1;
                }
            }
            else if (fScroll < 0)
            {
                gmeScrollbarVertical.GetComponent<Scrollbar>().value = gmeScrollbarVertical.GetComponent<Scrollbar>().value - ((20 / (gmeContentItems.GetComponent<RectTransform>().rect.height - gmeViewPort.GetComponent<RectTransform>().rect.height)));

                if ((gmeScrollbarVertical.GetComponent<Scrollbar>().value < 0))
                {
                    gmeScrollbarVertical.GetComponent<Scrollbar>().value = 0;
                }
            }
        }

        // Finds the current scene among the labs and, each frame, sets the run button by that
        // lab's isDemo flag: a run sprite with full alpha and the button enabled, or a lock sprite
        // at about half alpha with the button disabled.
        for (int i = 0; i < Phy_Chu_Labs.labCount; i++)
        {
            if (Phy_Chu_Labs.strUnityNO[i] == Phy_Chu_Labs.currentScene)
            {
                if (Phy_Chu_Labs.isDemo[i])
                {
                    GameObject.Find("ButtonRun3DLab").GetComponent<Image>().overrideSprite = Resources.Load("CanvasButton/homeRun", typeof(Sprite)) as Sprite;
                    GameObject.Find("ButtonRun3DLab").GetComponent<Image>().color = new Color(1, 1, 1, 1);
                    GameObject.Find("ButtonRun3DLab").GetComponent<Button>().enabled = true;
                }
                else
                {
                    GameObject.Find("ButtonRun3DLab").GetComponent<Image>().overrideSprite = Resources.Load("CanvasButton/homeLock", typeof(Sprite)) as Sprite;
                    GameObject.Find("ButtonRun3DLab").GetComponent<Image>().color = new Color(1, 1, 1, 127.0f / 255);
                    GameObject.Find("ButtonRun3DLab").GetComponent<Button>().enabled = false;
                }
            }
        }

        // Search filtering runs after the button state, once per frame.
        Find();
    }

    #region 1118全页面加载代码
    void Find()
    {
        // Filtered mode: every row is hidden, then each row whose first Text contains the search
        // text is shown and restacked at y = -10 - 20 * n, so the third match sits at -50.
        if (SeachInput.GetComponent<InputField>().text != string.Empty)
        {
            int iShow = 0;
            for (int i = 0; i < gmeContentItems.transform.childCount; i++)
            {
                gmeContentItems.transform.GetChild(i).gameObject.SetActive(false);

                if (gmeContentItems.transform.GetChild(i).GetComponentInChildren<Text>(true).text.IndexOf(SeachInput.GetComponent<InputField>().text) != -1)
                {
                    gmeContentItems.transform.GetChild(i).gameObject.SetActive(true);
                    gmeContentItems.transform.GetChild(i).localPosition = new Vector3(gmeContentItems.transform.GetChild(i).localPosition.x, -10 - iShow * 20, gmeContentItems.transform.GetChild(i).localPosition.z);
                    iShow++;
                }
            }

            // The content height is then 20 units per row counted by Lab3D.GetChildCount; the
            // refresh flag records that the full layout must be rebuilt later.
            HCount = Lab3D.GetChildCount(gmeContentItems);
            gmeContentItems.GetComponent<RectTransform>().sizeDelta = new Vector2(MaxWidth, 20 * HCount);
            refresh = true;
        }
        else if (refresh == true)
        {
            RefreshLabs();
            refresh = false;
        }
    }

    #endregion

    /// <summary>
    /// A press on the canvas background closes the lab list panel.
    /// </summary>
    public void OnCanvasPointDown()
    {
        gmePanelItems.SetActive(false);
    }

    /// <summary>
    /// Selects all labs: an empty currentNode makes the "grade1" prefix test in RefreshLabs and the
    /// arrow handlers match every lab node.
    /// </summary>
    public void OnQuanBuDown()
    {
        Phy_Chu_Labs.currentNode = string.Empty;

        // Colours are reset before currentNode's button is made orange, because the reset's Exit
        // calls compare against the node set above and would grey the selected label if the order
        // were reversed.
        AllZhiShiDianInitColor();

        ColorBlock cb = gmeButtonQuanBu.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonQuanBu.GetComponent<Button>().colors = cb;

        gmePanelItems.SetActive(true);
        RefreshLabs();

        // The panel title copies the text of the button's first child.
        gmePanelItemsTitle.text = gmeButtonQuanBu.transform.GetChild(0).GetComponent<Text>().text;
    }


    /// <summary>
    /// Hover in: the button's "TextName" label turns white.
    /// </summary>
    public void OnQuanBuEnter()
    {
        GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonQuanBu, "TextName");
        tmp.GetComponent<Text>().color = Color.white;
    }

    /// <summary>
    /// Hover out: the label returns to grey (154/255 per channel) unless this button is the
    /// selected category, which keeps it white.
    /// </summary>
    public void OnQuanBuExit()
    {
        if (Phy_Chu_Labs.currentNode != string.Empty)
        {
            GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonQuanBu, "TextName");
            tmp.GetComponent<Text>().color = new Color(154.0f / 255, 154.0f / 255, 154.0f / 255);
        }
    }

    /// <summary>
    /// Same sequence as OnQuanBuDown, with currentNode "LiXue" so only lab nodes starting with
    /// "grade1LiXue" are listed.
    /// </summary>
    public void OnLiXueDown()
    {
        Phy_Chu_Labs.currentNode = "LiXue";

        AllZhiShiDianInitColor();

        ColorBlock cb = gmeButtonLiXue.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonLiXue.GetComponent<Button>().colors = cb;

        gmePanelItems.SetActive(true);
        RefreshLabs();
        gmePanelItemsTitle.text = gmeButtonLiXue.transform.GetChild(0).GetComponent<Text>().text;
    }

    public void OnLiXueEnter()
    {
        GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonLiXue, "TextName");
        tmp.GetComponent<Text>().color = Color.white;
    }

    public void OnLiXueExit()
    {
        if (Phy_Chu_Labs.currentNode != "LiXue")
        {
            GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonLiXue, "TextName");
            tmp.GetComponent<Text>().color = new Color(154.0f / 255, 154.0f / 255, 154.0f / 255);
        }
    }

    /// <summary>
    /// Same sequence as OnQuanBuDown for nodes starting with "grade1NengLiang".
    /// </summary>
    public void OnNengLiangDown()
    {
        Phy_Chu_Labs.currentNode = "NengLiang";

        AllZhiShiDianInitColor();
        ColorBlock cb = gmeButtonNengLiang.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonNengLiang.GetComponent<Button>().colors = cb;

        gmePanelItems.SetActive(true);
        RefreshLabs();

        gmePanelItemsTitle.text = gmeButtonNengLiang.transform.GetChild(0).GetComponent<Text>().text;
    }

    public void OnNengLiangEnter()
    {
        GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonNengLiang, "TextName");
        tmp.GetComponent<Text>().color = Color.white;
    }

    public void OnNengLiangExit()
    {
        if (Phy_Chu_Labs.currentNode != "NengLiang")
        {
            GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonNengLiang, "TextName");
            tmp.GetComponent<Text>().color = new Color(154.0f / 255, 154.0f / 255, 154.0f / 255);
        }
    }

    /// <summary>
    /// Same sequence as OnQuanBuDown for nodes starting with "grade1GuangXue".
    /// </summary>
    public void OnGuangXueDown()
    {
        Phy_Chu_Labs.currentNode = "GuangXue";

        AllZhiShiDianInitColor();

        ColorBlock cb = gmeButtonGuangXue.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonGuangXue.GetComponent<Button>().colors = cb;

        gmePanelItems.SetActive(true);

        RefreshLabs();
        gmePanelItemsTitle.text = gmeButtonGuangXue.transform.GetChild(0).GetComponent<Text>().text;
    }

    public void OnGuangXueEnter()
    {
        GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonGuangXue, "TextName");
        tmp.GetComponent<Text>().color = Color.white;
    }

    public void OnGuangXueExit()
    {
        if (Phy_Chu_Labs.currentNode != "GuangXue")
        {
            GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonGuangXue, "TextName");
            tmp.GetComponent<Text>().color = new Color(154.0f / 255, 154.0f / 255, 154.0f / 255);
        }
    }

    /// <summary>
    /// Same sequence as OnQuanBuDown for nodes starting with "grade1DianXue".
    /// </summary>
    public void OnDianXueDown()
    {
        Phy_Chu_Labs.currentNode = "DianXue";

        AllZhiShiDianInitColor();
        ColorBlock cb = gmeButtonDianXue.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonDianXue.GetComponent<Button>().colors = cb;

        gmePanelItems.SetActive(true);

        RefreshLabs();
        gmePanelItemsTitle.text = gmeButtonDianXue.transform.GetChild(0).GetComponent<Text>().text;
    }

    public void OnDianXueEnter()
    {
        GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonDianXue, "TextName");
        tmp.GetComponent<Text>().color = Color.white;
    }

    public void OnDianXueExit()
    {
        if (Phy_Chu_Labs.currentNode != "DianXue")
        {
            GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonDianXue, "TextName");
            tmp.GetComponent<Text>().color = new Color(154.0f / 255, 154.0f / 255, 154.0f / 255);
        }
    }

    /// <summary>
    /// Same sequence as OnQuanBuDown for nodes starting with "grade1ShengXianXiang".
    /// </summary>
    public void OnShengXianXiangDown()
    {
        Phy_Chu_Labs.currentNode = "ShengXianXiang";

        AllZhiShiDianInitColor();
        ColorBlock cb = gmeButtonShengXianXiang.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonShengXianXiang.GetComponent<Button>().colors = cb;

        gmePanelItems.SetActive(true);

        RefreshLabs();
        gmePanelItemsTitle.text = gmeButtonShengXianXiang.transform.GetChild(0).GetComponent<Text>().text;
    }

    public void OnShengXianXiangEnter()
    {
        GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonShengXianXiang, "TextName");
        tmp.GetComponent<Text>().color = Color.white;
    }

    public void OnShengXianXiangExit()
    {
        if (Phy_Chu_Labs.currentNode != "ShengXianXiang")
        {
            GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonShengXianXiang, "TextName");
            tmp.GetComponent<Text>().color = new Color(154.0f / 255, 154.0f / 255, 154.0f / 255);
        }
    }

    /// <summary>
    /// Gives all six category buttons the same dark normal colour and orange-brown highlight, then
    /// runs each Exit handler so every label except the one matching currentNode turns grey.
    /// </summary>
    void AllZhiShiDianInitColor()
    {
        // The quanbu button's ColorBlock is used as the template; only its two colours are
        // replaced, and its other fields are copied to all six buttons.
        ColorBlock cb = gmeButtonQuanBu.GetComponent<Button>().colors;

        cb.normalColor = new Color(54.0f / 255, 54.0f / 255, 54.0f / 255);
        cb.highlightedColor = new Color(178.0f / 255, 106.0f / 255, 40.0f / 255);

        gmeButtonQuanBu.GetComponent<Button>().colors = cb;
        gmeButtonLiXue.GetComponent<Button>().colors = cb;
        gmeButtonNengLiang.GetComponent<Button>().colors = cb;
        gmeButtonGuangXue.GetComponent<Button>().colors = cb;
        gmeButtonDianXue.GetComponent<Button>().colors = cb;
        gmeButtonShengXianXiang.GetComponent<Button>().colors = cb;

        OnQuanBuExit();
        OnLiXueExit();
        OnNengLiangExit();
        OnGuangXueExit();
        OnDianXueExit();
        OnShengXianXiangExit();
    }

    /// <summary>
    /// Counterpart for the six section buttons, with a slightly darker normal colour (45 instead of
    /// 54 per channel); its Exit calls compare against strCurrentNoteType, so the selected
    /// section's label stays white.
    /// </summary>
    void AllNoteTypeInitColor()
    {
        ColorBlock cb = gmeButtonQuanBu.GetComponent<Button>().colors;

        cb.normalColor = new Color(45.0f / 255, 45.0f / 255, 45.0f / 255);
        cb.highlightedColor = new Color(178.0f / 255, 106.0f / 255, 40.0f / 255);

        gmeButtonJianJie.GetComponent<Button>().colors = cb;
        gmeButtonMuDi.GetComponent<Button>().colors = cb;
        gmeButtonQiCai.GetComponent<Button>().colors = cb;
        gmeButtonBuZhou.GetComponent<Button>().colors = cb;
        gmeButtonJieLun.GetComponent<Button>().colors = cb;
        gmeButtonYuanLi.GetComponent<Button>().colors = cb;

        OnJianJieExit();
        OnMuDiExit();
        OnQiCaiExit();
        OnBuZhouExit();
        OnJieLunExit();
        OnYuanLiExit();
    }


    /// <summary>
    /// Rebuilds the lab list for the current category from scratch; it is called by every category
    /// Down handler and by Find when a search is cleared.
    /// </summary>
    void RefreshLabs()
    {
        // DestroyImmediate removes the child at once, so i-- keeps the index at 0 until no
        // children remain.
        for (int i = 0; i < gmeContentItems.transform.childCount; i++)
        {
            GameObject child = gmeContentItems.transform.GetChild(i).gameObject;
            DestroyImmediate(child);
            i--;
        }

        float fMaxWidth = 0;
        iRowCount = 0;

        // LabNames plus the language suffix is read as text; line i holds tab-separated columns
        // whose second column is the name of lab i, so the file's line order must match the
        // Phy_Chu_Labs arrays.
        string strAllName = Resources.Load("LabNames" + Lab3D.languageStr).ToString();

        //主体
        for (int i = 0; i < Phy_Chu_Labs.labCount; i++)
        {
            // A lab is listed only when it has a scene name, a node, and a node starting with
            // "grade1" plus the current category.
            if (Phy_Chu_Labs.strUnityNO[i] != string.Empty && Phy_Chu_Labs.strLabNode[i] != string.Empty && Phy_Chu_Labs.strLabNode[i].StartsWith("grade1" + Phy_Chu_Labs.currentNode))
            {
                GameObject tmpText = Instantiate(Resources.Load("TextName"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

                tmpText.transform.SetParent(gmeContentItems.transform);
                tmpText.transform.localPosition = new Vector3(tmpText.transform.localPosition.x, tmpText.transform.localPosition.y, 0);

                tmpText.transform.localScale = new Vector3(1, 1, 1);
                tmpText.transform.localRotation=Quaternion.identity;

                // The row is named after the lab's scene, and its TextTongBuShiYanName_S script
                // gets references back to this canvas.
                tmpText.name = Phy_Chu_Labs.strUnityNO[i];

                tmpText.GetComponent<TextTongBuShiYanName_S>().GmeCanvasHomeTongBu = this.gameObject;
                tmpText.GetComponent<TextTongBuShiYanName_S>().otherScript = this.gameObject.GetComponent<_CanvasHomeTongBu_S>();

                GameObject gmeContentName = Lab3D.GetChildGameObjectStartsWith(tmpText, "TextName");

                string[] s = strAllName.Split('\n');

                gmeContentName.GetComponent<Text>().text = s[i].Split('\t')[1];

                // The widest name is tracked so that the content width fits the longest row.
                if (gmeContentName.GetComponent<Text>().preferredWidth > fMaxWidth)
                {
                    fMaxWidth = gmeContentName.GetComponent<Text>().preferredWidth;
                }

                iRowCount++;

                // Each row is half the text's preferred width wide and 20 high, centred at a
                // quarter of that width, with y = 10 - 20 * row, so rows 1 and 2 sit at -10 and
                // -30, the same slots Find uses.
                tmpText.GetComponent<RectTransform>().sizeDelta = new Vector2(gmeContentName.GetComponent<Text>().preferredWidth / 2, 20);
                tmpText.transform.localPosition = new Vector3(gmeContentName.GetComponent<Text>().preferredWidth / 4, 10 - 20 * iRowCount, 0);
            }

        }

        // Content is sized to half the widest name plus 9 by 20 per row, and both scrollbars are
        // reset so the list shows its top-left corner.
        gmeContentItems.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth / 2 + 9, 20 * iRowCount);
        gmeScrollbarVertical.GetComponent<Scrollbar>().value = 1;
        gmeScrollbarHorizontal.GetComponent<Scrollbar>().value = 0;
    }

    /// <summary>
    /// Reloads the current scene's Notice asset, sets the large title and lab image, splits the
    /// text into six section strings and shows the one chosen by strCurrentNoteType; it runs after
    /// every section or lab change.
    /// </summary>
    public void RefreshNotes()
    {
        scv.value = 1;

        string str;

        //增加判断，来防止预设的实验没有文稿而游戏崩溃
        if (Resources.Load(@"asset/" + Phy_Chu_Labs.currentScene + @"/Notice" + Lab3D.languageStr) != null)
        {
            str = Resources.Load(@"asset/" + Phy_Chu_Labs.currentScene + @"/Notice" + Lab3D.languageStr).ToString();
        }
        else
        {
            str = Resources.Load(@"asset/" + Phy_Chu_Labs.currentScene + @"/Notice").ToString();
        }

        // The title comes from the asset's second line, with its first 3 characters and last
        // character removed; a 10-character line keeps characters 3 to 8.
        string tmp = str.Split('\n')[1];
        tmp = tmp.Substring(3, tmp.Length - 4);

        // Only a single space at the very start of the title is dropped; spaces elsewhere are
        // kept.
        int space = tmp.IndexOf(' ');
        if (space == 0)
        {
            tmp = tmp.Substring(0, space) + tmp.Substring(space + 1, tmp.Length - 1);
        }

        gmeBigLabName.GetComponent<Text>().text = tmp;

        gmeRawImageLab.GetComponent<RawImage>().texture = Resources.Load("LabImage/" + Phy_Chu_Labs.currentScene) as Texture;

        // Every "<strip1>" and then every "<strip2>" marker is cut out before the sections are
        // searched, so marker text does not end up in the notes.
        int remove = str.IndexOf("<strip1>");
        while (remove != -1)
        {
            str = str.Substring(0, remove) + str.Substring(remove + "<strip1>".Length);
            remove = str.IndexOf("<strip1>");
        }

        remove = str.IndexOf("<strip2>");
        while (remove != -1)
        {
            str = str.Substring(0, remove) + str.Substring(remove + "<strip2>".Length);
            remove = str.IndexOf("<strip2>");
        }

        // Each section is looked up by an opening marker "<" + judge string + ">" and a closing
        // "<" + judge string + "/>"; if the opening marker is missing, a fixed alternative tag
        // pair is used, and the body is prefixed with a heading coloured #B26A28.
        int start = str.IndexOf("<" + Lab3D.languageSYJJJudgeStr + ">");
        int end = str.IndexOf("<" + Lab3D.languageSYJJJudgeStr + "/>");

        if (start == -1)
        {
            start = str.IndexOf("<end>");
            end = str.IndexOf(@"</end>");
            strJianJie = "<color=#B26A28>JianJie</color>" + str.Substring(start + 13, end - start - 14);
        }
        else
        {
            // The body starts 9 + judge length characters after the opening marker and stops 1
            // character before the closing one; with a 4-character judge string it starts 13
            // characters in and has length end - start - 14.
            strJianJie = "<color=#B26A28>" + Lab3D.languageSYJJStr + @"</color>" + str.Substring(start + 9 + Lab3D.languageSYJJJudgeStr.Length, end - start - 10 - Lab3D.languageSYJJJudgeStr.Length);
        }

        start = str.IndexOf("<" + Lab3D.languageSYMDJudgeStr + ">");
        end = str.IndexOf("<" + Lab3D.languageSYMDJudgeStr + "/>");

        if (start == -1)
        {
            start = str.IndexOf("<insert>");
            end = str.IndexOf(@"</insert>");
            strMuDi = "<color=#B26A28>MuDi</color>" + str.Substring(start + 13, end - start - 14);
        }
        else
        {
            strMuDi = "<color=#B26A28>" + Lab3D.languageSYMDStr + @"</color>" + str.Substring(start + 9 + Lab3D.languageSYMDJudgeStr.Length, end - start - 10 - Lab3D.languageSYMDJudgeStr.Length);
        }

        start = str.IndexOf("<" + Lab3D.languageSYQCJudgeStr + ">");
        end = str.IndexOf("<" + Lab3D.languageSYQCJudgeStr + "/>");

        if (start == -1)
        {
            start = str.IndexOf("<dataCollection>");
            end = str.IndexOf(@"</dataCollection>");
            strQiCai = "<color=#B26A28>QiCai</color>" + str.Substring(start + 13, end - start - 14);
        }
        else
        {
            strQiCai = "<color=#B26A28>" + Lab3D.languageSYQCStr + @"</color>" + str.Substring(start + 9 + Lab3D.languageSYQCJudgeStr.Length, end - start - 10 - Lab3D.languageSYQCJudgeStr.Length);
        }

        start = str.IndexOf("<" + Lab3D.languageSYBZJudgeStr + ">");
        end = str.IndexOf("<" + Lab3D.languageSYBZJudgeStr + "/>");

        if (start == -1)
        {
            start = str.IndexOf("<dataProcess>");
            end = str.IndexOf(@"</dataProcess>");
            strBuZhou = "<color=#B26A28>BuZhou</color>" + str.Substring(start + 13, end - start - 14);
        }
        else
        {
            strBuZhou = "<color=#B26A28>" + Lab3D.languageSYBZStr + @"</color>" + str.Substring(start + 9 + Lab3D.languageSYBZJudgeStr.Length, end - start - 10 - Lab3D.languageSYBZJudgeStr.Length);
        }

        start = str.IndexOf("<" + Lab3D.languageSYJLJudgeStr + ">");
        end = str.IndexOf("<" + Lab3D.languageSYJLJudgeStr + "/>");

        if (start == -1)
        {
            start = str.IndexOf("<conclusion>");
            end = str.IndexOf(@"</conclusion>");
            strJieLun = "<color=#B26A28>JieLun</color>" + str.Substring(start + 13, end - start - 14);
        }
        else
        {
            strJieLun = "<color=#B26A28>" + Lab3D.languageSYJLStr + @"</color>" + str.Substring(start + 9 + Lab3D.languageSYJLJudgeStr.Length, end - start - 10 - Lab3D.languageSYJLJudgeStr.Length);
        }


        start = str.IndexOf("<" + Lab3D.languageSYYLJudgeStr + ">");
        end = str.IndexOf("<" + Lab3D.languageSYYLJudgeStr + "/>");

        if (start == -1)
        {
            start = str.IndexOf("<analysis>");
            end = str.IndexOf(@"</analysis>");
            strYuanLi = "<color=#B26A28>YuanLi</color>" + str.Substring(start + 13, end - start - 14);
        }
        else
        {
            strYuanLi = "<color=#B26A28>" + Lab3D.languageSYYLStr + @"</color>" + str.Substring(start + 9 + Lab3D.languageSYYLJudgeStr.Length, end - start - 10 - Lab3D.languageSYYLJudgeStr.Length);
        }

        if (strCurrentNoteType == "JianJie")
        {
            gmeTextNote.GetComponent<Text>().text = strJianJie;
        }
        else if (strCurrentNoteType == "MuDi")
        {
            gmeTextNote.GetComponent<Text>().text = strMuDi;
        }
        else if (strCurrentNoteType == "QiCai")
        {
            gmeTextNote.GetComponent<Text>().text = strQiCai;
        }
        else if (strCurrentNoteType == "BuZhou")
        {
            gmeTextNote.GetComponent<Text>().text = strBuZhou;
        }
        else if (strCurrentNoteType == "JieLun")
        {
            gmeTextNote.GetComponent<Text>().text = strJieLun;
        }
        else if (strCurrentNoteType == "YuanLi")
        {
            gmeTextNote.GetComponent<Text>().text = strYuanLi;
        }

        // The note content height follows the text's preferred height, halved plus 5, so the
        // scroll range fits the chosen section.
        gmeContentNote.GetComponent<RectTransform>().sizeDelta = new Vector2(0, gmeTextNote.GetComponent<Text>().preferredHeight / 2 + 5);
    }

    /// <summary>
    /// The section type is set before RefreshNotes so the right text is shown, and before
    /// AllNoteTypeInitColor so the reset's Exit calls leave this label white; the button is then
    /// coloured orange.
    /// </summary>
    public void OnJianJieDown()
    {
        strCurrentNoteType = "JianJie";
        RefreshNotes();

        AllNoteTypeInitColor();

        ColorBlock cb = gmeButtonJianJie.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonJianJie.GetComponent<Button>().colors = cb;
    }

    public void OnJianJieEnter()
    {
        GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonJianJie, "TextName");
        tmp.GetComponent<Text>().color = Color.white;
    }

    public void OnJianJieExit()
    {
        if (strCurrentNoteType != "JianJie")
        {
            GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonJianJie, "TextName");
            tmp.GetComponent<Text>().color = new Color(154.0f / 255, 154.0f / 255, 154.0f / 255);
        }
    }

    /// <summary>
    /// Same sequence as OnJianJieDown for the "MuDi" section.
    /// </summary>
    public void OnMuDiDown()
    {
        strCurrentNoteType = "MuDi";

        RefreshNotes();

        AllNoteTypeInitColor();

        ColorBlock cb = gmeButtonMuDi.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonMuDi.GetComponent<Button>().colors = cb;
    }

    public void OnMuDiEnter()
    {
        GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonMuDi, "TextName");
        tmp.GetComponent<Text>().color = Color.white;
    }

    public void OnMuDiExit()
    {
        if (strCurrentNoteType != "MuDi")
        {
            GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonMuDi, "TextName");
            tmp.GetComponent<Text>().color = new Color(154.0f / 255, 154.0f / 255, 154.0f / 255);
        }
    }

    /// <summary>
    /// Same sequence as OnJianJieDown for the "QiCai" section.
    /// </summary>
    public void OnQiCaiDown()
    {
        strCurrentNoteType = "QiCai";

        RefreshNotes();

        AllNoteTypeInitColor();

        ColorBlock cb = gmeButtonQiCai.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonQiCai.GetComponent<Button>().colors = cb;
    }

    public void OnQiCaiEnter()
    {
        GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonQiCai, "TextName");
        tmp.GetComponent<Text>().color = Color.white;
    }

    public void OnQiCaiExit()
    {
        if (strCurrentNoteType != "QiCai")
        {
            GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonQiCai, "TextName");
            tmp.GetComponent<Text>().color = new Color(154.0f / 255, 154.0f / 255, 154.0f / 255);
        }
    }

    /// <summary>
    /// Same sequence as OnJianJieDown for the "BuZhou" section.
    /// </summary>
    public void OnBuZhouDown()
    {
        strCurrentNoteType = "BuZhou";

        RefreshNotes();

        AllNoteTypeInitColor();

        ColorBlock cb = gmeButtonBuZhou.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonBuZhou.GetComponent<Button>().colors = cb;
    }

    public void OnBuZhouEnter()
    {
        GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonBuZhou, "TextName");
        tmp.GetComponent<Text>().color = Color.white;
    }

    public void OnBuZhouExit()
    {
        if (strCurrentNoteType != "BuZhou")
        {
            GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonBuZhou, "TextName");
            tmp.GetComponent<Text>().color = new Color(154.0f / 255, 154.0f / 255, 154.0f / 255);
        }
    }

    /// <summary>
    /// Same sequence as OnJianJieDown for the "JieLun" section.
    /// </summary>
    public void OnJieLunDown()
    {
        strCurrentNoteType = "JieLun";

        RefreshNotes();

        AllNoteTypeInitColor();

        ColorBlock cb = gmeButtonJieLun.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonJieLun.GetComponent<Button>().colors = cb;
    }

    public void OnJieLunEnter()
    {
        GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonJieLun, "TextName");
        tmp.GetComponent<Text>().color = Color.white;
    }

    public void OnJieLunExit()
    {
        if (strCurrentNoteType != "JieLun")
        {
            GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonJieLun, "TextName");
            tmp.GetComponent<Text>().color = new Color(154.0f / 255, 154.0f / 255, 154.0f / 255);
        }
    }

    /// <summary>
    /// Same sequence as OnJianJieDown for the "YuanLi" section.
    /// </summary>
    public void OnYuanLiDown()
    {
        strCurrentNoteType = "YuanLi";

        RefreshNotes();

        AllNoteTypeInitColor();

        ColorBlock cb = gmeButtonYuanLi.GetComponent<Button>().colors;
        cb.normalColor = Lab3D.colorOrange;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeButtonYuanLi.GetComponent<Button>().colors = cb;
    }

    public void OnYuanLiEnter()
    {
        GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonYuanLi, "TextName");
        tmp.GetComponent<Text>().color = Color.white;
    }

    public void OnYuanLiExit()
    {
        if (strCurrentNoteType != "YuanLi")
        {
            GameObject tmp = Lab3D.GetChildGameObjectStartsWith(gmeButtonYuanLi, "TextName");
            tmp.GetComponent<Text>().color = new Color(154.0f / 255, 154.0f / 255, 154.0f / 255);
        }
    }

    #region 1118进入页面实验加载代码

    /// <summary>
    /// Starts loading the current lab's scene only when a scene is set, no load has begun, and that
    /// scene's isDemo flag is true.
    /// </summary>
    public void OnButtonRunDown()
    {
        if (Phy_Chu_Labs.currentScene == string.Empty)
        {
            return;
        }

        if (isClickRunButton == true)
        {
            return;
        }

        // The flag is set before the demo check below.
        isClickRunButton = true;

        for (int i = 0; i < Phy_Chu_Labs.labCount; i++)
        {
            if (Phy_Chu_Labs.strUnityNO[i] == Phy_Chu_Labs.currentScene)
            {
                if (!Phy_Chu_Labs.isDemo[i])
                {
                    return;
                }
            }
        }

        // Lab3D is reset and marked as having left the home canvas before the progress bar appears
        // and loading starts.
        Lab3D.Init();
        Lab3D.isCanvasHomeTongBu = false;

        #region 1118进入页面读取实验代码

        slidrValue.gameObject.SetActive(true);

        StartCoroutine(StartLoading());

        #endregion
    }

    /// <summary>
    /// Loads the scene in the background while a progress bar eases toward the real progress, and
    /// activates the scene only once the bar reads 100.
    /// </summary>
    IEnumerator StartLoading()
    {
        //异步加载场景资源
        op = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(Phy_Chu_Labs.currentScene);
        // With activation held back, the reported progress stops at 0.9, which is why the first
        // loop waits on that value.
        op.allowSceneActivation = false;//不允许场景跳转

        //资源读取进度小于90%时，显示进度平滑增长到读取进度
        while (op.progress < 0.9f)
        {
            toProgress = op.progress * 100;//得到资源读取进度
            // The displayed value rises by 100 per second until it reaches the real percentage,
            // one step per frame; at 0.02 seconds per frame that is 2 points a frame.
            while (displayProgress < toProgress)
            {
                displayProgress += Time.deltaTime * 100;
                showPercent(displayProgress);//显示加载进度
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForEndOfFrame();
        }
        toProgress = 100;

        //读取完成后，显示进度增长到100%
        while (displayProgress < toProgress)
        {
            // After loading, the bar runs to 100 at 2000 per second, 40 points a frame at 0.02
            // seconds, so it finishes within a few frames.
            displayProgress += Time.deltaTime * 2000;
            showPercent(displayProgress);//显示加载进度
            yield return new WaitForEndOfFrame();
        }

        // Activation is allowed only after the bar is full; yielding the operation waits until the
        // scene switch completes.
        op.allowSceneActivation = true;
        yield return op;
    }

    //显示进度及滑动条
    void showPercent(float f)
    {
        slidrValue.gameObject.SetActive(true);
        slidrValue.value = displayProgress * 0.01f;
        // The value is capped at 100 after the slider is set, so the label never reads above
        // 100.0%; "f1" gives one decimal, such as 57.3%.
        if (displayProgress > 100)
        {
            displayProgress = 100;
        }
        textValue.text = Lab3D.languagesDic["firstPageLoadTip"] + "  " + displayProgress.ToString("f1") + "%";
    }
    #endregion


    /// <summary>
    /// Moves to the previous lab in the same category; it first switches the notes to the "JianJie"
    /// section.
    /// </summary>
    public void OnArrowLeftDown()
    {
        int i, j;

        OnJianJieDown();

        i = Phy_Chu_Labs.SceneNameToIndex(Phy_Chu_Labs.currentScene);

        // Moving left always leaves a lab to the right, so the right arrow is re-enabled before
        // the search.
        gmeArrowRight.GetComponent<Button>().interactable = true;

        if (i == -1)
        {
            Debug.LogError("DataNull");
            return;
        }

        j = i;
        // Walks back from the current index to the nearest lab whose node matches the category;
        // for example, from index 3, if index 2 is in another category and index 1 matches, the
        // new scene is index 1.
        while (true)
        {
            j--;
            if (j < 0)
            {
                // With no earlier match, the left arrow is disabled and the current lab stays
                // selected.
                gmeArrowLeft.GetComponent<Button>().interactable = false;
                return;
            }

            if (Phy_Chu_Labs.strLabNode[j].StartsWith("grade1" + Phy_Chu_Labs.currentNode))
            {
                break;
            }
        }

        Phy_Chu_Labs.currentScene = Phy_Chu_Labs.strUnityNO[j];

        RefreshNotes();
    }

    /// <summary>
    /// While hovered, the arrow's highlight colour is orange; on exit the highlight is set back to
    /// the normal colour.
    /// </summary>
    public void OnArrowLeftEnter()
    {
        ColorBlock cb = gmeArrowLeft.GetComponent<Button>().colors;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeArrowLeft.GetComponent<Button>().colors = cb;
    }

    public void OnArrowLeftExit()
    {
        ColorBlock cb = gmeArrowLeft.GetComponent<Button>().colors;
        cb.highlightedColor = cb.normalColor;
        gmeArrowLeft.GetComponent<Button>().colors = cb;
    }

    /// <summary>
    /// Mirror of OnArrowLeftDown: it walks forward to the next lab of the same category and
    /// disables the right arrow when none remains before labCount.
    /// </summary>
    public void OnArrowRightDown()
    {
        int i, j;

        OnJianJieDown();

        i = Phy_Chu_Labs.SceneNameToIndex(Phy_Chu_Labs.currentScene);

        gmeArrowLeft.GetComponent<Button>().interactable = true;

        if (i == -1)
        {
            Debug.LogError("DataNull");
            return;
        }

        j = i;
        while (true)
        {
            j++;
            if (j >= Phy_Chu_Labs.labCount) //操作的后一个值出界
            {
                gmeArrowRight.GetComponent<Button>().interactable = false;
                return;
            }

            if (Phy_Chu_Labs.strLabNode[j].StartsWith("grade1" + Phy_Chu_Labs.currentNode))
            {
                break;
            }
        }

        Phy_Chu_Labs.currentScene = Phy_Chu_Labs.strUnityNO[j];

        RefreshNotes();
    }

    public void OnArrowRightEnter()
    {
        ColorBlock cb = gmeArrowRight.GetComponent<Button>().colors;
        cb.highlightedColor = Lab3D.colorOrange;
        gmeArrowRight.GetComponent<Button>().colors = cb;
    }

    public void OnArrowRightExit()
    {
        ColorBlock cb = gmeArrowRight.GetComponent<Button>().colors;
        cb.highlightedColor = cb.normalColor;
        gmeArrowRight.GetComponent<Button>().colors = cb;
    }

    /// <summary>
    /// Before quitting, each of the three warning keys is overwritten with a fixed value, but only
    /// if it already exists; missing keys are not created.
    /// </summary>
    public void OnButtonCloseDown()
    {
        if (UnityEngine.PlayerPrefs.HasKey("isShowWarn5"))
        {
            UnityEngine.PlayerPrefs.DeleteKey("isShowWarn5");
            UnityEngine.PlayerPrefs.SetInt("isShowWarn5", 900);
        }

        if (UnityEngine.PlayerPrefs.HasKey("isShowWarn150"))
        {
            UnityEngine.PlayerPrefs.DeleteKey("isShowWarn150");
            UnityEngine.PlayerPrefs.SetInt("isShowWarn150", 1600);
        }

        if (UnityEngine.PlayerPrefs.HasKey("CloseWarn"))
        {
            UnityEngine.PlayerPrefs.DeleteKey("CloseWarn");
            UnityEngine.PlayerPrefs.SetInt("CloseWarn", 0);
        }

        UnityEngine.Application.Quit();
    }

    /// <summary>
    /// Closes the main windows of any running process named "BackUP", then starts BackUP.exe from a
    /// folder beside the application.
    /// </summary>
    public void BackUPChoose()
    {
        string strCloseApplication = "BackUP";
        String AssertsPath = Application.dataPath, RootPath;
        int index;
        // The root path is the data path cut before "/ProductShow_Data"; if that text is absent,
        // LastIndexOf gives -1 and Substring throws.
        index = AssertsPath.LastIndexOf(@"/ProductShow_Data");

        RootPath = AssertsPath.Substring(0, index) + "/手机实验备份程序/" + strCloseApplication + @".exe";

        System.Diagnostics.Process[] pApplicationFun = System.Diagnostics.Process.GetProcessesByName(strCloseApplication);

        for (int i = 0; i < pApplicationFun.Length; i++)
        {
            pApplicationFun[i].CloseMainWindow();
        }

        System.Diagnostics.Process.Start(RootPath);

    }

    public void ChangeLanguage()
    {
    }
}
