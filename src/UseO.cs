/*
 * Freezes this object's Rigidbody while it sits on the "Object" layer and Lab3D.mouseState is 1,
 * and otherwise returns it to physics with gravity taken from the LabObject that Start builds.
 */
using UnityEngine;

public class UseO : MonoBehaviour
{
	public LabObject labObj;

	private void Start()
	{
		labObj = new LabObject();
		labObj.gmeObj = base.gameObject;
		labObj.name = base.gameObject.name;
	}

	private void Update()
	{
		if (base.gameObject.layer == LayerMask.NameToLayer("Object") && Lab3D.mouseState == 1)
		{
			if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
			{
				labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
				labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
				labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
			}
		}
		else if (labObj.gmeObj != null)
		{
			Rigidbody component = labObj.gmeObj.GetComponent<Rigidbody>();
			if (component != null)
			{
				component.isKinematic = false;
				component.useGravity = labObj.isUseGravity;
				Vector3 velocity = component.velocity;
				// Keeps the vertical speed so a falling body keeps falling, but cancels horizontal
				// drift on every frame.
				component.velocity = new Vector3(0f, velocity.y, 0f);
			}
		}
	}
}
