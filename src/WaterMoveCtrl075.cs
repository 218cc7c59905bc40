/*
 * Hands the inspector speeds to SphereDotMove075 on each direct child at start.
 */
using UnityEngine;

public class WaterMoveCtrl075 : MonoBehaviour {
	public float waterMoveSpeed;
	public float waterScaleSpeed;
	void Start () {
		foreach(Transform ts in transform){
			ts.GetComponent<SphereDotMove075>().InitSpeed(waterMoveSpeed,waterScaleSpeed);
		}
	}
}
