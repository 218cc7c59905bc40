/*
 * Drives a test-tube demo in three steps by chaining iTween callbacks to flags that Update polls.
 * hongmoshui starts a blend of the liquid colour toward moshui's colour. Once that blend has
 * hidden dimoshui, jiayichun tilts the tube and raises the "_Int" shader value. When that value is
 * capped, the tube rotates back and bb2 is set, which allows zhengdang to shake the tube and run a
 * second colour blend.
 */
using UnityEngine;

public class shuiheyichunnenghurong : MonoBehaviour {
    public GameObject shiguan;
    public Transform yeti;
    public Material shui, moshui;
    public GameObject dimoshui;
    public GameObject diyichun;

    private bool b1;
    private bool b2;
    private bool b3;
    private bool bb1;
    private bool bb2;
    private Color c1;
    private Color c2;

    void Start()
    {
        yeti.GetComponent<Renderer>().material.SetColor("_Color", shui.color);
        yeti.GetComponent<Renderer>().material.SetFloat("_Int", 1);
        yeti.GetComponent<Renderer>().material.SetFloat("_Out", 1);
    }

    void Update()
    {
        float P;

        if (bb1)
        {
            // ColorUpdate moves c1 itself, and the blend ends only when the red channel reaches at
            // least 1.
            if (ColorUpdate(c1, c2))
            {
                bb1 = false;
                dimoshui.SetActive(false);
            }
            yeti.GetComponent<Renderer>().material.SetColor("_Color", c1);
        }

        if (b2)
        {
            P = yeti.GetComponent<Renderer>().material.GetFloat("_Int");
            P += Time.deltaTime * 0.5f;
            // Starting from the value 1 set in Start and rising at 0.5 per second, the cap of 1.8
            // is reached after about 1.6 seconds.
            if (P > 1.8f)
            {
                P = 1.8f;
                diyichun.SetActive(false);
                iTween.RotateTo(shiguan.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 1, "onupdate", "jiayichun2", "onupdatetarget", this.gameObject));
            }
            yeti.GetComponent<Renderer>().material.SetFloat("_Int", P);
        }

        if (b3)
        {
            if (ColorUpdate(c1, c2))
            {
                b3 = false;
            }
            yeti.GetComponent<Renderer>().material.SetColor("_Color", c1);
        }
    }
    /// <summary>
    /// The rotation tween targets the tube's current rotation. It is used for its per-frame
    /// onupdate callback, hongmoshui1, rather than for any movement.
    /// </summary>
    public void hongmoshui()
    {
        dimoshui.gameObject.SetActive(true);

        //试管倾斜
        iTween.RotateTo(shiguan.gameObject, iTween.Hash("rotation", shiguan.transform.rotation, "time", 1, "onupdate", "hongmoshui1", "onupdatetarget", this.gameObject));

    }

    /// <summary>
    /// Runs on every frame of the tween, each time taking the current material colour as the start
    /// of the blend.
    /// </summary>
    void hongmoshui1(){
        c1 = yeti.GetComponent<Renderer>().material.GetColor("_Color");
        c2 = moshui.color;
        b1 = true;
        bb1 = true;
    }

    public void jiayichun()
    {
        // Requires the first blend to have finished, because dimoshui is hidden only then.
        if ((!dimoshui.activeSelf) && b1)
        {
            iTween.RotateTo(shiguan.gameObject, iTween.Hash("rotation", new Vector3(0, 0, -15), "time", 1, "onupdate", "jiayichun1", "onupdatetarget", this.gameObject));
        }
    }

    void jiayichun1(){
        diyichun.SetActive(true);
        b2 =true;
    }

    void jiayichun2()
    {
        bb2 = true;
    }

    public void zhengdang()
    {
        if (!bb2)
        {
            return;
        }
        iTween.ShakeRotation(shiguan.gameObject, new Vector3(0, 0, 20), 2);
        b3 = true;
        c1 = yeti.GetComponent<Renderer>().material.GetColor("_Color");
        c2 = moshui.color;
    }

    /// <summary>
    /// The velocities are new on every call, so each frame is a single SmoothDamp step with a 0.1 s
    /// smooth time. The red channel starts each step with a velocity of 0.05.
    /// </summary>
    private bool ColorUpdate(Color scr, Color dest)
    {
        Color _color = new Color();
        Color s = new Color(0.05f, 0, 0, 0);
        _color.r = Mathf.SmoothDamp(scr.r, dest.r, ref s.r, 0.1f);
        _color.g = Mathf.SmoothDamp(scr.g, dest.g, ref s.g, 0.1f);
        _color.b = Mathf.SmoothDamp(scr.b, dest.b, ref s.b, 0.1f);
        _color.a = Mathf.SmoothDamp(scr.a, dest.a, ref s.a, 0.1f);
        c1 = _color;
        if (_color.r >= 1)
        {
            return true;
        }
        return false;
    }
}
