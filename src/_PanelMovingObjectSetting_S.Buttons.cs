/*
 * Handles clicks in a settings panel. Four tab buttons each switch which of four sub-panels is
 * visible and recolor the tabs so the chosen one is orange. Five color swatches pass their image
 * and current color to the main camera's color box. One button opens a Window_BL dialog for the
 * panel's lab object. The tab handlers differ only in which button and panel they pick, and each
 * sets all four buttons and all four panels so exactly one tab is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelMovingObjectSetting_S : MonoBehaviour {

    public void OnButtonXSSZDown()
    {
        // ColorBlock is a struct, so edits change only this copy and take effect once it is
        // assigned back to a button; the same copy is then reused, so the other tabs inherit this
        // button's pressed, disabled and other settings with only normal and highlighted colors
        // changed.
        ColorBlock colorBlock = gmeButtonXSSZ.GetComponent<Button>().colors;
        colorBlock.normalColor = Lab3D.colorOrangeButton;
        colorBlock.highlightedColor = Lab3D.colorOrangeButton;
        gmeButtonXSSZ.GetComponent<Button>().colors = colorBlock;
        colorBlock.normalColor = Color.white;
        colorBlock.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeButtonWLCS.GetComponent<Button>().colors = colorBlock;
        gmeButtonSZSZ.GetComponent<Button>().colors = colorBlock;
        gmeButtonBLLB.GetComponent<Button>().colors = colorBlock;
        gmePanelWLCS.SetActive(false);
        gmePanelXSSZ.SetActive(true);
        gmePanelSZSZ.SetActive(false);
        gmePanelBLLB.SetActive(false);
    }

    public void OnButtonSZSZDown()
    {
        ColorBlock colorBlock = gmeButtonSZSZ.GetComponent<Button>().colors;
        colorBlock.normalColor = Lab3D.colorOrangeButton;
        colorBlock.highlightedColor = Lab3D.colorOrangeButton;
        gmeButtonSZSZ.GetComponent<Button>().colors = colorBlock;
        colorBlock.normalColor = Color.white;
        colorBlock.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeButtonWLCS.GetComponent<Button>().colors = colorBlock;
        gmeButtonXSSZ.GetComponent<Button>().colors = colorBlock;
        gmeButtonBLLB.GetComponent<Button>().colors = colorBlock;
        gmePanelWLCS.SetActive(false);
        gmePanelXSSZ.SetActive(false);
        gmePanelSZSZ.SetActive(true);
        gmePanelBLLB.SetActive(false);
    }

    public void OnButtonBLLBDown()
    {
        ColorBlock colorBlock = gmeButtonBLLB.GetComponent<Button>().colors;
        colorBlock.normalColor = Lab3D.colorOrangeButton;
        colorBlock.highlightedColor = Lab3D.colorOrangeButton;
        gmeButtonBLLB.GetComponent<Button>().colors = colorBlock;
        colorBlock.normalColor = Color.white;
        colorBlock.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeButtonWLCS.GetComponent<Button>().colors = colorBlock;
        gmeButtonXSSZ.GetComponent<Button>().colors = colorBlock;
        gmeButtonSZSZ.GetComponent<Button>().colors = colorBlock;
        gmePanelWLCS.SetActive(false);
        gmePanelXSSZ.SetActive(false);
        gmePanelSZSZ.SetActive(false);
        gmePanelBLLB.SetActive(true);
    }

    public void OnImageColorClick()
    {
        // The camera is looked up by name on every click, and the swatch object itself is passed
        // along with its current color.
        CameraMain_S cameraMain_S = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        cameraMain_S.ShowColorBox(imageColor.gameObject, imageColor.color);
    }

    public void OnImageEmissionColorClick()
    {
        CameraMain_S cameraMain_S = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        cameraMain_S.ShowColorBox(imageEmissionColor.gameObject, imageEmissionColor.color);
    }

    public void OnImageGJColor()
    {
        CameraMain_S cameraMain_S = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        cameraMain_S.ShowColorBox(imageGJColor.gameObject, imageGJColor.color);
    }

    public void OnImageTextNoteShowColor()
    {
        CameraMain_S cameraMain_S = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        cameraMain_S.ShowColorBox(imageTextNoteShow_Color.gameObject, imageTextNoteShow_Color.color);
    }

    public void OnImageTextNoteFlashColor()
    {
        CameraMain_S cameraMain_S = GameObject.Find("CameraMain").GetComponent<CameraMain_S>();
        cameraMain_S.ShowColorBox(imageTextNoteFlash_Color.gameObject, imageTextNoteFlash_Color.color);
    }

    public void OnButtonBLClick()
    {
        // Only the first active object named Window_BL is checked; if it already holds this same
        // lab object, no second dialog is opened.
        GameObject gmeBL = null;
        gmeBL = GameObject.Find("Window_BL");
        if (gmeBL != null)
        {
            if (gmeBL.GetComponent<_ProgramObjBLSetting_S>().labObj == labObj)
            {
                return;
            }
        }
        Lab3D.lastSelectedGmeObjName = labObj.name;
        gmeBL = Instantiate(Resources.Load("WindowBL/Window_BL"), Vector3.zero, Quaternion.identity) as GameObject;
        gmeBL.name = "Window_BL";
        gmeBL.transform.SetParent(GameObject.Find("Canvas_Main").transform);
        // Each axis gets the ratio PanelFormScaleBase / PanelFormScale, so a base of 1 and a scale
        // of 1.25 would draw the dialog at 0.8.
        gmeBL.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        // In 3D or VR mode the dialog keeps its local x but gets local y and z of zero, and the
        // method ends before the screen placement below.
        if (CameraMain_S.Is3D)
        {
            gmeBL.transform.localPosition = new Vector3(gmeBL.transform.localPosition.x, 0, 0);
            return;
        }
        if (CameraMain_S.IsVR)
        {
            gmeBL.transform.localPosition = new Vector3(gmeBL.transform.localPosition.x, 0, 0);
            return;
        }
        // Otherwise the world position is the screen center in pixels, using integer division: a
        // 1921 by 1080 screen gives (960, 540, 0).
        gmeBL.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
    }
}
