/*
 * Lets the user drag this object with the left mouse button, keeping it at its starting depth from
 * the main camera and clamping each step into the min/max box on every world axis.
 */
using System.Collections;

using UnityEngine;

public partial class _DragObject : MonoBehaviour
{
    public float minx, maxx, miny, maxy, minz, maxz;

    Transform _trans;
    Vector3 _vec3TargetScreenSpace, _vec3MouseScreenSpace, _vec3Offset, _vec3TargetWorldSpace;

    void Awake()
    {
        _trans = transform;

    }

    IEnumerator OnMouseDown()
    {
    
        // The object's screen-space z is kept as the depth, so ScreenToWorldPoint maps the cursor
        // onto the plane at the object's distance.
        _vec3TargetScreenSpace = Camera.main.WorldToScreenPoint(_trans.position);
        _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);
        // The offset keeps the grab point under the cursor, so the object does not jump to the
        // pointer.
        _vec3Offset = _trans.position - Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);
        while (Input.GetMouseButton(0))
        {
            _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);
            _vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace) + _vec3Offset;

            // Each axis is clamped on its own; for example, a target x of 3 with maxx 2 places the
            // object at x 2.
            _trans.position = new Vector3(Mathf.Clamp(_vec3TargetWorldSpace.x, minx, maxx),Mathf.Clamp(_vec3TargetWorldSpace.y, miny, maxy), Mathf.Clamp(_vec3TargetWorldSpace.z, minz, maxz));
            Lab3D.isMouseCtrlButton = true;

            // The loop resumes after each fixed update until the button is released.
            yield return new WaitForFixedUpdate();
        }

    }

}
