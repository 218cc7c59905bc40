/*
 * Makes a Scrollbar act as an on/off switch: the value is snapped to 0 or 1, switchState follows
 * whether the value is at least 0.5, and the Image is blue when on and grey when off. Update
 * recomputes the state every frame, while OnDown and OnUp snap the handle, with oldValue holding
 * the last snapped end.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class _Switch_S : MonoBehaviour
{
	private float oldValue;

	public bool switchState;

	private void Start()
	{
		if (switchState)
		{
			base.gameObject.GetComponent<Scrollbar>().value = 1f;
		}
		else
		{
			base.gameObject.GetComponent<Scrollbar>().value = 0f;
		}
		// After the branch above the value is exactly 0 or 1, so this test just applies the colour
		// and oldValue for the starting state.
		if (base.gameObject.GetComponent<Scrollbar>().value > 0.5)
		{
			base.gameObject.GetComponent<Scrollbar>().value = 1f;
			base.gameObject.GetComponent<Image>().color = new Color(0.32156864f, 0.67264575f, 1f);
			oldValue = 1f;
		}
		else
		{
			base.gameObject.GetComponent<Scrollbar>().value = 0f;
			base.gameObject.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
			oldValue = 0f;
		}
		oldValue = base.gameObject.GetComponent<Scrollbar>().value;
	}

	private void Update()
	{
		if (base.gameObject.GetComponent<Scrollbar>().value < 0.5)
		{
			switchState = false;
			base.gameObject.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
		}
		else
		{
			switchState = true;
			base.gameObject.GetComponent<Image>().color = new Color(0.32156864f, 0.67264575f, 1f);
		}
	}

	public void OnDown()
	{
		// A value above the last end snaps on and one below snaps off, so a drag of any size flips
		// the switch, and an unchanged value leaves it alone. This lighter blue lasts only until
		// Update repaints it next frame.
		if (base.gameObject.GetComponent<Scrollbar>().value > oldValue)
		{
			base.gameObject.GetComponent<Scrollbar>().value = 1f;
			base.gameObject.GetComponent<Image>().color = new Color(0.3882353f, 0.79607844f, 1f);
			oldValue = 1f;
		}
		else if (base.gameObject.GetComponent<Scrollbar>().value < oldValue)
		{
			base.gameObject.GetComponent<Scrollbar>().value = 0f;
			base.gameObject.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
			oldValue = 0f;
		}
		Lab3D.isMouseCtrlButton = true;
	}

	public void OnUp()
	{
		if (base.gameObject.GetComponent<Scrollbar>().value > 0.5)
		{
			base.gameObject.GetComponent<Scrollbar>().value = 1f;
			base.gameObject.GetComponent<Image>().color = new Color(0.32156864f, 0.67264575f, 1f);
			oldValue = 1f;
		}
		else
		{
			base.gameObject.GetComponent<Scrollbar>().value = 0f;
			base.gameObject.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
			oldValue = 0f;
		}
	}
}
