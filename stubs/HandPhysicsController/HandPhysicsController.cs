// Stand-in for Hand Physics Controller (the physics hand package): the controller bends fingers on request,
// and each hand part keeps the objects its finger bone touches.
using System.Collections.Generic;
using UnityEngine;

public enum FingersType { Thumb, Index, Middle, Ring, Pinky }

public class HandPhysicsController : MonoBehaviour
{
    public readonly HashSet<FingersType> bentFingers = new HashSet<FingersType>();

    public void BendFinger(FingersType finger) { bentFingers.Add(finger); }
}

public class HandPart : MonoBehaviour
{
    public List<GameObject> CollidedObjects = new List<GameObject>();
    public bool IsBending;
    public bool IsTouchedObject;
    public bool IsRoot;
    public HandPart PrevFingerBone;

    public void TouchObject(GameObject obj) { IsTouchedObject = true; }
}
