/*
 * Follows the same setup and per-frame path as other scripts of this kind. Awake names the object
 * from the shared counter and registers a TranslateControl in Lab3D.tranCtrls and a LabObject in
 * Lab3D.labObjs. The LabObject records the starting transform and fixes x and z limits, with no
 * spread in y. Start rebuilds the stored transform. Update sets gravity and velocity from the
 * layer and Lab3D.mouseState, then calls Lab3D.FixPosition and Lab3D.FixVelocity.
 */
using UnityEngine;
using JLSGUbWRWlHBPFk832;
public class _DianLiuBiao_S : MonoBehaviour
{
    private GameObject gmeObjMain;//游戏物体

    private LabObject labObj;
    void Awake()
    {
        // Each copy gets the next counter value as its suffix.
        gmeObjMain = gameObject;
        gmeObjMain.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9840) + Lab3D.ObjNameNO++;
        Lab3D.TranslateControl tranCtrl = new Lab3D.TranslateControl();
        tranCtrl.gameObject = gameObject;
        tranCtrl.type = 1;
        tranCtrl.isCheckMinMax = false;
        tranCtrl.position = Vector3.zero;
        tranCtrl.rotate = new Vector3(0f, 0f, 0f);
        Lab3D.tranCtrls.Add(tranCtrl);
        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.parentName = string.Empty;
        labObj.prefabName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9868);
        labObj.type = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9932);
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isUseGravity = true;
        labObj.isKinematic = false;
        labObj.limitPXType = 2;
        labObj.limitPYType = 1;
        labObj.limitPZType = 2;
        labObj.limitMinPosition = new Vector3(-0.75f, 0f, -0.4f);
        labObj.limitMaxPosition = new Vector3(0.75f, 0f, 0.4f);
        labObj.limitEXType = 1;
        labObj.limitEYType = 0;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
        Lab3D.labObjs.Add(labObj);
    }
    void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        // Resetting to identity first means the result depends only on eulerAngles0. Rotate
        // applies z, x and y in the same order Unity uses for eulerAngles, so the rotation
        // captured in Awake is rebuilt.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    void Update()
    {
        // When the object is on the layer named here and Lab3D.mouseState is 1, gravity is turned
        // off and all motion stops. Otherwise gravity goes back to isUseGravity.
        if (gmeObjMain.layer == LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(338)) && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
            }
        }
        else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            Vector3 velocity = labObj.gmeObj.GetComponent<Rigidbody>().velocity;
            // Only vertical motion is kept. A velocity of (2, -1, 0.5) becomes (0, -1, 0), so the
            // object can fall but cannot slide sideways.
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, velocity.y, 0f);
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
