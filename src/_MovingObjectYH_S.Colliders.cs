/*
 * Switches six child objects of this moving object (four side cubes, a selection cube and the arc
 * cubes) off or on together.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public partial class _MovingObjectYH_S : _MovingObject {

    /// <summary>
    /// Deactivating a GameObject also hides its children and stops their components.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public void SetCollidersFalse() {
        gmeCubeLeft.SetActive(false);
        gmeCubeRight.SetActive(false);
        gmeCubeTop.SetActive(false);
        gmeCubeBottom.SetActive(false);
        gmeCubeForSelect.SetActive(false);
        gmeArcCubes.SetActive(false);
    }
    /// <summary>
    /// Restores the same six objects that SetCollidersFalse turns off.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]

    public void SetCollidersTrue() {
        gmeCubeLeft.SetActive(true);
        gmeCubeRight.SetActive(true);
        gmeCubeTop.SetActive(true);
        gmeCubeBottom.SetActive(true);
        gmeCubeForSelect.SetActive(true);
        gmeArcCubes.SetActive(true);
	}
}
