/*
 * Opens a color-selection panel for this button. The SelectGraphColorPanelForm prefab is loaded
 * from Resources and placed under the object named CanvasForm. Its _ColorSetting_S is given this
 * button's Image color as the starting color and this button as gmeReturn. The panel is then
 * scaled and positioned, and the 3D and VR flags in CameraMain_S each override its x position.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _NewtonGlobalSelectColor_S : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //if push this button,window for "SelectGraphColorPanelForm" will be Indtanciated.
    //入力補助フォームを呼び出す
    public void PointDown()
    {

        GameObject objselfcenter = GameObject.Find("CanvasForm");
        GameObject clone;
        clone = Instantiate(Resources.Load("Prefab/Global/Form/SelectGraphColorPanelForm")) as GameObject;
        GameObject thiscenter = this.gameObject;
        clone.transform.SetParent(objselfcenter.transform);
        clone.GetComponent<_ColorSetting_S>().color = thiscenter.GetComponent<Image>().color;
        //Controll for button's status., 
        Lab3D.lastSelectedGmeObjName = null;


        // The panel is looked up again among CanvasForm's children by a name prefix, because Unity
        // appends a suffix to an instantiated object's name.
        clone = Lab3D.GetChildGameObjectStartsWith(objselfcenter, "SelectGraphColorPanelForm");


        //Size Controll for SelectGraphColorPanelForm Object  
        clone.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        RectTransform rectclone = clone.GetComponent<RectTransform>();
        Rect recthyoji = objselfcenter.GetComponent<RectTransform>().rect;
        // This shifts the panel left by half the canvas width, for example to -400 on a canvas 800
        // wide.
        rectclone.anchoredPosition = new Vector2(-recthyoji.width / 2f, 0f);
        if (clone != null)
        {
            clone.transform.localPosition = new Vector3(clone.transform.localPosition.x, clone.transform.localPosition.y, 0f);
        }

        clone.transform.localPosition = new Vector3(clone.transform.localPosition.x, clone.transform.localPosition.y, 0f);
        clone.GetComponent<_ColorSetting_S>().gmeReturn = thiscenter.gameObject;


        if (CameraMain_S.Is3D == true)
        {
            clone.transform.localPosition = new Vector3(Lab3D.PanelPosXFor3D, clone.transform.localPosition.y, 0f);
        }

        // This runs after the 3D case, so the VR x position wins when both flags are set.
        if (CameraMain_S.IsVR == true)
        {
            clone.transform.localPosition = new Vector3(Lab3D.PanelPosXForVR, clone.transform.localPosition.y, 0f);
        }
    }
}
