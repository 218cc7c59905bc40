/*
 * Makes a clickable child object that turns a parent ElectricsDeviceXuanNiu_S low or high. Awake
 * finds that parent script and makes sure a Rigidbody exists, and Start then chooses Low or High
 * from this object's name. A mouse click, or in VR a trigger press while the pointer's ShotObj is
 * this object, both end in OnMouseDown.
 */
using UnityEngine;

public class ElectricsDeviceXuanNiuControl_S : MonoBehaviour
{
    public enum LowOrHighEnum
    {
        Low,
        High
    }

    /// <summary>
    /// Chooses which parent method a click calls. Start overwrites it when the object's name
    /// matches one of two fixed names; otherwise the Inspector value stays.
    /// </summary>
    public LowOrHighEnum LowOrHigh;
    private ElectricsDeviceXuanNiu_S XuanNiuScript;

    private void Start()
    {
        if (base.transform.name == "\u0007xS`5CwT`\u0006o\\s3\u001FkPi4\\2\u0000}")
        {
            this.LowOrHigh = LowOrHighEnum.Low;
        }
        else
        {
            if (base.transform.name == "\u0007xS`5CwT`\u0006o\\s3\u001FkPi4\\?\u0003~RfYs_u")
            {
                this.LowOrHigh = LowOrHighEnum.High;
            }
        }
    }

    /// <summary>
    /// Runs before Start. GetComponentInParent also checks this object itself. The logs for missing
    /// components read transform.parent.name, so they assume this object has a parent.
    /// </summary>
    private void Awake()
    {
        this.XuanNiuScript = base.GetComponentInParent<ElectricsDeviceXuanNiu_S>();
        if (this.XuanNiuScript == null)
        {
            UnityEngine.Debug.Log(base.transform.parent.name + "\u0010bZ`O|-" + base.name + "\u0007x}r}P{S6ytS`Ao*cC{TbYs\u0005#)");
        }
        Rigidbody rigidbody = base.gameObject.GetComponent<Rigidbody>();
        if (rigidbody == null)
        {
            UnityEngine.Debug.Log(base.transform.parent.name + "\u0010bZ`O|-" + base.name + " : Rigidbody is missing.");
            // The added Rigidbody is frozen on all axes, nearly massless and without gravity, so
            // physics never moves the object. A missing Collider is only reported, never added,
            // and mouse events need one.
            rigidbody = base.gameObject.AddComponent<Rigidbody>();
            rigidbody.constraints = RigidbodyConstraints.FreezeAll;
            rigidbody.mass = 1E-07f;
            rigidbody.drag = 0f;
            rigidbody.angularDrag = 0f;
            rigidbody.useGravity = false;
            rigidbody.isKinematic = false;
            rigidbody.collisionDetectionMode = CollisionDetectionMode.Discrete;
            rigidbody.interpolation = RigidbodyInterpolation.None;
        }
        Collider collider = base.gameObject.GetComponent<Collider>();
        if (collider == null)
        {
            UnityEngine.Debug.Log(base.transform.parent.name + "\u0010bZ`O|-" + base.name + "\u0007x}r}P{S6ytS`Ao*cC{TbYn\u0005 hA~n");
        }
    }

    private void OnMouseDown()
    {
        UnityEngine.Debug.Log("\u001C{UsT~Vo_6NkC|X~N,T{SaC~FlvlS|P]o8FbZ)|ylR");
        if (this.XuanNiuScript != null)
        {
            // With no XuanNiuScript found, a click still logs but changes nothing.
            if (LowOrHigh == LowOrHighEnum.Low)
            {
                this.XuanNiuScript.TrunLow();
            }
            else
            {
                this.XuanNiuScript.TrunHigh();
            }
        }
    }

    /// <summary>
    /// Gives VR the same effect as a click, but only on the frame the trigger goes down while this
    /// object is the pointer's ShotObj.
    /// </summary>
    private void Update()
    {
        if (ShowLine.ShotObj)
        {
            if (ShowLine.ShotObj == base.gameObject)
            {
                bool iSVR = CameraMain_S.IsVR;
                if (iSVR)
                {
                    bool triggerPressedThisFrame = ShowLine.TriggerPressedThisFrame;
                    if (triggerPressedThisFrame)
                    {
                        this.OnMouseDown();
                    }
                }
            }
        }
    }
}
