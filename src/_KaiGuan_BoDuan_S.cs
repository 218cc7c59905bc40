/*
 * Models a six-position rotary selector as six resistive cells that all share node 0 and each lead
 * to their own node from 1 to 6. Only the cell for the current gear is kept in the circuit.
 * InitCircuit builds the cells and reserves the saved-value slots, and Start restores the saved
 * resistance and gear from those slots. AfterCircuitUpdate writes the values back to the slots.
 * Gear changes can come from the 3D knob through TrunXuanNiu or from the dropdown through
 * OnItemGearChanged, and both paths end in UpdateGear, which swaps the active cell and turns the
 * knob.
 */
using Lab.Electrics.Kernel;
using System;
using UnityEngine;
public class _KaiGuan_BoDuan_S : ElectricsDevice {
    /// <summary>
    /// All six cells use this one value as both r and value, and it is saved in
    /// labObj.floatDates[0].
    /// </summary>
    private float resistance;
    /// <summary>
    /// One-based gear from 1 to 6, so gear - 1 indexes both cells and the dropdown entries.
    /// </summary>
    private int gear = 1;
    private GameObject XuanNiu;
    private ElecPropertyItemDropdown itemGear;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void InitCircuit() {
        XuanNiu = base.transform.Find("旋钮").gameObject;
        // These Add calls reserve index 0 in each list, which Start reads and AfterCircuitUpdate
        // overwrites, so they must run before either of those.
        labObj.floatDates.Add(resistance);
        labObj.intDates.Add(gear);
        // Node 0 is the common terminal; cell k joins node 0 to node k+1, so gear 3 connects node
        // 0 to node 3.
        nodes = new CircuitNode[7];
        for (int i = 0; i < nodes.Length; i++) {
            nodes[i] = new CircuitNode();
        }
        cells = new CircuitCell[6];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, resistance);
        cells[1] = new CircuitCell(nodes[0], nodes[2], CircuitCellType.R, 0f, resistance);
        cells[2] = new CircuitCell(nodes[0], nodes[3], CircuitCellType.R, 0f, resistance);
        cells[3] = new CircuitCell(nodes[0], nodes[4], CircuitCellType.R, 0f, resistance);
        cells[4] = new CircuitCell(nodes[0], nodes[5], CircuitCellType.R, 0f, resistance);
        cells[5] = new CircuitCell(nodes[0], nodes[6], CircuitCellType.R, 0f, resistance);
        // At this point gear is 1, so only cells[0] is added and the knob is set to 0 degrees.
        UpdateGear();
        // The dropdown starts on the entry for gear - 1 and lists every state text as its options.
        itemGear = new ElecPropertyItemDropdown(ElecDevKaiGuanHelper.GetStateTextBoDuan(gear - 1), ElecDevKaiGuanHelper.GetStateTextBoDuan());
        itemGear.Name = "";
        itemGear.Editable = true;
        itemGear.OnValueChanged += OnItemGearChanged;
        // Keeps the text after the last "/"; with no "/", LastIndexOf returns -1 and the whole
        // name is kept.
        labObj.showName = "接线柱：" + labObj.name.Substring(labObj.name.LastIndexOf("/") + 1, labObj.name.Length - labObj.name.LastIndexOf("/") - 1);
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 1;
        labObj.labMenu.strMenu = new string[1];
        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "";
        labObj.labMenu.iMenuState[0] = 2;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Start() {
        base.Start();
        // Overwrites the defaults from InitCircuit with the saved values, which then go into every
        // cell.
        resistance = labObj.floatDates[0];
        gear = labObj.intDates[0];
        cells[0].r = resistance;
        cells[1].r = resistance;
        cells[2].r = resistance;
        cells[3].r = resistance;
        cells[4].r = resistance;
        cells[5].r = resistance;
        cells[0].value = resistance;
        cells[1].value = resistance;
        cells[2].value = resistance;
        cells[3].value = resistance;
        cells[4].value = resistance;
        cells[5].value = resistance;
        // Runs UpdateGear again so the circuit and the knob match the restored gear rather than
        // the default.
        UpdateGear();
        SetParamText();
        SetShowParam(isShowParam);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate() {
        labObj.floatDates[0] = resistance;
        labObj.intDates[0] = gear;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void TrunXuanNiu(string flag, int index, bool low) {
        if (flag != "旋钮") {
            Debug.LogError("错误的旋钮：" + flag);
            return;
        }
        // The index is zero-based, so index 2 gives gear 3, and the dropdown text is kept in step.
        gear = index + 1;
        itemGear.Value = ElecDevKaiGuanHelper.GetStateTextBoDuan(index);
        UpdateGear();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateGear() {
        if (gear < 1 || gear > 6) {
            Debug.LogError("错误的接线柱状态：" + gear);
            return;
        }
        // Removes all six cells before adding the chosen one, so only one branch is ever
        // connected; a gear outside 1..6 returns earlier and leaves the previous cell in place.
        RunElectrics.Circuit.RemoveCell(cells);
        RunElectrics.Circuit.AddCell(cells[gear - 1]);
        // Each step turns the knob a further 36 degrees about local Y while keeping X and Z, so
        // gear 4 gives 108 and gear 6 gives 180.
        switch (gear) {
            case 1:
                XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localEulerAngles.x, 0, XuanNiu.transform.localEulerAngles.z);
                break;
            case 2:
                XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localEulerAngles.x, 36, XuanNiu.transform.localEulerAngles.z);
                break;
            case 3:
                XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localEulerAngles.x, 72, XuanNiu.transform.localEulerAngles.z);
                break;
            case 4:
                XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localEulerAngles.x, 108, XuanNiu.transform.localEulerAngles.z);
                break;
            case 5:
                XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localEulerAngles.x, 144, XuanNiu.transform.localEulerAngles.z);
                break;
            case 6:
                XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localEulerAngles.x, 180, XuanNiu.transform.localEulerAngles.z);
                break;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void XiuFu() {
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnItemGearChanged() {
        // Maps the dropdown text back to a zero-based index, adds 1 to get the gear, and sends the
        // index to the knob component so the model matches the dropdown.
        gear = ElecDevKaiGuanHelper.GetStateBoDuan(itemGear.Value) + 1;
        XuanNiu.GetComponent<ElectricsDeviceXuanNiu_S>().Gear = ElecDevKaiGuanHelper.GetStateBoDuan(itemGear.Value);
        UpdateGear();
    }
}
