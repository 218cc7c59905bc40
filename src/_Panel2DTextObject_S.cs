/*
 * Drives one 2D text label on a UI canvas. It registers a LabObject with default settings in
 * Lab3D.labObjs and draws its text with the font, style, colour, shadow and background stored on
 * that object. It keeps the panel either at its own position or at a stored offset from a linked
 * object. Refresh rebuilds the layout only when a tracked setting changes, turning each marker
 * pair into an input field laid over the gap, and it substitutes program variables into the shown
 * text every frame. LateUpdate calls Refresh and then places the panel, while Update and the mouse
 * handlers select the label and open the shared pop-up menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Globalization;
using UnityEngine.UI;
public class _Panel2DTextObject_S:MonoBehaviour
{
    public LabObject labObj;        //对象参数属性
    public GameObject gmeText;      //对象文本
    public Text uiText;             //对象文本UIText组件
    public Shadow shadow;           //对象文本Shadow组件
    public Outline outLine;         //Outline组件用于绘制描边
    public GameObject gmeCenter;    //中心点
    public GameObject gmeInputFieldSource;    //renInputField源，用于主窗口修改是否实时同步

    public GameObject gmeCameraMain;
    public CameraMain_S cameraMain_S;
    GameObject gmeCanvasMain;   //自动查找画布CanvasMain

    public GameObject text_Arial;   //字型Arial
    public GameObject text_simhei;  //字型黑体
    public GameObject text_simkai;  //字型楷体
    Font font_Arial;
    Font font_simhei;
    Font font_simkai;

    /// <summary>
    /// The code treats this as a long-press timer. It is reset in every frame without exactly one
    /// touch and whenever the touch moves, so at release the elapsed time equals how long the press
    /// was held still.
    /// </summary>
    float fTouchTime;       //双击文本特效，用时间控制
    bool isTouchMoved;      //拖动状态时，不触发文本面板
    /// <summary>
    /// Where the current touch began. Update compares later positions with it against a 10-pixel
    /// threshold.
    /// </summary>
    Vector2 vctTouchPosition;

    /// <summary>
    /// Both start at 0, so the first LateUpdate takes the resize branch and computes the offset
    /// once.
    /// </summary>
    float fScreenWidth;     //实时监控屏幕宽度，变化时处理文字位置
    float fScreenHeight;    //实时监控屏幕高度，变化时处理文字位置
    /// <summary>
    /// These copies of the labObj text settings let Refresh detect a change by comparing values. A
    /// mismatch in any of them triggers a full rebuild.
    /// </summary>
    string oldTextString;   //原始文字值
    string oldFontName;     //原始字型
    string oldFontStyle;    //原始字型样式
    float oldTextSize;      //原始字号
    float oldTextLineSpace; //原始层距
    /// <summary>
    /// Holds the text after marker processing, with markers turned into full-width spaces. It
    /// persists between Refresh calls and is the base for variable substitution.
    /// </summary>
    string strExchange;     //参与处理的变量
    private void Awake()
    {
        // i counts how many show names were skipped because another registered object already uses
        // them.
        int i = 0;
        gmeCameraMain = GameObject.Find(Lab3D.strLanguage[145]);
        if (gmeCameraMain == null)
            Debug.Log(Lab3D.strLanguage[75]);
        cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();
        gmeCanvasMain = GameObject.Find(Lab3D.strLanguage[146]);
        if (gmeCanvasMain == null)
            Debug.LogError(Lab3D.strLanguage[121]);
        shadow = gmeText.GetComponent<Shadow>();
        text_Arial = GameObject.Find(Lab3D.strLanguage[148]);
        text_simhei = GameObject.Find(Lab3D.strLanguage[149]);
        text_simkai = GameObject.Find(Lab3D.strLanguage[150]);
        // Fonts are taken from three helper Text objects found by name, and Refresh chooses among
        // them by labObj.textFont.
        font_Arial = text_Arial.GetComponent<Text>().font;
        font_simhei = text_simhei.GetComponent<Text>().font;
        font_simkai = text_simkai.GetComponent<Text>().font;

        labObj = new LabObject();
        labObj.gmeObj = gameObject;
        // ObjNameNO is post-incremented, so ObjNameNO - 1 below is the number just used in the
        // object name.
        gameObject.name = Lab3D.strLanguage[225] + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;
        labObj.showName = Lab3D.strLanguage[66] + (Lab3D.ObjNameNO - 1 + i);
        // Setting j to -1 restarts the scan from the first object after each clash, so the final
        // show name is unique among registered objects. For example, if number 5 is taken, the
        // name moves to 6 and the whole list is checked again.
        for (int j = 0; j < Lab3D.labObjs.Count; j++)
        {
            if (Lab3D.labObjs[j] != labObj && labObj.showName == Lab3D.labObjs[j].showName)
            {
                i++;
                labObj.showName = Lab3D.strLanguage[66] + (Lab3D.ObjNameNO - 1 + i);
                j = -1;
            }
        }
        labObj.parentName = string.Empty;
        labObj.prefabName = Lab3D.strLanguage[206];
        labObj.type = Lab3D.strLanguage[170];
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isSeparateXZ = false;
        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;
        labObj.textString = Lab3D.strLanguage[76];
        labObj.textColor = new Color(1, 1, 1, 1);
        labObj.textSize = 15f;
        labObj.isTextActive = true;
        labObj.isTextShadow = true;
        labObj.isText3D = false;
        labObj.textEulerAngles = Vector3.zero;
        labObj.textShadowColor = new Color(0, 0, 0, 0);
        labObj.textFont = Lab3D.strLanguage[356];
        labObj.textFontStyle = Lab3D.strLanguage[103];
        labObj.textBGColor = new Color(1, 1, 1, 0.125f);
        labObj.iTextLookAtType = 0;
        labObj.strTextLinkOtherObjectShowName = string.Empty;
        labObj.isMenuEnable = true;
        // The menu has two entries, both with state 2. PopMenu hands this object to the shared
        // menu panel.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = Lab3D.strLanguage[72];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = Lab3D.strLanguage[73];
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = Lab3D.strLanguage[207];
        // Once registered, this object is part of the list that later objects' show-name scans
        // check.
        Lab3D.labObjs.Add(labObj);
    }
    private void Start()
    {
        // The link is stored by show name and resolved here once. After this, ReSetPosition and
        // LateUpdate work only with labObjTextLink.
        if (labObj.strTextLinkOtherObjectShowName != string.Empty)
            labObj.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj.strTextLinkOtherObjectShowName);
        // Forcing isChanged makes the first Refresh apply colours, shadow and panel size even when
        // no text setting differs from the caches.
        labObj.isChanged = true;
        Refresh();
    }
    private void Update()
    {
        // The outline shows only while the label is on the labObject3D layer, which OnMouseDown
        // assigns, and is also the last selected object.
        if (gameObject.layer == LayerMask.NameToLayer("labObject3D") && Lab3D.lastSelectedGmeObjName == gameObject.name)
            outLine.enabled = true;
        else
            outLine.enabled = false;

        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                vctTouchPosition = Input.GetTouch(0).position;
            }
            else
            {
                Touch touch2 = Input.GetTouch(0);
                // A release opens the menu only if the press lasted over half a second and never
                // moved more than 10 pixels from where it began.
                if (touch2.phase == TouchPhase.Ended && Time.realtimeSinceStartup - fTouchTime > 0.5f && !isTouchMoved)
                {
                    fTouchTime = Time.realtimeSinceStartup;
                    if (gameObject.layer == LayerMask.NameToLayer("labObject3D"))
                        PopMenu();
                }
            }
            // Moving over 10 pixels marks the touch as a drag and restarts the timer, so the
            // release after a drag opens no menu.
            if (Vector2.Distance(vctTouchPosition, Input.GetTouch(0).position) > 10)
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
    /// Stores in textPosition where the label should sit. When unlinked, this is its own 2D
    /// position. Otherwise it is its offset from the linked object divided by the canvas scale,
    /// which LateUpdate multiplies back when following the link.
    /// </summary>
    private void ReSetPosition()
    {
        if (labObj.labObjTextLink == null)
        {
            labObj.textPosition = (Vector2)labObj.gmeObj.transform.position;
            return;
        }
        // A link whose GameObject was destroyed compares equal to null in Unity. The link is
        // dropped and the label stays where it is.
        if (labObj.labObjTextLink.gmeObj == null)
        {
            labObj.labObjTextLink = null;
            return;
        }
        string strLinkName = labObj.labObjTextLink.gmeObj.name;
        // Links whose names start with these prefixes use their transform position directly. Any
        // other link is first projected from world to screen space by the main camera.
        if (strLinkName.StartsWith("LabObjectTable") || strLinkName.StartsWith("LabObjectCurve") || strLinkName.StartsWith(Lab3D.strLanguage[175]) || strLinkName.StartsWith(Lab3D.strLanguage[179]))
        {
            // For example, with canvas scale 0.5 and the link 100 units to the right of the label,
            // the stored x offset is 200.
            labObj.textPosition = new Vector2((labObj.labObjTextLink.gmeObj.transform.position.x - labObj.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x, (labObj.labObjTextLink.gmeObj.transform.position.y - labObj.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);
        }
        else
        {
            Vector2 vector2 = Camera.main.WorldToScreenPoint(labObj.labObjTextLink.gmeObj.transform.position);
            labObj.textPosition = (vector2 - (Vector2)labObj.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
        }
    }
    /// <summary>
    /// Runs Refresh every frame, then places the label by priority. A selected, unlocked label
    /// records its current position as the new offset. Otherwise an unlinked label returns to
    /// textPosition only when on the selected layer, and a linked label follows its link.
    /// </summary>
    public void LateUpdate()
    {
        if (fScreenWidth != Screen.width || fScreenHeight != Screen.height)
        {
            labObj.isChanged = true;
            fScreenWidth = Screen.width;
            fScreenHeight = Screen.height;
            transform.localScale = new Vector3(1, 1, 1);
            ReSetPosition();
        }
        Refresh();
        bool isLayer3D = gameObject.layer == LayerMask.NameToLayer("labObject3D");
        if (isLayer3D && !labObj.isTextPositionLock)
        {
            ReSetPosition();
        }
        else if (labObj.labObjTextLink == null)
        {
            if (isLayer3D)
                transform.position = labObj.textPosition;
        }
        else if (labObj.labObjTextLink.gmeObj == null)
        {
            labObj.labObjTextLink = null;
        }
        else
        {
            Vector3 vctLinkPosition = labObj.labObjTextLink.gmeObj.transform.position;
            string strLinkName = labObj.labObjTextLink.gmeObj.name;
            if (!(strLinkName.StartsWith("LabObjectTable") || strLinkName.StartsWith("LabObjectCurve") || strLinkName.StartsWith(Lab3D.strLanguage[175]) || strLinkName.StartsWith(Lab3D.strLanguage[179])))
                vctLinkPosition = Camera.main.WorldToScreenPoint(vctLinkPosition);
            // This is the inverse of ReSetPosition: the link position minus the stored offset
            // times the canvas x scale. The label therefore keeps its spacing from the link as the
            // link moves or the canvas scales.
            transform.position = (Vector2)(vctLinkPosition - labObj.textPosition * gmeCanvasMain.transform.localScale.x);
        }
    }
    //刷新文本
    public void Refresh()
    {
        int iOpenMarker, iCloseMarker;
        string strSpanFill, strShown, strBefore, strAfter, forStr, fun_str;
        Vector3 WPos1, WPos2;
        float charH, CharWidth;
        GameObject gmeInputField;
        // A full rebuild runs only when a cached setting differs or isChanged is set. It reapplies
        // font settings, removes the input fields from the previous build and creates new ones for
        // the marker pairs.
        if (oldTextString != labObj.textString || oldTextSize != labObj.textSize || oldFontName != labObj.textFont || oldFontStyle != labObj.textFontStyle || oldTextLineSpace != labObj.textLineSpace || labObj.isChanged)
        {
            labObj.isChanged = true;
            oldTextString = labObj.textString;
            strExchange = oldTextString;
            oldTextSize = labObj.textSize;
            oldFontName = labObj.textFont;
            oldFontStyle = labObj.textFontStyle;
            oldTextLineSpace = labObj.textLineSpace;
            uiText.fontSize = (int)oldTextSize;
            uiText.lineSpacing = oldTextLineSpace;
            // A font or style name that matches none of these strings leaves the current font or
            // style unchanged.
            if (labObj.textFont == Lab3D.strLanguage[355])
                uiText.font = font_Arial;
            else if (labObj.textFont == Lab3D.strLanguage[356])
                uiText.font = font_simhei;
            else if (labObj.textFont == Lab3D.strLanguage[357])
                uiText.font = font_simkai;
            if (labObj.textFontStyle == Lab3D.strLanguage[103])
                uiText.fontStyle = FontStyle.Normal;
            else if (labObj.textFontStyle == Lab3D.strLanguage[360])
                uiText.fontStyle = FontStyle.Bold;
            else if (labObj.textFontStyle == Lab3D.strLanguage[358])
                uiText.fontStyle = FontStyle.Italic;
            else if (labObj.textFontStyle == Lab3D.strLanguage[359])
                uiText.fontStyle = FontStyle.BoldAndItalic;
            uiText.text = oldTextString;

            // DestroyImmediate removes the child at once, so i steps back to revisit the index the
            // next child moves into. Inactive children with that name are kept.
            for (int i = 0; i < gmeText.transform.childCount; i++)
            {
                GameObject gmeChild = gmeText.transform.GetChild(i).gameObject;
                if (gmeChild.name.StartsWith(Lab3D.strLanguage[378]) && gmeChild.activeSelf)
                {
                    DestroyImmediate(gmeChild);
                    i--;
                }
            }

            // Each pass handles the first marker pair in strExchange, then replaces both markers
            // with full-width spaces so the next IndexOf finds the following pair. The loop ends
            // when no open marker precedes a close marker. Markers are handled as single
            // characters.
            while (true)
            {
                iOpenMarker = strExchange.IndexOf(Lab3D.strLanguage[376]);
                iCloseMarker = strExchange.IndexOf(Lab3D.strLanguage[377]);
                if (iOpenMarker < 0 || iCloseMarker < 0 || iCloseMarker <= iOpenMarker)
                    break;
                // forStr is the text between the markers with full-width spaces removed, and it
                // becomes the field's strBLName. The gap is refilled with strLanguage[362] plus
                // one full-width space for each full-width space that was inside.
                forStr = strExchange.Substring(iOpenMarker + 1, iCloseMarker - iOpenMarker - 1).Replace("　", string.Empty);
                strSpanFill = Lab3D.strLanguage[362];
                for (int j = iOpenMarker + 1; j < iCloseMarker; j++)
                {
                    if (strExchange.Substring(j, 1) == "　")
                        strSpanFill += "　";
                }
                strBefore = strExchange.Substring(0, iOpenMarker);
                strAfter = strExchange.Substring(iCloseMarker + 1, strExchange.Length - iCloseMarker - 1);
                // The markers stay in the displayed text for now, so character indices iOpenMarker and
                // iCloseMarker still point at them when their glyph positions are measured.
                strExchange = strBefore + Lab3D.strLanguage[376] + strSpanFill + Lab3D.strLanguage[377] + strAfter;
                uiText.text = strExchange;
                strExchange = strExchange.Remove(iOpenMarker, 1);
                strExchange = strExchange.Insert(iOpenMarker, "　");
                // The close marker's index is looked up again because the gap now holds the refill
                // rather than the original text.
                iCloseMarker = strExchange.IndexOf(Lab3D.strLanguage[377]);
                strExchange = strExchange.Remove(iCloseMarker, 1);
                strExchange = strExchange.Insert(iCloseMarker, "　");
                WPos1 = CalculateCharPos(transform.parent.GetComponent<Canvas>(), uiText, iOpenMarker);
                WPos2 = CalculateCharPos(transform.parent.GetComponent<Canvas>(), uiText, iCloseMarker);
                // A pair whose markers fall on different lines gets no input field. Its markers
                // are already replaced, so the loop moves on to the next pair.
                if (WPos1.y != WPos2.y)
                    continue;
                charH = CalculateCharHeight(transform.parent.GetComponent<Canvas>(), uiText, iOpenMarker);
                CharWidth = CalculateCharWidth(transform.parent.GetComponent<Canvas>(), uiText, iOpenMarker);
                gmeInputField = Instantiate(gmeInputFieldSource);
                gmeInputField.SetActive(true);
                gmeInputField.transform.SetParent(gmeText.transform);
                gmeInputField.transform.localScale = new Vector3(1, 1, 1);
                // Position scales with the canvas and with textSize relative to 15, the default
                // from Awake. For example, at canvas scale 1 and textSize 30, marker centres at
                // (-20,5) and (20,5) give a local position of (0, 4.18).
                gmeInputField.transform.localPosition = (WPos1 + WPos2) / 2 * gmeCanvasMain.transform.localScale.x * 0.418f / 15f * oldTextSize;
                // Width covers the span between the marker centres plus two character widths, and
                // height covers two character heights. For example, a 40-unit span with character
                // width 10, at scale 1 and size 15, gives a width of 60 * 0.4 = 24.
                gmeInputField.GetComponent<RectTransform>().sizeDelta = new Vector2((WPos2.x - WPos1.x + CharWidth * 2) * gmeCanvasMain.transform.localScale.x * 0.4f / 15f * oldTextSize, charH * 2 * gmeCanvasMain.transform.localScale.y * 0.32f / 15f * oldTextSize);
                gmeInputField.GetComponent<InputField>().textComponent.fontSize = (int)labObj.textSize;
                gmeInputField.GetComponent<_Panel2DText_InputFieldSource_S>().strBLName = forStr;
            }
        }

        // Substitution starts from the persisted strExchange, so variable values update every
        // frame even when no rebuild ran.
        strShown = strExchange;
        for (int iBL = 0; iBL < LabProgram.BLs.Count; iBL++)
        {
            // Each token, the variable name between strLanguage[352] and [353], is replaced
            // wherever it appears, with variables applied in list order.
            if (strShown.Contains(Lab3D.strLanguage[352] + LabProgram.BLs[iBL].name + Lab3D.strLanguage[353]))
            {
                // A strValue that does not parse as a float is shown as it is.
                float fValue;
                // Parsing tries the invariant culture first and falls back to the current culture.
                // A parsed number is reformatted with Lab3D.strNumberRule.
                if (float.TryParse(LabProgram.BLs[iBL].strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out fValue) || float.TryParse(LabProgram.BLs[iBL].strValue, NumberStyles.Float, CultureInfo.CurrentCulture, out fValue))
                    fun_str = fValue.ToString(Lab3D.strNumberRule);
                else
                    fun_str = LabProgram.BLs[iBL].strValue;
                strShown = strShown.Replace(Lab3D.strLanguage[352] + LabProgram.BLs[iBL].name + Lab3D.strLanguage[353], fun_str);
            }
        }
        // A change in a substituted value alone is enough to push the new text and resize the
        // panel.
        if (strShown != uiText.text)
            labObj.isChanged = true;
        if (!labObj.isChanged)
            return;

        labObj.isChanged = false;
        uiText.text = strShown;
        uiText.color = labObj.textColor;
        shadow.effectColor = labObj.textShadowColor;
        // The shadow is offset by fShadowDeep to the right and downwards.
        shadow.effectDistance = new Vector2(labObj.fShadowDeep, -labObj.fShadowDeep);
        GetComponent<Image>().color = labObj.textBGColor;
        RectTransform rectTransformPanel = gameObject.GetComponent<RectTransform>();
        // When Lab3D.iPlayStation is 0 or 2, the panel fits the text with 4 units of padding per
        // side. Otherwise it is resized only when the text grows wider, so its width never shrinks
        // there.
        if (Lab3D.iPlayStation == 0 || Lab3D.iPlayStation == 2)
            rectTransformPanel.sizeDelta = new Vector2(uiText.preferredWidth + 8f, uiText.preferredHeight + 8f);
        else if (uiText.preferredWidth + 8f > rectTransformPanel.sizeDelta.x)
            rectTransformPanel.sizeDelta = new Vector2(uiText.preferredWidth + 8f, uiText.preferredHeight + 8f);
    }
    /// <summary>
    /// Clicking selects the label: Update then keeps its outline on, and LateUpdate treats its
    /// current position as the new offset unless the position is locked.
    /// </summary>
    public void OnMouseDown()
    {
        Lab3D.lastSelectedGmeObjName = gameObject.name;
        gameObject.layer = LayerMask.NameToLayer("labObject3D");
        outLine.enabled = true;
        Lab3D.strDebug = string.Empty;
    }
    public void OnMouseUp()
    {
        // The menu opens on release only when Lab3D.mouseState is 2 and Lab3D.iShowModalLevel is
        // 0.
        if (Lab3D.mouseState == 2 && Lab3D.iShowModalLevel == 0)
            PopMenu();
    }
    /// <summary>
    /// Reuses the single pop-up panel held by CameraMain_S. It points the panel at this labObj,
    /// rebuilds its rect and places it 15 pixels right of the pointer.
    /// </summary>
    public void PopMenu()
    {
        _PanelPopMenu_S panelPopMenu_S;
        int iChildCount;
        cameraMain_S.gmePanelPopMenu.SetActive(true);
        labObj.labMenu.iShowType = 2;
        panelPopMenu_S = cameraMain_S.gmePanelPopMenu.GetComponent<_PanelPopMenu_S>();
        panelPopMenu_S.labObj = labObj;
        panelPopMenu_S.ReSetRect();
        Lab3D.menuLabObject = labObj;
        cameraMain_S.gmePanelPopMenu.transform.position = Input.mousePosition + new Vector3(15f, 0f, 0f);
        iChildCount = cameraMain_S.gmePanelPopMenu.transform.parent.childCount;
        // Moving the panel to the last sibling index draws it above its siblings in the UI.
        cameraMain_S.gmePanelPopMenu.transform.SetSiblingIndex(iChildCount - 1);
        Lab3D.isMouseCtrlButton = false;
    }
    public void SetPropertyPanel()
    {
    }
    /// <summary>
    /// Lays out the text's current string afresh with its own generation settings and returns the
    /// centre of the glyph quad at targetCharIndex, with the canvas scale factor divided out. Each
    /// character owns four consecutive vertices, so the quad starts at index * 4, and the vertex
    /// list must contain that quad.
    /// </summary>
    private Vector3 CalculateCharPos(UnityEngine.Canvas targetCanvas, UnityEngine.UI.Text targetText, int targetCharIndex)
    {
        string strText = targetText.text;
        TextGenerator textGenerator = new TextGenerator(strText.Length);
        Vector2 size = targetText.GetComponent<RectTransform>().rect.size;
        textGenerator.Populate(strText, targetText.GetGenerationSettings(size));
        int index = targetCharIndex * 4;
        UIVertex verte = textGenerator.verts[index];
        Vector3 vctCorner0 = verte.position / targetCanvas.scaleFactor;
        verte = textGenerator.verts[index + 1];
        Vector3 vctCorner1 = verte.position / targetCanvas.scaleFactor;
        verte = textGenerator.verts[index + 2];
        Vector3 vctCorner2 = verte.position / targetCanvas.scaleFactor;
        verte = textGenerator.verts[index + 3];
        Vector3 vctCorner3 = verte.position / targetCanvas.scaleFactor;
        return (vctCorner0 + vctCorner1 + vctCorner2 + vctCorner3) / 4;
    }
    /// <summary>
    /// Uses the same fresh layout as CalculateCharPos. The first and third vertices are opposite
    /// corners of the glyph quad, so their y difference is the glyph height.
    /// </summary>
    private float CalculateCharHeight(UnityEngine.Canvas targetCanvas, UnityEngine.UI.Text targetText, int targetCharIndex)
    {
        string strText = targetText.text;
        TextGenerator textGenerator = new TextGenerator(strText.Length);
        Vector2 size = targetText.GetComponent<RectTransform>().rect.size;
        textGenerator.Populate(strText, targetText.GetGenerationSettings(size));
        int index = targetCharIndex * 4;
        UIVertex verte = textGenerator.verts[index];
        Vector3 vctCorner0 = verte.position / targetCanvas.scaleFactor;
        verte = textGenerator.verts[index + 2];
        Vector3 vctCorner2 = verte.position / targetCanvas.scaleFactor;
        return vctCorner0.y - vctCorner2.y;
    }
    /// <summary>
    /// Uses the same fresh layout and opposite corners as CalculateCharHeight, taking their x
    /// difference as the glyph width.
    /// </summary>
    private float CalculateCharWidth(UnityEngine.Canvas targetCanvas, UnityEngine.UI.Text targetText, int targetCharIndex)
    {
        string strText = targetText.text;
        TextGenerator textGenerator = new TextGenerator(strText.Length);
        Vector2 size = targetText.GetComponent<RectTransform>().rect.size;
        textGenerator.Populate(strText, targetText.GetGenerationSettings(size));
        int index = targetCharIndex * 4;
        UIVertex verte = textGenerator.verts[index];
        Vector3 vctCorner0 = verte.position / targetCanvas.scaleFactor;
        verte = textGenerator.verts[index + 2];
        Vector3 vctCorner2 = verte.position / targetCanvas.scaleFactor;
        return vctCorner2.x - vctCorner0.x;
    }
}
