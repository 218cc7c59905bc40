/*
 * Registers this object as a "FanMaZha" LabObject in Lab3D's shared list on Awake, restores its
 * saved transform on Start, then keeps it in step with the lab every frame. While the object is
 * being dragged as the top parent, its Rigidbody (if any) is stilled. Otherwise it follows its
 * links and is clamped to the desktop bounds. Whenever the "HuoChai" child has been detached, a
 * fresh copy is cloned from the HuoChaiObj template at the Dot marker's position.
 */
using UnityEngine;

public partial class _HuoChaiHe_S : MonoBehaviour
{

    GameObject gmeObjMain;
    LabObject labObj;

    GameObject GmeHuoChai;
    Vector3 oldPos;
    GameObject Dot;
    GameObject HuoChaiObj;

    void Awake()
    {
        gmeObjMain = gameObject;
        // Lab3D.ObjNameNO is a shared counter, so each instance gets a distinct name suffix and
        // the counter advances for the next object.
        gmeObjMain.name = "_FanMaZha" + Lab3D.ObjNameNO++;
        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.type = "FanMaZha";
        labObj.parentName = "";
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isSeparateXZ = true;
        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;
        // Position limits are copied from the scene's desktop box so that Lab3D.FixPosition can
        // keep the object inside it.
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x, Lab3D.labScene.desktopMax.y, Lab3D.labScene.desktopMax.z);
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z);
        labObj.mass = 0;
        labObj.isRigidbody = false;
        labObj.isCastShadows = true;
        labObj.isUseGravity = false;
        labObj.isKinematic = false;
        Lab3D.labObjs.Add(labObj);

        // Awake looks up both the live child and the template before Update runs, because Update
        // dereferences them every frame.
        GmeHuoChai = Lab3D.GetChildGameObjectStartsWith(gameObject, "HuoChai");
        oldPos = GmeHuoChai.transform.position;
        HuoChaiObj = transform.Find("HuoChaiObj").gameObject;
    }

    void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        // Resetting to identity and then rotating by eulerAngles0 reproduces the saved
        // orientation, rather than adding it to the current rotation.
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

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();

        // Dot must be found before the direct Update call below, since Update's respawn branch
        // reads Dot's position.
        Dot = Lab3D.GetChildGameObjectStartsWith(gameObject, "Dot");
        Update();
    }


    void Update()
    {
        // Only while this is the dragged top parent are gravity and velocity cleared. Otherwise
        // the stored flags return and only the vertical velocity is kept.
        if (gmeObjMain.layer == LayerMask.NameToLayer("TopParent") && Lab3D.mouseState == (int)Lab3D.MouseState.MouseDragState)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
                labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        // Link properties are refreshed both before and after the links are applied and the
        // position is clamped, so the LinkToProperty positions hold this frame's final position.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();

        // A null parent means the current HuoChai has been detached. The replacement goes on a
        // layer named "Lay_RayNo".
        if (GmeHuoChai.transform.parent == null) //创建火柴状态
        {
            GmeHuoChai = Instantiate(HuoChaiObj, Dot.transform.position, Quaternion.identity);
            GmeHuoChai.SetActive(true);
            GmeHuoChai.transform.parent = transform;    //改变火柴的父节点
            GmeHuoChai.name = "HuoChai";
            GmeHuoChai.layer = LayerMask.NameToLayer("Lay_RayNo");
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }


    //实验台引脚
    public void UpdateLinkByPropertys()
    {
    }

    public void UpdateLinkToPropertys()
    {
        foreach (Lab3D.LinkToProperty linkToProperty in labObj.linkToPropertys)
        {
            // Linked objects read these positions to follow this object.
            linkToProperty.position = labObj.gmeObj.transform.position;
        }
    }

    //被插入的插口
    public void UpdateTransFormForLink()
    {
        // Links are ignored while the user drags this object, so it stays under the mouse.
        if (gmeObjMain.layer == LayerMask.NameToLayer("TopParent") && Lab3D.mouseState == (int)Lab3D.MouseState.MouseDragState)
        {
            return;
        }


        foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
        {
            // Non-"Iray" links snap the whole position to the linked property plus its stored
            // offset and make the body kinematic.
            if (linkedTo.linkType != "Iray")
            {
                if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
                {
                    labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                }
                labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
                continue;
            }
            // "Iray" links only copy the linked object's z. This applies only when the object is
            // the top parent or has exactly one link.
            if (labObj.gmeObj.layer != LayerMask.NameToLayer("TopParent") && labObj.linkedTos.Count != 1) continue;
            if (Lab3D.FindLabObjectByGuid(linkedTo.guid) == null) continue;
            GameObject gmageinerObjUp = Lab3D.FindLabObjectByGuid(linkedTo.guid).gmeObj;
            labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y, gmageinerObjUp.transform.position.z);
        }
    }

}
