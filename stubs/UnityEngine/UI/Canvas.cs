// Engine stand-in: Canvas, RectTransformUtility and the text enums and Font of the engine's UI.
using UnityEngine.UI;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }

    public class Font : Object
    {
        public Material material;
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        RenderMode m_RenderMode;
        float m_ScaleFactor = 1f;
        public Camera worldCamera;
        public int sortingOrder, sortingLayerID;
        public bool pixelPerfect;
        public float planeDistance = 100f;

        public RenderMode renderMode { get { return m_RenderMode; } set { m_RenderMode = value; FitScreen(); } }
        public bool isRootCanvas { get { Transform p = transform.parent; return p == null || p.GetComponentInParent<Canvas>() == null; } }
        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; t != null; t = t.parent)
                    if (t.GetComponent<Canvas>() is Canvas c) root = c;
                return root;
            }
        }

        // A screen-space root canvas takes the scale its CanvasScaler computes, as in the engine.
        public float scaleFactor
        {
            get
            {
                if (!isRootCanvas) return rootCanvas.scaleFactor;
                var scaler = m_RenderMode != RenderMode.WorldSpace ? GetComponent<CanvasScaler>() : null;
                // Each read here calls CanvasScaler.Compute, so a change in screen size shows up
                // at once. Unity's CanvasScaler instead writes the value into the canvas during
                // its own update, and the getter returns that stored value.
                return scaler != null && scaler.enabled ? scaler.Compute() : m_ScaleFactor;
            }
            set { m_ScaleFactor = value; FitScreen(); }
        }

        internal override void OnEngineAdded() { FitScreen(); }

        // A screen-space root canvas covers the screen: overlay in screen pixels, camera mode in front of the camera.
        // Done when added or set, by its CanvasScaler each frame and before each raycast.
        internal void FitScreen()
        {
            var rt = transform as RectTransform;
            if (rt == null || gameObject.isAsset || m_RenderMode == RenderMode.WorldSpace || !isRootCanvas) return;
            float scale = scaleFactor;
            rt.anchorMin = rt.anchorMax = Vector2.zero;
            rt.sizeDelta = new Vector2(Screen.width / scale, Screen.height / scale);
            if (m_RenderMode == RenderMode.ScreenSpaceCamera && worldCamera != null)
            {
                Transform ct = worldCamera.transform;
                float h = worldCamera.orthographic ? 2f * worldCamera.orthographicSize
                    : 2f * planeDistance * Mathf.Tan(worldCamera.fieldOfView * 0.5f * Mathf.Deg2Rad);
                rt.position = ct.position + ct.forward * planeDistance;
                rt.rotation = ct.rotation;
                rt.localScale = Vector3.one * (h * scale / Screen.height);
            }
            else
            {
                rt.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
                rt.rotation = Quaternion.identity;
                rt.localScale = new Vector3(scale, scale, scale);
            }
        }
    }

    // Plain math on a RectTransform's world plane; a null camera means screen pixels are world units (overlay).
    public static class RectTransformUtility
    {
        static Ray ScreenPointToRay(Camera cam, Vector2 screenPos)
        {
            if (cam != null) return cam.ScreenPointToRay(screenPos);
            return new Ray(new Vector3(screenPos.x, screenPos.y, -100f), Vector3.forward);
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            Ray ray = ScreenPointToRay(cam, screenPoint);
            Vector3 normal = rect.rotation * Vector3.back;
            float denom = Vector3.Dot(normal, ray.direction);
            if (Mathf.Abs(denom) < 1e-6f) return false;
            float dist = Vector3.Dot(normal, rect.position - ray.origin) / denom;
            if (dist < 0f) return false;
            worldPoint = ray.GetPoint(dist);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out Vector3 world)) return false;
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            if (!ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out Vector2 p)) return false;
            Rect r = rect.rect;
            return p.x >= r.x && p.x < r.x + r.width && p.y >= r.y && p.y < r.y + r.height;
        }
    }
}
