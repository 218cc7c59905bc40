/*
 * Handles a UI colour button for the lab object last selected. With no selection it does nothing.
 * Otherwise it reuses a canvas child whose name starts with "Image_Color", or loads that panel
 * from Resources and places it at the canvas's left edge. It then hides the shared object panel,
 * clears the object's menu flag and sets the Lab3D mouse flags.
 */
using UnityEngine;
using UnityEngine.UI;

// These are bridge functions to be used by UI buttons.
public class PanelButtonColor_S : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public void OnButtonColorDown()
    {
        GameObject gmeForm = null;

        GameObject gmeCanvas;
        LabObject labOj;

        gmeCanvas = GameObject.Find("Viewport/UI_CameraO3GUI/Canvas");

        if (Lab3D.lastSelectedGmeObjName != null)
        {
            gmeForm = Lab3D.GetChildGameObjectStartsWith(gmeCanvas, "Image_Color");
            // May be null if no lab object has that name; the panel is still shown, and only the
            // menu flag update is skipped.
            labOj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName); //show Panel only as object is selected

            if (gmeForm == null)
            {
                gmeForm = UnityEngine.Object.Instantiate(Resources.Load("GUI/Image_Color"), Vector3.zero, Quaternion.identity) as GameObject;
                gmeForm.transform.SetParent(gmeCanvas.transform);
                // Uses the same factor on all three axes, e.g. a base of 2 over a scale of 4 gives
                // 0.5.
                gmeForm.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

                //Center-Left
                RectTransform rectTran_Image_Panel = gmeForm.GetComponent<RectTransform>();

                RectTransform rectTran_Canvas = gmeCanvas.GetComponent<RectTransform>();

                float w = rectTran_Canvas.rect.width;

                // Moves the panel left by half the canvas width, e.g. a width of 800 gives x =
                // -400, the left edge when anchored at the centre.
                rectTran_Image_Panel.anchoredPosition = new Vector2(-w / 2, 0);

                if (CameraMain_S.Is3D || CameraMain_S.IsVR)
                {
                    // In 3D or VR modes, setting local z to 0 keeps the panel in the canvas plane
                    // and leaves x and y as placed.
                    gmeForm.transform.localPosition = new Vector3(gmeForm.transform.localPosition.x, gmeForm.transform.localPosition.y, 0);
                }
            }

            // Hides the shared object panel under the other GUI camera before the flags below are
            // reset.
            GameObject.Find("CameraForO4GUI/Canvas/Image_Panel").SetActive(false);

            //=====================================================
            if (labOj != null) labOj.labMenu.isShowing = false;
            //=====================================================
            Lab3D.isMouseSelected = false;

            Lab3D.isMouseCtrlButton = true; //force Lab3D not to rotate in 2D+ modes
        }
    }
}
