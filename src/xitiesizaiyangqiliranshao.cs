/*
 * Runs a chained burning sequence that dianhuo starts: an iTween fade calls fun1, then Update
 * raises huocai's _Cutoff, then go drops to y = 0 and calls fun2, then Update raises tiesi's
 * _Cutoff. The b1 and b2 flags and the iTween onComplete callbacks keep these phases in strict
 * order.
 */
using UnityEngine;

public partial class xitiesizaiyangqiliranshao : MonoBehaviour
{
    Vector3 ysxiaoguo;
    public GameObject go;
    public GameObject xiaoguo;
    public GameObject ranshao;
    public Transform huocai;
    public Transform tiesi;
    public Transform huocaitou;

    bool b1;
    bool b2;
    bool b3;
    Color yscolor;

    void Start()
    {
        // The second phase counts tiesi's _Cutoff up from this 0.
        tiesi.GetComponent<Renderer>().material.SetFloat("_Cutoff", 0);
        yscolor = huocaitou.GetComponent<Renderer>().material.color;
        ysxiaoguo = xiaoguo.transform.position;
    }

    void Update()
    {
        if (b1)
        {
            // The material value itself holds the progress; at 0.01 per second it reaches the 0.02
            // cap after about 2 seconds.
            float a = huocai.GetComponent<Renderer>().material.GetFloat("_Cutoff");
            a += Time.deltaTime * 0.01f;
            if (a >= 0.02f)
            {
                a = 0.02f;
                b1 = false;
                iTween.MoveTo(go, iTween.Hash("position", new Vector3(go.transform.position.x, 0, go.transform.position.z), "time", 0.5f, "onComplete", "fun2", "onCompleteTarget", this.gameObject));
            }
            huocai.GetComponent<Renderer>().material.SetFloat("_Cutoff", a);
            // Moves xiaoguo up a line tilted 15 degrees from vertical, so at a = 0.02 it sits near
            // x = 0.0096, y = 0.28.
            xiaoguo.transform.position = new Vector3(0.015f - a * Mathf.Tan(Mathf.Deg2Rad * 15), 0.26f + a, ysxiaoguo.z);
        }
        if (b2)
        {
            float d = tiesi.GetComponent<Renderer>().material.GetFloat("_Cutoff");
            d += Time.deltaTime * 0.01f;
            // The cap is 0.05, about 5 seconds at this rate.
            if (d >= 0.05f)
            {
                b2 = false;
                d = 0.05f;
                b3 = true;
            }
            tiesi.GetComponent<Renderer>().material.SetFloat("_Cutoff", d);
            ranshao.transform.position = new Vector3(0 - d * Mathf.Tan(Mathf.Deg2Rad * 15), 0.05f + d, 0);
        }
    }
    public void dianhuo()
    {
        xiaoguo.SetActive(true);
        huocaitou.GetComponent<Renderer>().material.color = new Color(0, 0, 0, 1);
        iTween.ColorTo(huocaitou.gameObject, iTween.Hash("color", new Color(0, 0, 0, 0), "time", 1, "onComplete", "fun1", "onCompleteTarget", this.gameObject));
    }
    void fun1()
    {
        b1 = true;
    }
    void fun2()
    {
        ranshao.SetActive(true);
        xiaoguo.SetActive(false);
        huocai.gameObject.SetActive(false);
        // Resets huocai's _Cutoff so a later dianhuo starts phase one again from 0.
        huocai.GetComponent<Renderer>().material.SetFloat("_Cutoff", 0);
        b2 = true;
    }
}
