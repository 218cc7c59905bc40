/*
 * Lets the user drag this object with the left mouse button, keeping it inside a box fixed in
 * Awake around its starting position. The grab offset between cursor and object is kept, so the
 * object does not jump to the cursor.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class gucedaqiyadezhi_chizi : MonoBehaviour
{
    private Vector3 minpos, maxpos, _vec3TargetScreenSpace, _vec3MouseScreenSpace, _vec3Offset, _vec3TargetWorldSpace;
    private Transform _trans;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public gucedaqiyadezhi_chizi()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        this._trans = base.transform;
        // The box spans x from 0.4 left to 0.2 right of the start, y from the start to 0.4 above
        // it; starting at x 1 allows x 0.6 to 1.2.
        this.minpos = new Vector3(base.transform.position.x - 0.4f, base.transform.position.y, base.transform.position.z);
        this.maxpos = new Vector3(base.transform.position.x + 0.2f, base.transform.position.y + 0.4f, base.transform.position.z);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator OnMouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
        // The object's screen depth is reused for every cursor conversion, so the drag stays at
        // that distance from the camera.
        this._vec3TargetScreenSpace = Camera.main.WorldToScreenPoint(this._trans.position);
        this._vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this._vec3TargetScreenSpace.z);
        this._vec3Offset = this._trans.position - Camera.main.ScreenToWorldPoint(this._vec3MouseScreenSpace);
        // Unity runs OnMouseDown as a coroutine here; the loop steps once per physics update and
        // ends when the button is released.
        while (Input.GetMouseButton(0))
        {
            this._vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this._vec3TargetScreenSpace.z);
            this._vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(this._vec3MouseScreenSpace) + this._vec3Offset;
            // minpos.z equals maxpos.z, so z always stays at the starting value.
            this._vec3TargetWorldSpace = new Vector3(Mathf.Clamp(this._vec3TargetWorldSpace.x, this.minpos.x, this.maxpos.x), Mathf.Clamp(this._vec3TargetWorldSpace.y, this.minpos.y, this.maxpos.y), Mathf.Clamp(this._vec3TargetWorldSpace.z, this.minpos.z, this.maxpos.z));
            this._trans.localPosition = this._vec3TargetWorldSpace;
            yield return new WaitForFixedUpdate();
        }
    }
}
