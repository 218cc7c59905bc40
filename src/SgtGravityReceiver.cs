/*
 * On each physics step, pulls the rigidbody toward every registered gravity source except itself.
 * The strength is own mass times the source's mass divided by the squared distance, scaled by the
 * fixed timestep and applied as acceleration. A source at the exact same position is skipped,
 * which avoids a division by zero.
 */
using UnityEngine;

[AddComponentMenu("Space Graphics Toolkit/SGT Gravity Receiver")]
[RequireComponent(typeof(Rigidbody))]
[ExecuteInEditMode]
public class SgtGravityReceiver : MonoBehaviour
{
	private Rigidbody thisRigidbody;
	protected virtual void FixedUpdate()
	{
		if (thisRigidbody == null) { thisRigidbody = GetComponent<Rigidbody>(); }
		int index = SgtGravitySource.AllGravitySources.Count - 1;
		while (index >= 0)
		{
			var gravitySource = SgtGravitySource.AllGravitySources[index];
			if (gravitySource.transform != transform)
			{
				var vector = gravitySource.transform.position - transform.position;
				var magSqr = vector.sqrMagnitude;

				if (magSqr > 0.0f)
				{
					var force = thisRigidbody.mass * gravitySource.Mass / magSqr;

					thisRigidbody.AddForce(vector.normalized * force * Time.fixedDeltaTime, ForceMode.Acceleration);
				}
			}
			index -= 1;
		}
	}
}
