/*
 * A panel that sets shared Lab3D press state on mouse down and clears it on mouse up, and destroys
 * itself on close or cancel. On Start, only a panel named "Panel_Lab3D_Tools" is moved, and only
 * when "PanelControl" exists; its x and z stay unchanged.
 */
using UnityEngine;
using UnityEngine.UI;           //引入UI的库，这样才能调用UI组件

public class _PanelSetting_S : MonoBehaviour
{
        // Use this for initialization
    void Start()
    {
        // 延迟设置的位置
        GameObject gmePanelControl;
        gmePanelControl = GameObject.Find("PanelControl");
        if ((base.gameObject.name == "Panel_Lab3D_Tools") && (gmePanelControl != null))
        {
            // 得到变换组件
            RectTransform rectTransform = base.transform.GetComponent<RectTransform>();
            // 得到矩形区域
            Rect tableRect = base.transform.GetComponent<RectTransform>().rect;

            // 得到该物体在父物体中本地坐标的位置
            Vector3 vecPosition = rectTransform.localPosition;
            // 设置新的位置
            Rect rectControl = gmePanelControl.GetComponent<RectTransform>().rect;
            // The new y is half of PanelControl's height minus half this panel's scaled height, so
            // with a centered pivot the panel's top meets PanelControl's top; for example, heights
            // 600 and 200 with y scale 0.5 give 300 - 50 = 250.
            rectTransform.localPosition = new Vector3(vecPosition.x, rectControl.height / 2 - tableRect.height * base.transform.localScale.y / 2,vecPosition.z);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnMouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.isPanelControlDown = true;
        Lab3D.gmePanelControlDown = base.gameObject;
    }

    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
        Lab3D.gmePanelControlDown = null;
    }

    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnClose()
    {
        Destroy(base.gameObject);
    }

    public void OnCancel()
    {
        Destroy(base.gameObject);
    }
}
