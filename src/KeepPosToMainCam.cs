using UnityEngine;

/// <summary>
/// Each LateUpdate, places this object at a fixed offset and rotation from the main camera.
/// </summary>
public class KeepPosToMainCam : MonoBehaviour {

    public Vector3 Position;
    public Vector3 Rotation;

    private void LateUpdate()
    {
        Transform cam = Camera.main.transform;

        if (cam != null)
        {
            // Position is read in the camera's local space.
            transform.position = cam.TransformPoint(Position);
            transform.rotation = cam.rotation * Quaternion.Euler(Rotation);
        }
    }
}
