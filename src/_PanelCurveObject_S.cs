/*
 * Plots one or more curves on a UI coordinate grid that can be dragged and zoomed, and keeps all
 * of its persistent settings in a LabObjectCurve that Awake registers in Lab3D.labObjs. The fields
 * here mirror part of that object: scale, center, colours, the curve list and each curve's sampled
 * points. A curve is filled from one of two sources, chosen by strDataSourceType. Live curves are
 * sampled from LabProgram.BLs every 0.2 s in LateUpdate while recording, and table curves are
 * rebuilt from LabObjectTable columns by OnButtonRefreshClick. Each drawing step clones template
 * dot, line, wire, text or toggle objects, and each ReFresh method first destroys earlier children
 * by name prefix, so those prefixes keep the grid, legend, table-curve and recorded-curve layers
 * apart. The record, pause and stop buttons move iRecordState between 0, 1 and 2, and time offsets
 * keep recorded time continuous across pauses.
 */
using JLSGUbWRWlHBPFk832;
using UnityEngine;
using UnityEngine.UI;

public class _PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// Found by name in Awake; cameraMain_S is taken from it, and PopMenu reaches the shared pop-up
    /// menu panel only through cameraMain_S.
    /// </summary>
    public GameObject gmeCameraMain;
    public CameraMain_S cameraMain_S;

    /// <summary>
    /// Looked up in Awake only to log an error when it is absent; OnButtonSettingClick finds the
    /// canvas again on its own.
    /// </summary>
    GameObject gmeCanvasMain;
    public Text textTitle;
    /// <summary>
    /// Container for plotted dots, segments and legend toggles; its rect size drives segment
    /// clipping, and LateUpdate watches it for size changes.
    /// </summary>
    public GameObject gmePanelBody;
    /// <summary>
    /// LateUpdate pins this panel's anchored y to centerY every frame; ReFreshGrid clears grid
    /// clones from its children by prefix.
    /// </summary>
    public GameObject gmePanelX;
    /// <summary>
    /// LateUpdate pins this panel's anchored x to centerX every frame; ReFreshGrid clears grid
    /// clones and Y labels from its children by prefix.
    /// </summary>
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    /// <summary>
    /// Template for horizontal wires, cloned at full scale for main wires and at 0.3 y-scale for
    /// sub-wires; clones go under the template's own parent.
    /// </summary>
    public GameObject gmePanelXSub;
    /// <summary>
    /// Template for vertical wires, cloned the same way as gmePanelXSub but scaled 0.3 on x for
    /// sub-wires.
    /// </summary>
    public GameObject gmePanelYSub;
    /// <summary>
    /// Template for the tick marks placed along the Y direction when the full grid is off.
    /// </summary>
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;
    public Text textX;
    public Text textY;
    /// <summary>
    /// Templates for axis numbers; clones are parented next to the template and labelled with the
    /// grid index times fScaleX or fScaleY.
    /// </summary>
    public Text textXNumber;
    public Text textYNumber;
    /// <summary>
    /// Markers that ReFreshGrid places exactly one fScalePixelX (or fScalePixelY) from the origin,
    /// which is the index-1 grid position that gets no tick dot.
    /// </summary>
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;
    /// <summary>
    /// Template toggle cloned once per curve by ReFreshCurveList to build the legend.
    /// </summary>
    public GameObject gmeToggleIsShow;
    /// <summary>
    /// Templates cloned for curve segments and dots in LateUpdate, ReFreshCurveTable and
    /// ReFreshCurveBL.
    /// </summary>
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;
    /// <summary>
    /// Pixel offset of the data origin inside the plot. Every data-to-pixel mapping adds it, and it
    /// is copied into labObjCurve.fCenterX/fCenterY whenever it changes.
    /// </summary>
    public float centerX = 0f;
    public float centerY = 0f;
    /// <summary>
    /// During a coordinate drag this holds center minus pointer position, in panel units. During a
    /// scale drag it holds the pointer's start position instead.
    /// </summary>
    public float relativeX = 0f;
    public float relativeY = 0f;
    /// <summary>
    /// Value of fScalePixelX (or Y) when a scale drag began; the drag adds the pointer movement to
    /// this value.
    /// </summary>
    float fOldScalePixelX = 1f;
    float fOldScalePixelY = 1f;
    /// <summary>
    /// Last seen size of gmePanelBody. LateUpdate compares against it to detect resizes, and the
    /// grid and legend layout use these cached values rather than the live rect.
    /// </summary>
    float oldWidth = 400f;
    float oldHeight = 280f;
    public LabObjectCurve labObjCurve;

    /// <summary>
    /// Compared with Time.realtimeSinceStartup, so the interval is in unscaled real time, while the
    /// stored sample time comes from Lab3D.fTimeUpdate.
    /// </summary>
    float fStepTimeForRecord = 0.2f; //每0.2S记录一次数据
    float fOldTime = 0f; //记录最后一次记录数据时间
    /// <summary>
    /// Elapsed recording time of the current sample, equal to Lab3D.fTimeUpdate minus
    /// fStartRecordTime; it becomes fTime and can also serve as an axis value.
    /// </summary>
    float fRecordTime = 0f;
    /// <summary>
    /// Set when recording starts and pushed forward by each pause's length on resume, so paused
    /// spans are left out of fRecordTime.
    /// </summary>
    float fStartRecordTime = 0f; 
    float fPauseRecordTime = 0f; //暂停记录的最后一次记录时间

    /// <summary>
    /// Starts true so the first LateUpdate does a full redraw of all four layers;
    /// OnIsShowToggleChanged sets it again.
    /// </summary>
    bool isToggleChanged = true;

    /// <summary>
    /// Value of Lab3D.iPlayStation seen last, so LateUpdate reacts only to the 0→1 and 1→0
    /// transitions and not to every frame.
    /// </summary>
    int old_iPlayStation = 0;

    /// <summary>
    /// Last seen screen size; starting at 0 makes the first LateUpdate reapply labObjCurve.fScale.
    /// </summary>
    float fScreenWidth;
    float fScreenHeight;
    /// <summary>
    /// Reset to the current time whenever there is not exactly one touch, or the touch moves. A
    /// release counts as a long press only if it comes more than 0.5 s after the last reset.
    /// </summary>
    float fTouchTime = 0f;
    bool isTouchMoved = false;
    /// <summary>
    /// Screen position where the current single touch began; moves are measured from it.
    /// </summary>
    Vector2 vctTouchPosition;

    /// <summary>
    /// Builds the LabObjectCurve that holds this panel's state and registers it, using the panel
    /// rect for the initial size and position.
    /// </summary>
    void Awake()
    {
        // If the camera object is missing, the only result is a log line, and cameraMain_S keeps
        // its serialized value.
        gmeCameraMain = GameObject.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1944));
        if (gmeCameraMain == null)
        {
            Debug.Log(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8846));
        }
        else
        {
            this.cameraMain_S = this.gmeCameraMain.GetComponent<CameraMain_S>();
        }
        gmeCanvasMain = GameObject.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4186));
        if (gmeCanvasMain == null)
        {
            Debug.LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9594));
        }
        // Start later renames the object again, to labObjCurve.name.
        base.gameObject.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14808);
        // The new object starts with the panel's current rect width and height; LateUpdate
        // refreshes fWidth/fHeight from the outer panel whenever the body is resized.
        this.labObjCurve = new LabObjectCurve();
        this.labObjCurve.gmeObj = base.gameObject;
        Rect rect = base.gameObject.GetComponent<RectTransform>().rect;
        this.labObjCurve.fWidth = rect.width;
        Rect rect2 = base.gameObject.GetComponent<RectTransform>().rect;
        this.labObjCurve.fHeight = rect2.height;
        this.labObjCurve.isMenuEnable = true;
        // Two menu entries, both with state 2; iCount, strMenu and iMenuState must stay the same
        // length.
        this.labObjCurve.labMenu = new LabMenu();
        this.labObjCurve.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        this.labObjCurve.labMenu.iCount = 2;
        this.labObjCurve.labMenu.strMenu = new string[2];
        this.labObjCurve.labMenu.iMenuState = new int[2];
        this.labObjCurve.labMenu.isShowing = false;
        this.labObjCurve.labMenu.strMenu[0] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9130);
        this.labObjCurve.labMenu.iMenuState[0] = 2;
        this.labObjCurve.labMenu.strMenu[1] = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9220);
        this.labObjCurve.labMenu.iMenuState[1] = 2;
        this.labObjCurve.settingDialogName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14846);
        // OnDestroy removes this same object, so the entry lives only as long as the panel.
        Lab3D.labObjs.Add(this.labObjCurve);
        // Start writes labObjCurve.anchoredPosition, fScale, name and center back onto the panel.
        // Values placed in labObjCurve between Awake and Start therefore win, and this capture is
        // only the default.
        this.labObjCurve.anchoredPosition = base.gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    /// <summary>
    /// Applies the stored state to the panel, forces the stopped record state and caches the body
    /// size. OnButtonRefreshClick then loads the table curves and draws every layer.
    /// </summary>
    public void Start()
    {
        this.textTitle.text = this.labObjCurve.showName;
        this.labObjCurve.iRecordState = 0;
        base.gameObject.GetComponent<RectTransform>().anchoredPosition = this.labObjCurve.anchoredPosition;
        base.gameObject.transform.localScale = new Vector3(this.labObjCurve.fScale, this.labObjCurve.fScale, this.labObjCurve.fScale);
        this.labObjCurve.gmeObj.name = this.labObjCurve.name;
        this.oldWidth = this.gmePanelBody.GetComponent<RectTransform>().rect.width;
        this.oldHeight = this.gmePanelBody.GetComponent<RectTransform>().rect.height;
        this.centerX = this.labObjCurve.fCenterX;
        this.centerY = this.labObjCurve.fCenterY;
        // Must run after centerX/centerY are set, because every redraw maps data through them.
        this.OnButtonRefreshClick();
    }

    /// <summary>
    /// Detects a long press on touch screens. Example: the timer resets while no finger is down, a
    /// touch begins and ends 0.7 s later having moved under 10 px, so the Ended branch sees more
    /// than 0.5 s and opens the menu, provided OnMouseDown has already put this panel on the layer
    /// it checks.
    /// </summary>
    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                vctTouchPosition = Input.GetTouch(0).position;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Time.realtimeSinceStartup - fTouchTime > 0.5f && !isTouchMoved)
                {
                    // Resetting here keeps one release from opening the menu again on a later
                    // frame before the timer would otherwise reset.
                    fTouchTime = Time.realtimeSinceStartup;
                    if (base.gameObject.layer == LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388)))
                    {
                        this.PopMenu();
                    }
                }
            }
            // A move of more than 10 px from the start also resets the timer, and isTouchMoved
            // stays true until all fingers lift, so a dragged touch never opens the menu.
            if (Vector2.Distance(vctTouchPosition, Input.GetTouch(0).position) > 10f)
            {
                fTouchTime = Time.realtimeSinceStartup;
                isTouchMoved = true;
            }
        }
        else
        {
            fTouchTime = Time.realtimeSinceStartup;
            isTouchMoved = false;
        }
    }

    /// <summary>
    /// Runs each frame after Update. It starts or stops recording on play-state edges, keeps the
    /// axes and stored position in sync, appends one sample per live curve at most every 0.2 s with
    /// incremental drawing, and does a full redraw after a resize or a legend toggle change.
    /// </summary>
    private void LateUpdate()
    {
        int iCurveIndex;
        int iIndex;
        int iCount;
        float fWidth;
        float fHeight;
        float fCurX;
        float fCurY;
        float fOldX;
        float fOldY;
        float deltaX;
        float deltaY;
        float fDistance;
        float fRotate;
        GameObject gmeDot;
        GameObject gmeLine;
        LabObjectCurve.Curve curve;
        LabObjectCurve.Curve.CurveData curveData;

        // Only 0 and 1 are handled: on 0→1 recording starts if isAuto is set, and on 1→0 it stops.
        // Any other play state leaves old_iPlayStation unchanged.
        if (Lab3D.iPlayStation == 1)
        {
            if (old_iPlayStation == 0)
            {
                old_iPlayStation = 1;
                if (this.labObjCurve.isAuto)
                {
                    OnButtonRecordClick();
                }
            }
        }
        else if (Lab3D.iPlayStation == 0 && old_iPlayStation == 1)
        {
            old_iPlayStation = 0;
            OnButtonStopClick();
        }

        if (fScreenWidth != Screen.width || fScreenHeight != Screen.height)
        {
            fScreenWidth = Screen.width;
            fScreenHeight = Screen.height;
            // Reapplies the stored uniform scale whenever the screen resolution changes.
            base.gameObject.transform.localScale = new Vector3(this.labObjCurve.fScale, this.labObjCurve.fScale, this.labObjCurve.fScale);
        }
        // Copied back every frame, so a drag of the panel is kept in labObjCurve without a
        // separate handler.
        this.labObjCurve.anchoredPosition = base.gameObject.GetComponent<RectTransform>().anchoredPosition;
        this.gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, this.centerY);
        this.gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.centerX, this.gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        // All three conditions must hold. At 60 fps with a 0.2 s step, roughly every 12th or 13th
        // frame takes a sample.
        if (this.labObjCurve.iRecordState == 1 && Lab3D.iPlayStation == 1
            && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
        {
            fOldTime = Time.realtimeSinceStartup;
            fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;
            for (iCurveIndex = 0; iCurveIndex < this.labObjCurve.curves.Count; ++iCurveIndex)
            {
                curve = this.labObjCurve.curves[iCurveIndex];
                // Only curves of the live source type are sampled; the same looked-up string
                // selects them in ReFreshCurveBL and OnButtonRecordClick.
                if (curve.strDataSourceType != sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14984))
                    continue;

                curveData = new LabObjectCurve.Curve.CurveData();
                // An axis name equal to this looked-up string plots recording time. Any other name
                // is looked up as a variable: index -1 gives 0, otherwise strValue is parsed with
                // float.Parse, which throws FormatException on text that is not a number.
                if (curve.strNameX == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15004))
                {
                    curveData.fDataX = this.fRecordTime;
                }
                else
                {
                    iIndex = LabProgram.NameToIndex(curve.strNameX);
                    if (iIndex == -1)
                        curveData.fDataX = 0f;
                    else
                        curveData.fDataX = float.Parse(LabProgram.BLs[iIndex].strValue);
                    // The absolute value is applied when sampling; the redraw methods also
                    // overwrite stored points with their absolute values.
                    if (curve.isAbsX)
                        curveData.fDataX = Mathf.Abs(curveData.fDataX);
                }
                if (curve.strNameY == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15004))
                {
                    curveData.fDataY = this.fRecordTime;
                }
                else
                {
                    iIndex = LabProgram.NameToIndex(curve.strNameY);
                    if (iIndex == -1)
                        curveData.fDataY = 0f;
                    else
                        curveData.fDataY = float.Parse(LabProgram.BLs[iIndex].strValue);
                    if (curve.isAbsY)
                        curveData.fDataY = Mathf.Abs(curveData.fDataY);
                }
                curveData.fTime = this.fRecordTime;
                curve.curveDatas.Add(curveData);

                // With a single sample there is no previous point, so at most a dot is drawn and
                // the loop moves on.
                iCount = curve.curveDatas.Count;
                if (iCount == 1)
                {
                    // Data-to-pixel mapping, where fScaleX is data units per grid step and
                    // fScalePixelX is pixels per step. Example: fDataX 2, fScalePixelX 50, fScaleX
                    // 1, centerX -100 gives 2*50/1-100 = 0.
                    fCurX = curve.curveDatas[0].fDataX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + centerX;
                    fCurY = curve.curveDatas[0].fDataY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + centerY;
                    if (curve.strDrawType.Contains(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15016)) && curve.isShow)
                    {
                        gmeDot = Instantiate(this.gmePanelBaseDot);
                        gmeDot.SetActive(true);
                        // Incremental dots share the prefix that ReFreshCurveBL deletes, so the
                        // next full redraw replaces them. The fixed index 0 in the name does not
                        // matter, because deletion matches only the prefix.
                        gmeDot.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15024) + curve.strShowName
                          + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15042) + 0;
                        gmeDot.transform.SetParent(gmePanelBody.transform);
                        gmeDot.transform.localScale = new Vector3(1f, 1f, 1f);
                        gmeDot.transform.Rotate(0f, 0f, 45f);
                        gmeDot.GetComponent<Image>().color = curve.colFront;
                        gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(fCurX, fCurY);
                    }
                }
                if (iCount <= 1)
                    continue;

                // The last two samples, mapped to pixels, give the new segment's endpoints.
                fOldX = curve.curveDatas[iCount - 2].fDataX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + centerX;
                fOldY = curve.curveDatas[iCount - 2].fDataY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + centerY;
                fCurX = curve.curveDatas[iCount - 1].fDataX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + centerX;
                fCurY = curve.curveDatas[iCount - 1].fDataY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + centerY;
                fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
                fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
                // Skips when both endpoints are beyond the same half-width or half-height.
                // Example: with a width of 400, fOldX -250 and fCurX -210 are both below -200, so
                // neither the dot nor the segment is drawn.
                if ((fOldX < -fWidth / 2f && fCurX < -fWidth / 2f) || (fOldX > fWidth / 2f && fCurX > fWidth / 2f)
                    || (fOldY < -fHeight / 2f && fCurY < -fHeight / 2f) || (fOldY > fHeight / 2f && fCurY > fHeight / 2f))
                    continue;

                if (curve.strDrawType.Contains(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15016)) && curve.isShow)
                {
                    gmeDot = Instantiate(this.gmePanelBaseDot);
                    gmeDot.SetActive(true);
                    gmeDot.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15024) + curve.strShowName
                      + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15042) + 0;
                    gmeDot.transform.SetParent(gmePanelBody.transform);
                    gmeDot.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmeDot.transform.Rotate(0f, 0f, 45f);
                    gmeDot.GetComponent<Image>().color = curve.colFront;
                    gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(fCurX, fCurY);
                }
                // The segment is a line template stretched to the endpoint distance at 1.3 px
                // thick, placed at the midpoint. Example: from (0,0) to (30,40) it is 50 long and
                // centred at (15,20).
                if (curve.strDrawType.Contains(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15048)) && curve.isShow)
                {
                    gmeLine = Instantiate(this.gmePanelBaseLine);
                    gmeLine.SetActive(true);
                    gmeLine.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15056) + curve.strShowName
                      + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15042) + iCount; //curve name + index
                    gmeLine.transform.SetParent(gmePanelBody.transform);
                    gmeLine.transform.localScale = new Vector3(1f, 1f, 1f);
                    deltaX = fCurX - fOldX;
                    deltaY = fCurY - fOldY;
                    fDistance = Mathf.Sqrt(deltaX * deltaX + deltaY * deltaY);
                    fRotate = Math3D.XYToRad(deltaX, deltaY);
                    gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fDistance, 1.3f);
                    // Rotate is relative to the current rotation, so the rotation is reset first.
                    // The constant 57.29578 is 180/π and turns the XYToRad result from radians
                    // into degrees.
                    gmeLine.transform.rotation = Quaternion.identity;
                    gmeLine.transform.Rotate(0f, 0f, fRotate * 57.29578f);
                    gmeLine.GetComponent<Image>().color = curve.colFront;
                    gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2
                     ((fCurX + fOldX) * 0.5f, (fCurY + fOldY) * 0.5f);
                }
            }
        }

        // On a body resize, the new size is cached, the outer panel size and center are saved, and
        // all four layers are rebuilt. Each ReFresh method deletes only its own prefixes before
        // drawing.
        if (oldWidth != this.gmePanelBody.GetComponent<RectTransform>().rect.width
            || oldHeight != this.gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            oldWidth = this.gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = this.gmePanelBody.GetComponent<RectTransform>().rect.height;
            // Stores the outer panel's rect, not the body's, although the body's size is what
            // triggered this branch.
            this.labObjCurve.fWidth = base.gameObject.GetComponent<RectTransform>().rect.width;
            this.labObjCurve.fHeight = base.gameObject.GetComponent<RectTransform>().rect.height;
            this.labObjCurve.fCenterX = this.centerX;
            this.labObjCurve.fCenterY = this.centerY;
            this.ReFreshGrid();
            this.ReFreshCurveList();
            this.ReFreshCurveTable();
            this.ReFreshCurveBL();
        }
        else if (isToggleChanged)
        {
            this.ReFreshGrid();
            this.ReFreshCurveList();
            this.ReFreshCurveTable();
            this.ReFreshCurveBL();
            isToggleChanged = false;
        }
    }

    /// <summary>
    /// Starts a drag of the origin. Screen pixels are divided by lossyScale to get panel units.
    /// Example: centerX 0, mouse x 300, scale 1.5 gives relativeX -200.
    /// </summary>
    public void OnCoordinatePanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        this.relativeX = this.centerX - Input.mousePosition.x / this.transform.lossyScale.x;
        this.relativeY = this.centerY - Input.mousePosition.y / this.transform.lossyScale.y;
    }

    /// <summary>
    /// Continuing the example, mouse x 360 gives 240 - 200 = 40, so 60 screen px moves the origin
    /// 40 panel units. The legend is not redrawn, because its placement ignores the center.
    /// </summary>
    public void OnCoordinatePanelDrag()
    {
        this.centerX = Input.mousePosition.x / this.transform.lossyScale.x + this.relativeX;
        this.centerY = Input.mousePosition.y / this.transform.lossyScale.y + this.relativeY;
        this.labObjCurve.fCenterX = this.centerX;
        this.labObjCurve.fCenterY = this.centerY;
        this.ReFreshGrid();
        this.ReFreshCurveTable();
        this.ReFreshCurveBL();
    }

    /// <summary>
    /// Starts a horizontal zoom drag by remembering the pointer x in panel units and the current
    /// pixels per grid step.
    /// </summary>
    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        this.relativeX = Input.mousePosition.x / this.transform.lossyScale.x;
        this.fOldScalePixelX = this.labObjCurve.fScalePixelX;
    }

    public void OnScalePixelXPanelDrag()
    {
        // Pixels per step change one for one with pointer movement and never go below 10. Example:
        // 50 dragged 30 units left gives 20; 50 units left would give 0, which is clamped to 10.
        this.labObjCurve.fScalePixelX = this.fOldScalePixelX + (Input.mousePosition.x / this.transform.lossyScale.x - this.relativeX);
        if (this.labObjCurve.fScalePixelX < 10f)
            this.labObjCurve.fScalePixelX = 10f;
        this.ReFreshGrid();
        this.ReFreshCurveTable();
        this.ReFreshCurveBL();
    }

    /// <summary>
    /// Same as the X handler, using pointer y and fScalePixelY.
    /// </summary>
    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        this.relativeY = Input.mousePosition.y / this.transform.lossyScale.y;
        this.fOldScalePixelY = this.labObjCurve.fScalePixelY;
    }

    public void OnScalePixelYPanelDrag()
    {
        // Same rule as X: each unit of pointer y movement adds one pixel per step, with a minimum
        // of 10.
        this.labObjCurve.fScalePixelY = this.fOldScalePixelY + (Input.mousePosition.y / this.transform.lossyScale.y - this.relativeY);
        if (this.labObjCurve.fScalePixelY < 10f)
            this.labObjCurve.fScalePixelY = 10f;
        this.ReFreshGrid();
        this.ReFreshCurveTable();
        this.ReFreshCurveBL();
    }

    /// <summary>
    /// Only claims the pointer for this panel; the toggle's new value is read in
    /// OnIsShowToggleChanged.
    /// </summary>
    public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    /// <summary>
    /// Copies each legend toggle's state into the curve at the same position, matching by order
    /// among gmePanelBody children with the toggle prefix. This lines up only when
    /// gmeToggleIsShow's parent is gmePanelBody, because ReFreshCurveList parents the clones there
    /// and creates them in curve order.
    /// </summary>
    public void OnIsShowToggleChanged()
    {
        int iCurveIndex = 0;
        foreach (Transform child in this.gmePanelBody.transform)
        {
            if (child.gameObject.name.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15076)))
            {
                this.labObjCurve.curves[iCurveIndex].isShow = child.gameObject.GetComponent<Toggle>().isOn;
                iCurveIndex += 1;
            }
        }
        // The redraw is left to the next LateUpdate rather than done here.
        isToggleChanged = true;
    }

    /// <summary>
    /// Rebuilds the dots and segments of every visible table-sourced curve from its stored points.
    /// It uses its own name prefixes, so it never erases recorded-curve children.
    /// </summary>
    private void ReFreshCurveTable()
    {
        int iDeleteIndex;
        int iCurveIndex;
        int k;
        float fCurX;
        float fCurY;
        float fOldX;
        float fOldY;
        float deltaX;
        float deltaY;
        float fDistance;
        float fRotate;
        GameObject gmeDot;
        GameObject gmeLine;
        LabObjectCurve.Curve curve;

        // delete child panels

        for (iDeleteIndex = 0; iDeleteIndex < gmePanelBody.transform.childCount; ++iDeleteIndex)
        {
            // DestroyImmediate removes the child at once and shifts the later children down, so
            // the index is stepped back; without that, every second adjacent match would survive.
            if (gmePanelBody.transform.GetChild(iDeleteIndex).gameObject.name.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15102)))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(iDeleteIndex).gameObject);
                --iDeleteIndex;
            }
        }
        for (iDeleteIndex = 0; iDeleteIndex < gmePanelBody.transform.childCount; ++iDeleteIndex)
        {
            if (gmePanelBody.transform.GetChild(iDeleteIndex).gameObject.name.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15126)))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(iDeleteIndex).gameObject);
                --iDeleteIndex;
            }
        }

        // create child panels

        for (iCurveIndex = 0; iCurveIndex < this.labObjCurve.curves.Count; ++iCurveIndex)
        {
            curve = this.labObjCurve.curves[iCurveIndex];
            // Hidden curves and curves of other source types are skipped; because of the deletion
            // above, a hidden curve ends up with no children.
            if (!curve.isShow)
                continue;
            if (curve.strDataSourceType != sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15152))
                continue;

            fOldX = 0f;
            fOldY = 0f;
            for (k = 0; k < curve.curveDatas.Count; ++k)
            {
                // The absolute value is written back into the stored point, so the sign is lost
                // for good once isAbsX or isAbsY is set.
                if (curve.isAbsX)
                    curve.curveDatas[k].fDataX = Mathf.Abs(curve.curveDatas[k].fDataX);
                if (curve.isAbsY)
                    curve.curveDatas[k].fDataY = Mathf.Abs(curve.curveDatas[k].fDataY);

                fCurX = curve.curveDatas[k].fDataX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + centerX;
                fCurY = curve.curveDatas[k].fDataY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + centerY;

                if (curve.strDrawType.Contains(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15016)))
                {
                    gmeDot = Instantiate(this.gmePanelBaseDot);
                    gmeDot.SetActive(true);
                    gmeDot.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15102) + curve.strShowName
                      + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15042) + k; //curve name + index
                    gmeDot.transform.SetParent(gmePanelBody.transform);
                    gmeDot.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmeDot.transform.Rotate(0f, 0f, 45f);
                    gmeDot.GetComponent<Image>().color = curve.colFront;
                    gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(fCurX, fCurY);
                }
                // A segment needs a previous point, so it starts at k = 1. Unlike the recorded
                // path, nothing is clipped here, so off-panel segments are still created.
                if (curve.strDrawType.Contains(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15048)) && k > 0)
                {
                    gmeLine = Instantiate(this.gmePanelBaseLine);
                    gmeLine.SetActive(true);
                    gmeLine.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15126) + curve.strShowName
                     + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15042) + k; //curve name + index
                    gmeLine.transform.SetParent(gmePanelBody.transform);
                    gmeLine.transform.localScale = new Vector3(1f, 1f, 1f);
                    deltaX = fCurX - fOldX;
                    deltaY = fCurY - fOldY;
                    fDistance = Mathf.Sqrt(deltaX * deltaX + deltaY * deltaY);
                    fRotate = Math3D.XYToRad(deltaX, deltaY);
                    gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fDistance, 1.3f);
                    gmeLine.transform.rotation = Quaternion.identity;
                    gmeLine.transform.Rotate(0f, 0f, fRotate * 57.29578f);
                    gmeLine.GetComponent<Image>().color = curve.colFront;
                    gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2
                     ((fCurX + fOldX) * 0.5f, (fCurY + fOldY) * 0.5f);
                }
                // Carries the current pixel position forward as the start of the next segment.
                fOldX = fCurX;
                fOldY = fCurY;
            }
        }
    }

    //曲线，基线应该互相独立
    private void ReFreshCurveBL()
    {
        // Rebuilds the recorded (live) curves from their full stored history. It uses the same dot
        // and line prefixes as LateUpdate's incremental drawing, so those increments are replaced
        // rather than duplicated.
        int iDeleteIndex;
        int iCurveIndex;
        int k;
        float fWidth;
        float fHeight;
        float fCurX;
        float fCurY;
        float fOldX;
        float fOldY;
        float deltaX;
        float deltaY;
        float fDistance;
        float fRotate;
        GameObject gmeDot;
        GameObject gmeLine;
        LabObjectCurve.Curve curve;

        // delete child panels

        for (iDeleteIndex = 0; iDeleteIndex < gmePanelBody.transform.childCount; ++iDeleteIndex)
        {
            if (gmePanelBody.transform.GetChild(iDeleteIndex).gameObject.name.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15056)) || gmePanelBody.transform.GetChild(iDeleteIndex).gameObject.name.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15024)))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(iDeleteIndex).gameObject);
                --iDeleteIndex;
            }
        }

        // create child panels

        for (iCurveIndex = 0; iCurveIndex < this.labObjCurve.curves.Count; ++iCurveIndex)
        {
            curve = this.labObjCurve.curves[iCurveIndex];
            if (!curve.isShow)
                continue;
            if (curve.strDataSourceType != sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14984))
                continue;
            // A curve missing either axis name is skipped, so it has no children after the
            // deletion above.
            if (curve.strNameX == string.Empty || curve.strNameY == string.Empty)
                continue;

            fOldX = 0f;
            fOldY = 0f;
            // Read once per curve; clipping below compares against half these sizes, around the
            // body's centre.
            fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            for (k = 0; k < curve.curveDatas.Count; ++k)
            {
                if (curve.isAbsX)
                    curve.curveDatas[k].fDataX = Mathf.Abs(curve.curveDatas[k].fDataX);
                if (curve.isAbsY)
                    curve.curveDatas[k].fDataY = Mathf.Abs(curve.curveDatas[k].fDataY);

                fCurX = curve.curveDatas[k].fDataX * this.labObjCurve.fScalePixelX / this.labObjCurve.fScaleX + centerX;
                fCurY = curve.curveDatas[k].fDataY * this.labObjCurve.fScalePixelY / this.labObjCurve.fScaleY + centerY;

                // Dots are created before the clip test, so unlike in LateUpdate every stored
                // point gets a dot even when it lies off-panel.
                if (curve.strDrawType.Contains(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15016)))
                {
                    gmeDot = Instantiate(this.gmePanelBaseDot);
                    gmeDot.SetActive(true);
                    gmeDot.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15024) + curve.strShowName
                      + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15042) + k; //curve name + index
                    gmeDot.transform.SetParent(gmePanelBody.transform);
                    gmeDot.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmeDot.transform.Rotate(0f, 0f, 45f);
                    gmeDot.GetComponent<Image>().color = curve.colFront;
                    gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(fCurX, fCurY);
                }

                // Same both-endpoints-on-one-side test as LateUpdate. At k = 0 it compares against
                // (0,0), but no segment is made there because of the k > 0 check.
                if (!((fOldX < -fWidth / 2f && fCurX < -fWidth / 2f) || (fOldX > fWidth / 2f && fCurX > fWidth / 2f)
                    || (fOldY < -fHeight / 2f && fCurY < -fHeight / 2f) || (fOldY > fHeight / 2f && fCurY > fHeight / 2f)))
                {
                    if (k > 0 && curve.strDrawType.Contains(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15048)))
                    {
                        gmeLine = Instantiate(this.gmePanelBaseLine);
                        gmeLine.SetActive(true);
                        gmeLine.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15056) + curve.strShowName
                         + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15042) + k; //curve name + index
                        gmeLine.transform.SetParent(gmePanelBody.transform);
                        gmeLine.transform.localScale = new Vector3(1f, 1f, 1f);
                        deltaX = fCurX - fOldX;
                        deltaY = fCurY - fOldY;
                        fDistance = Mathf.Sqrt(deltaX * deltaX + deltaY * deltaY);
                        fRotate = Math3D.XYToRad(deltaX, deltaY);
                        gmeLine.transform.rotation = Quaternion.identity;
                        gmeLine.transform.Rotate(0f, 0f, fRotate * 57.29578f);
                        gmeLine.GetComponent<Image>().color = curve.colFront;
                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fDistance, 1.3f);
                        gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2
                         ((fCurX + fOldX) * 0.5f, (fCurY + fOldY) * 0.5f);
                    }
                }
                fOldX = fCurX;
                fOldY = fCurY;
            }
        }
    }

    /// <summary>
    /// Rebuilds the legend: one toggle per curve, labelled and coloured like the curve, with its
    /// isOn set from isShow. Its corner comes from labObjCurve.strShowWhere.
    /// </summary>
    private void ReFreshCurveList()
    {
        int i;
        int iRow;
        bool isRight;
        bool isBottom;
        float fMaxWidth;
        float fTextWidth;
        GameObject gmeToggle;
        Text text;

        // Old toggles are deleted by prefix first, so a legend switched off by an unknown
        // strShowWhere still leaves no stale toggles.
        for (i = 0; i < gmePanelBody.transform.childCount; i = i + 1)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15076)))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i = i - 1;
            }
        }

        // The four recognised strings map to the corners (left or right, top or bottom); any other
        // value returns without creating a legend.
        if (this.labObjCurve.strShowWhere == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15166))
        {
            isRight = false;
            isBottom = false;
        }
        else if (this.labObjCurve.strShowWhere == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15198))
        {
            isRight = true;
            isBottom = false;
        }
        else if (this.labObjCurve.strShowWhere == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15218))
        {
            isRight = false;
            isBottom = true;
        }
        else if (this.labObjCurve.strShowWhere == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15242))
        {
            isRight = true;
            isBottom = true;
        }
        else
        {
            return;
        }

        fMaxWidth = 0f;
        for (i = 0; i < this.labObjCurve.curves.Count; i = i + 1)
        {
            // Rows are 15 px apart. Top placement goes down from -10, and bottom placement goes up
            // from -oldHeight + 10. Right-side toggles get a placeholder x here and are moved in
            // the second pass below.
            gmeToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
            gmeToggle.SetActive(true);
            gmeToggle.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15076) + this.labObjCurve.curves[i].strShowName;
            gmeToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
            gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
            if (isRight)
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);
            else if (isBottom)
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -oldHeight + 10f + 15 * i);
            else
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -10f - 15 * i);
            // The label is the clone's child with the looked-up name; its preferredWidth feeds the
            // right-side layout.
            text = Lab3D.GetChildGameObjectByName(gmeToggle, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15184)).GetComponent<Text>();
            text.text = this.labObjCurve.curves[i].strShowName;
            text.color = this.labObjCurve.curves[i].colFront;
            gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            if (isRight)
            {
                fTextWidth = text.preferredWidth;
                if (fTextWidth > fMaxWidth)
                    fMaxWidth = fTextWidth;
            }
        }

        // The right-side layout needs the widest label first, so toggles are repositioned in a
        // second pass. Example: oldWidth 400 and widest label 100 give x = 400 - 100*0.72 - 18 =
        // 310.
        if (isRight)
        {
            iRow = 0;
            for (i = 0; i < this.gmePanelBody.transform.childCount; ++i)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15076)))
                {
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2
                        (oldWidth - fMaxWidth * 0.6f * 1.2f - 18f,
                          isBottom ? -oldHeight + 10f + 15 * iRow : -10f - 15 * iRow);
                    iRow = iRow + 1;
                }
            }
        }
    }

    /// <summary>
    /// Redraws the axes and grid. It recolours the fixed parts from colFront and colBG, moves the
    /// scale markers, deletes the earlier wire, tick and label clones from gmePanelX and gmePanelY,
    /// then lays out horizontal wires with Y labels, then vertical wires with X labels.
    /// </summary>
    private void ReFreshGrid()
    {
        int i;
        int iWireIndex;
        int iSubIndex;
        float fWidth;
        float fHeight;
        float fWirePosition;
        bool isFirstWire;
        GameObject gmeWire;
        GameObject gmeText;
        Color colWire;
        Color colSubWire;

        this.gmePanelBody.GetComponent<Image>().color = this.labObjCurve.colBG;
        // The outer frame is a fixed dark grey but takes its alpha from the background colour.
        this.gameObject.GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, this.labObjCurve.colBG.a);
        this.gmePanelX.GetComponent<Image>().color = this.labObjCurve.colFront;
        this.gmePanelXCross.GetComponent<Image>().color = this.labObjCurve.colFront;
        this.gmePixelScaleX.GetComponent<Image>().color = this.labObjCurve.colFront;
        this.textX.color = this.labObjCurve.colFront;
        this.textX.text = this.labObjCurve.strX;
        this.gmePanelY.GetComponent<Image>().color = this.labObjCurve.colFront;
        this.gmePanelYCross.GetComponent<Image>().color = this.labObjCurve.colFront;
        this.gmePixelScaleY.GetComponent<Image>().color = this.labObjCurve.colFront;
        this.textY.color = this.labObjCurve.colFront;
        this.textY.text = this.labObjCurve.strY;
        this.gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + this.labObjCurve.fScalePixelX, centerY);
        this.gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + this.labObjCurve.fScalePixelY);

        for (i = 0; i < gmePanelX.transform.childCount; ++i)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15268)) || gmePanelX.transform.GetChild(i).gameObject.name.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15292)))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                --i;
            }
        }
        for (i = 0; i < gmePanelY.transform.childCount; ++i)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15322)))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                --i;
            }
        }
        for (i = 0; i < gmePanelY.transform.childCount; ++i)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15348)) || gmePanelY.transform.GetChild(i).gameObject.name.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15372)))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                --i;
            }
        }
        for (i = 0; i < gmePanelX.transform.childCount; ++i)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15402)))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                --i;
            }
        }

        // Main wires are drawn at alpha 0.25 in the axis colour and sub-wires at alpha 0.125.
        colWire = new Color(this.labObjCurve.colFront.r, this.labObjCurve.colFront.g, this.labObjCurve.colFront.b, 0.25f);
        colSubWire = new Color(this.labObjCurve.colFront.r, this.labObjCurve.colFront.g, this.labObjCurve.colFront.b, 0.125f);
        // Uses the cached body size, so after a resize the grid follows only once LateUpdate has
        // updated oldWidth/oldHeight.
        fWidth = this.oldWidth;
        fHeight = this.oldHeight;

        //Y
        iWireIndex = (int)((-centerY - fHeight / 2f) / this.labObjCurve.fScalePixelY);
        // The index above was the first grid step at or above the bottom edge, because the int
        // cast truncates toward zero. Example: height 280, centerY 100, step 50 gives
        // (-100-140)/50 = -4.8, so -4, at position 140+100-200 = 40 from the bottom edge.
        isFirstWire = true;
        fWirePosition = fHeight / 2f + centerY + this.labObjCurve.fScalePixelY * iWireIndex;
        // Continuing the example, the loop runs while 240 + 50*i stays within 280, so indices -4
        // to 0 get wires and labels.
        while (fWirePosition <= fHeight)
        {
            // Before the first main wire only, nine sub-wires are placed at tenths of a step below
            // it, so the strip down to the edge is also filled.
            if (isFirstWire)
            {
                isFirstWire = false;
                if (this.labObjCurve.isShowSubGrid)
                {
                    for (iSubIndex = 1; iSubIndex <= 9; ++iSubIndex)
                    {
                        gmeWire = Instantiate(this.gmePanelXSub, Vector3.zero, this.gmePanelXSub.transform.rotation);
                        gmeWire.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15268) + iWireIndex;
                        gmeWire.SetActive(true);
                        gmeWire.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeWire.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gmeWire.GetComponent<Image>().color = colSubWire;
                        gmeWire.GetComponent<RectTransform>().anchoredPosition = new Vector2
                          (0f, this.labObjCurve.fScalePixelY * iWireIndex - this.labObjCurve.fScalePixelY / 10f * iSubIndex);
                        gmeWire.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
                    }
                }
            }
            // The origin line is the axis itself, so index 0 gets no wire. With the grid off,
            // other indices get a tick dot instead, except index 1, where gmePixelScaleY already
            // sits.
            if (iWireIndex != 0)
            {
                if (this.labObjCurve.isShowGrid)
                {
                    gmeWire = Instantiate(this.gmePanelXSub, Vector3.zero, this.gmePanelXSub.transform.rotation);
                    gmeWire.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15268) + iWireIndex;
                    gmeWire.SetActive(true);
                    gmeWire.transform.SetParent(gmePanelXSub.transform.parent);
                    gmeWire.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmeWire.GetComponent<Image>().color = colWire;
                    gmeWire.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, this.labObjCurve.fScalePixelY * iWireIndex);
                    gmeWire.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
                }
                else if (iWireIndex != 1)
                {
                    gmeWire = Instantiate(this.gmePanelXSubDot, Vector3.zero, this.gmePanelXSub.transform.rotation);
                    gmeWire.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15292) + iWireIndex;
                    gmeWire.SetActive(true);
                    gmeWire.transform.SetParent(gmePanelXSub.transform.parent);
                    gmeWire.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmeWire.GetComponent<Image>().color = this.labObjCurve.colFront;
                    gmeWire.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1f, this.labObjCurve.fScalePixelY * iWireIndex);
                }
            }
            // Sub-wires above a main wire are drawn when the sub-grid is on and either the grid is
            // on or this is the origin, so the area next to the axis is subdivided even with the
            // grid off.
            if (this.labObjCurve.isShowSubGrid && (iWireIndex == 0 || this.labObjCurve.isShowGrid))
            {
                for (iSubIndex = 1; iSubIndex <= 9; ++iSubIndex)
                {
                    gmeWire = Instantiate(this.gmePanelXSub, Vector3.zero, this.gmePanelXSub.transform.rotation);
                    gmeWire.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15268) + iWireIndex;
                    gmeWire.SetActive(true);
                    gmeWire.transform.SetParent(gmePanelXSub.transform.parent);
                    gmeWire.transform.localScale = new Vector3(1f, 0.3f, 1f);
                    gmeWire.GetComponent<Image>().color = colSubWire;
                    gmeWire.GetComponent<RectTransform>().anchoredPosition = new Vector2
                      (0f, this.labObjCurve.fScalePixelY * iWireIndex + this.labObjCurve.fScalePixelY / 10f * iSubIndex);
                    gmeWire.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
                }
            }
            // Each horizontal wire gets a number equal to index times fScaleY. Example: index 3
            // with fScaleY 0.5 shows 1.5. The origin label sits 10 px lower than the others.
            gmeText = Instantiate(textYNumber.gameObject, Vector3.zero, this.gmePanelXSub.transform.rotation);
            gmeText.SetActive(true);
            gmeText.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15322) + iWireIndex;
            gmeText.transform.SetParent(textYNumber.transform.parent);
            gmeText.transform.localScale = new Vector3(1f, 1f, 1f);
            if (iWireIndex == 0)
                gmeText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4f, -fHeight / 2f - 19f + centerY + this.labObjCurve.fScalePixelY * iWireIndex);
            else
                gmeText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4f, -fHeight / 2f - 9f + centerY + this.labObjCurve.fScalePixelY * iWireIndex);
            gmeText.GetComponent<Text>().color = this.labObjCurve.colFront;
            gmeText.GetComponent<Text>().text = (iWireIndex * this.labObjCurve.fScaleY).ToString();
            ++iWireIndex;
            fWirePosition = fHeight / 2f + centerY + this.labObjCurve.fScalePixelY * iWireIndex;
        }

        //X
        iWireIndex = (int)((-centerX - fWidth / 2f) / this.labObjCurve.fScalePixelX);
        // Same layout transposed for the vertical wires along X; the start index comes from the
        // same truncation rule using centerX, fWidth and fScalePixelX.
        isFirstWire = true;
        fWirePosition = fWidth / 2f + centerX + this.labObjCurve.fScalePixelX * iWireIndex;
        while (fWirePosition <= fWidth)
        {
            if (isFirstWire)
            {
                isFirstWire = false;
                if (this.labObjCurve.isShowSubGrid)
                {
                    for (iSubIndex = 1; iSubIndex <= 9; ++iSubIndex)
                    {
                        gmeWire = Instantiate(this.gmePanelYSub, Vector3.zero, this.gmePanelYSub.transform.rotation);
                        gmeWire.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15348) + iWireIndex;
                        gmeWire.SetActive(true);
                        gmeWire.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeWire.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gmeWire.GetComponent<Image>().color = colSubWire;
                        gmeWire.GetComponent<RectTransform>().anchoredPosition = new Vector2
                          (this.labObjCurve.fScalePixelX * iWireIndex - this.labObjCurve.fScalePixelX / 10f * iSubIndex, 0f);
                        gmeWire.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
                    }
                }
            }
            if (iWireIndex != 0)
            {
                if (this.labObjCurve.isShowGrid)
                {
                    gmeWire = Instantiate(this.gmePanelYSub, Vector3.zero, this.gmePanelYSub.transform.rotation);
                    gmeWire.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15348) + iWireIndex;
                    gmeWire.SetActive(true);
                    gmeWire.transform.SetParent(gmePanelYSub.transform.parent);
                    gmeWire.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmeWire.GetComponent<Image>().color = colWire;
                    gmeWire.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.labObjCurve.fScalePixelX * iWireIndex, 0f);
                    gmeWire.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
                }
                else if (iWireIndex != 1)
                {
                    gmeWire = Instantiate(this.gmePanelYSubDot, Vector3.zero, this.gmePanelYSub.transform.rotation);
                    gmeWire.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15372) + iWireIndex;
                    gmeWire.SetActive(true);
                    gmeWire.transform.SetParent(gmePanelYSub.transform.parent);
                    gmeWire.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmeWire.GetComponent<Image>().color = this.labObjCurve.colFront;
                    gmeWire.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.labObjCurve.fScalePixelX * iWireIndex, centerY + 1f);
                }
            }
            if (this.labObjCurve.isShowSubGrid && (iWireIndex == 0 || this.labObjCurve.isShowGrid))
            {
                for (iSubIndex = 1; iSubIndex <= 9; ++iSubIndex)
                {
                    gmeWire = Instantiate(this.gmePanelYSub, Vector3.zero, this.gmePanelYSub.transform.rotation);
                    gmeWire.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15348) + iWireIndex;
                    gmeWire.SetActive(true);
                    gmeWire.transform.SetParent(gmePanelYSub.transform.parent);
                    gmeWire.transform.localScale = new Vector3(0.3f, 1f, 1f);
                    gmeWire.GetComponent<Image>().color = colSubWire;
                    gmeWire.GetComponent<RectTransform>().anchoredPosition = new Vector2
                      (this.labObjCurve.fScalePixelX * iWireIndex + this.labObjCurve.fScalePixelX / 10f * iSubIndex, 0f);
                    gmeWire.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
                }
            }
            // The zero label is left out on X, because the Y pass already labels the shared
            // origin.
            if (iWireIndex != 0)
            {
                gmeText = Instantiate(textXNumber.gameObject, Vector3.zero, this.gmePanelYSub.transform.rotation);
                gmeText.SetActive(true);
                gmeText.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15402) + iWireIndex;
                gmeText.transform.SetParent(textXNumber.transform.parent);
                gmeText.transform.localScale = new Vector3(1f, 1f, 1f);
                gmeText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-fWidth / 2f + centerX + this.labObjCurve.fScalePixelX * iWireIndex, -4f);
                gmeText.GetComponent<Text>().color = this.labObjCurve.colFront;
                gmeText.GetComponent<Text>().text = (iWireIndex * this.labObjCurve.fScaleX).ToString();
            }
            ++iWireIndex;
            fWirePosition = fWidth / 2f + centerX + this.labObjCurve.fScalePixelX * iWireIndex;
        }
    }

    /// <summary>
    /// Removes the object that Awake registered, so Lab3D.labObjs holds no entry for a destroyed
    /// panel.
    /// </summary>
    private void OnDestroy()
    {
        Lab3D.labObjs.Remove(this.labObjCurve);
    }

    /// <summary>
    /// iRecordState is 0 stopped, 1 recording or 2 paused. While recording this does nothing. From
    /// 0 it clears the live curves and starts fresh; from 2 it resumes.
    /// </summary>
    public void OnButtonRecordClick()
    {
        int i;
        float fLag;

        if (this.labObjCurve.iRecordState == 1)
            return;

        // While recording, settings and record are disabled, and pause and stop are enabled;
        // OnButtonStopClick reverses this.
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;
        if (this.labObjCurve.iRecordState == 0)
        {
            // Only live-source curves are cleared; table curves keep their data. ReFreshCurveBL
            // then removes their old dots and segments.
            for (i = 0; i < labObjCurve.curves.Count; ++i)
            {
                if (labObjCurve.curves[i].strDataSourceType == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14984))
                {
                    this.labObjCurve.curves[i].curveDatas.Clear();
                }
            }
            this.ReFreshCurveBL();
            this.labObjCurve.iRecordState = 1;
            fStartRecordTime = Time.time;
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (this.labObjCurve.iRecordState == 2)
        {
            this.labObjCurve.iRecordState = 1;
            // Shifts the start by the pause length. Example: started at 10, paused at 15, resumed
            // at 18 gives a start of 13, so the recorded time skips the 3 paused seconds.
            fLag = Time.time - fPauseRecordTime;
            fStartRecordTime = fStartRecordTime + fLag;
        }
    }

    /// <summary>
    /// Toggles between recording (1) and paused (2) and swaps the button caption; in state 0 only
    /// the button interactivity changes.
    /// </summary>
    public void OnButtonPauseClick()
    {
        float fLag;

        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;
        if (this.labObjCurve.iRecordState == 1)
        {
            textButtonPause.text = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(5578);
            this.labObjCurve.iRecordState = 2;
            // The pause moment is kept so a resume, from here or from OnButtonRecordClick, can
            // shift fStartRecordTime.
            fPauseRecordTime = Time.time;
        }
        else if (this.labObjCurve.iRecordState == 2)
        {
            textButtonPause.text = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(5570);
            this.labObjCurve.iRecordState = 1;
            fLag = Time.time - fPauseRecordTime;
            fStartRecordTime = fStartRecordTime + fLag;
        }
    }

    /// <summary>
    /// Returns the buttons to the idle layout and sets the state to stopped; recorded points stay
    /// until the next record start clears them.
    /// </summary>
    public void OnButtonStopClick()
    {
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;
        if (this.labObjCurve.iRecordState == 1 || this.labObjCurve.iRecordState == 2)
        {
            this.labObjCurve.iRecordState = 0;
        }
    }

    /// <summary>
    /// Deletes the body children carrying these two prefixes and empties the point list of every
    /// curve, whatever its source type.
    /// </summary>
    public void OnButtonClearClick()
    {
        int i;
        int j;
        int k;

        for (i = 0; i < gmePanelBody.transform.childCount; ++i)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15428)))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                --i;
            }
        }
        for (j = 0; j < gmePanelBody.transform.childCount; ++j)
        {
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15440)))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                --j;
            }
        }
        for (k = 0; k < this.labObjCurve.curves.Count; ++k)
        {
            this.labObjCurve.curves[k].curveDatas.Clear();
        }
    }

    /// <summary>
    /// Opens at most one settings dialog. If a child with the dialog name prefix already exists
    /// under the canvas it returns; otherwise it loads the dialog resource, centres it on screen
    /// and hands it this panel and its LabObjectCurve.
    /// </summary>
    public void OnButtonSettingClick()
    {
        GameObject gmeSetting;
        GameObject gmeCanvas;

        Lab3D.lastSelectedGmeObjName = this.labObjCurve.name;
        gmeCanvas = GameObject.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4186));
        gmeSetting = Lab3D.GetChildGameObjectStartsWith(gmeCanvas, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15454));
        if (gmeSetting != null)
            return;

        // The same looked-up string as settingDialogName in Awake is used as the resource path.
        gmeSetting = Instantiate(Resources.Load(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14846)), Vector3.zero, Quaternion.identity) as GameObject;
        gmeSetting.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15454);
        gmeSetting.transform.SetParent(gmeCanvas.transform);
        // The dialog is scaled by PanelFormScaleBase / PanelFormScale on every axis.
        gmeSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        gmeSetting.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
        gmeSetting.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = this.labObjCurve;
        gmeSetting.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = gameObject;
    }

    /// <summary>
    /// Rebuilds every table-sourced curve from table columns, then redraws all four layers. Each
    /// axis name holds a table name and a column name split at the first separator, and points pair
    /// the two columns row by row.
    /// </summary>
    public void OnButtonRefreshClick()
    {
        int i, j, k;
        LabObjectTable labTableX, labTableY;
        int iColumnX, iColumnY;
        int iCountX, iCountY;
        float fDataX, fDataY;
        string strTableX, strTableY;
        string strColumnX, strColumnY;
        string strNameX, strNameY;
        LabObjectCurve.Curve.CurveData curveData;

        for (i = 0; i < this.labObjCurve.curves.Count; ++i)
        {
            if (this.labObjCurve.curves[i].strDataSourceType != sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15152))
                continue;
            // The old points are cleared before any check, so a curve that fails a lookup below
            // ends up empty.
            this.labObjCurve.curves[i].curveDatas.Clear();
            strNameX = this.labObjCurve.curves[i].strNameX;
            strNameY = this.labObjCurve.curves[i].strNameY;
            if (strNameX == string.Empty || strNameY == string.Empty)
                continue;

            //先根据表格名称名称找到表格，再根据列名找到该表格中此列的数据!
            strTableX = strNameX.Substring(0, strNameX.IndexOf(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354)));
            strColumnX = strNameX.Substring(strNameX.IndexOf(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354)) + 1,
                strNameX.Length - strNameX.IndexOf(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354)) - 1);
            labTableX = Lab3D.FindLabObjectByShowName(strTableX) as LabObjectTable;
            iColumnX = -1;
            // A missing table or a non-table object (the as cast yields null) logs an error and
            // skips this curve.
            if (labTableX == null)
            {
                Debug.LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15506));
                continue;
            }
            for (j = 0; j < labTableX.columns.Count; ++j)
            {   //遍历table，找到表格中与传入的列名字相同的列，获取列标识
                if (labTableX.columns[j].strShowName == strColumnX)
                {
                    iColumnX = j;
                    break;
                }
            }
            if (iColumnX == -1)
            {
                Debug.LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15554));
            }

            strTableY = strNameY.Substring(0, strNameY.IndexOf(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354)));
            strColumnY = strNameY.Substring(strNameY.IndexOf(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354)) + 1,
                strNameY.Length - strNameY.IndexOf(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354)) - 1);
            labTableY = Lab3D.FindLabObjectByShowName(strTableY) as LabObjectTable;
            iColumnY = -1;
            if (labTableY == null)
            {
                Debug.LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15580));
                continue;
            }
            for (j = 0; j < labTableY.columns.Count; ++j)
            {   //遍历table，找到表格中与传入的列名字相同的列，获取列标识
                if (labTableY.columns[j].strShowName == strColumnY)
                {
                    iColumnY = j;
                    break;
                }
            }
            if (iColumnY == -1)
            {
                Debug.LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15554));
            }
            // Both columns must be found before any points are made.
            if (iColumnX == -1 || iColumnY == -1)
                continue;

            iCountX = labTableX.columns[iColumnX].recordDatas.Count;
            iCountY = labTableY.columns[iColumnY].recordDatas.Count;
            // The longer column sets the point count, and the shorter side is padded with 0.
            // Example: 5 X rows and 3 Y rows give 5 points, with Y = 0 for the last two.
            for (k = 0; k < iCountX || k < iCountY; ++k)
            {
                curveData = new LabObjectCurve.Curve.CurveData();
                if (k < iCountX)
                    fDataX = labTableX.columns[iColumnX].recordDatas[k].fData;
                else
                    fDataX = 0f;
                if (k < iCountY)
                    fDataY = labTableY.columns[iColumnY].recordDatas[k].fData;
                else
                    fDataY = 0f;

                curveData.fDataX = fDataX;
                curveData.fDataY = fDataY;

                this.labObjCurve.curves[i].curveDatas.Add(curveData);
            }
        }

        // Grid first, then legend, then both curve layers; each deletes its own children before
        // drawing.
        this.ReFreshGrid();
        this.ReFreshCurveList();
        this.ReFreshCurveTable();
        this.ReFreshCurveBL();
    }

    /// <summary>
    /// Claims the pointer and moves the panel onto the layer that Update requires before a long
    /// press can open the menu.
    /// </summary>
    public void OnMouseDown()
    {
        Lab3D.lastSelectedGmeObjName = base.gameObject.name;
        Lab3D.isMouseCtrlButton = true;
        base.gameObject.layer = LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388));
    }

    //鼠标左键up后pop出menu
    public void OnMouseUp()
    {
        // The menu opens only when Lab3D.mouseState is 2 or 3; every other state ignores the
        // release.
        if (Lab3D.mouseState == 2 || Lab3D.mouseState == 3)
        {
            this.PopMenu();
        }
    }

    /// <summary>
    /// Shows the shared pop-up menu for this panel near the pointer.
    /// </summary>
    public void PopMenu()
    {
        _PanelPopMenu_S _PanelPopMenu_S;
        int iSibling;

        cameraMain_S.gmePanelPopMenu.SetActive(true);
        this.labObjCurve.labMenu.iShowType = 2;
        _PanelPopMenu_S = cameraMain_S.gmePanelPopMenu.GetComponent<_PanelPopMenu_S>();
        // labObj is assigned before ReSetRect is called, and Lab3D.menuLabObject is set to the
        // same object.
        _PanelPopMenu_S.labObj = this.labObjCurve;
        _PanelPopMenu_S.ReSetRect();
        Lab3D.menuLabObject = this.labObjCurve;
        // The menu sits 15 px to the right of the pointer.
        cameraMain_S.gmePanelPopMenu.transform.position = Input.mousePosition + new Vector3(15, 0, 0);
        iSibling = cameraMain_S.gmePanelPopMenu.transform.parent.childCount;
        // Making it the last sibling draws it on top of the other UI under the same parent.
        cameraMain_S.gmePanelPopMenu.transform.SetSiblingIndex(iSibling - 1);
        // Releases the pointer claim set by the mouse and drag handlers.
        Lab3D.isMouseCtrlButton = false;
    }

    public void SetPropertyPanel()
    {
    }
}
