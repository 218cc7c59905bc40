using UnityEngine;

/// <summary>
/// Empty Start and Update; everything else comes from Baidu.VR.Brightness.
/// </summary>
public class BrignessTest : Baidu.VR.Brightness
{
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
