/*
 * Drives press, click and release events for a VR pointer from ShowLine's trigger and axis button
 * state, working as a VRPointer watcher that receives the pointer data and this frame's raycast
 * hits.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_DownUpClick : VRPointer.IWatcher
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
	{
		// Holding either button counts as pressed, and this flag then serves as the "still
		// pressed" state for the rest of the call.
		pointerData.eligibleForClick = ShowLine.isTriggerPressed || ShowLine.isAxisPressed;
		if (pointerData.pointerPress == null)
		{
			if (!pointerData.eligibleForClick)
			{
				return;
			}
			pointerData.rawPointerPress = ((raycastResults.Count == 0) ? null : raycastResults[0].gameObject);
			// Hits are tried in order, and the first one whose hierarchy handles pointer-down
			// becomes the pressed object.
			foreach (RaycastResult current in raycastResults)
			{
				GameObject gameObject = ExecuteEvents.ExecuteHierarchy(current.gameObject, pointerData, ExecuteEvents.pointerDownHandler);
				if (!(gameObject != null))
				{
					continue;
				}
				pointerData.pointerPressRaycast = current;
				pointerData.pointerPress = gameObject;
				pointerData.pressPosition = pointerData.position;
				break;
			}
		}
		else
		{
			// Releasing the button sends click here, then falls through to pointer-up below.
			if (!pointerData.eligibleForClick)
			{
				ExecuteEvents.ExecuteHierarchy(pointerData.pointerPress, pointerData, ExecuteEvents.pointerClickHandler);
			}
			else
			{
				// While the button is held, the press survives only if some hovered object is the
				// pressed object or lies beneath it; otherwise it is cancelled with pointer-up and
				// no click.
				pointerData.eligibleForClick = false;
				foreach (GameObject item in pointerData.hovered)
				{
					if (item.transform.BeToHi(pointerData.pointerPress.transform))
					{
						pointerData.eligibleForClick = true;
					}
				}
			}
			if (!pointerData.eligibleForClick)
			{
				ExecuteEvents.ExecuteHierarchy(pointerData.pointerPress, pointerData, ExecuteEvents.pointerUpHandler);
				pointerData.pointerPress = null;
				pointerData.rawPointerPress = null;
				pointerData.rawPointerPress = null;
			}
		}
	}
}
