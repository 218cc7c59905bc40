/*
 * File-picker panel. Refresh builds one toggle row per filesName entry. OK loads the file whose
 * row is selected, which relies on row i matching filesName[i].
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _PanelLoadFile : MonoBehaviour {
	public GameObject gmeContentFileName;
	public List<string> filesName;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Refresh(){
		int idxFile;
		int idxFileName;
		GameObject gmeFileName;

		for (idxFileName = 0; idxFileName < gmeContentFileName.transform.childCount; idxFileName++) {
			Object.DestroyImmediate (gmeContentFileName.transform.GetChild (idxFileName).gameObject);
			// DestroyImmediate removes the child at once, so stepping the index back keeps it at 0
			// until no children remain.
			idxFileName--;
		}
		for (idxFile = 0; idxFile < filesName.Count; idxFile++) {
			gmeFileName = Instantiate (Resources.Load ("prefabLoadFileLabel")) as GameObject;
			gmeFileName.transform.SetParent (gmeContentFileName.transform);
			gmeFileName.transform.localScale = new Vector3 (1, 1, 1);
			// Rows stack 20 units apart; the third file (index 2) sits at y = -40.
			gmeFileName.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, -20 * idxFile);
			// Shows the name up to its last dot, so "lab.tct" becomes "lab"; a name with no dot
			// makes Substring throw.
			gmeFileName.transform.Find ("ToggleFileName").Find ("LableFileName").GetComponent<Text> ().text = filesName[idxFile].Substring (0, filesName[idxFile].LastIndexOf ('.'));
		}
		if (filesName.Count > 7) {
			// The content is resized only beyond seven rows; ten files give a height of 200.
			gmeContentFileName.GetComponent<RectTransform> ().sizeDelta = new Vector2 (286, filesName.Count * 20);
		}
	}

	public void OK(){
		int idx;
		for (idx = 0; idx < gmeContentFileName.transform.childCount; idx++) {
			if (gmeContentFileName.transform.GetChild (idx).GetComponent<TableLineFile> ().toggle.isOn) {
				// Only the first selected row loads; if none is selected, the panel stays open.
				GameObject.Find ("scriptSaveLab").GetComponent<RunOptics_S> ().LoadFile (filesName[idx]);
				Object.DestroyImmediate (this.gameObject);
				break;
			}
		}
	}

	public void Cancel(){
		Object.DestroyImmediate (this.gameObject);
	}
}
