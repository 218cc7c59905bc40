/*
 * Models a two-pole switch: two separate resistor cells on four distinct nodes open and close
 * together. InitCircuit builds them, stores default resistance and state in labObj's lists,
 * connects them for state 0 and sets up a one-entry menu. Start restores the stored values, sets
 * the handle angle and reapplies the connection. TrunLaGan maps the lever angle to state 0 or 1,
 * and AfterCircuitUpdate writes the state back.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _KaiGuan_SDDZ_S : ElectricsDevice
{
    int state = 0;
    float resistance = 1000f;

    public GameObject gmeHandle;

    protected override void InitCircuit()
    {
        labObj.floatDates.Add(resistance);
        labObj.intDates.Add(state);
        nodes = new CircuitNode[4];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        nodes[2] = new CircuitNode();
        nodes[3] = new CircuitNode();
        cells=new CircuitCell[2];
        cells[0] = new CircuitCell(nodes[0], nodes[1],CircuitCellType.R,0f,resistance);        
        // Unlike a shared-terminal switch, the two cells have no node in common: cells[0] uses
        // nodes 0 and 1, and cells[1] uses nodes 2 and 3.
        cells[1] = new CircuitCell(nodes[2], nodes[3],CircuitCellType.R,0f,resistance);

        OnStateChanged();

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

        // Only state 0 has its own angle of 90°. Any other value shows the handle at 150°.
        if (state == 0)
        {
            gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 90);
        }
        else
        {
            gmeHandle.transform.localEulerAngles = new Vector3(0, 0,150);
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
    
    public override void TrunLaGan(string flag,float angle)
    {
        // An angle below 0.737 closes both poles (state 0), and anything larger opens them (state
        // 1).
        if (angle < 0.737)
        {
            state = 0;
        }
        else
        {
            state = 1;
        }
        OnStateChanged();
    }

    void OnStateChanged()
    {
        // Both cells are always added or removed together, so the two poles never differ.
        if (state == 0)
        {
            RunElectrics.Circuit.AddCell(cells[0]);
            RunElectrics.Circuit.AddCell(cells[1]);
        }
        else
        {
            RunElectrics.Circuit.RemoveCell(cells[0]);
            RunElectrics.Circuit.RemoveCell(cells[1]);
        }
    }

    void XiuFu()
    {
    }

}
