/*
 * Turns a knob's handle to a stored angle for each gear around one chosen local axis, and reports
 * each gear step to the ElectricsDevice above it. Awake finds the device and the handle, which is
 * the child "Bone001" or else the knob's own transform. It then forces Gear into the range of
 * GearAngle and applies that gear's angle. SetGear, TrunLow and TrunHigh change Gear and redraw it
 * through UpdateGearModel. The two step methods share Lab3D.isMouseCtrlButton: each call that gets
 * past the modal check sets it, and any later step call returns false while it stays set.
 */
using UnityEngine;

public class ElectricsDeviceXuanNiu_S : MonoBehaviour
{

    public float[] GearAngle; //档位需要旋转的角度 切换时需要修改
    public enum RotateAxisEnum
    { X, Y, Z }
    public RotateAxisEnum RotateAxis;
    public int Gear = 0;
    ElectricsDevice device;
    Transform handle;
    void Awake()
    {
        // If no ElectricsDevice is found, only a log line is written, and the knob still turns but
        // reports to no device.
        device = transform.GetComponentInParent<ElectricsDevice>();
        if (device == null)
        {
            Debug.Log(transform.parent.name + "的" + name + "的控制旋钮名称为Bone001");
        }

        handle = transform.Find("Bone001");

        if (handle == null)
            handle = transform;

        // A null or empty table becomes a single gear at angle 0, so GearAngle[Gear] always has an
        // index, and a Gear of 5 with three angles is cut to 2.
        if (GearAngle == null || GearAngle.Length == 0)
        {
            GearAngle = new float[1];
        }
        if (Gear < 0)
        {
            Gear = 0;
        }
        else if (Gear >= GearAngle.Length)
        {
            Gear = GearAngle.Length - 1;
        }

        UpdateGearModel();
    }
    /// <summary>
    /// 设置当前档位和旋钮角度
    /// </summary>
    /// <param name="a"></param>
    public void SetGear(int a)
    {
        // An out-of-range gear is ignored without notice, and unlike the step methods this neither
        // checks the Lab3D flags nor notifies the device.
        if (a > GearAngle.Length - 1)
        {
            return;
        }

        if (a < 0)
        {
            return;
        }

        Gear = a;
        UpdateGearModel();
    }

    public bool TrunLow()
    {
        if (Lab3D.iShowModalLevel > 0)
        {
            return false;
        }

        if (Lab3D.isMouseCtrlButton)
        {
            return false;
        }

        // The flag is set before the lowest-gear check, so a refused step at gear 0 still claims
        // it.
        Lab3D.isMouseCtrlButton = true;

        if (Gear == 0)
        {
            return false;
        }

        Gear--;
        UpdateGearModel();
        if (device != null)
        {
            // The third argument is true for a step down and false for a step up.
            device.TrunXuanNiu(name, Gear, true);
        }

        return true;
    }

    public bool TrunHigh()
    {
        if (Lab3D.iShowModalLevel > 0)
        {
            return false;
        }

        if (Lab3D.isMouseCtrlButton)
        {
            return false;
        }

        Lab3D.isMouseCtrlButton = true;

        if (Gear >= GearAngle.Length - 1)
        {
            return false;
        }

        Gear++;
        UpdateGearModel();

        if (device != null)
        {
            device.TrunXuanNiu(name, Gear, false);
        }
        return true;
    }

    void UpdateGearModel()
    {
        if (handle == null)
            return;

        // Only the selected axis is replaced, and the other two keep their current local Euler
        // values, so with RotateAxis Y and GearAngle {0, 90} at gear 1 the handle gets y = 90.
        Vector3 q = handle.localEulerAngles;
        float x = RotateAxis == RotateAxisEnum.X ? GearAngle[Gear] : q.x;
        float y = RotateAxis == RotateAxisEnum.Y ? GearAngle[Gear] : q.y;
        float z = RotateAxis == RotateAxisEnum.Z ? GearAngle[Gear] : q.z;
        handle.localRotation = Quaternion.Euler(x, y, z);

    }
}
