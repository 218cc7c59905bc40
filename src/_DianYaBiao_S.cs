/*
 * Sets up a "DianYaBiao" lab item in the same way. Awake names the object, records its transform
 * and limits, and adds it to Lab3D's lists. Start applies the recorded transform, and each frame
 * updates any Rigidbody before the Lab3D position and velocity fixes.
 */
using UnityEngine;
public class _DianYaBiao_S : MonoBehaviour
{
    GameObject gmeObjMain;
    LabObject labObj;
    void Awake()
    {
        gmeObjMain = gameObject;
        // The static counter is shared with the other lab scripts, so names stay distinct across
        // types: a value of 7 gives "_DianYaBiao_7" and leaves 8.
        gmeObjMain.name = "_DianYaBiao_" + Lab3D.ObjNameNO++;
        labObj = new LabObject();

        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.type = "DianYaBiao";
        labObj.parentName = "";
        labObj.prefabName = "_DianYaBiao";
        labObj.isRigidbody = false;
        labObj.isKinematic = false;
        labObj.isUseGravity = true;
        labObj.isCastShadows = true;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        // Allowed position is ±0.75 on X and ±0.4 on Z, with Y fixed at 0 on both bounds.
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

        Lab3D.tranCtrls.Add(tranCtrl);
        Lab3D.labObjs.Add(labObj);
    }
    void Start()
    {
        // position0 was read from this same transform in Awake, so this applies it again before
        // the fix calls below.
        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        // GetComponent is called only when isRigidbody is true, and Awake sets it false.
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
        // The Rigidbody is held still, with no gravity and no velocity, only while on layer
        // "_Obj3D_" and while Lab3D.mouseState equals 1.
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
                // Outside that state, gravity returns to labObj.isUseGravity and horizontal motion
                // is cancelled, but the Y component is kept.
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        // These run every frame in both branches, after the Rigidbody changes.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
