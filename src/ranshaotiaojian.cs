/*
 * Animates a combustion demonstration. Update rocks the jiantou arrow back and forth along x every
 * frame. zhuangru and tongyang start tweens along iTweenPath paths looked up by name. The private
 * zr and ty methods hold later steps: they slide tongpian, shrink bailin1 or bailing2 to zero
 * scale while showing the matching huo object, and hide that object again.
 */
using UnityEngine;

public class ranshaotiaojian : MonoBehaviour
{
    public GameObject bailin1, bailing2, tongpian, bailinhuo1, bailinghuo2, yangqi;
    /// <summary>
    /// flg is the direction sign, either +1 or -1. It starts at 1, so the first swing climbs from 0
    /// and reaches 0.05 after 0.2 s.
    /// </summary>
    private int flg = 1;
    private float deltz;
    public Transform jiantou;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    bool b1, b2;
    // Update is called once per frame
    void Update()
    {
        // deltz moves between -0.05 and 0.05 at 0.25 per second, so each swing lasts 0.4 s, and
        // flg flips at each bound.
        deltz += Time.deltaTime * flg * 0.25f;
        if (deltz >= 0.05f)
        {
            deltz = 0.05f;
            flg = -1;
        }
        else if (deltz <= -0.05f)
        {
            deltz = -0.05f;
            flg = 1;
        }
        // The arrow moves 0.1 units per second in the flg direction, so a 0.4 s swing carries it
        // 0.04 units before it turns back.
        jiantou.position = new Vector3(jiantou.position.x + Time.deltaTime * flg * 0.1f, jiantou.position.y, jiantou.position.z);
    }
    public void zhuangru()
    {
        
        iTween.MoveTo(bailing2, iTween.Hash("path", iTweenPath.GetPath("xinhaopian"), "time", 1, "easetype", iTween.EaseType.easeInQuad, "OnCompleteTarget", this.gameObject));
    }
    void zr1()
    {
        iTween.MoveTo(tongpian, iTween.Hash("path", iTweenPath.GetPath("tongpian1"), "time", 1, "easetype", iTween.EaseType.linear, "OnCompleteTarget", this.gameObject));
    }
    void zr2()
    {
        // The target is tongpian's current position, so this 1 s tween holds it in place.
        iTween.MoveTo(tongpian, iTween.Hash("position", tongpian.transform.position, "time", 1, "easetype", iTween.EaseType.linear, "OnCompleteTarget", this.gameObject));
    }
    void zr3()
    {
        // Scaling to zero over 2.5 s shrinks bailin1 away while bailinhuo1 is shown. zr4 hides
        // bailinhuo1 again.
        iTween.ScaleTo(bailin1, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 2.5f, "easetype", iTween.EaseType.easeInQuad, "OnCompleteTarget", this.gameObject));
        bailinhuo1.SetActive(true);
        b1 = true;
    }
    void zr4()
    {
        bailinhuo1.SetActive(false);
    }
    public void tongyang()
    {
        iTween.MoveTo(tongpian, iTween.Hash("path", iTweenPath.GetPath("tongpian2"), "time", 1, "easetype", iTween.EaseType.easeInQuad, "OnCompleteTarget", this.gameObject));
    }
    void ty1()
    {
        yangqi.SetActive(true);
        bailinghuo2.SetActive(true);
        b2 = true;
        // Follows the same pattern as zr3 for bailing2, but also shows yangqi and shrinks over 3
        // s.
        iTween.ScaleTo(bailing2, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 3, "easetype", iTween.EaseType.easeInQuad, "OnCompleteTarget", this.gameObject));
    }
    void ty2()
    {
        bailinghuo2.SetActive(false);
    }
}
