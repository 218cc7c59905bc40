using UnityEngine;

/// <summary>
/// Holds only the IsVrTrue flag. Start and Update do nothing.
/// </summary>
public class XuanZhuan : MonoBehaviour {

    public bool IsVrTrue;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
