/*
 * Forwards pointer presses on a wire point up its parent chain as messages. In VR it also marks
 * the root wire as selected and records this point's position. Unity's mouse callbacks and the VR
 * trigger checks in Update both lead to SendEventMessage.
 */
using UnityEngine;

public class SendEventMessageUpwards : MonoBehaviour
{
    private GameObject objrot;

    public GameObject SteamHand;

    private GameObject objpar;

    private void Start()
    {
        this.objrot = base.transform.root.gameObject;
        this.objpar = base.transform.parent.gameObject;
    }

    private void Update()
    {
        bool iSVR = CameraMain_S.IsVR;
        if (iSVR)
        {
            bool isUsed = ShowLine.UseObj == base.gameObject;
            if (isUsed)
            {
                this.objrot.GetComponent<_Wire_S>().isSelected = true;
                // The object's name must parse as an integer index inside AcrossPts, and the root
                // must carry _Wire_S; otherwise this throws on every frame the object is in use.
                this.objrot.GetComponent<_Wire_S>().AcrossPts[int.Parse(base.name)] = base.gameObject.transform.position;
            }
            // Each step of the parent chain is checked, so a ShotObj without a grandparent is
            // skipped. The hit object's grandparent must be this object.
            if (ShowLine.ShotObj && ShowLine.ShotObj.transform.parent && ShowLine.ShotObj.transform.parent.transform.parent)
            {
                bool isShotOwner = ShowLine.ShotObj.transform.parent.transform.parent.gameObject == base.gameObject;
                if (isShotOwner)
                {
                    bool triggerPressedThisFrame = ShowLine.TriggerPressedThisFrame;
                    if (triggerPressedThisFrame)
                    {
                        this.OnMouseDown();
                    }
                    else
                    {
                        bool triggerReleasedThisFrame = ShowLine.TriggerReleasedThisFrame;
                        if (triggerReleasedThisFrame)
                        {
                            this.OnMouseUp();
                        }
                    }
                }
            }
        }
    }

    private void OnMouseOver()
    {
    }

    private void OnMouseEnter()
    {
    }

    private void OnMouseExit()
    {
    }

    private void OnMouseDown()
    {
        this.SendEventMessage("\"lEcCxN@sAyB|BsZ");
    }

    private void OnMouseUp()
    {
        this.SendEventMessage("!hC}TwQvC{BjTb");
    }

    /// <summary>
    /// Drag messages come only from Unity's mouse callbacks; the VR path sends press and release
    /// only.
    /// </summary>
    private void OnMouseDrag()
    {
        this.SendEventMessage("\"hJo^}W@t\\\u007fD");
    }

    private void SendEventMessage(string func)
    {
        // Appends "V" to the name and passes this object's name as the argument.
        // DontRequireReceiver keeps a missing handler from logging an error.
        base.SendMessageUpwards(func + "V", base.name, SendMessageOptions.DontRequireReceiver);
    }
}
