using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
}
