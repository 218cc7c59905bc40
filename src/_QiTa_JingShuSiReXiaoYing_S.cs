/*
 * Defines an electrics device as a single resistor between two fresh circuit nodes, replacing the
 * base circuit setup, and leaves the post-update step to the base class.
 */
using System.Runtime.CompilerServices;
using Lab.Electrics;
using Lab.Electrics.Kernel;
using UnityEngine;

public class _QiTa_JingShuSiReXiaoYing_S : ElectricsDevice
{
    [MethodImpl(MethodImplOptions.NoInlining)]
public _QiTa_JingShuSiReXiaoYing_S()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
protected override void InitCircuit()
    {
        // 初始化节点
        nodes = new CircuitNode[2];
        // Every node must be constructed before the cell below links nodes 0 and 1.
        for (int i = 0; i < nodes.Length; i++)
        {
            nodes[i] = new CircuitNode();
        }
        // 初始化元件
        cells = new CircuitCell[1];
        // 电阻(R)
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
protected override void AfterCircuitUpdate()
    {
        base.AfterCircuitUpdate();
    }
}
