/*
 * Models a switch with a shared middle terminal, whose integer state decides which of two resistor
 * cells is in the circuit. InitCircuit builds the nodes and cells, stores default resistance and
 * state in labObj's persisted lists, connects the default contact and sets up a one-entry menu.
 * Start reads those list entries back into the cells, turns the handle to match and reconnects.
 * TrunLaGan turns a lever angle into a state, and AfterCircuitUpdate writes the state back to the
 * lists.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _KaiGuan_DDSZ_S : ElectricsDevice
{
    public GameObject gmeDao;
    int state = 0;
    float resistance = 1000f;

    public GameObject gmeHandle;

    protected override void InitCircuit()
    {
        // Index 0 of each list is the slot that Start reads and AfterCircuitUpdate overwrites.
        labObj.floatDates.Add(resistance);
        labObj.intDates.Add(state);
        nodes = new CircuitNode[3];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        nodes[2] = new CircuitNode();
        cells=new CircuitCell[2];
        // nodes[1] is the common terminal: cells[0] joins nodes 0 and 1, and cells[1] joins nodes
        // 1 and 2.
        cells[0] = new CircuitCell(nodes[0], nodes[1],CircuitCellType.R,0f,resistance);        
        cells[1] = new CircuitCell(nodes[1], nodes[2],CircuitCellType.R,0f,resistance);

        OnStateChanged();

        // Keeps the text after the last '/' in the name, so "a/b/K1" gives the suffix "K1". With
        // no '/', LastIndexOf returns -1 and the whole name is used.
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
	// Use this for initialization
    public override void Start()
    {
        base.Start();

        resistance = labObj.floatDates[0];
        state = labObj.intDates[0];

        cells[0].r = resistance;
        cells[0].value = resistance;
        cells[1].r = resistance;
        cells[1].value = resistance;

        // The angles match the states TrunLaGan sets: 0 gives 270°, 1 gives 150° and 3 gives 90°.
        // Any other stored value leaves the rotation as it was.
        if (state == 0)
        {
            gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 270);
        }
        else if (state == 1)
        {
            gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 150);
        }
        else if (state == 3)
        {
            gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 90);
        }

        OnStateChanged();

        SetParamText();
        SetShowParam(isShowParam);
    }

    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = resistance;
        labObj.intDates[0] = state;
    }

    public override void TrunLaGan(string flag, float angle)
    {
        // Below the threshold, the position of gmeDao in this device's local space picks the
        // contact: positive x gives state 3, otherwise state 0. At or above the threshold, state 1
        // disconnects both cells.
        if (angle < 0.737)
        {
            Vector3 pos = gameObject.transform.InverseTransformPoint(gmeDao.transform.position);
            if (pos.x > 0)
            {
                state = 3;
            }
            else
            {
                state = 0;
            }
        }
        else
        {
            state = 1;
        }
        OnStateChanged();
    }
 
    void OnStateChanged()
    {
        // At most one cell is connected at a time, and the other one is removed so both contacts
        // are never live together.
        if (state == 3)
        {
            RunElectrics.Circuit.AddCell(cells[0]);
            RunElectrics.Circuit.RemoveCell(cells[1]);
        }
        else if (state == 0)
        {
            RunElectrics.Circuit.AddCell(cells[1]);
            RunElectrics.Circuit.RemoveCell(cells[0]);
        }
        else
        {
            RunElectrics.Circuit.RemoveCell(cells);
        }
    }
}
