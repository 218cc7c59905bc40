/*
 * On Awake, widens the main camera's field of view to 120 degrees and caches the scene object
 * named Outside.
 */
using UnityEngine;

public class _SolarSystem_S : MonoBehaviour {

	private GameObject OutSide;
	private Camera MainCam;

	// Use this for initialization
	void Awake () {
		MainCam = Camera.main;
		MainCam.fieldOfView = 120;
		OutSide = GameObject.Find ("Outside");
	}
	
	void Start () {
		
	}

	void Update () {
		
	}
}
