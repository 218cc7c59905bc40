/*
 * Registers this GameObject as a LabObject with position limits, rotation limits and link
 * properties in Awake, and adds it to the shared Lab3D.labObjs list. Start depends on the scene's
 * isTCBoxA flag: it either creates the "cangT_" object from a prefab or removes an existing one,
 * rebuilds links for every lab object, then restores the stored transform. Each Update switches
 * the Rigidbody between held and free, refreshes link positions, and snaps this object to whatever
 * it is linked to. It then clamps position and velocity through Lab3D.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class scn_xiao_004_qiu : MonoBehaviour
{
    private GameObject gmeObjMain;

    private GameObject linkByCenter;

    private MeshFilter innerMeshFilter;

    private Mesh initMesh;

    private float initMeshScale = 1f;

    private LabObject labObj;

    private string mlType = string.Empty;

    private float halfR;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        gmeObjMain = base.gameObject;
        linkByCenter = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "");
        // labObj stores the starting transform as position0, eulerAngles0 and scale0, which Start
        // reapplies.
        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.parentName = string.Empty;
        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.scale0 = base.transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = true;
        labObj.isUseGravity = true;
        labObj.isKinematic = false;
        // Requires a Rigidbody on this GameObject; Awake reads its mass here without a null check.
        labObj.mass = labObj.gmeObj.GetComponent<Rigidbody>().mass;
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        // The x and z limits are the desktop bounds pulled inward by halfR on each side, while y
        // uses the desktop bounds unchanged. For example, desktopMin.x = -0.5 and halfR = 0.02
        // give a minimum x of -0.48.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + halfR, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + halfR);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - halfR, Lab3D.labScene.desktopMax.y, Lab3D.labScene.desktopMax.z - halfR);
        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
        Lab3D.LinkByProperty linkByProperty = new Lab3D.LinkByProperty();
        linkByProperty.linkType = "---";
        linkByProperty.linkNameSW = "";
        linkByProperty.maxLinkCount = 1;
        // The link-by area spans ±0.015 on x and z and is flat on y, and it accepts at most one
        // link.
        linkByProperty.rangeMin = new Vector3(-0.015f, 0f, -0.015f);
        linkByProperty.rangeMax = new Vector3(0.015f, 0f, 0.015f);
        labObj.linkByPropertys.Add(linkByProperty);
        // Four link-to entries are added, differing in which rev-type flags are set; only this
        // first one sets ry. Their origin positions are overwritten by UpdateLinkToPropertys.
        Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();
        linkToProperty.linkType = "---";
        linkToProperty.linkNameSW = "---";
        linkToProperty.position = new Vector3(0f, 0f, 0f);
        linkToProperty.yRevType = 1;
        linkToProperty.ryRevType = 1;
        linkToProperty.rangeMin.y = 0f;
        linkToProperty.ry = 0.02f;
        labObj.linkToPropertys.Add(linkToProperty);
        linkToProperty = new Lab3D.LinkToProperty();
        linkToProperty.linkType = "---";
        linkToProperty.linkNameSW = "---";
        linkToProperty.position = new Vector3(0f, 0f, 0f);
        linkToProperty.yRevType = 1;
        linkToProperty.rangeMin.y = 0f;
        labObj.linkToPropertys.Add(linkToProperty);
        linkToProperty = new Lab3D.LinkToProperty();
        linkToProperty.linkType = "---";
        linkToProperty.linkNameSW = "---";
        linkToProperty.position = new Vector3(0f, 0f, 0f);
        linkToProperty.xRevType = 1;
        linkToProperty.yRevType = 1;
        linkToProperty.zRevType = 1;
        linkToProperty.rangeMin = new Vector3(0f, 0f, 0f);
        labObj.linkToPropertys.Add(linkToProperty);
        linkToProperty = new Lab3D.LinkToProperty();
        linkToProperty.linkType = "---";
        linkToProperty.linkNameSW = "---";
        linkToProperty.position = new Vector3(0f, 0f, 0f);
        linkToProperty.yRevType = 1;
        linkToProperty.rangeMin.y = 0f;
        labObj.linkToPropertys.Add(linkToProperty);
        Lab3D.AddTCBoxA(labObj, "---");
        Lab3D.labObjs.Add(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        // Both branches end by clearing all links and recomputing link-tos for every lab object,
        // so links reflect whether the "cangT_" object now exists.
        if (Lab3D.labScene.isTCBoxA)
        {
            LabObject labObject = Lab3D.FindLabObjectByNameSW("cangT_");
            if (labObject == null)
            {
                Object.Instantiate(Resources.Load("PVR_V2/Prefabs/LabA/lt_weiwei_xiu"), new Vector3(0f, -0.0004f, 0f), Quaternion.identity);
            }

            Lab3D.RemoveAllLinkeds();
            foreach (LabObject item in Lab3D.labObjs)
            {
                Lab3D.UpdateLinkTos(item);
            }
        }
        else
        {
            LabObject labObject = Lab3D.FindLabObjectByNameSW("cangT_");
            if (labObject != null)
            {
                Lab3D.RemoveAllLinkeds();
                // The object is removed from labObjs right after destruction, so the following
                // UpdateLinkTos loop never visits it.
                labObject.gmeObj.tag = "unselect";
                Object.DestroyImmediate(labObject.gmeObj);
                Lab3D.labObjs.Remove(labObject);
                foreach (LabObject item in Lab3D.labObjs)
                {
                    Lab3D.UpdateLinkTos(item);
                }
            }
        }

        // Rotation is reset to identity before Rotate, so eulerAngles0 is applied as an absolute
        // orientation rather than added to the current one.
        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        // Clamping runs after the transform reset, and link properties are then refreshed so they
        // match the clamped position.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // On that layer with mouseState 1, the body is held: gravity off, put to sleep, velocity
        // zeroed. Otherwise gravity and kinematic come back from labObj, and only horizontal
        // velocity is cleared, so the y speed is kept.
        if (gmeObjMain.layer == LayerMask.NameToLayer("retJTBL3Ml4eOSBDo47") && Lab3D.mouseState == 1)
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
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
            labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0f);
        }

        // Link positions are refreshed before UpdateLinkTos and again at the end, so they match
        // the position after snapping and clamping in this frame.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    /// <summary>
    /// Has an empty body, so the calls to it in Start and Update have no effect.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateLinkByPropertys()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateLinkToPropertys()
    {
        foreach (Lab3D.LinkToProperty linkToProperty in labObj.linkToPropertys)
        {
            // Every link-to entry takes the object's current world position, replacing the values
            // set in Awake.
            linkToProperty.position = labObj.gmeObj.transform.position;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateTransFormForLink()
    {
        // This is the same held state tested in Update; no snapping happens while it holds.
        if (gmeObjMain.layer == LayerMask.NameToLayer("retJTBL3Ml4eOSBDo47") && Lab3D.mouseState == 1)
        {
            return;
        }

        foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
        {
            // For other link types the body turns kinematic and sits at the link-by position plus
            // the relative offset, so with several links the last one wins. For "cangT_" only z is
            // copied from the linked object, and only on that layer or when it is the sole link.
            if (linkedTo.linkType != "cangT_")
            {
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
            }
            else if (labObj.gmeObj.layer == LayerMask.NameToLayer("retJTBL3Ml4eOSBDo47") || labObj.linkedTos.Count == 1)
            {
                GameObject linkByGo = Lab3D.FindLabObjectByGuid(linkedTo.guid).gmeObj;
                labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y, linkByGo.transform.position.z);
            }
        }
    }
}
