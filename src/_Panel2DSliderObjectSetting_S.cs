/*
 * A settings panel for one 2D slider lab object. Start finds the last selected object, copies its
 * size, range, colors, text styling, link and BL choice into the panel's controls, and rebuilds
 * the link and BL dropdowns from the current object lists. The color handlers open a color box
 * through the main camera for a swatch image, and OnApply later reads the swatch colors back.
 * OnApply checks the numeric fields, writes every control back to the object and marks it changed;
 * OnOkClick closes the panel only when OnApply got that far, which it reports through isApplyOK.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _Panel2DSliderObjectSetting_S : MonoBehaviour
{
    /// <summary>
    /// The object being edited. Start looks it up once and every later read or write goes through
    /// it.
    /// </summary>
    private LabObject2DSlider labObj2DSlider;
    /// <summary>
    /// OnApply divides world offsets by this canvas's localScale to get canvas units for
    /// textPosition.
    /// </summary>
    private GameObject gmeCanvasMain;
    public InputField inputFieldLength;
    public InputField inputFieldR;
    public InputField inputFieldLeftData;
    public InputField inputFieldRightData;
    public Image imageLeftColor;
    public Image imageRightColor;
    public Image imageHandleColor;
    public Image imageRectColor;
    public Dropdown dropDownPutType;
    public Text textTitle;
    public InputField inputFieldNotes;
    public Image imageTextColor;
    public Image imageBGColor;
    public Image imageTextShadowColor;
    public Slider sliderShadowDeep;
    public Dropdown dropDownFontName;
    public Dropdown dropDownFontStyle;
    public InputField inputFieldFontSize;
    public InputField inputFieldDistance;
    public Dropdown dropDownRelativeType;
    public Toggle toggleIsTextPositionLock;
    public Dropdown dropDownBL;

    /// <summary>
    /// OnApply sets this to true only after all checks passed and all values were written.
    /// OnOkClick reads it to decide whether to close.
    /// </summary>
    private bool isApplyOK;
    // Use this for initialization
    void Start()
    {
        gmeCanvasMain = GameObject.Find("CanvasMain");
        if (gmeCanvasMain == null)
        {
            Debug.LogError("CanvasMain not found.");
        }
        // Find LabObject2DSlider
        labObj2DSlider = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) as LabObject2DSlider;
        if (labObj2DSlider == null)
        {
            return;
        }
        // The Outline component is switched off here, and nothing in this class turns it back on.
        labObj2DSlider.gmeObj.GetComponent<Outline>().enabled = false;
        // The ".00" format gives two decimals and no leading zero below 1. For example, 0.5 shows
        // as ".50" and 20 as "20.00"; float.TryParse still reads ".50" back.
        inputFieldLength.text = labObj2DSlider.fLength.ToString(".00");
        inputFieldR.text = labObj2DSlider.fR.ToString(".00");
        inputFieldLeftData.text = labObj2DSlider.fMin.ToString(Lab3D.strNumberRule);
        inputFieldRightData.text = labObj2DSlider.fMax.ToString(Lab3D.strNumberRule);
        imageLeftColor.color = labObj2DSlider.colFill;
        imageRightColor.color = labObj2DSlider.colBG;
        imageHandleColor.color = labObj2DSlider.colHandle;
        imageRectColor.color = labObj2DSlider.colRect;
        dropDownPutType.value = labObj2DSlider.iPutType;
        textTitle.text = labObj2DSlider.showName;
        inputFieldNotes.text = labObj2DSlider.strHandleText;
        imageTextColor.color = labObj2DSlider.textColor;
        imageBGColor.color = labObj2DSlider.textBGColor;
        imageTextShadowColor.color = labObj2DSlider.textShadowColor;
        // The slider holds the cube root of the stored shadow depth, and OnApply cubes it again.
        // For example, a depth of 8 shows as 2, and a slider at 0.5 saves 0.125.
        sliderShadowDeep.value = Mathf.Pow(labObj2DSlider.fShadowDeep, 1.0f / 3.0f);
        int i;
        // The first option whose text equals the stored font is selected. If none matches, the
        // dropdown keeps its current value, and OnApply will save that option's font instead.
        for (i = 0; i < dropDownFontName.options.Count; i++)
        {
            if (dropDownFontName.options[i].text == labObj2DSlider.textFont)
            {
                dropDownFontName.value = i;
                break;
            }
        }

        for (i = 0; i < dropDownFontStyle.options.Count; i++)
        {
            if (dropDownFontStyle.options[i].text == labObj2DSlider.textFontStyle)
            {
                dropDownFontStyle.value = i;
                break;
            }
        }
        // The "0" format rounds to a whole number, so 12.6 shows as 13, and applying without
        // editing the field writes 13.
        inputFieldFontSize.text = labObj2DSlider.textSize.ToString("0");
        // Only the y component of vctHandleRelation is shown. OnApply rebuilds the vector with x
        // and z set to 0.
        inputFieldDistance.text = labObj2DSlider.vctHandleRelation.y.ToString(".00");
        // The list is rebuilt on every open. Index 0 is "None", followed by the showName of each
        // other object in Lab3D.labObjs order; the slider itself is skipped so it cannot be linked
        // to itself.
        dropDownRelativeType.options.Clear();
        UnityEngine.UI.Dropdown.OptionData optData2 = new UnityEngine.UI.Dropdown.OptionData();
        optData2.text = "None";
        dropDownRelativeType.options.Add(optData2);
        for (i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj2DSlider)
            {
                continue;
            }

            UnityEngine.UI.Dropdown.OptionData optData = new Dropdown.OptionData();
            optData.text = Lab3D.labObjs[i].showName;
            dropDownRelativeType.options.Add(optData);
        }
        dropDownRelativeType.value = 0;
        // The current link is matched by its show name text, so when names are duplicated the
        // first match wins. A name not in the list leaves the selection at "None".
        if (labObj2DSlider.labObjTextLink != null)
        {
            int j;
            for (j = 0; j < dropDownRelativeType.options.Count; j++)
            {
                if (dropDownRelativeType.options[j].text == labObj2DSlider.labObjTextLink.showName)
                {
                    dropDownRelativeType.value = j;
                    break;
                }
            }
        }
        toggleIsTextPositionLock.isOn = labObj2DSlider.isTextPositionLock;
        int m;
        // Index 0 is "NULL" and each LabProgram.BLs entry sits at m + 1, which is why a match
        // selects m + 1. There is no break, so if several entries share strBL's name, the last one
        // is selected. The caption is set by hand together with the value.
        dropDownBL.options.Clear();
        UnityEngine.UI.Dropdown.OptionData optData5 = new UnityEngine.UI.Dropdown.OptionData();
        optData5.text = "NULL";
        dropDownBL.options.Add(optData5);
        dropDownBL.value = 0;
        dropDownBL.captionText.text = dropDownBL.options[dropDownBL.value].text;
        for (m = 0; m < LabProgram.BLs.Count; m++)
        {
            UnityEngine.UI.Dropdown.OptionData optData21 = new UnityEngine.UI.Dropdown.OptionData();
            optData21.text = LabProgram.BLs[m].name;
            dropDownBL.options.Add(optData21);

            if (labObj2DSlider.strBL == LabProgram.BLs[m].name)
            {
                dropDownBL.value = m + 1;
                dropDownBL.captionText.text = dropDownBL.options[m + 1].text;
            }

        }
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void OnImageLeftColorClick()
    {
        // Each color handler finds the camera by the name "Main Camera" and passes the swatch's
        // GameObject and current color to ShowColorBox. OnApply copies whatever color the swatch
        // image holds at that point.
        CameraMain_S mainCamera = GameObject.Find("Main Camera").GetComponent<CameraMain_S>();
        mainCamera.ShowColorBox(imageLeftColor.gameObject, imageLeftColor.color);
    }

    public void OnImageRightColorClick()
    {
        CameraMain_S mainCamera = GameObject.Find("Main Camera").GetComponent<CameraMain_S>();
        mainCamera.ShowColorBox(imageRightColor.gameObject, imageRightColor.color);
    }

    public void OnImageHandleColorClick()
    {
        CameraMain_S mainCamera = GameObject.Find("Main Camera").GetComponent<CameraMain_S>();
        mainCamera.ShowColorBox(imageHandleColor.gameObject, imageHandleColor.color);
    }

    public void OnImageRectColorClick()
    {
        CameraMain_S mainCamera = GameObject.Find("Main Camera").GetComponent<CameraMain_S>();
        mainCamera.ShowColorBox(imageRectColor.gameObject, imageRectColor.color);
    }

    public void OnImageTextColorClick()
    {
        CameraMain_S mainCamera = GameObject.Find("Main Camera").GetComponent<CameraMain_S>();
        mainCamera.ShowColorBox(imageTextColor.gameObject, imageTextColor.color);
    }

    public void OnImageTextGBColorClick()
    {
        CameraMain_S mainCamera = GameObject.Find("Main Camera").GetComponent<CameraMain_S>();
        mainCamera.ShowColorBox(imageBGColor.gameObject, imageBGColor.color);
    }

    public void OnImageShadowColor()
    {
        CameraMain_S mainCamera = GameObject.Find("Main Camera").GetComponent<CameraMain_S>();
        mainCamera.ShowColorBox(imageTextShadowColor.gameObject, imageTextShadowColor.color);
    }

    public void OnOkClick()
    {
        // A validation failure returns early from OnApply, so the panel stays open with the
        // message pointing at the bad field.
        OnApply();
        if (isApplyOK == true)
        {
            Destroy(gameObject);
        }

    }

    public void OnApply()
    {
        // Resetting the flag first stops an earlier success from letting OnOkClick close the panel
        // after a failed retry.
        isApplyOK = false;
        float parseResult = 0;

        // The checks run in this order: Length, R, Min, Max, Font Size, Distance. The first
        // failure shows a message tied to its input field and returns before anything is written,
        // so the object is never left half updated. Bounds are inclusive: a Length of 19.99 fails
        // and 20 passes.
        if (!float.TryParse(inputFieldLength.text, out parseResult))
        {
            Lab3D.ShowMessageBox("Export error", "The value need be numered for Length.", 0, inputFieldLength);
            return;
        }
        if (parseResult < 20)
        {
            Lab3D.ShowMessageBox("Export error", "The Length need >= 20 and <= 3000.", 0, inputFieldLength);
            return;
        }
        if (parseResult > 3000)
        {
            Lab3D.ShowMessageBox("Export error", "The Length need >= 20 and <= 3000.", 0, inputFieldLength);
            return;
        }

        if (!float.TryParse(inputFieldR.text, out parseResult))
        {
            Lab3D.ShowMessageBox("Export error", "The value need be numered for radius R.", 0, inputFieldR);
            return;
        }
        if (parseResult < 5)
        {
            Lab3D.ShowMessageBox("Export error", "The radius R need >= 5 and <= 300.", 0, inputFieldR);
            return;
        }
        if (parseResult > 300)
        {
            Lab3D.ShowMessageBox("Export error", "The radius R need >= 5 and <= 300.", 0, inputFieldR);
            return;
        }

        // Min and Max only have to be numbers. There is no range check and no ordering check
        // between them.
        if (!float.TryParse(inputFieldLeftData.text, out parseResult))
        {
            Lab3D.ShowMessageBox("Export error", "The value need be numered for Min.", 0, inputFieldLeftData);
            return;
        }
        if (!float.TryParse(inputFieldRightData.text, out parseResult))
        {
            Lab3D.ShowMessageBox("Export error", "The value need be numered for Max.", 0, inputFieldRightData);
            return;
        }

        if (!float.TryParse(inputFieldFontSize.text, out parseResult))
        {
            Lab3D.ShowMessageBox("Export error", "The value need be numered for Font Size.", 0, inputFieldFontSize);
            return;
        }
        if (parseResult < 5)
        {
            Lab3D.ShowMessageBox("Export error", "Font Size need >= 5 and <= 100.", 0, inputFieldFontSize);
            return;
        }
        if (parseResult > 100)
        {
            Lab3D.ShowMessageBox("Export error", "Font Size need >= 5 and <= 100.", 0, inputFieldFontSize);
            return;
        }

        if (!float.TryParse(inputFieldDistance.text, out parseResult))
        {
            Lab3D.ShowMessageBox("Export error", "The value need be numered for Relative Distance T.", 0, inputFieldDistance);
            return;
        }
        if (parseResult < -3000)
        {
            Lab3D.ShowMessageBox("Export error", "The Relative Distance T need >= -3000 and <= 3000.", 0, inputFieldDistance);
            return;
        }
        if (parseResult > 3000)
        {
            Lab3D.ShowMessageBox("Export error", "The Relative Distance T need >= -3000 and <= 3000.", 0, inputFieldDistance);
            return;
        }

        // Each text already passed float.TryParse above under the same default culture, so these
        // float.Parse calls read the same values.
        labObj2DSlider.fLength = float.Parse(inputFieldLength.text);
        labObj2DSlider.fR = float.Parse(inputFieldR.text);
        labObj2DSlider.fMin = float.Parse(inputFieldLeftData.text);
        labObj2DSlider.fMax = float.Parse(inputFieldRightData.text);
        labObj2DSlider.colFill = imageLeftColor.color;
        labObj2DSlider.colBG = imageRightColor.color;
        labObj2DSlider.colHandle = imageHandleColor.color;
        labObj2DSlider.colRect = imageRectColor.color;
        labObj2DSlider.iPutType = dropDownPutType.value;
        labObj2DSlider.strHandleText = inputFieldNotes.text;
        labObj2DSlider.textColor = imageTextColor.color;
        labObj2DSlider.textBGColor = imageBGColor.color;
        labObj2DSlider.textShadowColor = imageTextShadowColor.color;
        // The slider value is cubed, the inverse of the cube root in Start. For example, 0.5
        // becomes 0.125 and 1 stays 1.
        labObj2DSlider.fShadowDeep = sliderShadowDeep.value * sliderShadowDeep.value * sliderShadowDeep.value;
        // The selected option's text is stored, not its index.
        labObj2DSlider.textFont = dropDownFontName.options[dropDownFontName.value].text;
        labObj2DSlider.textFontStyle = dropDownFontStyle.options[dropDownFontStyle.value].text;
        labObj2DSlider.textSize = float.Parse(inputFieldFontSize.text);
        labObj2DSlider.vctHandleRelation = new Vector3(0, float.Parse(inputFieldDistance.text), 0);
        // The link is stored as the chosen show name, and "None" is the placeholder that Start put
        // at index 0.
        labObj2DSlider.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;
        if (labObj2DSlider.strTextLinkOtherObjectShowName == "None")
        {
            // With no link, textPosition is the slider's own world x and y.
            labObj2DSlider.textPosition = (Vector2)labObj2DSlider.gmeObj.transform.position;
            labObj2DSlider.labObjTextLink = null;
        }
        else
        {
            // The object is looked up by show name. If the lookup returns null, textPosition keeps
            // its previous value.
            labObj2DSlider.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DSlider.strTextLinkOtherObjectShowName);
            if (labObj2DSlider.labObjTextLink != null)
            {
                string linkName = labObj2DSlider.labObjTextLink.gmeObj.name;
                Vector3 linkPosition = labObj2DSlider.labObjTextLink.gmeObj.transform.position;
                Vector3 ownPosition = labObj2DSlider.gmeObj.transform.position;
                Vector3 canvasScale = gmeCanvasMain.transform.localScale;
                // For linked GameObjects named with these four prefixes, the offset is the world
                // difference divided by the canvas scale on each axis. For example, the link at x
                // = 300, the slider at x = 100 and a scale of 0.5 give 400.
                if (linkName.StartsWith("LabObjectTable") || linkName.StartsWith("LabObjectCurve")
                    || linkName.StartsWith("LabObjectText") || linkName.StartsWith("LabObjectButton"))
                {
                    labObj2DSlider.textPosition = new Vector2((linkPosition.x - ownPosition.x) / canvasScale.x, (linkPosition.y - ownPosition.y) / canvasScale.y);
                }
                else
                {
                    // For any other object, the linked position is first projected to screen
                    // pixels. The slider's world position is then subtracted and the result
                    // divided by the canvas x scale only. For example, screen (500, 300), own
                    // (200, 100) and a scale of 2 give (150, 100).
                    Vector2 secondPoint = Camera.main.WorldToScreenPoint(linkPosition);

                    labObj2DSlider.textPosition = (secondPoint - (Vector2)ownPosition) / canvasScale.x;
                }
            }
        }

        labObj2DSlider.isTextPositionLock = toggleIsTextPositionLock.isOn;
        // Index 0 is the "NULL" entry and is saved as an empty string. Any other choice saves the
        // caption text, which shows the selected BL name.
        if (dropDownBL.value == 0)
        {
            labObj2DSlider.strBL = "";
        }
        else
        {
            labObj2DSlider.strBL = dropDownBL.captionText.text;
        }
        // The object is flagged as modified only after all of its properties have been written.
        labObj2DSlider.isChanged = true;
        isApplyOK = true;
    }
}
