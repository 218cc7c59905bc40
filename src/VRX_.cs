/*
 * Subclass of VRX that adds no members of its own.
 */
using UnityEngine;

public class VRX_ : VRX {
}
