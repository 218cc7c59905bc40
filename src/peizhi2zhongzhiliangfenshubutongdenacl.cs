/*
 * Drives two parallel sequences, one for each numbered set of objects. jia90ml or jia80ml shows
 * its set's objects and lets Update raise the _HighPart float on that shui material each frame up
 * to a cap. This continues until the shaobeishui object's tag reads nullpi, which hides the
 * objects and sets bb1 or bb2 to unlock jiayan10g or jiayan20g. Those rotate yaoshi while growing
 * yan from zero. iTween then calls fun1 or fun2, which moves bolibang along a named path while
 * shrinking yan back to zero.
 */
using UnityEngine;

public class peizhi2zhongzhiliangfenshubutongdenacl : MonoBehaviour
{
    public GameObject shui1;
    public GameObject shui2;
    public GameObject yaoshi1;
    public GameObject yaoshi2;
    public GameObject daoyan1;
    public GameObject daoyan2;
    public GameObject bolibang1;
    public GameObject bolibang2;
    public GameObject liangtong1;
    public GameObject liangtong2;
    public GameObject shuizhu1;
    public GameObject shuizhu2;
    public GameObject daoshui1;
    public GameObject daoshui2;
    public GameObject shaobeishui1;
    public GameObject shaobeishui2;
    public GameObject yan1;
    public GameObject yan2;

    /// <summary>
    /// b1 and b2 are true while Update raises that set's level. bb1 and bb2 become true once that
    /// phase ends and are never cleared, so jiayan10g and jiayan20g can run again afterwards.
    /// </summary>
    private bool b1;
    private bool b2;

    private bool bb1;
    private bool bb2;

    // Use this for initialization
    void Start()
    {
        // Both levels start at -0.0525, the value the Update ramps rise from.
        shui1.GetComponent<Renderer>().material.SetFloat("_HighPart", -0.0525f);
        shui2.GetComponent<Renderer>().material.SetFloat("_HighPart", -0.0525f);
    }

    // Update is called once per frame
    void Update()
    {

        if (b1)
        {
            // Nothing in this class sets the nullpi tag, so this phase runs until other code
            // changes it. Until then the tag is rewritten to backpi every frame.
            if (shaobeishui1.tag == "nullpi")
            {
                liangtong1.SetActive(false);
                daoshui1.SetActive(false);
                shuizhu1.SetActive(false);
                b1 = false;
                bb1 = true;
            }
            else
            {
                shaobeishui1.tag = "backpi";
                float highPart = shui1.GetComponent<Renderer>().material.GetFloat("_HighPart");
                // The level rises 0.025 per second and stops at -0.008475. Starting from -0.0525,
                // that takes 0.044025 / 0.025 ≈ 1.76 s, after which the value holds at the cap.
                highPart = highPart + Time.deltaTime * 0.025f;
                if (highPart > -0.008475f)
                {
                    highPart = -0.008475f;
                }
                shui1.GetComponent<Renderer>().material.SetFloat("_HighPart", highPart);
            }
        }


        if (b2)
        {
            if (shaobeishui2.tag == "nullpi")
            {
                liangtong2.SetActive(false);
                daoshui2.SetActive(false);
                shuizhu2.SetActive(false);
                b2 = false;
                bb2 = true;
            }
            else
            {
                shaobeishui2.tag = "backpi";
                float highPart = shui2.GetComponent<Renderer>().material.GetFloat("_HighPart");
                // The second set rises 0.02 per second to -0.01, so from -0.0525 it reaches the
                // cap after 0.0425 / 0.02 = 2.125 s.
                highPart = highPart + Time.deltaTime * 0.02f;
                if (highPart > -0.01f)
                {
                    highPart = -0.01f;
                }
                shui2.GetComponent<Renderer>().material.SetFloat("_HighPart", highPart);
            }

        }
    }

    public void jia90ml()
    {
        liangtong1.SetActive(true);
        daoshui1.SetActive(true);
        shuizhu1.SetActive(true);
        b1 = true;
    }

    public void jia80ml()
    {
        liangtong2.SetActive(true);
        daoshui2.SetActive(true);
        shuizhu2.SetActive(true);
        b2 = true;
    }


    public void jiayan10g()
    {
        // Does nothing until the first set's level phase has finished in Update.
        if (!bb1)
        {
            return;
        }

        yaoshi1.gameObject.SetActive(true);
        iTween.RotateTo(yaoshi1, iTween.Hash("rotation", new Vector3(90f, 180f, 0f), "time", 1.2f, "oncomplete", "fun1", "oncompletetarget", this.gameObject));
        // ScaleFrom takes yan1 from zero up to its current scale over 1 s, so the growth finishes
        // before the 1.2 s rotation calls fun1.
        iTween.ScaleFrom(yan1, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 1.0f, "easetype", iTween.EaseType.linear));
        yan1.SetActive(true);
        daoyan1.gameObject.SetActive(true);
    }

    void fun1()
    {
        yaoshi1.gameObject.SetActive(false);
        daoyan1.gameObject.SetActive(false);
        bolibang1.SetActive(true);
        // The rod starts 0.5 s after the spoon hides and stirs while the salt shrinks over 3 s;
        // then fun1_2 stops the stirring and hides the rod.
        iTween.MoveTo(bolibang1, iTween.Hash("path", iTweenPath.GetPath("path101"), "time", 5.0f, "oncomplete", "fun1_2", "delay", 0.5f));
        iTween.ScaleTo(yan1, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 3.0f, "oncomplete", "fun1_2", "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.linear));
    }

    void fun1_2()
    {
        // iTween.Stop with no arguments stops every running tween in the scene, not only this
        // object's.
        iTween.Stop();
        bolibang1.SetActive(false);
    }




    public void jiayan20g()
    {
        if (!bb2)
        {
            return;
        }

        yaoshi2.gameObject.SetActive(true);
        // The 2 s rotation and the 2 s growth of yan2 end together, and the rotation's completion
        // calls fun2.
        iTween.RotateTo(yaoshi2, iTween.Hash("rotation", new Vector3(90f, 180f, 0f), "time", 2.0f, "oncomplete", "fun2", "oncompletetarget", this.gameObject));
        iTween.ScaleFrom(yan2, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 2.0f, "easetype", iTween.EaseType.linear));
        yan2.SetActive(true);
        daoyan2.gameObject.SetActive(true);
    }

    void fun2()
    {
        yaoshi2.gameObject.SetActive(false);
        daoyan2.gameObject.SetActive(false);
        bolibang2.SetActive(true);
        iTween.MoveTo(bolibang2, iTween.Hash("path", iTweenPath.GetPath("path102"), "time", 5.0f, "oncomplete", "fun1_2", "delay", 0.5f, "easetype", iTween.EaseType.linear));
        // The 3 s shrink calls fun2_1, which stops all tweens. As a result, bolibang2's 5 s path
        // move, delayed 0.5 s, runs for only about 2.5 s.
        iTween.ScaleTo(yan2, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 3.0f, "oncomplete", "fun2_1", "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.linear));
    }

    void fun2_1()
    {
        iTween.Stop();
        bolibang2.SetActive(false);
    }
}
