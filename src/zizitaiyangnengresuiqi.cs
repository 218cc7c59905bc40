/*
 * Runs one Unity lab model whose gauge (the y scale of kedu) eases each frame toward a target
 * value. Awake registers a LabObject with Lab3D, and Start sets up the scene camera and reapplies
 * the stored transform. Update picks wendu from the names of colliders touching the model, kept in
 * lst by the contact callbacks. While the model is on layer 8 and mouseState is 1, Update either
 * resets the target to changwen or calls DependWDJ, which maps the model's position to a target
 * and a prompt. buttonclick and fun, run after a 5-second iTween, show the sun, rename shuib and
 * shuiw, and lock and then restore the boli x limits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class zizitaiyangnengresuiqi : MonoBehaviour
{
    /// <summary>
    /// Start records these values.
    /// </summary>
    Vector3 initPosition, initBoli1Position, initBoli2Position, initScale;
    public Transform kedu;
    public Transform shuiw;
    public Transform shuib;
    public GameObject sun;
    public Transform boli1,boli2;
    private string cldname;
    /// <summary>
    /// Holds the names of the colliders and triggers in contact with the model. Each enter adds a
    /// name and each exit removes one matching entry, so duplicates are kept.
    /// </summary>
    ArrayList lst = new ArrayList();
    /// <summary>
    /// The possible values of wendu. changwen is the resting value, and it is also the start value
    /// of dangqianwendu.
    /// </summary>
    private float reshuiwendu = 60f;
    private float wenshuiwendu = 45f;
    private float lenshuiwendu = 25f;
    private float changwen = 37f;
    /// <summary>
    /// dangqianwendu is the value that kedu's y scale eases toward. wendu is the value chosen in
    /// Update from lst.
    /// </summary>
    private float dangqianwendu;
    private float wendu;
    private float speed;
    private bool isSun = false;
    [HideInInspector]private GameObject gmeObjMain;
    [HideInInspector]private LabObject labObj;

    /// <summary>
    /// Set once the message panel has been seen active. The next frame with mouseState 1 then hides
    /// the panel and clears this flag.
    /// </summary>
    private bool isSetTiShiFalse;
    private void Awake()
    {
        //初始化labObj
        {
            // The rename to a counter-based name keeps later lookups from matching another copy.
            gmeObjMain = this.gameObject;
            gmeObjMain.name = "模型" + Lab3D.ObjNameNO++;
            labObj = new LabObject();
            labObj.prefabName = "光热屋顶-自主太阳能热水器（示教版）";
            labObj.type = "玻璃钢模型";

            labObj.position0 = transform.position;

            labObj.eulerAngles0 = transform.eulerAngles;

            labObj.scale0 = transform.localScale;

            labObj.gmeObj = this.gmeObjMain;

            labObj.parentName = string.Empty;
            labObj.isRigidbody = true;
            labObj.isKinematic = false;
            labObj.isUseGravity = false;
            labObj.name = gmeObjMain.name;
            labObj.isCastShadows = true;

            // Position limits for the model: x from -0.75 to 0.75 and y from 0.01 to 0.43.
            labObj.limitMinPosition = new Vector3(-0.75f, 0.01f, 0);
            labObj.limitMaxPosition = new Vector3(0.75f, 0.43f, 0);
            labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            labObj.limitEXType = 0;
            labObj.limitEYType = 0;
            labObj.limitEZType = 0;



            //联动

            Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();
            linkToProperty.linkType = string.Empty;
            linkToProperty.linkNameSW = string.Empty;
            linkToProperty.position = new Vector3(0, 0, 0);
            linkToProperty.ry = 0.026f; //y轴旋转的速度系数
            linkToProperty.ryRevType = 1; //1正向0负向
            linkToProperty.yRevType = 1;//1正向0负向
            linkToProperty.rangeMin.y = 0.01f;//y轴高度小于多少时转
            labObj.linkToPropertys.Add(linkToProperty);

            // Lab3D keeps this entry in its shared list.
            Lab3D.labObjs.Add(labObj);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        //场景设置
        {
            Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
            Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
            Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
            Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f);
            Lab3D.currentSceneName = "光热屋顶";
            Lab3D.currentSceneTitleName = "光热屋顶——自主太阳能热水器";
            Lab3D.currentSceneNotesName = "2016竞赛_光热屋顶—自主太阳能热水器";
            Lab3D.titleNamePY = "光热屋顶";
            Lab3D.labScene.iniTCamrea(GameObject.Find("默认摄像机").GetComponent<Camera>(), 1);
        }

        //自定义
        initPosition = transform.position;

        initBoli1Position = boli1.position;
        initBoli2Position = boli2.position;
        initScale = kedu.localScale;

        //加载labObj属性
        {
            // Starts from the identity rotation before Rotate, so the rotation recorded in Awake
            // is applied exactly rather than added to the current one.
            labObj.gmeObj.transform.position = labObj.position0;
            labObj.gmeObj.transform.rotation = Quaternion.identity;
            labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
            labObj.gmeObj.transform.localScale = labObj.scale0;
            if (labObj.isRigidbody)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
            }
            Lab3D.FixPosition(labObj);
            // UpdateLinkByPropertys does nothing. UpdateLinkToPropertys copies the position into
            // the single link entry that Awake added.
            UpdateLinkByPropertys();

            UpdateLinkToPropertys();
        }

        // Starts with the sun hidden and the target at changwen, so the gauge does not move at
        // first.
        sun.SetActive(false);
        dangqianwendu = changwen;
        isSun = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(isSetTiShiFalse)
        {
            if(Lab3D.mouseState == 1)
            {
                TiShiCtrl.instance.SetGmeMessageFalse();
                isSetTiShiFalse = false;
            }
        }
        else if(TiShiCtrl.instance.gmePanelBody.activeSelf)
        {
            isSetTiShiFalse = true;
        }

        // Checked in priority order. For example, if lst holds both "qie" and "weboli1", wendu is
        // 25, not 45.
        if(lst.IndexOf("baibanguanxx4") >= 0)
        {
            wendu = reshuiwendu;
        }
        else if(lst.IndexOf("qie") >= 0)
        {
            wendu = lenshuiwendu;
        }
        else if(lst.IndexOf("weboli1") >= 0)
        {
            wendu = wenshuiwendu;
        }
        else
        {
            wendu = changwen;
        }

        // isSun is cleared here, so the flag set by buttonclick lasts only until the next frame
        // that passes this check.
        if (gmeObjMain.layer == 8 && Lab3D.mouseState == 1)
        {
            if(wendu == changwen)
            {
                if (TiShiCtrl.instance.gmePanelBody.activeSelf && !isSun)
                {
                    TiShiCtrl.instance.SetGmeMessageFalse();
                }
                dangqianwendu = changwen;
            }
            else
            {
                DependWDJ();
            }
            isSun = false;
        }

        // The speed is one third of the remaining gap per second, so the approach slows as the
        // gauge nears the target. For example, from 37 toward 60 the speed is about 7.67, and with
        // a frame time of 0.02 the gauge moves about 0.153. The clamps below stop any overshoot,
        // and when speed is 0 the else branch leaves d at the target.
        speed = (dangqianwendu - kedu.localScale.y) / 3;
        float d = kedu.localScale.y + speed * Time.deltaTime;
        if (speed > 0)
        {
            if (d > dangqianwendu)
            {
                d = dangqianwendu;
            }
        }
        else
        {
            if (d < dangqianwendu)
            {
                d = dangqianwendu;
            }
        }
        kedu.localScale = new Vector3(kedu.localScale.x, d, kedu.localScale.z);
    }
    /// <summary>
    /// Two mirrored x bands, -0.32 to -0.138 and 0.142 to 0.32, are checked against the height B
    /// below 0.335. When B is between 0.0105 and 0.015 the target is exactly wendu. Above or below
    /// that range, the target is shifted 0.1 toward changwen (25 becomes 25.1, 60 becomes 59.9).
    /// The narrow edge bands act only when B is between 0.01 and 0.015. Any other position leaves
    /// dangqianwendu unchanged.
    /// </summary>
    public void DependWDJ()
    {
        Vector3 rotate = (gmeObjMain.transform.position);
        float A = rotate.x;
        float B = rotate.y;
        if (A > -0.32f && A < -0.138f)
        {
            if (B < 0.335f)
            {
                if (B > 0.015f)
                {
                    if (!isSun)
                    {
                        TiShiCtrl.instance.TiShiMessageSet("额温度永变，请先打开临时太阳！");
                    }
                    if (wendu == lenshuiwendu)
                    {
                        dangqianwendu = wendu + 0.1f;
                    }
                    else
                    {
                        dangqianwendu = wendu - 0.1f;
                    }
                }
                else if (B > 0.0105f)
                {
                    if (!isSun)
                    {
                        TiShiCtrl.instance.SetGmeMessageFalse();
                    }
                    dangqianwendu = wendu;
                }
                else
                {
                    // CameraMain_S.IsChange also suppresses this prompt.
                    if (!CameraMain_S.IsChange && !isSun)
                    {
                        TiShiCtrl.instance.TiShiMessageSet("气温永变，请先关闭临时太阳！");
                    }
                    if (wendu == lenshuiwendu)
                    {
                        dangqianwendu = wendu + 0.1f;
                    }
                    else
                    {
                        dangqianwendu = wendu - 0.1f;
                    }
                }
            }
        }
        else if ((A > -0.335f && A <= -0.32f) || (A >= -0.138f && A < -0.13f))
        {
            // In the edge strips, only this height window changes the target. Positions outside it
            // keep the previous target.
            if (B > 0.01f && B < 0.015f)
            {
                if (!isSun)
                {
                    TiShiCtrl.instance.TiShiMessageSet("请打开临时太阳！");
                }
                if (wendu == lenshuiwendu)
                {
                    dangqianwendu = wendu + 0.1f;
                }
                else
                {
                    dangqianwendu = wendu - 0.1f;
                }
            }
        }
        else if (A > 0.142f && A < 0.32f)
        {
            if (B < 0.335f)
            {
                if (B > 0.015f)
                {
                    if (!isSun)
                    {
                        TiShiCtrl.instance.TiShiMessageSet("额温度永变，请先打开临时太阳！");
                    }
                    if (wendu == lenshuiwendu)
                    {
                        dangqianwendu = wendu + 0.1f;
                    }
                    else
                    {
                        dangqianwendu = wendu - 0.1f;
                    }
                }
                else if (B > 0.0105f)
                {
                    if (!isSun)
                    {
                        TiShiCtrl.instance.SetGmeMessageFalse();
                    }
                    dangqianwendu = wendu;
                }
                else
                {
                    if (!CameraMain_S.IsChange && !isSun)
                    {
                        TiShiCtrl.instance.TiShiMessageSet("气温永变，请先关闭临时太阳！");
                    }
                    if (wendu == lenshuiwendu)
                    {
                        dangqianwendu = wendu + 0.1f;
                    }
                    else
                    {
                        dangqianwendu = wendu - 0.1f;
                    }
                }
            }
        }
        else if ((A > 0.125f && A <= 0.142f) || (A >= 0.32f && A < 0.335f))
        {
            if (B > 0.01f && B < 0.015f)
            {
                if (!isSun)
                {
                    TiShiCtrl.instance.TiShiMessageSet("请打开临时太阳！");
                }
                if (wendu == lenshuiwendu)
                {
                    dangqianwendu = wendu + 0.1f;
                }
                else
                {
                    dangqianwendu = wendu - 0.1f;
                }
            }
        }
    }
    // Lab3D: UpdateLink
    public void UpdateLinkByPropertys()
    {

    }
    /// <summary>
    /// Stores the model's current position in the link entry so that linked objects can follow it.
    /// </summary>
    public void UpdateLinkToPropertys()
    {
        labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;

    }

    /// <summary>
    /// For each entry, the rigidbody is put to sleep and the model is placed at the linked position
    /// plus the offset. With several entries, the last one decides the position.
    /// </summary>
    public void UpdateTransFormForLink()
    {
        foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
            labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        lst.Add(other.name);
    }
    void OnTriggerExit(Collider other)
    {
        // Clears cldname whenever anything leaves, even if a different collider is still touching.
        cldname = string.Empty;
        lst.Remove(other.name);
    }
    private void OnCollisionEnter(Collision collision)
    {
        // Collisions also set cldname, but triggers only add to lst.
        cldname = collision.collider.name;
        lst.Add(collision.collider.name);
    }
    void OnCollisionExit(Collision collision)
    {
        cldname = string.Empty;
        lst.Remove(collision.collider.name);
    }
    public void buttonclick()
    {
        // If either boli has been moved past 0.24 outward, only isSun is cleared and a message is
        // shown. The sun's active state is left as it is.
        if (boli1.position.x < -0.24f || boli2.position.x > 0.24f)
        {
            isSun = false;
            TiShiCtrl.instance.TiShiMessageSet("自动旋转的太阳已关闭！");
        }
        else
        {
            sun.SetActive(true);
            isSun = true;
            TiShiCtrl.instance.TiShiMessageSet("自动旋转的太阳已打开，开始工作！");
            // Setting min and max to the current x freezes each boli in place until fun restores
            // the range.
            boli1.GetComponent<TCControler>().max.x = boli1.position.x;
            boli1.GetComponent<TCControler>().min.x = boli1.position.x;
            boli1.GetComponent<TCControler>().Refresh();
            boli2.GetComponent<TCControler>().max.x = boli2.position.x;
            boli2.GetComponent<TCControler>().min.x = boli2.position.x;
            boli2.GetComponent<TCControler>().Refresh();
            // The target position is the model's own current position, so the tween only waits 5
            // seconds and then calls fun by name.
            iTween.MoveTo(transform.gameObject, iTween.Hash("position", new Vector3(transform.position.x, transform.position.y, transform.position.z), "time", 5, "name", "310", "oncomplete", "fun"));
        }
    }
    private void fun()
    {
        // Gives these objects the names that Update looks for in lst. Contacts made after the
        // rename are stored under the new names.
        shuib.name = "baibanguanxx4";
        shuiw.name = "weboli1";
        sun.SetActive(false);
        TiShiCtrl.instance.SetGmeMessageFalse();
        // Restores the slide ranges: boli1 from -0.505 to -0.22 and boli2 from 0.22 to 0.505.
        boli1.GetComponent<TCControler>().max.x = -0.22f;
        boli1.GetComponent<TCControler>().min.x = -0.505f;
        boli1.GetComponent<TCControler>().Refresh();
        boli2.GetComponent<TCControler>().max.x = 0.505f;
        boli2.GetComponent<TCControler>().min.x = 0.22f;
        boli2.GetComponent<TCControler>().Refresh();
    }
    public void buttonclick2()
    {
        // Reloads the active scene by name, which restores every field and object to its start
        // state.
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
}
