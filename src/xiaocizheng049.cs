/*
 * Points a compass-needle child along the circle through two reference dots and this object, in
 * the horizontal X–Z plane, while current flows. Each FixedUpdate calls qiuyuanxing when the pp
 * script reports current, which sets anglePH from the circle's centre, and the needle then eases
 * toward that yaw. The static ischanged flag, shared by every instance, and the current direction
 * each flip the angle by 180 degrees. Two button handlers reload the scene or swap two panels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class xiaocizheng049 : MonoBehaviour
{
    bool IsDa;
    public Transform cizheng;
    public Transform dot1;
    public Transform dot2;
    public static bool ischanged;
    public GameObject bu;
    public GameObject ct;
    public Transform kg;
    tanjiutongdianluoxianguancichang script;
    public float anglePH;
    public float angleF;
    public float angleV;
    public float angleS;
    float x1;
    float y1;
    float x3;
    float y3;
    float a;
    float b;
    float c;
    float d;
    float e;
    float f;
    float k1;
    float k2;
    float x;
    float y;
    float x2;
    float y2;

    void Start()
    {
        dot1 = GameObject.Find("pp/DianLiu3Ldot1").transform;
        dot2 = GameObject.Find("pp/DianLiu3Ldot2").transform;
        cizheng = transform.Find("xiaocizheng");
        script = GameObject.Find("pp").GetComponent<tanjiutongdianluoxianguancichang>();
    }
    void FixedUpdate()
    {
        Vector3 r = new Vector3();

        // With no current the target falls back to 0 degrees.
        if (script.IsYouDian == true)
        {
            qiuyuanxing();
        }
        else
        {
            anglePH = 0f;
        }
        r = cizheng.transform.localEulerAngles;

        if (Mathf.Approximately(r.y, anglePH))
        {
            return;
        }
        // Moves a tenth of the remaining way per physics step, so the needle settles gradually.
        cizheng.transform.rotation = Quaternion.Lerp(cizheng.transform.rotation, Quaternion.Euler(0f, anglePH, 0f), 0.1f);
    }
    void qiuyuanxing()
    {
        Vector2 offset;
        x1 = dot1.position.x;
        y1 = dot1.position.z;
        x2 = dot2.position.x;
        y2 = dot2.position.z;
        x3 = transform.position.x;
        y3 = transform.position.z;
        k1 = 0f;
        k2 = 0f;

        // When all three share one Z the circle is undefined, so the needle points straight along
        // or against the axis.
        if (y1 == y2 && y2 == y3)
        {
            if (ischanged == false)
            {
                if (script.DianLiuDir == true)
                {
                    anglePH = 0f;
                }
                else
                {
                    anglePH = 180f;
                }
            }
            else
            {
                if (script.DianLiuDir == true)
                {
                    anglePH = 180f;
                }
                else
                {
                    anglePH = 0f;
                }
            }
            return;
        }

        if (y1 != y2)
        {
            k1 = (x2 - x1) / (y2 - y1);
        }

        if (y2 != y3)
        {
            k2 = (x3 - x2) / (y3 - y2);
        }
        // Equal slopes mean no centre can be found; anglePH keeps its previous value.
        if(k1 == k2)
        {
            return;
        }
        // Solves a·x + b·y = c and d·x + e·y = f (equal distance from each pair of points) for the
        // centre. Example: dots (0,0), (2,0) and this object at (1,1) give centre (1,0) and offset
        // (0,1).
        a = 2 * (x2 - x1);
        b = 2 * (y2 - y1);
        c = x2 * x2 + y2 * y2 - x1 * x1 - y1 * y1;
        d = 2 * (x3 - x2);
        e = 2 * (y3 - y2);
        f = x3 * x3 + y3 * y3 - x2 * x2 - y2 * y2;
        x = (b * f - e * c) / (b * d - e * a);
        y = (d * c - a * f) / (b * d - e * a);
        offset = new Vector2(x3, y3) - new Vector2(x, y);

        if (ischanged)
        {
            if (y3 > dot1.position.z)
            {
                // 57.29578 converts radians to degrees; in the example atan2(0,1) is 0, and with
                // y3 above dot1 and ischanged false the needle gets 180.
                anglePH = 57.29578f * Mathf.Atan2(offset.x, offset.y);
            }
            else
            {
                anglePH = 57.29578f * Mathf.Atan2(offset.x, offset.y) + 180;
            }
        }
        else
        {
            if (y3 > dot1.position.z)
            {
                anglePH = 57.29578f * Mathf.Atan2(offset.x, offset.y) + 180;
            }
            else
            {
                anglePH = 57.29578f * Mathf.Atan2(offset.x, offset.y);
            }
        }

        if (script.DianLiuDir == false)
        {
            anglePH += 180;
        }

        // Atan2 plus up to two 180 shifts spans −180 to 540, so one wrap each way returns it to
        // 0–360.
        if (anglePH<0)
        {
            anglePH += 360;
        }
        if (anglePH > 360)
        {
            anglePH -= 360;
        }
    }
    public void buttonclick()
    {
        // Clears the shared lab object list before the active scene is reloaded.
        Lab3D.labObjs.Clear();
        Scene currentScene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(currentScene.name);
    }
    public void buttonclick2()
    {
        // IsDa tracks which of the two panels is currently shown.
        if (IsDa == false)
        {
            ct.SetActive(true);
            bu.SetActive(false);
            IsDa = true;
            return;
        }
        ct.SetActive(false);
        bu.SetActive(true);
        IsDa = false;
    }

}
