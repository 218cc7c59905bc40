/*
 * Two static flags, one for each watched transform, are raised when a collider with a set name
 * enters this trigger. Update clears each flag once it has stayed raised for 20 s (mcblb) or 15 s
 * (mcxjb). Because the flags are static, all instances share them, so any instance whose timer
 * runs out clears that flag for every instance. Entering the xiangjiao object also swaps the
 * visitor's material to mat1, and leaving either object swaps it to mat2. Helper methods shake the
 * object, tween it back to its start position, or stop its rigidbody.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class dianhejiangdexianghuzhuoyong : MonoBehaviour
{
    Vector3 ysd, dot1, dot2;
    public static bool mcblb;

    public static bool mcxjb;

    private float BTime;

    private float XTime;

    public Transform boli;

    public Transform xiangjiao;

    public Material mat1;

    public Material mat2;

    private void Start()
    {
        // The position captured here is the target that fun2 tweens back to.
        ysd = base.transform.position;
        dot1 = new Vector3(-0.4f, 0.05f, -0.187f);
        dot2 = new Vector3(-0.3884f, 0.05f, -0.2041f);
    }

    private void Update()
    {
        if (mcblb)
        {
            // BTime adds seconds only while mcblb is raised, and the else branch zeroes it, so
            // each new raise starts a fresh 20 s window.
            BTime += 1f * Time.deltaTime;
            if (BTime > 20f)
            {
                mcblb = false;
            }
        }
        else
        {
            BTime = 0f;
        }
        if (mcxjb)
        {
            // The same scheme with a 15 s window for mcxjb.
            XTime += 1f * Time.deltaTime;
            if (XTime > 15f)
            {
                mcxjb = false;
            }
        }
        else
        {
            XTime = 0f;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37624))
        {
            // The component's own transform is compared with the assigned fields, so one script
            // placed on both objects raises a different flag on each.
            if ((transform == boli))
            {
                mcblb = true;
            }
            if ((transform == xiangjiao))
            {
                mcxjb = true;
                // The entering object must carry a Renderer for this material swap.
                other.gameObject.GetComponent<Renderer>().material = mat1;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37624))
        {
            // Unlike entry, exit sets mat2 whichever of the two objects this is.
            other.gameObject.GetComponent<Renderer>().material = mat2;
        }
    }

    private void fun1()
    {
        // iTween.Hash takes alternating keys and values, so these six entries form three pairs.
        Hashtable shakeArgs = iTween.Hash(new object[6] {
            JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27146),
            new Vector3(0.01f, 0f, 0.05f),
            JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26740),
            3,
            JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26752),
            JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27784)
        });
        iTween.ShakePosition(transform.gameObject, shakeArgs);
    }

    private void fun2()
    {
        Hashtable moveArgs = iTween.Hash(new object[6] {
            JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26720),
            ysd,
            JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26740),
            1f,
            JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26752),
            JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28680)
        });
        iTween.MoveTo(transform.gameObject, moveArgs);
    }

    private void fun3()
    {
        // Only linear velocity is zeroed, and angular velocity is left unchanged.
        transform.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
    }
}
