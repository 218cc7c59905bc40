/*
 * Shows a horizontally scrolling strip of buttons, one strip per sub-panel, built from the shared
 * Lab3D.labQJX data. Each sub-panel handler stores the sub-panel key and an index, then calls
 * CreatButtons. CreatButtons clears the strip and lays out the matching button prefabs left to
 * right. It writes the total content width to labQJX.width and configures the scrollbar. While the
 * scrollbar is held, Update eases the strip toward the scrollbar value. The eased value is kept
 * per sub-panel in scrollCurrentValueQJX.
 */
using UnityEngine;
using UnityEngine.UI;
public class _PanelQiJianXiang_S : MonoBehaviour
{
    private GameObject gmePanelQJXButtons;
    private GameObject gmeScrollbarQJX;
    /// <summary>
    /// Indexed by currentPanelQJXIndex, which the handlers set to 0, 1 or 2. It must therefore hold
    /// at least three entries, and it is not allocated here.
    /// </summary>
    public float[] scrollCurrentValueQJX;//保存每一个QJX子面板滚动条的值
    public int currentPanelQJXIndex;
    private bool isScrollBarDown;

    private void Awake()
    {
        gmePanelQJXButtons = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Panel_QJXButtons");
        gmeScrollbarQJX = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Scrollbar_QJX");
    }
    // Use this for initialization
    void Start()
    {
        // Awake has already looked up the strip and scrollbar, so the first sub-panel can be built
        // here.
        if (gmePanelQJXButtons != null)
        {
            OnButton_ElecDianYuan();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!isScrollBarDown) return;

        Scrollbar scrollBar = gmeScrollbarQJX.GetComponent<Scrollbar>();
        // Easing stops once the stored value matches the scrollbar within 0.000001.
        if (!(Mathf.Abs(scrollCurrentValueQJX[currentPanelQJXIndex] - scrollBar.value) > 0.000001f)) return;

        RectTransform rectTran = gmePanelQJXButtons.GetComponent<RectTransform>();
        Rect rectRect = rectTran.rect;
        float width = rectRect.width;
        float last = -(Lab3D.labQJX.width - width) * scrollCurrentValueQJX[currentPanelQJXIndex];

        // Each frame closes a third of the remaining gap. For example, a stored value of 0 and a
        // scrollbar at 0.9 give 0.3, then 0.5, then about 0.633. With content 1000 wide and a view
        // 400 wide, 0.3 puts the strip at -180.
        scrollCurrentValueQJX[currentPanelQJXIndex] += (scrollBar.value - scrollCurrentValueQJX[currentPanelQJXIndex]) / 3;

        float newValueLeft = -(Lab3D.labQJX.width - width) * (scrollCurrentValueQJX[currentPanelQJXIndex]);

        rectTran.anchoredPosition = new Vector2(newValueLeft, 0);

        // The strip snaps to the exact scrollbar value once it moves less than one unit in a
        // frame. Otherwise the easing would crawl until the tiny threshold in the early return is
        // reached.
        if (Mathf.Abs(newValueLeft - last) < 1)
        {
            scrollCurrentValueQJX[currentPanelQJXIndex] = scrollBar.value;
            rectTran.anchoredPosition = new Vector2(-(Lab3D.labQJX.width - width) * (scrollBar.value), 0);
        }
    }

    //Instantiate board on the left.
    private void CreatButtons()
    {

        for (int i = 0; i < gmePanelQJXButtons.transform.childCount; i++)
        {
            Destroy(gmePanelQJXButtons.transform.GetChild(i).gameObject);
        }

        // All three tab buttons get the same light grey normal colour and the orange highlight.
        ColorBlock colors = new ColorBlock();
        GameObject gmeTarget = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_ElecDianYuan");
        colors = gmeTarget.GetComponent<Button>().colors;
        colors.normalColor = new Color(238 / 255.0f, 238 / 255.0f, 238 / 255.0f);
        colors.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeTarget.GetComponent<Button>().colors = colors;
        gmeTarget = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_ElecDianZu");
        colors = gmeTarget.GetComponent<Button>().colors;
        colors.normalColor = new Color(238 / 255.0f, 238 / 255.0f, 238 / 255.0f);
        colors.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeTarget.GetComponent<Button>().colors = colors;
        gmeTarget = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_ElecDianJian");
        colors = gmeTarget.GetComponent<Button>().colors;
        colors.normalColor = new Color(238 / 255.0f, 238 / 255.0f, 238 / 255.0f);
        colors.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeTarget.GetComponent<Button>().colors = colors;

        RectTransform rectTran = gmePanelQJXButtons.GetComponent<RectTransform>();
        Rect rectRect = rectTran.rect;
        float width = rectRect.width;
        // Layout starts at the strip's left edge, measured from its centre. For example, a width
        // of 400 gives -200.
        Lab3D.labQJX.left = -width / 2;
        foreach (LabQJX.QJXButton btn in Lab3D.labQJX.buttons)
        {
            GameObject gme = null;
            if (btn.subPanelQJX != Lab3D.labQJX.currentSubPanelQJX)
                continue;
            // Count is reset from Count0 on every rebuild, and buttons with a zero count are not
            // created.
            btn.Count = btn.Count0;
            if (btn.Count == 0)
                continue;
            // There are 20 units of padding before each button. Continuing the example, an 80-wide
            // button moves left to -180, is centred at -140, and leaves left at -100.
            Lab3D.labQJX.left += 20;
            gme = (GameObject)Instantiate(Resources.Load(btn.prefabBtnName), Vector3.zero, Quaternion.identity);
            //自动添加QDS名字后缀
            btn.gmeObjBtnName = btn.prefabBtnName.Substring(btn.prefabBtnName.LastIndexOf("/") + 1) + Lab3D.QJXBtnNO++;
            gme.name = btn.gmeObjBtnName;
            gme.transform.SetParent(gmePanelQJXButtons.transform);
            gme.transform.localScale = new Vector3(1, 1, 1);
            gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);

            GameObject gmeImage = Lab3D.GetChildGameObjectByName(gme, "Image_Empty");
            if (gmeImage != null)
            {
                // Type -1 entries show the Image_Empty graphic; all others hide it.
                if (btn.type == -1)//判断是否是分割线
                {
                    gmeImage.GetComponent<Image>().enabled = true;
                }
                else
                {
                    gmeImage.GetComponent<Image>().enabled = false;
                }
            }

            RectTransform rtMenuButton = gme.GetComponent<RectTransform>();
            rtMenuButton.anchoredPosition = new Vector2(Lab3D.labQJX.left + rtMenuButton.rect.width / 2, 53);
            btn.anchoredPosition = rtMenuButton.anchoredPosition;

            Lab3D.labQJX.left += rtMenuButton.rect.width;
        }
        // Adding width/2 turns the running offset back into a width from the left edge, plus 20 of
        // trailing padding. For example, left 300 with width 400 gives 520.
        Lab3D.labQJX.width = Lab3D.labQJX.left + width / 2 + 20;

        //Scrollbar
        if (Lab3D.labQJX.width < width)
        {
            gmeScrollbarQJX.SetActive(false);
            rectTran.anchoredPosition = new Vector2((width - Lab3D.labQJX.width) / 2, 0);
        }
        else
        {
            Scrollbar scrollBar = gmeScrollbarQJX.GetComponent<Scrollbar>();
            // The handle size is the visible fraction, with a minimum of 0.07. For example,
            // 400/520 gives about 0.77.
            scrollBar.size = width / Lab3D.labQJX.width;
            if (scrollBar.size < 0.07f)
            {
                scrollBar.size = 0.07f;
            }
            // The saved value for this sub-panel is restored, so switching tabs keeps each strip's
            // scroll position.
            scrollBar.value = scrollCurrentValueQJX[currentPanelQJXIndex];
            gmeScrollbarQJX.SetActive(true);
            rectTran.anchoredPosition = new Vector2(-(Lab3D.labQJX.width - rectTran.rect.width) * scrollBar.value, 0);
        }
    }

    public void OnMouseDown()
    {
        // These shared Lab3D flags mark this panel as the pressed control. OnMouseUp clears the
        // pressed flags but leaves isMouseCtrlButton set.
        Lab3D.gmePanelControlDown = this.gameObject;
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
        Lab3D.gmePanelControlDown = null;
    }
    public void OnClose()
    {
        // The panel's position is saved into labQJX before it is hidden.
        Lab3D.labQJX.AnchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
        this.gameObject.SetActive(false);
    }

    public void OnPanelQJXButtonsMouseDown()//解决滚动下划面板滚动条不变化
    {
        // CameraMain_S is located by object name on every call.
        GameObject gmeCameraMain = GameObject.Find("CameraMain");
        CameraMain_S script = gmeCameraMain.GetComponent<CameraMain_S>();
        script.OnPanelQJXButtonsMouseDown();
    }

    public void OnScrollBarMouseDown()
    {
        isScrollBarDown = true;
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnScrollBarMouseUp()
    {
        isScrollBarDown = false;
        Lab3D.isMouseCtrlButton = false;
    }
    //电源
    public void OnButton_ElecDianYuan()
    {
        Lab3D.labQJX.currentSubPanelQJX = "Button_ElecDianYuan";
        currentPanelQJXIndex = 0;
        Lab3D.isMouseCtrlButton = true;
        CreatButtons();
    }
    //电阻
    public void OnButton_ElecDianZu()
    {
        Lab3D.labQJX.currentSubPanelQJX = "Button_ElecDianZu";
        currentPanelQJXIndex = 1;
        Lab3D.isMouseCtrlButton = true;
        CreatButtons();
    }

    public void OnButton_ElecDianJian()
    {
        Lab3D.labQJX.currentSubPanelQJX = "Button_ElecDianJian";
        currentPanelQJXIndex = 2;
        Lab3D.isMouseCtrlButton = true;
        CreatButtons();
    }

    //力学
    public void OnButton_MovingObject()
    {
        // This handler shares index 0 with OnButton_ElecDianYuan, so the two strips share one
        // saved scroll value.
        Lab3D.labQJX.currentSubPanelQJX = "NewtonElectricPanel1";
        currentPanelQJXIndex = 0;
        Lab3D.isMouseCtrlButton = true;
        CreatButtons();
    }
}
