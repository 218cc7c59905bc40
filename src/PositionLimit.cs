/*
 * A serializable holder with one switch that turns position limits on or off.
 */
using System;
using UnityEngine;

[Serializable]
public class PositionLimit
{
    public bool EnableLimits;
}
