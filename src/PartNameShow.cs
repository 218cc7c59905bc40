using UnityEngine;

/// <summary>
/// Shows the name of a part; TransparentShow turns it off while the part is see-through.
/// </summary>
public class PartNameShow : MonoBehaviour
{
}
