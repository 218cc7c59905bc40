/*
 * Turns the GameObject it is attached to into a sphere lab object that the shared Lab3D registry
 * and helpers can manage. Awake fills a LabObject with a numbered name, the placed transform,
 * rigidbody flags, limit settings and one link entry, then adds it to Lab3D.labObjs. Start
 * reapplies that stored transform and those flags before handing the object to Lab3D.FixPosition
 * and FixVelocity. Each frame, Update either holds the body still or keeps only its vertical
 * motion, then snaps it to any object it is linked to and runs the Lab3D fixes. It refreshes the
 * link entry's position before and after these steps.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class _SphereS : MonoBehaviour
{
	private GameObject gmeObjMain;

	private LabObject labObj;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		this.gmeObjMain = base.gameObject;
		// The shared counter is read and then incremented, so a counter of 3 gives "Sphere3" and
		// leaves 4 for the next object of either type here.
		this.gmeObjMain.name = "Sphere" + Lab3D.ObjNameNO++;
		this.labObj = new LabObject();
		this.labObj.gmeObj = this.gmeObjMain;
		this.labObj.name = this.gmeObjMain.name;
		this.labObj.parentName = string.Empty;
		this.labObj.prefabName = "Sphere";
		this.labObj.type = "Sphere";
		// The placed transform is captured here so Start can restore it as the starting state.
		this.labObj.position0 = base.transform.position;
		this.labObj.eulerAngles0 = base.transform.eulerAngles;
		this.labObj.scale0 = base.transform.localScale;
		this.labObj.isCastShadows = true;
		this.labObj.isRigidbody = true;
		this.labObj.isUseGravity = true;
		this.labObj.isKinematic = false;
		this.labObj.limitPXType = LabObject.LimitType.NO;
		this.labObj.limitPYType = LabObject.LimitType.NO;
		this.labObj.limitPZType = LabObject.LimitType.NO;
		this.labObj.limitMinPosition = new Vector3(-0.74f, 0.01f, -0.39000002f);
		this.labObj.limitMaxPosition = new Vector3(0.74f, 3f, 0.39000002f);
		this.labObj.limitEXType = LabObject.LimitType.FREE;
		this.labObj.limitEYType = LabObject.LimitType.FREE;
		this.labObj.limitEZType = LabObject.LimitType.FREE;
		this.labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
		// This is the only link entry added, so it is index 0, the entry UpdateLinkToPropertys
		// writes each frame.
		Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();
		linkToProperty.linkType = string.Empty;
		linkToProperty.linkNameSW = "Sphere";
		linkToProperty.position = new Vector3(0f, 0f, 0f);
		linkToProperty.yRevType = LabObject.LimitType.FREE;
		linkToProperty.ryRevType = LabObject.LimitType.FREE;
		linkToProperty.rangeMin.y = 0.01f;
		linkToProperty.ry = 0.026f;
		this.labObj.linkToPropertys.Add(linkToProperty);
		Lab3D.labObjs.Add(this.labObj);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		this.labObj.gmeObj.transform.position = this.labObj.position0;
		// Rotate is relative to the current rotation, so resetting to identity first makes the
		// stored Euler angles absolute.
		this.labObj.gmeObj.transform.rotation = Quaternion.identity;
		this.labObj.gmeObj.transform.Rotate(this.labObj.eulerAngles0);
		this.labObj.gmeObj.transform.localScale = this.labObj.scale0;
		if (this.labObj.isRigidbody)
		{
			// Assumes a Rigidbody component whenever isRigidbody is set; without one, GetComponent
			// returns null and this line throws.
			this.labObj.gmeObj.GetComponent<Rigidbody>().useGravity = this.labObj.isUseGravity;
			this.labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = this.labObj.isKinematic;
		}
		Lab3D.FixPosition(this.labObj);
		Lab3D.FixVelocity(this.labObj);
		// Seeds the link entry with the position reached after the fixes, before the first Update.
		this.UpdateLinkByPropertys();
		this.UpdateLinkToPropertys();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// While this object is on the PeopleMove layer and Lab3D.mouseState is 1, gravity is
		// switched off and all velocity is cleared.
		if (this.gmeObjMain.layer == LayerMask.NameToLayer("PeopleMove") && Lab3D.mouseState == 1)
		{
			if (this.labObj.gmeObj.GetComponent<Rigidbody>() != null)
			{
				this.labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
				this.labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
			}
		}
		else if (this.labObj.gmeObj.GetComponent<Rigidbody>() != null)
		{
			this.labObj.gmeObj.GetComponent<Rigidbody>().useGravity = this.labObj.isUseGravity;
			Rigidbody body = this.labObj.gmeObj.GetComponent<Rigidbody>();
			float x = 0f;
			Vector3 velocity = this.labObj.gmeObj.GetComponent<Rigidbody>().velocity;
			// Only vertical motion is kept: a velocity of (0.3, -1.2, 0.5) becomes (0, -1.2, 0).
			body.velocity = new Vector3(x, velocity.y, 0f);
		}
		// The link position is published before Lab3D.UpdateLinkTos runs and published again after
		// the snap and fixes, so it ends the frame at the final position.
		this.UpdateLinkByPropertys();
		this.UpdateLinkToPropertys();
		Lab3D.UpdateLinkTos(this.labObj);
		this.UpdateTransFormForLink();
		Lab3D.FixPosition(this.labObj);
		Lab3D.FixVelocity(this.labObj);
		this.UpdateLinkByPropertys();
		this.UpdateLinkToPropertys();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateLinkByPropertys()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateLinkToPropertys()
	{
		// Throws if the list is empty; Awake adds the entry before Start or Update can run.
		this.labObj.linkToPropertys[0].position = this.labObj.gmeObj.transform.position;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateTransFormForLink()
	{
		foreach (Lab3D.LinkedTo linkedTo in this.labObj.linkedTos)
		{
			this.labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
			// A parent link position of (1, 2, 0) with offset (0, 0.5, 0) puts this object at (1,
			// 2.5, 0). With several entries, the last one wins.
			this.labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
		}
	}
}
