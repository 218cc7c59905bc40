/*
 * Plays a chained animation on scene objects once jiarebolibang is called while zxp.b is true.
 * Each iTween step names the next method in "oncomplete", so iTween calls them in turn on this
 * GameObject: saizi follows path p3b, bolibang fades to half alpha, saizi follows path p3a1, and
 * then the last step runs several effects at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class duizhiliangshouhendinglvdetanjiu : MonoBehaviour
{
    public float h;
    public Transform zxpshazi;
    public Transform saizi;
    public GameObject bolibang;
    public GameObject yanwu;
    public GameObject huoyan;
    public GameObject qiqiu;

    public duizhiliangshouhengdinglvdetanjiu_zxp zxp;

    public duizhiliangshouhengdinglvdetanjiu_fm fm;
	// Use this for initialization
	void Start ()
    {
        // Sets the shader's alpha-cutoff threshold on zxpshazi's material instance when the scene
        // starts.
        zxpshazi.GetComponent<Renderer>().material.SetFloat("_Cutoff", -0.0475f);
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void jiarebolibang()
    {
        UnityEngine.Debug.Log(zxp.b);
        if (zxp.b)
        {
            // iTween finds "oncomplete" methods by string on "oncompletetarget", so renaming any
            // jiarebolibang step ends the chain at that step.
            iTween.MoveTo(saizi.gameObject, iTween.Hash("path", iTweenPath.GetPath("p3b"), "time", 1, "oncomplete", "jiarebolibang1", "oncompletetarget", base.gameObject));
        }
    }

    void jiarebolibang1()
    {
        iTween.FadeTo(bolibang, iTween.Hash("alpha", 0.5f, "time", 2, "oncomplete", "jiarebolibang2", "oncompletetarget", base.gameObject));

    }

    void jiarebolibang2()
    {
        iTween.MoveTo(saizi.gameObject, iTween.Hash("path",iTweenPath.GetPath("p3a1"), "time", 1, "oncomplete", "jiarebolibang3", "oncompletetarget", base.gameObject));
    }

    void jiarebolibang3()
    {
        // Snaps saizi to a fixed local position before the final tweens, which start together and
        // are not chained.
        saizi.transform.localPosition = new Vector3(0.0172f, 0.085f, -0.0003f);
        iTween.FadeTo(yanwu, iTween.Hash("alpha", 0.95f, "time", 3, "oncomplete", "jiarebolibang4", "oncompletetarget", base.gameObject));
        iTween.FadeTo(bolibang, iTween.Hash("alpha", -0.5f, "time",2));
        huoyan.SetActive(true);
        iTween.ScaleTo(qiqiu, new Vector3(0.9f, 0.9f, 0.9f), 2.5f);
    }


}
