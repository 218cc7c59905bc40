/*
 * Runs two scripted demonstrations through chained iTween animations and flag-driven material
 * changes in Update. mutanjianyan starts the mtjy1 to mtjy7 chain, which moves ganguoqian,
 * recolours, burns and shrinks mutan, and finally sets b4 and b5. tiesijianyan starts the fun1
 * chain, which sets b1; Update then ramps huocai's cutoff, tweens go and calls fun2, which sets b2
 * so Update ramps tiesi's cutoff.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Valve.VR;


public partial class yangqidexingzhi : MonoBehaviour
{
    /// <summary>
    /// Start position of xiaoguo; only its z is reused, in the b1 branch of Update.
    /// </summary>
    Vector3 ysxiaoguo;
    public Transform shui1;
    public Transform shui2;
    public Transform daoshui;

    public GameObject ganguoqian;
    public GameObject mutan;
    public GameObject bolipian1;
    public GameObject bolipian2;

    public GameObject jiqiping1;
    public GameObject shuizhu;
    public GameObject mutanhuo;
    public GameObject go, xiaoguo, ranshao;

    public Transform huocai;
    public Transform tiesi;
    public Transform huocaitou;
    bool b, b1, b2, b3, b4, b5, b6;
    Color yscolor;

    void Start()
    {
        tiesi.GetComponent<Renderer>().material.SetFloat("_Cutoff", 0.0f);//重新开始时把铁丝的透明度设为0
        shui2.GetComponent<Renderer>().material.SetFloat("_Cutoff", 0.025f);//把左侧水的透明度成都设为0.025；
        ysxiaoguo = xiaoguo.transform.position;
        yscolor = huocaitou.GetComponent<Renderer>().material.color;
    }

    void Update()
    {
        // Set by mtjy7. It retags daoshui once, before the tag checks below, so the "un3" branch
        // already runs in the same frame.
        if (b5)
        {
            daoshui.tag = "un3";
            b5 = false;
        }
        if (daoshui.CompareTag("un"))
        {
            shuizhu.SetActive(false);
            // b4 makes the hide, lift and shake happen only once after mtjy7, even though the "un"
            // tag stays on daoshui.
            if (b4)
            {
                b4 = false;
                daoshui.parent.gameObject.SetActive(false);
                jiqiping1.transform.Translate(new Vector3(0, 0.08f, 0));
                iTween.ShakeRotation(jiqiping1, new Vector3(0, 0, 20f), 3f);
                b6 = true;
            }
        }
        if (b6)
        {
            float a = shui1.GetComponent<Renderer>().material.GetColor("_Color").a;
            Debug.Log(a);
            // Alpha grows 0.2 per second and stops at 0.7; for example, from 0.1 it reaches the
            // cap after 3 s.
            a += Time.deltaTime * 0.2f;
            if (a >= 0.7f)
            {
                a = 0.7f;
                b6 = false;
            }
            shui1.GetComponent<Renderer>().material.SetColor("_Color", new Color(0.9f, 0.9f, 0.9f, a));
        }
        if (daoshui.CompareTag("un3"))
        {
            if (!shuizhu.activeSelf)
            {
                shuizhu.SetActive(true);
            }
            // There is no upper bound here: the cutoff keeps rising by 0.03 per second for as long
            // as the tag is "un3".
            float d = shui1.GetComponent<Renderer>().material.GetFloat("_Cutoff");
            shui1.GetComponent<Renderer>().material.SetFloat("_Cutoff", d + Time.deltaTime * 0.03f);
        }
        if (b1)
        {
            float e = huocai.GetComponent<Renderer>().material.GetFloat("_Cutoff");
            e += Time.deltaTime * 0.01f;
            // Starting from 0, the cutoff reaches 0.02 after about 2 s. b1 is then cleared, and
            // go's tween hands control to fun2.
            if (e >= 0.02f)
            {
                e = 0.02f;
                b1 = false;
                iTween.MoveTo(go, iTween.Hash("position", new Vector3(go.transform.position.x, -0.033f, go.transform.position.z), "time", 0.5f, "oncomplete", "fun2", "oncompletetarget", this.gameObject));
            }
            huocai.GetComponent<Renderer>().material.SetFloat("_Cutoff", e);
            // xiaoguo follows the cutoff along a slanted line: at e = 0.02, x = 0.415 - 0.02 ×
            // tan(0.2617994) ≈ 0.4096 and y = 0.295.
            xiaoguo.transform.position = new Vector3(0.415f - e * Mathf.Tan(0.2617994f), 0.275f + e, ysxiaoguo.z);
        }
        if (b2)
        {
            float h = tiesi.GetComponent<Renderer>().material.GetFloat("_Cutoff");
            h += Time.deltaTime * 0.01f;
            if (h >= 0.05f)
            {
                b2 = false;
                h = 0.05f;
                b3 = true;
            }
            tiesi.GetComponent<Renderer>().material.SetFloat("_Cutoff", h);
            // ranshao tracks h the same way; at h = 0.05, x ≈ 0.3916 and y = 0.10.
            ranshao.transform.position = new Vector3(0.405f - h * Mathf.Tan(0.2617994f), 0.05f + h, 0f);
        }
    }


    /// <summary>
    /// Entry point of the first chain. iTween calls each "oncomplete" method by name on this
    /// GameObject, so renaming any of mtjy1 to mtjy7 breaks the sequence.
    /// </summary>
    public void mutanjianyan()
    {
        iTween.MoveTo(ganguoqian, iTween.Hash("position", new Vector3(-0.222f, 0.263f, 0f), "time", 1f, "oncomplete", "mtjy1", "oncompletetarget", this.gameObject));
    }

    void mtjy1()
    {
        iTween.ColorTo(mutan, iTween.Hash("color", new Color(0.9f, 0.1f, 0.1f, 1f), "time", 1f, "oncomplete", "mtjy2", "oncompletetarget", this.gameObject));

    }


    void mtjy2()
    {
        iTween.MoveTo(ganguoqian, iTween.Hash("position", new Vector3(0.023f, 0.337f, 0f), "time", 0.5f, "oncomplete", "mtjy3", "oncompletetarget", this.gameObject));

    }


    void mtjy3()
    {
        iTween.MoveTo(bolipian1, iTween.Hash("position", new Vector3(bolipian1.transform.position.x + 0.08f, bolipian1.transform.position.y, bolipian1.transform.position.z), "time", 0.5f, "oncomplete", "mtjy4", "oncompletetarget", this.gameObject));

    }

    void mtjy4()
    {
        // This move has no callback; the chain continues from the colour tween below, so the move
        // and the colour tween run together.
        iTween.MoveTo(ganguoqian, iTween.Hash("position", new Vector3(0.023f, 0.169f, 0f), "time", 2f));
        bolipian1.SetActive(false);
        iTween.ColorTo(mutan, iTween.Hash("color", new Color(0.9f, 0.1f, 0.1f, 0.5f), "time", 0.2f, "oncomplete", "mtjy5", "oncompletetarget", this.gameObject));

    }

    void mtjy5()
    {
        mutanhuo.SetActive(true);
        iTween.ScaleTo(mutan, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 5, "oncompletetarget", this.gameObject, "oncomplete", "mtjy6"));

    }

    void mtjy6()
    {
        iTween.MoveTo(ganguoqian, iTween.Hash("position", new Vector3(0.023f, 0.337f, 0f), "time", 1f, "oncomplete", "mtjy7", "oncompletetarget", this.gameObject));

    }

    void mtjy7()
    {
        ganguoqian.SetActive(false);
        daoshui.parent.gameObject.SetActive(true);
        // The next Update reads b5 and b4: it retags daoshui and enables the lift-and-shake step.
        b5 = true;
        b4 = true;
        mutanhuo.SetActive(false);
    }


    public void tiesijianyan()
    {
        xiaoguo.SetActive(true);
        // Forcing opaque black first gives the ColorTo a known start value to fade from.
        huocaitou.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, 1f);
        iTween.ColorTo(huocaitou.gameObject, iTween.Hash("color", new Color(0, 0, 0, 0), "time", 1, "oncomplete", "fun1", "oncompletetarget", this.gameObject));
    }

    void fun1()
    {
        b1 = true;
        iTween.MoveTo(bolipian2, iTween.Hash("position", new Vector3(bolipian2.transform.position.x + 0.08f, bolipian2.transform.position.y, bolipian2.transform.position.z), "time", 0.5f));
    }

    /// <summary>
    /// Switches to ranshao and resets huocai's cutoff to 0, so a later run of the b1 ramp starts
    /// from zero.
    /// </summary>
    void fun2()
    {
        xiaoguo.SetActive(false);
        huocai.gameObject.SetActive(false);
        ranshao.SetActive(true);
        b2 = true;
        huocai.GetComponent<Renderer>().material.SetFloat("_Cutoff", 0f);

    }
}
