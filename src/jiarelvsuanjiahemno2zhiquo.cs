/*
 * Runs a step-by-step lab animation with iTween, where each public method starts its tween only if
 * a flag set by an earlier private step method is true. The chain runs b1 (zhuangyao to
 * saijingsaizi), b2 (to fangjiqiping), b3 (to jiare) and b5 (to jieshu), while b4 switches on the
 * per-frame fill in Update. Update raises the yeti material's _Progress to 0.17, then sends
 * jiqiping back along path jiqiping1 and clears b1. Only b1 and b4 are ever reset here, so b2, b3
 * and b5 stay true once set.
 */
using UnityEngine;

public class jiarelvsuanjiahemno2zhiquo : MonoBehaviour
{
    public Transform jiaosai;
    public Transform shiguanzhu;
    public Transform yaoshao;
    public Transform jiujingden;
    public Transform jiqiping;
    public Transform yeti;
    public Transform sg_hunhewu;
    public Transform mutou;
    public Transform bolipian;
    public Transform denggai;
    public ParticleSystem qipao;
    public ParticleSystem daoyan;
    public ParticleSystem huomiao;
    /// <summary>
    /// Step flags, all false at start; each is set by one private step method.
    /// </summary>
    bool b1;
    bool b2;
    bool b3;
    bool b4;
    bool b5;

    // Start is called before the first frame update
    void Start()
    {
        // Lifts denggai 0.08 at startup; js1 and js3 each lower it 0.08 and js2 raises it 0.08,
        // each measured from its position at the moment of the call.
        denggai.position = new Vector3(denggai.position.x, denggai.position.y + 0.08f, denggai.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        if (b4)
        {
            // The fill continues from whatever _Progress the material already holds.
            float n = yeti.GetComponent<Renderer>().material.GetFloat("_Progress");
            // The rate is 0.01 per second whatever the frame rate, so from 0 the value reaches the
            // 0.17 cap after 17 seconds.
            n += Time.deltaTime * 0.01f;
            if (n >= 0.17f)
            {
                n = 0.17f;
                // Clearing b1 closes saijingsaizi again and lets zhuangyao run once more.
                b1 = false;
                iTween.MoveTo(jiqiping.gameObject, iTween.Hash(new object[]{
                                "path",iTweenPath.GetPath("jiqiping1"),
                                "time",2, //动画完成的时间（以秒为单位）
                                "easetype","easeInOutExpo",
                                "onupdatetarget",gameObject
                }));
                iTween.RotateTo(jiqiping.gameObject, new Vector3(0, 0, 0), 1.5f);
                bolipian.gameObject.SetActive(true);
                qipao.gameObject.SetActive(false);
                // The fill stops after this frame, but the lines below the if still run once and
                // write the clamped 0.17.
                b4 = false;
            }
            // Lowers the bubble lifetime by 0.06 per second while filling, so a full 17-second
            // fill takes it down by about 1.02, with no lower bound here.
            qipao.startLifetime -= Time.deltaTime * 0.06f;//Set了起始时间长度
            yeti.GetComponent<Renderer>().material.SetFloat("_Progress", n);
        }
    }
    public void zhuangyao()
    {
        // Runs only while b1 is false, so after zy1 sets it, further calls do nothing until Update
        // clears it.
        if (!b1)
        {
            yaoshao.gameObject.SetActive(true);
            daoyan.gameObject.SetActive(true);
            // Stop followed by Play restarts daoyan from the beginning even if it was already
            // playing.
            daoyan.Stop();
            iTween.RotateTo(yaoshao.gameObject, iTween.Hash(new object[] {
                                "rotation",new Vector3(0,180,-45),
                                "time",0.6f, //动画完成的时间（以秒为单位）
                                "easetype","easeInOutExpo",
                                "onupdatetarget",gameObject
            }));
            daoyan.Play();
        }
    }

    /// <summary>
    /// The only place b1 becomes true, which unlocks saijingsaizi and blocks zhuangyao.
    /// </summary>
    void zy1()//装药到咱
    {
        sg_hunhewu.gameObject.SetActive(true);
        daoyan.gameObject.SetActive(false);
        yaoshao.gameObject.SetActive(false);
        b1 = true;
    }

    public void saijingsaizi()
    {
        if (b1)
        {
            iTween.RotateTo(shiguanzhu.gameObject, iTween.Hash(new object[] {
                                   "rotation",new Vector3(0,270,0),
                                   "time",0.5f, //动画完成的时间（以秒为单位）
                                   "easetype","easeInOutExpo",
                                   "onupdatetarget",gameObject
               }));
        }
        else
        {
            return;
        }
    }
    /// <summary>
    /// Sets b2 as soon as the jiaosai tween starts, so fangjiqiping is unlocked while jiaosai is
    /// still moving.
    /// </summary>
    void ssz1()//试管注对准了胶塞（动画11）
    {
        iTween.MoveTo(jiaosai.gameObject, iTween.Hash(new object[]{
                                "position",new Vector3(0.05f,0.2559f,0.0005f),
                                "time",1f, //动画完成的时间（以秒为单位）
                                "easetype","easeInOutExpo",
                                "onupdatetarget",gameObject
            }));
        b2 = true;
    }
    public void fangjiqiping()//开始医理实验了
    {
        if (b2)
        {
            iTween.MoveTo(jiqiping.gameObject, iTween.Hash(new object[]{
                                "path",iTweenPath.GetPath("jiqiping2"),
                                "time",2, //动画完成的时间（以秒为单位）
                                "easetype","easeInOutExpo",
                                "onupdatetarget",gameObject
            }));
            // Turns jiqiping over in 1 second while its 2-second path move runs; Update later
            // rotates it back to zero.
            iTween.RotateTo(jiqiping.gameObject, new Vector3(180, 0, 0), 1f);
        }
        else
        {
            return;
        }
    }
    /// <summary>
    /// Sets b3 for jiare and hides bolipian, which Update shows again when the fill ends.
    /// </summary>
    void jqp1()//折断玻璃片，盖上胶塞（动画7）
    {
        b3 = true;
        bolipian.gameObject.SetActive(false);
    }
    public void jiare()//放大到小灯（动画9）
    {
        if (b3)
        {
            iTween.MoveTo(jiujingden.gameObject, iTween.Hash(new object[]{
                                "path",iTweenPath.GetPath("jiqiping3"),
                                "time",2, //动画完成的时间（以秒为单位）
                                "easetype","easeInOutExpo",
                                "onupdatetarget",gameObject
            }));
            // The flame appears as soon as the move starts, and js2 hides it again.
            huomiao.gameObject.SetActive(true);
        }
        else
        {
            return;
        }

    }
    void jr1()//加热（动画8）
    {
        iTween.MoveTo(jiujingden.gameObject, iTween.Hash(new object[]{
                                "path",iTweenPath.GetPath("jiujingden1"),
                                "time",4, //动画完成的时间（以秒为单位）
                                "easetype","easeInOutExpo",
                                "onupdatetarget",gameObject,
                                "looptype",iTween.EaseType.linear //设置动画类型。
            }));

    }
    void jr2()//移动木头盖住烧杯（动画10）
    {
        iTween.MoveTo(mutou.gameObject, new Vector3(-0.2f, 0.06f, 0f), 0.5f);
        qipao.gameObject.SetActive(true);
        // Starts the per-frame fill in Update; qipao is shown here and hidden when the fill ends.
        b4 = true;

    }
    void jr3()//发光出去动画
    {
        b5 = true;
    }
    public void jieshu()
    {
        // Requires b5, which only jr3 sets.
        if (b5)
        {
            iTween.MoveTo(jiujingden.gameObject, iTween.Hash(new object[]{
                                "position",new Vector3(-0.3f,0.066f,0.09f),
                                "time",1, //动画完成的时间（以秒为单位）
                                "easetype","easeInOutExpo",
                                "onupdatetarget",gameObject
            }));
        }
    }

    void js1()//燃烧咱
    {
        denggai.gameObject.SetActive(true);
        // The target is computed once, 0.08 below denggai's current position, which undoes the
        // lift from Start if denggai is still raised.
        iTween.MoveTo(denggai.gameObject, iTween.Hash(new object[] {
                              "position",new Vector3(denggai.position.x,denggai.position.y-0.08f,denggai.position.z),
                              "time",0.75f, //动画完成的时间（以秒为单位）
                              "easetype","easeInOutExpo",
                              "onupdatetarget",gameObject
          }));
    }
    void js2()//熄灯
    {
        huomiao.gameObject.SetActive(false);
        iTween.MoveTo(denggai.gameObject, iTween.Hash(new object[] {
                              "position",new Vector3(denggai.position.x,denggai.position.y+0.08f,denggai.position.z),
                              "time",1, //动画完成的时间（以秒为单位）
                              "easetype","easeInOutExpo",
                              "onupdatetarget",gameObject
        }));
    }
    void js3()//酒精灯移动一下
    {
        // With no easetype given, iTween's default easing applies to this move.
        iTween.MoveTo(denggai.gameObject, iTween.Hash(new object[] {
                              "position",new Vector3(denggai.position.x,denggai.position.y-0.08f,denggai.position.z),
                              "time",1, //动画完成的时间（以秒为单位）
            }));
    }


}
