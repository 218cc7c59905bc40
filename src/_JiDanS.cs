/*
 * Registers the attached object as a LabObject in Lab3D.labObjs, with zeroed z limits and its own
 * rotation-limit types. Start restores the saved transform and clamps its position through Lab3D.
 * Update handles non-kinematic bodies for the mouse state, resolves links, moves the object onto
 * its linker, clamps it and republishes its position. Unlike the box, it never calls FixVelocity.
 */
using UnityEngine;
using UnityEngine.UI;
public class _JiDanS : MonoBehaviour {
	private GameObject gmeObjMain;
	private LabObject labObj;
	//限制最小最大位置
	public float minx;
	public float maxx;
	public float miny;
	public float maxy;
	public float minz;
	public float maxz;
	void Awake(){
		gmeObjMain = gameObject;
		// The counter is the same Lab3D.ObjNameNO used by other lab objects, so suffixes are
		// unique across all of them, not just this type.
		gmeObjMain.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53750)+ Lab3D.ObjNameNO++;
		labObj= new LabObject();
		labObj.name=gmeObjMain.name;
		labObj.gmeObj = gmeObjMain;
		labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53796);
		labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53766);
		labObj.parentName="";
		labObj.scale0 = transform.localScale;
		labObj.position0=transform.position;
		labObj.eulerAngles0=transform.eulerAngles;
		labObj.isCastShadows=true;
		labObj.isRigidbody=true;
		labObj.isKinematic=false;
		labObj.isUseGravity=true;
		// All three rotation-limit types are 0 here, while position-limit types stay 2.
		labObj.limitEXType=0;
		labObj.limitEYType=0;
		labObj.limitEZType=0;
		labObj.limitMinEulerAngles=new Vector3(0, 0,0);
		labObj.limitPXType=2;
		labObj.limitPYType=2;
		labObj.limitPZType=2;
		// Min and max z are both 0, so the allowed z range has no width.
		labObj.limitMinPosition=new Vector3(-0.74f, 0.01f, 0);
		labObj.limitMaxPosition=new Vector3(0.74f, 0+3, 0);

		Lab3D.LinkToProperty lToP = new Lab3D.LinkToProperty();
		lToP.linkNameSW=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53796);
		lToP.linkType="";
		lToP.position = new Vector3(0, 0,0);
		lToP.ry = 0.026f;
		lToP.yRevType = 1;
		lToP.ryRevType = 1;
		lToP.rangeMin.y = 0.01f;
		labObj.linkToPropertys.Add(lToP);

		Lab3D.labObjs.Add(labObj);

	}
	// Use this for initialization
	void Start () {
		labObj.gmeObj.transform.position = labObj.position0;
		labObj.gmeObj.transform.rotation = Quaternion.identity;
		labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
		labObj.gmeObj.transform.localScale = labObj.scale0;
		if (labObj.isRigidbody){
			labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
			labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
		}
		Lab3D.FixPosition(labObj);
		UpdateLinkByPropertys();
		UpdateLinkToPropertys();
	}
    void Update()
    {
		if(gmeObjMain.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(338)) && Lab3D.mouseState == 1){
			// Kinematic bodies are skipped in both branches, so their gravity and velocity stay
			// untouched. base.GetComponent reaches the same object as labObj.gmeObj, which Awake
			// set to gameObject.
			if (labObj.gmeObj.GetComponent<Rigidbody>() != null && !base.GetComponent<Rigidbody>().isKinematic)
			{
				labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
				labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0,0);
			}
		}else{
			if (labObj.gmeObj.GetComponent<Rigidbody>() != null && !base.GetComponent<Rigidbody>().isKinematic)
			{
				labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
				labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y,0);
			}
		}
		UpdateLinkByPropertys();
		UpdateLinkToPropertys();
		Lab3D.UpdateLinkTos(labObj);
		UpdateTransFormForLink();
		Lab3D.FixPosition(labObj);

		// This clears freezeRotation every frame, so a freeze set elsewhere lasts at most until
		// this point of the next Update.
		transform.GetComponent<Rigidbody>().freezeRotation=false;
		UpdateLinkByPropertys();
		UpdateLinkToPropertys();
    }
	public void UpdateLinkByPropertys(){
	}
	public void UpdateLinkToPropertys(){
		// This depends on Awake having added the single link-to entry at index 0.
		labObj.linkToPropertys[0].position=labObj.gmeObj.transform.position;
	}
	public void UpdateTransFormForLink(){
		// Each entry sleeps the body and moves the object to the linker's position plus the
		// offset; the last entry decides.
		foreach(Lab3D.LinkedTo linkedTo in labObj.linkedTos){
			labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
			labObj.gmeObj.transform.position = linkedTo.linkByProperty.position+linkedTo.relativePosition;
		}
	}
}
