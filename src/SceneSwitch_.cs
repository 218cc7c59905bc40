/*
 * Adds no members to SceneSwitch; it gives that class a concrete type in this namespace.
 */
using UnityEngine;

public class SceneSwitch_ : SceneSwitch
{
}
