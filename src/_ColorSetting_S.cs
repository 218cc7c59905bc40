/*
 * A color picker panel: Start copies the incoming color into four RGBA sliders and a preview
 * image, slider moves rebuild the color, preset buttons replace it through Refresh, and the OK
 * button writes the result to the image in gmeReturn and destroys the panel. The isCanSlider flag
 * is cleared by Refresh and set again by every Update, so slider callbacks can't rebuild the color
 * while code is writing the sliders.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ColorSetting_S : MonoBehaviour
{

    /// <summary>
    /// Current picked color; a caller may set it after instantiating the panel, and Start then
    /// copies it into the sliders and the preview.
    /// </summary>
    public Color color;

    public GameObject gmePanelColor;

    public Slider sliderR;
    public Slider sliderG;
    public Slider sliderB;
    public Slider sliderA;

    /// <summary>
    /// Image that receives the color on OK; if it is null, the chosen color is dropped when the
    /// panel closes.
    /// </summary>
    public GameObject gmeReturn;

    LabObject labObj;

    void Start()
    {
        sliderR.value = color.r;
        sliderG.value = color.g;
        sliderB.value = color.b;
        sliderA.value = color.a;
        gmePanelColor.GetComponent<Image>().color = color;
        labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
    }
    /// <summary>
    /// Defaults to false, so slider callbacks are also ignored until the first Update after the
    /// panel appears.
    /// </summary>
    bool isCanSlider;
    void Update()
    {
        isCanSlider = true;
    }

    public void OnSliderChanger()
    {
        // Returns while Refresh's writes are pending this frame; otherwise the write to sliderR
        // would rebuild the color from the new red and the old green, blue and alpha.
        if (!isCanSlider)
            return;
        color = new Color(sliderR.value, sliderG.value, sliderB.value, sliderA.value);
        gmePanelColor.GetComponent<Image>().color = color;

    }

    void Refresh()
    {
        isCanSlider = false;
        sliderR.value = color.r;
        sliderG.value = color.g;
        sliderB.value = color.b;
        sliderA.value = color.a;
        gmePanelColor.GetComponent<Image>().color = color;

    }
    public void OnButtonOkClick()
    {
        if (gmeReturn != null)
        {
            gmeReturn.GetComponent<Image>().color = color;
        }
        Destroy(gameObject);

    }

    public void OnColorButton1_1Click()
    {
        // The three-argument constructor sets alpha to 1, so every preset also resets sliderA to
        // fully opaque.
        color = new Color(1f, 1f, 1f);
        Refresh();

    }
    public void OnColorButton1_2Click()
    {
        color = new Color(0.8f, 0.8f, 0.8f);
        Refresh();

    }
    public void OnColorButton1_3Click()
    {
        color = new Color(0.6f, 0.6f, 0.6f);
        Refresh();

    }
    public void OnColorButton1_4Click()
    {
        color = new Color(0.7529412f, 0.00f, 0.00f);
        Refresh();

    }
    public void OnColorButton1_5Click()
    {
        color = new Color(1f, 0.7529412f, 0.0f);
        Refresh();

    }
    public void OnColorButton1_6Click()
    {
        color = new Color(0.57254905f, 0.8156863f, 0.3137255f);
        Refresh();

    }
    public void OnColorButton1_7Click()
    {
        color = new Color(0.0f, 0.6901961f, 0.9411765f);
        Refresh();

    }
    public void OnColorButton1_8Click()
    {
        color = new Color(0f, 0.1254902f, 0.3764706f);
        Refresh();

    }
    public void OnColorButton2_1Click()
    {
        color = new Color(0, 0, 0);
        Refresh();

    }
    public void OnColorButton2_2Click()
    {
        color = new Color(0.2f, 0.2f, 0.2f);
        Refresh();

    }
    public void OnColorButton2_3Click()
    {
        color = new Color(0.4f, 0.4f, 0.4f);
        Refresh();

    }
    public void OnColorButton2_4Click()
    {
        color = new Color(1f, 0.0f, 0.00f);
        Refresh();

    }
    public void OnColorButton2_5Click()
    {
        color = new Color(1f, 1f, 0.0f);
        Refresh();

    }
    public void OnColorButton2_6Click()
    {
        color = new Color(0, 0.6901961f, 0.3137255f);
        Refresh();

    }
    public void OnColorButton2_7Click()
    {
        color = new Color(0, 0.4392157f, 0.7529412f);
        Refresh();

    }
    public void OnColorButton2_8Click()
    {
        color = new Color(0.4392157f, 0.1882353f, 0.627451f);
        Refresh();

    }
}
