/*
 * Moves this object's camera to the main camera's mirror image across mirrorPlane each frame. It
 * reflects the main camera's position in the plane's local space, and swaps which camera it
 * follows when the VR or 3D mode flag changes.
 */
using UnityEngine;

public class Jing_2_Plan : MonoBehaviour {
    public GameObject mirrorPlane;
    public Camera mainCamera;
    Camera mirrorCamera;
    GameObject ThisGam;
    Vector3 ForRayAngle;
    // Use this for initialization
    void Start () {
        mainCamera = GameObject.Find ("Main Camera").GetComponent<Camera> ();
        mirrorCamera = GetComponent<Camera> ();
        ThisGam = Lab3D.GetRootGameObjectFormChild ( gameObject , 1);
       
    }

    void Update()
    {
        // The name checks mean Find runs only when the mode and the current camera disagree, not
        // every frame.
        if (CameraMain_S.IsVR == true && mainCamera.name != "LMj_VR")
        {
            mainCamera = GameObject.Find("LMj_VR").GetComponent<Camera>();
        }
        else if (CameraMain_S.Is3D == true && mainCamera.name != "Main Camera")
        {
            mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        }
        if (mirrorCamera == null || mirrorPlane == null)
            return;
        if (mainCamera == null)
        {
            return;
        }
        var localPosition = mirrorPlane.transform.InverseTransformPoint(mainCamera.transform.position);
        ForRayAngle = mainCamera.transform.position - mirrorPlane.transform.position;
        // Negating local y reflects across the plane's local XZ plane through its pivot, e.g.
        // local (0, 2, 3) becomes (0, -2, 3).
        localPosition.y = -localPosition.y;
        mirrorCamera.transform.position = mirrorPlane.transform.TransformPoint(localPosition);
    }

}
