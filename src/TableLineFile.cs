/*
 * Makes the rows under one parent act as a single-choice list: clicking a row flips its own toggle
 * and clears every sibling row's toggle, and a toggle switched on by other means clears its
 * siblings too.
 */
using UnityEngine;
using UnityEngine.UI;

public class TableLineFile : MonoBehaviour {
	public Toggle toggle;

	// Use this for initialization
	void Start () {
		toggle.isOn = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick(){
		int idx;

		if (toggle.isOn) {
			toggle.isOn = false;
			for (idx = 0; idx < this.transform.parent.childCount; idx++) {
				if (this.transform.parent.GetChild (idx) != this.transform) {
					// Each child of the parent must carry this component, or GetComponent returns
					// null here and the loop throws.
					this.transform.parent.GetChild (idx).GetComponent<TableLineFile> ().toggle.isOn = false;
				}
			}
		} else {
			toggle.isOn = true;
			for (idx = 0; idx < this.transform.parent.childCount; idx++) {
				if (this.transform.parent.GetChild (idx) != this.transform) {
					this.transform.parent.GetChild (idx).GetComponent<TableLineFile> ().toggle.isOn = false;
				}
			}
		}
	}

	public void ToggleOnValueChange(){
		int idx;

		// Returning when the toggle is off means the siblings switched off below do nothing if
		// they run this method themselves.
		if (!toggle.isOn) {
			return;
		}

		for (idx = 0; idx < this.transform.parent.childCount; idx++) {
			if (this.transform.parent.GetChild (idx) != this.transform) {
				this.transform.parent.GetChild (idx).GetComponent<TableLineFile> ().toggle.isOn = false;
			}
		}
	}
}
