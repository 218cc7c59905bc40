/*
 * Unity property attribute carrying a name and a settable dirty flag.
 */
using UnityEngine;

public class SetPropertyAttribute : PropertyAttribute
{
    public string Name { get; private set; }
    public bool IsDirty { get; set; }
}
