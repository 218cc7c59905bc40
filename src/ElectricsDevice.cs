/*
 * A circuit-lab scene object that ties a 3D model to the electrical simulation. Awake renames the
 * object, strips its physics bodies and registers a LabObject with position limits taken from the
 * desktop bounds. It then asks the subclass (through InitCircuit) for its circuit nodes and cells
 * and builds one terminal record per node from children named jiexianzhu_0, jiexianzhu_1 and so
 * on. Update runs the subclass hook, switches the rigidbody between frozen and free according to
 * the layer and mouse state, and clamps position and velocity. Subclasses override the virtual
 * hooks for circuit setup, per-frame reaction and property-panel exchange, and show text on an
 * optional ParamText TextMesh.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

using Lab.Electrics.Kernel;



public class ElectricsDevice : MonoBehaviour
{
    public string TypeName;
    /// <summary>
    /// Scene-wide circuit runner taken from the CircuitRun object in Awake; the delete action,
    /// terminal presses and cell removal all go through it.
    /// </summary>
    protected RunElectrics_S RunElectrics;
    void Reset()
    {
        // Derives the type name from the object name: "__Battery(Clone)" loses both leading
        // underscores and the suffix, giving "Battery". A TypeName already set in the inspector is
        // kept.
        string typename = name;
        while (typename.StartsWith("_"))
        {
            typename = typename.Substring(1);
        }
        int index0 = typename.IndexOf("(Clone)");
        if(index0 >= 0)
        {
            typename = typename.Substring(0, index0);
        }
        if(string.IsNullOrEmpty(TypeName) )
        {
            TypeName=typename;
        }
    }
    /// <summary>
    /// 电路单元列表
    /// </summary>
    public CircuitCell[] cells;
    /// <summary>
    /// 电路结点列表
    /// </summary>
    public CircuitNode[] nodes;

    /// <summary>
    /// 物体的参数信息
    /// </summary>
    public LabObject labObj;

    /// <summary>
    /// Horizontal bounds copied from the desktop when a TranslateControler exists, otherwise all
    /// zero; they become the LabObject position limits.
    /// </summary>
    private float minX, minZ;
    private float maxX, maxZ;
    void Awake()
    {
        GameObject run = GameObject.Find("CircuitRun");
        if (run == null)
        {
            Debug.LogError("CircuitRun not found");
        }
        RunElectrics = run.GetComponent<RunElectrics_S>();

        //删除
        ElecOperationItem delElecOperationItem = new ElecOperationItem();
        delElecOperationItem.Caption = "删除";
        delElecOperationItem.IsEnable = true;
        delElecOperationItem.OnAction += RunElectrics.DeleteSelecteElecDevOrElecWire;

        // The panel is created here, so PropertyPanelViewModel is null until Awake has run.
        PropertyPanelViewModel = new ElectricsDevicePropertyPanel();

        PropertyPanelViewModel.OperationItems.Add(delElecOperationItem);

        // The shared counter makes each name unique, e.g. "Battery_7"; Reset reads name, so it
        // strips this same pattern.
        name = TypeName + "_" + Lab3D.ObjNameNO++;

        // The root body and any bodies on children whose names start with "jiexianzhu" are removed
        // at once, which keeps the device from being simulated as a free physics object.
        if (gameObject.GetComponent<Rigidbody>() != null)
        {
            DestroyImmediate(gameObject.GetComponent<Rigidbody>());
        }

        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            if (gameObject.transform.GetChild(i).gameObject.name.StartsWith("jiexianzhu"))
            {
                Rigidbody[] rigidbodies = gameObject.transform.GetChild(i).gameObject.GetComponents<Rigidbody>();
                if (rigidbodies != null)
                {
                    foreach (var r in rigidbodies)
                    {
                        DestroyImmediate(r);
                    }
                }
            }
        }

        labObj = new LabObject();

        labObj.gmeObj = gameObject;
        labObj.name = base.name;
        labObj.parentName = string.Empty;
        // The prefab path is built from TypeName, so TypeName must match the prefab's file name.
        labObj.prefabName = Lab3D.ResPath_ElectricsObjects + "/" + TypeName;
        labObj.type = TypeName;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = false;
        labObj.isRigidbody = false;
        labObj.isUseGravity = false;
        labObj.isKinematic = false;

        TranslateControler tc = GetComponent<TranslateControler>();
        if (tc != null)
        {
            tc.Min.x = minX = Lab3D.labScene.desktopMin.x;
            tc.Max.x = maxX = Lab3D.labScene.desktopMax.x;
            tc.Min.z = minZ = Lab3D.labScene.desktopMin.z;
            tc.Max.z = maxZ = Lab3D.labScene.desktopMax.z;
        }
        else
        {
            minX = maxX = minZ = maxZ = 0f;
        }

        labObj.limitPXType = 2;
        labObj.limitPYType = 1;
        labObj.limitPZType = 2;
        labObj.limitMinPosition = new Vector3(minX,Lab3D.labScene.desktopMin.y, minZ );
        labObj.limitMaxPosition = new Vector3(maxX, Lab3D.labScene.desktopMax.y, maxZ);

        labObj.limitEXType = 1;
        labObj.limitEYType = 0;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        labObj.limitVXType = 1;
        labObj.limitVYType = 1;
        labObj.limitVZType = 1;
        labObj.limitMinVelocity = Vector3.zero;

        labObj.limitAVXType = 1;
        labObj.limitAVYType = 1;
        labObj.limitAVZType = 1;
        labObj.limitMinAngleVelocity = Vector3.zero;

        labObj.isSeparateXZ = true;

        Lab3D.labObjs.Add(labObj);

        // InitCircuit must fill nodes before the terminal array is sized from it. Each node index
        // i needs a child named "jiexianzhu_i", because its position is read straight away.
        InitCircuit();
        if (nodes == null)
        {
            nodes = new CircuitNode[0];
        }

        jxzInfos = new ElectricsDeviceJieXianZhuInfo[nodes.Length];
        for (int i = 0; i < jxzInfos.Length; i++)
        {
            jxzInfos[i] = new ElectricsDeviceJieXianZhuInfo();
            jxzInfos[i].DeviceObjcet = gameObject;
            jxzInfos[i].gmeJieXianZhu = Lab3D.GetChildGameObjectByName(gameObject, "jiexianzhu_" + i);
            jxzInfos[i].iNumber = i;
            jxzInfos[i].Node = nodes[i];
            // Points[0] holds the terminal's world position; OnPressDownJieXianZhu refreshes it
            // before every use.
            jxzInfos[i].Points.Add(jxzInfos[i].gmeJieXianZhu.transform.position);
        }

        Transform paramText = transform.Find("ParamText");//参数字体的上级目录
        if( paramText!=null)
        {
            gmeObjParamText = paramText.gameObject;
        }
        if (gmeObjParamText != null)
        {
            meshParamText = gmeObjParamText.GetComponent<TextMesh>();
        }

        // Clears the parameter text through the overridable SetParamText and then applies the
        // serialized isShowParam flag to the label's visibility.
        SetParamText();
        SetShowParam(isShowParam);
    }


    /// <summary>
    /// Walks the hierarchy depth-first and halves _GlossMapScale on every Standard-shader material,
    /// e.g. 0.8 becomes 0.4. Reading MeshRenderer.materials gives per-renderer material instances,
    /// so shared assets are left unchanged.
    /// </summary>
    void SetSmoothnessForChildren(Transform sub_transform)
    {
        MeshRenderer smesh = sub_transform.gameObject.GetComponent<MeshRenderer>();
        if (smesh != null)
        {
            for (int i = 0; i < smesh.materials.Length; i++)
            {
                if (smesh.materials[i].shader.name == "Standard")
                {
                    smesh.materials[i].SetFloat("_GlossMapScale", smesh.materials[i].GetFloat("_GlossMapScale") * 0.5f);
                }
            }
        }
        for (int i = 0; i < sub_transform.childCount; i++)
        {
            SetSmoothnessForChildren(sub_transform.GetChild(i));
        }
    }

    // Use this for initialization
    public virtual void Start()
    {
        // Resets the rotation before applying eulerAngles0, so the stored angles are absolute and
        // not added to the prefab's own rotation.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        // Awake sets isRigidbody to false, so this branch runs only if something changes the flag
        // between Awake and Start.
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic =labObj.isKinematic;
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        Debug.Log("1:");
    }

    /// <summary>
    /// Requires a TranslateControler; it re-enables the controller with the FREE limit type and
    /// refreshes it.
    /// </summary>
    public void TcChange()
    {
        TranslateControler tc = GetComponent<TranslateControler>();
        tc.enabled = true;
        tc.LimitType = TranslateLimitType.FREE;
        tc.Refresh();
    }
    // Update is called once per frame
    protected virtual void Update()
    {
        // The subclass hook runs before physics handling and clamping each frame.
        AfterCircuitUpdate();

        // While the device is on the AccessoryObjects layer and mouseState is 1, the body is made
        // kinematic and stopped so it cannot fall or drift.
        if (gameObject.layer == LayerMask.NameToLayer("AccessoryObjects") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
            }
        }
        else if (labObj.gmeObj != null)
        {
            Rigidbody rigidbody = labObj.gmeObj.GetComponent<Rigidbody>();
            if (rigidbody != null)
            {
                rigidbody.isKinematic = false;
                rigidbody.useGravity = labObj.isUseGravity;
                // Otherwise horizontal velocity is zeroed every frame but vertical velocity is
                // kept, so gravity (when enabled) can still act.
                rigidbody.velocity = new Vector3(0f, rigidbody.velocity.y, 0f);
            }
        }
        //超出了限制范围就固定该位置
        Lab3D.FixPosition(labObj);
        //超出了限制力度范围就固定该速度
        Lab3D.FixVelocity(labObj);
    }

    void OnDestroy()
    {
        if (cells != null)
        {
            // Cells leave the shared circuit only when the device owns some; an empty array means
            // nothing was registered.
            if (cells.Length == 0) return;
            RunElectrics.Circuit.RemoveCell(cells);
        }
    }
    /// <summary>
    /// 设置设备初始化时建立的电路信息
    /// </summary>
    protected virtual void InitCircuit()
    {
        // The default gives a device with no terminals, so Awake builds an empty terminal array.
        nodes = new CircuitNode[0];
        cells = new CircuitCell[0];
    }

    protected virtual void AfterCircuitUpdate()
    {
    }

    /// <summary>
    /// 更新物体属性
    /// </summary>
    protected virtual void SetPropertyPanel()
    {
    }
    /// <summary>
    /// 设置对话框打开前收到的消息（RunElectrics_S.ElecSetting）：更新面板显示的值
    /// </summary>
    void Refresh()
    {
        // Subclasses put their current values into the panel by overriding SetPropertyPanel.
        SetPropertyPanel();
    }
    /// <summary>
    /// 应用属性面板属性
    /// </summary>
    protected virtual void ApplyPropertyPanel()
    {
    }
    /// <summary>
    /// One terminal record per circuit node, index-matched with nodes and filled in Awake; it stays
    /// null before then.
    /// </summary>
    ElectricsDeviceJieXianZhuInfo[] jxzInfos;

    /// <summary>
    /// 按下假管线的连接点D连接杆的方法
    /// </summary>
    /// <param name="number"></param>
    public void OnPressDownJieXianZhu(int number, System.Func<Vector3[]> vts)
    {
        // Rejects indices at or beyond the node count, including when nodes is null.
        if (number >= (nodes?.Length ?? 0))
        {
            Debug.Log(name + ",no点个数不对");
            return;
        }

        // vts is only checked for null here and is not called.
        if (vts == null)
        {
            Debug.Log(name + "冲突部件函数未实现");
            return;
        }
        var jxz = jxzInfos[number];

        // The device may have moved since Awake, so the terminal's current world position is
        // stored before the runner starts a wire from it.
        jxz.Points[0] = jxz.gmeJieXianZhu.transform.position;

        RunElectrics.OnMouseDownJieXianZhu(jxz);
    }

    /// <summary>
    /// 转动旋钮
    /// </summary>
    /// <param name="flag"></param>
    /// <param name="gear"></param>
    /// <param name="isLow">高低档属性</param>
    public virtual void TrunXuanNiu(string flag, int gear, bool isLow)
    {

    }

    /// <summary>
    /// 转动按钮
    /// </summary>
    /// <param name="flag"></param>
    /// <param name="isOn"></param>
    public virtual void TrunAnNiu(string flag, bool isOn)
    {

    }
    /// <summary>
    /// 转动拉杆
    /// </summary>
    /// <param name="flag"></param>
    /// <param name="angle"></param>
    public virtual void TrunLaGan(string flag, float angle)
    {

    }

    /// <summary>
    /// Holds the delete action added in Awake; subclasses fill the rest through SetPropertyPanel
    /// and ApplyPropertyPanel.
    /// </summary>
    public ElectricsDevicePropertyPanel PropertyPanelViewModel { get; private set; }




    ///元件的参数信息
    ///电流、下一个节点电压、电压、电阻等
    ///前三个需要元件自身获取并显示



    public bool isShowParam;
    public bool isShowMsg;


    //参数
    public string strParam;
    //消息
    public string strMsg;

    public bool IsShowParam()
    {
        return isShowParam;
    }

    public bool IsShowMsg()
    {
        return isShowMsg;
    }

    /// <summary>
    /// The label object stays active while either the parameter flag or the message flag is on.
    /// </summary>
    public void SetShowParam(bool show)
    {
        isShowParam = show;
        UpdateText();

        if (gmeObjParamText != null)
        {
            gmeObjParamText.SetActive(isShowParam || isShowMsg);
        }
    }
    public void SetShowMsg(bool show)
    {
        isShowMsg = show;
        UpdateText();

        if (gmeObjParamText != null)
        {
            gmeObjParamText.SetActive(isShowParam || isShowMsg);
        }
    }
    /// <summary>
    /// Null becomes an empty string so that UpdateText can always concatenate.
    /// </summary>
    protected void SetParamText(string text)
    {
        if (text == null)
            text = string.Empty;
        strParam = text;
        UpdateText();
    }

    /// <summary>
    /// Subclasses override this to build their own parameter text; Awake calls it once.
    /// </summary>
    protected virtual void SetParamText()
    {
        SetParamText(string.Empty);
    }
    protected void SetMsgText(string text)
    {
        if (text == null)
            text = string.Empty;
        strMsg = text;
        UpdateText();
    }


    /// <summary>
    /// Does nothing when there is no TextMesh.
    /// </summary>
    protected void SetTextColor(Color col)
    {
        if (meshParamText == null) return;
        meshParamText.color = col;
    }
    /// <summary>
    /// Found under the child "ParamText" in Awake if not assigned; the TextMesh is read from it.
    /// </summary>
    public GameObject gmeObjParamText;
    public TextMesh meshParamText;
    public Color meshcolor;

    
    /// <summary>
    /// 更新三维模型上的显示文字
    /// </summary>
    void UpdateText()
    {
        // The message comes before the parameter with no separator, e.g. message "ON" and
        // parameter "1.5V" show as "ON1.5V". Nothing happens without a TextMesh.
        if (meshParamText != null)
        {
            string text = string.Empty;
            if (isShowMsg)
            {
                text += strMsg;
            }
            if (isShowParam)
            {
                text += strParam;
            }

            meshParamText.text = text;
        }
    }

    /// <summary>
    /// Returns null for a bad index or before Awake has built the array; callers must check.
    /// </summary>
    public ElectricsDeviceJieXianZhuInfo GetJieXianZhuInfo(int index)
    {
        if (jxzInfos==null ||index < 0 || index >= jxzInfos.Length)
            return null;
        return jxzInfos[index];
    }
}
