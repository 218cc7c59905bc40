/*
 * Models a lever switch as one resistive cell between two nodes that is in the circuit only while
 * state is 0. TrunLaGan turns the lever angle into a state, and OnStateChanged adds or removes the
 * cell. InitCircuit reserves slots for the saved resistance and state, Start restores them and
 * sets the handle pose, and AfterCircuitUpdate writes them back.
 */
using Lab.Electrics.Kernel;
using System;
using UnityEngine;
public class _KaiGuan_DDDZ_S : ElectricsDevice {
    /// <summary>
    /// A state of 0 connects the cell and shows the handle at 90 degrees about Z; any other value
    /// removes the cell and shows 150 degrees.
    /// </summary>
    private int state;
    private float resistance;
    public GameObject gmeHandle;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void InitCircuit() {
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, resistance);
        labObj.labMenu = new LabMenu();
        labObj.isMenuEnable = true;
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.showName = "导电拆线：" + labObj.name.Substring(labObj.name.LastIndexOf("/") + 1, labObj.name.Length - labObj.name.LastIndexOf("/") - 1);
        labObj.labMenu.strMenu = new string[1];
        labObj.labMenu.strMenu[0] = "";
        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.isShowing = false;
        labObj.labMenu.iCount = 1;
        // These reserve index 0 in each list, which Start and AfterCircuitUpdate then use.
        labObj.floatDates.Add(resistance);
        labObj.intDates.Add(state);
        // Because state is still 0 here, the cell starts out connected.
        OnStateChanged();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Start() {
        base.Start();
        resistance = labObj.floatDates[0];
        state = labObj.intDates[0];
        cells[0].r = resistance;
        cells[0].value = resistance;
        // Sets the handle pose from the restored state before the circuit is updated to match it.
        if (state == 0) {
            gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 90);
        }
        else {
            gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 150);
        }
        OnStateChanged();
        SetParamText();
        SetShowParam(isShowParam);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate() {
        labObj.floatDates[0] = resistance;
        labObj.intDates[0] = state;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void TrunLaGan(string flag, float angle) {
        // Angles below 0.737 give state 0, so 0.5 connects the cell while 0.8 removes it; flag is
        // not checked.
        if (angle < 0.737) {
            state = 0;
        }
        else {
            state = 1;
        }
        OnStateChanged();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnStateChanged() {
        // Called on every state change, so the same cell is added or removed to match the current
        // state.
        if (state == 0) {
            RunElectrics.Circuit.AddCell(cells[0]);
        }
        else {
            RunElectrics.Circuit.RemoveCell(cells[0]);
        }
    }
}
