/*
 * Models a double-pole double-throw switch as two three-node branches (0-1-2 and 3-4-5), each made
 * of two equal-resistance cells, where the state picks which cell of each branch is in the
 * circuit. InitCircuit creates the nodes and cells, seeds the saved data lists and sets up a
 * one-item menu. Start reloads resistance and state from labObj, applies them to the cells and the
 * handle's rotation, and re-applies the state. TrunLaGan derives the state from the handle angle,
 * and AfterCircuitUpdate writes both values back.
 */
using UnityEngine;

/// <summary>
/// 双刀双掷开关
/// </summary>
public class _KaiGuan_SDSZ_S : ElectricsDevice
{
    public GameObject gmeDao;  //电刀片
    /// <summary>
    /// Only 0 and 3 connect cells in OnStateChanged; 1 and every other value disconnect both
    /// branches.
    /// </summary>
    private int state;   //状态以及物体的属性
    private float resistance;

    public GameObject gmeHandle;
    /// <summary>
    /// 初始化电路
    /// </summary>
    protected override void InitCircuit()
    {
        // Appends the current field values; Start reads index 0 of these lists and
        // AfterCircuitUpdate overwrites index 0.
        labObj.floatDates.Add(resistance);
        labObj.intDates.Add(state);

        nodes = new Lab.Electrics.Kernel.CircuitNode[6];
        for (int i = 0; i < 6; ++i)
        {
            nodes[i] = new Lab.Electrics.Kernel.CircuitNode();
        }
        cells = new Lab.Electrics.Kernel.CircuitCell[4];
        // Cells 0 and 1 share node 1, and cells 2 and 3 share node 4, so each middle node joins
        // one outer node or the other depending on the state.
        cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.R, 0, resistance);
        cells[1] = new Lab.Electrics.Kernel.CircuitCell(nodes[1], nodes[2], Lab.Electrics.Kernel.CircuitCellType.R, 0, resistance);
        cells[2] = new Lab.Electrics.Kernel.CircuitCell(nodes[3], nodes[4], Lab.Electrics.Kernel.CircuitCellType.R, 0, resistance);
        cells[3] = new Lab.Electrics.Kernel.CircuitCell(nodes[4], nodes[5], Lab.Electrics.Kernel.CircuitCellType.R, 0, resistance);


        OnStateChanged();

        // Takes the text after the last underscore, so a name like "K_3" gives "SB3"; with no
        // underscore the whole name is used.
        labObj.showName = "SB" + labObj.name.Substring(labObj.name.LastIndexOf("_") + 1, labObj.name.Length - labObj.name.LastIndexOf("_") - 1);
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 1;
        labObj.labMenu.strMenu = new string[1];
        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "开关状态";
        labObj.labMenu.iMenuState[0] = 2;
    }
    public override void Start()
    {
        base.Start();

        resistance = labObj.floatDates[0];
        state = labObj.intDates[0];

        cells[0].r = resistance;
        cells[0].value = resistance;
        cells[1].r = resistance;
        cells[1].value = resistance;
        cells[2].r = resistance;
        cells[2].value = resistance;
        cells[3].r = resistance;
        cells[3].value = resistance;
        // Any state other than 0, 1 or 3 leaves the handle rotation as it is.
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
        // At or above the threshold the switch is open (state 1); below it, the blade's side
        // relative to this object picks the throw, with x of exactly zero counting as state 0.
        if (angle >= 0.737)
        {
            state = 1;
        }
        else
        {
            Vector3 temp = gameObject.transform.InverseTransformPoint(gmeDao.transform.position);
            if (temp.x > 0)
            {
                state = 3;
            }
            else
            {
                state = 0;
            }

        }

        OnStateChanged();
    }
    private void OnStateChanged()
    {

        switch (state)
        {
            case 0:
                // State 0 joins nodes 1-2 and 4-5 and drops 0-1 and 3-4; state 3 is the mirror
                // image.
                RunElectrics.Circuit.AddCell(cells[1]);
                RunElectrics.Circuit.AddCell(cells[3]);
                RunElectrics.Circuit.RemoveCell(cells[0]);
                RunElectrics.Circuit.RemoveCell(cells[2]);
                break;
            case 3:
                RunElectrics.Circuit.AddCell(cells[0]);
                RunElectrics.Circuit.AddCell(cells[2]);
                RunElectrics.Circuit.RemoveCell(cells[1]);
                RunElectrics.Circuit.RemoveCell(cells[3]);
                break;
            default:
                // Removes all four cells, leaving both middle nodes unconnected.
                RunElectrics.Circuit.RemoveCell(cells);
                break;
        }
    }
}
