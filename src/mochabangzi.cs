/*
 * Shakes this object back and forth along its local z axis until lifetime seconds of real time
 * have passed, then deactivates it.
 */
using UnityEngine;

public class mochabangzi : MonoBehaviour {
    float flg = 1;
    float tmp = 0;

    //此脚本放在每个棒子尾部，挥动棒子产生的阵风。 
    public float lifetime = 0;
    public float timetmp = 0;

    public Transform bangbang;


    void Start () {
        timetmp = Time.realtimeSinceStartup;
	}
	
	void Update () {
        // Real time ignores timeScale; with lifetime left at 0 the object deactivates on its first
        // frame.
        if (Time.realtimeSinceStartup - timetmp < lifetime)
        {
            // 做往复运动
            if (Mathf.Abs(tmp) > 0.03f)
            {
                flg = -1 * flg;
            }
            // Steps are per frame, so swing speed depends on frame rate.
            tmp += 0.003f * flg;
            transform.Translate(0, 0, 0.001f * flg);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

}
