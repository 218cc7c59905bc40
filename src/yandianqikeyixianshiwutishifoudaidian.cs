/*
 * Registers this object with Lab3D as a linkable LabObject with position limits, then clamps it
 * and keeps its link data in sync each frame. A "NodeVR" trigger sets the shared mcblb flag and
 * moves the object to dot1. While mcblb is set, touching "XH_zijunWBYHZXG_01" sets ydqdaidian and
 * swings p1 and p2 apart. buttonclick resets both flags and the swing.
 */
using UnityEngine;

public partial class yandianqikeyixianshiwutishifoudaidian : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares it; it gates the charging check in OnCollisionEnter.
    /// </summary>
    public static bool mcblb;
    public static bool ydqdaidian;//验电器带电标志
    public GameObject p1;
    public GameObject p2;
    GameObject gmeObjMain;
    LabObject labObj = null;
    Vector3 dot1, dot2, ysd;
    void Awake()
    {
        gmeObjMain = gameObject;
        // Post-increment gives each instance a distinct suffix, e.g. a counter of 3 yields
        // "yandianqi3" and leaves 4.
        gmeObjMain.name = "yandianqi" + Lab3D.ObjNameNO++;
        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.isCastShadows = true;
        labObj.isRigidbody = true;
        labObj.isUseGravity = false;
        labObj.isKinematic = false;
        labObj.position0 = transform.position;
        labObj.scale0 = transform.localScale;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.type = "Link";
        labObj.limitMaxPosition = new Vector3(0.74f, 1f,  0.1f);
        labObj.limitMinPosition = new Vector3(-0.74f, 0.02f,  -0.195f);
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        labObj.limitEXType = 0;
        labObj.parentName = "";
        labObj.prefabName = "XH_tiaoshi_sf";

        // UpdateLinkToPropertys writes to index 0, so this must stay the first entry.
        Lab3D.LinkToProperty linkToProperty0 = new Lab3D.LinkToProperty();
        linkToProperty0.ry = 0.026f;
        linkToProperty0.rangeMin.y = 0.01f;

        linkToProperty0.position = new Vector3(0f, 0f,0f);
        linkToProperty0.yRevType = 1;
        linkToProperty0.ryRevType = 1;

        linkToProperty0.linkType = "";
        linkToProperty0.linkNameSW = "Link";
        labObj.linkToPropertys.Add(linkToProperty0);
        // Added in Awake so the entry is in Lab3D.labObjs before any Start runs.
        Lab3D.labObjs.Add(labObj);
    }
    // Use this for initialization
    void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.localScale = labObj.scale0;
        // Rotation is reset to identity first so Rotate applies eulerAngles0 absolutely rather
        // than on top of the scene rotation.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);

        dot1 = new Vector3(-0.4f, 0.05f,  -0.187f);
        dot2 = new Vector3(-0.3884f, 0.05f,  -0.2041f);
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }
        Lab3D.FixPosition(labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        // ysd records the clamped start position that fun2 returns to.
        ysd = transform.position;
    }
    // Update is called once per frame
    void Update()
    {
        // While picked (PickingObject layer and mouseState 1), gravity is off and velocity zeroed.
        // Otherwise horizontal velocity is cleared and only vertical motion is kept.
        if (gmeObjMain.layer == LayerMask.NameToLayer("PickingObject") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }
        // Properties are refreshed before Lab3D updates links and again after snapping and
        // clamping, so the stored position matches this frame's final transform.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();
        Lab3D.FixPosition(labObj);
        GetComponent<Rigidbody>().freezeRotation = true;
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }
    public void UpdateLinkByPropertys()
    {
    }
    public void UpdateLinkToPropertys()
    {
        // Copies the live position into the link property for objects linked to this one.
        labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
    }
    public void UpdateTransFormForLink()
    {
        // Each entry overwrites the position, so with several links the last one wins; Sleep stops
        // the rigidbody from pushing it off.
        foreach (Lab3D.LinkedTo linkTo in labObj.linkedTos)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
            labObj.gmeObj.transform.position = linkTo.linkByProperty.position + linkTo.relativePosition;
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        if(mcblb == true)
        {
            if (collision.gameObject.name == "XH_zijunWBYHZXG_01")
            {
                ydqdaidian = true;
                // Opposite z angles (30 and -30) over 2 seconds swing the two parts apart.
                iTween.RotateTo(p1, new Vector3(0, 0, 30), 2);
                iTween.RotateTo(p2, new Vector3(0, 0, -30), 2);
            }

        }   
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.name == "NodeVR")
        {
            mcblb = true;
            iTween.MoveTo(transform.gameObject, iTween.Hash("position", dot1, "time", 0.2f, "easeType", "linear"));
        }

    }
    void fun1()
    {
        // The shake amplitude lies mostly along z (0.05) with a little x, over 3 seconds.
        iTween.ShakePosition(transform.gameObject, iTween.Hash("amount", new Vector3(0.01f, 0f, 0.05f), "time", 3, "easeType", "linear"));
    }
    void fun2()
    {
        iTween.MoveTo(transform.gameObject, iTween.Hash("position", ysd, "time", 1f, "easeType", "linear"));
      
    }
    void fun3()
    {
        transform.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }
    public void buttonclick()
    {
        // Clearing the static flags affects all instances; the parts swing back in 0.5 seconds.
        mcblb = false;
        ydqdaidian = false;//验电器带电标志
        iTween.RotateTo(p1, new Vector3(0, 0, 0), 0.5f);
        iTween.RotateTo(p2, new Vector3(0, 0, 0), 0.5f);

    }
}
