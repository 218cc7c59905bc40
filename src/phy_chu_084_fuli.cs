/*
 * Lets a trigger volume act as water for the bodies that enter it, using this object's y position
 * as the water level. OnTriggerEnter records each new body, keyed by name, in the shared
 * Lab3D.labObjs list, and Start empties that list. FixedUpdate then uses each body's stored mass
 * to choose drag and any upward impulse. After that pass it drops at most one entry whose x is
 * above 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class phy_chu_084_fuli : MonoBehaviour
{
	private void Start()
	{
		Lab3D.labObjs.Clear();
	}

	private void FixedUpdate()
	{
		foreach (LabObject labObject in Lab3D.labObjs)
		{
			float mass = labObject.mass;
			Vector3 waterPosition = GetWaterPostion();
			float waterLevel = waterPosition.y;
			Vector3 objectPosition = labObject.gmeObj.transform.position;
			// Depth is negative below the water level. For example, a body at y 0.3 with water at
			// y 0.5 gives a depth of -0.2.
			float depth = objectPosition.y - waterLevel;
			Rigidbody rigidbody = labObject.gmeObj.GetComponent<Rigidbody>();
			if (rigidbody == null)
			{
				continue;
			}
			if (1f > mass)
			{
				// Bodies lighter than 1 get lift once near or below the surface. For mass 0.5 at
				// depth -0.2, the impulse is 0.2 + 0.01 = 0.21, so it grows the deeper the body
				// sits.
				if (mass / 1000f > depth)
				{
					rigidbody.drag = 10f;
					rigidbody.AddForceAtPosition(new Vector3(0f, 0f - depth + labObject.mass / 50f, 0f), labObject.gmeObj.transform.position, ForceMode.Impulse);
				}
			}
			else if (mass != 1f)
			{
				// Bodies heavier than 1 only get heavy drag, with no lift.
				rigidbody.drag = 30f;
			}
			else
			{
				Collider collider = labObject.gmeObj.GetComponent<Collider>();
				Bounds bounds = collider.bounds;
				Vector3 size = bounds.size;
				float height = size.y;
				// A body of mass exactly 1 gets a small fixed lift only when it has sunk deeper
				// than its own collider height.
				if (0f - height > depth)
				{
					rigidbody.drag = 10f;
					rigidbody.AddForceAtPosition(new Vector3(0f, 0.1f, 0f), labObject.gmeObj.transform.position, ForceMode.Impulse);
				}
				else
				{
					rigidbody.drag = 30f;
				}
			}
		}
		isUnderWater();
	}

	private void OnTriggerEnter(Collider otherObject)
	{
		foreach (LabObject current in Lab3D.labObjs)
		{
			// Bodies are matched by name only, so a second object with an already listed name is
			// never added.
			if (current.name == otherObject.gameObject.name)
			{
				return;
			}
		}
		LabObject labObject = new LabObject();
		labObject.gmeObj = otherObject.gameObject;
		labObject.name = otherObject.gameObject.name;
		labObject.parentName = string.Empty;
		labObject.mass = otherObject.GetComponent<Rigidbody>().mass;
		Lab3D.labObjs.Add(labObject);
	}

	private bool isUnderWater()
	{
		foreach (LabObject labObj in Lab3D.labObjs)
		{
			Vector3 position = labObj.gmeObj.transform.position;
			if (position.x > 0f)
			{
				// The method returns right after Remove, so enumeration never continues over the
				// changed list.
				Lab3D.labObjs.Remove(labObj);
				return false;
			}
		}
		return true;
	}

	public Vector3 GetWaterPostion()
	{
		return gameObject.transform.position;
	}
}
