/*
 * Drives a save-as dialog. Start caches the Text found under the first child's "Text" object. OK
 * refuses a typed name that contains any of a fixed set of suffixes and shows a message box
 * instead; any other name is passed on to be saved, and the dialog is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class WriteAsFile : MonoBehaviour {
	private Text fileText;

	// Use this for initialization
	void Start () {
		fileText = this.transform.GetChild (0).Find ("Text").GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OK(){
		string s;

		if (fileText.text == null) {
			return;
		}
		s = fileText.text;
		if (s.Contains ("_rt.tct")  ||
			s.Contains ("_trt.tct") ||
			s.Contains ("_rxaxy.tct") ||
			s.Contains ("_axyrx.tct") ||
			s.Contains ("_hxaxy.tct") ||
			s.Contains ("_hdaxy.tct") ||
			s.Contains ("_hpaxy.tct") ||
			s.Contains ("_o.tct") ||
			s.Contains ("_t.tct") ||
			s.Contains ("_sat.tct") ||
			s.Contains ("<unreadable 1>") ||
			s.Contains ("<unreadable 2>") ||
			s.Contains ("<unreadable 3>") ||
			s.Contains ("<unreadable 4>") ||
			s.Contains ("<unreadable 5>") ||
			s.Contains ("<unreadable 6>") ||
			s.Contains ("<unreadable 7>")) {
			Lab3D.ShowMessageBox ("Panel Message", "This file cannot be saved!", 0, null);
			return;
		}
		// No separator is added, so "lab" is saved as "labv1_axy.Tctr".
		GameObject.Find ("scriptSaveLab").GetComponent<RunOptics_S> ().SaveToFileKernel (s + "v1_axy.Tctr");
		Object.DestroyImmediate (this.gameObject);
	}

	public void Cancel(){
		Object.DestroyImmediate (this.gameObject);
	}

	public void OnInputPointDown(){
		// Raises the panel 100 units while the input is being edited; OnEndEdit puts it back at
		// the origin.
		gameObject.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 100.0f, 0);
	}

	public void OnEndEdit(){
		gameObject.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 0, 0);
	}
}
