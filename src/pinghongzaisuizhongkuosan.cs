/*
 * Runs a one-shot timed sequence started by dijia. dijia shows diguan and records the real time.
 * After 1.05 s, Update spawns xiaoguo at a fixed position and starts tinting rongye toward dark
 * red. diguan is hidden once 3 s have passed.
 */
using UnityEngine;

public class pinghongzaisuizhongkuosan : MonoBehaviour {
    /// <summary>
    /// Set by the first dijia call; later calls return early, so the sequence can start only once.
    /// </summary>
    private bool b;
    private bool bb;
    private bool bbb;
    private float tmpt;
    public GameObject diguan;
    public GameObject rongye;
    public Transform xiaoguo;



    void Start () {
		
	}
	
	void Update () {

        if (bb)
        {
            // realtimeSinceStartup ignores timeScale, so the delays hold even if the game is
            // paused or slowed.
            if (Time.realtimeSinceStartup - tmpt > 1.05f)
            {
                bb = false;

                Instantiate(xiaoguo, new Vector3(0.0093f, 0.0612f, 0), Quaternion.identity);

                bbb = true;
            }
        }

        if (bbb)
        {
            Color c = rongye.GetComponent<Renderer>().material.color;
            // The current alpha is reused so that only the RGB channels change, not the
            // transparency.
            float a = c.a;

            iTween.ColorTo(rongye, new Color(0.3f, 0f, 0.1f, a), 10);

            if (Time.realtimeSinceStartup - tmpt > 3)
            {
                diguan.SetActive(false);
            }
        }
		
	}

    public void dijia()
    {
        if (b)
        {
            return;
        }

        tmpt = Time.realtimeSinceStartup;

        diguan.SetActive(true);

        b = true;

        bb = true;
    }
}
