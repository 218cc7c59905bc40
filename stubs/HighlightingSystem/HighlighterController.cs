// Stand-in for HighlighterController (the HighlightingSystem package's sample controller): it finds or adds
// the Highlighter of its object and highlights it while the pointer is over it.
using HighlightingSystem;
using UnityEngine;

public class HighlighterController : MonoBehaviour
{
    public Highlighter h;

    protected void Awake()
    {
        h = GetComponent<Highlighter>();
        if (h == null) h = gameObject.AddComponent<Highlighter>();
    }

    public void MouseOver() { h.On(Color.red); }
}
