/*
 * Forwards Unity's mouse callbacks on this object's collider to subscribers as events that pass
 * this game object. Mouse down is filtered. It is ignored while Lab3D.iShowModalLevel is above
 * zero or while the shared Lab3D.isMouseCtrlButton flag is already set. Otherwise it sets that
 * flag, raises MouseDown, then sends an upward message named by ZipUtils.UiChineseOrEnglish. In VR
 * mode, Update calls the same mouse-down path when ShowLine's ray targets this object and the
 * trigger was pressed this frame.
 */
using System;
using UnityEngine;

public class ElectricsDeviceHotArea : MonoBehaviour
{
    public event EventHandler MouseOver;
    private void OnMouseOver()
    {
        if (MouseOver != null)
            MouseOver(this.gameObject);
    }

    public event EventHandler MouseEnter;
    private void OnMouseEnter()
    {
        if (MouseEnter != null)
            MouseEnter(this.gameObject);
    }

    public event EventHandler MouseExit;
    private void OnMouseExit()
    {
        if (MouseExit != null)
            MouseExit(this.gameObject);
    }



    public event EventHandler MouseDown;
    private void OnMouseDown()
    {
        Debug.Log("MouseDown");

        if(Lab3D.iShowModalLevel > 0)
        {
            return;
        }

        // Nothing in this class clears the flag, so after one accepted press later presses stop
        // here until other code resets it.
        if (Lab3D.isMouseCtrlButton)
        {
            return;
        }
        else { Lab3D.isMouseCtrlButton = true; }


        if (MouseDown != null   )
        {
            MouseDown(this.gameObject);
        }

        // DontRequireReceiver lets the message go out without error when no object up the
        // hierarchy has a matching method.
        SendMessageUpwards(ZipUtils.UiChineseOrEnglish(BuguyUI.InfoPanelLines.ClickHotArea), gameObject.name, SendMessageOptions.DontRequireReceiver);
    }

    public event EventHandler MouseUp;
    private void OnMouseUp()
    {
        if (MouseUp != null)
            MouseUp(this.gameObject);
    }

    public event EventHandler MouseDrag;
    private void OnMouseDrag()
    {
        if (MouseDrag != null)
            MouseDrag(this.gameObject);
    }


    void Update()
    {
        if (CameraMain_S.IsVR)
        {//for vr
            if (ShowLine.ShotObj
            && ShowLine.ShotObj == this.gameObject
            )
            {
                if (ShowLine.TriggerPressedThisFrame)
                {
                    OnMouseDown();
                }
            }
        }
    }

    /// <summary>
    /// Handlers receive only the GameObject. Inside this class, EventHandler means this nested
    /// delegate, not System.EventHandler.
    /// </summary>
    public delegate void EventHandler(GameObject e);
}
