/*
 * Moves the LightSpot transform to where this object's particles last collided, activating it once
 * isStartMove is set and a hit point exists.
 */
using System.Collections.Generic;
using UnityEngine;
public partial class waterShowerCollision : MonoBehaviour {
	Vector3 LightSoptPos;
	public ParticleSystem part;
	private List<ParticleCollisionEvent> collisionEvent = new List<ParticleCollisionEvent>();
	public Transform LightSpot;
	public bool isStartMove;
	void Start () {
		part = GetComponent<ParticleSystem> ();
	}
	void Update () {
		// LightSoptPos stays Vector3.zero until the first collision, so the spot is left alone
		// until then.
		if (isStartMove && LightSoptPos != Vector3.zero) {
			if (!LightSpot.gameObject.activeSelf) {
				LightSpot.gameObject.SetActive (true);
			}
			LightSpot.transform.position = LightSoptPos;
		}
	}
void OnParticleCollision(GameObject other)
{
	collisionEvent.Clear ();
	int length = ParticlePhysicsExtensions.GetCollisionEvents (part, other, collisionEvent);
	// Only the first collision event's intersection point is stored.
	LightSoptPos = collisionEvent [0].intersection;

}
}
