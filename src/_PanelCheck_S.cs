using UnityEngine;

public class _PanelCheck_S : MonoBehaviour
{
    GameObject gmeMainCamera;
    CameraMain_S sript;

	// Use this for initialization
	void Start ()
    {
        gmeMainCamera = GameObject.Find("MainCamera");
        // Throws here if no active object named MainCamera exists at Start.
        sript = gmeMainCamera.GetComponent<CameraMain_S>();
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void NoMove()
    {
        sript.NoMove();
    }
}
