/*
 * Hides the ID and Window layers from the VR camera at start. Each frame it turns BiaoDian toward
 * this object's forward direction flattened onto the horizontal plane.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class VReye : MonoBehaviour
{
	public GameObject Vrcamera;

	public GameObject BiaoDian;

	Vector3 Dir;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		FindEye();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// Dropping y keeps the marker level; e.g. forward (0, 0.6, 0.8) gives (0, 0, 0.8), which
		// points straight ahead.
		Dir = new Vector3(base.transform.forward.x, 0f, base.transform.forward.z);
		BiaoDian.transform.rotation = Quaternion.FromToRotation(Vector3.forward, Dir);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void FindEye()
	{
		Vrcamera.GetComponent<Camera>().cullingMask = ~(1 << LayerMask.NameToLayer("ID") | 1 << LayerMask.NameToLayer("Window"));
	}
}
