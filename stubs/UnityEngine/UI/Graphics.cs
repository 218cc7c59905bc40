// Engine stand-in: UnityEngine.UI graphics (Graphic, Image, RawImage, Text), the graphic raycaster, effects and layout pieces.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public bool raycastTarget = true;
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        public Canvas canvas
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    foreach (var c in t.GetComponents<Canvas>()) if (c.enabled) return c;
                return null;
            }
        }

        // Drawing order within the root canvas (parents before children, siblings in order); -1 when not drawn.
        public int depth
        {
            get
            {
                Canvas c = canvas;
                if (c == null || !isActiveAndEnabled) return -1;
                int i = 0;
                foreach (var g in c.rootCanvas.GetComponentsInChildren<Graphic>())
                {
                    if (g == this) return i;
                    if (g.enabled) i++;
                }
                return -1;
            }
        }

        /// <summary>
        /// This returns only isActiveAndEnabled. Unity's Graphic.Raycast also walks up through
        /// ICanvasRaycastFilter components such as masks and CanvasGroup, so here a mask or a
        /// non-blocking group never stops a hit.
        /// </summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera) { return isActiveAndEnabled; }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        Sprite m_OverrideSprite;
        public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; } set { m_OverrideSprite = value; } }

        public void SetNativeSize()
        {
            Sprite s = overrideSprite;
            if (s == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            // The canvas's reference pixels per unit is fixed at 100 here, while Unity reads it
            // from the canvas. For example, a 64-pixel-wide sprite at 32 pixels per unit gives a
            // width of 64 * 100 / 32 = 200.
            rectTransform.sizeDelta = s.rect.size * (100f / s.pixelsPerUnit);
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public Font font;
        public int fontSize = 14;
        public FontStyle fontStyle;
        public float lineSpacing = 1f;
        public TextAnchor alignment = TextAnchor.UpperLeft;
        public HorizontalWrapMode horizontalOverflow = HorizontalWrapMode.Wrap;
        public VerticalWrapMode verticalOverflow = VerticalWrapMode.Truncate;

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            Canvas c = canvas;
            return new TextGenerationSettings
            {
                generationExtents = extents, fontSize = fontSize, lineSpacing = lineSpacing, textAnchor = alignment,
                scaleFactor = c != null ? c.scaleFactor : 1f, pivot = rectTransform.pivot, horizontalOverflow = horizontalOverflow
            };
        }

        public virtual float preferredWidth
        {
            get { return new TextGenerator().GetPreferredWidth(m_Text, GetGenerationSettings(Vector2.zero)) / PixelsPerUnit(); }
        }
        public virtual float preferredHeight
        {
            get { return new TextGenerator().GetPreferredHeight(m_Text, GetGenerationSettings(new Vector2(rectTransform.rect.size.x, 0f))) / PixelsPerUnit(); }
        }
        float PixelsPerUnit() { Canvas c = canvas; return c != null ? c.scaleFactor : 1f; }
    }

    // The graphics drawn by a canvas: those whose nearest canvas it is.
    public static class GraphicRegistry
    {
        public static IList<Graphic> GetGraphicsForCanvas(Canvas canvas)
        {
            var list = new List<Graphic>();
            if (canvas == null) return list;
            foreach (var g in canvas.GetComponentsInChildren<Graphic>())
                if (g.enabled && g.canvas == canvas) list.Add(g);
            return list;
        }
    }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public bool ignoreReversedGraphics = true;
        Canvas m_Canvas { get { return GetComponent<Canvas>(); } }

        public override Camera eventCamera
        {
            get
            {
                Canvas c = m_Canvas;
                if (c == null || c.renderMode == RenderMode.ScreenSpaceOverlay || (c.renderMode == RenderMode.ScreenSpaceCamera && c.worldCamera == null)) return null;
                return c.worldCamera != null ? c.worldCamera : Camera.main;
            }
        }

        public override int sortOrderPriority
        {
            get { Canvas c = m_Canvas; return c != null && c.renderMode == RenderMode.ScreenSpaceOverlay ? c.sortingOrder : base.sortOrderPriority; }
        }

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Canvas c = m_Canvas;
            if (c == null) return;
            c.rootCanvas.FitScreen();
            Camera cam = eventCamera;
            var hits = new List<Graphic>();
            foreach (var g in GraphicRegistry.GetGraphicsForCanvas(c))
                if (g.raycastTarget && g.depth != -1 && RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, eventData.position, cam) && g.Raycast(eventData.position, cam))
                    hits.Add(g);
            hits.Sort((a, b) => b.depth.CompareTo(a.depth));
            foreach (var g in hits)
            {
                Transform t = g.transform;
                float distance = 0f;
                if (cam != null)
                {
                    // The reversed-graphic test runs here only when there is a camera. Unity also
                    // skips back-facing graphics on an overlay canvas by comparing their forward
                    // axis with the world forward.
                    if (ignoreReversedGraphics && Vector3.Dot(cam.transform.forward, t.forward) <= 0f) continue;
                    Ray ray = cam.ScreenPointToRay(eventData.position);
                    distance = Vector3.Dot(t.forward, t.position - ray.origin) / Vector3.Dot(t.forward, ray.direction);
                    if (distance < 0f) continue;
                }
                resultAppendList.Add(new RaycastResult
                {
                    gameObject = g.gameObject, module = this, distance = distance, screenPosition = eventData.position,
                    index = resultAppendList.Count, depth = g.depth, sortingLayer = c.sortingLayerID, sortingOrder = c.sortingOrder
                });
            }
        }
    }

    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }
        public ScaleMode uiScaleMode = ScaleMode.ConstantPixelSize;
        public ScreenMatchMode screenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        public Vector2 referenceResolution = new Vector2(800, 600);
        public float matchWidthOrHeight, scaleFactor = 1f;

        void Update() { GetComponent<Canvas>()?.FitScreen(); }

        internal float Compute()
        {
            if (uiScaleMode == ScaleMode.ConstantPixelSize) return scaleFactor;
            // This always returns 1. Unity computes this mode from Screen.dpi and the chosen
            // physical unit.
            if (uiScaleMode == ScaleMode.ConstantPhysicalSize) return 1f;
            float w = Screen.width / referenceResolution.x, h = Screen.height / referenceResolution.y;
            switch (screenMatchMode)
            {
                case ScreenMatchMode.Expand: return Mathf.Min(w, h);
                case ScreenMatchMode.Shrink: return Mathf.Max(w, h);
                default: return Mathf.Pow(2f, Mathf.Lerp(Mathf.Log(w, 2f), Mathf.Log(h, 2f), matchWidthOrHeight));
            }
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour { }

    public class Shadow : BaseMeshEffect
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance = new Vector2(1f, -1f);
    }

    public class Outline : Shadow { }

    public class GridLayoutGroup : UIBehaviour
    {
        public Vector2 cellSize = new Vector2(100f, 100f);
    }
}
