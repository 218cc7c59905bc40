/*
 * Adds no members to PauseCanvas; it gives that class a concrete type in this namespace.
 */
using UnityEngine;

public class PauseCanvas_ : PauseCanvas
{
}
