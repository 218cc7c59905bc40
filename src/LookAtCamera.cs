using UnityEngine;


public class LookAtCamera : MonoBehaviour {

    public GameObject gmeCamera;

    // Use this for initialization
    void Start () {
        // Found once by name at Start, so the camera must already exist.
        gmeCamera = GameObject.Find("mainCamera@vr_vive");
    }
    
    // Update is called once per frame
    void Update () {
        transform.LookAt(gmeCamera.transform);
    }

}
