/*
 * Registers this object with Lab3D as a lab item with position limits, rigidbody settings and one
 * link point, then keeps its physics and links in step each frame. Awake builds the LabObject and
 * adds it to Lab3D.labObjs, and Start applies the recorded transform and rigidbody settings.
 * Update stops gravity and motion while the object is on the Tube layer and Lab3D.mouseState is 1,
 * lets Lab3D process links, and moves the object onto whatever it is linked to.
 */
using UnityEngine;

public class tanjiuxzztduizhiliangshifouyouyingxiang : MonoBehaviour
{
    private GameObject gmeObjMain;
    private LabObject labObj;

    void Awake()
    {
        gmeObjMain = gameObject;

        #region Step 1
        labObj = new LabObject();

        labObj.gmeObj = gmeObjMain;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.limitPXType = 2;
        labObj.limitPYType = 2;

        // Bounds for the position axes whose limit type is set to 2.
        labObj.limitMinPosition = new Vector3(-0.7f, 0, 0);

        labObj.limitMaxPosition = new Vector3(0.7f, 0.18f, 0);
        labObj.limitPZType = 2;

        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        labObj.limitEXType = 0;

        labObj.limitEYType = 0;

        labObj.limitEZType = 0;



        labObj.isCastShadows = true;

        labObj.isKinematic = false;
        labObj.isUseGravity = true;

        labObj.isRigidbody = true;


        Lab3D.LinkToProperty linkToProperty;

        linkToProperty = new Lab3D.LinkToProperty();
        linkToProperty.linkType = "";

        // The zero position is only a starting value; UpdateLinkToPropertys overwrites it with the
        // object's world position.
        linkToProperty.linkNameSW = "BM-DHFSTQX-01";
        linkToProperty.position = new Vector3(0, 0, 0);
        linkToProperty.rangeMin.y = 0.01f;
        linkToProperty.ry = 0.026f;
        linkToProperty.yRevType = 1;
        linkToProperty.ryRevType = 1;

        labObj.linkToPropertys.Add(linkToProperty);

        Lab3D.labObjs.Add(labObj);
        #endregion
    }

    void Start()
    {
        #region LabObject
        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.rotation = Quaternion.identity;

        // Rotation is reset first so the recorded Euler angles are applied as an absolute rotation
        // rather than added to the current one.
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        if (labObj.isRigidbody)
        {
            // Requires a Rigidbody component when isRigidbody is true.
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
        }

        Lab3D.FixPosition(labObj);

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();

        #endregion
    }

    void Update()
    {
        #region LabObject
        if (gmeObjMain.layer == LayerMask.NameToLayer("Tube") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                // Horizontal velocity is cleared each frame and only the fall is kept, e.g. (0.3,
                // -1, 0.2) becomes (0, -1, 0).
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0f);
            }
        }

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();

        Lab3D.UpdateLinkTos(labObj);

        UpdateTransFormForLink();

        Lab3D.FixPosition(labObj);

        transform.GetComponent<Rigidbody>().freezeRotation = true;


        // The link point is refreshed again after the moves above, so it matches the final
        // position this frame.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        #endregion
    }


    public void UpdateLinkByPropertys()
    {
    }

    public void UpdateLinkToPropertys()
    {
        // Only the first entry is updated; Awake adds exactly one.
        labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;

    }

    public void UpdateTransFormForLink()
    {
        foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
        {
            // With several links, the last one processed sets the position.
            labObj.gmeObj.GetComponent<Rigidbody>().Sleep();

            labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
        }
    }
}
