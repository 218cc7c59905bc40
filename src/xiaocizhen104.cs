/*
 * While the OpenOffCtrl reports open, turns the child needle about world y to point from the
 * centre of the circle through Point_2, Point_1 and this object (in the x–z plane) out to this
 * object; otherwise it returns to zero. FixedUpdate calls qiuyuanxing, which stores the target yaw
 * in anglePH, then eases the needle toward it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class xiaocizhen104 : MonoBehaviour
{
    void Start()
    {
        // GameObject.Find returns null for a missing or inactive object, so the .transform access
        // after it would throw.
        this.cizheng = base.transform.Find("xiaocizheng");
        this.dot1 = GameObject.Find("Point_2").transform;
        this.dot2 = GameObject.Find("Point_1").transform;
    }
    public Transform cizheng = null;
    public Transform dot1 = null;
    public Transform dot2 = null;
    /// <summary>
    /// Target yaw in degrees; it keeps its last value when qiuyuanxing returns early.
    /// </summary>
    private float anglePH;
    private float angleF;
    private float angleV;
    private float angleS;
    void FixedUpdate()
    {
        if (this.scriptOpenOff.IsOpen)
        {
            this.qiuyuanxing();
        }
        else
        {
            this.anglePH = 0f;
        }
        var angle = this.cizheng.transform.localEulerAngles;
        // Each step covers a tenth of the remaining rotation, so the needle eases in rather than
        // snapping.
        if (!Mathf.Approximately(angle.y, this.anglePH))
        {
            this.cizheng.transform.rotation = Quaternion.Lerp(this.cizheng.transform.rotation, Quaternion.Euler(0f, this.anglePH, 0f), 0.1f);
        }
    }
    private void qiuyuanxing()
    {
        xiaocizhen104.ischanged = true;
        // Only x and z are read, so z takes the role of y in the plane geometry.
        this.x1 = this.dot1.position.x;
        this.y1 = this.dot1.position.z;
        this.x2 = this.dot2.position.x;
        this.y2 = this.dot2.position.z;
        this.x3 = base.transform.position.x;
        this.y3 = base.transform.position.z;
        this.k1 = 0f;
        this.k2 = 0f;
        if (this.y1 == this.y2 && this.y2 == this.y3)
        {
            if (xiaocizhen104.ischanged)
            {
                this.anglePH = this.scriptMain.isChange ? 180f : 0f;
            }
            else
            {
                this.anglePH = this.scriptMain.isChange ? 0f : 180f;
            }
            return;
        }
        // k1 and k2 are the chords' dx/dz slopes, left 0 for a chord with no z change; equal
        // slopes return early.
        if (this.y1 != this.y2)
        {
            this.k1 = (this.x2 - this.x1) / (this.y2 - this.y1);
        }
        if (this.y2 != this.y3)
        {
            this.k2 = (this.x3 - this.x2) / (this.y3 - this.y2);
        }
        if (this.k1 == this.k2)
        {
            return;
        }
        // These rows are the two perpendicular bisectors as a·x + b·y = c and d·x + e·y = f;
        // Cramer's rule below solves them for the centre (x, y).
        this.a = 2f * (this.x2 - this.x1);
        this.b = 2f * (this.y2 - this.y1);
        this.c = (((this.x2 * this.x2) + (this.y2 * this.y2)) - (this.x1 * this.x1)) - (this.y1 * this.y1);
        this.d = 2f * (this.x3 - this.x2);
        this.e = 2f * (this.y3 - this.y2);
        this.f = ((((this.x3 * this.x3) + (this.y3 * this.y3)) - (this.x2 * this.x2)) -
            (this.y2 * this.y2));
        this.x = (((this.b * this.f) - (this.e * this.c))) / (((this.b * this.d) - (this.e * this.a)));
        this.y = (((this.d * this.c) - (this.a * this.f))) / (((this.b * this.d) - (this.e * this.a)));
        // Example: Point_2 (0,1), Point_1 (0,-1) and object (1,0) give centre (0,0) and v = (1,0);
        // z 0 is not above 1, so the yaw becomes 90 + 180 = 270.
        var v = new Vector2(this.x3, this.y3) - new Vector2(this.x, this.y);
        if (xiaocizhen104.ischanged)
        {
            if (this.y3 > this.dot1.position.z)
            {
                // 57.29578 converts radians to degrees; Atan2(x, z) measures yaw from +z toward
                // +x.
                this.anglePH = 57.29578f * Mathf.Atan2(v.x, v.y);
            }
            else
            {
                this.anglePH = 57.29578f * Mathf.Atan2(v.x, Mathf.Abs(v.y)) + 180f;
            }
        }
        else
        {
            if (this.y3 > this.dot1.position.z)
            {
                this.anglePH = 57.29578f * Mathf.Atan2(v.x, Mathf.Abs(v.y)) + 180f;
            }
            else
            {
                this.anglePH = 57.29578f * Mathf.Atan2(v.x, v.y);
            }
        }
        if (!this.scriptMain.isChange)
        {
            this.anglePH += 180f;
        }
    }

    float x;
    float x1;
    float x2;
    float x3;
    float y;
    float y1;
    float y2;
    float y3;
    float k1;
    float k2;
    float a;
    float b;
    float c;
    float d;
    float e;
    float f;

    public static bool ischanged = false;
    public OpenOffCtrl scriptOpenOff = null;
    public tanjiutongdianluocianguandewaibucichang scriptMain = null;
}
