/*
 * Maps a 0–1 color slider through six knots by piecewise-linear interpolation to a color, a value
 * fBC between 410 and 660, and fZSLBS, which is the fourth root of 589.3 divided by fBC. It then
 * tints the slider, shows both numbers and flags the parent property form for update. Awake finds
 * the child controls, and Start fills the knot tables before the first OnSliderChanged call.
 */
using UnityEngine;
using UnityEngine.UI;

public class _CommonPropertySetting_ColorSlider : MonoBehaviour
{
    private Slider colorSlider;
    public GameObject gmeParentCPS;
    public Text textBC_ZSLBS;
    public Color color;

    public float fBC;
    public float fZSLBS;

    private float[] fValues = new float[6];
    private Color[] colDots = new Color[6];
    private float[] fBCs = new float[6];

    void Awake()
    {
        colorSlider = Lab3D.GetChildGameObjectByName(gameObject, "slider_colorSlider").GetComponent<Slider>();
        textBC_ZSLBS = Lab3D.GetChildGameObjectByName(gameObject, "text_BC_ZSLBS").GetComponent<Text>();
    }

    // Use this for initialization
    void Start()
    {
        fValues[0] = 0f;
        fValues[1] = 0.185f;
        fValues[2] = 0.3375f;
        fValues[3] = 0.4525f;
        fValues[4] = 0.635f;
        fValues[5] = 1f;

        colDots[0] = new Color(1, 0, 1);
        colDots[1] = new Color(0, 0, 1);
        colDots[2] = new Color(0, 1, 1);
        colDots[3] = new Color(0, 1, 0);
        colDots[4] = new Color(1, 1, 0);
        colDots[5] = new Color(1, 0, 0);

        fBCs[0] = 410;
        fBCs[1] = 460;
        fBCs[2] = 510;
        fBCs[3] = 560;
        fBCs[4] = 589.3f;
        fBCs[5] = 660;



        OnSliderChanged();
    }

    public void OnSliderChanged()
    {
        float fValue = colorSlider.value;
        int i;
        // Five segments lie between the six knots. A value on a shared knot falls in the lower
        // segment, and a value outside 0–1 matches none, which leaves color, fBC and fZSLBS
        // unchanged.
        for (i = 0; i < 5; i++)
        {
            if (fValue >= fValues[i]
                && fValue <= fValues[i + 1])
            {

                // For example, value 0.5 lies in segment 3 with t = 0.0475 / 0.1825 ≈ 0.260. That
                // gives color (0.260, 1, 0), fBC ≈ 567.626 and fZSLBS ≈ 1.009.
                color = new Color(
                    colDots[i].r + (fValue - fValues[i]) / (fValues[i + 1] - fValues[i]) * (colDots[i + 1].r - colDots[i].r),
                    colDots[i].g + (fValue - fValues[i]) / (fValues[i + 1] - fValues[i]) * (colDots[i + 1].g - colDots[i].g),
                    colDots[i].b + (fValue - fValues[i]) / (fValues[i + 1] - fValues[i]) * (colDots[i + 1].b - colDots[i].b));

                fBC = fBCs[i] + (fValue - fValues[i]) / (fValues[i + 1] - fValues[i]) * (fBCs[i + 1] - fBCs[i]);

                fZSLBS = Mathf.Sqrt(Mathf.Sqrt(589.3f / fBC));
                break;
            }
        }

        // ColorBlock is a struct, so the edited copy must be assigned back before the tint takes
        // effect.
        ColorBlock cb = colorSlider.colors;
        cb.normalColor = color;
        cb.highlightedColor = color;
        cb.pressedColor = color;

        colorSlider.colors = cb;
        textBC_ZSLBS.text = "bc:" + fBC.ToString("f3") + "  zslbs:" + fZSLBS.ToString("f3") + "μm";

        if (gmeParentCPS != null)
        {
            gmeParentCPS.GetComponent<_CommonPropertySetting_S>().isNeedUpdate = true;
        }
    }
}
