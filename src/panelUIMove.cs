/*
 * A UI panel can be dragged by this handle object, which must sit as a child of the panel. On
 * pointer down the offset between the panel's anchored position and the pointer is recorded in the
 * grandparent's local space. Each drag then places the panel at pointer plus offset and clamps it
 * to the static min/max bounds shared by every instance. Lab3D.isMouseCtrlButton is set true on
 * press and drag and set false when a drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;//引⼊系统管理


class PanelUIMove : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler
{
    public Vector2 offset;//当界⾯上物体移动的时候 移动的距离
    public Vector2 movePos;

    public static Vector2 min;//左下边界
    public static Vector2 max;//右上边界

    //开始移动
    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    //中⻔
    public void OnDrag(PointerEventData eventData)
    {
        // The pointer is converted into the grandparent's local space so that it matches the
        // parent's anchoredPosition. If the conversion fails, the panel stays put but clamping
        // still runs.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.parent.
            GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out movePos))
        {
            transform.parent.GetComponent<RectTransform>().anchoredPosition = movePos + offset;
        }
        Lab3D.isMouseCtrlButton = true;

        Vector2 pos = transform.parent.GetComponent<RectTransform>().anchoredPosition;

        // x is clamped first and pos is read again before the y check, so the y clamp keeps the
        // corrected x.
        if (pos.x <= min.x)
        {
            transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(min.x, pos.y);
        }
        else if (pos.x >= max.x)
        {
            transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(max.x, pos.y);
        }

        pos = transform.parent.GetComponent<RectTransform>().anchoredPosition;

        if (pos.y <= min.y)
        {
            transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(pos.x, min.y);
        }
        else if (pos.y >= max.y)
        {
            transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(pos.x, max.y);
        }
    }
    //结束移动

    public void OnEndDrag(PointerEventData eventData)
    {
        Lab3D.isMouseCtrlButton = false;
      }
    //鼠标按下的时候
    public void OnPointerDown(PointerEventData eventData)
    {
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.parent.GetComponent<RectTransform>(), eventData.position,
            eventData.pressEventCamera, out offset))
        {
            // The offset equals panel position minus pointer, so the grabbed spot stays under the
            // cursor. For example, a panel at (100,50) with the pointer at (120,60) gives an
            // offset of (−20,−10).
            offset = transform.parent.GetComponent<RectTransform>().anchoredPosition - offset;
        }
        Lab3D.isMouseCtrlButton = true;
    }
    
}
