/*
 * Shows one marked section of the current scene's notes text at a time on a blackboard panel and
 * scrolls it with a vertical scrollbar. Start sets the title, caches the note Text and its
 * RectTransform, hooks pointer down and up on the listed buttons to toggle
 * Lab3D.isMouseCtrlButton, and then opens the "试验目的" section. Btn_blackboard takes a section name,
 * reloads the notes resource, cuts out that section, resets the scroll and highlights the matching
 * tab. Update then resizes the scrollbar and moves the text every frame from the scrollbar value.
 * noteText and rectTransformTextNote are assigned in Start, and both Btn_blackboard and Update
 * rely on them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class _CanvasBlackboard_S_WebGL : MonoBehaviour
{
    //实验名称
    public Text gmeNameOfShiYan;

    //五个按钮中的文字
    public GameObject gmeSYMD;
    /// <summary>
    /// Each of these five Text objects pairs with one Image below and one section name in
    /// Btn_blackboard.
    /// </summary>
    public GameObject gmeSYYL;
    public GameObject gmeSYQC;
    public GameObject gmeSYBZ;
    public GameObject gmeSYJL;

    //五个按钮的image
    public Image image_SYMD;
    public Image image_SYYL;
    public Image image_SYQC;
    public Image image_SYBZ;
    public Image image_SYJL;

    public GameObject gmeRawImageMask;
    public GameObject gmeTextNote;
    public GameObject gmeScrollBar;
    public Text title;

    //textNote中的Text（script）
    private Text noteText;

    private float scrollVValue1;

    //textNote的RectTransform
    private RectTransform rectTransformTextNote;

    //需要禁止小车移动的按钮
    public List<GameObject> list_AddMouseCtrl;

    /// <summary>
    /// noteText and rectTransformTextNote are cached before Btn_blackboard is called, because it
    /// uses both.
    /// </summary>
    private void Start()
    {
        gmeNameOfShiYan.text = Lab3D.currentSceneTitleName;
        noteText = gmeTextNote.GetComponent<Text>();
        scrollVValue1 = gmeScrollBar.GetComponent<Scrollbar>().value;
        rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();
        if (list_AddMouseCtrl.Count > 0)
        {
            // Each listed button gets two new EventTrigger entries, so the Lab3D flag is true only
            // while the pointer is held down on it.
            for (int i = 0; i < list_AddMouseCtrl.Count; i++)
            {
                AddTriggerListener(list_AddMouseCtrl[i],
                           EventTriggerType.PointerDown,
                           SetTrue_IsMouseCtrlButton);
                AddTriggerListener(list_AddMouseCtrl[i],
                           EventTriggerType.PointerUp,
                           SetFalse_IsMouseCtrlButton);
            }
        }
        //试验目的
        Btn_blackboard("试验目的");
    }

    /// <summary>
    /// Recomputes the scroll layout every frame, so the text follows the scrollbar while it is
    /// dragged.
    /// </summary>
    private void Update()
    {
        #region  textNote滑动条的实现

        // gmeTextNote supplies noteText, so this RectTransform is the same one cached in
        // rectTransformTextNote.
        Vector2 gmeNSizeXY = noteText.GetComponent<RectTransform>().sizeDelta;
        float gmeNSizeY = gmeNSizeXY.y;
        float preferredHeight = noteText.preferredHeight;//以像素为单位，获取text中内容的高度
        // The position is reset to zero first, so when the scrollbar is hidden the text sits at
        // its anchor.
        rectTransformTextNote.anchoredPosition = new Vector3(0, 0, 0);
        // This is the visible height divided by the content height. For example, a box 300 high
        // holding text 600 high gives 0.5.
        float yyy_1 = gmeNSizeY / preferredHeight;//text组件本身y轴宽度与text中内容高度的比值

        //当内容高度大于等于显示范围时，显示滑动条并调节滑动条的大小
        if (yyy_1 <= 1)
        {
            // With a ratio of 0.5, the scrollbar handle covers half the track. At value 1 the text
            // offset is (600-300)*0 = 0 and the top shows; at value 0 it moves up by 300 and the
            // end shows.
            gmeScrollBar.SetActive(true);
            gmeScrollBar.GetComponent<Scrollbar>().size = yyy_1;

            //滑动条控制text的y轴移动
            noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, (preferredHeight - gmeNSizeY) * (1 - gmeScrollBar.GetComponent<Scrollbar>().value));
        }
        else
        {
            // Here the content fits. A content height of 0 gives an infinite ratio, and 0/0 gives
            // NaN, which fails the <= test, so both cases also hide the scrollbar.
            gmeScrollBar.GetComponent<Scrollbar>().size = 1f;
            gmeScrollBar.GetComponent<Scrollbar>().value = 1f;
            gmeScrollBar.SetActive(false);
        }

        #endregion
    }

    /// <summary>
    /// The five accepted names are the Chinese section titles compared below. Any other name,
    /// including null, leaves the text and title unchanged but still resets the scroll and clears
    /// every tab highlight.
    /// </summary>
    public void Btn_blackboard(string strCurrent)
    {
        #region 读取txt文件并截取相应的文字
        //试验目的
        if (strCurrent == "试验目的")
        {
            // The notes asset is loaded again from Resources on every call, using the name in
            // Lab3D.currentSceneNotesName, and converted to a string.
            string strTxt = Resources.Load(Lab3D.currentSceneNotesName).ToString();

            //删除文本中的多余字符
            int index = strTxt.IndexOf("<note-char-1>");
            // Each pass removes the single character at the match index and then searches again.
            // Removing that character breaks the match, so the loop ends once no occurrence is
            // left.
            while (index != -1)
            {
                strTxt = string.Concat(strTxt.Substring(0, index), strTxt.Substring(index + 1, strTxt.Length - index - 1));
                index = strTxt.IndexOf("<note-char-1>");
            }
            // The second marker goes through the same loop after the first marker has been
            // handled.
            index = strTxt.IndexOf("<note-char-2>");
            while (index != -1)
            {
                strTxt = string.Concat(strTxt.Substring(0, index), strTxt.Substring(index + 1, strTxt.Length - index - 1));
                index = strTxt.IndexOf("<note-char-2>");
            }

            //截取开始标记与结束标记之间的文字
            int nBegin = strTxt.IndexOf("<purpose-begin>");
            int nEnd = strTxt.IndexOf("<purpose-end>");
            string str;
            // The start is 13 characters past the begin marker's index, and the length is nEnd -
            // nBegin - 14. For example, nBegin 10 and nEnd 50 give Substring(23, 36). The same 13
            // and 14 are used in every branch, whatever the marker's length.
            if (nBegin != -1)
                str = strTxt.Substring(nBegin + 13, nEnd - nBegin - 14);
            else
                str = "<purpose-empty>";
            noteText.text = str;
            title.text = "试验目的";
        }
        //核心要素
        else if (strCurrent == "核心要素")
        {
            // This branch loads, cleans and cuts the text the same way as the first one, using the
            // core markers.
            string strTxt = Resources.Load(Lab3D.currentSceneNotesName).ToString();

            //删除文本中的多余字符
            int index = strTxt.IndexOf("<note-char-1>");
            while (index != -1)
            {
                strTxt = string.Concat(strTxt.Substring(0, index), strTxt.Substring(index + 1, strTxt.Length - index - 1));
                index = strTxt.IndexOf("<note-char-1>");
            }
            index = strTxt.IndexOf("<note-char-2>");
            while (index != -1)
            {
                strTxt = string.Concat(strTxt.Substring(0, index), strTxt.Substring(index + 1, strTxt.Length - index - 1));
                index = strTxt.IndexOf("<note-char-2>");
            }

            //截取开始标记与结束标记之间的文字
            int nBegin = strTxt.IndexOf("<core-begin>");
            int nEnd = strTxt.IndexOf("<core-end>");
            string str;
            if (nBegin != -1)
                str = strTxt.Substring(nBegin + 13, nEnd - nBegin - 14);
            else
                str = "<core-empty>";
            noteText.text = str;
            title.text = "核心要素";
        }
        //器材设备
        else if (strCurrent == "器材设备")
        {
            // This branch works the same way, using the equipment markers.
            string strTxt = Resources.Load(Lab3D.currentSceneNotesName).ToString();

            //删除文本中的多余字符
            int index = strTxt.IndexOf("<note-char-1>");
            while (index != -1)
            {
                strTxt = string.Concat(strTxt.Substring(0, index), strTxt.Substring(index + 1, strTxt.Length - index - 1));
                index = strTxt.IndexOf("<note-char-1>");
            }
            index = strTxt.IndexOf("<note-char-2>");
            while (index != -1)
            {
                strTxt = string.Concat(strTxt.Substring(0, index), strTxt.Substring(index + 1, strTxt.Length - index - 1));
                index = strTxt.IndexOf("<note-char-2>");
            }

            //截取开始标记与结束标记之间的文字
            int nBegin = strTxt.IndexOf("<equipment-begin>");
            int nEnd = strTxt.IndexOf("<equipment-end>");
            string str;
            if (nBegin != -1)
                str = strTxt.Substring(nBegin + 13, nEnd - nBegin - 14);
            else
                str = "<equipment-empty>";
            noteText.text = str;
            title.text = "器材设备";
        }
        //步骤
        else if (strCurrent == "实验步骤")
        {
            // This branch works the same way, using the steps markers.
            string strTxt = Resources.Load(Lab3D.currentSceneNotesName).ToString();

            //删除文本中的多余字符
            int index = strTxt.IndexOf("<note-char-1>");
            while (index != -1)
            {
                strTxt = string.Concat(strTxt.Substring(0, index), strTxt.Substring(index + 1, strTxt.Length - index - 1));
                index = strTxt.IndexOf("<note-char-1>");
            }
            index = strTxt.IndexOf("<note-char-2>");
            while (index != -1)
            {
                strTxt = string.Concat(strTxt.Substring(0, index), strTxt.Substring(index + 1, strTxt.Length - index - 1));
                index = strTxt.IndexOf("<note-char-2>");
            }

            //截取开始标记与结束标记之间的文字
            int nBegin = strTxt.IndexOf("<steps-begin>");
            int nEnd = strTxt.IndexOf("<steps-end>");
            string str;
            if (nBegin != -1)
                str = strTxt.Substring(nBegin + 13, nEnd - nBegin - 14);
            else
                str = "<steps-empty>";
            noteText.text = str;
            title.text = "实验步骤";
        }
        //结语
        else if (strCurrent == "试验总结")
        {
            // This branch works the same way, using the summary markers.
            string strTxt = Resources.Load(Lab3D.currentSceneNotesName).ToString();

            //删除文本中的多余字符
            int index = strTxt.IndexOf("<note-char-1>");
            while (index != -1)
            {
                strTxt = string.Concat(strTxt.Substring(0, index), strTxt.Substring(index + 1, strTxt.Length - index - 1));
                index = strTxt.IndexOf("<note-char-1>");
            }
            index = strTxt.IndexOf("<note-char-2>");
            while (index != -1)
            {
                strTxt = string.Concat(strTxt.Substring(0, index), strTxt.Substring(index + 1, strTxt.Length - index - 1));
                index = strTxt.IndexOf("<note-char-2>");
            }

            //截取开始标记与结束标记之间的文字
            int nBegin = strTxt.IndexOf("<summary-begin>");
            int nEnd = strTxt.IndexOf("<summary-end>");
            string str;
            if (nBegin != -1)
                str = strTxt.Substring(nBegin + 13, nEnd - nBegin - 14);
            else
                str = "<summary-empty>";
            noteText.text = str;
            title.text = "试验总结";
        }
        #endregion

        #region textNote滑动条的重置
        // Recomputes the scroll layout for the new text and ends by setting the scrollbar value to
        // 1. On the next frame Update then gives an offset of (1-1) = 0, so a newly opened section
        // starts at its top.
        Vector2 gmeNSizeXY = noteText.GetComponent<RectTransform>().sizeDelta;
        float gmeNSizeY = gmeNSizeXY.y;
        float preferredHeight = noteText.preferredHeight;
        // This block sets localPosition, whereas Update sets anchoredPosition. The position set
        // here lasts only until the next Update.
        rectTransformTextNote.localPosition = new Vector3(0f, -25f, 0f);
        float yyy_1 = gmeNSizeY / preferredHeight;
        if (yyy_1 <= 1)
        {
            gmeScrollBar.SetActive(true);
            gmeScrollBar.GetComponent<Scrollbar>().size = yyy_1;
            // The offset here is scaled by 10 and uses the scrollbar value from before the reset
            // to 1. Update replaces it on the next frame.
            noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, (preferredHeight - gmeNSizeY) * (1 - gmeScrollBar.GetComponent<Scrollbar>().value) * 10f);
        }
        else
        {
            gmeScrollBar.GetComponent<Scrollbar>().size = 1f;
            gmeScrollBar.GetComponent<Scrollbar>().value = 1f;
            gmeScrollBar.SetActive(false);
        }

        //重置横拉条的值为1
        gmeScrollBar.GetComponent<Scrollbar>().value = 1;
        #endregion

        #region 看哪个按钮被点击并且加黑
        //所有按钮恢复白色字体并取消加粗
        gmeSYMD.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        // Every tab is first set to white normal text with a fully transparent image. Only the
        // selected tab is then marked, so at most one tab stays highlighted.
        gmeSYMD.GetComponent<Text>().fontStyle = FontStyle.Normal;
        gmeSYYL.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        gmeSYYL.GetComponent<Text>().fontStyle = FontStyle.Normal;
        gmeSYQC.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        gmeSYQC.GetComponent<Text>().fontStyle = FontStyle.Normal;
        gmeSYBZ.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        gmeSYBZ.GetComponent<Text>().fontStyle = FontStyle.Normal;
        gmeSYJL.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        gmeSYJL.GetComponent<Text>().fontStyle = FontStyle.Normal;

        //所有按钮的img变为透明
        image_SYJL.color = new Color(1f, 1f, 1f, 0f);
        image_SYBZ.color = new Color(1f, 1f, 1f, 0f);
        image_SYQC.color = new Color(1f, 1f, 1f, 0f);
        image_SYYL.color = new Color(1f, 1f, 1f, 0f);
        image_SYMD.color = new Color(1f, 1f, 1f, 0f);

        // A null name reaches this point only after every tab has been cleared, so it leaves none
        // selected.
        if (strCurrent == null)
            return;

        //试验目的
        if (strCurrent == "试验目的")
        {
            // The text and the image of the selected tab get the same colour, and the text is made
            // bold.
            gmeSYMD.GetComponent<Text>().color = new Color(1f, 0.6901961f, 0.44705883f); //修改这个按钮中的字体颜色
            gmeSYMD.GetComponent<Text>().fontStyle = FontStyle.Bold;//加粗
            image_SYMD.color = new Color(1f, 0.6901961f, 0.44705883f); //修改这个按钮中的img颜色
        }
        //核心要素
        else if (strCurrent == "核心要素")
        {
            gmeSYYL.GetComponent<Text>().color = new Color(1f, 0.6901961f, 0.44705883f); //修改这个按钮中的字体颜色
            gmeSYYL.GetComponent<Text>().fontStyle = FontStyle.Bold;//加粗
            image_SYYL.color = new Color(1f, 0.6901961f, 0.44705883f); //修改这个按钮中的img颜色
        }
        //器材设备
        else if (strCurrent == "器材设备")
        {
            gmeSYQC.GetComponent<Text>().color = new Color(1f, 0.6901961f, 0.44705883f); //修改这个按钮中的字体颜色
            gmeSYQC.GetComponent<Text>().fontStyle = FontStyle.Bold;//加粗
            image_SYQC.color = new Color(1f, 0.6901961f, 0.44705883f); //修改这个按钮中的img颜色
        }
        //步骤
        else if (strCurrent == "实验步骤")
        {
            gmeSYBZ.GetComponent<Text>().color = new Color(1f, 0.6901961f, 0.44705883f); //修改这个按钮中的字体颜色
            gmeSYBZ.GetComponent<Text>().fontStyle = FontStyle.Bold;//加粗
            image_SYBZ.color = new Color(1f, 0.6901961f, 0.44705883f); //修改这个按钮中的img颜色
        }
        //结语
        else if (strCurrent == "试验总结")
        {
            gmeSYJL.GetComponent<Text>().color = new Color(1f, 0.6901961f, 0.44705883f); //修改这个按钮中的字体颜色
            gmeSYJL.GetComponent<Text>().fontStyle = FontStyle.Bold;//加粗
            image_SYJL.color = new Color(1f, 0.6901961f, 0.44705883f); //修改这个按钮中的img颜色
        }
        #endregion
    }

    /// <summary>
    /// Prints a message and sets the shared Lab3D.mouseState to 0. Nothing in this class calls it,
    /// so it is public for outside callers.
    /// </summary>
    public void unfree()
    {
        print("停止旋转");
        Lab3D.mouseState = 0;
    }

    //关闭按钮
    public void OnClick_CloseButton()
    {
        // Deactivating the panel also stops its Update, so the scroll layout is not refreshed
        // again until the panel is reactivated.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Gets the EventTrigger on obj, adding one if it is missing, and appends one entry for eventID
    /// that calls action. Calling it twice for the same object and event adds two entries, and both
    /// fire.
    /// </summary>
    void AddTriggerListener(GameObject obj, EventTriggerType eventID, UnityEngine.Events.UnityAction<BaseEventData> action)
    {

        EventTrigger trigger = obj.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = obj.AddComponent<EventTrigger>();
        }
        // An empty trigger list is replaced with a new one, while a list that already holds
        // entries is kept and appended to.
        if (trigger.triggers.Count == 0)
        {
            trigger.triggers = new List<EventTrigger.Entry>();
        }

        // The action is wrapped in a new UnityAction and registered on the entry's UnityEvent
        // before the entry is added to the trigger.
        UnityEngine.Events.UnityAction<BaseEventData> callback = new UnityEngine.Events.UnityAction<BaseEventData>(action);
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventID;
        entry.callback.AddListener(callback);
        trigger.triggers.Add(entry);
    }

    //当指针在button上按下时，禁止小车移动
    private void SetTrue_IsMouseCtrlButton(BaseEventData arg0)
    {
        // Lab3D.isMouseCtrlButton is a static shared with the rest of the program, so any of the
        // listed buttons sets it.
        Lab3D.isMouseCtrlButton = true;
    }

    //当指针在button上抬起时，允许小车移动
    private void SetFalse_IsMouseCtrlButton(BaseEventData arg0)
    {
        // The flag is cleared on pointer up.
        Lab3D.isMouseCtrlButton = false;
    }
}
