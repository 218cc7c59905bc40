/*
 * Registers its GameObject as a lab object whose position box comes from the inspector fields, and
 * each frame holds its rigidbody still while the lab's mouse state is 1 and the object is on
 * ImportModelLayer. Awake builds and registers the LabObject before Start runs. Start restores the
 * transform and rigidbody flags from that object. Update re-reads the limits and calls
 * Lab3D.FixPosition every frame. The three link methods have empty bodies.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Valve.VR;

public class _translatecontrol : MonoBehaviour
{
        private GameObject gmeObjMain;
        private LabObject labObj;

        public float minx = 0f;
        public float maxx = 0f;
        public float miny = 0f;
        public float maxy = 0f;
        public float minz = 0f;
        public float maxz = 0f;


        public string strname = "";
        /// <summary>
        /// ug is copied into the lab object only in Awake, so changing it later does not alter the
        /// gravity that Update restores.
        /// </summary>
        public bool fzx = false, fzy = false, fzz = false, fzrx = false, fzry = false, fzrz = false,ug=false;
    private void Awake()
    {
        labObj = new LabObject();
        gmeObjMain = this.gameObject;
        labObj.gmeObj = gmeObjMain;

        labObj.parentName = String.Empty;
        labObj.isRigidbody = true;

        labObj.limitMinPosition = new Vector3(minx, miny, minz);
        labObj.limitMaxPosition = new Vector3(maxx, maxy, maxz);
        labObj.name = gmeObjMain.name;

        labObj.limitPXType = 2; //无 XY同时 X y单X  Y Z
        labObj.limitPYType = 2; //无 XY同时 X y单X  Y Z
        labObj.limitPZType = 2; //无 XY同时 X y单X  Y Z

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
        // The starting transform is recorded here so that Start can put back exactly these values.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isKinematic = false;
        labObj.isUseGravity = ug;
        labObj.isCastShadows = true;

        Lab3D.labObjs.Add(labObj);
    }

    private void Start()
    {

            labObj.gmeObj.transform.position = labObj.position0;
            labObj.gmeObj.transform.rotation = Quaternion.identity;
            // Resetting to identity before Rotate makes the rotation come only from the recorded
            // Euler angles instead of adding to the current rotation.
            labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
            labObj.gmeObj.transform.localScale = labObj.scale0;
            if (labObj.isRigidbody && labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
                labObj.gmeObj.GetComponent<Rigidbody>().constraints = GetComponent<Rigidbody>().constraints;
            }
            Lab3D.FixPosition(labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    private void Update()
    {
        // The box is rebuilt every frame, so min and max fields edited while running take effect
        // on the next FixPosition call.
        labObj.limitMinPosition = new Vector3(minx, miny, minz);
        labObj.limitMaxPosition = new Vector3(maxx, maxy, maxz);

        if (Lab3D.mouseState == 1 && gmeObjMain.layer == LayerMask.NameToLayer("ImportModelLayer"))
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                if (GetComponent<Rigidbody>().isKinematic == false)
                {
                    labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                    labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                }
            }
        }
        else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            if (GetComponent<Rigidbody>().isKinematic == false)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();

                // Only the vertical velocity is kept, so the body can fall but cannot drift
                // sideways; a velocity of (0.5, -2, 0.3) becomes (0, -2, 0).
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }
        Lab3D.FixPosition(labObj);
    }

    public void UpdateLinkByPropertys()
    {
    }
    public void UpdateLinkToPropertys()
    {
    }
    public void UpdateTransFormForLink()
    {
    }
}
