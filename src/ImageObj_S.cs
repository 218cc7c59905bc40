/*
 * Forwards pointer events on a circuit-grid image to the shared `_PanelDianLuTuGrid_S` script. A
 * press selects this object, stores the drag offset and hides the panel menu, and a release clears
 * the pressed flag. A click reopens the menu beside the selected object unless creation is in
 * progress or a move happened. Enter and exit tint or clear only objects that are not selected.
 * Every handler does nothing when `script` is null.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageObj_S : MonoBehaviour
{

    private Vector3 vctLocalPositionMouse;

    public _PanelDianLuTuGrid_S script;

    public void Awake()
    {

    }

    public void OnImageObjDown()
    {
        // Mouse coordinates are converted into the parent's local space so they can be compared
        // with `localPosition`.
        vctLocalPositionMouse = this.gameObject.transform.parent.transform.InverseTransformPoint(new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0));

        if(script != null)
        {
            script.gmeImageObjSelected = this.gameObject;

            script.ReFreshDianLuTu(1);

            script.vctOffset = vctLocalPositionMouse - this.gameObject.transform.localPosition;
            // Z is zeroed so the drag offset stays in the image plane.
            script.vctOffset = new Vector3(script.vctOffset.x, script.vctOffset.y, 0);

            script.isImageObjDown = true;

            script.gmePanelMenu.SetActive(false);
        }
    }

    public void OnImageObjUp()
    {
        if(script != null)
        {
            script.isImageObjDown = false;
        }
    }

    public void OnImageObjEnter()
    {
        if (script != null)
        { 
            if (!script.isCreating)
            {
                if (script.gmeImageObjSelected != this.gameObject)
                {
                    // Hover tint is pale cyan with alpha 64/255 (about 0.25).
                    this.gameObject.GetComponent<Image>().color = new Color(0.5f, 1, 1, 64.0f / 255.0f);
                }
            }
        }
    }

    public void OnClick()
    {
        if (script != null)
        {
            if(script.gmeImageObjSelected == this.gameObject)
            {
                if (!script.isCreating)
                {
                    if (!script.isMoved)
                    {
                        script.gmePanelMenu.SetActive(true);
                        // The menu is placed to the right by twice `fScalePixel` plus 20; with
                        // `fScalePixel` 10 that is 40 units.
                        script.gmePanelMenu.transform.localPosition = this.gameObject.transform.localPosition + new Vector3(script.labObjDianLuTu.fScalePixel * 2 + 20, 0, 0);
                    }
                }
            }

            // Reset on every click, selected or not, so one move suppresses only one menu opening.
            script.isMoved = false;
        }
    }

    public void OnImageObjExit()
    {
        if(script != null)
        {
            if (script.gmeImageObjSelected != this.gameObject)
            {
                this.gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            }
        }
    }


}
