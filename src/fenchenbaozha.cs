using UnityEngine;

public class fenchenbaozha : MonoBehaviour
{
    public GameObject yuantong;
    bool b;
    float tmpt;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (b)
        {
            b = false;
            // Real time is used, so the 0.75 s delay ignores Time.timeScale.
            tmpt = Time.realtimeSinceStartup;
        }

        if (tmpt > 0)
        {
            if (Time.realtimeSinceStartup - tmpt>0.75f)
            {
                // Setting -1 makes the path play once per kaishi call.
                tmpt = -1;
                iTween.MoveTo(yuantong, iTween.Hash("path", iTweenPath.GetPath("circle_line"), "time", 0.5f, "easetype", iTween.EaseType.linear));
            }
        }

        
    }

    public void kaishi()
    {
        b = true;
    }
}
