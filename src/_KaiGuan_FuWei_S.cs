/*
 * Acts as a momentary push button: a single resistor cell is in the circuit only while the button
 * is held down. InitCircuit finds the handle child, builds the cell without connecting it and sets
 * up a one-entry menu. OnMouseDownHandle lowers the handle and adds the cell, and OnMouseUpHandle
 * raises it and removes the cell. A VR controller collider drives both through the trigger
 * callbacks.
 */
using System;
using UnityEngine;
using Lab.Electrics.Kernel;

public class _KaiGuan_FuWei_S : ElectricsDevice
{
    bool isOn;
    float resistance = 1000f;
    GameObject gmeObjAnNiu000Handle;
    bool savedFreeze;

    protected override void InitCircuit()
    {
        // Find returns null if the path is missing, and then .gameObject throws here.
        gmeObjAnNiu000Handle = transform.Find("p_AnNiu/AnNiu000Handle").gameObject;

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1],CircuitCellType.R,0f,resistance);

        labObj.showName = "开关-" + labObj.name.Substring(labObj.name.LastIndexOf("/") + 1, labObj.name.Length - labObj.name.LastIndexOf("/") - 1);
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 1;
        labObj.labMenu.strMenu = new string[1];
        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "关闭菜单";
        labObj.labMenu.iMenuState[0] = 2;
    }

    void OnMouseDownHandle(string flag)
    {
        // A modal level above zero blocks the press, so nothing changes.
        if (Lab3D.iShowModalLevel > 0)
            return;
        if (Lab3D.isMouseCtrlButton)
            return;
        // The latch is set before the flag check, so any flag other than "Laboratory" still holds
        // it until the mouse-up clears it.
        Lab3D.isMouseCtrlButton = true;
        if (flag != "Laboratory")
            return;

        Lab3D.isFreeze = true;
        this.isOn = true;
        if (this.gmeObjAnNiu000Handle != null)
        {
            Vector3 ve3 = gmeObjAnNiu000Handle.transform.localPosition;
            // Moves the handle down to y 0.015 to show it pressed. OnMouseUpHandle restores it to
            // 0.02.
            gmeObjAnNiu000Handle.transform.localPosition = new Vector3(ve3.x, 0.015f, ve3.z);
        }
        RunElectrics.Circuit.AddCell(cells[0]);
    }
    void OnMouseUpHandle(string flag)
    {
        if (Lab3D.iShowModalLevel > 0)
            return;
        Lab3D.isMouseCtrlButton = false;
        if (flag != "Laboratory")
            return;

        // Freeze is set on press and restored from savedFreeze on release, so the press and
        // release must come in pairs.
        Lab3D.isFreeze = savedFreeze;
        this.isOn = false;
        if (this.gmeObjAnNiu000Handle != null)
        {
            Vector3 ve3 = gmeObjAnNiu000Handle.transform.localPosition;
            gmeObjAnNiu000Handle.transform.localPosition = new Vector3(ve3.x, 0.02f, ve3.z);
        }
        RunElectrics.Circuit.RemoveCell(cells[0]);
    }

    void XiuFu()
    {
    }

    void Update()
    {

    }

    void OnTriggerStay(Collider other)
    {
        // OnTriggerStay fires on every physics step while the controller overlaps. After the first
        // press, the isMouseCtrlButton latch makes the later calls return early.
        if (other.name == ShowLine.VRcontroller_obj.name)
        {
            OnMouseDownHandle("Laboratory");
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.name == ShowLine.VRcontroller_obj.name)
        {
            // Leaving the collider releases the button, which clears the latch for the next touch.
            OnMouseUpHandle("Laboratory");
        }
    }

}
