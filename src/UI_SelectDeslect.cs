/*
 * Handles UI selection on frames where ShowLine reports the trigger pressed. It sends select up
 * the hierarchy of each hit in order until one handles it, and deselects the old selection if none
 * does. The result is then stored through callbacks from the owner.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

internal class UI_SelectDeslect : VRPointer.IWatcher
{
    private Func<GameObject> m_onGetSelectObject;
    private Action<GameObject> m_onSetSelectObject;

    /// <summary>
    /// The delegates read and write the current selection; VRPointer passes its event system's
    /// getter and setter.
    /// </summary>
    public UI_SelectDeslect(Func<GameObject> onGetSelectObject, Action<GameObject> onSetSelectObject) {
        m_onGetSelectObject = onGetSelectObject;
        m_onSetSelectObject = onSetSelectObject;
    }


    public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
    {
        if (ShowLine.isTriggerPressed) {
            GameObject hitObj = null;
            foreach(RaycastResult result in raycastResults) {
                hitObj = ExecuteEvents.ExecuteHierarchy(result.gameObject, pointerData, ExecuteEvents.selectHandler);
                if (hitObj != null) {
                    break;
                }
            }
            if (hitObj == null) {
                GameObject selectObj = m_onGetSelectObject();
                if (selectObj != null) {
                    ExecuteEvents.ExecuteHierarchy(selectObj, pointerData, ExecuteEvents.deselectHandler);
                }
            }
            // This runs on every pressed frame, so pressing over nothing selectable stores null
            // and clears the selection.
            m_onSetSelectObject(hitObj);
        }
    }
}
