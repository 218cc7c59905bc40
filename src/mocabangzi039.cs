/*
 * Moves this object back and forth along its local z axis until lifetime seconds of real time have
 * passed. It then detaches gmeBoLiBang, places it at gmeObjStay with zero local rotation, and
 * deactivates itself. Real time is used, so Time.timeScale does not stretch the lifetime.
 */
using UnityEngine;

public class mocabangzi039 : MonoBehaviour
{

    float flg = 1;
    float tmp;
    public float lifetime;
    public float timetmp;
    public Transform bangbang;
    public GameObject gmeBoLiBang;
    public GameObject gmeObjStay;

    // Use this for initialization
    void Start()
    {
        timetmp = Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.realtimeSinceStartup - timetmp >= lifetime)
        {
            gmeBoLiBang.transform.SetParent(null);
            gmeBoLiBang.transform.position = gmeObjStay.transform.position;
            gmeBoLiBang.transform.localEulerAngles = Vector3.zero;
            this.gameObject.SetActive(false);
        }
        else
        {
            // tmp counts frames in steps of 0.003, so once it passes 0.03 (about 11 frames, 0.011
            // units of travel) the direction flips.
            if (Mathf.Abs(tmp) > 0.03f)
            {
                flg = -1 * flg;
            }

            tmp += 0.003f * flg;
            transform.Translate(0, 0, 0.001f * flg);
        }
    }
}
