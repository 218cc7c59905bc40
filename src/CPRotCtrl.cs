/*
 * Keeps the follower object CP000Follow and this object in step. The follower is shown only while
 * CameraMain_S.IsChange and CameraMain_S.IsVR are both set; when it is hidden, it is moved back
 * onto this object. While Lab3D.mouseState is 1 and the follower is on layer 8, this object copies
 * the follower's rotation. On the first frame after the state returns to 0, the follower snaps
 * back to this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CPRotCtrl : MonoBehaviour
{
	private float VROperatorAngleX;
	private float VROperatorAngleY;
	private float VROperatorAngleZ;

	public GameObject CP000Follow;

	private bool IsFirstFrameDown;
	private bool isFirstFrameUp;

	private GameObject gmeRoto;

	// Use this for initialization
	void Start() { 
		gmeRoto = transform.GetChild(0).gameObject;
		// Detaching the follower to the scene root means copying its rotation into this object
		// can't move the follower as well, which a child would do.
		CP000Follow.transform.SetParent(null);
	}

	// Update is called once per frame
	void Update () {
		if(CameraMain_S.IsChange && CameraMain_S.IsVR)
		{
			if(!CP000Follow.activeSelf)
			{
				CP000Follow.SetActive(true);
				Lab3D.UpdatePlayerAndPlayerControl ();
			}
		}
		else
		{
			if(CP000Follow.activeSelf)
			{
				CP000Follow.SetActive(false);
				CP000Follow.transform.position = transform.position;
				CP000Follow.transform.localEulerAngles = transform.localEulerAngles;
			}
		}
		if(Lab3D.mouseState == 1)
		{
			if(CP000Follow.layer == 8)
			{
				transform.localEulerAngles = CP000Follow.transform.eulerAngles;
			}
			isFirstFrameUp = true;
		}
		else if(Lab3D.mouseState == 0)
		{
			// The flag is set again on every frame of state 1, so this resync runs once each time
			// the state returns to 0, not every frame.
			if(isFirstFrameUp)
			{
				isFirstFrameUp = false;
				CP000Follow.transform.position = transform.position;
				CP000Follow.transform.localEulerAngles = transform.localEulerAngles;
			}
		}
	}
}
