/*
 * Shows a blackboard panel of experiment notes that can be scrolled. Start caches the text
 * components, hooks pointer enter and exit on the listed objects to toggle
 * Lab3D.isMouseCtrlButton, and opens the first section. Btn_blackboard loads the current scene's
 * notes resource and cuts out the section between two tag markers. It puts that section into the
 * note text and highlights the matching button. Update then resizes the scrollbar every frame and
 * moves the text by the scrollbar's value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class _CanvasBlackboard_S : MonoBehaviour
{
    public Text gmeNameOfShiYan;    //绑定Text
    public GameObject gmeSYMD;    //绑定实验目的
    public GameObject gmeSYYL;    //绑定实验原理
    public GameObject gmeSYQC;    //绑定实验器材
    public GameObject gmeSYBZ;    //绑定实验步骤
    public GameObject gmeSYJL;    //绑定实验结论
    public GameObject gmeRawImageMask;    //绑定RawImageMask
    public GameObject gmeTextNote;    //绑定TextNote
    public GameObject gmeScrollBar;        //绑定滚动条

    private Text noteText;    //用于挂在text进行赋值
    private float scrollVValue1;    //记录滑块初始值
    /// <summary>
    /// Read each frame by Update, which resets this rect's anchored position to zero before it
    /// offsets the note text.
    /// </summary>
    private RectTransform rectTransformTextNote;   //用于挂载TextNote的RectTransform，便于修改滚动条的值
    /// <summary>
    /// Each object here gets a PointerEnter and a PointerExit entry in Start, so the pointer sets
    /// Lab3D.isMouseCtrlButton while it is over that object.
    /// </summary>
    public List<GameObject> list_AddMouseCtrl;


    void Start()
    {
        gmeNameOfShiYan.text = Lab3D.currentSceneTitleName;

        // These components must be cached before Btn_blackboard runs below, because it writes to
        // noteText and rectTransformTextNote.
        rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();
        scrollVValue1 = gmeScrollBar.GetComponent<Scrollbar>().value;
        noteText = gmeTextNote.GetComponent<Text>();

        if (list_AddMouseCtrl.Count > 0)
        {
            for (int i = 0; i < list_AddMouseCtrl.Count; i++)
            {
                AddTriggerListener(list_AddMouseCtrl[i], EventTriggerType.PointerEnter, SetTrue_IsMouseCtrlButton);
                AddTriggerListener(list_AddMouseCtrl[i], EventTriggerType.PointerExit, SetFalse_IsMouseCtrlButton);
            }
        }

        // Opens the first section on start, so the panel never appears empty.
        Btn_blackboard("实验目的");
    }

    void Update()
    {
        // The rect's height is the visible area; preferredHeight is the height the whole text
        // needs, so their ratio tells how much of the text fits.
        RectTransform _NoteText = noteText.GetComponent<RectTransform>();
        Vector2 nowNoteTextSize = _NoteText.sizeDelta;
        float preNoteTextH = nowNoteTextSize.y;

        float nowNoteTextH = noteText.preferredHeight;

        rectTransformTextNote.anchoredPosition = new Vector3(0f, 0f, 0f);

        // For example, a rect of 200 with a preferred height of 500 gives 0.4: the bar fills 40%
        // of the track and the text overflows. A value above 1 means everything fits.
        float fRockerParentHSize = preNoteTextH / nowNoteTextH;

        if (fRockerParentHSize <= 1)
        {
            gmeScrollBar.SetActive(true);
            gmeScrollBar.GetComponent<Scrollbar>().size = fRockerParentHSize;

            // The text moves up by the overflow times (1 - value). With an overflow of 300 and
            // value 0.25 it moves 225, and value 1 keeps it at the top.
            noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, (nowNoteTextH - preNoteTextH) * (1f - gmeScrollBar.GetComponent<Scrollbar>().value), 0f);
        }
        else
        {
            gmeScrollBar.GetComponent<Scrollbar>().size = 1f;
            //内容不足一屏时回到顶部并隐藏滚动条
            gmeScrollBar.GetComponent<Scrollbar>().value = 1f;
            gmeScrollBar.SetActive(false);
        }
    }

    #region list事件
    //用于打开黑板上的五个按钮
    public void Btn_blackboard(string strCurrent)
    {
        // The notes come from a Resources asset named by Lab3D.currentSceneNotesName and are read
        // again on every button press.
        string text_strNote = Resources.Load(Lab3D.currentSceneNotesName).ToString();   //获取实验文件的笔记数据

        //去掉笔记中的空白字符
        int nStrip = text_strNote.IndexOf(" ");
        // Only spaces and carriage returns are removed; line feeds stay, so the section keeps its
        // line breaks. The marker positions below are found in this stripped text.
        while (nStrip != -1)
        {
            text_strNote = text_strNote.Remove(nStrip, 1);
            nStrip = text_strNote.IndexOf(" ");
        }
        nStrip = text_strNote.IndexOf("\r");
        while (nStrip != -1)
        {
            text_strNote = text_strNote.Remove(nStrip, 1);
            nStrip = text_strNote.IndexOf("\r");
        }

        // Each section lies between its own opening marker and the next section's opening marker.
        // The last section ends at its closing marker instead.
        if (strCurrent == "实验目的")
        {
            #region 获取实验目的对应的笔记
            int nPointA = text_strNote.IndexOf("<实验目的>");
            int nPointB = text_strNote.IndexOf("<实验原理>");
            // Only the opening marker is checked. The cut starts 13 characters after it and is
            // nPointB - nPointA - 14 characters long; for example, markers at 0 and 40 give 26
            // characters from index 13.
            if (nPointA != -1)
            {
                //截取实验目的部分的内容
                text_strNote = "实验目的\n" + text_strNote.Substring(nPointA + 13, nPointB - nPointA - 14);
            }
            else
            {
                // Without the marker, only the heading line is shown.
                text_strNote = "实验目的\n";            //否则无任何实验笔记
            }
            #endregion

            noteText.text = text_strNote;   //把赋值给text
        }
        if (strCurrent == "实验原理")
        {
            #region 获取实验原理对应的笔记
            int nPointA = text_strNote.IndexOf("<实验原理>");
            int nPointB = text_strNote.IndexOf("<实验器材>");
            if (nPointA != -1)
            {
                //截取实验原理部分的内容
                text_strNote = "实验原理\n" + text_strNote.Substring(nPointA + 13, nPointB - nPointA - 14);
            }
            else
            {
                text_strNote = "实验原理\n";            //否则无任何实验笔记
            }
            #endregion

            noteText.text = text_strNote;   //把赋值给text
        }
        if (strCurrent == "实验器材")
        {
            #region 获取实验器材对应的笔记
            int nPointA = text_strNote.IndexOf("<实验器材>");
            int nPointB = text_strNote.IndexOf("<实验步骤>");
            if (nPointA != -1)
            {
                //截取实验器材部分的内容
                text_strNote = "实验器材\n" + text_strNote.Substring(nPointA + 13, nPointB - nPointA - 14);
            }
            else
            {
                text_strNote = "实验器材\n";
            }
            #endregion

            noteText.text = text_strNote;   //把赋值给text
        }
        if (strCurrent == "实验步骤")
        {
            #region 获取实验步骤对应的笔记
            int nPointA = text_strNote.IndexOf("<实验步骤>");
            int nPointB = text_strNote.IndexOf("<实验结论>");
            if (nPointA != -1)
            {
                //截取实验步骤部分的内容
                text_strNote = "实验步骤\n" + text_strNote.Substring(nPointA + 13, nPointB - nPointA - 14);
            }
            else
            {
                text_strNote = "实验步骤\n";            //否则无任何实验笔记
            }
            #endregion

            noteText.text = text_strNote;   //把赋值给text
        }
        if (strCurrent == "实验结论")
        {
            #region 获取实验结论对应的笔记
            int nPointA = text_strNote.IndexOf("<实验结论>");
            // The last section is closed by its own end marker, since no section follows it.
            int nPointB = text_strNote.IndexOf("</实验结论>");
            if (nPointA != -1)
            {
                //截取实验结论部分的内容
                text_strNote = "实验结论\n" + text_strNote.Substring(nPointA + 13, nPointB - nPointA - 14);
            }
            else
            {
                text_strNote = "实验结论\n";            //否则无任何实验笔记
            }
            #endregion

            noteText.text = text_strNote;   //把赋值给text
        }

        // This repeats the scrollbar sizing from Update so the new text is placed at once. Update
        // recalculates it in the next frame without the 10f factor.
        RectTransform _NoteText = noteText.GetComponent<RectTransform>();
        Vector2 nowNoteTextSize = _NoteText.sizeDelta;
        float preNoteTextH = nowNoteTextSize.y;

        float nowNoteTextH = noteText.preferredHeight;

        //文本内容初始化为最顶端
        rectTransformTextNote.anchoredPosition = new Vector3(0f, 0f, 0f);

        float fRockerParentHSize = preNoteTextH / nowNoteTextH;

        if (fRockerParentHSize <= 1)
        {
            gmeScrollBar.SetActive(true);
            gmeScrollBar.GetComponent<Scrollbar>().size = fRockerParentHSize;

            noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, (nowNoteTextH - preNoteTextH) * (1f - gmeScrollBar.GetComponent<Scrollbar>().value) * 10f, 0f);
        }
        else
        {
            gmeScrollBar.GetComponent<Scrollbar>().size = 1f;
            gmeScrollBar.GetComponent<Scrollbar>().value = 1f;
            gmeScrollBar.SetActive(false);
        }

        //所有按钮恢复默认颜色
        gmeSYMD.GetComponent<Text>().color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYYL.GetComponent<Text>().color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYQC.GetComponent<Text>().color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYBZ.GetComponent<Text>().color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYJL.GetComponent<Text>().color = new Color(0.45f, 0.45f, 0.45f);

        //改变所点击按钮的颜色
        if (strCurrent == "实验目的")
        {
            gmeSYMD.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "实验原理")
        {
            gmeSYYL.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "实验器材")
        {
            gmeSYQC.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "实验步骤")
        {
            gmeSYBZ.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "实验结论")
        {
            gmeSYJL.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
        }
    }
    #endregion



    //该函数用于解放鼠标
    public void unfree()
    {
        print("Push unfree()");
        // Only sets the shared Lab3D.mouseState field to 0. The class does not call this itself.
        Lab3D.mouseState = 0;
    }


    /// <summary>
    /// Hides the whole panel. Update stops while the object is inactive, and Start does not run
    /// again when it is shown again.
    /// </summary>
    public void OnClick_CloseButton()
    {
        //点击CloseButton后隐藏当前GameObject
        this.gameObject.SetActive(false);
    }

    //给GameObject动态添加事件脚本
    private void AddTriggerListener(GameObject obj, EventTriggerType eventID, UnityAction<BaseEventData> action)
    {
        //是否有trigger组件
        EventTrigger trigger = obj.GetComponent<EventTrigger>();

        //获取trigger失败
        if (trigger == null)
        {
            // Adds an EventTrigger when the object has none, so objects in list_AddMouseCtrl need
            // no trigger set up in the editor.
            trigger = obj.AddComponent<EventTrigger>();
        }

        //trigger为空则创建trigger
        if (trigger.triggers.Count == 0)
        {
            // Swaps an empty entry list for a new empty list, so the later Add always has a list
            // to write to.
            trigger.triggers = new List<EventTrigger.Entry>();
        }

        // 创建事件触发器
        UnityAction<BaseEventData> callback = new UnityAction<BaseEventData>(action.Invoke);
        // Each call appends a new entry and never checks for an existing one, so registering the
        // same event twice fires the callback twice.
        EventTrigger.Entry entry = new EventTrigger.Entry();
        //设置触发器类型，如 PointerClick PointerEnter PointerDown等
        entry.eventID = eventID;
        //给触发器添加回调事件
        entry.callback.AddListener(callback);

        //将事件添加到GameObject上的触发器中
        trigger.triggers.Add(entry);
    }

    private void SetTrue_IsMouseCtrlButton(BaseEventData arg0)
    {
        // Raised on PointerEnter and cleared on PointerExit over any listed object, so the flag
        // follows the pointer while it stays over them.
        Lab3D.isMouseCtrlButton = true;
    }

    private void SetFalse_IsMouseCtrlButton(BaseEventData arg0)
    {
        Lab3D.isMouseCtrlButton = false;
    }
}
