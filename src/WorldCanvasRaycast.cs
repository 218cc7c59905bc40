/*
 * Casts against a world-space canvas along the VR controller's ray rather than from a screen
 * position. The ray is read from the pointer's pointerCurrentRaycast and shortened by any physics
 * hit on the blocking mask. It is then intersected with the plane of each drawn raycast-target
 * graphic, and hits inside the graphic's rect are sorted by depth and appended as RaycastResults.
 * The nearest hit becomes the pointer's current raycast and screen position, with delta measured
 * from the last hit. Update fills in the canvas's world camera from the VR head when none is set.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


[AddComponentMenu("Event/WorldCanvasRaycast")]
public partial class WorldCanvasRaycast : BaseRaycaster
{
    /// <summary>
    /// -1 sets every bit, so by default colliders on all layers can block the canvas.
    /// </summary>
    [SerializeField]
    protected LayerMask m_BlockingMask = -1;

    //pointer position last frame
    private Vector2 m_lastPosition = new Vector2(0f, 0f);
    private Canvas m_canvas
    {
        get
        {
            return GetComponent<Canvas>();
        }
    }

    public override Camera eventCamera
    {
        get
        {
            // Falls back to the main camera; Raycast only bails out when both cameras are missing.
            return m_canvas.worldCamera != null ? m_canvas.worldCamera : Camera.main;
        }
    }

    private Camera _eventCamera;

    public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
    {
        if (eventCamera == null)
        {
            return;
        }

        // The cut-off distance for graphic hits starts at the far clip plane and shrinks to the
        // first physics hit.
        float hitDis = eventCamera.farClipPlane;

        Ray ray = new Ray(eventData.pointerCurrentRaycast.worldPosition, eventData.pointerCurrentRaycast.worldNormal);

        RaycastHit hit;
        // Physics is only checked within 100 units, so a collider farther away does not block the
        // canvas.
        if (Physics.Raycast(ray, out hit, 100.0f, m_BlockingMask.value))
        {
            hitDis = hit.distance;
        }

        // This list is reused across calls, so it is cleared before being filled.
        m_RaycastResults.Clear();
        Raycast (m_canvas, ray, hitDis, eventCamera, m_RaycastResults);

        RaycastResult? first = null;

        // Clearing first means hovered ends up holding only this canvas's hits from this call.
        eventData.hovered.Clear();
        for (int i = 0; i < m_RaycastResults.Count; i++)
        {
            var go = m_RaycastResults[i].graphic.gameObject;

            // index is the slot in the shared list at append time; for example, it is 3 when three
            // earlier results are already present.
            var castResult = new RaycastResult
            {
                gameObject = go,
                module = this,
                distance = m_RaycastResults[i].distance,
                screenPosition = m_RaycastResults[i].pointerPosition,
                worldPosition = m_RaycastResults[i].position,
                index = resultAppendList.Count,
                depth = m_RaycastResults[i].graphic.depth,
                sortingLayer = m_canvas.sortingLayerID,
                sortingOrder = m_canvas.sortingOrder
            };

            resultAppendList.Add(castResult);

            // Keeps the smallest distance. The comparison is strict, so on a tie the earlier,
            // higher-depth graphic wins.
            if (first == null || castResult.distance < first.Value.distance) {
                first = castResult;
            }
            
            eventData.hovered.Add (castResult.gameObject);
        }

        // With no hit, pointerCurrentRaycast keeps the controller ray, and position, delta and
        // m_lastPosition stay unchanged.
        if (first != null)
        {
            eventData.pointerCurrentRaycast = first.Value;
            eventData.position = first.Value.screenPosition;
            // Example: a last position of (100,50) and a new one of (110,45) give a delta of
            // (10,-5). The last position only updates on hits, so the first hit after a gap
            // measures from the hit before the gap.
            eventData.delta = eventData.position - m_lastPosition;
            m_lastPosition = eventData.position;
        }
    }


    /// <summary>
    /// Static scratch list shared by all instances; it is emptied at the end of each static Raycast
    /// call.
    /// </summary>
    private static List<TGraphicRaycastResult> s_SortedGraphices = new List<TGraphicRaycastResult>();
    private List<TGraphicRaycastResult> m_RaycastResults = new List<TGraphicRaycastResult>();

    /// <summary>
    /// One graphic hit: the graphic, the distance along the ray, the screen point seen by the event
    /// camera, and the world hit point.
    /// </summary>
    private struct TGraphicRaycastResult
    {
        public Graphic graphic;
        public float distance;
        public Vector2 pointerPosition;
        public Vector3 position;
    }

    /// <summary>
    /// canvas is cast with (Canvas), so any other type throws; eventCamera is converted with "as
    /// Camera" at each use.
    /// </summary>
    private static void Raycast(object canvas, Ray ray, float hitDis, object eventCamera, List<TGraphicRaycastResult> results)
    {
        var foundGraphics = GraphicRegistry.GetGraphicsForCanvas((Canvas)canvas);
        for (int i = 0; i < foundGraphics.Count; ++i)
        {
            Graphic graphic = foundGraphics[i];

            // -1 means it hasn't been processed by the canvas, which means it isn't actually drawn
            if (graphic.depth == -1 || !graphic.raycastTarget)
                continue;

            var graphicTransform = graphic.transform;

            Vector3 graphicTmpForward = graphicTransform.forward;

            // A zero dot product means the ray runs parallel to the graphic's plane and never
            // meets it.
            float tmpValue = Vector3.Dot(graphicTmpForward, ray.direction);

            if(tmpValue == 0.0f)
                continue;

            // Ray-plane intersection against the plane through the graphic's position with the
            // graphic's forward as its normal. Ray normalizes its direction, so this is a world
            // distance. Example: forward (0,0,1), a graphic at z=5 and a ray from the origin along
            // +z give 5/1 = 5.
            float dist = Vector3.Dot(graphicTmpForward, graphicTransform.position - ray.origin) / tmpValue;

            // A negative distance puts the plane behind the controller.
            if (dist < 0f)
                continue;

            // Graphics at or beyond the blocking hit or the far plane are hidden and skipped.
            if (dist >= hitDis) {
                // hitted 
                continue;
            }
            
            Vector3 worldPoint = ray.GetPoint(dist);

            // Projecting through the event camera lets the standard screen-space rect test and
            // Graphic.Raycast test be reused.
            Vector2 screenPos = (eventCamera as Camera).WorldToScreenPoint(worldPoint);

            if (!RectTransformUtility.RectangleContainsScreenPoint(
                graphic.rectTransform,
                screenPos,
                eventCamera as Camera))
                continue;

            if (graphic.Raycast(screenPos, eventCamera as Camera))
            {
                s_SortedGraphices.Add(new TGraphicRaycastResult()
                {
                    graphic = graphic,
                    distance = dist,
                    pointerPosition = screenPos,
                    position = worldPoint
                });
            }
        }

        // Sorts by depth, highest first; for example, depths 2, 5, 3 become 5, 3, 2.
        s_SortedGraphices.Sort((g1, g2) => g2.graphic.depth.CompareTo(g1.graphic.depth));
        for (int i = 0; i < s_SortedGraphices.Count; i++)
        {
            results.Add(s_SortedGraphices[i]);
        }
        s_SortedGraphices.Clear();
    }

    /// <summary>
    /// Until the canvas has a world camera, each frame tries the Camera on ShowLine.VR_Head; once
    /// it is set, eventCamera stops using Camera.main.
    /// </summary>
    void Update() {
        if (m_canvas.worldCamera == null && ShowLine.VR_Head != null) {
            if (ShowLine.VR_Head.GetComponent<Camera>() != null)
                m_canvas.worldCamera = ShowLine.VR_Head.GetComponent<Camera>();
        }
    }
}
