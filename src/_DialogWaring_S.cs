using UnityEngine;

/// <summary>
/// Only holds the dialog's size, type and text; it has no behaviour.
/// </summary>
public class _DialogWaring_S : MonoBehaviour {
	public float width;
	public float height;
	public string dialogType;
	public string text;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
