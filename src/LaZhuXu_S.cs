/*
 * Keeps the child fire particles' size proportional to this object's x scale, updating only when
 * that scale changes.
 */
using UnityEngine;

public class LaZhuXu_S : MonoBehaviour {

	private GameObject Fire;

	private float Scal;

    void Awake() {
		Fire = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "_FireChunk");
		Scal  = this.gameObject.transform.localScale.x;
	}

	// Update is called once per frame
	void LateUpdate () {

		if (Scal != this.gameObject.transform.localScale.x) {
			Scal = this.gameObject.transform.localScale.x;
			// An x scale of 2 gives a particle size of 0.2.
			Fire.GetComponent<ParticleSystem> ().startSize = this.gameObject.transform.localScale.x / 10;
		}
	}
}
