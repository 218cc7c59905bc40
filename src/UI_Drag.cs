/*
 * Runs drag-and-drop for a VR pointer. A drag starts when a button is held and the pointer moved
 * this frame, and it continues while the dragged object stays under the pointer. It ends with
 * end-drag, followed by drop on every current hit.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_Drag : VRPointer.IWatcher
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
	{
		// Dragging needs both a held button and a nonzero delta, so holding the pointer still ends
		// an active drag on the next call.
		pointerData.dragging = (ShowLine.isTriggerPressed || ShowLine.isAxisPressed) && pointerData.delta != Vector2.zero;
		if (pointerData.pointerDrag == null)
		{
			if (!pointerData.dragging)
			{
				return;
			}
			// Each hit gets initialize, begin-drag and drag in turn. The first whose hierarchy
			// handles drag is kept as the dragged object, and pointerPressRaycast is left at the
			// last hit tried.
			foreach (RaycastResult current in raycastResults)
			{
				pointerData.pointerPressRaycast = current;
				ExecuteEvents.ExecuteHierarchy(current.gameObject, pointerData, ExecuteEvents.initializePotentialDrag);
				ExecuteEvents.ExecuteHierarchy(current.gameObject, pointerData, ExecuteEvents.beginDragHandler);
				GameObject gameObject = ExecuteEvents.ExecuteHierarchy(current.gameObject, pointerData, ExecuteEvents.dragHandler);
				if (gameObject != null)
				{
					pointerData.pointerDrag = gameObject;
					break;
				}
			}
		}
		else
		{
			if (pointerData.dragging)
			{
				pointerData.dragging = false;
				foreach (GameObject item in pointerData.hovered)
				{
					if (item.transform.BeToHi(pointerData.pointerDrag.transform))
					{
						pointerData.dragging = true;
					}
				}
			}
			if (!pointerData.dragging)
			{
				ExecuteEvents.ExecuteHierarchy(pointerData.pointerDrag, pointerData, ExecuteEvents.endDragHandler);
				// Drop is sent to every hit, not only the topmost.
				foreach (RaycastResult raycastResult in raycastResults)
				{
					ExecuteEvents.ExecuteHierarchy(raycastResult.gameObject, pointerData, ExecuteEvents.dropHandler);
				}
				pointerData.pointerDrag = null;
			}
			else
			{
				ExecuteEvents.ExecuteHierarchy(pointerData.pointerDrag, pointerData, ExecuteEvents.dragHandler);
			}
		}
	}
}
