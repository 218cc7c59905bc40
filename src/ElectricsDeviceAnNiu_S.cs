/*
 * Makes a clickable two-state button: each click flips IsOn, moves the handle to the On or Off
 * pose set in the inspector, and reports the new state by name to the ElectricsDevice found up the
 * hierarchy.
 */
using UnityEngine;

public class ElectricsDeviceAnNiu_S : MonoBehaviour
{
	public bool IsOn;
	public Vector3 OnPosition;
	public Vector3 OnRotation;
	public Vector3 OnScale;
	public Vector3 OffPosition;
	public Vector3 OffRotation;
	public Vector3 OffScale;
	private ElectricsDevice device;
	private Transform handle;

	private void Awake()
    {
		device = transform.GetComponentInParent<ElectricsDevice>();
		if(device == null)
		{
			Debug.Log(transform.parent.name + "/" + name + " No parent button");
		}
		// Without a child named handle, the object itself is posed.
		handle = transform.Find("handle");
		if(handle == null)
		{
			handle = transform;
		}
        UpdateAnNiuModel();
	}

    private void OnMouseDown()
	{
		// The model still toggles when no device was found; only the report is skipped.
		IsOn = !IsOn;
		UpdateAnNiuModel();
		if(device == null)
		{
			return;
		}
		device.TrunAnNiu(this.name, IsOn);
	}

	private void UpdateAnNiuModel()
	{
		if(IsOn)
		{
			handle.localPosition = OnPosition;
			handle.localRotation = Quaternion.Euler(OnRotation.x, OnRotation.y, OnRotation.z);
			handle.localScale = OnScale;
		}
		else
		{
			handle.localPosition = OffPosition;
			handle.localRotation = Quaternion.Euler(OffRotation.x, OffRotation.y, OffRotation.z);
			handle.localScale = OffScale;
		}
	}
}
