/*
 * Colours the arrow and cylinder meshes with the shared ElectricsCommon.colDirectI and draws both
 * in Unity's transparent render queue.
 */
using UnityEngine;

public class _GmeArrow_S : MonoBehaviour {

	public GameObject gmeArrow;
	public GameObject gmeCylinder;

	// Use this for initialization
	void Start () {
		// Queue 3000 is Unity's Transparent queue, so both meshes render after opaque geometry.
		gmeArrow.GetComponent<MeshRenderer>().material.renderQueue = 3000;
		gmeCylinder.GetComponent<MeshRenderer>().material.renderQueue = 3000;

		gmeArrow.GetComponent<MeshRenderer>().material.color = ElectricsCommon.colDirectI;
		gmeCylinder.GetComponent<MeshRenderer>().material.color = ElectricsCommon.colDirectI;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// The colour is copied on assignment, so a later change to colDirectI shows only after this is
	/// called.
	/// </summary>
	public void SetColor() {
		gmeArrow.GetComponent<MeshRenderer>().material.color = ElectricsCommon.colDirectI;
		gmeCylinder.GetComponent<MeshRenderer>().material.color = ElectricsCommon.colDirectI;
	}
}
