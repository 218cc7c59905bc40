/*
 * Settings dialog for one scene flag. Awake copies Lab3D.labScene.isTCBoxA into the toggle. OnOk
 * writes the toggle back, adds or removes the "playerA" lab object to match, and then destroys the
 * dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _Desktop_PanelSetting_S : MonoBehaviour {
	private GameObject gmeToggle1;
	private Toggle toggle1;

	// Use this for initialization
	void Awake () {
		gmeToggle1 = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "Toggle1");
		toggle1 = gmeToggle1.GetComponent<Toggle> ();
		// TCBoxA
		if (Lab3D.labScene.isTCBoxA) {
			toggle1.isOn = true;
		} else {
			toggle1.isOn = false;
		}
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnOk(){
		LabObject objHumanA;
		if (toggle1.isOn) {
			Lab3D.labScene.isTCBoxA=true;

			objHumanA = Lab3D.FindLabObjectByNameSW ("playerA");
			// A new "playerA" is spawned only when none exists, so confirming with the toggle
			// already on adds no second copy.
			if (objHumanA == null) {
				Object.Instantiate (Resources.Load ("prefabHumanA"), new Vector3 (0, -0.0004f, 0), Quaternion.identity);

				// After the new player appears, player control and each lab object's links are
				// refreshed.
				Lab3D.UpdatePlayerAndPlayerControl ();

				foreach (LabObject obj in Lab3D.labObjs) {
					Lab3D.UpdateLinkTos (obj);
				}
			}
		} else {
			Lab3D.labScene.isTCBoxA=false;
			objHumanA = Lab3D.FindLabObjectByNameSW ("playerA");
			if(objHumanA!=null){
				// Links are cleared first, then rebuilt for every remaining object once the player
				// is out of labObjs.
				Lab3D.RemoveAllLinkeds ();
				objHumanA.gmeObj.tag = "Player";
				Object.DestroyImmediate (objHumanA.gmeObj);
				Lab3D.labObjs.Remove (objHumanA);

				Lab3D.UpdatePlayerAndPlayerControl ();

				foreach (LabObject obj in Lab3D.labObjs) {
					Lab3D.UpdateLinkTos (obj);
				}
			}
		}

		Object.DestroyImmediate (this.gameObject);
	}
}
