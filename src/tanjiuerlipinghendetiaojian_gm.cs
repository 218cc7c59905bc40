/*
 * Makes a draggable lab piece that registers itself with Lab3D and snaps onto anchor points. Awake
 * builds a LabObject with position limits and one link point. Update keeps the rigidbody, link
 * data and position in step, and places the piece so its child "tft" meets the anchor held in
 * linkpos. While the piece is dragged, trigger contacts claim either a start slot (JDStartPos or
 * JDStartPos1) or another anchored piece, which then records this piece in its linkobj; trigger
 * exits release them. When the piece is free and Lab3D.mouseState is 0, LateUpdate sends it back
 * to where it stood at Start.
 */
using UnityEngine;
using Valve.VR;

public class tanjiuerlipinghendetiaojian_gm : MonoBehaviour
{
    public Transform linkpos;
    public Transform linkobj;
    public bool restartb;
    public bool isdrg;
    public Transform tft;
    GameObject gmeObjMain;
    LabObject labObj;
    private void Awake()
    {
        gmeObjMain = this.gameObject;
        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;

        //初始位置----------------------------------------
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        //限制  临界 1-不移动  2-赋值 -6.20
        labObj.limitPZType = 2;
        // X may range from -0.7 to 0.7 and Y from 0.01356758 to 3, while Z has equal min and max,
        // which pins it at -0.021.
        labObj.limitMinPosition = new Vector3(-0.7f, 0.01356758f, -0.021f);
        labObj.limitMaxPosition = new Vector3(0.7f, 3f, -0.021f);
        labObj.limitPXType = 2;

        //临界值赋值-6.5
        labObj.limitPYType = 2;

        // Only the minimum Euler angles are set, and the three angle limit types below are 0.
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        //重力
        labObj.isUseGravity = false;

        //刚体
        labObj.isRigidbody = true;
        labObj.isKinematic = false;
        //阴影
        labObj.isCastShadows = true;

        Lab3D.labObjs.Add(labObj);

        //连接点属性 
        Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();
        linkToProperty.linkNameSW = "0";

        // This is only a placeholder, because UpdateLinkToPropertys overwrites it with the world
        // position every frame.
        linkToProperty.position = new Vector3(0, 0, 0);
        linkToProperty.ry = 0.026f;
        linkToProperty.ryRevType = 1;
        linkToProperty.yRevType = 1;
        linkToProperty.rangeMin.y = 0.01f;

        linkToProperty.linkType = "";

        // This is the only link point, so UpdateLinkToPropertys addresses it as index 0.
        labObj.linkToPropertys.Add(linkToProperty);
    }

    // Use this for initialization
    void Start()
    {
        // ys is taken before FixPosition runs, so it records the position before correction;
        // LateUpdate returns the piece here and restart pins it here.
        ys = this.transform.position;
        //将悬空的物体弹回来
        Lab3D.FixPosition(labObj);

        UpdateLinkToPropertys();
        UpdateLinkByPropertys();
        tft = this.transform.Find("tft");
    }

    // Update is called once per frame
    void Update()
    {
        // Update recomputes isdrg every frame, so it is true only while Lab3D.mouseState is 1 and
        // the object is on layer 8; values set by the mouse handlers last only until the next
        // Update.
        if (Lab3D.mouseState == 1 && this.gameObject.layer == 8)
        {
            isdrg = true;
        }
        else
        {
            isdrg = false;
        }

        if (linkpos)
        {
            // Shifts the pivot by the child tft's local position so that the child, rather than
            // the pivot, is brought to the anchor; Start fills tft from the child named "tft".
            transform.position = new Vector3(linkpos.position.x - (tft.localPosition.x), linkpos.position.y - (tft.localPosition.y), linkpos.position.z - (tft.localPosition.z));
        }

        // While restart's flag is set, the piece is pinned to ys every frame; the flag clears here
        // once nothing is linked in either direction, or in OnTriggerExit.
        if (restartb)
        {
            if (!linkobj && !linkpos)
            {
                restartb = false;
            }
            transform.position = ys;
        }

        // While the mouse is down on an object in the Default layer, gravity is off and motion
        // stops. Otherwise gravity follows isUseGravity (false here) and only vertical velocity is
        // kept, so (1, -2, 3) becomes (0, -2, 0).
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
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        // Link data is refreshed before Lab3D.UpdateLinkTos. UpdateTransFormForLink then moves the
        // piece onto what it is linked to, FixPosition corrects it, and the second refresh stores
        // the final position.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();

        //将悬空的物体弹回来
        Lab3D.FixPosition(labObj);
        transform.GetComponent<Rigidbody>().freezeRotation = true;

        //更新连接点的属性
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();

        // Above this height the rotation is reset to identity every frame.
        if (this.transform.position.y > 0.0450324f)
        {
            transform.rotation = Quaternion.identity;
        }
    }
    Vector3 ys;
    public void LateUpdate()
    {
        // Runs only when unanchored and the mouse state is 0: the piece returns to ys, turns to
        // local (90, 0, 0) and releases any piece chained to it.
        if (linkpos == null && Lab3D.mouseState == 0)
        {
            if (this.transform.position != ys)
            {
                JD_Tools.GoMove(transform, ys, () => { }, 5);
            }
            if (this.transform.localEulerAngles != new Vector3(90, 0, 0))
            {
                JD_Tools.ChildLocalRotate(transform, Vector3.zero, new Vector3(90, 0, 0), 0.1f, () => { });
            }
            if (linkobj != null)
            {
                // The follower loses its anchor first and then this side forgets it, so neither
                // piece keeps a one-sided link.
                linkobj.GetComponent<tanjiuerlipinghendetiaojian_gm>().linkpos = null;
                linkobj = null;
            }
        }
    }




    /// <summary>
    /// 根据属性计算参数 所有和属性计算有关的参数计算在这个函数中完成  ；
    /// 由属性引起的ity坐标位置的改变可以调用UpdateLinkToPropertys更新;
    /// 由属性引起的Transform相关的状态X、Y、Z、Ex……x参数改变调用UpdateLinkByPropertys更新
    /// </summary>
    public void UpdateLinkByPropertys()
    {


    }
    /// <summary>
    /// 更新当前件属性X、Y、Z、Ex……通过位置、角度等计算
    /// </summary>
    public void UpdateLinkToPropertys()
    {
        // Copies the world position into the single link point so that Lab3D sees where the piece
        // currently is.
        labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
    }
    /// <summary>
    /// 通过当前件属性修改关联件位置和角度(相关参数：关联位置、关联件、关联件相对位置)
    /// </summary>
    public void UpdateTransFormForLink()
    {
        //位置
        foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
        {

            // Sleeping the rigidbody keeps physics from shifting the piece after it is placed
            // directly; with several entries, the last one decides the position.
            labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
            labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
        }
    }

    /// <summary>
    /// 添加两件贴合后条件及相关效果
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter(Collider other)
    {
        //避免重复执行
        if (linkpos) return;

        if (isdrg == false)
        {
            return;
        }

        // A start slot accepts one piece. If its linkobj is taken, the contact is ignored;
        // otherwise the slot records this piece and the slot's child "tft" becomes the anchor.
        if (other.name == "JDStartPos" || other.name == "JDStartPos1")
        {
            if (other.transform.GetComponent<tanjiuerlipinghendetiaojian_gz>().linkobj)
            {
                return;
            }
            other.transform.GetComponent<tanjiuerlipinghendetiaojian_gz>().linkobj = transform;
            linkpos = other.transform.Find("tft");
            print(1);
        }

        if (other.tag == "tanjiu")
        {
            // Another piece is joined only if it has no follower, is itself anchored, and is not
            // already linked to this piece in either direction, so two pieces cannot anchor on
            // each other.
            if (other.transform.GetComponent<tanjiuerlipinghendetiaojian_gm>().linkobj)
            {
                return;
            }
            if (!other.transform.GetComponent<tanjiuerlipinghendetiaojian_gm>().linkpos)
            {
                return;
            }
            if (base.transform.GetComponent<tanjiuerlipinghendetiaojian_gm>().linkobj == other.transform)
            {
                return;
            }
            if (other.transform.GetComponent<tanjiuerlipinghendetiaojian_gm>().linkobj == base.transform)
            {
                return;
            }

            linkpos = other.transform.Find("tft");
            other.transform.GetComponent<tanjiuerlipinghendetiaojian_gm>().linkobj = base.transform;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Exits count only while dragging or restarting, so a resting piece keeps its links.
        if (isdrg == false && !restartb)
        {
            return;
        }
        // The slot is cleared only if it holds this piece, but leaving any start slot drops the
        // anchor.
        if (other.name == "JDStartPos" || other.name == "JDStartPos1")
        {
            if (other.transform.GetComponent<tanjiuerlipinghendetiaojian_gz>().linkobj == this.transform)
            {

                other.transform.GetComponent<tanjiuerlipinghendetiaojian_gz>().linkobj = null;

            }
            linkpos = null;
        }
        if (other.tag == "tanjiu")
        {
            if (other.transform.GetComponent<tanjiuerlipinghendetiaojian_gm>().linkobj == this.transform)
            {
                other.transform.GetComponent<tanjiuerlipinghendetiaojian_gm>().linkobj = null;
            }
            if (!linkpos)
            {
                return;
            }
            // The anchor is dropped only when it is the tft child of the piece being left.
            if (linkpos.parent == other.transform)
            {
                linkpos = null;
            }
        }
        // Leaving any collider that passed the check above ends a restart.
        if (restartb)
        {
            restartb = false;
        }
    }



    public void restart()
    {

        // Update then pins the piece to ys until the flag clears.
        restartb = true;

    }

    void OnMouseUp()
    {
        isdrg = false;
    }

    private void OnMouseDown()
    {
        isdrg = true;
    }
}
