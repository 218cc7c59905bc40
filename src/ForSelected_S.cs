/*
 * Component holding a single public float N, set per object.
 */
using UnityEngine;

public class ForSelected_S : MonoBehaviour {
    public float N;
}
