// Stand-in for Space Graphics Toolkit's SgtGravitySource: an enabled source is listed in AllGravitySources
// with its Mass, which the lab's SgtGravityReceiver pulls bodies towards.
using System.Collections.Generic;
using UnityEngine;

public class SgtGravitySource : MonoBehaviour
{
    public static List<SgtGravitySource> AllGravitySources = new List<SgtGravitySource>();

    public float Mass = 100.0f;

    protected virtual void OnEnable() { AllGravitySources.Add(this); }
    protected virtual void OnDisable() { AllGravitySources.Remove(this); }
}
