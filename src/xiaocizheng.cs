/*
 * Turns the child transform cizheng toward the circle through dot1, dot2 and this object. Each
 * frame, unless kg is tilted, qiuyuanxing fits that circle in the XZ plane and aligns cizheng with
 * the radius at this object. The result is flipped by 180 degrees depending on the static
 * ischanged flag and on which side of dot1 the object lies. Start places the object at a random
 * spot kept away from gmeCiTie and gives gmeCiTie a random facing. buttonclick reloads the scene,
 * and buttonclick2 swaps which of bu and gmeCiTie is shown.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class xiaocizheng : MonoBehaviour
{
    Vector3 ys1, ys2, ys3;
    private bool IsDa;
    public Transform cizheng;
    public Transform dot1;
    public Transform dot2;
    public Transform c1;
    public Transform c2;

    public Transform c3;

    /// <summary>
    /// Static, so every instance shares one value; it chooses which of two headings 180 degrees
    /// apart qiuyuanxing uses.
    /// </summary>
    public static bool ischanged;
    public GameObject bu;
    public GameObject gmeCiTie;
    public Transform kg;
    /// <summary>
    /// Set true after any frame that runs qiuyuanxing, so the tilt branch in Update starts the
    /// iTween rotation once rather than on every frame.
    /// </summary>
    bool bb;
    public Text textOpen;
    void Start()
    {
        
        if(c1 != null)
        {
            ys1 = c1.position;
        }
        if (c2 != null)
        {
            ys2 = c2.position;
        }
        if(c3 != null)
        {
            ys3 = c3.position;
        }
       
        transform.position = RandomVec();

        // The int overload returns 0 or 1 because the upper bound is excluded, so exactly one of
        // the two rotations below is applied.
        float num = UnityEngine.Random.Range(0, 2);
        if(num == 0 )
        {
            gmeCiTie.transform.localEulerAngles = Vector3.zero;
        }

        if (num == 1)
        {
            gmeCiTie.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
    }
    float x1, y1, x3, y3, a, b, c, d, e, f, k1, k2, x, y, x2, y2;
    // Update is called once per frame
    void Update()
    {
        if (kg)
        {
            
            var thingy = kg.rotation;
            Vector3 dz = thingy.eulerAngles;
            // eulerAngles reports values from 0 to 360, so a small negative tilt such as -10 reads
            // as 350 and also takes this branch.
            if(dz.z > 20)
            {
                if (!bb)
                {
                    return;
                }
                bb = false;
                iTween.RotateTo(cizheng.gameObject, Vector3.zero, 1);
                return;
            }
        }

        qiuyuanxing();
        bb = true;
    }

    void qiuyuanxing()
    {
        x1 = dot1.position.x;
        y1 = dot1.position.z;

        x2 = dot2.position.x;
        y2 = dot2.position.z;

        x3 = this.transform.position.x;
        y3 = this.transform.position.z;

        k1 = 0;
        k2 = 0;

        // When all three points share one z, the circle becomes a line along x, and a fixed
        // heading is used instead.
        if (y1 == y2 && y2 == y3)
        {
            if (ischanged)
            {
                cizheng.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            }
            else
            {
                cizheng.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
            return;
        }

        // k1 and k2 are the dx/dz slopes of dot1 to dot2 and of dot2 to this object. When they are
        // equal, no circle is solved and cizheng keeps its last rotation.
        if (y1 != y2)
        {
            k1 = (x2 - x1) / (y2 - y1);
        }
        if (y2 != y3)
        {
            k2 = (x3 - x2) / (y3 - y2);
        }
        if (k1 == k2)
        {
            return;
        }

        // Requiring the centre (x, y) to be equally far from each pair of points gives a*x + b*y =
        // c and d*x + e*y = f, which are solved below by Cramer's rule. For example, dot1 (0,0),
        // dot2 (1,1) and this object at (2,0) give a=2, b=2, c=2, d=2, e=-2, f=2, a denominator of
        // 8 and a centre of (1,0).
        a = 2 * (x2 - x1);
        b = 2 * (y2 - y1);
        c = x2 * x2 + y2 * y2 - x1 * x1 - y1 * y1;
        d = 2 * (x3 - x2);
        e = 2 * (y3 - y2);
        f = x3 * x3 + y3 * y3 - x2 * x2 - y2 * y2;

        x = ((b * f - e * c) / (b * d - e * a));
        y = ((d * c - a * f) / (b * d - e * a));

        // Points from the centre to this object. In the example r = (1,0), and Atan2(1,0) times
        // 57.29578 (degrees per radian) gives 90.
        Vector2 r = new Vector2(x3, y3) - new Vector2(x, y);

        if (ischanged)
        {
            if (y3 > dot1.position.z)
            {
                cizheng.rotation = Quaternion.Euler(new Vector3(0, 57.29578f * Mathf.Atan2(r.x, r.y), 0));
            }
            else
            {
                cizheng.rotation = Quaternion.Euler(new Vector3(0, 57.29578f * Mathf.Atan2(r.x, r.y) + 180, 0));
            }
        }
        else
        {
            if (y3 > dot1.position.z)
            {
                cizheng.rotation = Quaternion.Euler(new Vector3(0, 180 + 57.29578f * Mathf.Atan2(r.x, r.y), 0));
            }
            else
            {
                cizheng.rotation = Quaternion.Euler(new Vector3(0, 57.29578f * Mathf.Atan2(r.x, r.y), 0));
            }
        }
    }

    public Vector3 RandomVec()
    {
        
        // x lies in [-0.4, 0.4], z in [-0.2, 0.2] and y is 0. The point is redrawn recursively
        // until it is more than 0.25 from gmeCiTie.
        Vector3 v1 = new Vector3(UnityEngine.Random.Range(-0.4f, 0.4f), 0, UnityEngine.Random.Range(-0.2f, 0.2f));


        if (Vector3.Distance(gmeCiTie.transform.position, v1) <= 0.25f)
        {
            v1 = RandomVec();
        }

        return v1;
    }

    public void buttonclick()
    {
        // Clears the shared Lab3D.labObjs before the active scene is reloaded.
        Lab3D.labObjs.Clear();

        Scene scene = SceneManager.GetActiveScene();

        SceneManager.LoadScene(scene.name);
    }

    public void buttonclick2()
    {
        IsDa = !IsDa;

        // The label strings come from phy_chu_045_S; bu is shown exactly when gmeCiTie is hidden.
        textOpen.text = !IsDa ? phy_chu_045_S.strLanguage1 : phy_chu_045_S.strLanguage2;

        bu.SetActive(!IsDa);

        gmeCiTie.SetActive(IsDa);
    }
}
