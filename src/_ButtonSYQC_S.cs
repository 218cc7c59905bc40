/*
 * Sets up a button from one underscore-separated string: the text after the first underscore
 * becomes its label, and the part before it is loaded from Resources as the button's sprite
 * texture.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _ButtonSYQC_S : MonoBehaviour
{
	private string strSYQC;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetSYQC(string path)
	{
		strSYQC = path;
		Text component = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "Text").GetComponent<Text>();
		Image image = base.gameObject.GetComponent<Image>();
		// For "icons/cup_Beaker", the label becomes "Beaker" and the texture path "icons/cup".
		component.text = path.Substring(path.IndexOf("_") + 1, path.Length - path.IndexOf("_") - 1);
		string text = path.Substring(0, path.IndexOf("_"));
		Texture2D resources = (Texture2D)Resources.Load(text);
		image.sprite = Sprite.Create(resources, new Rect(0f, 0f, resources.width, resources.height), new Vector2(0.5f, 0.5f), 500f);
	}
}
