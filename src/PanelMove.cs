/*
 * Lets the user drag a UI panel by this handle, moving the parent within a fixed box. Pointer down
 * stores the gap between the pointer and the panel, each drag step places the panel at pointer
 * plus gap, and Lab3D.isMouseCtrlButton stays true from press until the drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;

internal class PanelMove : MonoBehaviour, IBeginDragHandler,
	IDragHandler,
	IEndDragHandler,
	IPointerDownHandler
{
	public Vector2 offset;
	public Vector2 movePos;

	public void OnBeginDrag(PointerEventData eventData)
	{
	}

	public void OnDrag(PointerEventData eventData)
	{
		// If the conversion fails, the panel keeps its position but the clamping below still runs.
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle(base.transform.parent.parent.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out movePos))
		{
			base.transform.parent.GetComponent<RectTransform>().anchoredPosition = movePos + offset;
		}
		Lab3D.isMouseCtrlButton = true;
		// Clamps x to -240..264 and y to -160..160, so a drag to x 300 leaves x at 264.
		if (base.transform.parent.GetComponent<RectTransform>().anchoredPosition.x <= -240f)
		{
			base.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-240f, base.transform.parent.GetComponent<RectTransform>().anchoredPosition.y);
		}
		else if (base.transform.parent.GetComponent<RectTransform>().anchoredPosition.x >= 264f)
		{
			base.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(264f, base.transform.parent.GetComponent<RectTransform>().anchoredPosition.y);
		}
		if (base.transform.parent.GetComponent<RectTransform>().anchoredPosition.y <= -160f)
		{
			base.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(base.transform.parent.GetComponent<RectTransform>().anchoredPosition.x, -160f);
		}
		else if (base.transform.parent.GetComponent<RectTransform>().anchoredPosition.y >= 160f)
		{
			base.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(base.transform.parent.GetComponent<RectTransform>().anchoredPosition.x, 160f);
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		Lab3D.isMouseCtrlButton = false;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle(base.transform.parent.parent.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out offset))
		{
			// Pointer at (100,50) with the panel at (120,40) gives offset (20,-10), so the panel
			// keeps that gap instead of jumping under the pointer.
			offset = base.transform.parent.GetComponent<RectTransform>().anchoredPosition - offset;
		}
		Lab3D.isMouseCtrlButton = true;
	}
}
