/*
 * Hides its own object at start; while it is active, turns ct about the vertical axis to the
 * slider's value in degrees.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class lidezhuoyongxiaoguo01 : MonoBehaviour {

    public Slider sd;

    public Transform ct;

    void Start () {
		gameObject.SetActive (false);
	}
	
	
	void Update () {
        ct.transform.rotation = Quaternion.Euler(new Vector3(0, sd.value, 0));
    }
}
