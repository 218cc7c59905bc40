/*
 * Clicking the object flips its x rotation between 0 and 90 degrees, keeping y and z.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class suidedianjieshiyan_suifa : MonoBehaviour {

	
	void Start () {
		
	}
	
	void Update () {

	}

    private void OnMouseDown()
    {
        // Testing against 89 instead of 90 tolerates float error in the read-back angle.
        if (transform.rotation.eulerAngles.x >= 89)
        {
            transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);

        }
        else
        {
            transform.rotation = Quaternion.Euler(90, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);

        }
    }
}
