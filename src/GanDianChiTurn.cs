/*
 * Clicking this object turns DianChi 90 degrees about its local y axis, with the direction set by
 * this object's name.
 */
using UnityEngine;

public class GanDianChiTurn : MonoBehaviour {

    public GameObject DianChi;
    float turny;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {

        turny = DianChi.transform.localEulerAngles.y;

	}

    
    private void OnMouseDown()
    {
        Debug.Log("向下转");

        // "bt-2" adds 90 degrees and "bt-1" subtracts 90; any other name leaves DianChi unchanged.
        if (transform.name == "bt-2")
        {
            turny = DianChi.transform.localEulerAngles.y;

            turny += 90;

            // x and z are kept, and y may read back wrapped, so 300 + 90 = 390 can appear as 30.
            DianChi.transform.localEulerAngles = new Vector3(DianChi.transform.localEulerAngles.x, turny, DianChi.transform.localEulerAngles.z);
        }

        if (transform.name == "bt-1")
        {
            turny = DianChi.transform.localEulerAngles.y;

            turny -= 90;

            DianChi.transform.localEulerAngles = new Vector3(DianChi.transform.localEulerAngles.x, turny, DianChi.transform.localEulerAngles.z);
        }

        Debug.Log(turny);
    }

}
