/*
 * Sets up one chenshuishaobei lab object. Awake names it with a running counter, gives it a fixed
 * position box, a parent name and one outgoing link property, then registers it with Lab3D. Start
 * restores the recorded transform and rigidbody settings. Each Update freezes it while the lab's
 * mouse state is 1 on ImportModelLayer, lets Lab3D resolve links, snaps the object to whatever it
 * is linked to, then clamps position and velocity and republishes its position through the link
 * property.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Valve.VR;

public class chenshuishaobei : MonoBehaviour
{
    private GameObject gmeObjMain;
    private LabObject labObj;

    private void Awake()
    {
        gmeObjMain = this.gameObject;

        // The post-increment uses the current counter value, so a counter of 3 gives the name
        // chenshuishaobei3 and leaves 4 for the next instance.
        gmeObjMain.name = "chenshuishaobei" + Lab3D.ObjNameNO++;
        labObj = new LabObject();
        labObj.type = "chenshuishaobei";
        labObj.gmeObj = gmeObjMain;

        labObj.isRigidbody = true;

        labObj.parentName = "yziyuanshe";
        labObj.limitMinPosition = new Vector3(-0.74f, 0.01f, -0.39000002f);
        labObj.limitMaxPosition = new Vector3(0.74f, 3f, 0.39000002f);
        labObj.prefabName = string.Empty;
        labObj.name = gmeObjMain.name;

        labObj.limitPXType = 2; //无 XY同时 X y单X  Y Z
        labObj.limitPYType = 2; //无 XY同时 X y单X  Y Z
        labObj.limitPZType = 2; //无 XY同时 X y单X  Y Z

        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;

        labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();
        linkToProperty.linkType = string.Empty;
        linkToProperty.linkNameSW = "chenshuishaobei";
        linkToProperty.position = new Vector3(0f, 0f, 0f);
        linkToProperty.ry = 0.026f;
        linkToProperty.ryRevType = 1;
        linkToProperty.rangeMin.y = 0.01f;

        linkToProperty.yRevType = 1;

        // Start and UpdateLinkToPropertys read this list at index 0, so this single entry must
        // stay first.
        labObj.linkToPropertys.Add(linkToProperty);

        labObj.isKinematic = false;
        labObj.isUseGravity = true;
        labObj.isCastShadows = true;

        Lab3D.labObjs.Add(labObj);
    }

    private void Start()
    {
        gmeObjMain.transform.position = labObj.position0;
        gmeObjMain.transform.rotation = Quaternion.identity;
        gmeObjMain.transform.Rotate(labObj.eulerAngles0);
        gmeObjMain.transform.localScale = labObj.scale0;

        if (labObj.isRigidbody)
        {
            // GetComponent is not null-checked here, so the object needs a Rigidbody whenever
            // isRigidbody is true.
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        // This runs after FixPosition, so the published link position is the clamped one.
        labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
    }


    private void Update()
    {
        if (Lab3D.mouseState == 1 && gmeObjMain.layer == LayerMask.NameToLayer("ImportModelLayer"))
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

            Rigidbody rd = labObj.gmeObj.GetComponent<Rigidbody>();
            rd.velocity = new Vector3(0.0f, rd.velocity.y, 0.0f);
        }
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();

        // Clamping runs after the snap to a linked object, and the link positions are refreshed
        // again afterwards so that others read this frame's final position.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    public void UpdateLinkByPropertys()
    {
    }
    public void UpdateLinkToPropertys()
    {

            labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
    }
    public void UpdateTransFormForLink()
    {

            foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                // With several entries each one overwrites the position, so the last linked object
                // in the list decides where this one sits.
                labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
            }

    }
}
