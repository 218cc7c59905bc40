/*
 * Registers a physics-driven lab object in the shared Lab3D registry and keeps its transform,
 * rigidbody and link data in step each frame. Awake builds a LabObject with its start pose,
 * position limits, rigidbody flags and one link property, then adds it to Lab3D.labObjs. Start
 * restores the captured pose and rigidbody settings and runs the Lab3D position fix. Update
 * switches gravity by mouse state, lets Lab3D and any linked parents move the object, and applies
 * the fix again.
 */
using UnityEngine;

public class tanjiuxzztduizhiliangshifouyouyingxiang_xpn : MonoBehaviour
{
    GameObject gmeObjMain = null;
    public GameObject gmeShaoBei;
    LabObject labObj = null;

    void Awake()
    {
        labObj = new LabObject();
        // GameObject.Find returns the first active object with this name, so it matches this
        // object only if the name is unique in the scene.
        labObj.gmeObj = GameObject.Find(transform.name);
        gmeObjMain = labObj.gmeObj;

        Lab3D.LinkToProperty ltp = new Lab3D.LinkToProperty();
        ltp.linkType = "";
        ltp.linkNameSW = "orgNoteLedSmall";

        ltp.ry = (float)0.026;
        labObj.position0 = transform.position;
        labObj.scale0 = transform.localScale;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.limitMinPosition = new Vector3(-0.7f, 0.0f, 0.0f);
        labObj.limitMaxPosition = new Vector3(0.7f, 0.13f, 0.0f);
        labObj.limitMinEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);

        ltp.position = new Vector3(0.0f, 0.0f, 0.0f);

        ltp.yRevType = 1;
        ltp.ryRevType = 1;
        ltp.rangeMin.y = 0.01f;

        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        labObj.isKinematic = false;
        labObj.isRigidbody = true;
        labObj.isUseGravity = true;
        labObj.isCastShadows = true;

        // When the list starts empty, this single property becomes linkToPropertys[0], the entry
        // UpdateLinkToPropertys writes every frame.
        labObj.linkToPropertys.Add(ltp);
        Lab3D.labObjs.Add(labObj);
    }
    // Start is called before the first frame update
    void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        // Resetting to identity first makes Rotate apply the saved angles as an absolute rotation
        // rather than adding them to the current one.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        Lab3D.FixPosition(labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    // Update is called once per frame
    void Update()
    {
        // While the object is on the Default layer and mouseState is 1, gravity is off and
        // velocity is zeroed so it holds still; otherwise gravity returns and only vertical
        // velocity is kept, so it can fall but not drift sideways.
        if (gmeObjMain.layer == LayerMask.NameToLayer("Default") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new UnityEngine.Vector3(0.0f, 0.0f, 0.0f);
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;

                Rigidbody rg = labObj.gmeObj.GetComponent<Rigidbody>();

                var _y = labObj.gmeObj.GetComponent<Rigidbody>().velocity.y;
                rg.velocity = new UnityEngine.Vector3(0.0f, _y, 0.0f);
            }
        }

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();
        Lab3D.FixPosition(labObj);

        base.transform.GetComponent<Rigidbody>().freezeRotation = true;

        // Run again after FixPosition so the link property holds the corrected position.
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
        foreach (Lab3D.LinkedTo lt in labObj.linkedTos)
        {
            // With several linked entries the last one sets the position; Sleep halts the body's
            // simulation until it is woken.
            labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
            labObj.gmeObj.transform.position = lt.linkByProperty.position + lt.relativePosition;
        }
    }
}
