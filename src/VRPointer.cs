/*
 * Drives one VR pointer through the UI event system whenever its input module calls Process. It
 * casts from the controller pose held in ShowLine, then passes the pointer data and hits to a
 * fixed chain of five watchers. Afterwards it writes the hit position and hit object back into
 * ShowLine's shared static state. The PointerEventData is created once and reused, so the entered
 * object and similar state carry across frames.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;


public class VRPointer : MonoBehaviour
{
    public interface IWatcher
    {
        void Process(PointerEventData pointData, List<RaycastResult> raycastResults);
    }

    /// <summary>
    /// Looks up the EventSystem on this same GameObject on every access, so the pointer must sit
    /// beside it.
    /// </summary>
    private EventSystem m_eventSystem
    {
        get
        {
            return GetComponent<EventSystem>();
        }
    }

    private PointerEventData m_pointerData;

    public void Process() {
        // The whole frame is skipped while ShowLine holds a UseObj or reports Droping, which
        // leaves the pointer data untouched.
        if (ShowLine.UseObj != null || ShowLine.Droping) {
            return;
        }
        // Created lazily and then reused; making a new one each frame would lose pointerEnter and
        // other state between frames.
        if (m_pointerData == null) {
            m_pointerData = new PointerEventData(m_eventSystem);
        }
        List<RaycastResult> raycastResults = RaycastAll(ref m_pointerData);
        IWatcher[] watchers = m_watchers;
        // Watchers run in array order, and each sees changes made by the ones before it, such as
        // the pointerCurrentRaycast set on enter.
        for(int i = 0; i < watchers.Length; ++i) {
            IWatcher watcher = watchers[i];
            watcher.Process(m_pointerData, raycastResults);
        }
        if (raycastResults.Count != 0) {
            if (ShowLine.UseObj == null) {
                ShowLine.IsVRUI = true;
            }
            // When WorldCanvasRaycast produced the hits, this is the nearest of them; it set this
            // field in its Raycast.
            RaycastResult result = m_pointerData.pointerCurrentRaycast;
            ShowLine.UIHit_Pos = result.worldPosition;
            if (ShowLine.UIHit_Sign) {
                ShowLine.UIHit_Sign.transform.position = ShowLine.UIHit_Pos;
            }
            ShowLine.UIHitObj = m_pointerData.pointerCurrentRaycast.gameObject;
        }else {
            if (ShowLine.UseObj == null) {
                ShowLine.IsVRUI = false;
            }
            if (ShowLine.UIHit_Sign) {
                // With no hit, the marker is moved far off, to 20000 on each axis, instead of
                // being disabled.
                ShowLine.UIHit_Sign.transform.position = Vector3.one * 20000;
            }
        }
    }

    private List<RaycastResult> RaycastAll(ref PointerEventData pointData)
    {
        // The ray travels inside pointerCurrentRaycast, with the controller origin as
        // worldPosition and its direction as worldNormal. WorldCanvasRaycast rebuilds a Ray from
        // these.
        pointData.pointerCurrentRaycast = new RaycastResult(){ worldPosition = ShowLine.VRcontroller_pos, worldNormal = ShowLine.VRcontroller_dir};
        List<RaycastResult> raycastResults = new List<RaycastResult>();
        // Queries every raycaster registered with the event system; EventSystem sorts the combined
        // results before returning.
        m_eventSystem.RaycastAll(pointData, raycastResults);
        return raycastResults;
    }

    private GameObject GetSelectedObject()
    {
        return m_eventSystem.currentSelectedGameObject;
    }

    private void NewObjectSelected(GameObject obj)
    {
        m_eventSystem.SetSelectedGameObject(obj);
    }

    private IWatcher[] __watchers;
    private IWatcher[] m_watchers
    {
        get
        {
            if(__watchers == null) {
                // Built once on first access; the watchers run in this order on every Process
                // call.
                __watchers = new IWatcher[]
                {
                    new UI_EnterExit(),
                    new UI_SelectDeslect(GetSelectedObject, NewObjectSelected),
                    new UI_DownUpClick(),
                    new UI_Drag(),
                    new UI_Scroll()
                };
            }
            return __watchers;
        }
    }
}
