/*
 * Mouse press records this object in Lab3D as the held panel; release clears only
 * isPanelControlDown.
 */
using UnityEngine;

public class ImageDrag088 : MonoBehaviour { //实现面板拖动

    public void OnMouseDown()
    { //鼠标按下
        Lab3D.gmePanelControlDown = this.gameObject;
        Lab3D.isMouseCtrlButton = true;
        Lab3D.isPanelControlDown = true;
    }

    public void OnMouseUp()
    { //鼠标抬起
        Lab3D.isPanelControlDown = false;
    }
}
