/*
 * buttonclick moves bolibang along the iTween path "Wanggua" for 5 seconds, shows shuizhu and
 * jiqiping, and stores the start time. While the run is active, Update reads the elapsed real time
 * to end it.
 */
using UnityEngine;
using UnityEngine.UI;

public class longliusuandexishi : MonoBehaviour {

    private bool b;
    public GameObject shuizhu ;
    public GameObject jiqiping;
    public GameObject bolibang;
    public Transform shuidan;
    private float tmpt;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (b == true)
        {
            // The tag is set again every frame, so between 6 and 7 seconds it goes to "butouMing"
            // and then to "butou" in the same frame.
            shuidan.tag = "butouMing";
            // Real time since startup is used, so Time.timeScale does not change these delays.
            if (Time.realtimeSinceStartup-tmpt>6)
            {
                shuizhu.SetActive(false);
                jiqiping.SetActive(false);
                shuidan.tag = "butou";
            }
            if (Time.realtimeSinceStartup - tmpt > 7)
            {
                b = false;
                iTween.Stop();
            }
        }
      
	}

    public void buttonclick()
    {
        iTween.MoveTo(bolibang, iTween.Hash("path", iTweenPath.GetPath("Wanggua"), "time", 5f, "easetype", "linear", "lookahead", 0.5f));
        shuizhu.SetActive(true);
        tmpt = Time.realtimeSinceStartup;
        b = true;
        jiqiping.SetActive(true);
    }
}
