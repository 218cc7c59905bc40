/*
 * Turns a needle in the x-z plane along the circle that passes through dot1, dot2 and this
 * object's position. Start puts the object at a random spot away from gmeCiTie and snaps the
 * needle to the computed yaw. FixedUpdate then recomputes that yaw every physics step and eases
 * the needle toward it. Two buttons either reload the scene or swap which of bu and gmeCiTie is
 * shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class xiaocizhen045 : MonoBehaviour
{

    private bool IsDa;

    public Transform cizheng;
    //直导线1和2
    public Transform dot1;
    public Transform dot2;

    //调整的点
    public Transform c1;
    public Transform c2;
    public Transform c3;
    public bool ischanged;

    public GameObject bu;
    public GameObject gmeCiTie;
    public Transform kg;
    private bool bb;

    public Text textOpen;

    //磁针的转角度，不变角度
    private float anglePH;
    private float angleF;
    private float angleV;
    private float angleS;

    private float x1;
    private float y1;
    private float x3;
    private float y3;

    private float a;
    private float b;
    private float c;
    private float d;
    private float e;
    private float f;
    private float k1;
    private float k2;
    private float x;
    private float y;
    //两个坐标点
    private float x2;
    private float y2;

    void Start()
    {
        if (c1)
        {
            x1 = c1.position.x;
            y1 = c1.position.z;
        }
        if (c2)
        {
            x2 = c2.position.x;
            y2 = c2.position.z;
        }
        if (c3)
        {
            x3 = c3.position.x;
            y3 = c3.position.z;
        }

        //初始化点
        base.transform.position = RandomVec();
        
        qiuyuanxing();

        // The angle is set directly here, so the needle starts aligned instead of easing in.
        cizheng.transform.localEulerAngles = new Vector3(0f, anglePH, 0f);
    }

    void FixedUpdate()
    {
        qiuyuanxing();

        Vector3 localEulerAngles = cizheng.transform.localEulerAngles; //获取磁针角度
        
        // Each step covers 10% of the rotation that is left, so the needle approaches anglePH
        // gradually.
        if (!Mathf.Approximately(localEulerAngles.y, anglePH))
        {
            cizheng.transform.rotation = Quaternion.Lerp(cizheng.transform.rotation, Quaternion.Euler(0f, anglePH, 0f), 0.1f);
        }
    }

    private void qiuyuanxing()
    {
        Vector2 moveMent; //磁针方向和两个电流产生磁场方向上磁感应强度矢量的大小

        ischanged = true;

        //球到两点的距离相等，求这个点
        //圆心1
        Vector3 s = dot1.position;
        x1 = s.x;
        y1 = s.z;

        //圆心2
        Vector3 s1 = dot2.position;
        x2 = s1.x;
        y2 = s1.z;

        //平面上被调整的点与两个定点之间的连线与x轴之间的夹角
        Vector3 s2 = base.transform.position;
        x3 = s2.x;
        y3 = s2.z;

        k1 = 0;
        k2 = 0;

        // When all three points share one z value, no circle exists, so the target is fixed at 180
        // degrees.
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

        //三点共线时不求圆心
        if (k1 == k2)
        {
            // When the x-over-z ratios of both pairs are equal, anglePH keeps its previous value.
            return;
        }

        //步骤
        a = 2f * (x2 - x1);

        b = 2f * (y2 - y1);

        // Each pair of points gives a perpendicular bisector: a·x + b·y = c and d·x + e·y = f.
        c = x2 * x2 + y2 * y2 - x1 * x1 - y1 * y1;

        d= 2f * (x3 -x2);

        e = 2f * (y3- y2);

        f = x3 * x3 + y3 * y3 - x2 * x2 - y2 * y2;
        
        //求转换后点的坐标
        x = ((b * f) - (e * c)) / ((b * d) - (e * a));
        // Cramer's rule gives the circle centre (x, y). For example, dot1 (-0.1, 0), dot2 (0.1, 0)
        // and the object at (0, 0.1) give a=0.4, b=0, c=0, d=-0.2, e=0.2, f=0, so the centre is
        // (0, 0).
        y = ((a * f) - (d * c)) / ((e * a) - (d * b));

        moveMent = new Vector2(x3, y3) - new Vector2(x, y);

        if (ischanged)
        {
            if (y3 > dot1.position.z)
            {
                // Multiplying by 57.29578 turns radians into degrees. In the example, z 0.1 is
                // above 0 and the radius is (0, 0.1), giving 0 + 180 = 180.
                anglePH = 57.29578f * Mathf.Atan2(moveMent.x, moveMent.y) + 180f;
            }
            else
            {
                anglePH = 57.29578f * Mathf.Atan2(moveMent.x, Mathf.Abs(moveMent.y));
            }
        }
        else
        {
            if (y3 > dot1.position.z)
            {
                anglePH = 57.29578f * Mathf.Atan2(moveMent.x, Mathf.Abs(moveMent.y));
            }
            else
            {
                anglePH = 57.29578f * Mathf.Atan2(moveMent.x, moveMent.y) + 180f;
            }
        }

        // This folds the result into 0 to 360 degrees, the range of localEulerAngles.y.
        if (anglePH < 0f)
        {
            anglePH += 360f;
        }
        if (anglePH > 360f)
        {
            anglePH -= 360f;
        }
    }

    public Vector3 RandomVec()
    {
        //初始点
        Vector3 p;
        while (true)
        {
            p = new Vector3(Random.Range(-0.4f, 0.4f), 0f, Random.Range(-0.2f, 0.2f));
            // Points are drawn in x -0.4..0.4 and z -0.2..0.2 at height 0 until one lies more than
            // 0.25 from gmeCiTie.
            if (Vector3.Distance(gmeCiTie.transform.position, p) > 0.25f)
            {
                //离强力磁铁远且不冲突
                break;
            }
        }

        return p;
    }

    public void buttonclick()
    {
        // Lab3D.labObjs is cleared before the active scene reloads, and the reload gives a new
        // random position.
        Lab3D.labObjs.Clear();

        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }

    public void buttonclick2()
    {
        IsDa = !IsDa;

        // When IsDa is false, bu and the open text are shown; when it is true, gmeCiTie and the
        // close text are shown.
        textOpen.text = !IsDa ? "ElectroOpen" : "ElectroClose";
        bu.SetActive(!IsDa);
        gmeCiTie.SetActive(IsDa);
    }
}
