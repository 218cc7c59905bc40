/*
 * Each frame, sizes and places the UI elements at child indexes 2 and 3 from the character count
 * of the Text on child 2, so both grow with the label. The Text child is also given this object's
 * local rotation.
 */
using UnityEngine.UI;
using UnityEngine;

public class S_PartName : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.GetChild(2).GetComponent<RectTransform>().localEulerAngles = transform.localEulerAngles;

        string text = transform.GetChild(2).GetComponent<Text>().text;
        int length = text.Length;

        // For a 5-character text, child 2 is placed at x 88.4 with width 70, and child 3 is placed
        // at x 87.6 with width 249.
        transform.GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(53.4f + 7 * length, 41f);
        transform.GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(14 * length, 16);
        transform.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(52.6f + 7 * length, 32.28f);
        transform.GetChild(3).GetComponent<RectTransform>().sizeDelta = new Vector2(19 + 46 * length, 104.36f);
    }
}
