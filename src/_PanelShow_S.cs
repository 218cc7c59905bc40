/*
 * Drives a movable, resizable UI panel: it tracks which panel has focus through shared Lab3D
 * state, tints the focused panel's title bar, and lets edge and corner handles resize it. A
 * per-frame gate shared by Update and FixedUpdate runs the mouse-press hit test at most once per
 * frame, and a press inside the panel's rectangle sets Lab3D.isMouseCtrlButton. Each resize
 * gesture must start with PanelSizeControlDown, which stores the mouse position, size and position
 * at the press. Every drag handler then recomputes size and centre from those stored values,
 * moving the centre by half the change so the opposite edge or corner stays put. Enter and Exit
 * handlers swap the cursor image, and OnEndDrag restores the default.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelShow_S : MonoBehaviour
{
    /// <summary>
    /// Child whose name starts with "PanelTitle", looked up in Start; its Image alpha shows whether
    /// this panel has focus.
    /// </summary>
    public GameObject gmePanelTitle;
    /// <summary>
    /// Panel that receives focus (Lab3D.gmePanelControlDown) when this one is disabled or
    /// destroyed.
    /// </summary>
    public GameObject gmeParent;
    /// <summary>
    /// Per-frame gate: set true at the end of every Update and cleared by the first FixedUpdate
    /// that runs, so the hit test happens at most once per frame.
    /// </summary>
    public bool isCanFixedUpdate;
    /// <summary>
    /// Width in rect units at the start of a resize, captured by PanelSizeControlDown together with
    /// the height below.
    /// </summary>
    public float fOldWidth;
    /// <summary>
    /// Mouse position and panel world position at the press that starts a resize; drag handlers
    /// measure all movement from these rather than from the previous frame, so no error builds up
    /// over a long drag.
    /// </summary>
    Vector3 v3MouseWhenDown, v3OldPosition;
    public float fOldHeight;
    /// <summary>
    /// Lower bounds in rect units, before scale; a drag below them is clamped and the centre
    /// shifted so the fixed edge still holds.
    /// </summary>
    public float fMinWidth, fMinHeight;

    /// <summary>
    /// Loaded in Awake: 1 serves the top-left and bottom-right corners, 3 the top-right and
    /// bottom-left, 2 the top and bottom edges, 4 the left and right edges.
    /// </summary>
    public Texture2D cursorTexture1, cursorTexture2, cursorTexture3, cursorTexture4;
    /// <summary>
    /// True while a resize drag is in progress; stops PanelSizeControlCursorExit from resetting the
    /// cursor when the pointer leaves the handle mid-drag.
    /// </summary>
    public bool isDraging;

    public GameObject gmeCameraMain;
    public CameraMain_S cameraMain_S;

    public GameObject gmeRunScript;

    void Awake()
    {
        gmeCameraMain = GameObject.Find("CameraMain");
        if (gmeCameraMain == null) Debug.Log("CameraMain not found");
        cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();
        gmeRunScript = GameObject.Find("PanelRun");
        if (gmeRunScript == null) Debug.Log("PanelRun not found");
        // The as cast leaves a field null when the loaded asset is not a Texture2D, and
        // Cursor.SetCursor with null shows the default cursor.
        cursorTexture1 = Resources.Load("CursorLeftTop.cur") as Texture2D;
        cursorTexture2 = Resources.Load("CursorTop.cur") as Texture2D;
        cursorTexture3 = Resources.Load("CursorRightTop.cur") as Texture2D;
        cursorTexture4 = Resources.Load("CursorLeft.cur") as Texture2D;
    }


    void Start()
    {
        // Update tints the title only when this lookup gives a non-null object.
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(gameObject, "PanelTitle");
        // A newly started panel takes focus, so the most recently opened panel gets the opaque
        // title.
        Lab3D.gmePanelControlDown = gameObject;
    }

    void FixedUpdate()
    {
        if (isCanFixedUpdate)
        {
            // Clearing first means further physics steps in the same frame skip the test, since
            // GetMouseButtonDown stays true for the whole frame.
            isCanFixedUpdate = false;

            if (Input.GetMouseButtonDown(0))
            {
                RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
                // Only the x component of lossyScale is used, for both width and height.
                float lossScale = gameObject.transform.lossyScale.x;

                Vector3 vv3 = Input.mousePosition;

                // Treats transform.position as the panel's centre in mouse (screen pixel)
                // coordinates and the scaled rect as its extent; e.g. centre x 400, width 200,
                // scale 1 accepts mouse x from 300 to 500, edges included.
                if (
                        (vv3.x >= transform.position.x - rectTransform.rect.width * lossScale / 2)
                        && (vv3.x <= transform.position.x + rectTransform.rect.width * lossScale / 2)
                        && (vv3.y >= transform.position.y - rectTransform.rect.height * lossScale / 2)
                        && (vv3.y <= transform.position.y + rectTransform.rect.height * lossScale / 2)
                   )
                {
                    // This class only ever sets this shared flag to true.
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }
    }

    void Update()
    {
        // A flag still set means no physics step ran this frame, so the check runs here.
        if (isCanFixedUpdate)
        {
            FixedUpdate();
        }
        // Re-armed after the check so next frame's first FixedUpdate, or next frame's Update if no
        // physics step runs, performs the test.
        isCanFixedUpdate = true;

        if (gmePanelTitle != null)
        {
            // All panels use the same orange; the focused one is fully opaque and the others use
            // alpha 51/255, about 0.2.
            if (gameObject == Lab3D.gmePanelControlDown)
            {
                gmePanelTitle.GetComponent<Image>().color = new Color(241f / 255, 142f / 255, 55f / 255, 255f / 255);
            }
            else
            {
                gmePanelTitle.GetComponent<Image>().color = new Color(241f / 255, 142f / 255, 55f / 255, 51f / 255);
            }
        }

        if (Lab3D.isReSized)
        {
            // Uniform scale of base divided by form scale, recomputed from the shared values each
            // frame the flag is set; e.g. base 1 and scale 2 gives 0.5.
            gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        }
    }

    void OnDisable()
    {
        // Destroy also disables the object first, so closing through OnClose or OnCancel passes
        // focus to gmeParent as well.
        Lab3D.gmePanelControlDown = gmeParent;
    }

    /// <summary>
    /// Marks this panel as pressed and focused, then drops any previous scene selection: the object
    /// named in lastSelectedGmeObjName and its children return to the Default layer and lose their
    /// highlight.
    /// </summary>
    public void OnMouseDown()
    {
        Lab3D.isPanelControlDown = true;
        Lab3D.gmePanelControlDown = gameObject;
        Lab3D.isMouseCtrlButton = true;

        if (Lab3D.lastSelectedGmeObjName != string.Empty)
        {
            GameObject gmeTemp = GameObject.Find(Lab3D.lastSelectedGmeObjName);
            if (gmeTemp != null)
            {
                gmeTemp.layer = LayerMask.NameToLayer("Default");
                // The object's own layer is set on the line above; its children are set through
                // Lab3D.SetChildLayer.
                Lab3D.SetChildLayer(gmeTemp, "Default");
                HighlightingSystem.Highlighter highlighter = gmeTemp.GetComponent<HighlightingSystem.Highlighter>();
                if (highlighter != null) highlighter.ConstantOffImmediate();
            }
            // The name is cleared even when no object with it is found, so a stale name is not
            // looked up again.
            Lab3D.lastSelectedGmeObjName = string.Empty;
        }
    }

    public void OnMouseUp()
    {
        // Only the pressed flag is cleared; focus stays with this panel until another panel takes
        // it.
        Lab3D.isPanelControlDown = false;
    }

    public void NoMove()
    {
        // Sets the same shared flag as a press inside the panel, for callers that need to claim
        // the mouse press.
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnClose()
    {
        Destroy(gameObject);
    }

    public void OnCancel()
    {
        Destroy(gameObject);
    }

    public void OnEndDrag()
    {
        // Clearing isDraging lets later Exit events reset the cursor again, and the cursor is
        // reset here because the Exit during the drag was ignored.
        isDraging = false;
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    public void PanelSizeControlLeftEnter()
    {
        // Left and right share the horizontal cursor image and differ only in hotspot, the pixel
        // within the texture that acts as the pointer tip.
        Cursor.SetCursor(cursorTexture4, new Vector2(64, 12), UnityEngine.CursorMode.Auto);
    }

    public void PanelSizeControlRightEnter()
    {
        Cursor.SetCursor(cursorTexture4, new Vector2(45, 12), UnityEngine.CursorMode.Auto);
    }

    public void PanelSizeControlTopEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12, 64), UnityEngine.CursorMode.Auto);
    }

    public void PanelSizeControlBottomEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12, 45), UnityEngine.CursorMode.Auto);
    }

    public void PanelSizeControlLTEnter()
    {
        // Corner hotspots differ between the top pair and the bottom pair, while each diagonal
        // shares one texture.
        Cursor.SetCursor(cursorTexture1, new Vector2(50, 50), UnityEngine.CursorMode.Auto);
    }

    public void PanelSizeControlRTEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(50, 50), UnityEngine.CursorMode.Auto);
    }

    public void PanelSizeControlLBEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(32, 32), UnityEngine.CursorMode.Auto);
    }

    public void PanelSizeControlRBEnter()
    {
        Cursor.SetCursor(cursorTexture1, new Vector2(32, 32), UnityEngine.CursorMode.Auto);
    }

    public void PanelSizeControlCursorExit()
    {
        // Skipped during a drag so the resize cursor stays when the pointer outruns the handle.
        if (!isDraging) Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    public void PanelSizeControlDown()
    {
        // Must run at the press that starts a resize, before any drag handler; all of them measure
        // mouse movement and size from the values stored here.
        Lab3D.isMouseCtrlButton = true;
        v3MouseWhenDown = Input.mousePosition;
        // Read from rect while the handlers write sizeDelta; sizeDelta equals rect size only when
        // the anchors meet at one point, so writes and reads match in that layout.
        fOldWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = gameObject.GetComponent<RectTransform>().rect.height;
        v3OldPosition = gameObject.transform.position;
    }

    /// <summary>
    /// Width grows as the mouse moves left: mouse delta dx in screen pixels becomes dx / scale rect
    /// units, and the centre moves by dx/2 so the right edge stays put. E.g. scale 1, old width
    /// 300, dx -40: width 340, centre -20, right edge unchanged.
    /// </summary>
    public void PanelSizeControlLeftDrag()
    {
        isDraging = true;

        Vector3 v3Scale = gameObject.transform.lossyScale;
        float x = v3Scale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / x, gameObject.GetComponent<RectTransform>().rect.height);

        float newWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float newHeight = gameObject.GetComponent<RectTransform>().rect.height;
        float offsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        if (newWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            newWidth = fMinWidth;
            // At the minimum the shift comes from the width actually lost: old 300, min 200, scale
            // 1 gives +50, keeping the right edge where it was.
            offsetX = (fOldWidth - newWidth) / 2 * x;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(offsetX, 0, 0);
    }

    /// <summary>
    /// Mirror of the left handle: width = old + dx / scale and a centre shift of dx/2 keep the left
    /// edge fixed.
    /// </summary>
    public void PanelSizeControlRightDrag()
    {
        isDraging = true;

        Vector3 v3Scale = gameObject.transform.lossyScale;
        float x = v3Scale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / x, gameObject.GetComponent<RectTransform>().rect.height);

        float newWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float newHeight = gameObject.GetComponent<RectTransform>().rect.height;
        float offsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        if (newWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            newWidth = fMinWidth;
            // The negative shift keeps the left edge: old 300, min 200, scale 1 gives -50.
            offsetX = -(fOldWidth - newWidth) / 2 * x;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(offsetX, 0, 0);
    }

    /// <summary>
    /// Mouse y grows upward, so moving up raises the height by dy / scale and the centre by dy/2,
    /// keeping the bottom edge; at the minimum the centre moves down by half the lost height.
    /// </summary>
    public void PanelSizeControlTopDrag()
    {
        isDraging = true;
        Vector3 v3Scale = gameObject.transform.lossyScale;
        float y = v3Scale.y;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / y);

        float newWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float newHeight = gameObject.GetComponent<RectTransform>().rect.height;
        float offsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (newHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            newHeight = fMinHeight;
            offsetY = -(fOldHeight - newHeight) / 2 * y;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(0, offsetY, 0);
    }

    /// <summary>
    /// Height grows as the mouse moves down and the centre follows by dy/2, keeping the top edge
    /// fixed; this handler also raises the width to fMinWidth when it is below it.
    /// </summary>
    public void PanelSizeControlBottomDrag()
    {
        isDraging = true;
        Vector3 v3Scale = gameObject.transform.lossyScale;
        float y = v3Scale.y;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / y);

        float newWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float newHeight = gameObject.GetComponent<RectTransform>().rect.height;

        if (newWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            newWidth = fMinWidth;
        }

        Vector3 vv3 = Input.mousePosition;
        float offsetY = (vv3.y - v3MouseWhenDown.y) / 2;

        if (newHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            newHeight = fMinHeight;
            // The positive shift keeps the top edge: old height 300, min 100, scale 1 moves the
            // centre up 100.
            offsetY = (fOldHeight - newHeight) / 2 * y;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(0, offsetY, 0);
    }

    /// <summary>
    /// Top-left corner: width follows the left-edge rule and height the top-edge rule, so the
    /// bottom-right corner stays put; both axes convert with the x scale.
    /// </summary>
    public void PanelSizeControlLT()
    {
        isDraging = true;
        float offsetX;
        float offsetY;

        Vector3 v3Scale = gameObject.transform.lossyScale;
        float x = v3Scale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / x, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / x);

        float newWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float newHeight = gameObject.GetComponent<RectTransform>().rect.height;

        offsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (newWidth < fMinWidth)
        {
            // The width clamp keeps the height just written, and the height clamp below reads the
            // possibly clamped width, so both limits hold together.
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            newWidth = fMinWidth;
            offsetX = (fOldWidth - newWidth) / 2 * x;
        }

        offsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (newHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            newHeight = fMinHeight;
            offsetY = -(fOldHeight - newHeight) / 2 * x;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(offsetX, offsetY, 0);
    }

    /// <summary>
    /// Bottom-left corner: width grows leftward and height downward, keeping the top-right corner;
    /// at either minimum the centre shifts by a positive half of the lost size.
    /// </summary>
    public void PanelSizeControlLB()
    {
        isDraging = true;
        float offsetX;
        float offsetY;

        Vector3 v3Scale = gameObject.transform.lossyScale;
        float x = v3Scale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / x, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / x);

        float newWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float newHeight = gameObject.GetComponent<RectTransform>().rect.height;

        offsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (newWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            newWidth = fMinWidth;
            offsetX = (fOldWidth - newWidth) / 2 * x;
        }

        offsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (newHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            newHeight = fMinHeight;
            offsetY = (fOldHeight - newHeight) / 2 * x;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(offsetX, offsetY, 0);
    }

    /// <summary>
    /// Top-right corner: width grows rightward and height upward, keeping the bottom-left corner;
    /// each clamped axis shifts the centre by a negative half of the lost size.
    /// </summary>
    public void PanelSizeControlRT()
    {
        isDraging = true;
        float offsetX;
        float offsetY;

        Vector3 v3Scale = gameObject.transform.lossyScale;
        float x = v3Scale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / x, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / x);

        float newWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float newHeight = gameObject.GetComponent<RectTransform>().rect.height;

        offsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (newWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            newWidth = fMinWidth;
            offsetX = -(fOldWidth - newWidth) / 2 * x;
        }

        offsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (newHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            newHeight = fMinHeight;
            offsetY = -(fOldHeight - newHeight) / 2 * x;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(offsetX, offsetY, 0);
    }

    /// <summary>
    /// Bottom-right corner: width grows rightward and height downward, keeping the top-left corner;
    /// a clamped width shifts the centre left and a clamped height shifts it up.
    /// </summary>
    public void PanelSizeControlRB()
    {
        isDraging = true;
        float offsetX;
        float offsetY;

        Vector3 v3Scale = gameObject.transform.lossyScale;
        float x = v3Scale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / x, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / x);

        float newWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float newHeight = gameObject.GetComponent<RectTransform>().rect.height;

        offsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (newWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            newWidth = fMinWidth;
            offsetX = -(fOldWidth - newWidth) / 2 * x;
        }

        offsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (newHeight < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            newHeight = fMinHeight;
            // E.g. old height 240, min 120, scale 0.5: the centre moves up (240 - 120) / 2 * 0.5 =
            // 30 pixels, half of the 60 pixels the panel lost on screen.
            offsetY = (fOldHeight - newHeight) / 2 * x;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(offsetX, offsetY, 0);
    }
}
