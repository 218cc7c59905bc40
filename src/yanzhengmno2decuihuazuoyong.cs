/*
 * Drives a reaction from timed steps: dijiah2o2 moves diguan, djshs1 lets Update raise yeti's
 * _Cutoff, and diguan's return calls djshs2, which sets b_h2o2, while jiarumno2 darkens yeti and
 * djft sets b_mno2. Once both flags and b2 are set, Update shows qipao and starts a 15-second
 * timer that clears b_h2o2; jianyan moves mutiao and sets b3, which lets huomiao follow the
 * reaction.
 */
using UnityEngine;

public partial class yanzhengmno2decuihuazuoyong : MonoBehaviour
{
    Vector3 ysmutiao;
    public Transform mutiao;
    public Transform diguan;
    public Transform yaoshao;

    public ParticleSystem qipao;
    public ParticleSystem daoyan;
    public ParticleSystem diye;
    public ParticleSystem huomiao;

    public Transform yeti;

    bool b_mno2;
    bool b_h2o2;
    bool b1;

    bool b2;
    bool b3;

    int count;
    // Start is called before the first frame update
    void Start()
    {
        ysmutiao = mutiao.position;
        yeti.GetComponent<Renderer>().material.SetFloat("_Cutoff", 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (b1)
        {
            float a = yeti.GetComponent<Renderer>().material.GetFloat("_Cutoff");
            a += Time.deltaTime * 0.02f;
            // count was already incremented in dijiah2o2, so the first addition stops at 0.05 and
            // the fourth at 0.2, each taking 2.5 seconds at 0.02 per second.
            if (a >= 0.05f * count)
            {
                a = 0.05f * count;
                b1 = false;
                iTween.MoveTo(diguan.gameObject, iTween.Hash("path", iTweenPath.GetPath("tiyeluxian"), "time", 2, "onComplete", "djshs2", "onCompleteTarget", this.gameObject));
                diye.gameObject.SetActive(false);
            }
            yeti.GetComponent<Renderer>().material.SetFloat("_Cutoff", a);
        }

        if (b_h2o2 && b_mno2 && b2)
        {
            // Tweening to the current position moves nothing and works as a 15-second timer;
            // clearing b2 starts only one timer per djshs2 or djft call.
            iTween.MoveTo(this.gameObject, iTween.Hash("position", this.transform.position, "time", 15, "onComplete", "fun"));
            b2 = false;
        }

        qipao.gameObject.SetActive(b_h2o2 & b_mno2);

        if (b3)
        {
            huomiao.gameObject.SetActive(b_h2o2 && b_mno2);
        }
        else
        {
            // While b3 is false, mutiao is held at its start position every frame.
            mutiao.position = ysmutiao;
        }
    }
    void djshs1()
    {
        diye.gameObject.SetActive(true);
        diye.Stop();
        diye.Play();
        b1 = true;
    }
    void djshs2()
    {
        b_h2o2 = true;
        b2 = true;
    }

    public void jiarumno2()
    {
        b3 = false;
        yaoshao.gameObject.SetActive(true);
        iTween.RotateTo(yaoshao.gameObject, new Vector3(0, 180, -60), 0.5f);
        daoyan.gameObject.SetActive(true);
        iTween.ColorTo(yeti.gameObject, iTween.Hash("color", new Color(0.2f, 0.2f, 0.2f, 0.7f), "time", 1, "onComplete", "djft", "onCompleteTarget", this.gameObject));
    }

    void djft()
    {
        b_mno2 = true;
        b2 = true;

        yaoshao.gameObject.SetActive(false);
        yaoshao.rotation = Quaternion.Euler(0, 180, 0);
    }
    public void jianyan()
    {
        mutiao.gameObject.SetActive(true);
        iTween.MoveTo(mutiao.gameObject, iTween.Hash("path", iTweenPath.GetPath("mutiaoweizhi"), "time", 1, "onComplete", "jy1", "onCompleteTarget", this.gameObject, "easeType", iTween.EaseType.linear));
    }
    void jy1()
    {
        b3 = true;
    }
    public void dijiah2o2()
    {
        b3 = false;
        // This allows at most four additions, with count from 0 to 3.
        if (count > 3)
        {
            return;
        }

        // diye's lifetime shrinks by a growing amount on each call: 0, 0.055, 0.11, then 0.165, a
        // total drop of 0.33.
        diye.startLifetime -= count * 0.055f;
        qipao.startLifetime = (count + 1) * 0.5f;
        iTween.MoveTo(diguan.gameObject, iTween.Hash("path", iTweenPath.GetPath("dijiabeiguan"), "time", 2, "onComplete", "djshs1", "onCompleteTarget", this.gameObject));
        count++;
    }

    void fun()
    {
        b_h2o2 = false;
    }
}
