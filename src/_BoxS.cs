/*
 * Registers the attached object as a LabObject in the shared Lab3D.labObjs list during Awake.
 * Start restores the saved transform and has Lab3D correct its position and velocity. Each frame,
 * Update sets the rigidbody for the mouse state, lets Lab3D resolve links, moves the object onto
 * what it is linked to, corrects it again and republishes its position.
 */
using UnityEngine;
using UnityEngine.UI;
public class _BoxS : MonoBehaviour {
	private GameObject gmeObjMain;
	private LabObject labObj;
	public bool z0 = false;
	void Awake(){
		gmeObjMain = gameObject;
		// ObjNameNO is read and then incremented, so each instance gets its own suffix: with the
		// counter at 4 this name ends in 4, and the next object gets 5.
		gmeObjMain.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53702)+ Lab3D.ObjNameNO++;
		labObj= new LabObject();
		labObj.name=gmeObjMain.name;
		labObj.gmeObj = gmeObjMain;
		labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53740);
		labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53714);
		labObj.parentName="";
		labObj.scale0 = transform.localScale;
		labObj.position0=transform.position;
		labObj.eulerAngles0=transform.eulerAngles;
		labObj.isCastShadows=true;
		labObj.isRigidbody=true;
		labObj.isKinematic=false;
		labObj.isUseGravity=true;
		labObj.limitEXType=1;
		labObj.limitEYType=1;
		labObj.limitEZType=1;
		labObj.limitMinEulerAngles=new Vector3(0, 0,0);
		labObj.limitPXType=2;
		labObj.limitPYType=2;
		labObj.limitPZType=2;
		// When z0 is set, min and max z are both the z at Awake, so a box at z 0.2 gets the range
		// 0.2 to 0.2; otherwise z spans -0.39 to 0.39.
		if(z0){
			labObj.limitMinPosition=new Vector3(-0.74f, 0.01f, transform.position.z);
			labObj.limitMaxPosition=new Vector3(0.74f, 0+3, transform.position.z);
		}else{
			labObj.limitMinPosition=new Vector3(-0.74f, 0.01f, 0-0.39f);
			labObj.limitMaxPosition=new Vector3(0.74f, 0+3, 0.39f);
		}

		Lab3D.LinkToProperty lToP = new Lab3D.LinkToProperty();
		lToP.linkNameSW=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53740);
		lToP.linkType="";
		lToP.position = new Vector3(0, 0,0);
		lToP.ry = 0.026f;
		lToP.yRevType = 1;
		lToP.ryRevType = 1;
		lToP.rangeMin.y = 0.01f;
		// UpdateLinkToPropertys writes index 0 of this list, so this entry must exist before Start
		// or Update run.
		labObj.linkToPropertys.Add(lToP);

		Lab3D.labObjs.Add(labObj);

	}
	// Use this for initialization
	void Start () {
		labObj.gmeObj.transform.position = labObj.position0;
		// Resetting to identity first makes Rotate produce exactly eulerAngles0 instead of adding
		// to the current rotation.
		labObj.gmeObj.transform.rotation = Quaternion.identity;
		labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
		labObj.gmeObj.transform.localScale = labObj.scale0;
		if (labObj.isRigidbody){
			labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
			labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
		}
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
		UpdateLinkByPropertys();
		UpdateLinkToPropertys();
	}
    void Update()
    {
		// On the named layer with mouseState 1, gravity is off and all velocity is cleared each
		// frame; otherwise gravity follows isUseGravity and only vertical speed survives.
		if(gmeObjMain.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(338)) && Lab3D.mouseState == 1){
			if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
			{
				labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
				labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0,0);
			}
		}else{
			if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
			{
				labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
				labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y,0);
			}
		}
		UpdateLinkByPropertys();
		UpdateLinkToPropertys();
		// Link data is refreshed before Lab3D resolves links, and again after FixPosition so entry
		// 0 holds the corrected position.
		Lab3D.UpdateLinkTos(labObj);
		UpdateTransFormForLink();
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
		UpdateLinkByPropertys();
		UpdateLinkToPropertys();
    }
	public void UpdateLinkByPropertys(){
	}
	public void UpdateLinkToPropertys(){
		labObj.linkToPropertys[0].position=labObj.gmeObj.transform.position;
	}
	public void UpdateTransFormForLink(){
		// Each entry sleeps the body and places the object at the linker's position plus the
		// stored offset; with several entries the last one wins.
		foreach(Lab3D.LinkedTo linkedTo in labObj.linkedTos){
			labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
			labObj.gmeObj.transform.position = linkedTo.linkByProperty.position+linkedTo.relativePosition;
		}
	}
}
