/*
 * Registers a lab object that carries a spotlight with the shared scene lists, and drives the
 * spotlight from the object's switch value. Awake builds a LabObject holding the object's name,
 * initial transform, physics settings and a one-entry menu. It adds that LabObject to
 * Lab3D.labObjs and the game object to ElectricsCommon.QiTa_GuangYuans. Start then re-places the
 * object from that snapshot. While ShowLine.IsCreating is set, both are deferred, and Update
 * replays Awake and Start once the flag clears.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class _QiTa_GuanYuan_S : MonoBehaviour
{
    public Light Spotlight;
    private LabObject labObj;
    private bool IsVRCreating;

    [MethodImpl(MethodImplOptions.NoInlining)]
public _QiTa_GuanYuan_S()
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
        // The post-increment names the object with the current counter value and then advances it,
        // so the show name below subtracts one to reuse the same number.
        this.labObj.name = "QiTa_GuanYuan_S" + Lab3D.ObjNameNO++.ToString();
        this.gameObject.name = this.labObj.name;
        this.labObj.showName = "管原" + (Lab3D.ObjNameNO - 1);
        this.labObj.parentName = string.Empty;
        this.labObj.prefabName = "QiTa_GuanYuan_S";
        this.labObj.position0 = base.transform.position;
        this.labObj.eulerAngles0 = base.transform.eulerAngles;
        this.labObj.scale0 = base.transform.localScale;
        this.labObj.isCastShadows = true;
        this.labObj.isSeparateXZ = true;
        // Physics settings are copied from an attached Rigidbody when one exists; otherwise
        // non-physical defaults with mass 1 are stored.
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
            this.labObj.isRigidbody = false;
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
        this.labObj.labMenu.strMenu[0] = "5466C753";
        this.labObj.labMenu.iMenuState[0] = 2;
        this.labObj.settingDialogName = "5CA88A70353E58A572D1DBA5DE3054AA";
        Lab3D.labObjs.Add(this.labObj);
        ElectricsCommon.QiTa_GuangYuans.Add(this.gameObject);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
private void Start()
    {
        if (ShowLine.IsCreating)
        {
            IsVRCreating = true;
            return;
        }
        // Height is pinned to 0.2, while x and z come from the position recorded in Awake;
        // rotation is reset before the stored Euler angles are applied.
        this.labObj.gmeObj.transform.position = new Vector3(this.labObj.position0.x, 0.2f, this.labObj.position0.z);
        this.labObj.gmeObj.transform.rotation = Quaternion.identity;
        this.labObj.gmeObj.transform.Rotate(this.labObj.eulerAngles0);
        this.labObj.gmeObj.transform.localScale = this.labObj.scale0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
private void Update()
    {
        // Awake and Start returned early while ShowLine.IsCreating was set, so labObj stays null
        // until this replay runs.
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
        // Intensity tracks fSwitch1 every frame: a value of 1 gives 2.35 and a value of 0 turns
        // the light off.
        this.Spotlight.intensity = 2.35f * this.labObj.fSwitch1;
    }
}
