/*
 * Registers the object it sits on with Lab3D as a lab object and then adjusts its Rigidbody each
 * frame. Awake builds one LabObject with position limits and physics flags and adds it to
 * Lab3D.labObjs. Update reads that LabObject's gmeObj and isUseGravity back.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;

public class tanjiutongdianluoxianguandewaibucichang_cizhen : MonoBehaviour
{
    public LensFlare dengpao;

    GameObject gmeObjMain;
    LabObject labObj;
    // Use this for initialization
    void Awake()
    {
        gmeObjMain = this.gameObject;
        labObj = new LabObject();
        labObj.limitEZType = 0;
        // x may range from -0.25 to 0.25 and z from -0.08 to 0.3. Both y bounds are the height at
        // Awake, so only that one y value is allowed.
        labObj.limitMinPosition = new Vector3(-0.25f, this.transform.position.y, -0.08f);
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        labObj.name = gmeObjMain.name;
        labObj.limitEXType = 0;
        labObj.isUseGravity = false;
        labObj.limitEYType = 0;
        labObj.limitMaxPosition = new Vector3(0.25f, this.transform.position.y, 0.3f);
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.gmeObj = gmeObjMain;
        labObj.limitPZType = 2;
        labObj.isKinematic = true;
        Lab3D.labObjs.Add(labObj);
    }

    // Update is called once per frame
    void Update()
    {
        // When the object is on the Default layer and Lab3D.mouseState is 1, gravity is turned off
        // and the velocity is zeroed so the body does not drift.
        if (gmeObjMain.layer == LayerMask.NameToLayer("Default") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else
        {
            // In every other case, gravity follows isUseGravity (false here) and only the vertical
            // part of the velocity is kept.
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }
    }
}
