/*
 * Edits the text settings of the lab object that was last selected in the scene. Start finds that
 * object, turns off its outline, and loads its text, colors, shadow depth, font, size, line
 * spacing, link target and lock flag into the panel's widgets. OnApply checks the notes and the
 * font size, writes the widget values back to the object, and works out where the text sits
 * relative to any linked object. OnOkClick runs OnApply and reads the shared isApplyOK flag to
 * decide whether to close the panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class _Panel2DTextObjectSetting_S : MonoBehaviour {
  /// <summary>
  /// Looked up in Start from the last selected name; when no object matches, Start returns before
  /// loading any widget.
  /// </summary>
  private LabObject labObj;

  /// <summary>
  /// Its localScale turns world-space offsets into canvas pixels in OnApply.
  /// </summary>
  private GameObject gmeCanvasMain;

  public Text textTitle;

  public InputField inputFieldNotes;

  public Image imageTextColor;

  public Image imageBGColor;

  public Image imageTextShadowColor;

  public Slider sliderShadowDeep;

  public Dropdown dropDownFontName;

  public Dropdown dropDownFontStyle;

  public InputField inputFieldFontSize;

  public Slider sliderLineSpace;

  public Dropdown dropDownRelativeType;

  public Toggle toggleIsTextPositionLock;

  /// <summary>
  /// OnApply clears this flag first and sets it only after every check has passed and every value
  /// has been written.
  /// </summary>
  private bool isApplyOK;

  private void Start() {
    gmeCanvasMain = GameObject.Find(GameMain_S.GetTagName(GameMain_S.Tags.GmeCanvasMain));
    if (gmeCanvasMain == null) {
      Debug.LogError("gmeCanvasMain not found");
    }
    labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
    if (labObj == null) {
      return;
    }

    // 关闭自身的轮廓描述
    labObj.gmeObj.GetComponent<Outline>().enabled = false;

    textTitle.text = labObj.showName;
    inputFieldNotes.text = labObj.textString;

    imageTextColor.color = labObj.textColor;
    imageBGColor.color = labObj.textBGColor;
    imageTextShadowColor.color = labObj.textShadowColor;

    // For example, a shadow depth of 8 gives a slider value of 2, and OnApply cubes it back to
    // 2*2*2 = 8.
    sliderShadowDeep.value = Mathf.Pow(labObj.fShadowDeep, 1.0f / 3.0f); // 用立方根处理，为了触发器的拉动，不至于过于灵敏

    int nCount;
    // The option is matched by exact text; if none matches, the dropdown keeps its current value,
    // and OnApply then stores that option's text.
    for (nCount = 0; nCount < dropDownFontName.options.Count; nCount ++) {
      if (dropDownFontName.options[nCount].text == labObj.textFont) {
        dropDownFontName.value = nCount;
        break;
      }
    }

    for (nCount = 0; nCount < dropDownFontStyle.options.Count; nCount ++) {
      if (dropDownFontStyle.options[nCount].text == labObj.textFontStyle) {
        dropDownFontStyle.value = nCount;
        break;
      }
    }

    // F0 rounds to a whole number, so a size of 12.6 is shown as 13, and applying without editing
    // stores 13.
    inputFieldFontSize.text = labObj.textSize.ToString("F0");
    sliderLineSpace.value = labObj.textLineSpace;

    // The list is rebuilt with the empty choice at index 0, followed by every other object's
    // showName, so an object cannot pick itself.
    dropDownRelativeType.options.Clear();

    UnityEngine.UI.Dropdown.OptionData item;

    item = new Dropdown.OptionData();
    item.text = GameMain_S.DefKongNameForPanel2DTextObjectSetting;
    dropDownRelativeType.options.Add(item);

    for (nCount = 0; nCount < Lab3D.labObjs.Count; nCount ++) {
      if (Lab3D.labObjs[nCount] == labObj) continue;

      item = new Dropdown.OptionData();
      item.text = Lab3D.labObjs[nCount].showName;
      dropDownRelativeType.options.Add(item);
            
    }

    // When several objects share a showName, the first matching option is selected.
    dropDownRelativeType.value = 0;
    if (labObj.labObjTextLink != null) {
      int nCount2;
      for (nCount2 = 0; nCount2 < dropDownRelativeType.options.Count; nCount2 ++) {
        if (dropDownRelativeType.options[nCount2].text == labObj.labObjTextLink.showName) {
          dropDownRelativeType.value = nCount2;
          break;
        }
      }
    }
    toggleIsTextPositionLock.isOn = labObj.isTextPositionLock;
  }

  private void Update () {}

  public void OnImageTextColorClick() {
    // The picker receives the swatch's GameObject and its current color; OnApply reads the colors
    // from the swatch images.
    CameraMain_S cmcsCameraMainCS = GameObject.Find(GameMain_S.GetTagName(GameMain_S.Tags.CameraMain)).GetComponent<CameraMain_S>();
    cmcsCameraMainCS.ShowColorBox(imageTextColor.gameObject, imageTextColor.color);  
  }

  public void OnImageTextGBColorClick() {
    CameraMain_S cmcsCameraMainCS = GameObject.Find(GameMain_S.GetTagName(GameMain_S.Tags.CameraMain)).GetComponent<CameraMain_S>();
    cmcsCameraMainCS.ShowColorBox(imageBGColor.gameObject, imageBGColor.color);   
  }

  public void OnImageShadowColor() {
    CameraMain_S cmcsCameraMainCS = GameObject.Find(GameMain_S.GetTagName(GameMain_S.Tags.CameraMain)).GetComponent<CameraMain_S>();
    cmcsCameraMainCS.ShowColorBox(imageTextShadowColor.gameObject, imageTextShadowColor.color);     
  }

  public void OnOkClick() {
    OnApply();
    // If any check fails, the panel stays open with its message box showing.
    if (isApplyOK) {
      Destroy(gameObject);
    }
  }

  public void OnApply() {
    isApplyOK = false;
    // The checks run in order: empty notes, a size that cannot be parsed, then a size outside
    // 5–100 inclusive. Each one returns before labObj is touched, so a failed apply leaves the
    // object unchanged.
    if (inputFieldNotes.text == string.Empty) {
      Lab3D.ShowMessageBox(GameMain_S.MBText01, GameMain_S.MBText11, 0, inputFieldNotes);
      return;
    }

    float fTextSize;
    if (!float.TryParse(inputFieldFontSize.text, out fTextSize)) {
      Lab3D.ShowMessageBox(GameMain_S.MBText01, GameMain_S.MBText12, 0, inputFieldFontSize);
      return;
    }
    if (fTextSize < 5 || fTextSize > 100) {
      Lab3D.ShowMessageBox(GameMain_S.MBText01, GameMain_S.MBText13, 0, inputFieldFontSize);
      return;
    }

    labObj.textString = inputFieldNotes.text;


    labObj.textColor = imageTextColor.color;
    labObj.textBGColor = imageBGColor.color;
    labObj.textShadowColor = imageTextShadowColor.color;

    labObj.fShadowDeep = sliderShadowDeep.value * sliderShadowDeep.value * sliderShadowDeep.value;

    labObj.textFont = dropDownFontName.options[dropDownFontName.value].text;
    labObj.textFontStyle =dropDownFontStyle.options[dropDownFontStyle.value].text;

    labObj.textSize = fTextSize;
    labObj.textLineSpace = sliderLineSpace.value;

    labObj.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;
    if (labObj.strTextLinkOtherObjectShowName != GameMain_S.DefKongNameForPanel2DTextObjectSetting) {
      // If the lookup by showName finds nothing, the link becomes null and textPosition keeps its
      // old value.
      labObj.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj.strTextLinkOtherObjectShowName);

      if (labObj.labObjTextLink != null) {
        string strLinkName = labObj.labObjTextLink.gmeObj.name;
        // For these kinds of objects, the difference in world position is divided per axis by the
        // canvas scale. For example, a link at x 3 and text at x 1 with a scale of 0.01 give 200
        // pixels.
        if (strLinkName.StartsWith("LabObjectTable")
          || strLinkName.StartsWith("LabObjectCurve")
          || strLinkName.StartsWith(GameMain_S.LabObjectPrefabNameLine)
          || strLinkName.StartsWith(GameMain_S.LabObjectPrefabNameTable)) {
          // 将位置调整为像素。
          labObj.textPosition = new Vector2(
            (labObj.labObjTextLink.gmeObj.transform.position.x - labObj.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
            (labObj.labObjTextLink.gmeObj.transform.position.y - labObj.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y
            );
        } else {
          // For other objects, the linked object is projected to a screen point, and the offset
          // from the text object is divided by the canvas x scale on both axes.
          Vector2 vecPoint2D = Camera.main.WorldToScreenPoint(labObj.labObjTextLink.gmeObj.transform.position);
          labObj.textPosition = (vecPoint2D - new Vector2(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y))/ gmeCanvasMain.transform.localScale.x;
        }
      }
    } else {
      // 如果是空值
      labObj.textPosition = new Vector2(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y);
      // With the empty choice, textPosition holds the object's own x and y rather than an offset.
      labObj.labObjTextLink = null;
    }
    labObj.isTextPositionLock = toggleIsTextPositionLock.isOn;
    labObj.isChanged = true;

    isApplyOK = true;
  }
}
