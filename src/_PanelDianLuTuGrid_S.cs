/*
 * Shows a zoomable, pannable grid panel on which circuit elements are created, dragged, rotated,
 * mirrored and deleted, and highlights the element terminal under the pointer. Awake builds a
 * LabObjectDianLuTu record and registers it in Lab3D.labObjs, Start applies the record's saved
 * state and builds the grid lines and element images, and OnDestroy unregisters it. The record's
 * elecObjs list and the children of gmeElecObjs are kept index-aligned, with child i drawing
 * element i. For that reason, any change in list length is followed by a full ReFreshDianLuTu()
 * rebuild, while other edits only update the images in place. Each frame Update snaps the pointer
 * to grid cells of fScalePixel size for one of three modes: a pending creation, a drag of the
 * selected element, or terminal hover. A creation starts in a button-down handler, becomes active
 * in OnBtnDrag and is committed in OnBtnsUp.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class _PanelDianLuTuGrid_S : MonoBehaviour
{
    public GameObject gmeCameraMain;
    public CameraMain_S cameraMain_S;
    private GameObject gmeCanvasMain;
    public Text textTitle;
    public GameObject gmePanelClient;

    public GameObject gmeScrollView_Left;



    public GameObject gmePanelBody;
    public GameObject gmePanelLeftTop;
    public GameObject gmePanelRightBottom;
    public GameObject gmePanelGrid;
    public GameObject gmePanelMenu;
    public GameObject gmeXYSub;
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    public GameObject gmeImageBtn;
    public GameObject gmeImageWireRect;

    public GameObject gmeElecObjs;

    public GameObject gmeButtonBtnsHide;
    public GameObject gmeButtonBtnsShow;

    public GameObject gmeContent;

    /// <summary>
    /// Pan offset of the grid in the panel's anchored units. LateUpdate copies it into gmePanelGrid
    /// every frame, and ReFreshGrid clamps it to ±56 cells horizontally and ±28 cells vertically.
    /// </summary>
    public float centerX;
    public float centerY;
    /// <summary>
    /// Difference between the center and the scaled pointer position, captured on press so that
    /// dragging moves the grid by exactly the pointer's travel.
    /// </summary>
    public float relativeX;
    public float relativeY;

    /// <summary>
    /// Last seen size of gmePanelBody. LateUpdate compares it with the current size to detect a
    /// resize.
    /// </summary>
    private float oldWidth;
    private float oldHeight;

    /// <summary>
    /// Pointer position from the previous drag event, used by OnBtnDrag to compute per-event
    /// deltas.
    /// </summary>
    private float fMouseX_Old;
    private float fMouseY_Old;


    public LabObjectDianLuTu labObjDianLuTu;
    /// <summary>
    /// Element kind chosen by one of the button-down handlers at the end of the class. OnBtnsUp
    /// resets it to empty.
    /// </summary>
    private string strCreating;

    private string strImageCreating;
    private Sprite sprCreating;

    /// <summary>
    /// While true, Update runs the creation preview in preference to both the move and the hover
    /// branches.
    /// </summary>
    public bool isCreating;

    private Vector3 vctLocalPosition_ForCreat;

    /// <summary>
    /// Snapped cell indices. Both the creation branch and the move branch of Update write them, and
    /// OnBtnsUp reads them as the new element's cell.
    /// </summary>
    private int iGridX_ForCreat;
    private int iGridY_ForCreat;

    /// <summary>
    /// True only when the snapped cell lies inside the panel, on the grid, and away from every
    /// existing element.
    /// </summary>
    public bool isCanCreat;


    private Vector3 vctLocalPosition_ForMove;

    public bool isCanMove;


    /// <summary>
    /// Result of the last overlap test. It is shared by the creation and move branches of Update.
    /// </summary>
    private bool isOverlay;

    /// <summary>
    /// Subtracted from the pointer's grid-local position before snapping while the selected element
    /// is being moved.
    /// </summary>
    public Vector3 vctOffset;

    /// <summary>
    /// Image of the selected element. Its child index under gmeElecObjs is also its index into
    /// elecObjs.
    /// </summary>
    public GameObject gmeImageObjSelected;

    public bool isImageObjDown;
    /// <summary>
    /// Set true by Update when a drag lands the selected element on a different cell than before.
    /// </summary>
    public bool isMoved;

    public bool isWireCreating;

    /// <summary>
    /// Absolute grid cell of the terminal found under the pointer by the hover branch of Update.
    /// </summary>
    int iGridX_ForWireCreat;
    int iGridY_ForWireCreat;

    /// <summary>
    /// Last applied screen size. Both fields start at zero, so the first LateUpdate always
    /// reapplies the panel scale.
    /// </summary>
    private float fScreenWidth;
    private float fScreenHeight;

    /// <summary>
    /// Reference time for long-press detection. It is reset to the current time on every frame
    /// without exactly one touch, and whenever the touch strays more than 10 pixels.
    /// </summary>
    private float fTouchTime;
    private bool isTouchMoved;
    private Vector2 vctTouchPosition;


    private void Awake()
    {
        // Gives the terminal highlight a reference back to this panel.
        gmeImageWireRect.GetComponent<ImageWireRect_S>().script = gameObject.GetComponent<_PanelDianLuTuGrid_S>();

        // The camera and the canvas are located by name, and a miss is only logged.
        gmeCameraMain = GameObject.Find(CRoss.SayHello(1930));
        if (gmeCameraMain == null) {
            Debug.Log(CRoss.SayHello(9658));
        }
        cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();

        gmeCanvasMain = GameObject.Find(CRoss.SayHello(4962));
        if (gmeCanvasMain == null)
        {
            Debug.LogError(CRoss.SayHello(10422));
        }

        gameObject.name = CRoss.SayHello(15290);

        // The record holds everything that persists for this panel: scale, pan center, colors,
        // button visibility and the element list. All later methods read and write state through
        // it.
        labObjDianLuTu = new LabObjectDianLuTu();
        labObjDianLuTu.gmeObj = gameObject;

        labObjDianLuTu.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjDianLuTu.fHeight = gameObject.GetComponent<RectTransform>().rect.height;

        labObjDianLuTu.isMenuEnable = true;

        // Configures a two-entry pop-up menu, with both entries set to state 2.
        labObjDianLuTu.labMenu = new LabMenu();
        labObjDianLuTu.labMenu.menuPosition = new Vector3(30.0f, 30.0f, 0.0f);
        labObjDianLuTu.labMenu.iCount = 2;
        labObjDianLuTu.labMenu.strMenu = new string[2];
        labObjDianLuTu.labMenu.iMenuState = new int[2];
        labObjDianLuTu.labMenu.isShowing = false;
        labObjDianLuTu.labMenu.strMenu[0] = CRoss.SayHello(9942);
        labObjDianLuTu.labMenu.iMenuState[0] = 2;
        labObjDianLuTu.labMenu.strMenu[1] = CRoss.SayHello(10032);
        labObjDianLuTu.labMenu.iMenuState[1] = 2;

        labObjDianLuTu.settingDialogName = CRoss.SayHello(15322);

        // Registers the panel globally. OnDestroy removes the same record.
        Lab3D.labObjs.Add(labObjDianLuTu);

        // Captures the current position so that Start, which writes the record's position back,
        // keeps the panel where it is unless the record changes in between.
        labObjDianLuTu.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    public void Start()
    {
        // Shows whichever of the hide/show buttons matches the saved isShowBtns flag.
        if (labObjDianLuTu.isShowBtns)
        {
            gmeButtonBtnsHide.SetActive(true);
            gmeButtonBtnsShow.SetActive(false);
        } else {
            gmeButtonBtnsHide.SetActive(false);
            gmeButtonBtnsShow.SetActive(true);
        }

        textTitle.text = labObjDianLuTu.showName;

        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjDianLuTu.anchoredPosition;
        gameObject.transform.localScale = new Vector3(labObjDianLuTu.fScale, labObjDianLuTu.fScale, labObjDianLuTu.fScale);

        labObjDianLuTu.gmeObj.name = labObjDianLuTu.name;

        // Records the body size here so that the first LateUpdate does not treat the initial
        // layout as a resize.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

        centerX = labObjDianLuTu.fCenterX;
        centerY = labObjDianLuTu.fCenterY;

        // gmeImageBtn serves as both the creation preview and the template that element images are
        // cloned from. It is hidden, given an opaque icon, and parked at -10000 so it sits off
        // screen.
        gmeImageBtn.SetActive(false);
        gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        gmeImageBtn.transform.position = new Vector3(-10000, -10000);

        gmeImageWireRect.SetActive(false);

        // iType 0 performs a full build: grid lines and element images are destroyed and created
        // from scratch.
        ReFreshGrid();
        ReFreshDianLuTu();

        gmePanelMenu.SetActive(false);
    }

    /// <summary>
    /// Tests a world-space point against the two corner markers. The inequalities are strict, so a
    /// point exactly on an edge counts as outside. The test assumes LeftTop has the smaller x and
    /// the larger y.
    /// </summary>
    private bool IsInsidePanel(Vector3 vct)
    {
        return vct.x < gmePanelRightBottom.transform.position.x
            && vct.x > gmePanelLeftTop.transform.position.x
            && vct.y < gmePanelLeftTop.transform.position.y
            && vct.y > gmePanelRightBottom.transform.position.y;
    }

    private void Update()
    {
        // Long-press detection. A single touch that ends more than 0.5 s after fTouchTime, without
        // having moved, opens the menu. This applies only while the panel is on the layer that
        // OnMouseDown assigns.
        if (UnityEngine.Input.touchCount == 1)
        {
            Touch touchBegin = UnityEngine.Input.GetTouch(0);
            if (touchBegin.phase == TouchPhase.Began)
            {
                vctTouchPosition = UnityEngine.Input.GetTouch(0).position;
            } else {
                Touch touchEnd = UnityEngine.Input.GetTouch(0);
                if (touchEnd.phase == TouchPhase.Ended && UnityEngine.Time.realtimeSinceStartup - fTouchTime > 0.5f && !isTouchMoved)
                {
                    fTouchTime = UnityEngine.Time.realtimeSinceStartup;
                    if (gameObject.layer == LayerMask.NameToLayer(CRoss.SayHello(388)))
                    {
                        PopMenu();
                    }
                }
            }

            // The distance from the touch-start position is checked on every frame of the touch.
            // The frame where the touch begins measures zero, because the start position was just
            // stored.
            if (Vector2.Distance(vctTouchPosition, UnityEngine.Input.GetTouch(0).position) > 10.0f)
            {
                fTouchTime = UnityEngine.Time.realtimeSinceStartup;
                isTouchMoved = true;
            }
        } else {
            // With zero or several touches, the long-press state is cleared so that the next
            // single touch starts timing afresh.
            fTouchTime = UnityEngine.Time.realtimeSinceStartup;
            isTouchMoved = false;
        }

        // Mouse-wheel zoom applies only to the panel that OnMouseDown last moved onto this layer.
        if (gameObject.layer == LayerMask.NameToLayer(CRoss.SayHello(388)))
        {
            float fWheel = UnityEngine.Input.GetAxis(CRoss.SayHello(3436));
            if (fWheel > 0.0f)
            {
                OnZoomIn();
            } else if (fWheel < 0.0f) {
                OnZoomOut();
            }
        }

        if (isCreating)
        {
            // Converts the pointer into gmePanelGrid's local space, where one cell is fScalePixel
            // units and cell 0 is the grid origin.
            vctLocalPosition_ForCreat = gmePanelGrid.transform.InverseTransformPoint(new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0.0f));

            float fX = 0.0f;
            float fY = 0.0f;
            isCanCreat = false;
            bool isGridX = false;
            bool isGridY = false;

            // Snaps to the nearest column within half a cell. For example, with fScalePixel 20 and
            // x = 47, n = 2 gives |47 − 40|·2 = 14 ≤ 20, so fX = 40 and the cell is 2. At exactly
            // halfway, such as x = 50, the lower index wins because the loop runs upward. Beyond
            // column ±56, no n matches.
            for (int n = -56; n <= 56; n++)
            {
                if (Mathf.Abs(vctLocalPosition_ForCreat.x - n * labObjDianLuTu.fScalePixel) * 2.0f <= labObjDianLuTu.fScalePixel)
                {
                    fX = n * labObjDianLuTu.fScalePixel;
                    iGridX_ForCreat = n;
                    isGridX = true;
                    break;
                }
            }

            // Rows use the same half-cell rule over the smaller range −28..28.
            for (int o = -28; o <= 28; o++)
            {
                if (Mathf.Abs(vctLocalPosition_ForCreat.y - o * labObjDianLuTu.fScalePixel) * 2.0f <= labObjDianLuTu.fScalePixel)
                {
                    fY = o * labObjDianLuTu.fScalePixel;
                    iGridY_ForCreat = o;
                    isGridY = true;
                    break;
                }
            }

            // When either axis found no cell, that coordinate stays 0 and the preview jumps to the
            // origin. isCanCreat then stays false because the flags below fail.
            vctLocalPosition_ForCreat = new Vector3(fX, fY, 0.0f);
            gmeImageBtn.transform.position = gmePanelGrid.transform.TransformPoint(vctLocalPosition_ForCreat);

            if (IsInsidePanel(gmeImageBtn.transform.position) && isGridX && isGridY)
            {
                isCanCreat = true;
                isOverlay = false;

                // Cells collide when both axis differences are strictly less than 2. An existing
                // element at (3,0) therefore blocks (4,1) but allows (5,0) or (3,2).
                for (int i = 0; i < labObjDianLuTu.elecObjs.Count; i++)
                {
                    if (iGridX_ForCreat > labObjDianLuTu.elecObjs[i].position.x - 2.0f && iGridX_ForCreat < labObjDianLuTu.elecObjs[i].position.x + 2.0f
                        && iGridY_ForCreat > labObjDianLuTu.elecObjs[i].position.y - 2.0f && iGridY_ForCreat < labObjDianLuTu.elecObjs[i].position.y + 2.0f)
                    {
                        isOverlay = true;
                        break;
                    }
                }

                if (isOverlay)
                {
                    isCanCreat = false;
                    // A blocked cell shows a translucent red preview with the icon hidden. A free
                    // cell shows cyan with the icon visible.
                    gmeImageBtn.GetComponent<Image>().color = new Color(1.0f, 0.0f, 0.0f, 96.0f / 255.0f);
                    gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
                } else {
                    gmeImageBtn.GetComponent<Image>().color = new Color(0.5f, 1.0f, 1.0f, 160.0f / 255.0f);
                    gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                }
            }
        }
        else if (gmeImageObjSelected != null && isImageObjDown)
        {
            // Move branch: the same snapping as creation, but applied to the pointer minus
            // vctOffset. It reuses the creation cell fields.
            vctLocalPosition_ForMove = gmePanelGrid.transform.InverseTransformPoint(new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0.0f));
            vctLocalPosition_ForMove -= vctOffset;

            float fX = 0.0f;
            float fY = 0.0f;
            isCanMove = false;
            bool isGridX = false;
            bool isGridY = false;

            for (int n = -56; n <= 56; n++)
            {
                if (Mathf.Abs(vctLocalPosition_ForMove.x - n * labObjDianLuTu.fScalePixel) * 2.0f <= labObjDianLuTu.fScalePixel)
                {
                    fX = n * labObjDianLuTu.fScalePixel;
                    iGridX_ForCreat = n;
                    isGridX = true;
                    break;
                }
            }

            for (int o = -28; o <= 28; o++)
            {
                if (Mathf.Abs(vctLocalPosition_ForMove.y - o * labObjDianLuTu.fScalePixel) * 2.0f <= labObjDianLuTu.fScalePixel)
                {
                    fY = o * labObjDianLuTu.fScalePixel;
                    iGridY_ForCreat = o;
                    isGridY = true;
                    break;
                }
            }

            vctLocalPosition_ForMove = new Vector3(fX, fY, 0.0f);
            Vector3 vctMove = gmePanelGrid.transform.TransformPoint(vctLocalPosition_ForMove);

            if (IsInsidePanel(vctMove) && isGridX && isGridY)
            {
                isCanMove = true;

                // Finds the selected image's child index, which equals its element index. The j !=
                // i test below keeps the element from colliding with itself.
                for (int i = 0; i < gmeElecObjs.transform.childCount; i++)
                {
                    if (gmeImageObjSelected.transform == gmeElecObjs.transform.GetChild(i))
                    {
                        isOverlay = false;

                        for (int j = 0; j < labObjDianLuTu.elecObjs.Count; j++)
                        {
                            if (j != i
                                && iGridX_ForCreat > labObjDianLuTu.elecObjs[j].position.x - 2.0f && iGridX_ForCreat < labObjDianLuTu.elecObjs[j].position.x + 2.0f
                                && iGridY_ForCreat > labObjDianLuTu.elecObjs[j].position.y - 2.0f && iGridY_ForCreat < labObjDianLuTu.elecObjs[j].position.y + 2.0f)
                            {
                                isOverlay = true;
                                break;
                            }
                        }

                        if (!isOverlay)
                        {
                            // The position is written immediately, and ReFreshDianLuTu(1) redraws
                            // in place, so the element follows the pointer cell by cell. A blocked
                            // cell leaves it at the last free one.
                            if ((int)labObjDianLuTu.elecObjs[i].position.x != iGridX_ForCreat || (int)labObjDianLuTu.elecObjs[i].position.y != iGridY_ForCreat)
                            {
                                isMoved = true;
                            }
                            labObjDianLuTu.elecObjs[i].position = new Vector2(iGridX_ForCreat, iGridY_ForCreat);
                            ReFreshDianLuTu(1);
                        }
                        break;
                    }
                }

                // While blocked, the red preview marks the cell the pointer wants, and the element
                // stays where it was. Otherwise the preview is hidden and parked.
                if (isOverlay)
                {
                    gmeImageBtn.SetActive(true);
                    gmeImageBtn.GetComponent<Image>().color = new Color(1.0f, 0.0f, 0.0f, 96.0f / 255.0f);
                    gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
                    gmeImageBtn.transform.position = gmePanelGrid.transform.TransformPoint(vctLocalPosition_ForMove);
                } else {
                    gmeImageBtn.SetActive(false);
                    gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                    gmeImageBtn.transform.position = new Vector3(-10000, -10000);
                }
            }
        }
        else if (Lab3D.mouseState == 0)
        {
            // Hover branch: looks for a terminal within half a cell on both axes. A terminal's
            // cell is the element position plus its rotated offset. The break leaves only the
            // inner loop, so if several terminals match, a later element's match replaces an
            // earlier one.
            Vector3 vct = gmePanelGrid.transform.InverseTransformPoint(new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0.0f));

            float fX = 0.0f;
            float fY = 0.0f;
            bool isOnJXZ = false;

            for (int i = 0; i < labObjDianLuTu.elecObjs.Count; i++)
            {
                for (int j = 0; j < labObjDianLuTu.elecObjs[i].iJXZCount; j++)
                {
                    if (Mathf.Abs(vct.x - (labObjDianLuTu.elecObjs[i].position.x + labObjDianLuTu.elecObjs[i].vctJXZ_Position[j].x) * labObjDianLuTu.fScalePixel) * 2.0f <= labObjDianLuTu.fScalePixel
                        && Mathf.Abs(vct.y - (labObjDianLuTu.elecObjs[i].position.y + labObjDianLuTu.elecObjs[i].vctJXZ_Position[j].y) * labObjDianLuTu.fScalePixel) * 2.0f <= labObjDianLuTu.fScalePixel)
                    {
                        fX = (labObjDianLuTu.elecObjs[i].position.x + labObjDianLuTu.elecObjs[i].vctJXZ_Position[j].x) * labObjDianLuTu.fScalePixel;
                        fY = (labObjDianLuTu.elecObjs[i].position.y + labObjDianLuTu.elecObjs[i].vctJXZ_Position[j].y) * labObjDianLuTu.fScalePixel;

                        // Stores the terminal's integer cell. The float sum is truncated by the
                        // cast.
                        iGridX_ForWireCreat = (int)(labObjDianLuTu.elecObjs[i].position.x + labObjDianLuTu.elecObjs[i].vctJXZ_Position[j].x);
                        iGridY_ForWireCreat = (int)(labObjDianLuTu.elecObjs[i].position.y + labObjDianLuTu.elecObjs[i].vctJXZ_Position[j].y);

                        isOnJXZ = true;
                        break;
                    }
                }
            }

            vct = new Vector3(fX, fY, 0.0f);
            gmeImageWireRect.transform.position = gmePanelGrid.transform.TransformPoint(vct);

            // The highlight is shown, one cell square, only over a matched terminal inside the
            // panel. Otherwise it is parked at local −10000.
            if (isOnJXZ && IsInsidePanel(gmeImageWireRect.transform.position))
            {
                gmeImageWireRect.SetActive(true);
                gmeImageWireRect.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel, labObjDianLuTu.fScalePixel);
            } else {
                gmeImageWireRect.SetActive(false);
                gmeImageWireRect.transform.localPosition = new Vector3(-10000, -10000, 0.0f);
                gmeImageWireRect.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel, labObjDianLuTu.fScalePixel);
            }
        }

        // The preview is hidden on any frame where mouseState is 0, including just after a
        // creation or move.
        if (Lab3D.mouseState == 0 && gmeImageBtn.activeSelf)
        {
            gmeImageBtn.SetActive(false);
            gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            gmeImageBtn.transform.position = new Vector3(-10000, -10000);
        }
    }

    private void LateUpdate()
    {
        // Reapplies the saved scale only when the screen size changes.
        if (fScreenWidth != Screen.width || fScreenHeight != Screen.height)
        {
            fScreenWidth = Screen.width;
            fScreenHeight = Screen.height;

            gameObject.transform.localScale = new Vector3(labObjDianLuTu.fScale, labObjDianLuTu.fScale, labObjDianLuTu.fScale);
        }

        // Copies the position back every frame so that moving the panel by any means is persisted
        // in the record.
        labObjDianLuTu.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;

        // Applies the pan center every frame. This is the only place centerX and centerY reach the
        // grid transform.
        gmePanelGrid.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY);

        // On a body resize, the new size and the center are saved, and grid and elements are
        // updated in place.
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width || oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

            labObjDianLuTu.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
            labObjDianLuTu.fHeight = gameObject.GetComponent<RectTransform>().rect.height;

            labObjDianLuTu.fCenterX = centerX;
            labObjDianLuTu.fCenterY = centerY;

            ReFreshGrid(1);
            ReFreshDianLuTu(1);
        }
    }

    public void OnCoordinatePanelDown()
    {
        // Divides the pointer by lossyScale to express it in panel units. For example, centerX
        // 100, mouse x 300 and scale 2 give relativeX = 100 − 150 = −50. Dragging to x 340 later
        // gives centerX = 170 − 50 = 120, a move of 20 units for 40 screen pixels.
        relativeX = centerX-(UnityEngine.Input.mousePosition.x / this.transform.lossyScale.x);

        relativeY = centerY-(UnityEngine.Input.mousePosition.y / this.transform.lossyScale.y);

        // Publishes that this panel owns the current pointer press.
        Lab3D.isMouseCtrlButton = true;

        Lab3D.gmePanelControlDown = gameObject;
    }

    public void OnCoordinatePanelDrag()
    {
        // ReFreshGrid below clamps centerX and centerY to the grid's extent.
        centerX = (UnityEngine.Input.mousePosition.x/ this.transform.lossyScale.x) + relativeX;

        centerY = (UnityEngine.Input.mousePosition.y/this.transform.lossyScale.y) + relativeY;
        labObjDianLuTu.fCenterX = centerX;
        labObjDianLuTu.fCenterY = centerY;

        ReFreshGrid(1);
        ReFreshDianLuTu(1);
    }

    public void OnZoomIn()
    {
        // Each step scales the cell size by 10%. ReFreshGrid clamps the result to 10..60. In and
        // out are not exact inverses: 20 × 1.1 × 0.9 = 19.8.
        labObjDianLuTu.fScalePixel *= 1.1f;

        ReFreshGrid(1);
        ReFreshDianLuTu(1);

        gmePanelMenu.SetActive(false);

    }

    public void OnZoomOut()
    {
        labObjDianLuTu.fScalePixel *= 0.9f;

        ReFreshGrid(1);
        ReFreshDianLuTu(1);

        gmePanelMenu.SetActive(false);
    }

    /// <summary>
    /// Rotation steps are 45°, so odd values are diagonals. Child 1 is shown at 0° for 1, 5, −3 and
    /// −7, and at 90° for −1, −5, 3 and 7. It is hidden for every other value.
    /// </summary>
    private void SetRotateMark(GameObject gmeObj, int iRotate)
    {
        switch (iRotate)
        {
            case 1:
            case 5:
            case -3:
            case -7:
                gmeObj.transform.GetChild(1).gameObject.SetActive(true);
                gmeObj.transform.GetChild(1).eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
                break;
            case -1:
            case -5:
            case 3:
            case 7:
                gmeObj.transform.GetChild(1).gameObject.SetActive(true);
                gmeObj.transform.GetChild(1).eulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
                break;
            default:
                gmeObj.transform.GetChild(1).gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// iType 0 destroys and recreates one image per element. Any other value updates the existing
    /// children in place, which requires at least as many children as elements, in the same order.
    /// </summary>
    public void ReFreshDianLuTu(int iType = 0)
    {
        if (iType == 0)
        {
            // Delete Objs
            for (int i = 0; i < gmeElecObjs.transform.childCount; i++)
            {
                // DestroyImmediate detaches the child at once, so the index is stepped back to
                // keep reading the new first child until none remain.
                DestroyImmediate(gmeElecObjs.transform.GetChild(i).gameObject);
                i--;
            }

            // Create Objs
            for (int i = 0; i < labObjDianLuTu.elecObjs.Count; i++)
            {
                // Each image is a clone of the preview template. It inherits the four-cell size
                // that ReFreshGrid set on the template, and its ImageObj_S gets a reference back
                // to this panel.
                GameObject gmeObj = Instantiate(gmeImageBtn, gmeElecObjs.transform);

                gmeObj.name = CRoss.SayHello(15448) + i;

                // The background stays transparent. The selection highlight is applied only by the
                // in-place update.
                gmeObj.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
                gmeObj.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = labObjDianLuTu.elecObjs[i].sprImage;
                // Cell coordinates are multiplied by fScalePixel to get grid-local positions. For
                // example, cell (3, −2) at 20 units per cell lands at (60, −40).
                gmeObj.transform.localPosition = new Vector3(labObjDianLuTu.elecObjs[i].position.x * labObjDianLuTu.fScalePixel, labObjDianLuTu.elecObjs[i].position.y * labObjDianLuTu.fScalePixel, 0.0f);
                gmeObj.SetActive(true);

                gmeObj.GetComponent<ImageObj_S>().script = gameObject.GetComponent<_PanelDianLuTuGrid_S>();

                // Mirroring flips only the icon child on x.
                if (labObjDianLuTu.elecObjs[i].isReplaceH)
                {
                    gmeObj.transform.GetChild(0).localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                } else {
                    gmeObj.transform.GetChild(0).localScale = new Vector3(1.0f, 1.0f, 1.0f);
                }

                // Rotates the icon by 45° per step. For example, iRotate −2 gives −90°.
                gmeObj.transform.GetChild(0).eulerAngles = new Vector3(0.0f, 0.0f, 45.0f * labObjDianLuTu.elecObjs[i].iRotate);

                SetRotateMark(gmeObj, labObjDianLuTu.elecObjs[i].iRotate);
            }
        } else {
            for (int i = 0; i < labObjDianLuTu.elecObjs.Count; i++)
            {
                GameObject gmeObj = gmeElecObjs.transform.GetChild(i).gameObject;

                if (gmeImageObjSelected == gmeObj)
                {
                    // The selected element gets the same cyan background that the creation preview
                    // uses for a free cell.
                    gmeObj.GetComponent<Image>().color = new Color(0.5f, 1.0f, 1.0f, 160.0f / 255.0f);
                } else {
                    gmeObj.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
                }

                gmeObj.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = labObjDianLuTu.elecObjs[i].sprImage;
                gmeObj.transform.localPosition = new Vector3(labObjDianLuTu.elecObjs[i].position.x * labObjDianLuTu.fScalePixel, labObjDianLuTu.elecObjs[i].position.y * labObjDianLuTu.fScalePixel, 0.0f);
                // Images are resized here because zoom changes fScalePixel after creation. Each is
                // four cells square.
                gmeObj.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel * 4, labObjDianLuTu.fScalePixel * 4);

                if (labObjDianLuTu.elecObjs[i].isReplaceH)
                {
                    gmeObj.transform.GetChild(0).localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                } else {
                    gmeObj.transform.GetChild(0).localScale = new Vector3(1.0f, 1.0f, 1.0f);
                }

                gmeObj.transform.GetChild(0).eulerAngles = new Vector3(0.0f, 0.0f, 45.0f * labObjDianLuTu.elecObjs[i].iRotate);

                SetRotateMark(gmeObj, labObjDianLuTu.elecObjs[i].iRotate);
            }
        }

        // Recomputes each typed element's terminal offsets from its rotation, which hover
        // detection uses. Values 8 apart share a case, so 3 and −5 both give 135°. Rotations 0 and
        // 8 use the stored vctJXZ, while every other step uses fixed two-terminal offsets two
        // cells out. For example, iRotate 2 puts the terminals at (0,−2) and (0,2).
        for (int i = 0; i < labObjDianLuTu.elecObjs.Count; i++)
        {
            LabObjectDianLuTu.ElecObject ec = labObjDianLuTu.elecObjs[i];

            if (string.IsNullOrEmpty(ec.strType))
            {
                continue;
            }

            switch (ec.iRotate)
            {
                case 0:
                case 8:
                    ec.vctJXZ_Position[0] = ec.vctJXZ[0];
                    ec.vctJXZ_Position[1] = ec.vctJXZ[1];
                    break;
                case 1:
                case -7:
                    ec.vctJXZ_Position[0] = new Vector2(-2.0f, -2.0f);
                    ec.vctJXZ_Position[1] = new Vector2(2.0f, 2.0f);
                    break;
                case 2:
                case -6:
                    ec.vctJXZ_Position[0] = new Vector2(0.0f, -2.0f);
                    ec.vctJXZ_Position[1] = new Vector2(0.0f, 2.0f);
                    break;
                case 3:
                case -5:
                    ec.vctJXZ_Position[0] = new Vector2(2.0f, -2.0f);
                    ec.vctJXZ_Position[1] = new Vector2(-2.0f, 2.0f);
                    break;
                case 4:
                case -4:
                    ec.vctJXZ_Position[0] = new Vector2(2.0f, 0.0f);
                    ec.vctJXZ_Position[1] = new Vector2(-2.0f, 0.0f);
                    break;
                case 5:
                case -3:
                    ec.vctJXZ_Position[0] = new Vector2(2.0f, 2.0f);
                    ec.vctJXZ_Position[1] = new Vector2(-2.0f, -2.0f);
                    break;
                case 6:
                case -2:
                    ec.vctJXZ_Position[0] = new Vector2(0.0f, 2.0f);
                    ec.vctJXZ_Position[1] = new Vector2(0.0f, -2.0f);
                    break;
                case 7:
                case -1:
                    ec.vctJXZ_Position[0] = new Vector2(-2.0f, 2.0f);
                    ec.vctJXZ_Position[1] = new Vector2(2.0f, -2.0f);
                    break;
            }

            // A mirrored element swaps its two terminals instead of moving them.
            if (ec.isReplaceH)
            {
                Vector2 vct = ec.vctJXZ_Position[1];
                ec.vctJXZ_Position[1] = ec.vctJXZ_Position[0];
                ec.vctJXZ_Position[0] = vct;
            }
        }
    }

    private void ReFreshGrid(int iType = 0)
    {
        // Limits a cell to between 10 and 60 units, so repeated zoom steps stop at the bounds.
        if (labObjDianLuTu.fScalePixel > 60.0f)
        {
            labObjDianLuTu.fScalePixel = 60.0f;
        }
        if (labObjDianLuTu.fScalePixel < 10.0f)
        {
            labObjDianLuTu.fScalePixel = 10.0f;
        }

        // Keeps the pan within the drawn grid: ±56 columns and ±28 rows of the current cell size.
        // For example, at 20 units per cell centerX stays within ±1120.
        if (centerX < -56 * labObjDianLuTu.fScalePixel)
        {
            centerX = -56 * labObjDianLuTu.fScalePixel;
        } else if (centerX > 56 * labObjDianLuTu.fScalePixel) {
            centerX = 56 * labObjDianLuTu.fScalePixel;
        }

        if (centerY < -28 * labObjDianLuTu.fScalePixel)
        {
            centerY = -28 * labObjDianLuTu.fScalePixel;
        } else if (centerY > 28 * labObjDianLuTu.fScalePixel) {
            centerY = 28 * labObjDianLuTu.fScalePixel;
        }

        gmePanelBody.GetComponent<Image>().color = labObjDianLuTu.colBG;
        // The outer frame is dark grey, with the same alpha as the body color.
        gameObject.GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, labObjDianLuTu.colBG.a);

        // Sizes the preview template to four cells. Images cloned from it in a full rebuild
        // inherit this size.
        gmeImageBtn.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel * 4, labObjDianLuTu.fScalePixel * 4);

        if (iType == 0)
        {
            // Removes the lines from a previous build, recognized by their two name prefixes. The
            // index is stepped back after each immediate destroy.
            for (int c = 0; c < gmeXYSub.transform.childCount; c++)
            {
                string strName = gmeXYSub.transform.GetChild(c).gameObject.name;
                if (strName.StartsWith(CRoss.SayHello(14570)) || strName.StartsWith(CRoss.SayHello(14650)))
                {
                    DestroyImmediate(gmeXYSub.transform.GetChild(c).gameObject);
                    c--;
                }
            }

            // Builds 57 horizontal lines, one per row from −28 to 28. Each line is 112 cells long
            // and one unit thick.
            for (int i = -28; i <= 28; i++)
            {
                GameObject gmeZiiy = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);

                gmeZiiy.name = CRoss.SayHello(14570) + i;
                gmeZiiy.SetActive(true);
                gmeZiiy.transform.SetParent(gmePanelXSub.transform.parent);
                gmeZiiy.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                gmeZiiy.GetComponent<Image>().color = labObjDianLuTu.colFront;
                gmeZiiy.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, labObjDianLuTu.fScalePixel * i);
                gmeZiiy.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel * 112, 1.0f);
            }

            // Create Ziix
            for (int i = -56; i <= 56; i++)
            {
                // Builds 113 vertical lines, one per column from −56 to 56, each 56 cells tall.
                // Both kinds are cloned from the same template and differ only in parent, size and
                // position.
                GameObject gmeZiix = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);

                gmeZiix.name = CRoss.SayHello(14650) + i;
                gmeZiix.SetActive(true);
                gmeZiix.transform.SetParent(gmePanelYSub.transform.parent);
                gmeZiix.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                gmeZiix.GetComponent<Image>().color = labObjDianLuTu.colFront;
                gmeZiix.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjDianLuTu.fScalePixel * i, 0.0f);
                gmeZiix.GetComponent<RectTransform>().sizeDelta = new Vector2(1.0f, labObjDianLuTu.fScalePixel * 56);
            }
        }
        else if (iType == 1)
        {
            // The in-place update relies on child order. The first two children are skipped, the
            // next 57 are rows −28..28, and every later child is a column counting up from −56.
            // This matches the order of the full build.
            int iY = -28;
            int iX = -56;

            for (int n = 0; n < gmeXYSub.transform.childCount; n++)
            {
                GameObject gmeObj = gmeXYSub.transform.GetChild(n).gameObject;

                if (n <= 1)
                {
                    continue;
                }

                if (n < 59)
                {
                    gmeObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, labObjDianLuTu.fScalePixel * iY);
                    gmeObj.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel * 112, 1.0f);
                    iY++;
                } else {
                    gmeObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjDianLuTu.fScalePixel * iX, 0.0f);
                    gmeObj.GetComponent<RectTransform>().sizeDelta = new Vector2(1.0f, labObjDianLuTu.fScalePixel * 56);
                    iX++;
                }
            }
        }
    }

    private void OnDestroy()
    {
        // Keeps the global list from holding a record whose panel no longer exists.
        Lab3D.labObjs.Remove(labObjDianLuTu);
    }

    public void OnButtonClearClick()
    {
    }

    public void OnButtonSettingClick()
    {
    }

    public void OnButtonBtnsHideClick()
    {
        // Hiding the button list widens the body by 80 units and moves its left edge to the
        // parent's edge.
        gmeScrollView_Left.SetActive(false);

        float fWidthOld = gmePanelGrid.GetComponent<RectTransform>().rect.width;
        gmePanelBody.GetComponent<RectTransform>().SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0.00f, fWidthOld + 80.0f);
        float fHeight = gmePanelGrid.GetComponent<RectTransform>().rect.height;

        gmeButtonBtnsShow.SetActive(true);
        gmeButtonBtnsHide.SetActive(false);

        // Persisted so that Start shows the matching toggle button next time.
        labObjDianLuTu.isShowBtns = false;
    }

    public void OnButtonBtnsShowClick()
    {
        gmeScrollView_Left.SetActive(true);

        float fWidthOld = gmePanelGrid.GetComponent<RectTransform>().rect.width;
        // The reverse of hiding: the body starts 80 units in and shrinks by the same 80.
        gmePanelBody.GetComponent<RectTransform>().SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 80.0f, fWidthOld - 80.0f);
        float fHeight = gmePanelGrid.GetComponent<RectTransform>().rect.height;

        gmeButtonBtnsShow.SetActive(false);
        gmeButtonBtnsHide.SetActive(true);

        labObjDianLuTu.isShowBtns = true;
    }

    public void OnPanelBodyDown()
    {
        gmePanelMenu.SetActive(false);
    }

    public void OnMouseDown()
    {
        // Marks this panel as the active one. Moving it to the named layer is what enables wheel
        // zoom and long press in Update.
        Lab3D.lastSelectedGmeObjName = gameObject.name;
        Lab3D.isMouseCtrlButton = true;
        gameObject.layer = LayerMask.NameToLayer(CRoss.SayHello(388));

        // A click on the panel background clears the element selection, and the in-place refresh
        // removes the highlight.
        gmeImageObjSelected = null;
        ReFreshDianLuTu(1);
    }

    public void OnMouseUp()
    {
        // Only mouse states 2 and 3 open the menu on release.
        if (Lab3D.mouseState == 2 || Lab3D.mouseState == 3)
        {
            PopMenu();
        }
    }

    public void OnBtnBeginDrag()
    {
        fMouseX_Old = Lab3D.mouseX;
        fMouseY_Old = Lab3D.mouseY;

        gmePanelMenu.SetActive(false);
    }

    public void OnBtnDrag()
    {
        // Deltas are taken between successive drag events, not from the drag start.
        float fDeltaX = Lab3D.mouseX - fMouseX_Old;
        float fDeltaY = Lab3D.mouseY - fMouseY_Old;

        fMouseX_Old = Lab3D.mouseX;
        fMouseY_Old = Lab3D.mouseY;

        // A mostly vertical delta scrolls the button list. A mostly horizontal delta to the right
        // starts creation. For example, a delta of (5, 2) starts creation, (−5, 2) does nothing,
        // and (1, 4) scrolls, unless creation has already begun.
        if (Mathf.Abs(fDeltaY) > Mathf.Abs(fDeltaX) && !isCreating)
        {
            gmeContent.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, fDeltaY);
        }
        else if (Mathf.Abs(fDeltaY) < Mathf.Abs(fDeltaX) && fDeltaX > 0.0f)
        {
            isCreating = true;
            gmeImageBtn.SetActive(true);

            // Maps the chosen kind to its image resource path. Once creation is active, this
            // mapping and the sprite load repeat on every horizontal drag event.
            if (strCreating == CRoss.SayHello(15470))
            {
                strImageCreating = CRoss.SayHello(15538);
            }
            else if (strCreating == CRoss.SayHello(15506))
            {
                strImageCreating = CRoss.SayHello(15622);
            }

            if (strCreating != string.Empty)
            {
                sprCreating = Resources.Load<Sprite>(strImageCreating);
                gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = sprCreating;
            }
        }
    }

    public void PopMenu()
    {
        // All panels share a single pop-up, which is pointed at this panel's record and rebuilt.
        cameraMain_S.gmePanelPopMenu_nor.SetActive(true);

        labObjDianLuTu.labMenu.iShowType = 2;

        Canvas3Script cas3 = cameraMain_S.gmePanelPopMenu_nor.GetComponent<Canvas3Script>();
        cas3.labObj = labObjDianLuTu;
        cas3.Rerect();

        Lab3D.menuLabObject = labObjDianLuTu;

        // Places the pop-up 15 pixels right of the cursor and makes it the parent's last child, so
        // it draws above its siblings.
        cameraMain_S.gmePanelPopMenu_nor.transform.position = Input.mousePosition + new Vector3(15.0f, 0.0f, 0.0f);

        cameraMain_S.gmePanelPopMenu_nor.transform.SetSiblingIndex(cameraMain_S.gmePanelPopMenu_nor.transform.parent.childCount - 1);

        Lab3D.isMouseCtrlButton = false;
    }

    public void SetPropertyPanel()
    {

    }

    public void OnBtnsUp()
    {
        // Commits only if a kind is chosen, the preview is active, and the last snapped cell was
        // free.
        if (strCreating != string.Empty && isCreating && isCanCreat)
        {
            LabObjectDianLuTu.ElecObject ec = null;

            if (strCreating == CRoss.SayHello(15470))
            {
                ec = new LabObjectDianLuTu.ElecObject();
                ec.strType = CRoss.SayHello(15706);
                // The mark uses the counter's value before it is incremented, so each new element
                // of a kind gets the next number.
                ec.strMark = CRoss.SayHello(15764) + labObjDianLuTu.iMark_E++;
            }
            else if (strCreating == CRoss.SayHello(15506))
            {
                ec = new LabObjectDianLuTu.ElecObject();
                ec.strType = CRoss.SayHello(15770);
                ec.strMark = CRoss.SayHello(15804) + labObjDianLuTu.iMark_R++;
            }

            if (ec != null)
            {
                ec.strImageName = strImageCreating;
                ec.sprImage = sprCreating;
                // The element takes the cell computed by the last Update frame.
                ec.position = new Vector2(iGridX_ForCreat, iGridY_ForCreat);

                // New elements always have two terminals, two cells left and right of the center,
                // which is the unrotated layout.
                ec.iJXZCount = 2;
                ec.vctJXZ[0] = new Vector2(-2.0f, 0.0f);
                ec.vctJXZ[1] = new Vector2(2.0f, 0.0f);

                for (int i = 0; i < ec.iJXZCount; i++)
                {
                    ec.vctJXZ_Position[i] = ec.vctJXZ[i];
                }

                labObjDianLuTu.elecObjs.Add(ec);
            }

            // A full rebuild is required because the list grew, and the children must stay aligned
            // with it.
            ReFreshDianLuTu();

            Debug.Log(CRoss.SayHello(15810));
        }

        // Creation state is cleared on every release, whether or not an element was added.
        strCreating = string.Empty;
        isCreating = false;

        gmeImageBtn.SetActive(false);

        gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);

        gmeImageBtn.transform.position = new Vector3(-10000, -10000);
    }

    public void H_Change()
    {
        if (gmeImageObjSelected != null)
        {
            // The selected image's child index identifies its element, because children and
            // elements share indices.
            for (int n = 0; n < gmeElecObjs.transform.childCount; n++)
            {
                if (gmeElecObjs.transform.GetChild(n).gameObject == gmeImageObjSelected)
                {
                    labObjDianLuTu.elecObjs[n].isReplaceH = !labObjDianLuTu.elecObjs[n].isReplaceH;
                    ReFreshDianLuTu(1);
                    break;
                }
            }
        }
    }

    public void Turn_Left()
    {
        for (int n = 0; n < gmeElecObjs.transform.childCount; n++)
        {
            if (gmeElecObjs.transform.GetChild(n).gameObject == gmeImageObjSelected)
            {
                // Elements allowing 45° turn one step at a time, and others turn two steps (90°).
                if (labObjDianLuTu.elecObjs[n].isCan45) {
                    labObjDianLuTu.elecObjs[n].iRotate += 1;
                } else {
                    labObjDianLuTu.elecObjs[n].iRotate += 2;
                }

                // Wraps a full turn back to 0, keeping values between −7 and 7. For example, 6 + 2
                // = 8 becomes 0.
                if (labObjDianLuTu.elecObjs[n].iRotate == 8 || labObjDianLuTu.elecObjs[n].iRotate == -8)
                {
                    labObjDianLuTu.elecObjs[n].iRotate = 0;
                }

                ReFreshDianLuTu(1);
                break;
            }
        }
    }

    public void Turn_Right()
    {
        for (int n = 0; n < gmeElecObjs.transform.childCount; n++)
        {
            if (gmeElecObjs.transform.GetChild(n).gameObject == gmeImageObjSelected)
            {
                if (labObjDianLuTu.elecObjs[n].isCan45)
                {
                    // Mirrors Turn_Left in the negative direction. For example, −7 − 1 = −8
                    // becomes 0.
                    labObjDianLuTu.elecObjs[n].iRotate -= 1;
                } else {
                    labObjDianLuTu.elecObjs[n].iRotate -= 2;
                }

                if (labObjDianLuTu.elecObjs[n].iRotate == 8 || labObjDianLuTu.elecObjs[n].iRotate == -8)
                {
                    labObjDianLuTu.elecObjs[n].iRotate = 0;
                }

                ReFreshDianLuTu(1);
                break;
            }
        }
    }

    public void Setting()
    {

    }

    public void Delete()
    {
        for (int n = 0; n < gmeElecObjs.transform.childCount; n++)
        {
            if (gmeElecObjs.transform.GetChild(n).gameObject == gmeImageObjSelected)
            {
                // Removing an element shifts later indices, so the images are fully rebuilt to
                // realign them.
                labObjDianLuTu.elecObjs.RemoveAt(n);
                ReFreshDianLuTu();

                gmePanelMenu.SetActive(false);

                break;
            }
        }
    }

    public void OnBtns_DianYuan_DianChiDown()
    {
        // Only records the chosen kind. The preview appears once OnBtnDrag sees a rightward drag.
        strCreating = CRoss.SayHello(15470);
    }

    public void OnBtns_DianZu_DingZhiDown()
    {
        strCreating = CRoss.SayHello(15506);
    }
}
