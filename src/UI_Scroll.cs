/*
 * Sends a scroll event up the hierarchy of every raycast hit whenever the scroll delta is
 * non-zero. Several hit objects can each receive the same scroll.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_Scroll : VRPointer.IWatcher
{
    public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
    {
        foreach(RaycastResult result in raycastResults) {
            if(pointerData.scrollDelta != Vector2.zero) {
                GameObject hitObj = ExecuteEvents.ExecuteHierarchy(result.gameObject, pointerData, ExecuteEvents.scrollHandler);
            }
        }
    }
}
