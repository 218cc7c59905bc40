/*
 * Plays two iTween sequences in which each tween names the next private step as its oncomplete
 * callback on this object. djhms shows diguan for one second, hides it, fades ry toward m2's color
 * and then sets b1. jrmt does nothing until b1 is set. After that it sends mutan1, mutan2 and
 * mutan3 along Path1 one after another, lifts, shakes and lowers zxp, and finally fades ry toward
 * m1's color over 3 seconds.
 */
using UnityEngine;

public class mutandexifuxing : MonoBehaviour
{
    public GameObject mutan1;
    public GameObject mutan2;
    public GameObject mutan3;
    public GameObject zxp;
    public GameObject diguan;
    public Transform ry;
    public Material m1;
    public Material m2;

    bool b1, b2;
    // Start is called before the first frame update
    void Start()
    {
        ry.GetComponent<Renderer>().material.SetFloat("_Level", -0.02f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void djhms()
    {
        diguan.SetActive(true);
        // Moving to its current position makes this tween a one-second delay that then calls
        // djhms1.
        iTween.MoveTo(diguan, iTween.Hash("position", diguan.transform.position, "time", 1, "oncomplete", "djhms1", "oncompletetarget", this.gameObject));
    }

    void djhms1()
    {
        diguan.SetActive(false);
        iTween.ColorTo(ry.gameObject, iTween.Hash("color", m2.color, "time", 1, "oncomplete", "djhms2", "oncompletetarget", this.gameObject));
    }

    void djhms2()
    {
        b1 = true;
    }

    public void jrmt()
    {
        if(!b1)
        {
            return;
        }

        iTween.MoveTo(mutan1, iTween.Hash("path", iTweenPath.GetPath("Path1"), "time", 1, "oncomplete", "jrmt1", "oncompletetarget", this.gameObject));
    }

    void jrmt1()
    {
        iTween.MoveTo(mutan2, iTween.Hash("path", iTweenPath.GetPath("Path1"), "time", 1, "oncomplete", "jrmt2", "oncompletetarget", this.gameObject));
    }

    void jrmt2()
    {
        iTween.MoveTo(mutan3, iTween.Hash("path", iTweenPath.GetPath("Path1"), "time", 1, "oncomplete", "jrmt3", "oncompletetarget", this.gameObject));
    }

    void jrmt3()
    {
        // zxp's position is read when each tween starts, and jrmt5 reads it again after the shake,
        // so the pair returns zxp to its starting height.
        iTween.MoveTo(zxp, iTween.Hash("position", zxp.transform.position + new Vector3(0,0.1f,0), "time", 0.5f, "oncomplete", "jrmt4", "oncompletetarget", this.gameObject));
    }

    void jrmt4()
    {
        iTween.ShakeRotation(zxp, iTween.Hash("amount", new Vector3(0, 0, 20), "time", 1, "oncomplete", "jrmt5", "oncompletetarget", this.gameObject));
    }
    
    void jrmt5()
    {
        iTween.MoveTo(zxp, iTween.Hash("position", zxp.transform.position + new Vector3(0, -0.1f, 0), "time", 0.5f, "oncomplete", "jrmt6", "oncompletetarget", this.gameObject));
    }

    void jrmt6()
    {
        iTween.ColorTo(ry.gameObject, iTween.Hash("color", m1.color, "time", 3));
    }
}
