/*
 * Makes a UI panel resizable and tracks which panel the mouse is controlling. Awake looks up the
 * scene's camera and parameter objects and loads four cursor textures, and Start registers this
 * panel in Lab3D.gmePanelControlDown. Every Update re-arms a once-per-frame click test in
 * FixedUpdate, which raises Lab3D.isMouseCtrlButton when a press lands inside the panel. The edge
 * and corner handlers share state: the Enter methods pick a resize cursor, PanelSizeControlDown
 * snapshots the mouse, size and position, each drag handler rebuilds sizeDelta from that snapshot
 * and clamps it to the minimum size, and OnEndDrag restores the default cursor.
 * PanelSizeControlDown must run before any drag handler, because every drag measures from the
 * values it stores.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using HighlightingSystem;
using System.Runtime.CompilerServices;//可以使用System.Runtime.CompilerServices.MethodImpl关键字

public partial class _PanelShow_S_090 : MonoBehaviour
{

    /// <summary>
    /// gmeParent is handed back to Lab3D.gmePanelControlDown when this panel is disabled, so
    /// control returns to it.
    /// </summary>
    public GameObject gmePanelTitle, gmeParent;
    /// <summary>
    /// Set true in every Update and cleared on entry to FixedUpdate, so the click test runs at most
    /// once between two Updates even when several physics steps fall in one frame.
    /// </summary>
    public bool isCanFixedUpdate;
    /// <summary>
    /// fOldWidth and fOldHeight are the rect size at the moment of the press; fMinWidth and
    /// fMinHeight are the lower bounds every drag handler clamps to.
    /// </summary>
    public float fOldWidth, fOldHeight, fMinWidth, fMinHeight;
    /// <summary>
    /// Both are set only in PanelSizeControlDown, and each drag measures from them instead of the
    /// previous frame, so small errors never build up over a long drag.
    /// </summary>
    Vector3 v3MouseWhenDown, v3OldPosition;
    /// <summary>
    /// Resize cursors, loaded in Awake; a failed load or a non-texture asset leaves null, and
    /// Cursor.SetCursor with null shows the default cursor.
    /// </summary>
    public Texture2D cursorTexture1, cursorTexture2, cursorTexture3, cursorTexture4;
    /// <summary>
    /// True from the first drag call until OnEndDrag, so leaving a handle in the middle of a drag
    /// keeps the resize cursor.
    /// </summary>
    public bool isDraging = false;
    public GameObject gmeCameraMain;
    public CameraMain_S cameraMain_S;
    public GameObject gmeRunScript;
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        // GameObject.Find matches by name and sees only active objects, so an inactive camera
        // counts as missing.
        gmeCameraMain = GameObject.Find("cameraMain");
        if (gmeCameraMain == null)
        {
            Debug.Log("Panel Can't Find cameraMain");
        }
        else
        {
            // Reached only when the camera was found; otherwise cameraMain_S keeps its previous
            // value.
            cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();
        }
        gmeRunScript = GameObject.Find("OutGameParameter");
        if (gmeRunScript == null)
        {
            Debug.Log("Hello Cydelix");
        }
        // Paths are relative to a Resources folder, and the `as` cast turns a missing or
        // wrong-typed asset into null.
        cursorTexture1 = Resources.Load("Form/cursor1606599237125") as Texture2D;
        cursorTexture2 = Resources.Load("ui/panel/cursor1557225956749") as Texture2D;
        cursorTexture3 = Resources.Load("ui/panel/cursor1557225962677") as Texture2D;
        cursorTexture4 = Resources.Load("ui/panel/cursor1557225965811") as Texture2D;
    }

    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "PanelTitle");
        //在 设置Panel 位置，大小等的时候会用这个
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FixedUpdate()
    {
        if (isCanFixedUpdate)
        {
            // Cleared before the test so Update does not call FixedUpdate a second time this
            // frame.
            isCanFixedUpdate = false;

            //鼠标按下瞬间
            if (Input.GetMouseButtonDown(0))
            {
                RectTransform rt = gameObject.GetComponent<RectTransform>();

                // Treats transform.position as the screen-space centre and accepts the press
                // inside half the rect size, scaled by lossyScale.x, on each side; e.g. width 200,
                // scale 0.5, centre x 400 accepts x from 350 to 450.
                if (Input.mousePosition.x >= transform.position.x - rt.rect.width * transform.lossyScale.x/2
                    && Input.mousePosition.x <= transform.position.x + rt.rect.width * transform.lossyScale.x / 2
                    && Input.mousePosition.y >= transform.position.y - rt.rect.height * transform.lossyScale.x / 2
                    && Input.mousePosition.y <= transform.position.y + rt.rect.height * transform.lossyScale.x / 2
                    )
                {
                    // Raised here only; nothing in this class clears it.
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // A flag still set means no physics step ran this frame, so the click test runs here.
        if (isCanFixedUpdate)
        {
            // Runs the click test directly when no physics step consumed the flag this frame.
            FixedUpdate();
        }
        isCanFixedUpdate = true;

        if (Lab3D.isReSized == true)
        {
            // Uniform scale is base divided by current scale; e.g. base 1 and scale 2 give 0.5 on
            // every axis. This runs every frame while Lab3D.isReSized stays true.
            gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnDisable()
    {
        // Unity also calls OnDisable just before a destroyed object goes away, so OnClose and
        // OnCancel also hand control back to gmeParent.
        Lab3D.gmePanelControlDown = gmeParent;
    }

    //1.单机选中之前被选中的对象的时候
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMouseDown()
    {

        GameObject gmeObj;
        Highlighter hl;

        // Marks this panel as the one under the mouse; OnMouseUp clears only isPanelControlDown,
        // leaving the other two values in place.
        Lab3D.gmePanelControlDown = this.gameObject;
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;

        // Drops any earlier selection in the scene when the panel is pressed.
        if (Lab3D.lastSelectedGmeObjName != string.Empty)
                {
                    // Looks the object up by name, so a renamed or inactive object is skipped and
                    // only the stored name is reset.
                    gmeObj = GameObject.Find(Lab3D.lastSelectedGmeObjName);

                    if (gmeObj != null)
                    {
                        // Moves the object and its children back to the Gizmo layer.
                        gmeObj.layer = LayerMask.NameToLayer("Gizmo");
                        Lab3D.SetChildLayer(gmeObj, "Gizmo");

                        hl = gmeObj.GetComponent<Highlighter>();
                        if (hl != null)
                        {
                            // Turns off the constant highlight at once instead of fading it out.
                            hl.ConstantOffImmediate();
                        }
                    }

                    // Cleared even when the lookup failed, so a stale name is dropped after one
                    // press.
                    Lab3D.lastSelectedGmeObjName = string.Empty;
                }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClose()
    {
        // Destroy is deferred until the end of the frame; OnCancel behaves the same way.
        Destroy(this.gameObject);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCancel()
    {
        Destroy(this.gameObject);
    }

    //所有控制大小的小块，放置后，按看起来应该处理到初始状态
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnEndDrag()
    {
        isDraging = false; 
        // Null texture with a zero hotspot restores the system cursor.
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlLeftEnter()
    {
        // The hotspot is in texture pixels from the top-left corner. Left and right share
        // cursorTexture4 with different hotspot x, and top and bottom share cursorTexture2.
        Cursor.SetCursor(cursorTexture4, new Vector2(64, 12), CursorMode.Auto);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlRightEnter()
    {
        Cursor.SetCursor(cursorTexture4, new Vector2(45, 12), CursorMode.Auto);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlTopEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12, 64), CursorMode.Auto);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlBottomEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12, 45), CursorMode.Auto);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlLTEnter()
    {
        // Diagonal pairs share a texture: top-left and bottom-right use cursorTexture1, top-right
        // and bottom-left use cursorTexture3.
        Cursor.SetCursor(cursorTexture1, new Vector2(50, 50), CursorMode.Auto);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlRTEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(50, 50), CursorMode.Auto);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlLBEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(32, 32), CursorMode.Auto);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlRBEnter()
    {
        Cursor.SetCursor(cursorTexture1, new Vector2(32, 32), CursorMode.Auto);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlCursorExit()
    {
        // Only resets the cursor when no drag is in progress.
        if (!isDraging)
        {
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlDown()
    {
        // Must be called on the press before any drag handler runs; the rect size is read in local
        // units and the position in world units.
        Lab3D.isMouseCtrlButton = true;

        //得到第一个点
        v3MouseWhenDown = Input.mousePosition;

        //得到各个值
        fOldWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = gameObject.GetComponent<RectTransform>().rect.height;
        v3OldPosition = gameObject.transform.position;

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlLeftDrag()
    {
        
        isDraging = true; 
        // The width in local units shrinks as the mouse moves right; e.g. old width 300, scale
        // 0.5, mouse +40 px gives 300 - 80 = 220.
        float fOffsetW = fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x)/ transform.lossyScale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOffsetW, gameObject.GetComponent<RectTransform>().rect.height);

        float fCmpW = gameObject.GetComponent<RectTransform>().rect.width;
        // Moving the centre by half the mouse shift keeps the right edge in place when the pivot
        // is centred: the right edge starts at +75, and after the 40 px move it sits at 20 + 220 ×
        // 0.5 / 2 = +75.
        float fPosSub = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        // When the panel is too narrow, the width is pinned to the minimum and the shift is
        // recomputed from the width actually removed; e.g. old 300, min 100, scale 0.5 gives (300
        // - 100) / 2 × 0.5 = 50.
        if (fCmpW < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fCmpW = fMinWidth;

            fPosSub= (fOldWidth - fCmpW) / 2 * transform.lossyScale.x;
        }

        // The position is always rebuilt from the snapshot, so only the latest mouse position
        // matters.
        gameObject.transform.position = v3OldPosition + new Vector3(fPosSub, 0, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlRightDrag()
    {
        
        isDraging = true; 
        // Mirror of the left handle: the width grows as the mouse moves right, and the centre
        // follows half the shift, so the left edge stays put.
        float fOffsetW = fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x)/ transform.lossyScale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOffsetW, gameObject.GetComponent<RectTransform>().rect.height);

        float fCmpW = gameObject.GetComponent<RectTransform>().rect.width;
        float fPosSub = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        if (fCmpW < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fCmpW = fMinWidth;

            // A negative shift moves the centre left by half the width that was cut off.
            fPosSub= -(fOldWidth - fCmpW) / 2 * transform.lossyScale.x;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(fPosSub, 0, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlTopDrag()
    {
        isDraging = true; 
        // The height grows as the mouse moves up, measured in local units.
        float fOffsetH= fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / transform.lossyScale.y;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOffsetH);

        float fCmpH = gameObject.GetComponent<RectTransform>().rect.height;
        float fPosSub = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (fCmpH < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fCmpH = fMinHeight;

            // Pins the height to the minimum and moves the centre down by half the height removed.
            fPosSub = -(fOldHeight - fCmpH) / 2 * transform.lossyScale.y;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(0, fPosSub, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlBottomDrag()
    {
        isDraging = true; 
        // The height grows as the mouse moves down, so the top edge is the one held fixed.
        float fOffsetH = fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / transform.lossyScale.y;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOffsetH);

        float fCmpW= gameObject.GetComponent<RectTransform>().rect.width;
        float fCmpH = gameObject.GetComponent<RectTransform>().rect.height;

        // Also pins the width to the minimum, on top of the height clamp below.
        if (fCmpW < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
        }

        float fPosSub = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
         
        if (fCmpH < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fCmpH = fMinHeight;

            // A positive shift moves the centre up by half the height removed, keeping the top
            // edge in place.
            fPosSub= (fOldHeight - fCmpH) / 2 * transform.lossyScale.y;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(0, fPosSub, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlLT()
    {
        isDraging = true; 
        float fOffsetW, fOffsetH, fPosSubW, fPosSubH;

        // Top-left corner: the width follows the left-handle rule and the height follows the
        // top-handle rule, applied in one sizeDelta write.
        fOffsetW = fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / transform.lossyScale.x;
        fOffsetH = fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / transform.lossyScale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOffsetW, fOffsetH);

        float fCmpW = gameObject.GetComponent<RectTransform>().rect.width;
        float fCmpH = gameObject.GetComponent<RectTransform>().rect.height;

        fPosSubW = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fCmpW < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fCmpW = fMinWidth;
            fPosSubW = (fOldWidth - fCmpW) / 2 * transform.lossyScale.x;
        }

        fPosSubH = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fCmpH < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fCmpH = fMinHeight;

            fPosSubH = -(fOldHeight - fCmpH) / 2 * transform.lossyScale.x;
        }


        // Both shifts go into a single position write from the snapshot.
        gameObject.transform.position = v3OldPosition + new Vector3(fPosSubW, fPosSubH, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlLB()
    {
        isDraging = true; 
        float fOffsetW, fOffsetH, fPosSubW, fPosSubH;


        // Bottom-left corner: the width and the height both shrink as the mouse moves right or up.
        fOffsetW = fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / transform.lossyScale.x;
        fOffsetH = fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / transform.lossyScale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOffsetW, fOffsetH);

        float fCmpW = gameObject.GetComponent<RectTransform>().rect.width;
        float fCmpH = gameObject.GetComponent<RectTransform>().rect.height;

        fPosSubW = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fCmpW < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fCmpW = fMinWidth;
            fPosSubW = (fOldWidth - fCmpW) / 2 * transform.lossyScale.x;
        }

        fPosSubH = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fCmpH < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fCmpH = fMinHeight;

            fPosSubH = (fOldHeight - fCmpH) / 2 * transform.lossyScale.x;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(fPosSubW, fPosSubH, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlRT()
    {
        isDraging = true; 
        float fOffsetW, fOffsetH, fPosSubW, fPosSubH;


        // Top-right corner: the width and the height both grow with the mouse shift.
        fOffsetW = fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / transform.lossyScale.x;
        fOffsetH = fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / transform.lossyScale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOffsetW, fOffsetH);

        float fCmpW = gameObject.GetComponent<RectTransform>().rect.width;
        float fCmpH = gameObject.GetComponent<RectTransform>().rect.height;

        fPosSubW = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fCmpW < fMinWidth)
        {

            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fCmpW = fMinWidth;
            // The clamped shifts are negative on both axes, so the centre moves toward the fixed
            // bottom-left corner.
            fPosSubW = -(fOldWidth - fCmpW) / 2 * transform.lossyScale.x;
        }

        fPosSubH = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fCmpH < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fCmpH = fMinHeight;

            fPosSubH = -(fOldHeight - fCmpH) / 2 * transform.lossyScale.x;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(fPosSubW, fPosSubH, 0);       

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PanelSizeControlRB()
    {
        isDraging = true; 
        float fOffsetW, fOffsetH, fPosSubW, fPosSubH;


        // Bottom-right corner: the width grows as the mouse moves right, and the height grows as
        // it moves down.
        fOffsetW = fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / transform.lossyScale.x;
        fOffsetH = fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / transform.lossyScale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOffsetW, fOffsetH);

        float fCmpW = gameObject.GetComponent<RectTransform>().rect.width;
        float fCmpH = gameObject.GetComponent<RectTransform>().rect.height;

        fPosSubW = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fCmpW < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fCmpW = fMinWidth;
            fPosSubW = -(fOldWidth - fCmpW) / 2 * transform.lossyScale.x;
        }

        fPosSubH = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fCmpH < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fCmpH = fMinHeight;

            // The clamped shifts are negative on x and positive on y, so the top-left corner stays
            // fixed.
            fPosSubH = (fOldHeight - fCmpH) / 2 * transform.lossyScale.x;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(fPosSubW, fPosSubH, 0);
    }
}
