/*
 * Pulls rigidbodies tagged "Respawn" that stay inside this trigger toward both electrodes, NP and
 * SP, and each electrode's pull weakens with distance.
 */
using UnityEngine;

public class scn_xiao_010 : MonoBehaviour {
	public GameObject NP;//负电极
    public GameObject SP;//正电极
    public float strength;
	Rigidbody citie;
	CapsuleCollider fanwei;
    string ge;
	// Use this for initialization
	void Start () {
        citie = GetComponent<Rigidbody>();
		fanwei = GetComponent<CapsuleCollider>();
	}
	
	// Update is called once per frame
	void Update () {

	}
    void OnTriggerStay(Collider other)
    {
        Vector3 normal;
        float k;
        Vector3 normal1;
        Vector3 force;
        Vector3 force1;
            if (other.tag == "Respawn")
            {
                normal = other.transform.position - NP.transform.position;
                normal1 = other.transform.position - SP.transform.position;
                // For example, with fixedDeltaTime 0.02, strength 1 and mass 1, k = 0.2.
                k = Time.fixedDeltaTime * strength * 10 * other.GetComponent<Rigidbody>().mass; 
                // The magnitude is k / r³, with r clamped to at least 0.2. At r = 0.1 the divisor
                // is 0.008, giving 25 for k = 0.2; at r = 1 the force is 0.2.
                force = (normal.normalized * k) / Mathf.Pow(Mathf.Max(normal.magnitude, 0.2F), 3);
                force1 = (normal1.normalized * k) / Mathf.Pow(Mathf.Max(normal1.magnitude, 0.2F), 3);
                // normal points from the electrode to the body, so negating it pulls the body
                // toward the electrode.
                other.GetComponent<Rigidbody>().AddForce(-1 * force);
                other.GetComponent<Rigidbody>().AddForce(-1 * force1);
            }
            else
            {
                ge = other.name;
            }
    }
}
