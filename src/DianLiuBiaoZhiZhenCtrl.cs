/*
 * Moves a needle's z rotation toward anglePH each physics step with a damped spring, so angleS
 * overshoots and then settles.
 */
using UnityEngine;

public class DianLiuBiaoZhiZhenCtrl : MonoBehaviour
{

    public float anglePH;
    public float angleF;
    public float angleV;
    public float angleS;


    // Use this for initialization
    void Start()
    {

    }

    private void FixedUpdate()
    {

        // Spring pull minus damping on angleV; at rest angleS = 1.02 × anglePH, e.g. 22.5 settles
        // at 22.95.
        angleF = anglePH * 0.01f + (anglePH - angleS) / 2f - angleV / 3f;
        angleV += angleF / 5f * Time.fixedDeltaTime * 80f;
        angleS += angleV / 5f * Time.fixedDeltaTime * 80f;

        transform.localEulerAngles = new Vector3(37, 0, angleS);
    }
}
