/*
 * Each frame, derives two horizontal values from the width of the QJX button panel. The values
 * depend on the lab step in LordeTia_Labs.currentNode.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollbarTest : MonoBehaviour
{
    public Scrollbar tmpScrollbar;
    public GameObject gmePanelQJXButtons;

    private float scrollCurrentValueQJX;

    private float Valeft;
    private float Varight;

    private RectTransform tmpRT;

    // Use this for initialization
    void Start()
    {
        // Caches the RectTransform once, so gmePanelQJXButtons must be assigned before Start.
        tmpRT = gmePanelQJXButtons.GetComponent<RectTransform>();
    }

    void Update()
    {
        if (LordeTia_Labs.currentNode == "1")
        {
            // Example: a width of 1200 gives Valeft = 600 and Varight = 1200 - 504 = 696.
            Valeft = tmpRT.sizeDelta.x * 0.5f;
            Varight = tmpRT.sizeDelta.x - 504;
        }
        else if (LordeTia_Labs.currentNode == "2")
        {
            Valeft = tmpRT.sizeDelta.x * 0.5f;
            Varight = tmpRT.sizeDelta.x - 504;
        }
        else if (LordeTia_Labs.currentNode == "3")
        {
            Valeft = tmpRT.sizeDelta.x * 0.5f;
            Varight = tmpRT.sizeDelta.x - 504;
        }
        else if (LordeTia_Labs.currentNode == "4")
        {
            Valeft = tmpRT.sizeDelta.x * 0.5f;
            Varight = tmpRT.sizeDelta.x - 504;
        }
        else if (LordeTia_Labs.currentNode == "5")
        {
            // Node "5" sets only Valeft, so Varight keeps whatever value it had before.
            Valeft = tmpRT.sizeDelta.x * 0.5f;
        }
        else if (LordeTia_Labs.currentNode == "8")
        {
            Valeft = tmpRT.sizeDelta.x * 0.5f;
            Varight = tmpRT.sizeDelta.x - 504;
        }
    }
}
