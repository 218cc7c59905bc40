/*
 * Every frame, while the object is on layer "SecObj" and Lab3D.mouseState is 1, its Rigidbody is
 * held still: gravity off, non-kinematic, asleep and with zero velocity. In every other frame,
 * gravity and the kinematic flag saved at Start are restored, the body is woken, and its
 * horizontal velocity is cleared. Objects with no Rigidbody are left alone.
 */
using UnityEngine;
//20170929

public class VRSecObj : MonoBehaviour {

    /// <summary>
    /// Captured once in Start; it stays false if there was no Rigidbody then.
    /// </summary>
    bool isKinematic;
    // Use this for initialization
    void Start()
    {
        if (gameObject.GetComponent<Rigidbody>() != null)
            isKinematic = gameObject.GetComponent<Rigidbody>().isKinematic;

    }

    // Update is called once per frame
    void Update () {



        if (gameObject.layer == LayerMask.NameToLayer("SecObj") && Lab3D.mouseState == 1)
        {
            if (gameObject.GetComponent<Rigidbody>() != null)
            {
                gameObject.GetComponent<Rigidbody>().useGravity = false;
                gameObject.GetComponent<Rigidbody>().isKinematic = false;
                gameObject.GetComponent<Rigidbody>().Sleep();
                gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (gameObject.GetComponent<Rigidbody>() != null)
            {
                gameObject.GetComponent<Rigidbody>().useGravity = true;
                gameObject.GetComponent<Rigidbody>().isKinematic = isKinematic;
                gameObject.GetComponent<Rigidbody>().WakeUp();
                // Keeps y so the object goes on falling, but drops x and z drift in every frame of
                // this branch.
                gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0f, gameObject.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

    }
}
