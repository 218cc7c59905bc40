/*
 * Drives a step-by-step lab demonstration. The public methods zhuangyao, saijingsaizi, jiare,
 * fangjiqiping and jieshu each start an iTween motion or effect. The private step methods set the
 * flags that unlock the next public step: b1 for saijingsaizi, b2 for jiare, b3 for fangjiqiping
 * and b5 for jieshu. jqp1 sets b4, which makes Update raise the liquid's alpha cutoff each frame
 * until it reaches 0.17, then sends jiqiping back along its path.
 */
using UnityEngine;

public class  yangqideshiyanshizhiqu : MonoBehaviour
{
    public Transform jiaosai, shiguanzhu, yaoshao, jiujingden, jiqiping, yeti, sg_hunhewu, mutou, bolipian, denggai, mianhua;
    public ParticleSystem qipao, daoyan, huomiao;
    /// <summary>
    /// Progress flags. Each stays false until its private step sets it, and the gated public
    /// methods do nothing while their flag is false.
    /// </summary>
    bool b1, b2, b3, b4, b5;
    void Start()
    {
        // Lifts denggai by 0.08 at start, so the 0.08 drop in js1 brings it back to its placed
        // height.
        denggai.position= new Vector3(denggai.position.x, denggai.position.y+0.08f, denggai.position.z);
    }
    void  Update()
    {
        if (b4)
        {
            float f = yeti.GetComponent<Renderer>().material.GetFloat("_Cutoff");
            // The cutoff rises 0.01 per second whatever the frame rate; starting from 0.10, it
            // reaches the 0.17 cap after seven seconds.
            f += Time.deltaTime * 0.01f;
            if (f >= 0.17f)
            {
                f = 0.17f;
                // Clearing b1 lets zhuangyao run again and makes saijingsaizi do nothing.
                b1 = false;
                iTween.MoveTo(jiqiping.gameObject, iTween.Hash("path", iTweenPath.GetPath("jiqiping"), "time", 2, "easetype", iTween.EaseType.linear, "looktarget", gameObject));
                iTween.RotateTo(jiqiping.gameObject, new Vector3(0, 0, 0), 1.5f);
                bolipian.gameObject.SetActive(true);
                qipao.startLifetime = 0.5f;
                b4 = false;
            }
            // This also runs on the capping frame, so startLifetime ends just below 0.5. While the
            // cutoff rises, it falls 0.06 per second from the 1 set in jqp1.
            qipao.startLifetime -= Time.deltaTime * 0.06f;
            yeti.GetComponent<Renderer>().material.SetFloat("_Cutoff", f);
        }
    }
    public void zhuangyao()
    {
        // Once zy1 has set b1, further calls return without doing anything.
        if (b1 == true)
        {
            return;
        }
        yaoshao.gameObject.SetActive(true);
        iTween.RotateTo(yaoshao.gameObject, iTween.Hash("angle", new Vector3(0, 180, -45), "time", 0.6f, "easetype", iTween.EaseType.easeInExpo, "looktarget", gameObject));
        daoyan.gameObject.SetActive(true);
        // Calling Stop before Play restarts the effect from its beginning on repeated calls.
        daoyan.Stop();
        daoyan.Play();
    }
    void  zy1()
    {
        daoyan.gameObject.SetActive(false);
        sg_hunhewu.gameObject.SetActive(true);
        yaoshao.gameObject.SetActive(false);
        b1 = true;
    }
    public void  saijingsaizi()
    {
        if (b1 == true)
        {
            iTween.RotateTo(shiguanzhu.gameObject, iTween.Hash("angle", new Vector3(0, 270, 0), "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "looktarget", gameObject));
        }
    }
    void  ssz1()
    {
        iTween.MoveTo(mianhua.gameObject, iTween.Hash("path", iTweenPath.GetPath("mianhua"), "time", 2, "easetype", iTween.EaseType.linear, "looktarget", gameObject));
    }
    void  ssz2()
    {
        // The target is an absolute world position. b2 is set at once, before the one-second move
        // ends, so jiare is unlocked immediately.
        iTween.MoveTo(jiaosai.gameObject, iTween.Hash("position", new Vector3(0.05f, 0.2559f, -0.008f), "time", 1f));
        b2 = true;
    }
    public void fangjiqiping()
    {
        if (b3 == true)
        {
            iTween.MoveTo(jiqiping.gameObject, iTween.Hash("path", iTweenPath.GetPath("fangjiqiping"), "time", 2, "easetype", iTween.EaseType.linear, "looktarget", gameObject));
            iTween.RotateTo(jiqiping.gameObject, new Vector3(180, 0, 0), 1);
        }
    }
    void jqp1()
    {
        b4 = true;
        bolipian.gameObject.SetActive(false);
        // Darkens the mixture over six seconds while Update starts raising yeti's cutoff.
        iTween.ColorTo(sg_hunhewu.gameObject, new Color(0.1f, 0.1f, 0.1f, 1), 6);
        qipao.startLifetime = 1;
    }
    public void jiare()
    {
        if (b2 == true)
        {
            // The flame is shown before the lamp starts its two-second path.
            huomiao.gameObject.SetActive(true);
            iTween.MoveTo(jiujingden.gameObject, iTween.Hash("path", iTweenPath.GetPath("jiujingden1"), "time", 2, "easetype", iTween.EaseType.linear, "looktarget", gameObject));
        }
    }
    void  jr1()
    {
        qipao.gameObject.SetActive(true);
        qipao.startLifetime = 0.5f;
        iTween.MoveTo(jiujingden.gameObject, iTween.Hash("path", iTweenPath.GetPath("jiujingden2"), "time", 4, "easetype", iTween.EaseType.linear, "looktarget", gameObject));
    }
    void  jr2()
    {
        iTween.MoveTo(mutou.gameObject, new Vector3(-0.2f, 0.06f, 0), 0.5f);
        // Unlocks fangjiqiping.
        b3 = true;
    }
    void  jr3()
    {
        // Unlocks jieshu.
        b5 = true;
    }
    public void jieshu()
    {
        if (b5 == true)
        {
            iTween.MoveTo(jiujingden.gameObject, iTween.Hash("position", new Vector3(-0.3f, 0.066f, 0.09f), "time", 1, "easetype", iTween.EaseType.linear, "looktarget", gameObject));
        }
    }
    void  js1()
    {
        denggai.gameObject.SetActive(true);
        qipao.gameObject.SetActive(false);
        // The target is read from denggai's current position when the call is made, so js1 and js3
        // each lower it by 0.08 and js2 raises it by 0.08, relative to wherever it is.
        iTween.MoveTo(denggai.gameObject, iTween.Hash("position", new Vector3(denggai.position.x, denggai.position.y - 0.08f, denggai.position.z), "time", 0.75f, "easetype", iTween.EaseType.linear, "looktarget", gameObject));
    }
    void  js2()
    {
        huomiao.gameObject.SetActive(false);
        iTween.MoveTo(denggai.gameObject, iTween.Hash("position", new Vector3(denggai.position.x, denggai.position.y+0.08f, denggai.position.z), "time", 1, "easetype", iTween.EaseType.linear, "looktarget", gameObject));
    }
    void js3()
    {
        iTween.MoveTo(denggai.gameObject, iTween.Hash("position", new Vector3(denggai.position.x, denggai.position.y-0.08f, denggai.position.z), "time", 1));
    }
}
