/*
 * Each frame, copies the world rotation of the object named CenterEyeAnchor onto this object,
 * searching by name until it is found.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour
{
    GameObject Cam;
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (!Cam)
        {
            Cam = GameObject.Find("CenterEyeAnchor");
        }
        else
        {
            gameObject.transform.rotation = Cam.transform.rotation;
        }

    }
}
