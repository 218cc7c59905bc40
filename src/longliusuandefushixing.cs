/*
 * Runs three scripted iTween animation sequences. One moves a piece along a path and then chains
 * seventeen point-to-point tweens that it follows while markers appear one by one. One sends a
 * stick along a path while a dark stick's emission fades. One sends a ring along a path, then
 * shows a drop and scales a cloth piece. Start sets the starting emission values and hides the
 * markers, and Update applies the per-frame following and fading once the flags b and bb are set.
 * The public methods xiezi, mtutiao and buliao only start a sequence; each later step is reached
 * through an iTween oncomplete callback named as a string, so renaming a step breaks its chain.
 */
using UnityEngine;

public class longliusuandefushixing : MonoBehaviour {

    public GameObject bolibang;//拨浪鼓
    public GameObject mutiao;//木条
    public GameObject diguan;//地圈
    public GameObject mutiaohei;//黑木条
    public GameObject shuidi;//水滴
    public GameObject buliaohei;//布料

    public Transform yeti;
    /// <summary>
    /// Markers hidden in Start and shown one per step; steps use indices 0 to 16, so s, dot1 and
    /// dot2 each need at least 17 entries.
    /// </summary>
    public Transform[] s;
    public Transform[] dot1;
    public Transform[] dot2;
    /// <summary>
    /// The dot2 transform being tweened in the current step; Update copies its x and z to bolibang
    /// every frame.
    /// </summary>
    private Transform tmppos;//点之间的插值
    /// <summary>
    /// Set by the first tween step; while true, bolibang follows tmppos.
    /// </summary>
    bool b = false;
    /// <summary>
    /// Set by mtutiao; while true, the dark stick's emission gain fades each frame.
    /// </summary>
    private bool bb = false;

    // Use this for initialization
    void Start () {
        yeti.GetComponent<Renderer>().material.SetFloat("_EmissionGain", 0.05f);
        mutiaohei.GetComponent<Renderer>().material.SetFloat("_EmissionGain", 0.015f);
        // Markers start hidden so the chain can reveal them in order.
        foreach (Transform t in s)
        {
            t.gameObject.SetActive(false);
        }
    }
    
	// Update is called once per frame
	void Update () {
        if(b)
        {
            // Height is fixed at 0.1, so bolibang follows the dot only horizontally.
            bolibang.transform.position = new Vector3(tmppos.position.x, 0.1f, tmppos.position.z);
        }
        if(bb)
        {
            // Fades by 0.005 per second and is clamped at -0.015: starting from 0.015, the floor
            // is reached after 0.03 / 0.005 = 6 seconds and then holds.
            float f = mutiaohei.GetComponent<Renderer>().material.GetFloat("_EmissionGain");
            f -= Time.deltaTime * 0.005f;
            if(f < -0.015f)
            {
                f = -0.015f;
            }
            mutiaohei.GetComponent<Renderer>().material.SetFloat("_EmissionGain", f);
        }
	}
    /// <summary>
    /// /////////////////////////////////////////////////拨浪鼓
    /// </summary>
    public void xiezi()//拨浪鼓1
    {
        bolibang.SetActive(true);
        // When the path ends, iTween calls xiezi1 on this object, which starts the point chain.
        iTween.MoveTo(bolibang, iTween.Hash("path", iTweenPath.GetPath("bailang1"), "speed", 1.5f, "oncomplete", "xiezi1", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));
    }
    private void xiezi1()//拨浪鼓2
    {
        b = true;
        tmppos = dot2[0];
        // MoveFrom places dot2[0] at dot1[0]'s position and animates it back to where it was, so
        // bolibang, through tmppos, travels from dot1[0] to dot2[0]'s placed spot.
        iTween.MoveFrom(dot2[0].gameObject, iTween.Hash("position", dot1[0].position, "speed", 1, "oncomplete", "xiezi2", "oncompletetarget", gameObject));
        s[0].gameObject.SetActive(true);
    }
    private void xiezi2()//拨浪鼓3
    {
        iTween.MoveFrom(dot2[1].gameObject, iTween.Hash("position", dot1[1].position, "speed", 1, "oncomplete", "xiezi3", "oncompletetarget", gameObject));
        // Setting tmppos after starting the tween is equivalent to setting it before, because
        // Update reads it only later in the frame.
        tmppos = dot2[1];
        s[1].gameObject.SetActive(true);
    }
    private void xiezi3()//拨浪鼓4
    {
        tmppos = dot2[2];
        iTween.MoveFrom(dot2[2].gameObject, iTween.Hash("position", dot1[2].position, "speed", 1, "oncomplete", "xiezi4", "oncompletetarget", gameObject));
        s[2].gameObject.SetActive(true);
    }
    private void xiezi4()//拨浪鼓5
    {
        iTween.MoveFrom(dot2[3].gameObject, iTween.Hash("position", dot1[3].position, "speed", 1, "oncomplete", "xiezi5", "oncompletetarget", gameObject));
        tmppos = dot2[3];
        s[3].gameObject.SetActive(true);
    }
    private void xiezi5()//拨浪鼓6
    {
        tmppos = dot2[4];
        iTween.MoveFrom(dot2[4].gameObject, iTween.Hash("position", dot1[4].position, "speed", 1, "oncomplete", "xiezi6", "oncompletetarget", gameObject));
        s[4].gameObject.SetActive(true);
    }
    private void xiezi6()//拨浪鼓7
    {
        tmppos = dot2[5];
        iTween.MoveFrom(dot2[5].gameObject, iTween.Hash("position", dot1[5].position, "speed", 1, "oncomplete", "xiezi7", "oncompletetarget", gameObject));
        s[5].gameObject.SetActive(true);
    }
    private void xiezi7()//拨浪鼓8
    {
        tmppos = dot2[6];
        iTween.MoveFrom(dot2[6].gameObject, iTween.Hash("position", dot1[6].position, "speed", 1, "oncomplete", "xiezi8", "oncompletetarget", gameObject));
        s[6].gameObject.SetActive(true);
    }
    private void xiezi8()//拨浪鼓9
    {
        tmppos = dot2[7];
        iTween.MoveFrom(dot2[7].gameObject, iTween.Hash("position", dot1[7].position, "speed", 1, "oncomplete", "xiezi9", "oncompletetarget", gameObject));
        s[7].gameObject.SetActive(true);
    }
    private void xiezi9()//拨浪鼓10
    {
        iTween.MoveFrom(dot2[8].gameObject, iTween.Hash("position", dot1[8].position, "speed", 1, "oncomplete", "xiezi10", "oncompletetarget", gameObject));
        tmppos = dot2[8];
        s[8].gameObject.SetActive(true);
    }
    private void xiezi10()//拨浪鼓11
    {
        tmppos = dot2[9];
        iTween.MoveFrom(dot2[9].gameObject, iTween.Hash("position", dot1[9].position, "speed", 1, "oncomplete", "xiezi11", "oncompletetarget", gameObject));
        s[9].gameObject.SetActive(true);
    }
    private void xiezi11()//拨浪鼓12
    {
        tmppos = dot2[10];
        iTween.MoveFrom(dot2[10].gameObject, iTween.Hash("position", dot1[10].position, "speed", 1, "oncomplete", "xiezi12", "oncompletetarget", gameObject));
        s[10].gameObject.SetActive(true);
    }
    private void xiezi12()//拨浪鼓13
    {
        tmppos = dot2[11];
        iTween.MoveFrom(dot2[11].gameObject, iTween.Hash("position", dot1[11].position, "speed", 1, "oncomplete", "xiezi13", "oncompletetarget", gameObject));
        s[11].gameObject.SetActive(true);
    }
    private void xiezi13()//拨浪鼓14
    {
        tmppos = dot2[12];
        iTween.MoveFrom(dot2[12].gameObject, iTween.Hash("position", dot1[12].position, "speed", 1, "oncomplete", "xiezi14", "oncompletetarget", gameObject));
        s[12].gameObject.SetActive(true);
    }
    private void xiezi14()//拨浪鼓15
    {
        tmppos = dot2[13];
        iTween.MoveFrom(dot2[13].gameObject, iTween.Hash("position", dot1[13].position, "speed", 1, "oncomplete", "xiezi15", "oncompletetarget", gameObject));
        s[13].gameObject.SetActive(true);
    }
    private void xiezi15()//拨浪鼓16
    {
        iTween.MoveFrom(dot2[14].gameObject, iTween.Hash("position", dot1[14].position, "speed", 1, "oncomplete", "xiezi16", "oncompletetarget", gameObject));
        tmppos = dot2[14];
        s[14].gameObject.SetActive(true);
    }
    private void xiezi16()//拨浪鼓17
    {
        tmppos = dot2[15];
        iTween.MoveFrom(dot2[15].gameObject, iTween.Hash("position", dot1[15].position, "speed", 1, "oncomplete", "xiezi17", "oncompletetarget", gameObject));
        s[15].gameObject.SetActive(true);
    }
    private void xiezi17()//拨浪鼓18
    {
        tmppos = dot2[16];
        iTween.MoveFrom(dot2[16].gameObject, iTween.Hash("position", dot1[16].position, "speed", 1, "oncomplete", "xiezi18", "oncompletetarget", gameObject));
        s[16].gameObject.SetActive(true);
    }
    private void xiezi18()//拨浪鼓19
    {
        // Final step, reached after s[16] is shown and dot2[16] finishes.
        bolibang.SetActive(false);
    }
    /// ////////////////////////////////////////////////木条
    public void mtutiao()//木条1
    {
        mutiao.SetActive(true);
        // No oncomplete here, so nothing is chained after this move.
        iTween.MoveTo(mutiao, iTween.Hash("path", iTweenPath.GetPath("mutiao"), "speed", 4f));
        // Set right away, so the fade runs while the stick is still moving.
        bb = true;
    }

    /// /////////////////////////////////////////////////地圈
    public void buliao()//地圈1
    {
        diguan.SetActive(true);
        iTween.MoveTo(diguan, iTween.Hash("path", iTweenPath.GetPath("diquan1"), "speed", 3f, "oncomplete", "diguan1", "oncompletetarget", gameObject));
    }
    private void diguan1()
    {
        shuidi.SetActive(true);
        // Tweens to diguan's own current position, so it does not move; the tween serves only to
        // reach diguan2 through its oncomplete.
        iTween.MoveTo(diguan, iTween.Hash("position", diguan.transform.position, "speed", 0.8f, "oncomplete", "diguan2", "oncompletetarget", gameObject));
    }
    private void diguan2()
    {
        buliaohei.SetActive(true);
        // Scales x and z to 0.005 and y to 1 over 2 seconds; diguan is hidden at once on the next
        // line, without waiting for the scale to finish.
        iTween.ScaleTo(buliaohei, new Vector3(0.005f, 1, 0.005f), 2f);
        diguan.SetActive(false);
    }
}
