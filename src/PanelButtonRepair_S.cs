/*
 * Handles a UI repair button: with an object selected, it sends "Repair" to that lab object's game
 * object. It then hides the panel and resets flags the same way the colour button does.
 */
using UnityEngine;
using UnityEngine.UI;

// These are bridge functions to be used by UI buttons.
public class PanelButtonRepair_S : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public void OnButtonRepairDown()
    {
        GameObject gmeCanvas;

        gmeCanvas = GameObject.Find("Viewport/UI_CameraO3GUI/Canvas");

        if (Lab3D.lastSelectedGmeObjName != null)
        {
            LabObject labOj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);

            if (labOj != null)
            {
                // SendMessage calls every method named Repair on that object's components; by
                // default it reports an error if none exists.
                labOj.gmeObj.SendMessage("Repair");
            }

            GameObject.Find("CameraForO4GUI/Canvas/Image_Panel").SetActive(false);

            //========================
            if (labOj != null) labOj.labMenu.isShowing = false;
            //========================
            Lab3D.isMouseSelected = false;

            Lab3D.isMouseCtrlButton = true; //force Lab3D not to rotate in 2D+ modes
        }
    }
}
