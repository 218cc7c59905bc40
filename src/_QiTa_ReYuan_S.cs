/*
 * Registers a lab object that has a spotlight and two glowing meshes, and keeps their brightness
 * and colours in step with the object's fSwitch1 value. Awake records the name, initial transform,
 * physics settings and a one-entry menu into a LabObject. It adds that LabObject to Lab3D.labObjs
 * and the game object to ElectricsCommon.QiTa_ReYuans. Start re-places the object and applies the
 * lighting once. Update reapplies the lighting only when fSwitch1 has moved away from the last
 * applied value. Setup is deferred while ShowLine.IsCreating is set.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class _QiTa_ReYuan_S : MonoBehaviour
{
    public Light Spotlight;
    public GameObject gmeDianReSi;
    public GameObject gmeFanSheJing;
    private LabObject labObj;
    /// <summary>
    /// Last fSwitch1 value pushed to the light and materials; Update compares against it to skip
    /// redundant rewrites.
    /// </summary>
    private float oldSwitch1;
    /// <summary>
    /// Set when Awake or Start skipped setup during ShowLine.IsCreating; Update then replays both
    /// once the flag clears.
    /// </summary>
    private bool IsVRCreating;

    [MethodImpl(MethodImplOptions.NoInlining)]
public _QiTa_ReYuan_S()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
private void Awake()
    {
        Rigidbody body;
        if (ShowLine.IsCreating)
        {
            IsVRCreating = true;
            return;
        }
        this.labObj = new LabObject();
        this.labObj.gmeObj = base.gameObject;
        // The counter is read and then advanced, hence the minus one in the show name.
        this.labObj.name = "QiTa_ReYuan_S" + Lab3D.ObjNameNO++.ToString();
        this.gameObject.name = this.labObj.name;
        this.labObj.showName = "热源" + (Lab3D.ObjNameNO - 1);
        this.labObj.parentName = string.Empty;
        this.labObj.prefabName = "QiTa_ReYuan_S";
        this.labObj.position0 = base.transform.position;
        this.labObj.eulerAngles0 = base.transform.eulerAngles;
        this.labObj.scale0 = base.transform.localScale;
        this.labObj.isCastShadows = true;
        this.labObj.isSeparateXZ = true;
        body = this.labObj.gmeObj.GetComponent<Rigidbody>();
        if (body != null)
        {
            this.labObj.isRigidbody = true;
            this.labObj.isUseGravity = body.useGravity;
            this.labObj.isKinematic = body.isKinematic;
            this.labObj.mass = body.mass;
        }
        else
        {
            labObj.isRigidbody = false;
            this.labObj.isUseGravity = false;
            this.labObj.isKinematic = false;
            this.labObj.mass = 1f;
        }
        this.labObj.limitVXType = 1;
        this.labObj.limitVYType = 2;
        this.labObj.limitVZType = 1;
        this.labObj.limitMinVelocity = new Vector3(0f, -10f, 0f);
        this.labObj.limitMaxVelocity = new Vector3(0f, 0f, 0f);
        this.labObj.fSwitch1 = 1f;
        this.labObj.isMenuEnable = true;
        this.labObj.labMenu = new LabMenu();
        this.labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        this.labObj.labMenu.iCount = 1;
        this.labObj.labMenu.strMenu = new string[1];
        this.labObj.labMenu.iMenuState = new int[1];
        this.labObj.labMenu.isShowing = false;
        this.labObj.labMenu.strMenu[0] = "操作菜单";
        this.labObj.labMenu.iMenuState[0] = 2;
        this.labObj.settingDialogName = "5CA88A70353E58A572D1DBA5DE3054AA";
        Lab3D.labObjs.Add(this.labObj);
        ElectricsCommon.QiTa_ReYuans.Add(this.gameObject);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
private void Start()
    {
        if (ShowLine.IsCreating)
        {
            IsVRCreating = true;
            return;
        }
        // The live height is pinned to 0 here, while x and z come from the position recorded in
        // Awake.
        this.labObj.gmeObj.transform.position = new Vector3(this.labObj.position0.x, 0f, this.labObj.position0.z);
        this.labObj.gmeObj.transform.rotation = Quaternion.identity;
        this.labObj.gmeObj.transform.Rotate(this.labObj.eulerAngles0);
        this.labObj.gmeObj.transform.localScale = this.labObj.scale0;
        this.Spotlight.intensity = 4.5f * this.labObj.fSwitch1;
        // With fSwitch1 at 1 this gives 0, and at 0 it gives 0.5; the check below raises anything
        // under 0.5, so switch values from 0 to 1 all end at a grey of 0.5.
        float fGrey = 0.5f * (1f - this.labObj.fSwitch1);
        if (fGrey < 0.5f)
        {
            fGrey = 0.5f;
        }
        // Reading .material gives this renderer its own material instance, so these colour changes
        // stay on this object.
        this.gmeDianReSi.GetComponent<MeshRenderer>().material.color = new Color(fGrey, fGrey, fGrey);
        // The _LiangdiaoColor channels scale linearly with fSwitch1; for example, 0.5 gives (0.5,
        // 0.129, 0.129).
        this.gmeDianReSi.GetComponent<MeshRenderer>().material.SetColor("_LiangdiaoColor", new Color(1f * this.labObj.fSwitch1, 0.2573529f * this.labObj.fSwitch1, 0.2573529f * this.labObj.fSwitch1));
        this.gmeFanSheJing.GetComponent<MeshRenderer>().material.SetColor("_LiangdiaoColor", new Color(0.65f * this.labObj.fSwitch1, 0.186397f * this.labObj.fSwitch1, 0.186397f * this.labObj.fSwitch1));
        this.oldSwitch1 = this.labObj.fSwitch1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
private void Update()
    {
        if (IsVRCreating)
        {
            if (ShowLine.IsCreating)
            {
                return;
            }
            IsVRCreating = false;
            Awake();
            Start();
            return;
        }
        // Changes of 0.001 or less are ignored, so materials are rewritten only when the switch
        // value actually moves.
        if (Mathf.Abs(this.oldSwitch1 - this.labObj.fSwitch1) <= 0.001f)
        {
            return;
        }
        this.oldSwitch1 = this.labObj.fSwitch1;
        this.Spotlight.intensity = 4.5f * this.labObj.fSwitch1;
        float fGrey = 0.5f * (1f - this.labObj.fSwitch1);
        if (fGrey < 0.5f)
        {
            fGrey = 0.5f;
        }
        this.gmeDianReSi.GetComponent<MeshRenderer>().material.color = new Color(fGrey, fGrey, fGrey);
        this.gmeDianReSi.GetComponent<MeshRenderer>().material.SetColor("_LiangdiaoColor", new Color(1f * this.labObj.fSwitch1, 0.2573529f * this.labObj.fSwitch1, 0.2573529f * this.labObj.fSwitch1));
        this.gmeFanSheJing.GetComponent<MeshRenderer>().material.SetColor("_LiangdiaoColor", new Color(0.65f * this.labObj.fSwitch1, 0.186397f * this.labObj.fSwitch1, 0.186397f * this.labObj.fSwitch1));
    }
}
