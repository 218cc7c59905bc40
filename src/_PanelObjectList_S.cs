/*
 * Builds a scrollable list with one row per lab object and tracks the selected row by its shown
 * name. It lets the user delete the selected object or open its settings dialog. Start caches the
 * main canvas and fills the list, and DeleteObject rebuilds it after removing an object. Row
 * clicks arrive through _Panel_Object_Line_S, which sets strNowShowName for DeleteObject and
 * EditObject to look up. Update rewrites each row's label every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _PanelObjectList_S : MonoBehaviour {

    public GameObject gmeContent;
    /// <summary>
    /// Refresh sets this to 0 and SelectNull to -1; row clicks change only strNowShowName.
    /// </summary>
    public int iSelectIndex;
    public string strNowShowName;
    public GameObject gmeCanvasMain;

    private void Start()
    {
        gmeCanvasMain = GameObject.Find("Canvas_Main");
        Refresh();
    }

    private void Refresh()
    {
        int i = 0;
        GameObject gmeObj;

        // Selection is cleared first; Destroy is deferred to the end of the frame, so childCount
        // stays fixed during the loop and every old row is removed.
        SelectNull();
        i = 0;
        while (i < gmeContent.transform.childCount)
        {
            Destroy(gmeContent.transform.GetChild(i).gameObject);
            i++;
        }
        i = 0;
        // Null entries are skipped and not counted, so i ends as the number of rows made; the
        // first row made is highlighted with alpha 32/255 and selected.
        foreach (LabObject labObj in Lab3D.labObjs)
        {
            if (labObj == null)
            {
                continue;
            }
            gmeObj = Instantiate(Resources.Load("WindowProgramObject_S/Panel_Object_Line"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            gmeObj.name = labObj.name;
            gmeObj.transform.SetParent(gmeContent.transform);
            gmeObj.transform.localScale = new Vector3(1, 1, 1);
            gmeObj.GetComponent<_Panel_Object_Line_S>().script = gameObject.GetComponent<_PanelObjectList_S>();
            Lab3D.GetChildGameObjectByName(gmeObj, "txtShowName").GetComponent<Text>().text = labObj.showName;
            if (i == 0)
            {
                iSelectIndex = i;
                strNowShowName = labObj.showName;
                gmeObj.GetComponent<Image>().color = new Color(1, 1, 1, 32 / 255.0f);
            }
            i++;
        }
        // Content height is 25 units per row, so 4 rows give a 200 by 100 area, and the anchored
        // position is reset to zero.
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 25 * i);
        gmeContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }

    public void SelectNull()
    {
        iSelectIndex = -1;
        strNowShowName = string.Empty;
        for (int i = 0; i < gmeContent.transform.childCount; i++)
        {
            gmeContent.transform.GetChild(i).gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }
    }

    public void DeleteObject()
    {
        LabObject labObjNow = Lab3D.FindLabObjectByShowName(strNowShowName);
        if (labObjNow != null)
        {
            Lab3D.lastSelectedGmeObjName = labObjNow.name;
        }
        if (labObjNow != null)
        {
            // DestroyImmediate removes the scene object at once, so it is gone before the list
            // entry is dropped and the player update and rebuild run.
            DestroyImmediate(labObjNow.gmeObj);
            Lab3D.labObjs.Remove(labObjNow);
        }
        Lab3D.UpdatePlayerAndPlayerControl();
        Refresh();
    }

    /// <summary>
    /// Does nothing if the current show name matches no lab object.
    /// </summary>
    public void EditObject()
    {
        LabObject labObjNow = Lab3D.FindLabObjectByShowName(strNowShowName);
        GameObject gmeEdit;

        if (labObjNow == null)
        {
            return;
        }
        Lab3D.lastSelectedGmeObjName = labObjNow.name;

        // SendMessageUpwards calls SetValueFromLabObj on the object's components and its ancestors
        // before the dialog is built from the Resources path in settingDialogName.
        labObjNow.gmeObj.SendMessageUpwards("SetValueFromLabObj");

        gmeEdit = Instantiate(Resources.Load(labObjNow.settingDialogName), Vector3.zero, Quaternion.identity) as GameObject;
        gmeEdit.transform.SetParent(gmeCanvasMain.transform);
        gmeEdit.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        Rect rect = gmeCanvasMain.GetComponent<RectTransform>().rect;
        // The dialog sits half the canvas width left of its anchor, so a 1600-wide canvas gives x
        // = -800; in 3D or VR its local z is then zeroed.
        gmeEdit.GetComponent<RectTransform>().anchoredPosition = new Vector2(-rect.width / 2.0f, 0);
        if (CameraMain_S.Is3D)
        {
            gmeEdit.transform.localPosition = new Vector3(gmeEdit.transform.localPosition.x, gmeEdit.transform.localPosition.y, 0);
        }
        else
        {
            if (CameraMain_S.IsVR)
            {
                gmeEdit.transform.localPosition = new Vector3(gmeEdit.transform.localPosition.x, gmeEdit.transform.localPosition.y, 0);
            }
        }

        // The list panel closes itself once the dialog is open.
        DestroyImmediate(gameObject);
    }

    private void Update()
    {
        int i;
        string strName;
        LabObject labObj;

        i = 0;
        while (i < gmeContent.transform.childCount)
        {
            // Rows are named after labObj.name, so a changed show name appears on the next frame;
            // rows with no matching object keep their old text.
            strName = gmeContent.transform.GetChild(i).gameObject.name;
            labObj = Lab3D.FindLabObjectByName(strName);
            if (labObj != null)
            {
                Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(i).gameObject, "txtShowName").GetComponent<Text>().text = labObj.showName;
            }
            i++;
        }
    }
}
