using UnityEngine;
using System.Runtime.CompilerServices;

public class _MovingObjectYH_S : _MovingObject {

    /// <summary>
    /// All six pieces must be assigned; an unassigned one throws at SetActive, leaving later pieces
    /// in their old state.
    /// </summary>
    public GameObject gmeCubeLeft;
    public GameObject gmeCubeRight;
    public GameObject gmeCubeTop;
    public GameObject gmeCubeBottom;
    public GameObject gmeArcCubes;


    public GameObject gmeCubeForSelect;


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
    /// Touches the same six pieces as SetCollidersFalse, so a new piece belongs in both.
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
