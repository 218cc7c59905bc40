/*
 * Lets the user drag this object with the mouse along its local z axis, between its starting local
 * position and 0.54 units below that. OnMouseDown runs as a coroutine and ends at once unless the
 * grandparent's gucedaqiyadezhi component has b set. It records the mouse's offset from the
 * object, then follows the cursor on each physics step while the left button is held, clamping the
 * object to the range set in Awake.
 */
using System.Collections;
using UnityEngine;

public partial class gucedaqiyadezhi_t : MonoBehaviour
{
	private Vector3 minpos, maxpos, _vec3TargetScreenSpace, _vec3MouseScreenSpace, _vec3Offset, _vec3TargetWorldSpace;
	private Transform _trans;

	private void Awake()
	{
		_trans = transform;
		// minpos and maxpos differ only in z, so the clamp keeps x and y at their start values and
		// lets z run from start minus 0.54 up to start.
		minpos = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - 0.54f);
		maxpos = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
	}

	private IEnumerator OnMouseDown()
	{
		Lab3D.isMouseCtrlButton = true;
		if (!_trans.parent.parent.GetComponent<gucedaqiyadezhi>().b)
		{
			yield break;
		}
		_vec3TargetScreenSpace = Camera.main.WorldToScreenPoint(_trans.position);
		_vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);
		// The grab offset keeps the point under the cursor fixed, so the object does not jump to
		// the mouse on the first frame.
		_vec3Offset = _trans.position - Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);
		while (Input.GetMouseButton(0))
		{
			_vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);
			_vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace) + _vec3Offset;
			// The clamp bounds are local positions, so the target point is moved into parent space
			// before clamping.
			_vec3TargetWorldSpace = _trans.parent.InverseTransformPoint(_vec3TargetWorldSpace);
			_vec3TargetWorldSpace = new Vector3(Mathf.Clamp(_vec3TargetWorldSpace.x, minpos.x, maxpos.x), Mathf.Clamp(_vec3TargetWorldSpace.y, minpos.y, maxpos.y), Mathf.Clamp(_vec3TargetWorldSpace.z, minpos.z, maxpos.z));
			_trans.localPosition = _vec3TargetWorldSpace;
			// The loop ends on the first fixed step after the left button is released.
			yield return new WaitForFixedUpdate();
		}
	}
}
