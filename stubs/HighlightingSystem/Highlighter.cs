// Stand-in for HighlightingSystem's Highlighter (the outline-glow component): it keeps the highlight
// that the scripts ask for (a one-frame highlight in a colour, the constant one switched off); nothing is drawn.
using UnityEngine;

namespace HighlightingSystem
{
    public class Highlighter : MonoBehaviour
    {
        int onceFrame = -1;
        public Color onceColor;
        public bool constantly;

        /// <summary>True in the frame in which On was called.</summary>
        public bool highlightedOnce { get { return onceFrame == Time.frameCount; } }

        public void On(Color color) { onceColor = color; onceFrame = Time.frameCount; }
        public void ConstantOffImmediate() { constantly = false; }
    }
}
