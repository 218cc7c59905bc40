// Engine stand-in: TextGenerator, TextGenerationSettings and UIVertex: a plain fixed-advance layout of UI text, in pixels.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct UIVertex
    {
        /// <summary>
        /// Only a position: the engine's UIVertex also carries colour, normal, tangent and texture
        /// coordinates.
        /// </summary>
        public Vector3 position;
    }

    public struct TextGenerationSettings
    {
        /// <summary>
        /// A few of the engine's settings; there is no font, colour, rich text or vertical
        /// overflow, so no glyph metrics or markup shape the layout.
        /// </summary>
        public int fontSize;
        public float lineSpacing, scaleFactor;
        public TextAnchor textAnchor;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents, pivot;
    }

    // One quad a character (upper left, upper right, lower right, lower left); a wide (CJK) character is one
    // font size across, any other 0.55 of it; a line is 1.15 font sizes times the line spacing.
    public sealed class TextGenerator
    {
        readonly List<UIVertex> m_Verts;
        public TextGenerator() : this(50) { }
        public TextGenerator(int initialCapacity) { m_Verts = new List<UIVertex>((initialCapacity + 1) * 4); }
        public IList<UIVertex> verts { get { return m_Verts; } }

        static float Scale(TextGenerationSettings s) { return s.scaleFactor > 0f ? s.scaleFactor : 1f; }
        static float Advance(char c, float size) { return c == '\n' ? 0f : c >= '\u2E80' ? size : size * 0.55f; }
        static float LineHeight(TextGenerationSettings s) { return s.fontSize * Scale(s) * 1.15f * (s.lineSpacing == 0f ? 1f : s.lineSpacing); }

        // Splits the text into lines: at '\n', and where a character would pass maxWidth (when above 0).
        static List<(int start, int end, float width)> Lines(string str, float size, float maxWidth)
        {
            var lines = new List<(int, int, float)>();
            if (string.IsNullOrEmpty(str)) return lines;
            int start = 0; float w = 0f;
            for (int i = 0; i < str.Length; i++)
            {
                float a = Advance(str[i], size);
                if (maxWidth > 0f && i > start && w + a > maxWidth) { lines.Add((start, i, w)); start = i; w = 0f; }
                w += a;
                if (str[i] == '\n') { lines.Add((start, i + 1, w)); start = i + 1; w = 0f; }
            }
            lines.Add((start, str.Length, w));
            return lines;
        }

        static float WrapWidth(TextGenerationSettings s)
        {
            return s.horizontalOverflow == HorizontalWrapMode.Wrap ? s.generationExtents.x * Scale(s) : 0f;
        }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            float max = 0f;
            foreach (var l in Lines(str, settings.fontSize * Scale(settings), 0f)) max = Mathf.Max(max, l.width);
            return max;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            return Lines(str, settings.fontSize * Scale(settings), WrapWidth(settings)).Count * LineHeight(settings);
        }

        /// <summary>
        /// Lays the text out again on every call and always returns true, where the engine's
        /// Populate reuses its result when text and settings are unchanged.
        /// </summary>
        public bool Populate(string str, TextGenerationSettings settings)
        {
            m_Verts.Clear();
            float scale = Scale(settings), size = settings.fontSize * scale, lh = LineHeight(settings);
            float extW = settings.generationExtents.x * scale, extH = settings.generationExtents.y * scale;
            var lines = Lines(str, size, WrapWidth(settings));
            int anchor = (int)settings.textAnchor;
            float freeH = extH - lines.Count * lh;
            float top = (1f - settings.pivot.y) * extH - (anchor / 3 == 0 ? 0f : anchor / 3 == 1 ? freeH / 2f : freeH);
            for (int li = 0; li < lines.Count; li++)
            {
                var line = lines[li];
                float x = -settings.pivot.x * extW + (anchor % 3 == 0 ? 0f : anchor % 3 == 1 ? (extW - line.width) / 2f : extW - line.width);
                float y0 = top - li * lh, y1 = y0 - lh;
                for (int i = line.start; i < line.end; i++)
                {
                    float x1 = x + Advance(str[i], size);
                    m_Verts.Add(new UIVertex { position = new Vector3(x, y0) });
                    m_Verts.Add(new UIVertex { position = new Vector3(x1, y0) });
                    m_Verts.Add(new UIVertex { position = new Vector3(x1, y1) });
                    m_Verts.Add(new UIVertex { position = new Vector3(x, y1) });
                    x = x1;
                }
            }
            return true;
        }
    }
}
