/*
 * Registers its GameObject as a Lab3D lab object with a rigidbody, position limits and one link
 * point, then holds it in place every frame. Awake builds the LabObject and adds it to
 * Lab3D.labObjs, Start applies the stored transform and rigidbody settings, and Update and
 * LateUpdate clamp it through Lab3D. While mouse-selected on a given layer it stops and loses
 * gravity; otherwise it moves only vertically. When linked to other objects it is put to sleep and
 * snapped to their link points.
 */
using UnityEngine;

public class _NormalObj : MonoBehaviour
{
    private GameObject gmeObjMain;

    /// <summary>
    /// Record shared with Lab3D.labObjs; every later step reads and writes the object through it.
    /// </summary>
    private LabObject labObj;

    private void Awake()
    {
        gmeObjMain = base.gameObject;
        // The post-increment gives this object the counter's current value and advances it: a
        // counter at 5 yields a name ending in 5 and leaves 6 for the next instance.
        gmeObjMain.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(60082) + Lab3D.ObjNameNO++;
        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.parentName = string.Empty;
        labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(60106);
        labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48142);
        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.scale0 = base.transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = true;
        labObj.isUseGravity = true;
        labObj.isKinematic = false;
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        labObj.limitMinPosition = new Vector3(-0.74f, 0.01f, -0.39000002f);
        labObj.limitMaxPosition = new Vector3(0.74f, 3f, 0.39000002f);
        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
        Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();
        linkToProperty.linkType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(60120);
        linkToProperty.linkNameSW = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48142);
        linkToProperty.position = new Vector3(0f, 0f, 0f);
        linkToProperty.yRevType = 1;
        linkToProperty.ryRevType = 1;
        linkToProperty.rangeMin.y = 0.01f;
        linkToProperty.ry = 0.026f;
        labObj.linkToPropertys.Add(linkToProperty);
        Lab3D.labObjs.Add(labObj);
    }

    private void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        // Resetting to identity before Rotate makes the final rotation exactly eulerAngles0
        // instead of adding it to the rotation set in the scene.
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
        // Set after clamping, so the link point starts at the corrected position.
        labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
    }

    private void Update()
    {
        Lab3D.FixPosition(labObj);
        if (Lab3D.mouseState == Lab3D.MouseStateType._鼠标选中
            && gmeObjMain.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388)))
        {
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
        }
        else
        {
            // Only horizontal motion is removed: a velocity of (0.3, -1.2, 0.5) becomes (0, -1.2,
            // 0).
            Rigidbody body = labObj.gmeObj.GetComponent<Rigidbody>();
            float x = 0f;
            Vector3 velocity = labObj.gmeObj.GetComponent<Rigidbody>().velocity;
            body.velocity = new Vector3(x, velocity.y, 0f);
        }

        // Gravity is off only while the object is held, and otherwise follows the stored
        // isUseGravity setting.
        if (gmeObjMain.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(388))
            && Lab3D.mouseState == Lab3D.MouseStateType._鼠标选中)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            }
        }

        // Refreshed first, so it holds this frame's position when Lab3D.UpdateLinkTos runs.
        labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
        Lab3D.UpdateLinkTos(labObj);
        if (labObj.linkedTos.Count > 0)
        {
            // Each link overwrites the position, so with several links the last one in the list
            // decides where the object ends up.
            foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
            }
        }
    }

    private void LateUpdate()
    {
        // LateUpdate runs after every Update, so clamping and snapping here override moves other
        // scripts made this frame, and the link point is written last to match the final position.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        if (labObj.linkedTos.Count > 0)
        {
            foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
            }
        }
        labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
    }
}
