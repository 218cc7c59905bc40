/*
 * JianPan is an on-screen keyboard that edits a bound InputField. ExamReportPanelMove holds
 * drag-event handlers and bounds that are derived from sibling panel sizes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using HighlightingSystem;


public class JianPan : MonoBehaviour
{
    public InputField input;
    public string TEXT;

    /// <summary>
    /// Appends the key and keeps a copy in TEXT. After ActivateInputField, the copy is written back
    /// to the field.
    /// </summary>
    public void ClickKey(string character)
    {
        input.text += character;
        TEXT = input.text;
        input.ActivateInputField();
        input.text = TEXT;
    }
    public void Backspace()
    {
        // Does nothing on empty text, so Substring never gets a negative length.
        if (input.text.Length > 0)
        {
            input.text = input.text.Substring(0, input.text.Length - 1);
        }
    }
    public void ClearAll()
    {
        input.text = string.Empty;
    }
    void Update()
    {
        // Unity's == null is also true once the field's object has been destroyed. In that case
        // the whole keyboard object is removed.
        if (input == null)
        {
            Destroy(this.gameObject);
        }
    }
    //在不需要的时候这个面板不能显示
    public void PointDown()
    {
        this.gameObject.SetActive(false);
    }
}


/// <summary>
/// 考试报告panel拖动
/// </summary>
class ExamReportPanelMove : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler
{
    RectTransform myRect;
    RectTransform parentRect;
    public float left, right, top, down;//左右上下

    RectTransform panelCommonButtons;   //PanelCommonButtons
    RectTransform _PanelPopMenu;

    public Vector2 offset;
    public Vector2 movePos;

    void Start()
    {
    }
    //获取可拖动的值
    void GetValue()
    {
        right = -myRect.sizeDelta.x / 2 - _PanelPopMenu.sizeDelta.x * _PanelPopMenu.localScale.x;

        left = -(parentRect.sizeDelta.x - myRect.sizeDelta.x / 2 - panelCommonButtons.sizeDelta.x / 2);

        down = -parentRect.sizeDelta.y / 2 + myRect.sizeDelta.y;

        top = parentRect.sizeDelta.y / 2;
    }
    /// <summary>
    /// 开始拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {

    }
    /// <summary>
    /// 拖拽过程中
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {

    }
    /// <summary>
    /// 拖拽结束
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {

    }

    /// <summary>
    /// 点击的时候（不包括拖拽）
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {

    }
}
