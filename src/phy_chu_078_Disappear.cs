using UnityEngine;

public class phy_chu_078_Disappear : MonoBehaviour
{
    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other) {
		// Only the object named TX_R_VR hides this one; other colliders are ignored.
		if(other.name == "TX_R_VR"){
			transform.gameObject.SetActive(false);
			transform.GetComponent<MeshRenderer>().enabled = false;
		}
	}
}
