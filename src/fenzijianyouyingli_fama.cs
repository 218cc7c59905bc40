/*
 * Ties a draggable lab object to the gz apparatus. It registers itself with the Lab3D position
 * limits, and pins itself to dot each frame once its trigger meets the object named
 * bofang_tishi_151_03 while gz.b is set. Dragging it again (layer bofang_tishi with mouse state 1)
 * releases it and lowers the lower y limit of gz.qian from 0.17 back to 0.12.
 */
using UnityEngine;

public class fenzijianyouyingli_fama : MonoBehaviour {

    public fenzijianyouyingli gz;
    /// <summary>
    /// True while the object is attached to dot; OnTriggerEnter sets it, and dragging or ReNew
    /// clears it.
    /// </summary>
    bool b;
    public Transform dot;

    GameObject gmeObjMain;
    LabObject labObj;

    private void Awake()
    {
        // Takes its own object before the counter is appended below; the counter makes each
        // instance's name unique.
        gmeObjMain = gameObject;
        //创建对象
        labObj = new LabObject();
        gmeObjMain.name += Lab3D.ObjNameNO++;
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;//实验对象的名称
        //限制属性
        labObj.limitMaxPosition = new Vector3(1, 1, 0);//x/y/z位置的最大值
        labObj.limitMinPosition = new Vector3(-1, 0.028f, 0);//x/y/z位置的最小值
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);//x/y/z欧拉角的最小值
        labObj.limitPXType = 2;//限制不能自动修复，1可以修复，其余不能手动修改
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        labObj.isUseGravity = true;//是否是受重力的刚体
        labObj.isKinematic = false;//是否是运动状态
        Lab3D.labObjs.Add(labObj);//将创建好的LabObject添加到全局列表中
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is zeroed as well as position, so gravity or collisions can't build up speed
        // while the object is held at dot.
        if (b)
        {
            transform.position = dot.position;
            GetComponent<Rigidbody>().velocity = Vector3.zero;
        }

        if (gmeObjMain.layer == LayerMask.NameToLayer("bofang_tishi") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
                transform.rotation = Quaternion.identity;
                transform.position = new Vector3(transform.position.x, transform.position.y, 0);
                // Only the first dragged frame after attaching resets the limit, because b is
                // cleared here.
                if (b)
                {
                    b = false;
                    gz.qian.GetComponent<TCControler>().min = new Vector3(-1, 0.12f, 0);
                    gz.qian.GetComponent<TCControler>().Refresh();//-------使用微调;
                }
            }
        }
        else
        {
            // Restores gravity from labObj.isUseGravity, which attaching sets to false, so an
            // attached object stays without gravity outside the drag branch.
            if (labObj.gmeObj.GetComponent<Rigidbody>()!=null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            }
        }

        // Runs after both branches, so the limits set in Awake clamp whatever position they
        // produced.
        Lab3D.FixPosition(labObj);
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.name== "bofang_tishi_151_03")
        {
            // The !b check stops a repeated trigger entry from running the attach steps again.
            if (gz.b && !b)
            {
                gmeObjMain.transform.parent = null;
                gmeObjMain.layer = 0;
                labObj.isUseGravity = false;
                b = true;

                transform.position = dot.position;
                gz.qian.GetComponent<TCControler>().min = new Vector3(-1, 0.17f, 0);
                gz.qian.GetComponent<TCControler>().Refresh();

                if (ShowLine.UseObj != null)
                {
                    if (ShowLine.UseObj.name== "fenzijianyouyingli"){
                        ShowLine.IsResUse = true;
                        base.gameObject.layer = 0;
                    }
                }
            }
        }
    }

    public void ReNew()
    {
        b = false;
    }
}
