using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component adds no behaviour.
/// </summary>
public class SocketManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

    void Update () {
    }
}
