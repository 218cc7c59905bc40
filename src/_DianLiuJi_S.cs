/*
 * Registers the object in Lab3D's shared lists as a "DianLiuJi" item, restores its captured
 * transform in Start, and each frame sets any Rigidbody by layer and Lab3D.mouseState before
 * Lab3D.FixPosition and FixVelocity run. Start relies on the values Awake captured.
 */
using UnityEngine;
public class _DianLiuJi_S : MonoBehaviour
{
    GameObject gmeObjMain;
    LabObject labObj;
    void Awake()
    {
        gmeObjMain = gameObject;
        // Post-increment: if Lab3D.ObjNameNO is 5, this object is named "_DianLiuJi_5" and the
        // counter moves to 6, so the next instance gets a different name.
        gmeObjMain.name = "_DianLiuJi_" + Lab3D.ObjNameNO++;
        labObj = new LabObject();

        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.type = "DianLiuJi";
        labObj.parentName = "";
        labObj.prefabName = "_DianLiuJi";
        labObj.isRigidbody = false;
        labObj.isKinematic = false;
        labObj.isUseGravity = true;
        labObj.isCastShadows = true;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        // X may range from -0.75 to 0.75 and Z from -0.4 to 0.4, while Y is 0 at both ends.
        labObj.limitMinPosition = new Vector3(-0.75f, 0, -0.4f);
        labObj.limitMaxPosition = new Vector3(0.75f, 0, 0.4f);
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        labObj.limitPXType = 2;
        labObj.limitPYType = 1;
        labObj.limitPZType = 2;
        labObj.limitEXType = 1;
        labObj.limitEYType = 0;
        labObj.limitEZType = 1;
        Lab3D.TranslateControl tranCtrl = new Lab3D.TranslateControl();
        tranCtrl.type = 1;//VR头盔坐标系
        tranCtrl.gameObject = gameObject;
        tranCtrl.position = Vector3.zero;
        tranCtrl.rotate = new Vector3(0, 0, 0);
        tranCtrl.isCheckMinMax = false;

        // Adding to these static lists is what lets Lab3D find this object.
        Lab3D.tranCtrls.Add(tranCtrl);
        Lab3D.labObjs.Add(labObj);
    }
    void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        // Resetting to identity first makes Rotate apply the stored angles to a clean rotation
        // instead of adding them to the current one.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        // With isRigidbody false, as set in Awake, these settings are skipped.
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    void Update()
    {
        // On layer "_Obj3D_" with mouseState 1, a Rigidbody loses gravity and all velocity, so the
        // object stays where it is put.
        if (gmeObjMain.layer == LayerMask.NameToLayer("_Obj3D_") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                // X and Z velocity are zeroed and only the vertical speed is kept, so the object
                // can fall but not drift sideways.
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
