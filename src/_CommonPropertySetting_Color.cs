/*
 * Opens the ColorSetting panel when the color image is pressed, unless one already sits under the
 * Canvas. It seeds the panel with this row's Image_Color color and makes that image the panel's
 * return target. OnSliderChanged flags the parent property form for update.
 */
using UnityEngine;
using UnityEngine.UI;

public class _CommonPropertySetting_Color : MonoBehaviour
{

    public GameObject gmeParentCPS;

    public void OnImageColorDown()
    {
        GameObject gmeCanvas = GameObject.Find("Canvas");
        GameObject gmeColorSetting = Lab3D.GetChildGameObjectStartsWith(gmeCanvas, "ColorSetting");
        GameObject gmeSource = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "Image_Color");
        if (gmeColorSetting == null)
        {
            Lab3D.lastSelectedGmeObjName = null;
            gmeColorSetting = (GameObject)Instantiate(
                Resources.Load("ColorSetting"), Vector3.zero, Quaternion.identity);

            gmeColorSetting.transform.SetParent(gmeCanvas.transform);
            // Inverse of the form scale ratio: with PanelFormScaleBase 1 and PanelFormScale 2, the
            // panel is scaled by 0.5.
            gmeColorSetting.transform.localScale = new Vector3(
                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

            RectTransform rtf = gmeColorSetting.GetComponent<RectTransform>();
            Rect r = gmeCanvas.GetComponent<RectTransform>().rect;
            // Shifts the panel left by half the canvas width, for example to -400 on an 800-wide
            // canvas.
            rtf.anchoredPosition = new Vector2(-r.width / 2, 0);

            gmeColorSetting.GetComponent<_ColorSetting_S>().color = gmeSource.GetComponent<Image>().color;
            gmeColorSetting.GetComponent<_ColorSetting_S>().gmeReturn = gmeSource;

            if (CameraMain_S.Is3D || CameraMain_S.IsVR)
            {
                // In 3D or VR view, sets the local z to 0 and keeps x and y.
                gmeColorSetting.transform.localPosition = 
                    new Vector3(gmeColorSetting.transform.localPosition.x, 
                    gmeColorSetting.transform.localPosition.y,0);

            }
        }

    }

    public void OnSliderChanged()
    {
        if (gmeParentCPS != null)
            gmeParentCPS.GetComponent<_CommonPropertySetting_S>().isNeedUpdate = true;
    }
}
