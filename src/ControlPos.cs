/*
 * Keeps a GameObject from sitting below a floor height, and gives it a Rigidbody only while it is
 * falling. Releasing the mouse while the object is above the floor adds the body; reaching the
 * floor or any collision removes it. The floor is 0 near the world origin and -0.94 elsewhere.
 * Update and OnMouseUp do nothing while _ChaiFen.isFen is true.
 */
using UnityEngine;

public class ControlPos : MonoBehaviour
{
    private float MinGroundPlane;
    public bool isAtOrigin = false;

    // Use this for initialization
    void Start()
    {
        MinGroundPlane = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (_ChaiFen.isFen)
            return;

        // Within 0.5 units of the origin the floor is 0; at (1, 0.3, 0), distance about 1.04, it
        // drops to -0.94.
        if (Vector3.Distance(transform.position, Vector3.zero) > 0.5f)
        {
            MinGroundPlane = -0.94f;
        }
        else
        {
            MinGroundPlane = 0;
        }

        Vector3 pos = transform.position;

        if (pos.y <= MinGroundPlane)
        {
            transform.position = new Vector3(transform.position.x, MinGroundPlane, transform.position.z);
        }

        if (transform.position.y <= MinGroundPlane)
        {
            if (GetComponent<Rigidbody>())
            {

                // Once the object is clamped, the body is removed so gravity stops pulling it
                // further down.
                Destroy(GetComponent<Rigidbody>());

            }
        }
    }

    void OnMouseUp()
    {
        Vector3 pos = transform.position;

        if (pos.y > MinGroundPlane)
        {
            // A left button still held means the release is not final, so no body is added yet.
            if (Input.GetMouseButton(0))
            {
                return;
            }
            if (ShowLine.UseObj != null)
            {
                return;
            }
            if (_ChaiFen.isFen)
                return;
            if (transform.GetComponent<Rigidbody>() == null)
            {
                this.gameObject.AddComponent<Rigidbody>();
            }
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezeRotationY;
            // This replaces the value set above: every constraint except Y position is set, so the
            // object can move only vertically.
            GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezePositionY;
        }
    }


    void OnCollisionEnter(Collision collision)
    {
        if (GetComponent<Rigidbody>() != null)
        {
            Destroy(GetComponent<Rigidbody>());
        }
    }
}
