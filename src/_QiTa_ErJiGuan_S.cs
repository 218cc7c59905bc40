/*
 * An electrics device that keeps the base circuit setup and after-update behaviour, and only
 * replaces the property panel title with its own label.
 */
using System.Runtime.CompilerServices;
using Lab.Electrics;
using Lab.Electrics.Kernel;
using UnityEngine;

public class _QiTa_ErJiGuan_S : ElectricsDevice
{
    [MethodImpl(MethodImplOptions.NoInlining)]
public _QiTa_ErJiGuan_S()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
protected override void InitCircuit()
    {
        base.InitCircuit();

        PropertyPanelViewModel.Title = "22OV自藕分解机";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
protected override void AfterCircuitUpdate()
    {
        base.AfterCircuitUpdate();
    }
}
