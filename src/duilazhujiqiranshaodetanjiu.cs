/*
 * Animates a set of scene objects with iTween. Public methods start tweens along named paths or
 * toward fixed points, and later steps run through iTween oncomplete callbacks sent back to this
 * GameObject. Start records the home positions of dao, hcobj, shihuisui and ganzao, and the return
 * tweens move objects back to them. Some chains end by setting a flag, which Update checks every
 * frame to fade a material's _TintColor.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Valve.VR;

public partial class duilazhujiqiranshaodetanjiu : MonoBehaviour
{
    /// <summary>
    /// Home positions are captured in Start, so Start must run before any public method sends an
    /// object home.
    /// </summary>
    Vector3 ysdao, yshc, ysshihuisui, ysganzao;
    public GameObject hcobj;
    public GameObject dao;
    public GameObject shina;
    public GameObject shihuisui;
    public GameObject ganzao;
    public GameObject huomiao;
    public GameObject yanwu;
    public GameObject hcobj2;
    public Transform hcg;
    public Transform shsxiaoguo;
    public Transform gzxiaoguo;
    public Transform lazhu;
    /// <summary>
    /// Each flag is set at the end of a tween chain and read every frame by Update; only blhc is
    /// ever cleared.
    /// </summary>
    bool blshihuisui;
    bool blganzao;
    bool blhc;
    void Start()
    {
        ysdao = dao.transform.position;
        yshc = hcobj.transform.position;
        ysshihuisui = shihuisui.transform.position;
        ysganzao = ganzao.transform.position;
    }
    void Update()
    {
        // Each frame lowers the r, g and b of hcg's _TintColor by deltaTime and clamps each at 0,
        // then clears blhc once all three reach 0; starting from (0.5, 0.3, 0.2), the fade stops
        // after about 0.5 seconds.
        if (blhc)
        {
            Color hsv;
            float h = 0;
            float s = 0;
            float v = 0;

            hsv = hcg.GetComponent<Renderer>().material.GetColor("_TintColor");
            h = hsv.r - Time.deltaTime;
            s = hsv.b - Time.deltaTime;
            v = hsv.g - Time.deltaTime;
            if (h < 0)
            {
                h = 0;
            }
            if (v < 0)
            {
                v = 0;
            }
            if (s < 0)
            {
                s = 0;
            }
            if (h + s + v <= 0)
            {
                blhc = false;
            }
            // Each channel is written back to the slot it was read from, and alpha is forced to 1.
            hcg.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(h, v, s, 1f));
        }
        if (blshihuisui)
        {
            Color shs = shsxiaoguo.GetComponent<Renderer>().material.GetColor("_TintColor");
        }
        if (blganzao)
        {
            Color Inhsv;
            float Ia;

            Inhsv = gzxiaoguo.GetComponent<Renderer>().material.GetColor("_TintColor");
            // Alpha rises by 0.03 per second up to a cap of 0.33, so from 0 it reaches the cap
            // after about 11 seconds; blganzao stays set, so the clamp keeps running.
            Ia = Inhsv.a + Time.deltaTime * 0.03f;
            if (Ia > 0.33f)
            {
                Ia = 0.33f;
            }
            Inhsv.a = Ia;
            gzxiaoguo.GetComponent<Renderer>().material.SetColor("_TintColor", Inhsv);
        }
    }
    public void huocai()
    {
        // iTween calls the method named by oncomplete on oncompletetarget when the tween finishes,
        // which chains hc1 and then hc2 after this 0.3 second path.
        iTween.MoveTo(hcobj, iTween.Hash("path", iTweenPath.GetPath("huocai"), "time", 0.3f, "oncomplete", "hc1", "oncompletetarget", gameObject));

        // At the same time, ganzao and shihuisui go back to their home positions and zero
        // rotation.
        iTween.MoveTo(ganzao, ysganzao, 0.5f);
        iTween.MoveTo(shihuisui, ysshihuisui, 0.5f);
        iTween.RotateTo(shihuisui, Vector3.zero, 0.5f);
        iTween.RotateTo(ganzao, Vector3.zero, 0.5f);
    }
    void hc1()
    {
        blhc = true;
        // The return to yshc is chained after this rotation, so hcobj only travels back once it is
        // upright.
        iTween.RotateTo(hcobj, iTween.Hash("rotation", Vector3.zero, "time", 1, "oncomplete", "hc2", "oncompletetarget", gameObject));
    }
    void hc2()
    {
        iTween.MoveTo(hcobj, yshc, 0.5f);
    }

    public void dianranqian()
    {
        iTween.MoveTo(dao, iTween.Hash("path", iTweenPath.GetPath("zhuijiadao"), "time", 0.3f, "oncomplete", "drq1", "oncompletetarget", gameObject));
    }
    void drq1()
    {
        iTween.MoveTo(dao, ysdao, 0.5f);
        // shina follows the "lazhu4" path at constant speed for 5 seconds and starts as dao begins
        // returning.
        iTween.MoveTo(shina, iTween.Hash("path", iTweenPath.GetPath("lazhu4"), "time", 5f, "easetype", iTween.EaseType.linear));
    }
    public void gzShaobei()
    {
        // shsShaobei sends shihuisui to this same point, so each of the two methods first sends
        // the other object home.
        iTween.MoveTo(ganzao, iTween.Hash("position", new Vector3(-0.025f, 0.175f, 0.05f), "time", 0.25f, "oncomplete", "gz1", "oncompletetarget", gameObject));
        iTween.MoveTo(shihuisui, ysshihuisui, 0.5f);
        iTween.RotateTo(shihuisui, Vector3.zero, 0.5f);
    }
    void gz1()
    {
        // Tilts ganzao by -135 degrees on x, and gz2 then turns on the alpha rise in Update.
        iTween.RotateTo(ganzao, iTween.Hash("rotation", new Vector3(-135, 0, 0), "time", 0.5f, "oncomplete", "gz2", "oncompletetarget", gameObject));
    }
    void gz2()
    {
        blganzao = true;
    }
    public void shsShaobei()
    {
        iTween.MoveTo(shihuisui, iTween.Hash("position", new Vector3(-0.025f, 0.175f, 0.05f), "time", 0.25f, "oncomplete", "shs1", "oncompletetarget", gameObject));
        iTween.MoveTo(ganzao, ysganzao, 0.5f);
        iTween.RotateTo(ganzao, Vector3.zero, 0.5f);
    }
    void shs1()
    {
        iTween.RotateTo(shihuisui, iTween.Hash("rotation", new Vector3(-135, 0, 0), "time", 0.5f, "oncomplete", "shs2", "oncompletetarget", gameObject));
    }
    void shs2()
    {
        blshihuisui = true;
    }
    /// <summary>
    /// Shows huomiao and hides yanwu; ximeihou reverses both.
    /// </summary>
    public void dianranshi()
    {
        huomiao.SetActive(true);
        yanwu.SetActive(false);
    }
    public void ximeihou()
    {
        huomiao.SetActive(false);

        hcobj2.SetActive(true);
        yanwu.SetActive(true);
        // hcobj2 rotates to zero first, then mh1 moves it to a fixed point instead of a stored
        // home position.
        iTween.RotateTo(hcobj2, iTween.Hash("rotation", Vector3.zero, "time", 1f, "oncomplete", "mh1", "oncompletetarget", gameObject));

        iTween.MoveTo(ganzao, ysganzao, 0.5f);
        iTween.RotateTo(ganzao, Vector3.zero, 0.5f);
        iTween.MoveTo(shihuisui, ysshihuisui, 0.5f);
        iTween.RotateTo(shihuisui, Vector3.zero, 0.5f);
    }
    void mh1()
    {
        iTween.MoveTo(hcobj2, new Vector3(0.005f, 0.1f, 0), 0.5f);
    }
}
