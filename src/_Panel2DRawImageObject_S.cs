/*
 * Drives a resizable 2D UI panel that shows a texture in a RawImage and can be tied to another lab
 * object. Awake builds a LabObject2DRawImage record, gives it unique names and a two-item menu,
 * and adds it to the shared Lab3D.labObjs list; Start resolves the linked object by show name and
 * forces a first Refresh. Each frame Update recolours the image and the four frame images and
 * watches a single touch for a long press. LateUpdate then applies pending data changes, keeps the
 * aspect ratio when locked, and moves the panel so it keeps its stored offset from the linked
 * object. Clicking selects the panel by moving it to the LayerLabObjectMoving layer, which decides
 * which of these branches run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Most per-object state lives in labObj2DRawImage, which other code can also reach through
/// Lab3D.labObjs; the private fields here only track frame-to-frame changes in screen size, rect
/// size and touch input.
/// </summary>
public class _Panel2DRawImageObject_S : MonoBehaviour
{
    public GameObject gmeCameraMain;
    public CameraMain_S cameraMain_S;
    GameObject gmeCanvasMain;
    public RectTransform rectTransform;
    public Image image;
    public RawImage rawImage;
    public Image ImageBK1;
    public Image ImageBK2;
    public Image ImageBK3;
    public Image ImageBK4;

    public GameObject panelControl1;
    public GameObject panelControl2;
    public GameObject panelControl3;
    public GameObject panelControl4;
    public GameObject panelControl5;
    public GameObject panelControl6;
    public GameObject panelControl7;
    public GameObject panelControl8;

    public GameObject panelZhanKai;
    public GameObject panelShouQi;
    public Text textTiShi;

    public LabObject2DRawImage labObj2DRawImage;
    /// <summary>
    /// Both start at 0, so the first LateUpdate always sees a screen size change and runs
    /// ReSetPosition once.
    /// </summary>
    float fScreenWidth;
    float fScreenHeight;
    /// <summary>
    /// Rect size from the end of the previous LateUpdate, used to detect a user resize for the
    /// aspect lock.
    /// </summary>
    float oldWidth;
    float oldHeight;

    /// <summary>
    /// Which axis drives a locked-aspect resize: 0 none chosen yet, 1 height drives width, 2 width
    /// drives height; reset to 0 whenever Lab3D.mouseState is 0.
    /// </summary>
    int iMovingType;
    /// <summary>
    /// Time used as the start of a possible long press; kept at the current time while there is not
    /// exactly one touch or the touch has moved.
    /// </summary>
    float fTouchTime;
    bool isTouchMoved;
    /// <summary>
    /// Where the current single touch began, the reference point for the 10-pixel movement test.
    /// </summary>
    Vector2 vctTouchPosition;

    void Awake()
    {
        gmeCameraMain = GameObject.Find("CameraMain");
        if (gmeCameraMain == null)
        {
            Debug.Log("先创建主摄像机。");
        }
        // Update and PopMenu later reach the shared pop-up menu through this component.
        cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();

        gmeCanvasMain = GameObject.Find("CanvasMain");
        if (gmeCanvasMain == null)
        {
            UnityEngine.Debug.LogError("No CanvasMain!");
        }
        rectTransform = gameObject.GetComponent<RectTransform>();

        labObj2DRawImage = new LabObject2DRawImage();
        labObj2DRawImage.gmeObj = gameObject;
        // The post-increment gives each panel a distinct object name and advances the shared
        // counter for the next object.
        gameObject.name = "Lab2DRawImage" + Lab3D.ObjNameNO++;
        labObj2DRawImage.name = gameObject.name;

        // Finds a show name no other registered object uses. Example: if the counter was 5 before
        // this panel, the first try is "Lab并面图5"; if another object already has it, iNo becomes 1,
        // the name becomes "Lab并面图6" and the scan restarts from the first object.
        int i, iNo = 0;
        labObj2DRawImage.showName = "Lab并面图" + (Lab3D.ObjNameNO - 1 + iNo);
        for (i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj2DRawImage)
            {
                continue;
            }
            if (labObj2DRawImage.showName == Lab3D.labObjs[i].showName)
            {
                iNo++;
                labObj2DRawImage.showName = "Lab并面图" + (Lab3D.ObjNameNO - 1 + iNo);
                // Set to -1 so the loop increment restarts the scan at index 0, because the new
                // name must be checked against every object again.
                i = -1;
            }
        }

        labObj2DRawImage.parentName = string.Empty;
        labObj2DRawImage.prefabName = "Panel2DRawImageObject";
        labObj2DRawImage.type = "Panel2DRawImageObject";
        labObj2DRawImage.position0 = transform.position;
        labObj2DRawImage.eulerAngles0 = transform.eulerAngles;
        labObj2DRawImage.scale0 = transform.localScale;

        labObj2DRawImage.isCastShadows = true;
        labObj2DRawImage.isRigidbody = false;
        labObj2DRawImage.isSeparateXZ = false;

        labObj2DRawImage.limitPXType = 0;
        labObj2DRawImage.limitPYType = 0;
        labObj2DRawImage.limitPZType = 0;

        labObj2DRawImage.limitEXType = 0;
        labObj2DRawImage.limitEYType = 0;
        labObj2DRawImage.limitEZType = 0;

        labObj2DRawImage.limitVXType = 0;
        labObj2DRawImage.limitVYType = 0;
        labObj2DRawImage.limitVZType = 0;

        labObj2DRawImage.isMenuEnable = true;
        // Two menu entries, Property and Delete, both with state 2; PopMenu passes this record to
        // the shared menu panel.
        labObj2DRawImage.labMenu = new LabMenu();
        labObj2DRawImage.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj2DRawImage.labMenu.iCount = 2;
        labObj2DRawImage.labMenu.strMenu = new string[2];
        labObj2DRawImage.labMenu.iMenuState = new int[2];
        labObj2DRawImage.labMenu.isShowing = false;
        labObj2DRawImage.labMenu.strMenu[0] = "Property";
        labObj2DRawImage.labMenu.iMenuState[0] = 2;
        labObj2DRawImage.labMenu.strMenu[1] = "Delete";
        labObj2DRawImage.labMenu.iMenuState[1] = 2;
        labObj2DRawImage.settingDialogName = "Panel2DRawImageSetting";

        // Registered only after the unique-name scan, so the scan compares against other objects
        // only.
        Lab3D.labObjs.Add(labObj2DRawImage);
    }

    void Start()
    {
        // The link is stored as a show name and turned into an object reference here, in Start,
        // after every object's Awake has registered it in Lab3D.labObjs.
        if (labObj2DRawImage.strTextLinkOtherObjectShowName != "")
        {
            labObj2DRawImage.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DRawImage.strTextLinkOtherObjectShowName);
        }
        // Forcing isChanged makes this first Refresh apply the texture, colour and stored size
        // even if nothing else has marked the record as changed.
        labObj2DRawImage.isChanged = true;
        Refresh();
    }

    /// <summary>
    /// Stores in textPosition the panel's offset from its linked object in canvas units, so
    /// LateUpdate can later place the panel at the link position minus that offset times the canvas
    /// scale.
    /// </summary>
    void ReSetPosition()
    {
        if (labObj2DRawImage.labObjTextLink != null)
        {
            if (labObj2DRawImage.labObjTextLink.gmeObj != null)
            {
                // For linked objects whose names start with these prefixes, the link's transform
                // position is used as it is; any other link is a world object whose position is
                // first projected to screen pixels by Camera.main.
                if (labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve") ||
                    labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectTrackLine") ||
                    labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable") ||
                    labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectChart"))
                {

                    // Dividing by the canvas scale keeps the offset unchanged when the canvas is
                    // scaled. Example: link at x 400, panel at x 300, canvas scale 2 gives an
                    // offset of 50.
                    labObj2DRawImage.textPosition = new Vector2(
                        (labObj2DRawImage.labObjTextLink.gmeObj.transform.position.x - labObj2DRawImage.gmeObj.transform.position.x)
                        / gmeCanvasMain.transform.localScale.x,
                        (labObj2DRawImage.labObjTextLink.gmeObj.transform.position.y - labObj2DRawImage.gmeObj.transform.position.y)
                        / gmeCanvasMain.transform.localScale.y);
                }
                else
                {
                    Vector2 worldToScreenPoint = Camera.main.WorldToScreenPoint(labObj2DRawImage.labObjTextLink.gmeObj.transform.position);

                    labObj2DRawImage.textPosition =
                    (worldToScreenPoint - (Vector2)labObj2DRawImage.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
                }
            }
            else
            {
                // The linked GameObject is gone, so the link is dropped and the panel stops
                // following it.
                labObj2DRawImage.labObjTextLink = null;
            }
        }
        else
        {
            // With no link, textPosition holds the panel's own absolute position instead of an
            // offset.
            labObj2DRawImage.textPosition = (Vector2)labObj2DRawImage.gmeObj.transform.position;
        }
    }

    //LateUpdate()表示所有Update()执行完之后再执行
    public void LateUpdate()
    {
        // Awake may run before CanvasMain exists, so the lookup is retried each frame until it
        // succeeds.
        if (gmeCanvasMain == null)
        {
            gmeCanvasMain = GameObject.Find("CanvasMain");
        }

        // On a resolution change the scale is reset to 1, the offset recomputed and isChanged set
        // so Refresh re-applies the stored size.
        if (fScreenWidth != Screen.width || fScreenHeight != Screen.height)
        {
            labObj2DRawImage.isChanged = true;
            fScreenWidth = Screen.width;
            fScreenHeight = Screen.height;
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            ReSetPosition();
        }
        // Runs every frame but returns at once unless isChanged was set.
        Refresh();

        if (Lab3D.mouseState == 0)
        {
            iMovingType = 0;
        }

        // Keeps width / height equal to fSourceScale. The axis that changed more on the first
        // changed frame drives the resize until the mouse is released. Example: fSourceScale 1.5,
        // height 100 to 120 with width unchanged gives width 180 and iMovingType 1.
        if (labObj2DRawImage.isLockScale1)
        {
            if (oldHeight != rectTransform.rect.height || oldWidth != rectTransform.rect.width)
            {
                if (iMovingType == 0)
                {
                    if (Mathf.Abs(oldHeight - rectTransform.rect.height) > Mathf.Abs(oldWidth - rectTransform.rect.width))
                    {
                        rectTransform.sizeDelta = new Vector2(rectTransform.rect.height * labObj2DRawImage.fSourceScale, rectTransform.rect.height);
                        iMovingType = 1;
                    }
                    else
                    {
                        rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, rectTransform.rect.width / labObj2DRawImage.fSourceScale);
                        iMovingType = 2;
                    }
                }
                else if (iMovingType == 1)
                {
                    rectTransform.sizeDelta = new Vector2(rectTransform.rect.height * labObj2DRawImage.fSourceScale, rectTransform.rect.height);
                }
                else if (iMovingType == 2)
                {
                    rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, rectTransform.rect.width / labObj2DRawImage.fSourceScale);
                }
            }
        }

        // Recorded after any correction, so the next frame compares against the corrected size and
        // not the raw drag size.
        oldHeight = rectTransform.rect.height;
        oldWidth = rectTransform.rect.width;
        labObj2DRawImage.fWidth_now = rectTransform.rect.width;
        labObj2DRawImage.fHeight_now = rectTransform.rect.height;

        // While the panel is selected and its text position is not locked, the user may drag it
        // freely, so the offset to the link is recomputed from wherever it now is.
        if (gameObject.layer == LayerMask.NameToLayer("LayerLabObjectMoving"))
        {
            if (labObj2DRawImage.isTextPositionLock == false)
            {
                ReSetPosition();
            }
            else if (labObj2DRawImage.labObjTextLink != null)
            {
                if (labObj2DRawImage.labObjTextLink.gmeObj != null)
                {
                    if (labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable") ||
                        labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve") ||
                        labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectTrackLine") ||
                        labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectChart"))
                    {
                        // Inverse of ReSetPosition: the panel goes to the link position minus the
                        // stored offset scaled back by the canvas scale.
                        transform.position = (Vector2)(labObj2DRawImage.labObjTextLink.gmeObj.transform.position - labObj2DRawImage.textPosition * gmeCanvasMain.transform.localScale.x);
                    }
                    else
                    {
                        transform.position = (Vector2)(Camera.main.WorldToScreenPoint(labObj2DRawImage.labObjTextLink.gmeObj.transform.position) - labObj2DRawImage.textPosition * gmeCanvasMain.transform.localScale.x);
                    }
                }
                else
                {
                    labObj2DRawImage.labObjTextLink = null;
                }
            }
            else
            {
                // Locked with no link, so the panel stays at the absolute position stored in
                // textPosition.
                transform.position = labObj2DRawImage.textPosition;
            }
        }
        else
        {
            // When not selected, a linked panel follows its link every frame; an unlinked one is
            // left where it is.
            if (labObj2DRawImage.labObjTextLink != null)
            {
                if (labObj2DRawImage.labObjTextLink.gmeObj != null)
                {
                    if (labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable") ||
                        labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve") ||
                        labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectTrackLine") ||
                        labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectChart"))
                    {
                        transform.position = (Vector2)(labObj2DRawImage.labObjTextLink.gmeObj.transform.position - labObj2DRawImage.textPosition * gmeCanvasMain.transform.localScale.x);
                    }
                    else
                    {
                        transform.position = (Vector2)(Camera.main.WorldToScreenPoint(labObj2DRawImage.labObjTextLink.gmeObj.transform.position) - labObj2DRawImage.textPosition * gmeCanvasMain.transform.localScale.x);
                    }
                }
                else
                {
                    labObj2DRawImage.labObjTextLink = null;
                }
            }
        }
    }


    //不是从父类覆写
    // Update is called once per frame
    void Update()
    {
        if (gameObject.layer == LayerMask.NameToLayer("LayerLabObjectMoving"))
        {
            // The two button panels are shown only while the panel is selected and are hidden
            // again in the other branch.
            if (panelZhanKai.activeSelf == false)
            {
                panelZhanKai.SetActive(true);
                panelShouQi.SetActive(true);
            }

            // A size larger than fWidth2 or fHeight2 on either axis selects colRawImage1,
            // otherwise colRawImage2. The frame images are not recoloured here, so the highlight
            // set by OnMouseDown stays while the panel is selected.
            if (rectTransform.rect.width > labObj2DRawImage.fWidth2 || rectTransform.rect.height > labObj2DRawImage.fHeight2)
            {
                if (labObj2DRawImage.texture2D != null)
                {
                    rawImage.color = labObj2DRawImage.colRawImage1;
                }
            }
            else if (labObj2DRawImage.texture2D != null)
            {
                rawImage.color = labObj2DRawImage.colRawImage2;
            }
        }
        else
        {
            // The frame colours follow the same size test as the image colour, but only while
            // ImageBK1 is enabled.
            if (ImageBK1.enabled == true)
            {
                if (rectTransform.rect.width > labObj2DRawImage.fWidth2 || rectTransform.rect.height > labObj2DRawImage.fHeight2)
                {
                    ImageBK1.color = labObj2DRawImage.colBG1;
                    ImageBK2.color = labObj2DRawImage.colBG1;
                    ImageBK3.color = labObj2DRawImage.colBG1;
                    ImageBK4.color = labObj2DRawImage.colBG1;
                    if (labObj2DRawImage.texture2D != null)
                    {
                        rawImage.color = labObj2DRawImage.colRawImage1;
                    }
                }
                else
                {
                    ImageBK1.color = labObj2DRawImage.colBG2;
                    ImageBK2.color = labObj2DRawImage.colBG2;
                    ImageBK3.color = labObj2DRawImage.colBG2;
                    ImageBK4.color = labObj2DRawImage.colBG2;
                    if (labObj2DRawImage.texture2D != null)
                    {
                        rawImage.color = labObj2DRawImage.colRawImage2;
                    }
                }
            }

            if (panelZhanKai.activeSelf == true)
            {
                panelZhanKai.SetActive(false);
                panelShouQi.SetActive(false);
            }
        }

        // Long-press detection for one finger: lifting it more than 0.5 seconds after fTouchTime,
        // without having moved more than 10 pixels from where it began, opens the menu if the
        // panel is selected.
        if (Input.touchCount == 1)
        {
            Touch touch1;
            touch1 = Input.GetTouch(0);
            if (touch1.phase == TouchPhase.Began)
            {
                vctTouchPosition = Input.GetTouch(0).position;
            }
            else if (touch1.phase == TouchPhase.Ended)
            {
                if ((Time.realtimeSinceStartup - fTouchTime) > 0.5 && isTouchMoved == false)
                {
                    // Resetting the time here means a second release within 0.5 seconds cannot
                    // open the menu again.
                    fTouchTime = Time.realtimeSinceStartup;
                    if (gameObject.layer == LayerMask.NameToLayer("LayerLabObjectMoving"))
                    {
                        PopMenu();
                    }
                }
            }

            // Any drift over 10 pixels restarts the timer and marks the touch as moved, which
            // blocks the menu until the touch count changes.
            if (Vector2.Distance(vctTouchPosition, Input.GetTouch(0).position) > 10)
            {
                fTouchTime = Time.realtimeSinceStartup;
                isTouchMoved = true;
            }
        }
        else
        {
            // With zero or several touches the timer keeps tracking the current time and the moved
            // flag is cleared, so the next single touch starts fresh.
            fTouchTime = Time.realtimeSinceStartup;
            isTouchMoved = false;
        }
    }

    //不是从父类覆写
    public void OnMouseDown()
    {
        // Selecting is done by moving the object to LayerLabObjectMoving, which the Update and
        // LateUpdate branches test.
        Lab3D.lastSelectedGmeObjName = gameObject.name;
        gameObject.layer = LayerMask.NameToLayer("LayerLabObjectMoving");

        // Cyan highlight on all four frame images; Update leaves these colours alone until the
        // panel leaves the selected layer.
        ImageBK1.color = new Color(0.5f, 1.0f, 1.0f, 1f);
        ImageBK2.color = new Color(0.5f, 1.0f, 1.0f, 1f);
        ImageBK3.color = new Color(0.5f, 1.0f, 1.0f, 1f);
        ImageBK4.color = new Color(0.5f, 1.0f, 1.0f, 1f);
    }
    //不是从父类覆写
    public void OnMouseUp()
    {
        // Only mouse states 2 and 3 open the menu on release.
        if (Lab3D.mouseState == 2 || Lab3D.mouseState == 3)
        {
            PopMenu();
        }
    }
    //不是从父类覆写
    public void PopMenu()
    {
        // The menu panel is shared with other objects, so it is re-bound to this record and its
        // rect recalculated before being shown.
        cameraMain_S.gmePanelPopMenu.SetActive(true);
        labObj2DRawImage.labMenu.iShowType = 2;

        _PanelPopMenu_S scriptPanelPopMenu;
        scriptPanelPopMenu = cameraMain_S.gmePanelPopMenu.GetComponent<_PanelPopMenu_S>();
        scriptPanelPopMenu.labObj = labObj2DRawImage;
        scriptPanelPopMenu.ReSetRect();
        Lab3D.menuLabObject = labObj2DRawImage;

        // Placed 15 pixels to the right of the mouse, even when PopMenu was reached from a touch
        // release.
        cameraMain_S.gmePanelPopMenu.transform.position = Input.mousePosition + new Vector3(15, 0, 0);

        int iChildCount;
        iChildCount = cameraMain_S.gmePanelPopMenu.transform.parent.childCount;
        // Making it the last sibling draws it above the other children of the same parent, since
        // later UI siblings render on top.
        cameraMain_S.gmePanelPopMenu.transform.SetSiblingIndex(iChildCount - 1);

        Lab3D.isMouseCtrlButton = false;
    }

    public void OnZhanKaiDown()
    {
        // Sets the panel to fWidth1 by fHeight1 and applies colRawImage1 and colBG1; the image
        // colour is changed only when a texture is loaded.
        rectTransform.sizeDelta = new Vector2(labObj2DRawImage.fWidth1, labObj2DRawImage.fHeight1);
        if (labObj2DRawImage.texture2D != null)
        {
            rawImage.color = labObj2DRawImage.colRawImage1;
        }
        ImageBK1.color = labObj2DRawImage.colBG1;
        ImageBK2.color = labObj2DRawImage.colBG1;
        ImageBK3.color = labObj2DRawImage.colBG1;
        ImageBK4.color = labObj2DRawImage.colBG1;
    }

    public void OnShouQiDown()
    {
        // Sets the panel to fWidth2 by fHeight2, the size at or below which Update picks
        // colRawImage2 and colBG2.
        rectTransform.sizeDelta = new Vector2(labObj2DRawImage.fWidth2, labObj2DRawImage.fHeight2);

        Debug.Log(labObj2DRawImage.fWidth2 + ", " + labObj2DRawImage.fHeight2);

        if (labObj2DRawImage.texture2D != null)
        {
            rawImage.color = labObj2DRawImage.colRawImage2;
        }
        ImageBK1.color = labObj2DRawImage.colBG2;
        ImageBK2.color = labObj2DRawImage.colBG2;
        ImageBK3.color = labObj2DRawImage.colBG2;
        ImageBK4.color = labObj2DRawImage.colBG2;
    }

    public void Refresh()
    {
        // Skips all work unless something set isChanged; the flag is cleared first, so each change
        // is applied once.
        if (labObj2DRawImage.isChanged == false)
        {
            return;
        }

        labObj2DRawImage.isChanged = false;

        if (labObj2DRawImage.texture2D == null)
        {
            // With no texture, textTiShi is shown and the image is filled with a flat grey.
            textTiShi.gameObject.SetActive(true);
            rawImage.color = new Color(0.41568628f, 0.41568628f, 0.41568628f, 1f);
        }
        else
        {
            textTiShi.gameObject.SetActive(false);
            rawImage.color = labObj2DRawImage.colRawImage1;
            rawImage.texture = labObj2DRawImage.texture2D;
        }

        // Reapplies the saved size, then syncs oldWidth and oldHeight so the next LateUpdate does
        // not treat this change as a user resize under the aspect lock.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(labObj2DRawImage.fWidth_now, labObj2DRawImage.fHeight_now);
        oldWidth = labObj2DRawImage.fWidth_now;
        oldHeight = labObj2DRawImage.fHeight_now;
    }

    //不是从父类覆写
    public void SetPropertyPanel()
    {

    }
    /// <summary>
    /// Coroutine that loads one PNG from a fixed file URL and, on success, copies its pixels into a
    /// new Texture2D with mipmaps updated and bilinear filtering before showing it in the RawImage.
    /// </summary>
    IEnumerator GetImage()
    {
        WWW www;
        Texture2D tex2DTmp;
        www = new WWW("file:///Image/666.png");
        // Yielding the WWW object suspends the coroutine until the download finishes or fails.
        yield return www;

        Debug.Log(www.ToString() + www.url);

        // An empty error string means the load succeeded.
        if (www != null && string.IsNullOrEmpty(www.error))
        {
            tex2DTmp = new Texture2D(www.texture.width, www.texture.height);
            tex2DTmp.SetPixels(www.texture.GetPixels());
            tex2DTmp.Apply(true);
            tex2DTmp.filterMode = FilterMode.Bilinear;

            rawImage.texture = tex2DTmp;
            Debug.Log("666.png");
        }
        else
        {
            Debug.Log(" 未加载图片，www.error:");
        }
    }
}
