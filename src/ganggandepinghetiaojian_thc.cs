/*
 * Attaches a coil object to a trigger tagged gme3, then makes it follow that trigger. On attach it
 * picks a factor xs from the trigger's name and drives the child "zzz" height from m*xs. Once
 * lifted above a set height, it eases its rotation back to zero. OnTriggerEnter sets linkpos and
 * b, which Update uses to follow, and OnTriggerExit clears them. restart() only raises a flag, so
 * the reset to the Awake position happens in the next Update. The static instance points at the
 * last object to run Awake.
 */
using UnityEngine;

public class ganggandepinghetiaojian_thc : MonoBehaviour {

    public static ganggandepinghetiaojian_thc instance;
    Transform _trans;

    Transform linkpos;
    Transform zz;

    public bool b = false;
    public float m=0;

    public float xs = 0;

    public float mlm = 0;

    public GameObject gg;

    public bool restartb = false;

    Vector3 ys;

    bool isChangeAngle;

    bool isMove;

    public GameObject gmeLuoMa1;

    public GameObject gmeLuoMa2;
    // Use this for initialization
   void Awake()
    {
        // Starting world position, restored when restartb is set.
        ys = transform.position;
        zz = transform.Find("BodyCoil").Find("zzz");
        instance = this;
        minpos = new Vector3(transform.position.x - 0.14f, transform.position.y, transform.position.z);
        maxpos = new Vector3(transform.position.x + 0.05f, 2, transform.position.z);
        _trans = transform;
    }

    void Update()
    {
        // Runs every frame. For example, m=2 and xs=0.5 give y = -0.5936 + 0.02604 = -0.56756.
        // After OnTriggerExit zeroes m, y returns to -0.5936.
        zz.localPosition = new Vector3(zz.localPosition.x, -0.5936f + 0.02604f*m*xs, zz.localPosition.z);

        if (b)
        {
            if (linkpos != null)
            {
                transform.position = linkpos.position;
            }
        }

        if (restartb)
        {
            restartb = false;
            transform.position = ys;
        }

        // Runs until the angles reach zero. Crossing world y 0.2076392 sets isMove, which stays
        // true, so each frame moves the angles 10% closer to zero. Unity's Vector3 == compares
        // within a small tolerance, so the block can end.
        if (!isChangeAngle)
        {
            Vector3 v3 = gameObject.transform.position;
            if (v3.y > 0.2076392f)
            {
                isMove = true;
                transform.GetComponent<TCControler>().min = new Vector3(0.027f,0.2f,-0.023f);
                transform.GetComponent<TCControler>().Refresh();
            }

            if (isMove)
            {
                transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, Vector3.zero,0.1f);
            }

            if (transform.localEulerAngles == Vector3.zero)
            {
                isChangeAngle = true;
            }
        }
    }

    void OnTriggerEnter(Collider other) {

        if (other.tag == "gme3")
        {
            // If |mlm| is above 0.02, the coil does not attach: a message shows and nothing else
            // changes.
            if (Mathf.Abs(mlm) > 0.02f)
            {
                TiShiCtrl.instance.TiShiMessageSet("装置无磁性吸附");
                return;
            }

            TiShiCtrl.instance.SetGmeMessageFalse();

            gmeLuoMa1.tag = "Finish";
            gmeLuoMa2.tag = "Finish";

            ShowLine.UseObj = null;

            gameObject.layer = 0;

            linkpos = other.transform;

            b = true;

            Lab3D.UpdatePlayerAndPlayerControl();

            // Names other than these four leave xs at its previous value.
            if (other.name == "gme5")
            {
                xs = 1f;
            }

            if (other.name == "gme7")
            {
                xs = 0.5f;
            }

            if (other.name == "gme13")
            {
                xs = 0.33333f;
            }

            if (other.name == "gme9")
            {
                xs = 0.25f;
            }

            iTween.RotateTo(gg, new Vector3(0f, 0f, 0f), 1f);
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.tag == "gme3")
        {
            linkpos = null;

            m = 0;
           
            b = false;
           
        }

    }

    public void restart()
    {
        restartb = true;
    }

    public Vector3 minpos;
    public Vector3 maxpos;
}
