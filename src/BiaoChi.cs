/*
 * Turns this object's own mesh material red when any collider enters its trigger, and back to
 * white when a collider leaves.
 */
using UnityEngine;

public class BiaoChi : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        Material material = gameObject.GetComponent<MeshRenderer>().material;
        material.color = new Color(255.0f / 255, 0.0f / 255, 0.0f / 255, 255.0f / 255);
    }
    private void OnTriggerExit(Collider other)
    {
        Material material = gameObject.GetComponent<MeshRenderer>().material;
        material.color = new Color(255.0f / 255, 255.0f / 255, 255.0f / 255, 255.0f / 255);
    }
}
