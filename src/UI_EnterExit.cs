/*
 * Tracks pointer enter and exit for a VR pointer. While nothing is entered, it sends pointer-enter
 * up the hierarchy of each hit in raycast order, then records the first object that handles it
 * along with that hit. Once something is entered, it sends pointer-exit and clears it when the
 * hits stop qualifying.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

internal class UI_EnterExit : VRPointer.IWatcher
{
    public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
    {
        if (pointerData.pointerEnter == null) {
            foreach(RaycastResult result in raycastResults) {
                GameObject hitObj = ExecuteEvents.ExecuteHierarchy (result.gameObject, pointerData, ExecuteEvents.pointerEnterHandler);
                if (hitObj != null) {
                    pointerData.pointerCurrentRaycast = result;
                    pointerData.pointerEnter = hitObj;
                    break;
                }
            }
        }else {
            // Exit fires when there are no hits, or when the first hit's transform fails the
            // BeToHi check against the entered transform.
            if (raycastResults.Count == 0 || !raycastResults[0].gameObject.transform.BeToHi(pointerData.pointerEnter.transform)) {
                ExecuteEvents.ExecuteHierarchy(pointerData.pointerEnter, pointerData, ExecuteEvents.pointerExitHandler);
                pointerData.pointerEnter = null;
            }
        }
    }
}
