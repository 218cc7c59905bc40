/*
 * Runs a two-phase sequence driven by the flags b and bb. kaishi shows shaobei and shuizhu and
 * sets b, and Update then raises the shader _Level of shui each frame. When the level reaches its
 * cap, shaobei and shuizhu are hidden and an iTween chain (fun1, fun2, fun3) lifts and shakes
 * pingzi. The chain then sets bb, and Update shrinks mb.radius and nudges pinggai until the radius
 * reaches -0.19.
 */
using UnityEngine;

public class eryanghuatanderongjiexing : MonoBehaviour
{
    public GameObject shaobei;
    public GameObject shuizhu;
    public GameObject pinggai;
    public GameObject shui;
    public GameObject pingzi;
    public GameObject shaobeidan;
    public MegaBubble mb;

    bool b;
    bool bb;
    // Start is called before the first frame update
    void Start()
    {
        shui.GetComponent<Renderer>().material.SetFloat("_Level", -0.07f);
    }

    // Update is called once per frame
    void Update()
    {
        if(b)
        {
            var a = shui.GetComponent<Renderer>().material.GetFloat("_Level");
            shaobeidan.transform.tag = "cu";
            a += Time.deltaTime * 0.01f;

            // At 0.01 per second, the climb from the -0.07 set in Start to the -0.02 cap takes
            // about 5 seconds.
            if(a > -0.02f)
            {
                a = -0.02f;
                b = false;
                iTween.MoveTo(pinggai, iTween.Hash("path", iTweenPath.GetPath("Path2"), "time", 1, "oncomplete", "fun1", "oncompletetarget", this.gameObject));
                shaobei.SetActive(false);
                shuizhu.SetActive(false);
            }

            shui.GetComponent<Renderer>().material.SetFloat("_Level", a);
        }

        if(bb)
        {
            pinggai.transform.position = new Vector3(pinggai.transform.position.x - Time.deltaTime * 0.001f, pinggai.transform.position.y - Time.deltaTime * 0.001f, pinggai.transform.position.z);
            mb.radius -= Time.deltaTime * 0.05f;

            // Clearing bb stops both the radius decrease and the pinggai drift.
            if(mb.radius <= -0.19f)
            {
                bb = false;
            }
        }
        
    }

    public void kaishi()
    {
        shaobei.SetActive(true);
        shuizhu.SetActive(true);
        b = true;
        shaobeidan.transform.tag = "cu";
    }

    void fun1()
    {
        var a = pingzi.transform.position; 
        iTween.MoveTo(pingzi, iTween.Hash("position", a + new Vector3(0, .1f, 0), "time", 1, "oncomplete", "fun2", "oncompletetarget", this.gameObject));
    }

    void fun2()
    {
        iTween.ShakeRotation(pingzi, iTween.Hash("amount", new Vector3(0, 0, 30), "time", 1.5f, "oncomplete", "fun3", "oncompletetarget", this.gameObject));
    }

    void fun3()
    {
        mb.gizmoPos = new Vector3(0, .15f, 0);
        mb.gizmoScale = new Vector3(1, 2, 1);

        bb = true;
    }
}
