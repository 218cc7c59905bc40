/*
 * On-screen keyboard that appends, deletes and clears characters in an InputField and mirrors them
 * into a Text. Each frame it turns its parent toward ShowLine's head object.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class VRKeyBoard_S : MonoBehaviour
{
	public InputField input;

	public Text TEXT;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClickKey(string character)
	{
		input.text += character;
		TEXT.text = input.text;
		// The text is restored from the mirror after activation, so the field keeps the typed
		// value.
		input.ActivateInputField();
		input.text = TEXT.text;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Backspace()
	{
		// When the field is empty, neither copy is trimmed.
		if (input.text.Length <= 0)
		{
			return;
		}
		input.text = input.text.Substring(0, input.text.Length - 1);
		TEXT.text = TEXT.text.Substring(0, TEXT.text.Length - 1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearAll()
	{
		input.text = string.Empty;
		TEXT.text = string.Empty;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		if (input == null)
		{
			// With no field the parent is hidden, but the LookAt below still runs in the same
			// frame.
			base.transform.parent.gameObject.SetActive(value: false);
		}
		base.transform.parent.LookAt(ShowLine.VR_Head.transform);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PointDown()
	{
		base.transform.parent.gameObject.SetActive(value: false);
	}
}
