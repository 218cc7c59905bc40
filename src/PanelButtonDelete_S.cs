/*
 * Deletes the last selected lab object unless a dialog is open, then hides the desktop and VR pop
 * menus in either case.
 */
using UnityEngine;

public class PanelButtonDelete_S : MonoBehaviour {
    GameObject PopMenu; 
    // Use this for initialization
    void Start()
    {
        // Looked up once here; if it is absent, hiding the pop menu is skipped.
        PopMenu = GameObject.Find("_PanelPopMenu");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnButtonDeleteDown()
    {
        if (!Lab3D.isShowingDialog)
        {
            LabObject labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
            if (labObj != null)
            {
                Lab3D.DeleteLabObject(Lab3D.lastSelectedGmeObjName);
                // The menu is hidden through the reference fetched before deletion, and the mouse
                // flags are reset.
                labObj.labMenu.isShowing = false;
                Lab3D.isMouseSelected = false;
                Lab3D.isMouseCtrlButton = true;
            }
        }
        if(PopMenu!=null)
        {
            if (PopMenu.activeSelf)
            {
                PopMenu.SetActive(false);
            }
        }
		GameObject PanelButtonGroup = GameObject.Find("PanelButtonGroup").GetComponent<CameraMain_S>().gmePanelPopMenu_VR;
        if (PanelButtonGroup.activeSelf)
        {
            PanelButtonGroup.SetActive(false);
        }
    }
}
