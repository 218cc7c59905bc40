/*
 * Lets the user drag an object with the mouse, held to its local x axis and a window of ±0.005
 * around its starting local x. Awake fixes those bounds. Start then shifts x by a seeded random
 * amount. OnMouseDown runs as a coroutine: it clears the prompt text, hides the panel, then makes
 * the object follow the cursor until the left button is released.
 */
using UnityEngine;
using System.Collections;

public class ganggandepinghentiaojian_lm : MonoBehaviour {
	private Vector3 _vec3TargetScreenSpace;
	private Vector3 _vec3MouseScreenSpace;
	private Vector3 _vec3TargetWorldSpace;
	private Vector3 _vec3Offset;
	
	private Transform _trans;
	
	public Vector3 minpos;
	public Vector3 maxpos;
	public UnityEngine.UI.Image pnl;
	public UnityEngine.UI.Text txt;
	void Awake()
    {
        _trans = transform;
        // y and z bounds equal the current values, so the clamp in OnMouseDown pins those axes and
        // only x can move.
        minpos = new Vector3(transform.localPosition.x-0.005f, transform.localPosition.y, transform.localPosition.z);
        maxpos = new Vector3(transform.localPosition.x + 0.005f, transform.localPosition.y, transform.localPosition.z);


    }
    void Start()
    {
        Random.seed = 42;
        // The integer Range gives -10..9, so x shifts by -0.0045..+0.005; for example, 4 moves it
        // by -0.002, inside the Awake bounds. Seed 42 makes the draws repeat from run to run.
        _trans.localPosition = new Vector3(_trans.localPosition.x - Random.Range(-10, 10)* 0.0005f, transform.localPosition.y, transform.localPosition.z);
    }

    IEnumerator OnMouseDown()
	{
        Lab3D.isMouseCtrlButton = true;
        txt.text = "";
        pnl.enabled = false;
		_vec3TargetScreenSpace = Camera.main.WorldToScreenPoint(_trans.position);
        _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x,Input.mousePosition.y,_vec3TargetScreenSpace.z);
        // Keeps the grab offset so the object does not jump to the cursor; the z from the target's
        // screen depth keeps the same camera distance.
        _vec3Offset = _trans.position - Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);

		while(Input.GetMouseButton(0))
		{
            _vec3MouseScreenSpace =new Vector3(Input.mousePosition.x,Input.mousePosition.y,_vec3TargetScreenSpace.z);
            
            _vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace)+ _vec3Offset;
            // Converted to parent-local space because minpos and maxpos are local positions.
            _vec3TargetWorldSpace = _trans.parent.InverseTransformPoint(_vec3TargetWorldSpace);

            _vec3TargetWorldSpace = new Vector3(Mathf.Clamp(_vec3TargetWorldSpace.x, minpos.x, maxpos.x), Mathf.Clamp(_vec3TargetWorldSpace.y, minpos.y, maxpos.y), Mathf.Clamp(_vec3TargetWorldSpace.z, minpos.z, maxpos.z));

            _trans.localPosition = _vec3TargetWorldSpace;

            yield return new WaitForFixedUpdate();
		}
	}

}
