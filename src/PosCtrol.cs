/*
 * Holds this object at or above a floor height that is -0.94 more than 0.5 units from the world
 * origin and 0 nearer to it. Each frame it first snaps y up to that floor. Then, while the object
 * is above the floor, mouse button 0 is up and ShowLine.UseObj is null, tempNum 0 lets a
 * rotation-locked Rigidbody drop it and tempNum 1 lowers it at a fixed speed.
 */
using UnityEngine;

public class PosCtrol : MonoBehaviour {

	public int tempNum;

   
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	float MinGroundPlane;
	float h;
	void Update ()
	{
		// Example: at (1, 0, 0) the distance is 1, so the floor is -0.94; at (0.3, 0, 0) it is 0.
		if (Vector3.Distance(transform.position, Vector3.zero) > 0.5f)
		{
			MinGroundPlane = - 0.94f;
		}
		else
		{
			MinGroundPlane = 0;
		}

		Vector3 p1 = transform.position;
		if (p1.y <= MinGroundPlane)
		{
			transform.position = new Vector3(transform.position.x, MinGroundPlane, transform.position.z);
		}

		Vector3 p2 = transform.position;
		if (p2.y > MinGroundPlane && Input.GetMouseButton(0) == false && ShowLine.UseObj == null)
		{
			if (tempNum == 0)
			{
				if (GetComponent<Rigidbody>() == null)
				{
					gameObject.AddComponent<Rigidbody>();
				}
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
			}
			else if (tempNum == 1)
			{
				// This is 1.96 units per second, so at 60 fps each frame lowers y by about 0.033.
				h = 1.96f * Time.deltaTime;
				Vector3 p3 = gameObject.transform.position;
				if (p3.y - h > MinGroundPlane)
				{
					gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - h, gameObject.transform.position.z);
				}
				else
				{
					gameObject.transform.position = new Vector3(gameObject.transform.position.x, MinGroundPlane, gameObject.transform.position.z);
				}
			}
		}
		else
		{
			Vector3 p4 = transform.position;
			// In mode 0, once the object rests on the floor its Rigidbody is removed.
			if (p4.y <= MinGroundPlane && tempNum == 0)
			{
				if (GetComponent<Rigidbody>() != null)
				{
					DestroyImmediate(GetComponent<Rigidbody>());
				}
			}
		}
	}
}
