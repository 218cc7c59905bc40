/*
 * Registers a movable lab box with shared Lab3D state and keeps its link data in step each frame.
 * Awake names the object with a running counter, then adds a translate control and a LabObject
 * with one link entry; both keep the z position 0.075 inside the desktop bounds. Start restores
 * the saved transform and runs the Lab3D fix-ups. Update switches rigidbody behaviour on mouse
 * state, refreshes the links, applies the Lab3D link and fix steps, and refreshes again.
 */
using UnityEngine;

public class _TCBoxA_S : MonoBehaviour
{
	private GameObject gmeObjMain;

	private LabObject labObj;

	private void Awake()
	{
		gmeObjMain = base.gameObject;
		// The counter is post-incremented: a value of 5 gives TC_Box_A_5 and leaves 6 for the next
		// box.
		gmeObjMain.name = "TC_Box_A_" + Lab3D.ObjNameNO++;
		Lab3D.TranslateControl tc = new Lab3D.TranslateControl();
		tc.gameObject = base.gameObject;
		tc.type = 3;
		tc.isCheckMinMax = false;
		tc.position = new Vector3(0f, -0.0004f, 0f);
		tc.rotate = new Vector3(0f, 0f, 0f);
		tc.lineBegin = new Vector3(0f, -0.0004f, Lab3D.labScene.desktopMin.z + 0.075f);
		tc.lineEnd = new Vector3(0f, -0.0004f, Lab3D.labScene.desktopMax.z - 0.075f);
		Lab3D.tranCtrls.Add(tc);
		labObj = new LabObject();
		labObj.gmeObj = gmeObjMain;
		labObj.name = gmeObjMain.name;
		labObj.parentName = string.Empty;
		labObj.prefabName = "Prefab/TC_Box_A_W";
		labObj.type = "TC_Box_A_N";
		labObj.position0 = base.transform.position;
		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.scale0 = base.transform.localScale;
		labObj.isCastShadows = false;
		labObj.isSeparateXZ = false;
		labObj.isRigidbody = false;
		labObj.isUseGravity = false;
		labObj.isKinematic = false;
		labObj.limitPXType = 1;
		labObj.limitPYType = 1;
		labObj.limitPZType = 2;
		labObj.limitMinPosition = new Vector3(0f, -0.0004f, Lab3D.labScene.desktopMin.z + 0.075f);
		labObj.limitMaxPosition = new Vector3(0f, -0.0004f, Lab3D.labScene.desktopMax.z - 0.075f);
		labObj.limitEXType = 1;
		labObj.limitEYType = 1;
		labObj.limitEZType = 1;
		labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
		Lab3D.LinkByProperty link = new Lab3D.LinkByProperty();
		link.linkType = "TC_Box_A_N";
		link.linkNameSW = "TC_Box_A_N";
		link.maxLinkCount = 10000;
		link.rangeMin.x = Lab3D.labScene.desktopMin.x;
		link.rangeMax.x = Lab3D.labScene.desktopMax.x;
		link.rangeMin.y = -3f;
		link.rangeMax.y = 3f;
		// The link range is a band of ±0.075 in z around the box, spans the desktop in x and
		// covers ±3 in y.
		link.rangeMin.z = -0.075f;
		link.rangeMax.z = 0.075f;
		labObj.linkByPropertys.Add(link);
		Lab3D.labObjs.Add(labObj);
	}

	private void Start()
	{
		labObj.gmeObj.transform.position = labObj.position0;
		labObj.gmeObj.transform.rotation = Quaternion.identity;
		labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
		labObj.gmeObj.transform.localScale = labObj.scale0;
		if (labObj.isRigidbody)
		{
			labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
			labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
		}
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
		UpdateLinkByPropertys();
		UpdateLinkToPropertys();
	}

	private void Update()
	{
		// On the LabObj layer with mouseState 1, any rigidbody is stopped with gravity off.
		// Otherwise gravity comes from labObj and only vertical velocity is kept.
		if (gmeObjMain.layer == LayerMask.NameToLayer("LabObj") && Lab3D.mouseState == 1)
		{
			if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
			{
				labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
				labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
				labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
				labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
			}
		}
		else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
		{
			labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
			labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
			Rigidbody body = labObj.gmeObj.GetComponent<Rigidbody>();
			Vector3 velocity = labObj.gmeObj.GetComponent<Rigidbody>().velocity;
			body.velocity = new Vector3(0f, velocity.y, 0f);
		}
		UpdateLinkByPropertys();
		UpdateLinkToPropertys();
		Lab3D.UpdateLinkTos(labObj);
		UpdateTransFormForLink();
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
		// Refreshes again so the link position matches the transform after the Lab3D calls above.
		UpdateLinkByPropertys();
		UpdateLinkToPropertys();
	}

	public void UpdateLinkByPropertys()
	{
		// Index 0 is the single entry added in Awake, which runs before Start and Update call
		// this.
		labObj.linkByPropertys[0].position = gmeObjMain.transform.position;
	}

	public void UpdateLinkToPropertys()
	{
	}

	public void UpdateTransFormForLink()
	{
	}
}
