/*
 * Registers this object with the shared Lab3D registry: Awake fills a LabObject with a unique
 * name, desktop-relative position limits, a two-entry menu and the starting transform, then adds
 * it to Lab3D.labObjs. Start restores that transform, re-picks the position limit types if the
 * camera projection changed since Awake, and clamps the object. Each frame, Update freezes any
 * Rigidbody while the object is on SelectabledLayer and Lab3D.mouseState is 1; otherwise it
 * restores gravity and keeps only vertical velocity, then clamps position and velocity again.
 */
using UnityEngine;

public class _ShuiCao_S : MonoBehaviour {
	bool Is2D = false;
	bool Is3D = false;
	GameObject gmeObjMain;
	LabObject labObj;

	void Awake() {
		gmeObjMain = this.gameObject;
		// The shared counter is read and then incremented, so each instance gets its own suffix: a
		// counter of 3 gives "ShuiCao3", and the next instance gets 4.
		gmeObjMain.name = "ShuiCao"+Lab3D.ObjNameNO++;

		labObj = new LabObject ();
		labObj.gmeObj = gmeObjMain;
		labObj.name = gmeObjMain.name;
		labObj.prefabName = "ShuiCao_S";
		labObj.type = "Xiaohainaozao";
		labObj.iSelectOrder = 2;
		labObj.isRigidbody = false;
		Lab3D.AddTCBoxA (labObj, "Xiaohainaozao");
		labObj.isMenuEnable = true;
		// The limits are inset from the desktop bounds. For example, desktopMin.x 0 gives a
		// minimum x of 1, and y is raised by 2 while z is inset by 1.25 on both sides.
		labObj.limitMinPosition = new Vector3 (Lab3D.labScene.desktopMin.x+1, Lab3D.labScene.desktopMin.y+2, Lab3D.labScene.desktopMin.z+1.25f);
		labObj.limitMaxPosition = new Vector3 (Lab3D.labScene.desktopMax.x-1, Lab3D.labScene.desktopMax.y-1, Lab3D.labScene.desktopMax.z-1.25f);
		labObj.limitMinEulerAngles = new Vector3 (0, 0, 0); 
		// An orthographic camera selects limit type 0 on every axis and sets Is3D, while a
		// perspective camera selects type 2 and sets Is2D. Start compares against these flags.
		if (Camera.main.orthographic) {
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
		} else {
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is2D = true;
		}
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		labObj.labMenu = new LabMenu ();
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[labObj.labMenu.iCount];
		labObj.labMenu.strMenu [0] = "800B4CBA-80BC-4ca3-A210-8929F3E73C6B";
		labObj.labMenu.strMenu [1] = "800B4CBA-80BC-4ca3-A210-8929F3E73C6A";
		labObj.labMenu.iMenuState = new int[labObj.labMenu.iCount];
		labObj.labMenu.iMenuState [0] = 1;
		labObj.labMenu.iMenuState [1] = 1;
		labObj.labMenu.menuPosition = new Vector3 (0, 0, 0); 

		labObj.position0 = this.transform.position;
		labObj.eulerAngles0 = this.transform.eulerAngles;
		labObj.scale0 = this.transform.localScale;
		labObj.isKinematic = true;
		labObj.isUseGravity = false;
		labObj.isCastShadows = true;
		labObj.parentName = string.Empty;
		labObj.settingDialogName = "ShuiCaoSettingDialog";

		Lab3D.labObjs.Add (labObj);
	}

	// Use this for initialization
	void Start () {		
		labObj.gmeObj.transform.position = labObj.position0;
		// Rotation is reset to identity first so that eulerAngles0 is applied as an absolute
		// orientation, not added onto whatever rotation the object already has.
		labObj.gmeObj.transform.rotation =  Quaternion.identity;
		labObj.gmeObj.transform.Rotate (labObj.eulerAngles0);
		labObj.gmeObj.transform.localScale = labObj.scale0;
		if (labObj.isRigidbody) {
			labObj.gmeObj.GetComponent<Rigidbody> ().useGravity = labObj.isUseGravity;
			labObj.gmeObj.GetComponent<Rigidbody> ().isKinematic = labObj.isKinematic;
		}
		// The limit types are reassigned only when the current projection differs from the one
		// Awake recorded in the flags.
		if (!Camera.main.orthographic) {
			if (Is3D) {
				labObj.limitPXType = 2; 
				labObj.limitPYType = 2; 
				labObj.limitPZType = 2; 
				Is3D = false;
				Is2D = true;
			}
		} else if (Is2D) {
			labObj.limitPXType = 0; 
			labObj.limitPYType = 0; 
			labObj.limitPZType = 0; 
			Is3D = true;
			Is2D = false;
		}
		Lab3D.FixPosition (labObj);
		Lab3D.FixVelocity (labObj);
	}

	void Update () {
		if (gmeObjMain.layer == LayerMask.NameToLayer("SelectabledLayer") && Lab3D.mouseState == 1) {
			if (labObj.gmeObj.GetComponent<Rigidbody> () != null) {
				labObj.gmeObj.GetComponent<Rigidbody> ().useGravity = false;
				labObj.gmeObj.GetComponent<Rigidbody> ().isKinematic = false;
				labObj.gmeObj.GetComponent<Rigidbody> ().Sleep ();
				labObj.gmeObj.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			}
		} else {
			if (labObj.gmeObj.GetComponent<Rigidbody> () != null) {
				labObj.gmeObj.GetComponent<Rigidbody> ().useGravity = labObj.isUseGravity;
				labObj.gmeObj.GetComponent<Rigidbody> ().WakeUp ();
				// Zeroing x and z stops horizontal drift after release, while y is kept so falling
				// under gravity continues.
				labObj.gmeObj.GetComponent<Rigidbody> ().velocity = new Vector3 (0, labObj.gmeObj.GetComponent<Rigidbody> ().velocity.y, 0);
			}
		}
		// Clamping runs every frame after the Rigidbody changes so the object stays inside its
		// limits.
		Lab3D.FixPosition (labObj);
		Lab3D.FixVelocity (labObj);
	}
}
