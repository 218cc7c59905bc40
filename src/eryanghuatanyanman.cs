/*
 * Update slides jiantou back and forth along x while deltz swings between -0.05 and 0.05. yanman
 * moves mutiao over 3 seconds, then swaps huomiao for yanwu.
 */
using UnityEngine;

public class eryanghuatanyanman : MonoBehaviour
{
    int flg = -1;
    float deltz = 0.05f;
    public Transform jiantou;
    public Transform mutiao;
    public ParticleSystem huomiao;
    public ParticleSystem yanwu;

    // Update is called once per frame
    void Update()
    {
        deltz += Time.deltaTime * flg * 0.25f;

        // flg reverses at each bound. deltz spans 0.1 at 0.25 per second, so each sweep lasts 0.4
        // seconds and moves jiantou 0.04 along x.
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

        jiantou.position = new Vector3(jiantou.position.x + Time.deltaTime * flg * 0.1f, jiantou.position.y, jiantou.position.z);
    }

    public void yanman()
    {
        iTween.MoveTo(mutiao.gameObject, iTween.Hash("position", new Vector3(0.022f, 0.165f, 0), "oncomplete", "yanman1", "time", 3f, "oncompletetarget", this.gameObject));
    }

    void yanman1()
    {
        huomiao.gameObject.SetActive(false);
        yanwu.gameObject.SetActive(true);
    }
}
