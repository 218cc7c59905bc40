/*
 * Registers a movable lab object with the Lab3D scene and keeps its physics and links in step each
 * frame. Awake adds a translate control and builds a LabObject holding physics flags, seven link
 * anchors, position and velocity limits and a one-entry menu, then adds it to Lab3D.labObjs. Start
 * restores the captured transform, clamps the object, and fills in the link positions. While the
 * object is on the IgnoreRaycast layer and Lab3D.mouseState is 1, Update and LateUpdate stop its
 * motion and gravity; otherwise they keep only vertical velocity. LateUpdate also adjusts limits
 * for a type-4 link, snaps the object to whatever it is linked to, and clamps it again.
 */
using UnityEngine;

public class _FaMaXiang_S: MonoBehaviour {

    GameObject  gmeObjMain;

    GameObject  linkByCenter;
    /// <summary>
    /// Child anchors whose world positions feed labObj.linkByPropertys[0] to [6], in this order.
    /// </summary>
    GameObject  linkByCenter100;
    GameObject  linkByCenter50;
    GameObject  linkByCenter20;
    GameObject  linkByCenter10_1;
    GameObject  linkByCenter10_2;
    GameObject  linkByCenter5_1;
    GameObject  linkByCenter5_2;

    /// <summary>
    /// Shared state read and written by every other method, so Awake must run before any of them.
    /// </summary>
    LabObject   labObj;
	
    void  Awake()
    {
    	{
            // The allowed drag area is the desktop bounds inset by 0.05 on x and 0.04 on z. For
            // example, desktopMin.x = -0.5 gives min.x = -0.45.
            Lab3D.TranslateControl tranCtrl = new Lab3D.TranslateControl();
            tranCtrl.gameObject     = gameObject;

            tranCtrl.type           = 1;
            tranCtrl.isCheckMinMax  = true;
            tranCtrl.position       = Vector3.zero;
            tranCtrl.rotate         = new Vector3(  0f,    0f,  0f);
            tranCtrl.min            = new Vector3(
                Lab3D.labScene.desktopMin.x + 0.050f, 
                Lab3D.labScene.desktopMin.y,
                Lab3D.labScene.desktopMin.z + 0.040f
                );
            tranCtrl.max            = new Vector3(
                Lab3D.labScene.desktopMax.x - 0.050f,
                Lab3D.labScene.desktopMax.y, 
                Lab3D.labScene.desktopMax.z - 0.040f);
            Lab3D.tranCtrls.Add(tranCtrl);

        }
    	{
            gmeObjMain              =  gameObject;
            // Post-increment gives each instance its own suffix: a counter of 3 yields
            // "FaMaXiang_3" and leaves the counter at 4.
            gmeObjMain.name         =  "FaMaXiang_" + Lab3D.ObjNameNO++;

            labObj = new LabObject ();
            linkByCenter            = Lab3D.GetChildGameObjectStartsWith (gameObject, "linkByCenter");
            linkByCenter100         = Lab3D.GetChildGameObjectStartsWith (gameObject, "linkByCenter100");
            linkByCenter50          = Lab3D.GetChildGameObjectStartsWith (gameObject, "linkByCenter50");
            linkByCenter20          = Lab3D.GetChildGameObjectStartsWith (gameObject, "linkByCenter20");
            linkByCenter10_1        = Lab3D.GetChildGameObjectStartsWith (gameObject, "linkByCenter10_1");
            linkByCenter10_2        = Lab3D.GetChildGameObjectStartsWith (gameObject, "linkByCenter10_2");
            linkByCenter5_1         = Lab3D.GetChildGameObjectStartsWith (gameObject, "linkByCenter5_1");
            linkByCenter5_2         = Lab3D.GetChildGameObjectStartsWith (gameObject, "linkByCenter5_2");

            // Copied after the rename so the LabObject and the GameObject carry the same name.
            labObj.name             = gmeObjMain.name;
            labObj.parentName       = "";
            labObj.type             = "FaMaXiang";
            labObj.gmeObj           = gmeObjMain;
            labObj.settingDialogName="";

            labObj.prefabName       = "FaMaXiang_Prefab_100";

            // Captured before physics moves the object; Start writes these values back.
            labObj.position0        = gameObject.transform.position;
            labObj.scale0           = gameObject.transform.localScale;
            labObj.eulerAngles0     = gameObject.transform.eulerAngles;

            // Reads the Rigidbody directly, so the prefab must carry one when Awake runs.
            labObj.mass             = gmeObjMain.GetComponent<Rigidbody> ().mass;
            labObj.isRigidbody      = true;
            labObj.isUseGravity     = true;
            labObj.isKinematic      = false;
            labObj.isSeparateXZ     = true;
            labObj.isMenuEnable     = true;
            labObj.isCastShadows    = true;
						{
							// Each entry pairs a link type with an anchor name and an accepted box
							// from rangeMin to rangeMax. maxLinkCount 1 allows only one link per
							// anchor. The upper y bound falls from 0.077 on the first entry to
							// about 0.055 on the last two.
							Lab3D.LinkByProperty linkByProperty;
							{
								// Insertion order sets each entry's index, and
								// UpdateLinkByPropertys depends on that index order.
								linkByProperty                    = new Lab3D.LinkByProperty ();
								linkByProperty.linkType           = Lab3D.LINK_BY_TYPE_5;
								linkByProperty.linkNameSW         = "linkByCenter100";
								linkByProperty.maxLinkCount       = 1;
								linkByProperty.rangeMin           = new Vector3 (-0.025f, -0.015f, -0.05f);
								linkByProperty.rangeMax           = new Vector3 ( 0.075f, 0.07700001f, 0.025f);

								labObj.linkByPropertys.Add (linkByProperty);
							}
							{
								linkByProperty                    = new Lab3D.LinkByProperty ();
								linkByProperty.linkType           = Lab3D.LINK_BY_TYPE_6;
								linkByProperty.linkNameSW         = "linkByCenter50";
								linkByProperty.maxLinkCount       = 1;
								linkByProperty.rangeMin           = new Vector3 (-0.06f,   -0.015f, -0.05f);
								linkByProperty.rangeMax           = new Vector3 ( 0.045f,  0.06915f,     0.025f);

								labObj.linkByPropertys.Add (linkByProperty);
							}
							{
								linkByProperty                    = new Lab3D.LinkByProperty ();
								linkByProperty.linkType           = Lab3D.LINK_BY_TYPE_1;
								linkByProperty.linkNameSW         = "linkByCenter20";
								linkByProperty.maxLinkCount       = 1;
								linkByProperty.rangeMin           = new Vector3 (-0.085f,  -0.015f, -0.05f);
								linkByProperty.rangeMax           = new Vector3 ( 0.015f,  0.063200004f, 0.025f);

								labObj.linkByPropertys.Add (linkByProperty);
							}
							{
								linkByProperty                    = new Lab3D.LinkByProperty ();
								// This entry and the next share LINK_BY_TYPE_3, and the two
								// linkByCenter5 entries share LINK_BY_TYPE_2.
								linkByProperty.linkType           = Lab3D.LINK_BY_TYPE_3;
								linkByProperty.linkNameSW         = "linkByCenter10_1";
								linkByProperty.maxLinkCount       = 1;
								linkByProperty.rangeMin           = new Vector3 (-0.065f,   -0.015f, -0.02f);
								linkByProperty.rangeMax           = new Vector3 ( 0.04f,     0.058320004f,     0.055f);

								labObj.linkByPropertys.Add (linkByProperty);
							}
							{
								linkByProperty                    = new Lab3D.LinkByProperty ();
								linkByProperty.linkType           = Lab3D.LINK_BY_TYPE_3;
								linkByProperty.linkNameSW         = "linkByCenter10_2";
								linkByProperty.maxLinkCount       = 1;
								linkByProperty.rangeMin           = new Vector3 (-0.06f, -0.015f, -0.02f);
								linkByProperty.rangeMax           = new Vector3 ( 0.04f, 0.058320004f, 0.055f);

								labObj.linkByPropertys.Add (linkByProperty);
							}
							{
								linkByProperty                    = new Lab3D.LinkByProperty ();
								linkByProperty.linkType           = Lab3D.LINK_BY_TYPE_2;
								linkByProperty.linkNameSW         = "linkByCenter5_1";
								linkByProperty.maxLinkCount       = 1;
								linkByProperty.rangeMin           = new Vector3 (-0.025f,  -0.015f, -0.02f);
								linkByProperty.rangeMax           = new Vector3 ( 0.075f,  0.055080004f,    0.055f);

								labObj.linkByPropertys.Add (linkByProperty);
							}
							{
								linkByProperty                    = new Lab3D.LinkByProperty ();
								linkByProperty.linkType           = Lab3D.LINK_BY_TYPE_2;
								linkByProperty.linkNameSW         = "linkByCenter5_2";
								linkByProperty.maxLinkCount       = 1;
								linkByProperty.rangeMin           = new Vector3 (-0.043f, -0.015f, -0.02f);
								linkByProperty.rangeMax           = new Vector3 ( 0.06f, 0.055080004f,    0.055f);

								labObj.linkByPropertys.Add (linkByProperty);
							}
						}
            Lab3D.AddTCBoxA (labObj, "FaMaXiang");

            // The z inset here is 0.05, not the 0.04 used by the translate control. The first
            // LateUpdate replaces limitMinPosition, so only limitMaxPosition keeps these Awake
            // values.
            labObj.limitPXType       = 2;
            labObj.limitPYType       = 2;
            labObj.limitPZType       = 2;

            labObj.limitMinPosition = new Vector3(
                Lab3D.labScene.desktopMin.x + 0.050f, 
                Lab3D.labScene.desktopMin.y, 
                Lab3D.labScene.desktopMin.z + 0.05f);
			
            labObj.limitMaxPosition = new Vector3(
                Lab3D.labScene.desktopMax.x - 0.050f,
                Lab3D.labScene.desktopMax.y, 
				Lab3D.labScene.desktopMax.z - 0.05f
				);

            labObj.limitEXType       = 1;
            labObj.limitEYType       = 1;
            labObj.limitEZType       = 1;
						// Only the y axis gets type 2, with the range -10 to 0 stored in
						// limitMinVelocity and limitMaxVelocity.
						labObj.limitVXType       = 1;   
						labObj.limitVYType       = 2;  
						labObj.limitVZType       = 1; 
						labObj.limitMinVelocity = new Vector3(
                0, -10, 0);
						labObj.limitMaxVelocity = new Vector3(0, 
							0, 0);
						labObj.limitMinEulerAngles = new Vector3(
                0, 0, 0);
						// The menu has one entry; iCount and the lengths of strMenu and iMenuState
						// must all stay equal, here 1.
						labObj.labMenu = new LabMenu();
            labObj.labMenu.menuPosition = new Vector3(0.0f, 0, 0);
            labObj.labMenu.iCount = 1;
            labObj.labMenu.strMenu = new string[1];
            labObj.labMenu.iMenuState = new int[1];
            labObj.labMenu.strMenu[0] = Lab3D.LAB_MENUS_0;
            labObj.labMenu.iMenuState[0] = 2;
            // Registered only after every field above has been set.
            Lab3D.labObjs.Add (labObj);

        }

    }
		
    /// <summary>
    /// Copies each anchor's world position into its entry by fixed index. It relies on Awake having
    /// added exactly these seven entries in this order.
    /// </summary>
    public  void UpdateLinkByPropertys ()
    {
        labObj.linkByPropertys[0].position = linkByCenter100.transform.position;
        labObj.linkByPropertys[1].position = linkByCenter50.transform.position;
        labObj.linkByPropertys[2].position = linkByCenter20.transform.position;
        labObj.linkByPropertys[3].position = linkByCenter10_1.transform.position;
        labObj.linkByPropertys[4].position = linkByCenter10_2.transform.position;
        labObj.linkByPropertys[5].position = linkByCenter5_1.transform.position;
        labObj.linkByPropertys[6].position = linkByCenter5_2.transform.position;
    }
    /// <summary>
    /// Every incoming link point takes the object's root position.
    /// </summary>
    public  void UpdateLinkToPropertys ()
    {
        foreach (Lab3D.LinkToProperty linkToProperty in labObj.linkToPropertys) {

                linkToProperty.position     = labObj.gmeObj.transform.position;
                continue;
        }
    }
	/// <summary>
	/// Resetting to identity before Rotate yields exactly the captured euler angles, with no
	/// build-up across calls.
	/// </summary>
	void Start() {
        labObj.gmeObj.transform.position         = labObj.position0;
        labObj.gmeObj.transform.rotation         = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale       = labObj.scale0;

        // Awake sets isRigidbody to true, so this branch applies the stored gravity and kinematic
        // flags.
        if (labObj.isRigidbody) {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity   = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic  = labObj.isKinematic;
        }

        // Clamps before the first link positions are computed, so links start from the clamped
        // pose.
        Lab3D.FixPosition (labObj);
        Lab3D.FixVelocity (labObj);

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }
	
	void LateUpdate() {

        // Computed once at the start of LateUpdate, before any transform changes below.
        bool isHangOff = gameObject.layer == LayerMask.NameToLayer("IgnoreRaycast") && Lab3D.mouseState == 1;

        // When a type-4 link exists, z is pinned to the linked object's z, both through the
        // minimum limit and by moving the object, and limitPZType changes to 1.
        Lab3D.LinkedTo linkedTo = Lab3D.FindLinkedToByType (labObj, Lab3D.LINK_BY_TYPE_4);
        if (linkedTo != null) {

            labObj.limitPZType      = 1;

            labObj.limitMinPosition = new Vector3(
                Lab3D.labScene.desktopMin.x + 0.058f,
                Lab3D.labScene.desktopMin.y,
                Lab3D.FindLabObjectByGuid (linkedTo.guid).gmeObj.transform.position.z
                );

            gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, Lab3D.FindLabObjectByGuid (linkedTo.guid).gmeObj.transform.position.z);

        } else {

            // With no type-4 link, limitPZType returns to 2 and the minimum is rebuilt from the
            // desktop. For example, desktopMin.z = -0.3 gives a minimum z of -0.245.
            labObj.limitPZType      = 2;
            labObj.limitMinPosition = new Vector3(
                Lab3D.labScene.desktopMin.x + 0.058f,
                Lab3D.labScene.desktopMin.y, 
                Lab3D.labScene.desktopMin.z + 0.055f
                );

        }

        if (labObj.gmeObj.GetComponent<Rigidbody>() != null) {

            // While held, gravity is off and velocity is zeroed. Otherwise gravity returns to the
            // stored flag and only y velocity is kept, so (0.2, -1.5, 0.1) becomes (0, -1.5, 0).
            if (isHangOff) {

                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);

            } else {

                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0f);
            }
        }

        // Anchor positions are refreshed before Lab3D.UpdateLinkTos reads them. After snapping and
        // clamping, they are refreshed again so they match the final transform for this frame.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos (labObj);
        UpdateTransFormForLink();
        Lab3D.FixPosition (labObj);
        Lab3D.FixVelocity (labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();

	}

	/// <summary>
	/// Uses the same held test as LateUpdate. isKinematic is set false only on the held path, so a
	/// kinematic flag set by UpdateTransFormForLink stays set after release.
	/// </summary>
	void Update() {
        if (gmeObjMain.layer == LayerMask.NameToLayer("IgnoreRaycast") && Lab3D.mouseState == 1) {

            if (labObj.gmeObj.GetComponent<Rigidbody>() != null) {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
                // Sleep together with zero velocity keeps the held object still between frames.
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
            }
        }
        else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }
	}
    /// <summary>
    /// Skipped while held, so the drag position is not overwritten.
    /// </summary>
    public void UpdateTransFormForLink()
    {
        if (gmeObjMain.layer == LayerMask.NameToLayer("IgnoreRaycast") && Lab3D.mouseState == 1) {
            return;
        }

        foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos) {

            // A non-type-4 link makes the body kinematic and places it at the partner's anchor
            // plus the stored offset. For example, an anchor at (0.1, 0.8, 0.2) with an offset of
            // (0, 0.01, 0) gives (0.1, 0.81, 0.2). Later links in the list overwrite earlier
            // placements.
            if (linkedTo.linkType != Lab3D.LINK_BY_TYPE_4) {

                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
                continue;
            }

            // A type-4 link aligns only z, and only when the object is on the IgnoreRaycast layer
            // (mouseState not 1 here) or this is its sole link.
            if (labObj.gmeObj.layer == LayerMask.NameToLayer("IgnoreRaycast") || labObj.linkedTos.Count == 1) {

                labObj.gmeObj.transform.position = new Vector3 (labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y,
                    Lab3D.FindLabObjectByGuid (linkedTo.guid).gmeObj.transform.position.z);
                continue;
            }

        }
    }
}
