/*
 * Drives a Unity scene in which jars, glass plates, water surfaces and a bubble effect are
 * animated step by step. Public methods start iTween chains, and each finished tween calls the
 * next private step on this object by its method name. Some steps set a bool field instead, and
 * Update then raises a shader value or colour alpha every frame until it reaches a cap, clears the
 * flag and starts the next tween or effect. Update also bobs two arrow transforms up and down the
 * whole time.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class duikongqihehuchuqitidetanjiu : MonoBehaviour
{
    /// <summary>
    /// Starting positions of the first two jars, saved in Start and used by hcqt7 and hcqt2_5 to
    /// move them back.
    /// </summary>
    Vector3 ysjiqiping1, ysjiqiping2;
    public GameObject bolip1;
    public GameObject bolip2;
    public GameObject bolip3;
    public GameObject bolip4;
    public GameObject ylg;
    public GameObject mutiao;
    public GameObject dgkq;
    public GameObject dghcqt;
    public GameObject gzbolip;
    public GameObject mutiao2;
    public Transform jiqiping1;
    public Transform jiqiping2;
    public Transform jiqiping3;
    public Transform jiqiping4;
    public Transform jiantou;
    public Transform shui1;
    public Transform shui2;
    public Transform shskq;
    public Transform shshcqt;
    public Transform jiantou2;
    public ParticleSystem qipao;
    /// <summary>
    /// Direction of the arrow bob, either 1 or -1, flipped whenever deltz reaches ±0.05.
    /// </summary>
    int flg=1;
    /// <summary>
    /// While true, Update fills the matching water surface and shrinks the bubble lifetime, as set
    /// by hcqt6 or hcqt2_4.
    /// </summary>
    bool bljiqiping1, bljiqiping2;


    float deltz;
    /// <summary>
    /// Each flag turns on one of Update's per-frame fades and is cleared once that fade reaches its
    /// cap.
    /// </summary>
    bool blshsykq, blshsykq2, blshsyhcqt, blshsyhcqt2,blgzbolip;
    private void Start()
    {
        // Both water surfaces start at "_Transparency" 0, the value the fill in Update counts up
        // from.
        shui1.GetComponent<Renderer>().material.SetFloat("_Transparency", 0);
        shui2.GetComponent<Renderer>().material.SetFloat("_Transparency", 0);
        ysjiqiping1=jiqiping1.position;
        ysjiqiping2 = jiqiping2.position;
    }


	private void Update()
	{
        if (bljiqiping1)
        {
            float flat = shui1.GetComponent<Renderer>().material.GetFloat("_Transparency");
            // At 0.01 per second, a fill from 0 reaches the 0.17 cap after about 17 seconds.
            flat += Time.deltaTime * 0.01f;
            if (flat > 0.17f)
            {
                flat = 0.17f;
                bljiqiping1 = false;
                ylg.SetActive(false);
                bolip1.SetActive(true);
                // Lifts the jar to y 0.35 over 2 seconds, then iTween calls hcqt7, which sends it
                // back.
                iTween.MoveTo(jiqiping1.gameObject, iTween.Hash("position", new Vector3(jiqiping1.position.x, 0.35f, jiqiping1.position.z), "oncomplete", "hcqt7", "time", 2f, "oncompletetarget", gameObject));
            }
            shui1.GetComponent<Renderer>().material.SetFloat("_Transparency", flat);
            // Bubble lifetime starts at 1 from hcqt6 and falls 0.09 per second, so it reaches the
            // floor of 0 after about 11 seconds. If both jars fill at once, both blocks lower it
            // in the same frame.
            flat = qipao.startLifetime;
            flat -= Time.deltaTime * 0.09f;
            if (flat <= 0)
            {
                flat = 0;
            }
            qipao.startLifetime = flat;
        }

        if (bljiqiping2)
        {
            float flat2 = shui2.GetComponent<Renderer>().material.GetFloat("_Transparency");
            flat2 += Time.deltaTime * 0.01f;
            if (flat2 > 0.17f)
            {
                flat2 = 0.17f;
                bljiqiping2 = false;
                ylg.SetActive(false);
                bolip2.SetActive(true);
                iTween.MoveTo(jiqiping2.gameObject, iTween.Hash("position", new Vector3(jiqiping2.position.x, 0.35f, jiqiping2.position.z), "oncomplete", "hcqt2_5", "time", 2f, "oncompletetarget", gameObject));
            }
            shui2.GetComponent<Renderer>().material.SetFloat("_Transparency", flat2);
            flat2 = qipao.startLifetime;
            flat2 -= Time.deltaTime * 0.09f;
            if (flat2 <= 0)
            {
                flat2 = 0;
            }
            qipao.startLifetime = flat2;
        }

        // deltz rises or falls 0.25 per second, taking 0.4 seconds between the bounds -0.05 and
        // 0.05.
        deltz += Time.deltaTime * flg * 0.25f;
        if (deltz >= 0.05f)
        {
            deltz = 0.05f;
            flg = -1;
        }
        if (deltz <= -0.05f)
        {
            deltz = -0.05f;
            flg = 1;
        }
        // Moves the arrow by the same per-frame step as deltz, using flg after any flip in this
        // frame.
        jiantou.localPosition = new Vector3(jiantou.localPosition.x, jiantou.localPosition.y + Time.deltaTime * flg * 0.25f, jiantou.localPosition.z);
        // Same motion as jiantou at 200 times the rate (50 against 0.25).
        jiantou2.localPosition = new Vector3(jiantou2.localPosition.x, jiantou2.localPosition.y + Time.deltaTime * flg * 50, jiantou2.localPosition.z);

        // From 0, "_Transparency126" hits 0.01 after 2.5 seconds at 0.004 per second. Then dgkq is
        // hidden and jiqiping4 shakes about z for 2 seconds.
        if (blshsykq)
        {
            float flat = shskq.GetComponent<Renderer>().material.GetFloat("_Transparency126");
            flat += Time.deltaTime * 0.004f;
            if (flat >= 0.01f)
            {
                flat = 0.01f;
                blshsykq = false;
                dgkq.SetActive(false);
                iTween.ShakeRotation(jiqiping4.gameObject, iTween.Hash("amount", new Vector3(0, 0, 30), "time", 2f, "easetype", iTween.EaseType.linear));
                blshsykq2 = true;
            }
            shskq.GetComponent<Renderer>().material.SetFloat("_Transparency126", flat);
        }

        // Same pattern for jiqiping1: from 0 the value reaches 0.02 after 4 seconds at 0.005 per
        // second.
        if (blshsyhcqt)
        {
            float flat3 = shshcqt.GetComponent<Renderer>().material.GetFloat("_Transparency126");
            flat3 += Time.deltaTime * 0.005f;
            if (flat3 >= 0.02f)
            {
                flat3 = 0.02f;
                blshsyhcqt = false;
                dghcqt.SetActive(false);
                iTween.ShakeRotation(jiqiping1.gameObject, iTween.Hash("amount", new Vector3(0, 0, 30), "time", 2f, "easetype", iTween.EaseType.linear));
                blshsyhcqt2 = true;
            }
            shshcqt.GetComponent<Renderer>().material.SetFloat("_Transparency126", flat3);
        }

        // Raises the "_Color" alpha by 0.12 per second and holds it at 0.75, which takes 6.25
        // seconds from 0.
        if (blshsyhcqt2)
        {
            Color cl = shshcqt.GetComponent<Renderer>().material.GetColor("_Color");
            float al = cl.a;
            al += Time.deltaTime * 0.12f;
            if (al >= 0.75f)
            {
                al = 0.75f;
                blshsyhcqt = false;
            }
            cl.a = al;
            shshcqt.GetComponent<Renderer>().material.SetColor("_Color", cl);
        }

        // Fades in the plate shown by yanganzaobolip, reaching alpha 0.75 after 6.25 seconds from
        // 0, then stops.
        if (blgzbolip)
        {
            Color cl = gzbolip.transform.GetComponent<Renderer>().material.color;
            float al = cl.a;
            al += Time.deltaTime * 0.12f;
            if (al >= 0.75f)
            {
                al = 0.75f;
                blgzbolip = false;
            }
            cl.a = al;
            gzbolip.transform.GetComponent<Renderer>().material.SetColor("_Color", cl);
        }
    }


	/// <summary>
	/// Only bolip4's tween names a callback. Both tweens last 0.5 seconds, so kq1 runs once both
	/// plates have reached the shared y and z.
	/// </summary>
	public void qukongqi()
    {
        iTween.MoveTo(bolip4, iTween.Hash("position", new Vector3(bolip4.transform.position.x, 0.1641f, 0.1675f), "oncomplete", "kq1", "time", 0.5f, "oncompletetarget", gameObject));
        iTween.MoveTo(bolip3, iTween.Hash("position", new Vector3(bolip3.transform.position.x, 0.1641f, 0.1675f), "time", 0.5f));
    }


    /// <summary>
    /// Slides both plates to fixed x positions at the same height.
    /// </summary>
    void kq1()
    {
        iTween.MoveTo(bolip3, new Vector3(-0.228f, 0.1641f, 0.1675f), 0.5f);
        iTween.MoveTo(bolip4, new Vector3(-0.3875f, 0.1641f, 0.1675f), 0.5f);
    }
   /// <summary>
   /// Starts the first jar's chain: hcqt1 → hcqt2 → hcqt3 → hcqt4 → hcqt5 → hcqt6, then Update,
   /// then hcqt7. iTween finds each step by its string name, so renaming a method breaks the chain.
   /// </summary>
   public void quhuchuqiti()
    {
        iTween.MoveTo(bolip1, iTween.Hash("position", new Vector3(bolip1.transform.position.x, 0.1641f, 0.1675f), "oncomplete", "hcqt1", "time", 0.5f, "oncompletetarget", gameObject));
        iTween.MoveTo(bolip2, iTween.Hash("position", new Vector3(bolip2.transform.position.x, 0.1641f, 0.1675f), "time", 0.5f));
    }


    void hcqt1()
    {
        iTween.MoveTo(bolip1, iTween.Hash("position", new Vector3(0.467f, 0.1641f, 0.1675f), "oncomplete", "hcqt2", "time", 0.5f, "oncompletetarget", gameObject));
        iTween.MoveTo(bolip2, iTween.Hash("position", new Vector3(0.140f, 0.1641f, 0.1675f), "time", 0.5f));
    }

    void hcqt2()
    {
        iTween.MoveTo(bolip1, iTween.Hash("position", new Vector3(0.392f, 0.1641f, 0.1675f), "oncomplete", "hcqt3", "time", 1f, "oncompletetarget", gameObject));
        iTween.MoveTo(bolip2, iTween.Hash("position", new Vector3(0.218f, 0.1641f, 0.1675f), "time", 1f));
    }
    /// <summary>
    /// Parenting the plates to the jars makes them follow later jar tweens.
    /// </summary>
    void hcqt3()
    {
        bolip1.transform.parent = jiqiping1;
        bolip2.transform.parent = jiqiping2;
        iTween.MoveTo(jiqiping1.gameObject, iTween.Hash("position", new Vector3(0.370f, 0.3500f, 0.168f), "oncomplete", "hcqt4", "time", 1f, "oncompletetarget", gameObject));
    }
    /// <summary>
    /// Moves the jar to a fixed spot over 2 seconds while it turns 180 degrees about x over 1.5
    /// seconds.
    /// </summary>
    void hcqt4()
    {
        iTween.MoveTo(jiqiping1.gameObject, iTween.Hash("position", new Vector3(-0.02f, 0.089f, -0.070f), "oncomplete", "hcqt5", "time", 2f, "oncompletetarget", gameObject));
        iTween.RotateTo(jiqiping1.gameObject, new Vector3(180, 0, 0), 1.5f);
    }
    /// <summary>
    /// Hides the plate and sets the final tilt before the fill starts.
    /// </summary>
    void hcqt5()
    {
        bolip1.SetActive(false);
        iTween.RotateTo(jiqiping1.gameObject, iTween.Hash("rotation", new Vector3(-6, 180, 180), "time", 0.5f, "oncomplete", "hcqt6", "oncompletetarget", gameObject));
    }
    /// <summary>
    /// Shows ylg, starts the fill in Update and resets the bubble lifetime to 1.
    /// </summary>
    void hcqt6()
    {
        ylg.SetActive(true);
        bljiqiping1 = true;
        qipao.startLifetime = 1;
    }
    void hcqt7()
    {

        iTween.RotateTo(jiqiping1.gameObject, new Vector3(0, 0, 0), 1.5f);
        iTween.MoveTo(jiqiping1.gameObject, iTween.Hash("position", ysjiqiping1, "oncomplete", "kp1", "time", 2f, "oncompletetarget", gameObject));
    }
    /// <summary>
    /// Starts the second jar's steps, which match hcqt3 to hcqt6 for jiqiping2. The chain ends at
    /// hcqt2_5, which names no callback.
    /// </summary>
    void hcqt2_1()
    {
        iTween.MoveTo(jiqiping2.gameObject, iTween.Hash("position", new Vector3(jiqiping2.position.x, 0.3500f, jiqiping2.position.z), "oncomplete", "hcqt2_2", "time", 2f, "oncompletetarget", gameObject));
    }
    void hcqt2_2()
    {
        iTween.MoveTo(jiqiping2.gameObject, iTween.Hash("position", new Vector3(-0.02f, 0.089f, -0.070f), "oncomplete", "hcqt2_3", "time", 2f, "oncompletetarget", gameObject));
        iTween.RotateTo(jiqiping2.gameObject, new Vector3(180, 0, 0), 1.5f);
    }
    void hcqt2_3()
    {
        bolip2.SetActive(false);
        iTween.RotateTo(jiqiping2.gameObject, iTween.Hash("rotation", new Vector3(-6, 180, 180), "time", 0.5f, "oncomplete", "hcqt2_4", "oncompletetarget", gameObject));
    }
    void hcqt2_4()
    {
        ylg.SetActive(true);
        bljiqiping2 = true;
        qipao.startLifetime = 1;
    }
    void hcqt2_5()
    {

        iTween.RotateTo(jiqiping2.gameObject, new Vector3(0, 0, 0), 1.5f);
        iTween.MoveTo(jiqiping2.gameObject, iTween.Hash("position", ysjiqiping2, "time", 2f));
    }
    /// <summary>
    /// Places mutiao2 above bolip3, nudges the plate 0.06 toward -x, then lowers mutiao2 to y 0.069
    /// over 2 seconds.
    /// </summary>
    public void yankongqi()
    {
        mutiao2.transform.position = new Vector3(-0.228f, 0.235f, 0.17f);
        mutiao2.SetActive(true);
        iTween.MoveTo(bolip3, new Vector3(bolip3.transform.position.x - 0.06f, bolip3.transform.position.y, bolip3.transform.position.z), 0.5f);
        // ykq1 has an empty body, so nothing follows this tween.
        iTween.MoveTo(mutiao2, iTween.Hash("position", new Vector3(-0.228f, 0.0690f, 0.17f), "oncomplete", "ykq1", "time", 2f, "oncompletetarget", gameObject));
    }
   void ykq1()
   {
        
    }

    /// <summary>
    /// Same as yankongqi, but for mutiao and bolip2, and its callback yhcqt1 is also empty.
    /// </summary>
    public void yanhuchuqiti()
    {
        mutiao.transform.position = new Vector3(0.218f, 0.235f, 0.17f);
        mutiao.SetActive(true);
        iTween.MoveTo(bolip2, new Vector3(bolip2.transform.position.x - 0.06f, bolip2.transform.position.y, bolip2.transform.position.z), 0.5f);
        iTween.MoveTo(mutiao, iTween.Hash("position", new Vector3(0.2180f, 0.0690f, 0.17f), "oncomplete", "yhcqt1", "time", 2f, "oncompletetarget", gameObject));
     }
    void yhcqt1()
    {

    }
    /// <summary>
    /// Raises jiqiping4 by 0.03 and starts the fade in Update that ends in the shake of jiqiping4.
    /// </summary>
    public void shsyankongqi()
    {
        dgkq.SetActive(true);
        blshsykq = true;
        bolip4.SetActive(false);
        iTween.MoveTo(jiqiping4.gameObject, new Vector3(jiqiping4.position.x, jiqiping4.position.y + 0.03f, jiqiping4.position.z), 0.5f);
    }
    /// <summary>
    /// Same as shsyankongqi, but for jiqiping1, its plate and dghcqt.
    /// </summary>
    public void shsyanhuchuqiti()
    {
        dghcqt.SetActive(true);
        blshsyhcqt = true;
        bolip1.SetActive(false);
        iTween.MoveTo(jiqiping1.gameObject, new Vector3(jiqiping1.position.x, jiqiping1.position.y + 0.03f, jiqiping1.position.z), 0.5f);
    }
	/// <summary>
	/// Shows the plate and starts its alpha fade in Update.
	/// </summary>
	public void yanganzaobolip()
	{
        gzbolip.SetActive(true);
        blgzbolip = true;
    }
}
