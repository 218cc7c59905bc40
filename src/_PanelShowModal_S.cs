/*
 * A Unity UI behaviour for a draggable, resizable modal panel whose state is shared through static
 * fields on Lab3D. Start raises the global modal depth and saves the previously active panel in
 * gmeParent. OnDisable undoes both, so when a nested panel goes away, control returns to the one
 * opened before it. Each frame, Update tints the title by whether this panel is the active one
 * and, when a resize flag is set, rescales the panel. Resizing needs PanelSizeControlDown first,
 * to snapshot the mouse, size and position. Each edge or corner drag handler then recomputes the
 * size from the mouse offset since that press, clamps it to the minimums, and shifts the position
 * by half the size change.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelShowModal_S : MonoBehaviour
{
    /// <summary>
    /// Depth this panel took in Start, one above the global level at that moment; e.g. 3 when
    /// Lab3D.iShowModalLevel was 2.
    /// </summary>
    public int iShowModalLevel;
    public GameObject gmePanelTitle;
    /// <summary>
    /// Panel that was active just before this one started; OnDisable hands control back to it.
    /// </summary>
    public GameObject gmeParent;
    /// <summary>
    /// Optional overlay, switched on in Start only if assigned.
    /// </summary>
    public GameObject gmePanelLayer;

    /// <summary>
    /// fOldWidth, fOldHeight, v3MouseWhenDown and v3OldPosition are snapshots written by
    /// PanelSizeControlDown; every drag handler measures from them rather than from the previous
    /// frame.
    /// </summary>
    public float fOldWidth;
    Vector3 v3MouseWhenDown, v3OldPosition;
    public float fOldHeight;

    //크기 최소값
    public float fMinWidth;
    /// <summary>
    /// Lower bounds checked after every resize, on both axes, even by handlers that change only one
    /// axis.
    /// </summary>
    public float fMinHeight;

    // Use this for initialization
    void Start()
    {
        // Looked up by child name prefix; if nothing matches, the title tint in Update is skipped.
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(gameObject, "PanelShow_S_Title");

        iShowModalLevel = Lab3D.iShowModalLevel + 1;
        Lab3D.iShowModalLevel = iShowModalLevel; //모달창변경

        if (gmePanelLayer != null) gmePanelLayer.SetActive(true);

        // The old active panel must be read before this object overwrites it, or gmeParent would
        // point to itself.
        gmeParent = Lab3D.gmePanelControlDown;
        Lab3D.gmePanelControlDown = gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (gmePanelTitle != null)
        {
            // Same orange either way; only the alpha differs: full for the active panel, 0.2 for
            // the others.
            if (Lab3D.gmePanelControlDown == gameObject)
            {
                gmePanelTitle.GetComponent<Image>().color = new Color(0.945f, 0.55686f, 0.215686f, 1f);
            }
            else
            {
                gmePanelTitle.GetComponent<Image>().color = new Color(0.945f, 0.55686f, 0.215686f, 0.2f);
            }
        }

        // Uniform scale of base divided by current; e.g. base 1 and current 2 give 0.5, so the
        // panel shrinks as the form scale grows.
        if (Lab3D.isReSized)
        {
            gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        }
    }

    void OnDisable()
    {
        // Pops the global depth, floored at zero so extra disables cannot leave it negative.
        Lab3D.iShowModalLevel--;
        if (Lab3D.iShowModalLevel < 0) Lab3D.iShowModalLevel = 0;

        Lab3D.gmePanelControlDown = gmeParent;
    }

    public void OnMouseDown()
    {
        // A click makes this panel the active one, which brightens its title, and marks a press
        // that lasts until OnMouseUp.
        Lab3D.gmePanelControlDown = gameObject;
        Lab3D.isPanelControlDown = true;
    }
    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
    }

    public void NoMove()
    {
        // Sets the same shared flag as PanelSizeControlDown, without taking any size or position
        // snapshot.
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnClose()
    {
        // Destroying the object triggers OnDisable, which restores the modal depth and the
        // previous active panel; OnCancel behaves the same.
        Destroy(gameObject);
    }

    public void OnCancel()
    {
        Destroy(gameObject);
    }

    //===========

    public void PanelSizeControlLeftEnter()
    {
    }
    public void PanelSizeControlLeftExit()
    {
    }

    public void PanelSizeControlDown()
    {
        // Must run before any drag handler, because each one computes from these values, not from
        // the last drag frame.
        v3MouseWhenDown = Input.mousePosition;

        fOldWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = gameObject.GetComponent<RectTransform>().rect.height;
        v3OldPosition = gameObject.transform.position;

        Lab3D.isMouseCtrlButton = true;
    }

    //좌우
    public void PanelSizeControlLeftDrag()
    {
        // Left edge: dragging right shrinks the width. For example, a width of 400, a mouse move
        // of +100 px and a parent scale of 1 give 400 - 50 = 350.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) * transform.parent.localScale.x / 2, gameObject.GetComponent<RectTransform>().rect.height);

        Rect rect = gameObject.GetComponent<RectTransform>().rect;
        float fW = rect.width;
        Rect rect2 = gameObject.GetComponent<RectTransform>().rect;
        float fH = rect2.height;

        // Clamps to the minimums. fW and fH hold the clamped size so that the position step uses
        // the size actually applied.
        if (fW < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMinWidth;
        }

        if (fH < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fH = fMinHeight;
        }

        // Continuing the example, a width change of -50 times 1/2 moves x by +25. The panel shifts
        // toward the side that shrank.
        gameObject.transform.position = v3OldPosition - new Vector3((fW - fOldWidth) * transform.parent.localScale.x / 2, 0, 0);
    }
    public void PanelSizeControlRightDrag()
    {
        // Mirror of the left edge: dragging right grows the width by half the mouse offset times
        // the parent scale.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) * transform.parent.localScale.x / 2, gameObject.GetComponent<RectTransform>().rect.height);

        Rect rect = gameObject.GetComponent<RectTransform>().rect;
        float fW = rect.width;
        Rect rect2 = gameObject.GetComponent<RectTransform>().rect;
        float fH = rect2.height;

        if (fW < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMinWidth;
        }

        if (fH < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fH = fMinHeight;
        }

        // Moves right by half the width growth; e.g. growing from 400 to 450 shifts x by +25.
        gameObject.transform.position = v3OldPosition + new Vector3((fW - fOldWidth) * transform.parent.localScale.x / 2, 0, 0);
    }
    //상하
    public void PanelSizeControlTopDrag()
    {
        // Top edge: moving the mouse up grows the height; width is kept as it is.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) * transform.parent.localScale.y / 2);

        Rect rect = gameObject.GetComponent<RectTransform>().rect;
        float fW = rect.width;
        Rect rect2 = gameObject.GetComponent<RectTransform>().rect;
        float fH = rect2.height;

        if (fW < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMinWidth;
        }

        if (fH < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fH = fMinHeight;
        }

        // Moves up by half the height growth, scaled by the parent's y scale.
        gameObject.transform.position = v3OldPosition + new Vector3(0, (fH - fOldHeight) * transform.parent.localScale.y / 2, 0);
    }
    public void PanelSizeControlBottomDrag()
    {
        // Bottom edge: moving the mouse up shrinks the height, the reverse of the top edge.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) * transform.parent.localScale.y / 2);

        Rect rect = gameObject.GetComponent<RectTransform>().rect;
        float fW = rect.width;
        Rect rect2 = gameObject.GetComponent<RectTransform>().rect;
        float fH = rect2.height;

        if (fW < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMinWidth;
        }

        if (fH < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fH = fMinHeight;
        }

        // Moves down by half the height growth; a shrink of -40 therefore raises y by 20.
        gameObject.transform.position = v3OldPosition - new Vector3(0, (fH - fOldHeight) * transform.parent.localScale.y / 2, 0);
    }

    //////////////////////////////////////////////코너

    //좌상
    public void PanelSizeControlLT()
    {
        // Corners combine the edge rules: here the left-edge width formula and the top-edge height
        // formula are applied together.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - ((Input.mousePosition.x - v3MouseWhenDown.x) * transform.parent.localScale.x / 2), fOldHeight + ((Input.mousePosition.y - v3MouseWhenDown.y) * transform.parent.localScale.y / 2));

        Rect rect = gameObject.GetComponent<RectTransform>().rect;
        float fW = rect.width;
        Rect rect2 = gameObject.GetComponent<RectTransform>().rect;
        float fH = rect2.height;

        if (fW < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMinWidth;
        }

        if (fH < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fH = fMinHeight;
        }

        // The negated y term turns the subtraction into a move up by half the height growth, while
        // x follows the left-edge rule.
        gameObject.transform.position = v3OldPosition - new Vector3((fW - fOldWidth) * transform.parent.localScale.x / 2, -(fH - fOldHeight) * transform.parent.localScale.y / 2, 0);
    }
    //좌하
    public void PanelSizeControlLB()
    {
        // Left-edge width rule with the bottom-edge height rule; both shrink as the mouse moves
        // right and up.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - ((Input.mousePosition.x - v3MouseWhenDown.x) * transform.parent.localScale.x / 2), fOldHeight - ((Input.mousePosition.y - v3MouseWhenDown.y) * transform.parent.localScale.y / 2));

        Rect rect = gameObject.GetComponent<RectTransform>().rect;
        float fW = rect.width;
        Rect rect2 = gameObject.GetComponent<RectTransform>().rect;
        float fH = rect2.height;

        if (fW < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMinWidth;
        }

        if (fH < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fH = fMinHeight;
        }

        // Both terms are subtracted, so growth in either axis moves the panel left and down by
        // half that growth.
        gameObject.transform.position = v3OldPosition - new Vector3((fW - fOldWidth) * transform.parent.localScale.x / 2, (fH - fOldHeight) * transform.parent.localScale.y / 2, 0);
    }
    //우상
    public void PanelSizeControlRT()
    {
        // Right and top rules together: moving the mouse right and up grows both dimensions.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + ((Input.mousePosition.x - v3MouseWhenDown.x) * transform.parent.localScale.x / 2), fOldHeight + ((Input.mousePosition.y - v3MouseWhenDown.y) * transform.parent.localScale.y / 2));

        Rect rect = gameObject.GetComponent<RectTransform>().rect;
        float fW = rect.width;
        Rect rect2 = gameObject.GetComponent<RectTransform>().rect;
        float fH = rect2.height;

        if (fW < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMinWidth;
        }

        if (fH < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fH = fMinHeight;
        }

        // Both terms are negated, so growth moves the panel right and up by half the change on
        // each axis.
        gameObject.transform.position = v3OldPosition - new Vector3(-(fW - fOldWidth) * transform.parent.localScale.x / 2, -(fH - fOldHeight) * transform.parent.localScale.y / 2, 0);
    }
    //우하
    public void PanelSizeControlRB()
    {
        // Right-edge width rule with the bottom-edge height rule.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + ((Input.mousePosition.x - v3MouseWhenDown.x) * transform.parent.localScale.x / 2), fOldHeight - ((Input.mousePosition.y - v3MouseWhenDown.y) * transform.parent.localScale.y / 2));

        Rect rect = gameObject.GetComponent<RectTransform>().rect;
        float fW = rect.width;
        Rect rect2 = gameObject.GetComponent<RectTransform>().rect;
        float fH = rect2.height;

        if (fW < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fW = fMinWidth;
        }

        if (fH < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fH = fMinHeight;
        }

        // x moves right by half the width growth and y moves down by half the height growth.
        gameObject.transform.position = v3OldPosition - new Vector3(-(fW - fOldWidth) * transform.parent.localScale.x / 2, (fH - fOldHeight) * transform.parent.localScale.y / 2, 0);
    }
}
