/*
 * Applies a simple buoyancy rule to rigidbodies inside this trigger, and the trigger's own
 * position serves as the water surface. OnTriggerEnter adds each new object once, matched by name,
 * to the shared Lab3D.labObjs list, which Start empties. FixedUpdate sets each object's drag and
 * upward impulse from its mass and depth, then removes at most one object whose x is above zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class phy_chu_083_fuli : MonoBehaviour
{
    // Use this for initialization

    void Start()
    {
        Lab3D.labObjs.Clear();
    }
    void FixedUpdate()
    {
        foreach (LabObject labObj in Lab3D.labObjs)
        {
            float mass = labObj.mass;
            Vector3 waterPos = GetWaterPostion();
            float waterLevel = waterPos.y + 0.001f;
            Vector3 objPos = labObj.gmeObj.transform.position;
            // A negative depth means the object's pivot is below the surface.
            float depth = objPos.y - waterLevel;
            Rigidbody rb = labObj.gmeObj.GetComponent<Rigidbody>();
            if (rb == null)
                continue;

            if (mass < 1f)
            {
                // Example: mass 0.5 at depth -0.1 passes the test 0.0005 > -0.1 and gets an upward
                // impulse of 0.1 + 0.01 = 0.11, so deeper objects get a larger push.
                if (mass / 1000f > depth)
                {
                    rb.drag = 10f;
                    rb.AddForceAtPosition(new Vector3(0f, -depth + labObj.mass / 50f, 0f), labObj.gmeObj.transform.position, ForceMode.Impulse);
                }
            }
            else if (mass == 1f)
            {
                float height = labObj.gmeObj.GetComponent<Collider>().bounds.size.y;
                // Pushes only when the pivot is more than the collider's height below the surface.
                if (-height > depth)
                {
                    rb.drag = 10f;
                    rb.AddForceAtPosition(new Vector3(0f, 0.1f, 0f), labObj.gmeObj.transform.position, ForceMode.Impulse);
                }
                else
                {
                    rb.drag = 30f;
                }
            }
            else
            {
                rb.drag = 30f;
            }
        }

        isUnderWater();
    }

    void OnTriggerEnter(Collider otherObject)
    {
        foreach (LabObject obj in Lab3D.labObjs)
        {
            if (obj.name == otherObject.gameObject.name)
                return;
        }

        LabObject labObj = new LabObject();
        labObj.gmeObj = otherObject.gameObject;
        labObj.name = labObj.gmeObj.name;
        labObj.parentName = string.Empty;
        labObj.mass = otherObject.gameObject.GetComponent<Rigidbody>().mass;

        Lab3D.labObjs.Add(labObj);
    }

    private bool isUnderWater()
    {
        foreach (LabObject labObj in Lab3D.labObjs)
        {
            if (labObj.gmeObj.transform.position.x > 0f)
            {
                // Returning right after Remove keeps the foreach from moving on over the changed
                // List.
                Lab3D.labObjs.Remove(labObj);
                return false;
            }
        }

        return true;
    }

    public Vector3 GetWaterPostion()
    {
        return this.gameObject.transform.position;
    }

}
