/*
 * Turns the dragging of three handle objects into rotation of gmeRot. While Lab3D.mouseState is 1,
 * each handle on layer 8 adds its change in local position since the last frame to one Euler angle
 * of gmeRot: the y movement of gmeRotX goes to X, and the x movement of gmeRotY and gmeRotZ goes
 * to Y and Z. The field downPosY stores the previous reading and is shared by all three handles.
 * In state 0 the handles go back to their local origin.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class rototo : MonoBehaviour {
	public GameObject gmeRot;
	public GameObject gmeRotX;
	public GameObject gmeRotY;
	public GameObject gmeRotZ;
	public GameObject gmeOldParent;
	public GameObject gmeRotParent;

	private float downPosY;
	private bool isFirstFrameDown;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Lab3D.mouseState == 1)
		{
			if(gmeRotX.layer == 8)
			{
				// isFirstFrameDown is shared, so only the first handle found on layer 8 in a press
				// seeds downPosY; the other handles then measure against that value.
				if(isFirstFrameDown)
				{
					isFirstFrameDown = false;
					downPosY = gmeRotX.transform.localPosition.y;
				}
				RotX();
			}
			if(gmeRotY.layer == 8)
			{
				if(isFirstFrameDown)
				{
					isFirstFrameDown = false;
					downPosY = gmeRotY.transform.localPosition.x;
				}
				RotY();
			}
			if(gmeRotZ.layer == 8)
			{
				if(isFirstFrameDown)
				{
					isFirstFrameDown = false;
					downPosY = gmeRotZ.transform.localPosition.x;
				}
				RotZ();
			}
		}
		else if(Lab3D.mouseState == 0)
		{
			isFirstFrameDown = true;
			// Putting the handles back at zero, together with the re-seed on the next press, means
			// movement from an earlier press is never added to the rotation.
			gmeRotX.transform.localPosition = Vector3.zero;
			gmeRotY.transform.localPosition = Vector3.zero;
			gmeRotZ.transform.localPosition = Vector3.zero;
		}
	}
    private void RotX()
	{
		float difY;
		Vector3 temp = gmeRotX.transform.localPosition;
		// Example: downPosY 0.10 and the handle at 0.35 give difY 0.25, which adds 0.25 degrees to
		// X; downPosY then becomes 0.35, so the next frame adds only new movement.
		difY = temp.y - downPosY;
        gmeRot.transform.localEulerAngles += new Vector3 (difY, 0, 0);
		downPosY = gmeRotX.transform.localPosition.y;
	}
	private void RotY()
	{
		float difX;
		Vector3 temp = gmeRotY.transform.localPosition;
		difX = temp.x - downPosY;
        gmeRot.transform.localEulerAngles += new Vector3 (0, difX, 0);
        downPosY = gmeRotY.transform.localPosition.x;
	}
	private void RotZ()
	{
		float difX;
		Vector3 temp = gmeRotZ.transform.localPosition;
		difX = temp.x - downPosY;
        gmeRot.transform.localEulerAngles += new Vector3(0, 0, difX);
        downPosY = gmeRotZ.transform.localPosition.x;
	}
}
