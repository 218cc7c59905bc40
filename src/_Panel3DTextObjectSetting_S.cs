/*
 * Backs a settings panel that edits the text label of the lab object last selected in Lab3D. Start
 * looks that object up once and copies its text, colours, font, size, line spacing, link target,
 * lock flag and facing mode into the UI controls. It also rebuilds the link dropdown from the
 * other LabObjectNewton objects. The two colour handlers open CameraMain_S's colour box on the
 * swatch images. OnApply validates the notes and font size, writes every control back into the
 * object and marks it changed, and OnOkClick closes the panel only after a successful apply.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Panel3DTextObjectSetting_S : MonoBehaviour {
    
    /// <summary>
    /// Resolved once in Start; OnApply dereferences it without a null check, so applying assumes a
    /// selected object was found.
    /// </summary>
    private LabObject labObj = null;

    public Text textTitle;
    public InputField inputFieldNotes;
    public Image imageTextColor;
    public Image ImageTextBGColor;
    public Dropdown dropDownFontName;
    public Dropdown dropDownFontStyle;
    public InputField inputFieldFontSize;
    public Slider sliderLineSpace;
    public Dropdown dropDownRelativeType;
    public Toggle toggleIsTextPositionLock;
    public Dropdown dropDownZiTaiType;
    
    /// <summary>
    /// Set only at the very end of a fully successful OnApply; OnOkClick reads it to decide whether
    /// to close.
    /// </summary>
    bool isApplyOK = false;

    // Use this for initialization
    void Start () {
        labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
        
        if (labObj != null) {
            textTitle.text = labObj.showName;
            inputFieldNotes.text = labObj.textString;
            imageTextColor.color = labObj.textColor;
            ImageTextBGColor.color = labObj.textBGColor;

            // Selects the first option whose text equals the stored font; with no match the
            // dropdown keeps whatever value it already had.
            for (int i1 = 0; i1 < dropDownFontName.options.Count; i1++) {
                if (dropDownFontName.options[i1].text == labObj.textFont) {
                    dropDownFontName.value = i1;
                    break;
                }
            }

            for (int i2 = 0; i2 < dropDownFontStyle.options.Count; i2++) {
                if (dropDownFontStyle.options[i2].text == labObj.textFontStyle) {
                    dropDownFontStyle.value = i2;
                    break;
                }
            }

            // The stored size is the displayed size divided by 15, so a textSize of 2 shows as
            // "30"; OnApply reverses this.
            inputFieldFontSize.text = (labObj.textSize * 15).ToString("F0");
            sliderLineSpace.value = labObj.textLineSpace;


            // Index 0 is a placeholder meaning no link; OnApply compares the chosen text against
            // this same string.
            dropDownRelativeType.options.Clear();
            Dropdown.OptionData cD;
            cD = new Dropdown.OptionData();
            cD.text = "无";
            dropDownRelativeType.options.Add(cD);

            // Only other LabObjectNewton objects are offered, and the edited object itself is
            // skipped.
            for (int i1 = 0; i1 < Lab3D.labObjs.Count; i1++) {

                if (Lab3D.labObjs[i1] == labObj)
                    continue;

                if (!(Lab3D.labObjs[i1] is LabObjectNewton))
                    continue;

                cD = new Dropdown.OptionData();
                cD.text = Lab3D.labObjs[i1].showName;
                dropDownRelativeType.options.Add(cD);
            }
            dropDownRelativeType.value = 0;
            if (labObj.labObjTextLink != null) {
                // Matched by display name, so if names repeat, the first listed object is
                // selected.
                for (int i2 = 0; i2 < dropDownRelativeType.options.Count; i2++) {
                    if (dropDownRelativeType.options[i2].text == labObj.labObjTextLink.showName) {
                        dropDownRelativeType.value = i2;
                        break;
                    }
                }
            }

            toggleIsTextPositionLock.isOn = labObj.isTextPositionLock;
            dropDownZiTaiType.value = labObj.iTextLookAtType;
        }
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// The colour box is given the swatch's GameObject, so the picked colour lands on the swatch
    /// and reaches the object only when OnApply reads it.
    /// </summary>
    public void OnImageTextColorClick()
    {
        CameraMain_S cMS = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        cMS.ShowColorBox(imageTextColor.gameObject, imageTextColor.color);
    }

    public void OnImageTextGBColorClick()
    {
        CameraMain_S cMS = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        cMS.ShowColorBox(ImageTextBGColor.gameObject, ImageTextBGColor.color);
    }

    /// <summary>
    /// Validation failures leave the panel open so the message box can point at the offending
    /// field.
    /// </summary>
    public void OnOkClick() {
        OnApply();

        if (isApplyOK) {
            Destroy(gameObject);
        }
    }

    public void OnApply() {
        // Reset first so that any early return below counts as a failed apply.
        isApplyOK = false;
        if (inputFieldNotes.text == string.Empty) {
            Lab3D.ShowMessageBox("错误", "标注内容不能为空。", 0, inputFieldNotes);
            return;
        }

        float fTemp;
        if (!(float.TryParse(inputFieldFontSize.text, out fTemp))) {
            Lab3D.ShowMessageBox("错误", "字号必须是数字（实型）。", 0, inputFieldFontSize);
            return;
        }
        // Accepted sizes run from 5 to 100 inclusive, giving textSize from about 0.33 to about
        // 6.67; entering 45 stores 3.
        if (fTemp > 100) {
            Lab3D.ShowMessageBox("错误", "字号必须不能大于100。", 0, inputFieldFontSize);
            return;
        }

        if (fTemp < 5) {
            Lab3D.ShowMessageBox("错误", "字号必须不能小于5。", 0, inputFieldFontSize);
            return;
        }
        labObj.textString = inputFieldNotes.text;

        labObj.textColor = imageTextColor.color;
        labObj.textBGColor = ImageTextBGColor.color;
        labObj.textFont = dropDownFontName.options[dropDownFontName.value].text;
        labObj.textFontStyle = dropDownFontStyle.options[dropDownFontStyle.value].text;
        labObj.textSize = float.Parse(inputFieldFontSize.text) / 15;
        labObj.textLineSpace = sliderLineSpace.value;

        // The link is kept as a display name and resolved again by name on each apply.
        labObj.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;

        if (labObj.strTextLinkOtherObjectShowName != "无") {
            labObj.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj.strTextLinkOtherObjectShowName);
            if (labObj.labObjTextLink != null) {
                // textPosition becomes the linked object's offset from this object.
                labObj.textPosition = labObj.labObjTextLink.gmeObj.transform.position - labObj.gmeObj.transform.position;
            }
        }
        else {
            labObj.textPosition = new Vector3(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y);
            labObj.labObjTextLink = null;
        }

        labObj.isTextPositionLock = toggleIsTextPositionLock.isOn;
        labObj.iTextLookAtType = dropDownZiTaiType.value;

        labObj.isChanged = true;
        isApplyOK = true;
    }
}
