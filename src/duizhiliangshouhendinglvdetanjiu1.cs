/*
 * When fangdingzi is called and zxp.b is true, it checks that dz1 and dz2 both sit at most 0.01
 * world units above ztp. If so, it hides their first children and runs fun1 through fun6 as an
 * iTween chain. The chain raises sazi, moves dzi1 and then dzi2 into place, lowers sazi, and
 * finally tweens their colours toward the mtd and mry materials.
 */
using UnityEngine;
using UnityEngine.UI;

public class duizhiliangshouhendinglvdetanjiu1 : MonoBehaviour
{
    public Transform zxpshazi;
    public Transform dzi1;
    public Transform dzi2;
    public Transform sazi;
    public Transform ztp;
    public Transform dz1;
    public Transform dz2;
    public Material mry;
    public Material mtd;

    public duizhiliangshouhengdinglvdetanjiu_zxp zxp;

    public duizhiliangshouhengdinglvdetanjiu_fm fm;
    // Use this for initialization
    void Start()
    {
        zxpshazi.GetComponent<Renderer>().material.SetFloat("_Cutoff", -0.028f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Every check that fails returns quietly, so a call with the pieces out of place does nothing.
    /// </summary>
    public void fangdingzi()
    {
        Vector3 a= dz1.transform.position;
        UnityEngine.Debug.Log(a.y - ztp.position.y);
        if (zxp.b)
        {
            // The allowed height difference is 0 to 0.01. For example, with dz1.y = 1.005 and
            // ztp.y = 1.0 the difference is 0.005, so the check passes; a difference of 0.02 or
            // -0.001 returns.
            if (dz1.transform.position.y - ztp.position.y > 0.01f)
            {
                return;
            }

            if (dz1.transform.position.y - ztp.position.y < 0)
            {
                return;
            }

            if (dz2.transform.position.y - ztp.position.y > 0.01f)
            {
                 return;
            }

            Vector3 b = dz2.transform.position;
            if(b.y - ztp.position.y < 0)
            {
                return;
            }
            Vector3 c = sazi.localPosition;
            // Only the first child's renderer is hidden, so these calls need dz1 and dz2 to each
            // have at least one child with a Renderer.
            dz1.transform.GetChild(0).GetComponent<Renderer>().enabled = false;
            dz2.transform.GetChild(0).GetComponent<Renderer>().enabled = false;
            // Lifts sazi 0.1 in local y. fun5 later lowers it by the same amount from wherever it
            // is at that point.
            iTween.MoveTo(sazi.gameObject, iTween.Hash("position", new Vector3(c.x, c.y + 0.1f, c.z), "IsLocal", true, "time", 1, "oncomplete", "fun1", "oncompletetarget", base.gameObject));
        }
    }

    void fun1()
    {
        Vector3 a = dzi1.localPosition;
        dzi1.gameObject.SetActive(true);
        // Only the local y changes, to -0.0175; x and z stay as they were when fun1 runs.
        iTween.MoveTo(dzi1.gameObject, iTween.Hash("position", new Vector3(a.x, -0.0175f, a.z), "IsLocal", true, "time", 1, "oncomplete", "fun2", "oncompletetarget", base.gameObject));
    }

    void fun2()
    {
        // This hash has no local flag, so the target rotation is iTween's default (world) zero.
        iTween.RotateTo(dzi1.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 1, "oncomplete", "fun3", "oncompletetarget", base.gameObject));
    }

    void fun3()
    {
        Vector3 a = dzi2.localPosition;
        dzi2.gameObject.SetActive(true);
        iTween.MoveTo(dzi2.gameObject, iTween.Hash("position", new Vector3(a.x, -0.0175f, a.z), "IsLocal", true, "time", 1, "oncomplete", "fun4", "oncompletetarget", base.gameObject));
    }


    void fun4()
    {
        
        iTween.RotateTo(dzi2.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 1, "oncomplete", "fun5", "oncompletetarget", base.gameObject));
    }


    void fun5()
    {
        Vector3 a = sazi.localPosition;
        iTween.MoveTo(sazi.gameObject, iTween.Hash("position", new Vector3(a.x, a.y - 0.1f, a.z), "IsLocal", true, "time", 1, "oncomplete", "fun6", "oncompletetarget", base.gameObject));
    }

    void fun6()
    {
        // These three colour tweens start together and call nothing when they finish, so the chain
        // ends here.
        iTween.ColorTo(dzi1.gameObject, mtd.color, 5);
        iTween.ColorTo(dzi2.gameObject, mtd.color, 5);
        iTween.ColorTo(zxpshazi.gameObject, mry.color, 5);
    }
}
