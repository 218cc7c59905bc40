/*
 * Turns the cizheng child so its yaw follows a circle fitted in the XZ plane through dot1, dot2
 * and this object's own position. Each FixedUpdate, when ischanged is set, qiuyuanxing finds the
 * circle's centre and stores the direction from that centre to this object as anglePH; otherwise
 * anglePH is 0. The rotation then eases toward that yaw. buttonclick2 is a separate toggle between
 * the ct and bu objects.
 */
using UnityEngine;

public partial class xiaocizheng046 : MonoBehaviour
{
    Vector3 ys1, ys2, ys3;
    private bool IsDa;
    public Transform cizheng;
    public Transform dot1;
    public Transform dot2;
    public Transform c1;
    public Transform c2;
    public Transform c3;
    public bool ischanged;
    public GameObject bu;
    public GameObject ct;
    public Transform kg;
    bool bb;
    /// <summary>
    /// anglePH is the target yaw in degrees, kept within 0 to 360.
    /// </summary>
    public float anglePH, angleF, angleV, angleS;

    phy_chu_046 _phy_chu_046;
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
    float x, y;
    float x2;
    float y2;

    void Start()
    {
        // Needs a scene object named "kexue" carrying phy_chu_046; dot1 and dot2 are its children
        // found by name.
        _phy_chu_046 = GameObject.Find("kexue").GetComponent<phy_chu_046>();

        dot1 = _phy_chu_046.c.transform.Find("dot1");
        dot2 = _phy_chu_046.c.transform.Find("dot2");

        cizheng = transform.Find("xiaocizheng");

        // c1, c2 and c3 are optional, and their positions are stored only when assigned.
        if (c1)
        {
            ys1 = c1.position;
        }

        if (c2)
        {
            ys2 = c2.position;
        }

        if (c3)
        {
            ys3 = c3.position;
        }
    }

    void FixedUpdate()
    {
        if (ischanged)
        {
            qiuyuanxing();
        }
        else
        {
            anglePH = 0;
        }

        Vector3 euler = cizheng.transform.localEulerAngles;

        // Each fixed step closes 10% of the remaining rotation toward anglePH.
        if (!Mathf.Approximately(euler.y, anglePH))
        {
            cizheng.transform.rotation = Quaternion.Lerp(cizheng.transform.rotation, Quaternion.Euler(0, anglePH, 0), 0.1f);
        }
    }

    void qiuyuanxing()
    {
        // The z coordinate serves as the second axis, so the circle lies in the horizontal plane.
        x1 = dot1.position.x; y1 = dot1.position.z;
        x2 = dot2.position.x; y2 = dot2.position.z;
        x3 = transform.position.x; y3 = transform.position.z;
        k1 = 0;
        k2 = 0;
        // With all three points at the same z, no circle is fitted and anglePH is set directly.
        if (y1 == y2 && y2 == y3)
        {
            if (ischanged)
            {
                anglePH = 180;
            }
            else
            {
                anglePH = 0;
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
        // Equal slopes, as for collinear points, return early and keep anglePH from the previous
        // step.
        if (k1 == k2)
        {
            return;
        }
        // Each point pair gives a perpendicular-bisector equation, a·x+b·y=c and d·x+e·y=f, solved
        // by Cramer's rule for the centre (x, y); e.g. dot1 (1,0), dot2 (-1,0) and self (0,1) give
        // a=-4, b=0, c=0, d=2, e=2, f=0, so the centre is (0,0).
        a = 2 * (x2 - x1);
        b = 2 * (y2 - y1);
        c = x2 * x2 + y2 * y2 - x1 * x1 - y1 * y1;
        d = 2 * (x3 - x2);
        e = 2 * (y3 - y2);
        f = x3 * x3 + y3 * y3 - x2 * x2 - y2 * y2;
        x = ((b * f - e * c) / (b * d - e * a));
        y = ((d * c - a * f) / (b * d - e * a));

        // 57.29578 converts radians to degrees, and with Atan2(x, z) a zero angle means +z; in the
        // example the offset is (0,1) and 1 > 0, so anglePH = 0 + 180 = 180. The Abs branches fold
        // the z offset positive.
        if (ischanged)
        {
            if (y3 > dot1.position.z)
            {
                anglePH = 57.29578f * Mathf.Atan2((new Vector2(x3, y3) - new Vector2(x, y)).x, (new Vector2(x3, y3) - new Vector2(x, y)).y) + 180;
            }
            else
            {
                anglePH = 57.29578f * Mathf.Atan2((new Vector2(x3, y3) - new Vector2(x, y)).x, Mathf.Abs((new Vector2(x3, y3) - new Vector2(x, y)).y));
            }
        }
        else
        {
            if (y3 > dot1.position.z)
            {
                anglePH = 57.29578f * Mathf.Atan2((new Vector2(x3, y3) - new Vector2(x, y)).x, Mathf.Abs((new Vector2(x3, y3) - new Vector2(x, y)).y));
            }
            else
            {
                anglePH = 57.29578f * Mathf.Atan2((new Vector2(x3, y3) - new Vector2(x, y)).x, (new Vector2(x3, y3) - new Vector2(x, y)).y) + 180;
            }
        }

        // Atan2 gives -180 to 180 and at most 180 is added, so a single wrap brings the result
        // into 0 to 360.
        if (anglePH < 0)
        {
            anglePH = anglePH + 360;
        }
        if (anglePH > 360)
        {
            anglePH = anglePH - 360;
        }
    }

    /// <summary>
    /// IsDa starts false, so the first click shows ct and hides bu.
    /// </summary>
    public void buttonclick2()
    {
        if (IsDa)
        {
            ct.SetActive(false);
            bu.SetActive(true);
            IsDa = false;
        }
        else
        {
            ct.SetActive(true);
            bu.SetActive(false);
            IsDa = true;
        }
    }
}
