/*
 * A list row that, when pressed, clears the owning list's highlights, highlights itself and makes
 * its label text the current selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Panel_Object_Line_S : MonoBehaviour {

    public _PanelObjectList_S script;

	private void Start ()
    {
		
	}
	
	private void Update ()
    {
		
	}

    public void OnPointDown()
    {
        script.SelectNull();
        gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 32 / 255.0f);
        script.strNowShowName = Lab3D.GetChildGameObjectByName(gameObject, "txtShowName").GetComponent<Text>().text;
    }
}
