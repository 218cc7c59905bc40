/*
 * Registers a physics-driven object in Lab3D.labObjs and keeps its motion in step each frame.
 * Awake adds only a LabObject and no TranslateControl. That LabObject records the starting
 * transform, turns on the Rigidbody flag and sets position limits that include a height range.
 * Start reapplies the stored transform and the Rigidbody settings. Update sets gravity and
 * velocity from the layer and Lab3D.mouseState, then calls Lab3D.FixPosition and
 * Lab3D.FixVelocity.
 */
using UnityEngine;
using JLSGUbWRWlHBPFk832;
public class _ZhiChi1m_S : MonoBehaviour
{
    private GameObject gmeObjMain;//游戏物体

    private LabObject labObj;
    void Awake()
    {
        // The post-increment gives each copy its own suffix, such as 0 then 1.
        gmeObjMain = gameObject;
        gmeObjMain.name = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9636) + Lab3D.ObjNameNO++;
        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.parentName = string.Empty;
        labObj.prefabName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9658);
        labObj.type = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9696);
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = true;
        labObj.isUseGravity = true;
        labObj.isKinematic = false;
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        // Here y spans 0.0025 to 3, so the limits cover a height range as well as x from -0.75 to
        // 0.75 and z from -0.4 to 0.4.
        labObj.limitMinPosition = new Vector3(-0.75f, 0.0025f, -0.4f);
        labObj.limitMaxPosition = new Vector3(0.75f, 3f, 0.4f);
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
        // isRigidbody is true here, so this object needs a Rigidbody. Without one, GetComponent
        // returns null and setting its properties throws.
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
            // This null check lets Update run on objects that have no Rigidbody. FixPosition and
            // FixVelocity below still run every frame either way.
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
