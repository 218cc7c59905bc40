/*
 * At start, bends pinky, ring, middle and thumb on the HandPhysicsController attached to this same
 * GameObject.
 */
using UnityEngine;

public class HandPhysicsControllerInput : MonoBehaviour
{
    private HandPhysicsController _handController;

    private void Start()
    {
        // This GameObject must carry that component, or the bend calls below fail.
        _handController = GetComponent<HandPhysicsController>();
        _handController.BendFinger(FingersType.Pinky);
        _handController.BendFinger(FingersType.Ring);
        _handController.BendFinger(FingersType.Middle);
        _handController.BendFinger(FingersType.Thumb);
    }
}
