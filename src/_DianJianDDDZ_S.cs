/*
 * Registers its game object with the shared Lab3D lists when it is created, then keeps it in step
 * every frame. Awake gives the object a numbered name, adds a TranslateControl to Lab3D.tranCtrls,
 * and adds a LabObject to Lab3D.labObjs that holds its starting transform and limits. Start puts
 * the object back to that stored transform. Each Update sets gravity and velocity from the
 * object's layer and Lab3D.mouseState, then hands the LabObject to Lab3D.FixPosition and
 * Lab3D.FixVelocity. Start and Update rely on Awake having built labObj.
 */
using UnityEngine;
using JLSGUbWRWlHBPFk832;
public class _DianJianDDDZ_S : MonoBehaviour
{
    private GameObject gmeObjMain;//游戏物体

    private LabObject labObj;
    void Awake()
    {
        gmeObjMain = gameObject;
        // Lab3D.ObjNameNO is read through the type, so every script that names objects this way
        // shares one counter and the suffixes stay distinct across kinds.
        gmeObjMain.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9716) + Lab3D.ObjNameNO++;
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
        labObj.prefabName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9746);
        labObj.type = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9812);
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
        // These bounds give an x range 1.5 wide (-0.75 to 0.75) and a z range 0.8 wide, while y
        // has no spread because both ends are 0.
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
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        // isRigidbody was set to false in Awake, so this block is skipped unless the shared
        // LabObject's flag is changed elsewhere first.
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
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, velocity.y, 0f);
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
