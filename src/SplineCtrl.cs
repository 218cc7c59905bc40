/*
 * Bends a curve of five child control points. Each frame it turns the object to face the camera
 * around the vertical axis. While phy_chu_003_jiantou.isChuiQi is set, and only on every third
 * such Update, it lays the points along a ray between two scene spheres. The middle point follows
 * the ping-pong ball's height on that line. When the ball is within 0.025 in x of the middle
 * point's starting x, that point is instead pushed 0.020 to one side of the ball. Start must run
 * first to find the spheres, the points and the mesh.
 */
using UnityEngine;

public class SplineCtrl : MonoBehaviour
{
    public GameObject gmeCP000;
    public GameObject gmeCP001;
    public GameObject gmeCP002;
    public GameObject gmeCP003;
    public GameObject gmeCP004;
    Ray ray;
    public float dis0;
    public float dis1;
    public float dis2;
    public float dis3;
    public float dis4;
    public GameObject gmeSphereUp;
    public GameObject gmeSphereDown;
    public float num;
    /// <summary>
    /// World x of gmeCP002 captured in Start. Later frames compare the ball against this fixed
    /// value, not against the point's current position.
    /// </summary>
    public float startCP002X;

    void Start()
    {
        gmeSphereUp = GameObject.Find("gmeCPSphere000");
        gmeSphereDown = GameObject.Find("gmeCPSphere001");
        
        gmeCP000 = this.transform.Find("gmeCP000").gameObject;
        gmeCP001 = this.transform.Find("gmeCP001").gameObject;
        gmeCP002 = this.transform.Find("gmeCP002").gameObject;
        gmeCP003 = this.transform.Find("gmeCP003").gameObject;
        gmeCP004 = this.transform.Find("gmeCP004").gameObject;

        GmeMesh = this.transform.Find("Biao_MySwingBat").gameObject;
        GmeMeshRender = GmeMesh.GetComponent<MeshRenderer>();
    
        startCP002X = gmeCP002.transform.position.x;
    }

    public bool isChange;
    /// <summary>
    /// Counts the Updates that pass the isChuiQi check. Only counts divisible by 3 go on to move
    /// the points.
    /// </summary>
    float IsDoing;
    GameObject GmeMesh;
    MeshRenderer GmeMeshRender;
    public float per;
    float random;

    void Update()
    {
        if(phy_chu_003_jiantou.cameraMain != null)
        {
            // The target keeps the mesh's own y, so the object only yaws toward the camera and
            // never tilts up or down.
            this.transform.forward = new Vector3(phy_chu_003_jiantou.cameraMain.transform.position.x, GmeMesh.transform.position.y, phy_chu_003_jiantou.cameraMain.transform.position.z) - GmeMesh.transform.position;
        }

        if (!phy_chu_003_jiantou.isChuiQi)
            return;

        IsDoing++;
        // Skips two of every three frames: counts 1 and 2 return, and 3 continues.
        if (IsDoing % 3 != 0)
            return;

        // The ray runs from the upper sphere toward the lower one. num shifts its start by 0.0005
        // and its end by 0.0085 per unit in x, so a larger num tilts the line. Ray normalizes its
        // direction, so GetPoint(dis) below is the point dis along it.
        ray = new Ray(gmeSphereUp.transform.position + new Vector3(0.0005f * num, 0, 0), gmeSphereDown.transform.position + new Vector3(0.0085f * num, 0, 0) - (gmeSphereUp.transform.position + new Vector3(0.0005f * num, 0, 0)));

        if (phy_chu_003_jiantou.isChuiQi)
        {
            // A ball within 0.025 of the start x on either side sets isChange. For example, start
            // 0 with the ball at 0.01 gives true, and the ball at 0.03 gives false.
            if (startCP002X <= phy_chu_003_jiantou.pingpangqiu.position.x - 0.025f)
            {
                isChange = false;
            }
            else if (startCP002X >= phy_chu_003_jiantou.pingpangqiu.position.x + 0.025f)
            {
                isChange = false;
            }
            else
            {
                isChange = true;
            }
        }
        else
        {
            isChange = false;
        }

        if (isChange)
        {
            // If the ball's x equals startCP002X exactly, neither branch runs and the points keep
            // last frame's positions.
            if(startCP002X < phy_chu_003_jiantou.pingpangqiu.position.x)
            {
                gmeCP000.transform.localPosition = ray.GetPoint(dis0);
                gmeCP001.transform.localPosition = ray.GetPoint(dis1);
                // Places the middle point 0.020 left of the ball, on the start side. For example,
                // ball x 0.01 with num 0 gives x -0.01.
                gmeCP002.transform.localPosition = new Vector3(phy_chu_003_jiantou.pingpangqiu.position.x - 0.020f + 0.001f * num, phy_chu_003_jiantou.pingpangqiu.position.y, 0);
                gmeCP003.transform.localPosition = ray.GetPoint(dis3);
                Vector3 i = gmeCP003.transform.localPosition;
                if (i.x < 0)
                {
                    // Moves the fourth point 0.002 further from x = 0, whichever side of zero it
                    // is on.
                    gmeCP003.transform.localPosition -= new Vector3(0.002f, 0, 0);
                }
                else
                {
                    gmeCP003.transform.localPosition += new Vector3(0.002f, 0, 0);
                }
                // The end point sits at the fixed height 0.237 on the line through the first two
                // points.
                gmeCP004.transform.localPosition = new Vector3(workOutX(gmeCP000.transform.localPosition, gmeCP001.transform.localPosition, 0.237f), 0.237f, 0);
            }
            else if (startCP002X > phy_chu_003_jiantou.pingpangqiu.position.x)
            {
                gmeCP000.transform.localPosition = ray.GetPoint(dis0);
                gmeCP001.transform.localPosition = ray.GetPoint(dis1);
                // Mirror case: the middle point goes 0.020 right of the ball.
                gmeCP002.transform.localPosition = new Vector3(phy_chu_003_jiantou.pingpangqiu.position.x + 0.020f + 0.001f * num, phy_chu_003_jiantou.pingpangqiu.position.y, 0);
                gmeCP003.transform.localPosition = ray.GetPoint(dis3);
                Vector3 m = gmeCP003.transform.localPosition;
                if (m.x < 0)
                {
                    gmeCP003.transform.localPosition -= new Vector3(0.002f, 0, 0);
                }
                else
                {
                    gmeCP003.transform.localPosition += new Vector3(0.002f, 0, 0);
                }
                gmeCP004.transform.localPosition = new Vector3(workOutX(gmeCP000.transform.localPosition, gmeCP001.transform.localPosition, 0.237f), 0.237f, 0);
            }
        }
        else
        {
            gmeCP000.transform.localPosition = ray.GetPoint(dis0);
            gmeCP001.transform.localPosition = ray.GetPoint(dis1);
            // Without contact, the middle point lies on the line through the first two points at
            // the ball's height, which keeps that part of the curve straight.
            gmeCP002.transform.localPosition = new Vector3(workOutX(gmeCP000.transform.localPosition, gmeCP001.transform.localPosition, phy_chu_003_jiantou.pingpangqiu.position.y), phy_chu_003_jiantou.pingpangqiu.position.y, 0);
            gmeCP003.transform.localPosition = ray.GetPoint(dis3);
            gmeCP004.transform.localPosition = new Vector3(workOutX(gmeCP000.transform.localPosition, gmeCP001.transform.localPosition, 0.237f), 0.237f, 0);
        }
    }
    /// <summary>
    /// Returns y at x on the line through P1 and P2. For P1 (0,0), P2 (1,1) and x 0.5 it gives 0.5.
    /// Equal P1.x and P2.x divide by zero.
    /// </summary>
    public float workOutY(Vector3 P1, Vector3 P2,float x)
    {
        float y = -((P2.y - P1.y) * x + (P2.x * P1.y - P1.x * P2.y)) / (P1.x - P2.x);
        return y;
    }
    /// <summary>
    /// Inverse of workOutY: returns x at height y on the P1–P2 line. For (0,0), (1,1) and y 0.5 it
    /// gives 0.5. Equal P1.y and P2.y divide by zero, which gives infinity or NaN for floats.
    /// </summary>
    public float workOutX(Vector3 P1, Vector3 P2, float y)
    {
        float x = (P1.x * P2.y - P2.x * P1.y - y * (P1.x - P2.x)) / (P2.y - P1.y);
        return x;
    }
}
