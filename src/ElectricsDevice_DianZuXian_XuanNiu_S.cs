/*
 * Holds the current gear of a rotary handle and turns a child transform to the angle listed for
 * that gear. Awake finds the parent ElectricsDevice and the handle, falling back to this
 * transform. It then clamps Gear into GearAngle's range and applies the rotation. SetGear jumps to
 * a gear without reporting it. TrunLow and TrunHigh step one gear with wrap-around, then report
 * the new gear to the device through TrunXuanNiu, passing true for down and false for up.
 */
using UnityEngine;

public class ElectricsDevice_DianZuXian_XuanNiu_S : MonoBehaviour
{
    public enum RotateAxisEnum
    {
        X = 0,
        Y = 1,
        Z = 2,
    }

    public RotateAxisEnum RotateAxis;
    /// <summary>
    /// Angle in degrees for each gear, applied on RotateAxis. Awake replaces a null or empty array
    /// with a single entry of 0.
    /// </summary>
    public float[] GearAngle;
    public int Gear;
    private ElectricsDevice device;
    private Transform handle;

    private void Awake()
    {
        device = transform.GetComponentInParent<ElectricsDevice>();
        if (device == null)
        {
            Debug.Log(transform.parent.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8786) + name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19684));
        }

        handle = transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(666));
        if (handle == null)
        {
            handle = transform;
        }

        if (GearAngle == null || GearAngle.Length == 0)
        {
            GearAngle = new float[1];
        }

        // Clamping keeps GearAngle[Gear] in UpdateGearModel in range. For example, Gear 5 with 3
        // angles becomes 2.
        if (Gear < 0)
        {
            Gear = 0;
        }
        if (Gear >= GearAngle.Length)
        {
            Gear = GearAngle.Length - 1;
        }

        UpdateGearModel();
    }

    /// <summary>
    /// Out-of-range values are ignored, and unlike the step methods the device is not notified.
    /// </summary>
    public void SetGear(int a)
    {
        if (a < 0)
        {
            return;
        }
        if (a >= GearAngle.Length)
        {
            return;
        }
        Gear = a;
        UpdateGearModel();
    }

    public bool TrunLow()
    {
        if (Gear == -1)
        {
            return false;
        }

        // Wraps from the lowest gear to the highest: with 3 angles, gear 0 becomes 2.
        Gear--;
        if (Gear == -1)
        {
            Gear = GearAngle.Length - 1;
        }

        UpdateGearModel();

        if (device != null)
        {
            device.TrunXuanNiu(name, Gear, true);
        }
        return true;
    }

    public bool TrunHigh()
    {
        if (Gear >= GearAngle.Length)
        {
            return false;
        }

        // Wraps from the highest gear to the lowest: with 3 angles, gear 2 becomes 0.
        Gear++;
        if (Gear == GearAngle.Length)
        {
            Gear = 0;
        }

        UpdateGearModel();

        if (device != null)
        {
            device.TrunXuanNiu(name, Gear, false);
        }
        return true;
    }

    private void UpdateGearModel()
    {
        if (handle == null)
        {
            return;
        }

        // Only the chosen axis is replaced. The other two keep the handle's current local Euler
        // values.
        Vector3 angles = handle.localEulerAngles;
        float x = RotateAxis == RotateAxisEnum.X ? GearAngle[Gear] : angles.x;
        float y = RotateAxis == RotateAxisEnum.Y ? GearAngle[Gear] : angles.y;
        float z = RotateAxis == RotateAxisEnum.Z ? GearAngle[Gear] : angles.z;
        handle.localRotation = Quaternion.Euler(x, y, z);
    }
}
