/*
 * Registers the attached GameObject with Lab3D as a lab object named and typed "StrippedStair" and
 * drives it each frame. Awake records a numbered name, the placed transform, rigidbody flags,
 * limit settings and one link entry, then adds it to Lab3D.labObjs. Start restores that state and
 * runs Lab3D.FixPosition and FixVelocity. Update holds the body still while it is on the
 * PeopleMove layer with mouseState 1, and otherwise restores gravity and keeps only vertical
 * velocity. It then snaps the object to linked objects and reapplies the fixes. The link entry's
 * position is refreshed around these steps.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class _kaTongJueSeS : MonoBehaviour
{
	private GameObject gmeObjMain;

	private LabObject labObj;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		this.labObj = new LabObject();
		// The minimum and maximum z both take the placed z, so the range collapses to one value;
		// an object placed at z 0.2 gets bounds from 0.2 to 0.2.
		this.labObj.limitMinPosition = new Vector3(-0.74f, 0f, base.transform.position.z);
		this.labObj.limitMaxPosition = new Vector3(0.74f, 3f, base.transform.position.z);
		this.labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
		this.labObj.limitEXType = LabObject.LimitType.FREE;
		this.labObj.limitEYType = LabObject.LimitType.FREE;
		this.labObj.limitEZType = LabObject.LimitType.FREE;
		this.labObj.limitPXType = LabObject.LimitType.NO;
		this.labObj.limitPYType = LabObject.LimitType.NO;
		this.labObj.limitPZType = LabObject.LimitType.NO;
		this.gmeObjMain = base.gameObject;
		// The shared counter is read and then incremented, so a counter value of 5 names this
		// "StrippedStair5".
		this.gmeObjMain.name = "StrippedStair" + Lab3D.ObjNameNO++;
		this.labObj.name = this.gmeObjMain.name;
		this.labObj.prefabName = "StrippedStair";
		this.labObj.type = "StrippedStair";
		this.labObj.parentName = string.Empty;
		this.labObj.gmeObj = this.gmeObjMain;
		// The position here and the angles and scale below are captured so Start can restore them
		// as the starting state.
		this.labObj.position0 = base.transform.position;
		this.labObj.isRigidbody = true;
		this.labObj.isUseGravity = true;
		this.labObj.isKinematic = false;
		this.labObj.isCastShadows = true;
		this.labObj.eulerAngles0 = base.transform.eulerAngles;
		this.labObj.scale0 = base.transform.localScale;
		// This is the only link entry, so it sits at index 0, which UpdateLinkToPropertys
		// overwrites every frame. Here its rangeMin.y is 0.
		Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();
		linkToProperty.linkType = string.Empty;
		linkToProperty.linkNameSW = "StrippedStair";
		linkToProperty.position = new Vector3(0f, 0f, 0f);
		linkToProperty.ry = 0.026f;
		linkToProperty.rangeMin.y = 0f;
		linkToProperty.yRevType = LabObject.LimitType.FREE;
		linkToProperty.ryRevType = LabObject.LimitType.FREE;
		this.labObj.linkToPropertys.Add(linkToProperty);
		Lab3D.labObjs.Add(this.labObj);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		this.labObj.gmeObj.transform.position = this.labObj.position0;
		// Rotate is relative, so the rotation is cleared to identity first to make eulerAngles0
		// absolute.
		this.labObj.gmeObj.transform.rotation = Quaternion.identity;
		this.labObj.gmeObj.transform.Rotate(this.labObj.eulerAngles0);
		this.labObj.gmeObj.transform.localScale = this.labObj.scale0;
		if (this.labObj.isRigidbody)
		{
			// Requires a Rigidbody component whenever isRigidbody is true, otherwise this line
			// throws a NullReferenceException.
			this.labObj.gmeObj.GetComponent<Rigidbody>().useGravity = this.labObj.isUseGravity;
			this.labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = this.labObj.isKinematic;
		}
		Lab3D.FixPosition(this.labObj);
		Lab3D.FixVelocity(this.labObj);
		this.UpdateLinkByPropertys();
		this.UpdateLinkToPropertys();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// The layer name is resolved on every frame; both conditions must hold to freeze the body
		// with no gravity and zero velocity.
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
			Rigidbody rbLabObj = this.labObj.gmeObj.GetComponent<Rigidbody>();
			float x = 0f;
			Vector3 velocity = this.labObj.gmeObj.GetComponent<Rigidbody>().velocity;
			// Horizontal motion is dropped each frame: a velocity of (0.4, 2, -0.1) becomes (0, 2,
			// 0).
			rbLabObj.velocity = new Vector3(x, velocity.y, 0f);
		}
		// Lab3D.UpdateLinkTos sees the freshly published position. The snap then runs before the
		// fixes, so the fixes act on the snapped position, which is published again at the end.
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
			// Each linked entry puts the body to sleep and then moves it to the parent's link
			// position plus the offset. With several entries, only the last placement remains.
			this.labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
			this.labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
		}
	}
}
