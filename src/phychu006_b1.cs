/*
 * Flips the object between two fixed rotations, (0,0,90) and (0,90,90), either by a mouse click or
 * by a press while an object tagged "shou" is inside its trigger.
 */
using UnityEngine;
using Valve.VR;

public class phychu006_b1 : MonoBehaviour
{
    bool IsTri=false;
    /// <summary>
    /// Latches after one flip so a held press flips only once; Update clears it when
    /// Lab3D.mouseState returns to 0.
    /// </summary>
    bool IsChanged = false;

    // Use this for initialization
    void Start()
    {

    }

    private void OnMouseDown()
    {
        Quaternion mrs = transform.rotation;
        Vector3 mra = mrs.eulerAngles;

        // A y of 180 is first reset to (0,0,90), so the next check sees y 0 and ends at (0,90,90);
        // from y 0 it also goes to (0,90,90), and any other y goes to (0,0,90).
        if (mra.y == 180)
        {
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
        }

        Quaternion mrs1 = transform.rotation;
        Vector3 mra1 = mrs1.eulerAngles;

        if (mra1.y == 0f)
        {
            transform.rotation = Quaternion.Euler(new Vector3(0f, 90f, 90f));
        }
        else
        {
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (IsTri)
        {
            if (Lab3D.mouseState == 1)
            {
                // Same steps as OnMouseDown, run at most once per press.
                if (!IsChanged)
                {
                    Quaternion mrs = transform.rotation;
                    Vector3 mra = mrs.eulerAngles;

                    if (mra.y == 180f)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
                    }

                    Quaternion mrs1 = transform.rotation;
                    Vector3 mra1 = mrs1.eulerAngles;

                    if (mra1.y == 0f)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(0f, 90f, 90f));
                    }
                    else
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
                    }

                    IsChanged = true;
                }
            }
        }

        if (Lab3D.mouseState == 0)
        {
            IsChanged = false;
        }

    }
   
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "shou")
        {
            IsTri = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "shou")
        {
            IsTri = false;
        }
    }
}
