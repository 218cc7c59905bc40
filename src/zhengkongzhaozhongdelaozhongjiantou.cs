using UnityEngine;

public class zhengkongzhaozhongdelaozhongjiantou : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    float tmp;
    float flg =1f;

    // Update is called once per frame
    void Update()
    {

        // Reverses once tmp passes 0.01 either way. Steps are per frame, not per second.
        if (Mathf.Abs(tmp)>0.01f)
        {
            flg = -1f*flg;
        }
       
            transform.Translate(0f,0.0005f*flg,0f);
            tmp += 0.001f * flg;

        



    }
}
