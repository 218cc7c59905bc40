/*
 * A component that only stores the switch state in one public field.
 */
using UnityEngine;

// 开关：IsOpen为开关是否闭合（电路通电）
public class OpenOffCtrl : MonoBehaviour
{
    public bool IsOpen;
}
