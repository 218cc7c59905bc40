/*
 * Turns a child object into a clickable button that steps the rotary control script on a parent
 * one gear down or up. Start picks the direction from the object's name. Awake finds the parent
 * ElectricsDevice_DianZuXian_XuanNiu_S and adds a Rigidbody if there is none. OnMouseDown forwards
 * the click to the parent script. In VR mode, Update calls OnMouseDown itself when
 * ShowLine.ShotObj is this object and ShowLine.TriggerPressedThisFrame is set.
 */
using UnityEngine;

public class ElectricsDevice_DianZuXian_XuanNiuControl_S : MonoBehaviour
{
    public enum LowOrHighEnum
    {
        Low = 0,
        High = 1,
    }

    /// <summary>
    /// Keeps its Inspector value unless the object's name matches one of the two names tested in
    /// Start.
    /// </summary>
    public LowOrHighEnum LowOrHigh;
    private ElectricsDevice_DianZuXian_XuanNiu_S XuanNiuScript;

    private void Start()
    {
        // Both checks run, so a name matching neither leaves LowOrHigh unchanged. Unity calls
        // Start after Awake, so this runs after the parent script is found.
        if (transform.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25444))
        {
            LowOrHigh = LowOrHighEnum.Low;
        }
        if (transform.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25462))
        {
            LowOrHigh = LowOrHighEnum.High;
        }
    }

    private void Awake()
    {
        XuanNiuScript = GetComponentInParent<ElectricsDevice_DianZuXian_XuanNiu_S>();
        if (XuanNiuScript == null)
        {
            Debug.Log(transform.parent.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8786) + name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25482));
        }

        // An added body has near-zero mass, no gravity and every position and rotation axis
        // frozen, so it does not move or push the object.
        Rigidbody body = gameObject.GetComponent<Rigidbody>();
        if (body == null)
        {
            Debug.Log(transform.parent.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8786) + name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25558));
            body = gameObject.AddComponent<Rigidbody>();
            body.mass = 1E-07f;
            body.drag = 0f;
            body.angularDrag = 0f;
            body.useGravity = false;
            body.isKinematic = false;
            body.interpolation = RigidbodyInterpolation.None;
            body.collisionDetectionMode = CollisionDetectionMode.Discrete;
            body.constraints = RigidbodyConstraints.FreezeAll;
        }

        Collider bodyCollider = gameObject.GetComponent<Collider>();
        if (bodyCollider == null)
        {
            // A missing collider is only logged and not added, and Unity sends OnMouseDown only to
            // objects with a collider, so mouse clicks would not arrive.
            Debug.Log(transform.parent.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8786) + name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25598));
        }
    }

    private void OnMouseDown()
    {
        Debug.Log(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25628));

        // Clicks are ignored while Lab3D.iShowModalLevel is positive or Lab3D.isMouseCtrlButton is
        // already set. The flag is set before the script check and is not cleared in this file.
        if (Lab3D.iShowModalLevel > 0)
        {
            return;
        }
        if (Lab3D.isMouseCtrlButton)
        {
            return;
        }
        Lab3D.isMouseCtrlButton = true;

        if (XuanNiuScript == null)
        {
            return;
        }

        // Low steps the gear down and any other value steps it up.
        if (LowOrHigh == LowOrHighEnum.Low)
        {
            XuanNiuScript.TrunLow();
        }
        else
        {
            XuanNiuScript.TrunHigh();
        }
    }

    private void Update()
    {
        if (!CameraMain_S.IsVR)
        {
            return;
        }
        if (ShowLine.ShotObj == null)
        {
            return;
        }
        if (ShowLine.ShotObj != gameObject)
        {
            return;
        }
        if (ShowLine.TriggerPressedThisFrame)
        {
            OnMouseDown();
        }
    }
}
