/*
 * Sets up a lab stand object with three movable child shapes (ShapeTieJia, ShapeTieQuanSmall,
 * ShapeTieQuanBig), registers their drag limits, link points and menu with the global Lab3D lists,
 * and keeps its saved record in step with the scene. Awake builds the LabObject and stores default
 * visibility flags and local positions in intDates and vector3Dates. Start applies that saved
 * record back to the transforms. LateUpdate writes the live state back into the record every
 * frame. UpdateTransFormForLink moves the whole stand to follow the objects it is linked to.
 */
using UnityEngine;

public class _TieJiaTai_S : MonoBehaviour
{
    /// <summary>
    /// Movable child shapes, found by name prefix and renamed with a unique counter suffix in
    /// Awake.
    /// </summary>
    GameObject gmeShapeTieJia;
    GameObject gmeShapeTieQuanSmall;
    GameObject gmeShapeTieQuanBig;
    GameObject gmeJiaZi;
    /// <summary>
    /// Helper cubes that LateUpdate keeps on the root's x and z at the matching shape's height.
    /// </summary>
    GameObject gmeCubeTieJia;
    GameObject gmeCubeS;
    GameObject gmeCubeB;
    /// <summary>
    /// Link marker children whose world positions UpdateLinkByPropertys copies into
    /// linkByPropertys.
    /// </summary>
    GameObject tieJiaLinkByCenter;
    GameObject linkByCenter;
    GameObject linkByTieJiaTaiQuanS;
    GameObject linkByTieJiaTaiQuanB;

    /// <summary>
    /// Record registered in Lab3D.labObjs; intDates and vector3Dates hold the visibility and local
    /// position of the three shapes, in the order ShapeTieJia, small, big.
    /// </summary>
    LabObject labObj;
    void Awake()
    {
        // ObjNameNO is post-incremented, so each rename uses a new number; with the counter at 5
        // the names become TieJiaTai_5, ShapeTieJia_6, ShapeTieQuanSmall_7 and ShapeTieQuanBig_8.
        gameObject.name = "TieJiaTai_" + Lab3D.ObjNameNO++;
        // The prefab must contain a child whose name starts with each prefix, because the result
        // is dereferenced straight away for renaming.
        gmeShapeTieJia = Lab3D.GetChildGameObjectStartsWith(gameObject, "ShapeTieJia");
        gmeShapeTieJia.name = "ShapeTieJia_" + Lab3D.ObjNameNO++;
        gmeShapeTieQuanSmall = Lab3D.GetChildGameObjectStartsWith(gameObject, "ShapeTieQuanSmall");
        gmeShapeTieQuanSmall.name = "ShapeTieQuanSmall_" + Lab3D.ObjNameNO++;
        gmeShapeTieQuanBig = Lab3D.GetChildGameObjectStartsWith(gameObject, "ShapeTieQuanBig");
        gmeShapeTieQuanBig.name = "ShapeTieQuanBig_" + Lab3D.ObjNameNO++;
        // Cubes and link markers are looked up but keep their prefab names.
        gmeJiaZi = Lab3D.GetChildGameObjectStartsWith(gameObject, "CapsuleJiaZi");
        gmeCubeTieJia = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubeTieJia");
        gmeCubeS = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubeTieQuanSmall");
        gmeCubeB = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubeTieQuanBig");
        tieJiaLinkByCenter = Lab3D.GetChildGameObjectStartsWith(gameObject, "TieJiaTaiLinkByCenter");
        linkByCenter = Lab3D.GetChildGameObjectStartsWith(gameObject, "LinkByCenter");
        linkByTieJiaTaiQuanS = Lab3D.GetChildGameObjectStartsWith(gameObject, "LinkByTieJiaTaiQuanSmall");
        linkByTieJiaTaiQuanB = Lab3D.GetChildGameObjectStartsWith(gameObject, "LinkByTieJiaTaiQuanBig");
        Lab3D.LinkByProperty l;

        // Root control: x and z range over ±10, and y is pinned at 0 because min.y equals max.y.
        Lab3D.TranslateControl t = new Lab3D.TranslateControl();
        t.gameObject = base.gameObject;
        t.isCheckMinMax = true;
        t.min = new Vector3(-10f, 0, -10f);
        t.max = new Vector3(10f, 0, 10f);
        t.position = Vector3.zero;
        t.rotate = new Vector3(0, 0, 0);
        t.type = 1;
        Lab3D.tranCtrls.Add(t);

        // Shape controls use a (90,0,0) rotation and limit x and y, with z pinned at 0.
        t = new Lab3D.TranslateControl();
        t.gameObject = gmeShapeTieJia;
        t.isCheckMinMax = true;
        t.min = new Vector3(0.03f, 0.03f, 0f);
        t.max = new Vector3(0.168f, 0.58f, 0f);
        t.position = Vector3.zero;
        t.rotate = new Vector3(90, 0, 0);
        t.type = 1;
        Lab3D.tranCtrls.Add(t);

        t = new Lab3D.TranslateControl();
        t.gameObject = gmeShapeTieQuanSmall;
        t.isCheckMinMax = true;
        // Small ring x range runs from -0.04 to 0.045, and the big ring's from -0.045 to 0.03; all
        // three shapes share a y range of 0.03 to 0.58.
        t.min = new Vector3(-0.04f, 0.03f, 0f);
        t.max = new Vector3(0.045f, 0.58f, 0f);
        t.position = Vector3.zero;
        t.rotate = new Vector3(90, 0, 0);
        t.type = 1;
        Lab3D.tranCtrls.Add(t);

        t = new Lab3D.TranslateControl();
        t.gameObject = gmeShapeTieQuanBig;
        t.isCheckMinMax = true;
        t.min = new Vector3(-0.045f, 0.03f, 0f);
        t.max = new Vector3(0.03f, 0.58f, 0f);
        t.position = Vector3.zero;
        t.rotate = new Vector3(90, 0, 0);
        t.type = 1;
        Lab3D.tranCtrls.Add(t);

        labObj = new LabObject();
        labObj.type = "TieJiaTai";
        labObj.gmeObj = gameObject;
        labObj.name = gameObject.name;
        labObj.isCastShadows = true;
        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        // Allowed position is the desktop box inset by 0.032 on min x and 0.15 on max x, and by
        // 0.055 on both z sides, with y fixed to desktopMin.y at both ends.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x+0.032f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.055f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x-0.15f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMax.z - 0.055f);
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        // Only the Y angle may vary, between 0 and 90.
        labObj.limitMaxEulerAngles = new Vector3(0, 90, 0);
        labObj.isRigidbody = false;
        labObj.isUseGravity = false;
        labObj.isKinematic = false;
        labObj.settingDialogName = "物体设置窗体方块风扇台";
        labObj.isMenuEnable = true;
        // Two menu entries, both with state 1.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "设置";
        labObj.labMenu.strMenu[1] = "删除";
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.iMenuState[1] = 1;
        // Current transform captured here is what Start reapplies.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.prefabName = "TieJiaTai_S";
        labObj.parentName = string.Empty;

        // Four link properties are added in a fixed order; UpdateLinkByPropertys writes their
        // positions by index 0 to 3, so this order must match there.
        l = new Lab3D.LinkByProperty();
        l.linkNameSW = "LinkByCenter";
        l.linkType = "TieJiaTai";
        // Center link accepts offsets of ±0.065 in x, -0.02 to 0.03 in y and ±0.055 in z, for up
        // to 5 links.
        l.rangeMin.x = -0.065f;
        l.rangeMax.x = 0.065f;
        l.rangeMin.y = -0.02f;
        l.rangeMax.y = 0.03f;
        l.rangeMin.z = -0.055f;
        l.rangeMax.z = 0.055f;
        l.maxLinkCount = 5;
        labObj.linkByPropertys.Add(l);

        l = new Lab3D.LinkByProperty();
        l.linkNameSW = "LinkByTieJiaTaiQuanSmall";
        l.linkType = "TiJiaTaiQuanS";
        l.rangeMin.x = -0.0375f;
        l.rangeMax.x = 0.0375f;
        l.rangeMin.y = -0.02f;
        l.rangeMax.y = 0.03f;
        l.rangeMin.z = -0.0375f;
        l.rangeMax.z = 0.0375f;
        l.maxLinkCount = 1;
        labObj.linkByPropertys.Add(l);

        l = new Lab3D.LinkByProperty();
        l.linkNameSW = "LinkByTieJiaTaiQuanBig";
        l.linkType = "TieJiaTaiQuanB";
        l.rangeMin.x = -0.045f;
        l.rangeMax.x = 0.045f;
        l.rangeMin.y = -0.02f;
        l.rangeMax.y = 0.03f;
        l.rangeMin.z = -0.045f;
        l.rangeMax.z = 0.045f;
        l.maxLinkCount = 1;
        labObj.linkByPropertys.Add(l);

        // The FanJiaTai link has a y range collapsed to 0 and ±0.03 in x and z; its position comes
        // from tieJiaLinkByCenter.
        l = new Lab3D.LinkByProperty();
        l.linkNameSW = "FanJiaTai";
        l.linkType = "ShapeTieJia";
        l.rangeMin.x = -0.03f;
        l.rangeMax.x = 0.03f;
        l.rangeMin.y = 0f;
        l.rangeMax.y = 0f;
        l.rangeMin.z = -0.03f;
        l.rangeMax.z = 0.03f;
        l.maxLinkCount = 1;
        labObj.linkByPropertys.Add(l);

        Lab3D.AddTCBoxA(labObj, "TieJiaTai");
        // Default flags 1, 0, 1 leave ShapeTieJia and the big ring visible and the small ring
        // hidden once Start applies them.
        labObj.intDates.Add(1);
        labObj.intDates.Add(0);
        labObj.intDates.Add(1);
        labObj.vector3Dates.Add(gmeShapeTieJia.transform.localPosition);
        labObj.vector3Dates.Add(gmeShapeTieQuanSmall.transform.localPosition);
        labObj.vector3Dates.Add(gmeShapeTieQuanBig.transform.localPosition);
        Lab3D.labObjs.Add(labObj);
    }
    void Start()
    {
        // Rotation is reset to identity before Rotate, so the result is eulerAngles0 whatever the
        // previous rotation was.
        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        // Only a stored value of 1 activates a shape; any other value hides it.
        if (labObj.intDates[0] == 1)
        {
            gmeShapeTieJia.SetActive(true);
        }
        else
        {
            gmeShapeTieJia.SetActive(false);
        }
        if (labObj.intDates[1] == 1)
        {
            gmeShapeTieQuanSmall.SetActive(true);
        }
        else
        {
            gmeShapeTieQuanSmall.SetActive(false);
        }
        if (labObj.intDates[2] == 1)
        {
            gmeShapeTieQuanBig.SetActive(true);
        }
        else
        {
            gmeShapeTieQuanBig.SetActive(false);
        }
        gmeShapeTieJia.transform.localPosition = labObj.vector3Dates[0];
        gmeShapeTieQuanSmall.transform.localPosition = labObj.vector3Dates[1];
        gmeShapeTieQuanBig.transform.localPosition = labObj.vector3Dates[2];

        // Skipped by default, because Awake sets isRigidbody to false.
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }
        // Link positions are refreshed after the transform is restored so link points match the
        // restored pose.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }
    void LateUpdate()
    {
        Lab3D.LinkedTo l = null;

        // Layer "Me" together with mouseState 1 marks the object as being dragged; both branches
        // apply the same link rule and differ only in how the rigidbody is handled.
        if (gameObject.layer == LayerMask.NameToLayer("Me") && Lab3D.mouseState == 1)
        {
            // While linked to a FanJiaTai-type object, z is locked to that object's z and the
            // min-z limit follows it (limitPZType 1); otherwise the default z limit returns (type
            // 2). The min-x inset here is 0.058, not the 0.032 used in Awake.
            l = Lab3D.FindLinkedToByType(labObj, "FanJiaTai");
            if (l != null)
            {
                labObj.limitPZType = 1;
                labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.FindLabObjectByGuid(l.guid).gmeObj.transform.position.z);
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, Lab3D.FindLabObjectByGuid(l.guid).gmeObj.transform.position.z);
            }
            else
            {
                labObj.limitPZType = 2;
                labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.055f);
            }
            // A rigidbody may be absent, hence the check. While dragged, gravity is off and motion
            // is stopped.
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
            }
        }
        else
        {
            l = Lab3D.FindLinkedToByType(labObj, "FanJiaTai");
            if (l != null)
            {
                labObj.limitPZType = 1;
                labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.FindLabObjectByGuid(l.guid).gmeObj.transform.position.z);
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, Lab3D.FindLabObjectByGuid(l.guid).gmeObj.transform.position.z);
            }
            else
            {
                labObj.limitPZType = 2;
                labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.055f);
            }
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                // When not dragged, only vertical velocity is kept, so the stand can fall but not
                // slide.
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0f);
            }
        }

        // Cubes track the shapes' world heights but stay centered on the root.
        gmeCubeTieJia.transform.position = new Vector3(gameObject.transform.position.x, gmeShapeTieJia.transform.position.y, gameObject.transform.position.z);
        gmeCubeS.transform.position = new Vector3(gameObject.transform.position.x, gmeShapeTieQuanSmall.transform.position.y, gameObject.transform.position.z);
        gmeCubeB.transform.position = new Vector3(gameObject.transform.position.x, gmeShapeTieQuanBig.transform.position.y, gameObject.transform.position.z);

        // Flags are written back each frame, so the record follows shapes shown or hidden
        // elsewhere; activeSelf ignores the parent's state.
        if (gmeShapeTieJia.activeSelf)
        {
            labObj.intDates[0] = 1;
        }
        else
        {
            labObj.intDates[0] = 0;
        }
        if (gmeShapeTieQuanSmall.activeSelf)
        {
            labObj.intDates[1] = 1;
        }
        else
        {
            labObj.intDates[1] = 0;
        }
        if (gmeShapeTieQuanBig.activeSelf)
        {
            labObj.intDates[2] = 1;
        }
        else
        {
            labObj.intDates[2] = 0;
        }
        // Local positions are saved to the same indices Start reads.
        labObj.vector3Dates[0] = gmeShapeTieJia.transform.localPosition;
        labObj.vector3Dates[1] = gmeShapeTieQuanSmall.transform.localPosition;
        labObj.vector3Dates[2] = gmeShapeTieQuanBig.transform.localPosition;
    }

    /// <summary>
    /// Indices follow the order in which Awake added the link properties.
    /// </summary>
    public void UpdateLinkByPropertys()
    {
        labObj.linkByPropertys[0].position = linkByCenter.transform.position;
        labObj.linkByPropertys[1].position = linkByTieJiaTaiQuanS.transform.position;
        labObj.linkByPropertys[2].position = linkByTieJiaTaiQuanB.transform.position;
        labObj.linkByPropertys[3].position = tieJiaLinkByCenter.transform.position;
    }
    /// <summary>
    /// Every outgoing link point sits at the root position.
    /// </summary>
    public void UpdateLinkToPropertys()
    {
        foreach (Lab3D.LinkToProperty l in labObj.linkToPropertys)
        {
            l.position = labObj.gmeObj.transform.position;
        }
    }
    public void UpdateTransFormForLink()
    {
        // Does nothing while the object is being dragged.
        if (gameObject.layer == LayerMask.NameToLayer("Me") && Lab3D.mouseState == 1)
        {
            return;
        }
        GameObject g;
        foreach (Lab3D.LinkedTo l in labObj.linkedTos)
        {
            // A non-FanJiaTai link snaps the root to the link point plus its stored offset and
            // makes the body kinematic; with several such links, the last one processed decides
            // the position.
            if (l.linkType != "FanJiaTai")
            {
                if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
                {
                    labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                }
                labObj.gmeObj.transform.position = l.linkByProperty.position + l.relativePosition;
                continue;
            }
            // A FanJiaTai link only copies z, and only when the object is on the "Me" layer or
            // this is its sole link.
            if (labObj.gmeObj.layer == LayerMask.NameToLayer("Me") || labObj.linkedTos.Count == 1)
            {
                g = Lab3D.FindLabObjectByGuid(l.guid).gmeObj;
                labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y, g.transform.position.z);
            }
        }
    }
}
