/*
 * Registers this object with Lab3D as a sphere-type LabObject in Awake, restores its stored
 * transform in Start, and each frame adjusts the rigidbody, copies its position into the link
 * property, follows linked objects and calls Lab3D.FixPosition. Collision callbacks keep a list of
 * contact names. Once it holds two entries, the shared ydqdaidian flag is set and this object is
 * the jingshubang transform, p1 to p4 turn to an averaged angle. Ending any collision turns p3 and
 * p4 back to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class yandianqijiandianheliudong : MonoBehaviour {
    
    
    public GameObject p1;
    public GameObject p2;
    public GameObject p3;
    public GameObject p4;
    public Transform jingshubang;
    /// <summary>
    /// Holds one name per matching collision enter; repeated contacts add duplicates and each exit
    /// removes one occurrence, so Count tracks contacts rather than distinct names.
    /// </summary>
    ArrayList arylst=new ArrayList() ;

    GameObject gmeObjMain;
    LabObject labObj;//Lab3D对象

	void Awake () {
        labObj = new LabObject();//Lab3D对象
        labObj.position0 = this.transform.position;
        labObj.type = "sphere";
        labObj.limitMaxPosition = new Vector3(0.74f, 1f, 0f);
        labObj.limitMinPosition = new Vector3(-0.74f, 0.02f, 0f);
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.limitMinEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        labObj.scale0 = this.transform.localScale;
        gmeObjMain = this.gameObject;//主物体 
        gmeObjMain.name = LabStrings.LAB_METASHAPE + Lab3D.ObjNameNO++;
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.parentName = string.Empty;

        labObj.prefabName = "sphereGreen";

        labObj.isCastShadows = true;
        labObj.isRigidbody = true;
        labObj.isKinematic = false;
        labObj.isUseGravity = false;
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        Lab3D.LinkToProperty lp10 = new Lab3D.LinkToProperty();
        lp10.linkNameSW = "sphere";
        lp10.linkType = string.Empty;
        lp10.position = new Vector3(0f, 0f, 0f);
        lp10.yRevType = 1;
        lp10.ry = 0.026f;
        lp10.ryRevType = 1;
        lp10.rangeMin.y = 0.01f;
        // This entry becomes linkToPropertys[0], which UpdateLinkToPropertys overwrites, so it
        // must be added here before Start or Update run.
        labObj.linkToPropertys.Add(lp10);
        Lab3D.labObjs.Add(labObj);

    }
    void Start () {

        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        if (labObj.isRigidbody == true)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
        }

        Lab3D.FixPosition(labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Vector3 ysd = transform.position;
    }
    
    void Update () {
        // On the Ignore Raycast layer with Lab3D.mouseState 1, gravity is off and a non-kinematic
        // body is stopped; otherwise gravity follows isUseGravity and only vertical velocity is
        // kept, so the body can fall but not drift sideways.
        if (gmeObjMain.layer == LayerMask.NameToLayer("Ignore Raycast") && Lab3D.mouseState == 1)
        { 
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                if (!GetComponent<Rigidbody>().isKinematic)
                {
                    labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
                }
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                if (!GetComponent<Rigidbody>().isKinematic)
                {
                    labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0f);
                }
            }
        }

        // Link data is refreshed before and after the link move and clamp, so the stored link
        // position matches where FixPosition left the object.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();
        Lab3D.FixPosition(labObj);
        transform.GetComponent<Rigidbody>().freezeRotation = true;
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

        // With several linked entries each overwrites the position, so the last entry in linkedTos
        // decides where the object ends up; Sleep stops the rigidbody before the transform is set
        // directly.
        foreach (Lab3D.LinkedTo lt in labObj.linkedTos)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
            labObj.gmeObj.transform.position = lt.linkByProperty.position + lt.relativePosition;
        }
    }

    //悬浮装置的逻辑
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "xuanfuzhizhenyandianqi01")
        {
            arylst.Add("xuanfuzhizhenyandianqi01");
        }
        if (collision.gameObject.name == "jingshubang")
        {
            arylst.Add("jingshubang");
        }

        // Two entries are enough even if both come from the same name, since the list keeps
        // duplicates.
        if (arylst.Count >= 2)
        {
            if (yandianqikeyixianshiwutishifoudaidian.ydqdaidian == true)
            {
                if (this.transform == jingshubang)
                {
                    // Example: p1 at z 30 and p3 at z 10 give angle 20, so p1 and p3 turn to 20
                    // and p2 and p4 to -20 over 2 seconds.
                    float angle = (p1.transform.rotation.eulerAngles.z + p3.transform.rotation.eulerAngles.z) * (0.5f);
                    iTween.RotateTo(p1, new Vector3(0, 0, angle), 2f);
                    iTween.RotateTo(p2, new Vector3(0, 0, 0-angle), 2f);
                    iTween.RotateTo(p3, new Vector3(0, 0, angle), 2f);
                    iTween.RotateTo(p4, new Vector3(0, 0, 0-angle), 2f);
                }
            }
        }
               
    }


    private void OnMouseDown()
    {
        Debug.Log("鼠标下");
        // Pressing the mouse makes the body non-kinematic so the velocity handling in Update
        // applies; OnMouseUp makes it kinematic again.
        GetComponent<Rigidbody>().isKinematic = false;
    }

    private void OnMouseUp()
    {
        GetComponent<Rigidbody>().isKinematic = true;
    }


    //悬浮装置移开逻辑
    void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.name == "xuanfuzhizhenyandianqi01")
        {
            arylst.Remove("xuanfuzhizhenyandianqi01");
        }

        if (collision.gameObject.name == "jingshubang")
        {
            arylst.Remove("jingshubang");
        }

        // Runs on every collision exit, including unmatched objects, so p3 and p4 reset whenever
        // any contact ends.
        buttonclick();
        
    }


    void OnTriggerEnter(Collider other)
    {
        

    }
    
    /// <summary>
    /// Turns only p3 and p4 back to zero over 0.5 seconds; p1 and p2 keep their last angle.
    /// </summary>
    public void buttonclick()
    {
        iTween.RotateTo(p3, new Vector3(0, 0, 0), 0.5f);
        iTween.RotateTo(p4, new Vector3(0, 0, 0), 0.5f);

    }
}
