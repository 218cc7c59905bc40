/*
 * Pins a UI element each frame to a world object's screen position.
 */
using UnityEngine;

public class _flowGameObject : MonoBehaviour {

	public GameObject gmeText1, gmeWeizhi1;


	void Update () {
		Vector3 v3 = Camera.main.WorldToScreenPoint (gmeWeizhi1.transform.position);
		gmeText1.transform.position = new Vector3 (v3.x, v3.y, 0);


	}
}
