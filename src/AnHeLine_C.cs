/*
 * Keeps a connector between two child markers in step: a selectable body is placed at the start
 * marker, turned toward the end marker and stretched along z by their distance, and an arrow sits
 * at the midpoint facing the end. LateUpdate decides when to re-fit. A VR trigger press or a mouse
 * press on the Stage layer sets SetGuangXian, which re-fits every frame until the mouse button or
 * trigger is released. It also shows or hides the end marker's mesh and collider by layer.
 */
using UnityEngine;

public class AnHeLine_C : MonoBehaviour {

    GameObject StarPoint;
    GameObject EndPoint;
    GameObject ForSelect;
	GameObject JianTou;
	GameObject Obj;
    float ForSelectScall;
    bool SetGuangXian;
	bool ChongZhi;

    Ray ray;

    RaycastHit hit;

    LayerMask Mask;

    bool Is2D;

    bool Is3D;
	LabObjectOptics labObj;
    _GuangXian_S GuangXianScript;
    TCControler TC;

    void Awake()
    {
        // The four children are found by name prefix and the body is fitted once, so it matches
        // the marker distance from the first frame.
        StarPoint = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "SurfaceStart");
        EndPoint = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "SurfaceEnd");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_ForSelect");
        JianTou = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_gme_jiantou");
        // Distance times 50 gives the z scale; markers 0.1 apart give a scale of 5.
        ForSelectScall = (Vector3.Distance(StarPoint.transform.position, EndPoint.transform.position) * 50);
        ForSelect.transform.localScale = new Vector3(1, 1, ForSelectScall);
    }



    void LateUpdate()
    {
        if (ShowLine.TriggerPressedThisFrame == true)
        {
            if (ShowLine.UseObj != null)
            {
                // A trigger press counts only when the pointed object is this end marker tagged
                // OpticsObj; it enables that marker's TCControler and starts continuous
                // re-fitting.
                if (ShowLine.UseObj == EndPoint)
                {
                    if (ShowLine.UseObj.tag == "OpticsObj")
                    {
                        Obj = ShowLine.UseObj;
                        TC = ShowLine.UseObj.GetComponent<TCControler>();
                        TC.enabled = true;
                        SetGuangXian = true;
                    }
                }
            }
        }

        // While this object is on Stage the end marker is shown and clickable, and the enabled
        // check avoids setting it again each frame; otherwise it is hidden unless the marker
        // itself is on Stage.
        if (this.gameObject.layer == LayerMask.NameToLayer("Stage"))
        {
            if (((EndPoint.GetComponent<MeshRenderer>())).enabled == false)
            {
                ((EndPoint.GetComponent<MeshRenderer>())).enabled = true;
                EndPoint.GetComponent<SphereCollider>().enabled = true;
            }
        }
        else if (EndPoint.layer != LayerMask.NameToLayer("Stage"))
        {
            ((EndPoint.GetComponent<MeshRenderer>())).enabled = false;
            EndPoint.GetComponent<SphereCollider>().enabled = false;
        }

        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only colliders on the Stage layer within 1000 units can be hit.
            Mask = 1 << LayerMask.NameToLayer("Stage");

            if (Physics.Raycast(ray, out hit, 1000, Mask.value))
            {
                // The hit counts if it is the end marker, or any Stage object once the body is on
                // Stage; either way it must be tagged OpticsObj.
                if (hit.collider.gameObject == EndPoint || ForSelect.layer == LayerMask.NameToLayer("Stage"))
                {
                    if (((hit.collider.gameObject).transform).tag == "OpticsObj")
                    {
                        SetGuangXian = true;
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // On release one last re-fit runs, then the flag clears so re-fitting stops.
            if (EndPoint.layer == LayerMask.NameToLayer("Stage") || ForSelect.layer == LayerMask.NameToLayer("Stage"))
            {
                SetGuangXianAndCollid();
                SetGuangXian = false;
            }
        }
        else if (CameraMain_S.IsVR == true)
        {
            // The trigger release is checked only in frames with no mouse press or release, since
            // it comes last in the else-if chain.
            if (ShowLine.TriggerReleasedThisFrame == true)
            {
                if (EndPoint.layer == LayerMask.NameToLayer("Stage") || ForSelect.layer == LayerMask.NameToLayer("Stage"))
                {
                    SetGuangXianAndCollid();
                    SetGuangXian = false;
                }
            }
        }

        if (SetGuangXian == true)
        {
            SetGuangXianAndCollid();
        }
    }

	public void SetGuangXianAndCollid(){

		// The body is moved to the start before LookAt, so it points from start to end and its z
		// scale spans the gap.
		ForSelect.transform.position = StarPoint.transform.position;

		ForSelect.transform.LookAt(EndPoint.transform);

		ForSelectScall = (Vector3.Distance(StarPoint.transform.position, EndPoint.transform.position) * 50);
		ForSelect.transform.localScale = new Vector3(1, 1, ForSelectScall);

		JianTou.transform.position = (StarPoint.transform.position + EndPoint.transform.position) / 2;

		JianTou.transform.LookAt (EndPoint.transform);
	}
}
