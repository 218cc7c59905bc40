/*
 * Recentres this component's object on a point computed from the CubLine objects without moving
 * those objects in the world. ResetZhongXin parks all fifteen tracked children under EmptyGam,
 * moves its own transform to the midpoint of three CubLine pairs, then reattaches them and snaps
 * the six side objects and ForSelect onto the new centre.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour {
    /// <summary>
    /// Lift through Down, and ForSelect, end each ResetZhongXin at this object's origin, while the
    /// CubLine fields keep their world positions across the call.
    /// </summary>
    private GameObject Lift;
    private GameObject Right;
    private GameObject Hou;
    private GameObject Qian;
    private GameObject Top;
    private GameObject Down;
    private GameObject ForSelect;
    private GameObject EmptyGam;
    private GameObject CubLine_0;
    private GameObject CubLine_1;
    private GameObject CubLine_2;
    private GameObject CubLine_3;
    private GameObject CubLine_4;
    private GameObject CubLine_5;
    private GameObject CubLine_6;
    private GameObject CubLine_7;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetZhongXin()
    {
        // SetParent with one argument keeps world positions, so moving the children under EmptyGam
        // first stops the later move of this transform from dragging them along.
        Lift.transform.SetParent(EmptyGam.transform);
        Right.transform.SetParent(EmptyGam.transform);
        Hou.transform.SetParent(EmptyGam.transform);
        Qian.transform.SetParent(EmptyGam.transform);
        Top.transform.SetParent(EmptyGam.transform);
        Down.transform.SetParent(EmptyGam.transform);
        CubLine_0.transform.SetParent(EmptyGam.transform);
        CubLine_1.transform.SetParent(EmptyGam.transform);
        CubLine_2.transform.SetParent(EmptyGam.transform);
        CubLine_3.transform.SetParent(EmptyGam.transform);
        CubLine_4.transform.SetParent(EmptyGam.transform);
        CubLine_5.transform.SetParent(EmptyGam.transform);
        CubLine_6.transform.SetParent(EmptyGam.transform);
        CubLine_7.transform.SetParent(EmptyGam.transform);
        ForSelect.transform.SetParent(EmptyGam.transform);
        // Each axis averages CubLine_0 with one other object: x with CubLine_6, y with CubLine_2,
        // z with CubLine_1. For example, x values of 1 and 5 give a centre x of 3.
        gameObject.transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_6.transform.position.x) / 2f,
           (CubLine_0.transform.position.y + CubLine_2.transform.position.y) / 2f,
          (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
        // Reattaching also keeps world positions, so each child's local position becomes its
        // offset from the new centre.
        Lift.transform.SetParent(gameObject.transform);
        Right.transform.SetParent(gameObject.transform);
        Hou.transform.SetParent(gameObject.transform);
        Qian.transform.SetParent(gameObject.transform);
        Top.transform.SetParent(gameObject.transform);
        Down.transform.SetParent(gameObject.transform);
        CubLine_0.transform.SetParent(gameObject.transform);
        CubLine_1.transform.SetParent(gameObject.transform);
        CubLine_2.transform.SetParent(gameObject.transform);
        CubLine_3.transform.SetParent(gameObject.transform);
        CubLine_4.transform.SetParent(gameObject.transform);
        CubLine_5.transform.SetParent(gameObject.transform);
        CubLine_6.transform.SetParent(gameObject.transform);
        CubLine_7.transform.SetParent(gameObject.transform);
        ForSelect.transform.SetParent(gameObject.transform);
        // Only the side objects and ForSelect are zeroed, which places them exactly at the new
        // centre; the CubLines keep the offsets set by the reattach.
        Lift.transform.localPosition = new Vector3(0, 0, 0);
        Right.transform.localPosition = new Vector3(0, 0, 0);
        Hou.transform.localPosition = new Vector3(0, 0, 0);
        Qian.transform.localPosition = new Vector3(0, 0, 0);
        Top.transform.localPosition = new Vector3(0, 0, 0);
        Down.transform.localPosition = new Vector3(0, 0, 0);
        ForSelect.transform.localPosition = new Vector3(0, 0, 0);
    }
}
