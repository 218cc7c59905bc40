using UnityEngine;

/// <summary>
/// Spins in local space at the given degrees per second, independent of frame rate.
/// </summary>
public class Rotaround : MonoBehaviour {

	//旋转速度
	public float X_RotationRate;
	public float Y_RotationRate;
	public float Z_RotationRate;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		//小球自消旋
		transform.rotation *= Quaternion.Euler(X_RotationRate*Time.deltaTime, Y_RotationRate*Time.deltaTime, Z_RotationRate*Time.deltaTime);
	}
}
