/*
 * Drives a lab-scene object that registers itself in the shared Lab3D list and moves a scale
 * column toward a target value. Awake builds the LabObject record with position limits and one
 * link point, then adds it to Lab3D.labObjs. Start sets the scene camera and titles and puts the
 * object back at its recorded transform. Each frame, Update picks a target from the jiujing flag,
 * moves kedu's Y scale toward it at zhengfa per second, and sets physics for dragging. Trigger
 * callbacks on a collider named 水柱 set or clear the flag, which sends the column toward
 * lenshuiwendu and then back to changwen.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class guanchazhenfaxianxiang : MonoBehaviour
{
    public Transform shuizhu; // 水柱对象
    public Transform kedu; // 刻度对象
    public float lenshuiwendu; // 冷水温度
    public float changwen; // 常温
    public float dangqianwendu; // 当前温度
    public float speed; // 水柱上升下落速度
    /// <summary>
    /// Rate, in scale units per second, at which kedu's Y scale moves; Update forces it to 0.03
    /// whenever jiujing is true.
    /// </summary>
    public float zhengfa;
    public float shanshanzishudu;
    /// <summary>
    /// While true, Update targets lenshuiwendu instead of changwen; it is cleared once the column
    /// reaches its target or on entering the 水柱 trigger.
    /// </summary>
    private bool jiujing = false;

    private Quaternion ff;
    private Quaternion tt;
    private float dir;
    GameObject gmeObjMain;
    LabObject labObj;
    public GameObject gmeFollow;
    public GameObject gmeCanvasShow;
    // Awake is called when the script instance is being loaded.
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        this.gmeObjMain = base.gameObject;
        // The static counter is post-incremented, so each instance gets a different name suffix.
        this.gmeObjMain.name = "水柱电压表_" + Lab3D.ObjNameNO++;
        this.labObj = new LabObject();
        this.labObj.gmeObj = this.gmeObjMain;
        this.labObj.name = this.gmeObjMain.name;
        this.labObj.parentName = string.Empty;
        this.labObj.prefabName = "观察甲烷惊现象";
        this.labObj.type = "LabObject";
        this.labObj.position0 = base.transform.position;
        this.labObj.eulerAngles0 = base.transform.eulerAngles;
        this.labObj.scale0 = base.transform.localScale;
        this.labObj.isCastShadows = true;
        this.labObj.isRigidbody = true;
        this.labObj.isUseGravity = false;
        this.labObj.isKinematic = false;
        this.labObj.limitPXType = 2;
        this.labObj.limitPYType = 2;
        this.labObj.limitPZType = 2;
        // Combined with the max below, this confines X to -0.7..0.7, Y to 0.01..3 and Z to 0.
        this.labObj.limitMinPosition = new Vector3(-0.7f, 0.01f, 0f);
        this.labObj.limitMaxPosition = new Vector3(0.7f, 3f, 0f);
        this.labObj.limitEXType = 0;
        this.labObj.limitEYType = 0;
        this.labObj.limitEZType = 0;
        this.labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
        Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();
        linkToProperty.linkType = string.Empty;
        linkToProperty.linkNameSW = "水柱上端";
        linkToProperty.position = new Vector3(0f, 0f, 0f);
        linkToProperty.yRevType = 1;
        linkToProperty.ryRevType = 1;
        linkToProperty.rangeMin.y = 0.01f;
        linkToProperty.ry = 0.026f;
        // This becomes element 0, which UpdateLinkToPropertys writes to without any count check,
        // so Awake must run before it.
        this.labObj.linkToPropertys.Add(linkToProperty);
        Lab3D.labObjs.Add(this.labObj);
    }

    // Start is called before the first frame update
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        Lab3D.currentSceneName = "物理实验/观察正反气法惊现象";
        Lab3D.currentSceneTitleName = "观察正反气法惊现象";
        Lab3D.currentSceneNotesName = "气体相关实验/观察正反气法惊现象说明";
        Lab3D.titleNamePY = "观察煤矿矿井位置变化";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera").GetComponent<Camera>(), 1);
        // Rotation is reset to identity before Rotate so the stored angles are applied from a
        // clean orientation rather than added to the current one.
        this.labObj.gmeObj.transform.position = this.labObj.position0;
        this.labObj.gmeObj.transform.rotation = Quaternion.identity;
        this.labObj.gmeObj.transform.Rotate(this.labObj.eulerAngles0);
        this.labObj.gmeObj.transform.localScale = this.labObj.scale0;
        if (this.labObj.isRigidbody)
        {
            this.labObj.gmeObj.GetComponent<Rigidbody>().useGravity = this.labObj.isUseGravity;
            this.labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = this.labObj.isKinematic;
        }
        Lab3D.FixPosition(this.labObj);
        this.UpdateLinkByPropertys();
        // Copies the just-restored position into the link point.
        this.UpdateLinkToPropertys();
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        if (this.jiujing)
        {
            this.dangqianwendu = this.lenshuiwendu;
            this.zhengfa = 0.03f;
        }
        else
        {
            this.dangqianwendu = this.changwen;
        }

        Vector3 localScale = this.kedu.localScale;
        // Only direction is chosen here. For example, scale 1.0 against target 0.5 gives speed
        // -zhengfa, so the column shrinks.
        if (localScale.y < this.dangqianwendu)
        {
            this.speed = this.zhengfa;
        }
        else
        {
            this.speed = -this.zhengfa;
        }

        float height = this.kedu.localScale.y + this.speed * Time.deltaTime;
        // The step is clamped so it never passes the target. For example, scale 0.99, target 1,
        // zhengfa 0.03 and deltaTime 0.5 give 1.005, which is clamped to 1. The flag is then
        // cleared, so the next frame targets changwen again.
        if (this.speed > 0f)
        {
            if (height > this.dangqianwendu)
            {
                height = this.dangqianwendu;
                this.jiujing = false;
            }
        }
        else if (height < this.dangqianwendu)
        {
            height = this.dangqianwendu;
            this.jiujing = false;
        }
        this.kedu.localScale = new Vector3(this.kedu.localScale.x, height, this.kedu.localScale.z);

        // While the object is on the pick layer with mouseState 1, gravity is off and velocity is
        // zeroed so it stays under the cursor.
        if (this.gmeObjMain.layer == LayerMask.NameToLayer("labObjPick") && Lab3D.mouseState == 1)
        {
            if (this.labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                this.labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                this.labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
            }
        }
        else if (this.labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            this.labObj.gmeObj.GetComponent<Rigidbody>().useGravity = this.labObj.isUseGravity;
            // Keeps only vertical velocity, so a released object can fall but not drift sideways.
            this.labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, this.labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0f);
        }

        // Only Y follows gmeFollow; the canvas keeps its own X and Z.
        this.gmeCanvasShow.transform.position = new Vector3(this.gmeCanvasShow.transform.position.x, this.gmeFollow.transform.position.y, this.gmeCanvasShow.transform.position.z);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateLinkByPropertys()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateLinkToPropertys()
    {
        // Publishes the current world position as the link point that other objects attach to.
        this.labObj.linkToPropertys[0].position = this.labObj.gmeObj.transform.position;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateTransFormForLink()
    {
        foreach (Lab3D.LinkedTo linkedTo in this.labObj.linkedTos)
        {
            this.labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
            // Each link overwrites the position, so with several links the last one in the list
            // decides the result. Sleep stops the rigidbody from working against the teleport.
            this.labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnTriggerEnter(Collider other)
    {
        if (other.name == "水柱")
        {
            this.dangqianwendu = this.changwen;
            this.jiujing = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnTriggerExit(Collider other)
    {
        if (other.name == "水柱")
        {
            // Leaving the 水柱 trigger starts the move toward lenshuiwendu on the next Update.
            this.jiujing = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick()
    {
    }
}
