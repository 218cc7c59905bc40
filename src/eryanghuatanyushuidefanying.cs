/*
 * Runs a four-part demonstration with iTween. Each public shiyan method starts the first step of
 * one experiment. The private sy methods hold the later steps: they show or hide objects, move
 * them along iTweenPath paths looked up by name, and shift the colour of the hua objects. Every
 * serialized reference must be assigned in the Inspector, and each named path must exist in the
 * scene.
 */
using UnityEngine;
public class eryanghuatanyushuidefanying : MonoBehaviour
{
    public Transform hua1, hua2, hua3, hua4;
    public GameObject dianchuifen;
    public GameObject penhu1, penhu2, penhu4;
    public GameObject boli1, boli2;
    public Material mat;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    bool b1, b2, b3, b4;
    public  void shiyan1()
    {
        penhu1.SetActive(true);
        // The target is penhu1's current position, so the pingpong loop runs 1.5 s each way
        // without moving it. The 3 s colour change of hua1 runs at the same time.
        iTween.MoveTo(penhu1, iTween.Hash("position", penhu1.transform.position, "time", 1.5f, "looptype", iTween.LoopType.pingpong, "OnCompleteTarget", this.gameObject));
        iTween.ColorTo(hua1.gameObject, new Color(0.8f, 0.25f, 0.25f, 1), 3f);
    }
    void sy1_1()
    {
        penhu1.SetActive(false);
    }
    public  void shiyan2()
    {
        penhu2.SetActive(true);
        iTween.MoveTo(penhu2, iTween.Hash("position", penhu2.transform.position, "time", 1.5f,  "looptype", iTween.LoopType.pingpong, "OnCompleteTarget", this.gameObject));
        
    }
    void sy2_1()
    {
        penhu2.SetActive(false);
    }
    public  void shiyan3()
    {

        // The target is 0.1 units left on x, and pingpong makes boli1 slide there and back, one
        // second per leg, repeating.
        iTween.MoveTo(boli1, iTween.Hash("position", boli1.transform.position + new Vector3(-0.1f, 0, 0), "time", (float)1, "looptype", iTween.LoopType.pingpong, "OnCompleteTarget", this.gameObject));
    }
    void sy3_1()
    {
        // GetPath returns the points of the named iTweenPath, and the 2 s tween carries hua3 along
        // them.
        iTween.MoveTo(hua3.gameObject, iTween.Hash("path", iTweenPath.GetPath("huaxingtiaojianshiyan3"), "time", 2));
    }
    public  void shiyan4()
    {
        penhu4.SetActive(true);
        iTween.MoveTo(penhu4, iTween.Hash("position", penhu4.transform.position, "time", 1.5f, "looptype", iTween.LoopType.pingpong, "OnCompleteTarget", this.gameObject));
    }
    void sy4_1()
    {
        penhu4.SetActive(false);
        // Hides penhu4, then starts the same back-and-forth slide for boli2 that shiyan3 starts
        // for boli1.
        iTween.MoveTo(boli2, iTween.Hash("position", boli2.transform.position + new Vector3(-0.1f, 0, 0), "time", (float)1, "looptype", iTween.LoopType.pingpong, "OnCompleteTarget", this.gameObject));
    }
    void sy4_2()
    {
        // sy4_2 to sy4_5 take hua4 through four steps: along hx4_1, a tint, along hx4_2, then a
        // fade to mat.color while dianchuifen is shown.
        iTween.MoveTo(hua4.gameObject, iTween.Hash("path", iTweenPath.GetPath("hx4_1"), "time", (float)1, "easetype", iTween.EaseType.easeInQuad, "OnCompleteTarget", this.gameObject));
    }
    void sy4_3()
    {
        iTween.ColorTo(hua4.gameObject, iTween.Hash("color", new Color(0.7f, .25f, .25f, 1), "time", (float)2, "easetype", iTween.EaseType.easeInQuad, "OnCompleteTarget", this.gameObject));
    }
    void sy4_4()
    {
        iTween.MoveTo(hua4.gameObject, iTween.Hash("path", iTweenPath.GetPath("hx4_2"), "time", (float)1, "easetype", iTween.EaseType.easeInQuad, "OnCompleteTarget", this.gameObject));
    }
    void sy4_5()
    {
        dianchuifen.SetActive(true);
        // Color is a struct, so mat.color is copied when the tween is set up, and later changes to
        // mat do not alter this fade.
        iTween.ColorTo(hua4.gameObject, iTween.Hash("color", mat.color, "time", (float)2, "easetype", iTween.EaseType.easeInQuad, "OnCompleteTarget", this.gameObject));
    }
    void sy4_6()
    {
        dianchuifen.SetActive(false);
    }
}
