/*
 * Every frame, the kaiguan angle turns bubbling on or off, and while it runs the Hshui and Oshui
 * shader sizes shrink. Each valve's x angle shows or hides its top bubbles. zhengji and fuji slide
 * MuTiao; when each move ends, it arms one of two flames. A flame only appears while its valve is
 * open.
 */
using UnityEngine;
using UnityEngine.UI;
using Valve.VR;
using UnityEngine.SceneManagement;

public class suidedianjieshiyan : MonoBehaviour {


    public Transform Oshui;
    public Transform Hshui;
    public Transform kaiguan;

    public Transform Oshuifa;
    public Transform Hshuifa;

    public Transform MuTiao;

    public ParticleSystem Oqipao;
    public ParticleSystem Hqipao;
    public ParticleSystem Hhuomiao;
    public ParticleSystem Mhuomiao;
    public ParticleSystem topqipaoH;
    public ParticleSystem topqipaoO;

    /// <summary>
    /// b1 bubbling on; b2/b3 Oshuifa/Hshuifa open; b4/b5 flames armed by zhengji/fuji.
    /// </summary>
    bool b1;
    bool b2;
    bool b3;
    bool b4;
    bool b5;

	void Start () {
        Oshui.GetComponent<Renderer>().material.SetFloat("_Size",0.11f);
        Hshui.GetComponent<Renderer>().material.SetFloat("_Size",0.11f);

    }
	
	void Update () {
        Vector3 rotK = kaiguan.rotation.eulerAngles;

        // Hysteresis: above 24 degrees turns it off, below 1 turns it on, and angles in between
        // keep the previous state.
        if (rotK.z > 24)
        {
            b1 = false;
        }
        else if (rotK.z < 1)
        {
            b1 = true;
        }

        Oqipao.gameObject.SetActive(b1);
        Hqipao.gameObject.SetActive(b1);

        if (b1)
        {
            float tH = Hshui.GetComponent<Renderer>().material.GetFloat("_Size");
            float tO = Oshui.GetComponent<Renderer>().material.GetFloat("_Size");
            // H shrinks twice as fast as O: from 0.11, tH reaches -0.11 after 44 s, when tO has
            // fallen 0.11 to exactly 0.
            tO -= Time.deltaTime * 0.0025f;
            tH -= Time.deltaTime * 0.005f;

            if (tH <= -0.11f)
            {
                tH = -0.11f;
                tO = 0f;
            }
            else
            {
                // The lifetimes fall only until the clamp, by about 10 s for H and 5 s for O over
                // those 44 s.
                Hqipao.startLifetime -= Time.deltaTime * 0.22727f;
                Oqipao.startLifetime -= Time.deltaTime * 0.113636f;
            }

            Hshui.GetComponent<Renderer>().material.SetFloat("_Size", tH);
            Oshui.GetComponent<Renderer>().material.SetFloat("_Size", tO);
        }

        Vector3 rotA = Oshuifa.rotation.eulerAngles;

        // An x angle above 89 degrees, as set by the 90-degree turn, counts as closed.
        if (rotA.x > 89)
        {
            b2 = false;
        }
        else
        {
            b2 = true;
        }

        if (b2)
        {
            topqipaoO.gameObject.SetActive(true);
        }
        else
        {
            topqipaoO.gameObject.SetActive(false);
        }

        Vector3 rotS = Hshuifa.rotation.eulerAngles;

        if (rotS.x > 89)
        {
            b3 = false;
        }
        else
        {
            b3 = true;
        }

        if (b3)
        {
            topqipaoH.gameObject.SetActive(true);
        }
        else
        {
            topqipaoH.gameObject.SetActive(false);
            // Closing the H valve disarms its flame, so reopening needs another fuji call; b4 is
            // not cleared this way.
            b5 = false;
        }

        if (b4 && b2)
        {
            Mhuomiao.gameObject.SetActive(true);
        }
        else
        {
            Mhuomiao.gameObject.SetActive(false);

        }

        if (b5 && b3)
        {
            Hhuomiao.gameObject.SetActive(true);
        }
        else
        {
            Hhuomiao.gameObject.SetActive(false);

        }

    }

    public void zhengji()
    {
        // iTween calls fun1 on this object when the 0.5 s move finishes, so b4 is only set once
        // MuTiao arrives.
        iTween.MoveTo(this.MuTiao.gameObject, iTween.Hash("position", new UnityEngine.Vector3(-0.008f, 0.323f, 0.009f), "time", 0.5f, "oncomplete", "fun1", "oncompletetarget", base.gameObject));
    }
    void fun1()
    {
        b4 = true;
    }

    public void fuji()
    {
        iTween.MoveTo(this.MuTiao.gameObject, iTween.Hash("position", new UnityEngine.Vector3(-0.1f, 0.323f, 0.009f), "time", 1f, "oncomplete", "fun2", "oncompletetarget", base.gameObject));
        // b4 is cleared at once, but b5 is set only after the 1 s move completes via fun2.
        b4 = false;

    }
    void fun2()
    {
        b5 = true;
    }
}
