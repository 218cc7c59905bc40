/*
 * Builds, on Awake, a LabObjectNewton record from this object's transform, rigidbody and defaults,
 * attaches a two-entry LabMenu, and adds the record to the shared Lab3D.labObjs list.
 * SetPhysicalMaterial later copies the record's enable flags, mass and material values onto the
 * Rigidbody and the body's collider. It therefore relies on Awake having set labObj, gmeBody and
 * myRigidbody first. labObj.iNewtonType picks which collider is edited, and some type codes hand
 * that work to a _MovingObjectYH_S component on the same object.
 */
using ObfuscatedStrings;
using System.Collections.Generic;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
	/// <summary>
	/// Runs once when Unity loads the component; labObj is created before any of its fields are
	/// written, and the record is registered last, after all defaults are filled in.
	/// </summary>
	public virtual void Awake()
	{
		// gmeBody is the child found by the name from StringDecoder.Decode; both labObj.gmeBody
		// and SetPhysicalMaterial reach the colliders through it.
		this.gmeBody = Lab3D.GetChildGameObjectByName(base.gameObject, StringDecoder.Decode(25402));
		this.labObj = new LabObjectNewton();
		this.labObj.gmeObj = base.gameObject;
		this.labObj.gmeBody = this.gmeBody;
		this.labObj.script_MovingObject = base.gameObject.GetComponent<_MovingObject>();
		// A case-sensitive substring test, so "BigRing" gets iSelectOrder 2 while "bigring" falls
		// to 0.
		if (base.gameObject.name.Contains("Ring"))
		{
			this.labObj.iSelectOrder = 2;
		}
		else
		{
			this.labObj.iSelectOrder = 0;
		}
		// Stores the starting pose; scale is taken from localScale, not from the world scale.
		this.labObj.position0 = base.transform.position;
		this.labObj.eulerAngles0 = base.transform.eulerAngles;
		this.labObj.scale0 = base.transform.localScale;
		this.labObj.isCastShadows = true;
		this.labObj.isSeparateXZ = true;
		// With a Rigidbody the record copies its gravity, kinematic and mass settings and keeps a
		// reference to it; without one it falls back to no gravity, non-kinematic and mass 1.
		this.myRigidbody = this.labObj.gmeObj.GetComponent<Rigidbody>();
		if (this.myRigidbody != null)
		{
			this.labObj.isRigidbody = true;
			this.labObj.isUseGravity = this.myRigidbody.useGravity;
			this.labObj.isKinematic = this.myRigidbody.isKinematic;
			this.labObj.mass = this.myRigidbody.mass;
			this.labObj.rigidbody = this.myRigidbody;
		}
		else
		{
			this.labObj.isRigidbody = false;
			this.labObj.isUseGravity = false;
			this.labObj.isKinematic = false;
			this.labObj.rigidbody = null;
			this.labObj.mass = 1f;
		}
		this.labObj.limitPXType = 0;
		this.labObj.limitPYType = 0;
		this.labObj.limitPZType = 0;
		this.labObj.limitEXType = 0;
		this.labObj.limitEYType = 0;
		this.labObj.limitEZType = 0;
		this.labObj.limitVXType = 0;
		this.labObj.limitVYType = 0;
		this.labObj.limitVZType = 0;
		// Text notes are offset along X by half of NewtonCommon.dScale; with dScale 2 the offset
		// is (1, 0, 0).
		this.labObj.textNoteShow.relatePosition = new Vector3(0.5f * (float)NewtonCommon.dScale, 0f, 0f);
		// gme3DText has to be assigned before Awake runs, because GetComponent is called on it
		// directly.
		this.textMesh = this.gme3DText.GetComponent<TextMesh>();
		this.labObj.textNoteFlash.relatePosition = new Vector3(0.5f * (float)NewtonCommon.dScale, 0f, 0f);
		this.labObj.dNewtonDatas0.Add(1.0);
		this.labObj.boolDates.Add(false);
		this.labObj.isMenuEnable = true;
		this.labObj.labMenu = new LabMenu();
		this.labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		// iCount and both arrays use length 2, and the two entries below fill them, so the count
		// and the array sizes must change together.
		this.labObj.labMenu.iCount = 2;
		this.labObj.labMenu.strMenu = new string[2];
		this.labObj.labMenu.iMenuState = new int[2];
		this.labObj.labMenu.isShowing = false;
		this.labObj.labMenu.strMenu[0] = StringDecoder.Decode(9130);
		this.labObj.labMenu.iMenuState[0] = 2;
		this.labObj.labMenu.strMenu[1] = StringDecoder.Decode(9220);
		this.labObj.labMenu.iMenuState[1] = 2;
		this.labObj.settingDialogName = "SettingDialog_LabNewton_Object";
		Lab3D.labObjs.Add(this.labObj);
	}

	/// <summary>
	/// Copies labObj settings onto the physics components; with no Rigidbody it returns at once and
	/// no collider is touched either.
	/// </summary>
	public virtual void SetPhysicalMaterial()
	{
		if (this.myRigidbody == null)
		{
			return;
		}
		// Constraints are cleared first and then rebuilt with one freeze flag per disabled motion,
		// so re-enabling an axis and calling again removes its old freeze.
		this.myRigidbody.constraints = RigidbodyConstraints.None;
		if (!this.labObj.isEnableTranslation_X)
		{
			this.myRigidbody.constraints |= RigidbodyConstraints.FreezePositionX;
		}
		if (!this.labObj.isEnableTranslation_Y)
		{
			this.myRigidbody.constraints |= RigidbodyConstraints.FreezePositionY;
		}
		if (!this.labObj.isEnableTranslation_Z)
		{
			this.myRigidbody.constraints |= RigidbodyConstraints.FreezePositionZ;
		}
		if (!this.labObj.isEnableRotate_X)
		{
			this.myRigidbody.constraints |= RigidbodyConstraints.FreezeRotationX;
		}
		if (!this.labObj.isEnableRotate_Y)
		{
			this.myRigidbody.constraints |= RigidbodyConstraints.FreezeRotationY;
		}
		if (!this.labObj.isEnableRotate_Z)
		{
			this.myRigidbody.constraints |= RigidbodyConstraints.FreezeRotationZ;
		}
		// Only when all six motions are disabled does the body become kinematic; with just Y
		// translation enabled it stays dynamic with five freeze flags.
		if (!this.labObj.isEnableTranslation_X && !this.labObj.isEnableTranslation_Y && !this.labObj.isEnableTranslation_Z && !this.labObj.isEnableRotate_X && !this.labObj.isEnableRotate_Y && !this.labObj.isEnableRotate_Z)
		{
			this.myRigidbody.isKinematic = true;
		}
		else
		{
			this.myRigidbody.isKinematic = false;
		}
		// Mass comes from dMass here, not from the Rigidbody mass copied in Awake.
		this.myRigidbody.mass = (float)this.labObj.dMass;
		// dFC_Adjust scales both friction values; with dJFC 0.4 and dFC_Adjust 0.5, staticFriction
		// becomes 0.2.
		float fFrictionScale = 1f * this.labObj.dFC_Adjust;
		// Any iNewtonType not listed below leaves the colliders unchanged, while the rigidbody
		// settings above still apply.
		if (this.labObj.iNewtonType == 100)
		{
			// Bounciness takes dTXXS, and any result at or below 0 is replaced by
			// NewtonCommon.fTXXS_Min.
			this.gmeBody.GetComponent<SphereCollider>().material.bounciness = (float)this.labObj.dTXXS;
			if (this.gmeBody.GetComponent<SphereCollider>().material.bounciness <= 0f)
			{
				this.gmeBody.GetComponent<SphereCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
			}
			this.gmeBody.GetComponent<SphereCollider>().material.staticFriction = (float)this.labObj.dJFC * fFrictionScale;
			this.gmeBody.GetComponent<SphereCollider>().material.dynamicFriction = (float)this.labObj.dDFC * fFrictionScale;
			// With collision disabled the collider becomes a trigger, so it still reports overlaps
			// but no longer blocks other bodies.
			if (!this.labObj.isEnableCollision)
			{
				this.gmeBody.GetComponent<SphereCollider>().isTrigger = true;
			}
			else
			{
				this.gmeBody.GetComponent<SphereCollider>().isTrigger = false;
			}
		}
		else if (this.labObj.iNewtonType == 110 || this.labObj.iNewtonType == 120)
		{
			this.gmeBody.GetComponent<BoxCollider>().material.bounciness = (float)this.labObj.dTXXS;
			if (this.gmeBody.GetComponent<BoxCollider>().material.bounciness <= 0f)
			{
				this.gmeBody.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
			}
			this.gmeBody.GetComponent<BoxCollider>().material.staticFriction = (float)this.labObj.dJFC * fFrictionScale;
			this.gmeBody.GetComponent<BoxCollider>().material.dynamicFriction = (float)this.labObj.dDFC * fFrictionScale;
			if (!this.labObj.isEnableCollision)
			{
				this.gmeBody.GetComponent<BoxCollider>().isTrigger = true;
			}
			else
			{
				this.gmeBody.GetComponent<BoxCollider>().isTrigger = false;
			}
		}
		else if (this.labObj.iNewtonType == 130)
		{
			// For code 130 the material is only changed when a MeshCollider exists; otherwise the
			// branch does nothing.
			if (this.gmeBody.GetComponent<MeshCollider>() != null)
			{
				this.gmeBody.GetComponent<MeshCollider>().material.bounciness = (float)this.labObj.dTXXS;
				if (this.gmeBody.GetComponent<MeshCollider>().material.bounciness <= 0f)
				{
					this.gmeBody.GetComponent<MeshCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
				}
				this.gmeBody.GetComponent<MeshCollider>().material.staticFriction = (float)this.labObj.dJFC * fFrictionScale;
				this.gmeBody.GetComponent<MeshCollider>().material.dynamicFriction = (float)this.labObj.dDFC * fFrictionScale;
				if (!this.labObj.isEnableCollision)
				{
					this.gmeBody.GetComponent<MeshCollider>().isTrigger = true;
				}
				else
				{
					this.gmeBody.GetComponent<MeshCollider>().isTrigger = false;
				}
			}
		}
		else if (this.labObj.iNewtonType == 140 || this.labObj.iNewtonType == 141 || this.labObj.iNewtonType == 142 || this.labObj.iNewtonType == 143 || this.labObj.iNewtonType == 144)
		{
			// Codes 140 to 144 hand material setup to _MovingObjectYH_S on the same GameObject.
			base.gameObject.GetComponent<_MovingObjectYH_S>().SetPhysicalMaterial_Subs();
		}
		// Sets the angular speed cap very high, so Unity's default limit does not clip fast spins.
		this.myRigidbody.maxAngularVelocity = 1E+30f;
	}

	/// <summary>
	/// The record added to Lab3D.labObjs in Awake; SetPhysicalMaterial reads its flags and material
	/// values back.
	/// </summary>
	public LabObjectNewton labObj;

	public GameObject gmeBody;

	public GameObject gme3DText;

	public GameObject gmePointLight;

	public TextMesh textMesh;

	public GameObject gmeTop_Right_Front;

	public GameObject gmeTop_Right_Back;

	public GameObject gmeTop_Left_Front;

	public GameObject gmeTop_Left_Back;

	public GameObject gmeBottom_Right_Front;

	public GameObject gmeBottom_Right_Back;

	public GameObject gmeBottom_Left_Front;

	public GameObject gmeBottom_Left_Back;

	/// <summary>
	/// Null when the object has no Rigidbody, which makes SetPhysicalMaterial return early.
	/// </summary>
	private Rigidbody myRigidbody;

	private Vector3 vctOldLocalScale;

	private Vector3 vctF_HL;

	private Vector3 vctF_ZL;

	private Vector3 vctF_DCL;

	private Vector3 vctF_LLZ;

	private Vector3 vctF_WYYL;

	private Vector3[] vctF_ZCL;

	private Vector3[] worldPosition_ZCL;

	private int iCount_ZCL;

	private int iCount_ZCL_old;

	private Vector3 vctF_MCL;

	private Vector3[] vctF_THTL;

	private Vector3[] worldPosition_THTL;

	private int iCount_THTL;

	public Vector3[] vctF_SZGGL;

	public Vector3[] vctDirect_SZGGL;

	public int[] iType_F_SZGGL;

	public string[] strName_F_SZGGL;

	public int iCount_SZGGL;

	private Vector3 vctF_RWHWL;

	public List<GameObject> gmeDCXs;

	private Vector3 vctOldPosition;

	private double dOldE;

	private Color colDCX;

	private bool isUnityEngine;

	private bool isSelecting;

	public double dx_lock;

	public double dy_lock;

	public double dz_lock;

	private double dx_pause;

	private double dy_pause;

	private double dz_pause;

	private double dvx_pause;

	private double dvy_pause;

	private double dvz_pause;

	private double dTmpDataTimeX;

	private double dNewFx_all_0;

	private double dNewFy_all_0;

	private double dNewFz_all_0;

	private double dNewFx0;

	private double dNewFy0;

	private double dNewFz0;

	private double dNewFx0_V;

	private double dNewFy0_V;

	private double dNewFz0_V;

	private double dNewFx1;

	private double dNewFy1;

	private double dNewFz1;

	private double dNewFx1_V;

	private double dNewFy1_V;

	private double dNewFz1_V;

	private int iComputeCount;

	private double dNewFx;

	private double dNewFy;

	private double dNewFz;

	private double __NewtonCommon_dScale;

	private bool isSelected_or_Set_BL_in_iPlayStation2;

	private Vector3 vctOther_a;

	private Vector3 vctImpulse;

	private float fFuYang_Step;

	private float fFangWei_Step;
}
