/*
 * Each frame this casts a ray along the object's forward axis against two layers and picks a path
 * by the name of the collider it hits. Some names go to ZheSheLine, some go to FanSheLine, and any
 * other hit just stretches the beam to the hit point, with an optional arrow. The per-pass
 * counters are reset at the start of RayDetection. Afterwards they are compared with running
 * maxima, and every clone stored above the current count is destroyed. Two helpers sample
 * quadratic Bezier curves into the angle-arc LineRenderers.
 */
using System.Collections.Generic;
using UnityEngine;
public partial class _GuangXian_S : MonoBehaviour
{
    #region 变量
    public Material FuSeMat;
    public bool IsFuSe;
    public bool IsAnHe;
    public Color JGColor,JTColor;
    public float scale;
    public float Scale_JT;
    public float FanXiangLength;
    public float Value_;
    private GameObject ParentGamobj;
    private GameObject ForMesh_Parent;
    private Vector3 Obj_End,Hit_End;
    private float Dot;
    /// <summary>
    /// The 250-slot arrays are indexed by the per-pass counters, so no counter may pass 249.
    /// </summary>
    private GameObject[] JianTou = new GameObject[250];
    private GameObject[] JiGuangClone = new GameObject[250];
    private GameObject[] FanSheObj = new GameObject[250];
    private GameObject[] JiGuangFanXiang = new GameObject[250];
    private GameObject[] HuanJingPoint = new GameObject[250];
    private GameObject[] NewObj = new GameObject[250];
    private Vector3 EndStarPos,CamPos;
    private Vector3 Hit_Point,Ray_star,inDirection,FSIndirection;
    private float GuangXianTMD,TMDLength_Z,TMDLength_F;
    private bool CreatFS;
    private float length,angle,Angle_R,Angle_Z;
    private float N,N_Pie;
    public float BoChang;
    public int nReflections;
    public int JiGuangNumber,YCXNumber;
    private int FZXNumber,HJPointNum,FSJiGuangNum;
    /// <summary>
    /// Running maxima of the counters. They only ever grow, so the cleanup loops in RayDetection
    /// cover every slot ever used.
    /// </summary>
    private int JiGuangNumberEnd,YCXNumberEnd,FZXNumberEnd,HJPointNumEnd,FSJiGuangend;
    private string Hit_name,Hit_father;
    private Vector3 Normal,EqualLine,HitPoint;
    private string QuMianFather;
    private float r,X_0,Y_0,Z_0,X1,X2,Y1,Y2,Z1,Z2,a,b,c,m,n,p,t_1,t_2,B_2A,C_A,Dis_1,Dis_2;
    public bool JTBool,FZXBool,AngBool,YCXSetBool;
    public float YCXInt;
    public bool ShuaiJian;
    public bool ZheShe_FanShe;
    private bool IsQuanFanShe;
    private Color Color_R,Color_F,Color_Z;
    public Vector3[] controlPoints_R;
    public Vector3[] controlPoints_F;
    private Ray Normal_Ray;
    private Ray R_Half_Ray;
    private Ray R_Ray;
    private Ray F_Half_Ray;
    private Ray F_Ray;
    private int LineSize;
    private Vector3 AngleRay_R;
    private Vector3 AngleRay_F;
    private Vector3 Pos0_R;
    private Vector3 Pos1_R;
    private Vector3 Pos2_R;
    private Vector3 Pos0_F;
    private Vector3 Pos1_F;
    private Vector3 Pos2_F;
    private GameObject[] AngleLine_R = new GameObject[250];
    private GameObject[] AngleLine_F = new GameObject[250];
    private GameObject[] NormalLine = new GameObject[250];
    private GameObject[] R_Text = new GameObject[250],F_Text = new GameObject[250];
    private TextMesh[] R_text,F_text;
    private LineRenderer[] AngleLineRenderer_R;
    private LineRenderer[] AngleLineRenderer_F;
    private string text;
    public bool LaZhu_Bool;
    public string[] LaZhu_HitName;
    public Vector3[] LaZhu_LinePoint;
    public Vector3[] LaZhu_LineXiangLiang;
    private bool IsBanYuanBoLi;
    private Ray ray;
    private Ray FanXiangRay;
    private RaycastHit hit;
    private LayerMask Mask;
    private Vector3 OldNomal;
    private Ray HuanJing_Ray;
    private RaycastHit HuanJing_Hit;
    private LayerMask HuanJing_Mask;
    private GameObject EndPoint;
    private int CollidNum;
    private GameObject JiaoDianSphere;
    private Vector3 FaXian;
    private GameObject HitParent;
    private List<Vector3> HitPointList = new List<Vector3>();
    private GameObject gmeObjMain;
    #endregion
    #region 方法
    void Awake()
    {
        // The camera position is captured once. Camera.main must exist when Awake runs.
        CamPos = Camera.main.transform.position;
        nReflections = 1;
        gmeObjMain = this.gameObject;
        // Post-increment appends the current Lab3D.ObjNameNO and then advances it, so each
        // instance gets a different suffix.
        this.gameObject.name = this.gameObject.name + Lab3D.ObjNameNO++;
        // Registers this object as the beam segment that the scaling code addresses through
        // JiGuangClone[JiGuangNumber].
        JiGuangClone[JiGuangNumber] = gmeObjMain;
        JGColor = this.gameObject.GetComponent<MeshRenderer>().material.GetColor("_GradationColor");
        if(IsAnHe)
        {
            // Zero alpha hides the beam until RayDetection finds a hit that sets alpha back to 1.
            this.gameObject.GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 0);
        }
    }
    void Start()
    {
        // The object must have a parent, which also becomes the parent of the arrow.
        ParentGamobj = this.gameObject.transform.parent.gameObject;
        HuanJingPoint[HJPointNum] = Lab3D.GetChildGameObjectStartsWith(ParentGamobj, "ShunShi");
        JianTou[JiGuangNumber] = (Instantiate(Resources.Load("GuangXianJianTou/JianTou"))) as GameObject;
        JianTou[JiGuangNumber].name = gmeObjMain.name + "JianTou"+ JiGuangNumber;
        JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
        // The arrow stays hidden until a plain hit with JTBool set turns it on.
        JianTou[JiGuangNumber].SetActive(false);
    }
    void Update()
    {
        // Tracing and cleanup are both redone every frame from the current transform.
        RayDetection();
    }
    private void FatherChangedRay()
    {
        // Reuses the ray and Mask from the last RayDetection and does not reset the counters.
        // Refraction starts from the stored Hit_Point, and there is no arrow or environment-point
        // handling.
        if (Physics.Raycast(ray, out hit, 1000, Mask))
        {
            // The Substring test runs only when every exact name fails, and it needs a name of at
            // least three characters.
            if(hit.collider.name == "BoLi" || hit.collider.name == "YuanDian" || hit.collider.name == "ChuanTou" || hit.collider.name == "Plane" || hit.collider.name == "ChangFang" || hit.collider.name == "ZhongHuo" || hit.collider.name == "LiuTi" || hit.collider.name == "Cube" || hit.collider.name == "TouMingZhiJie0" || hit.collider.name.Substring(0, 3) == "Car")
            {
                ZheSheLine(Hit_Point);
            }
            else if(hit.collider.name == "QuanFanShe" || hit.collider.name == "MengBan" || hit.collider.name == "DuoMianTi")
            {
                FanSheLine();
            }
            else
            {
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
            }
        }
        else
        {
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
        }
    }
    public void RayDetection()
    {
        ray = new Ray(gameObject.transform.position, gameObject.transform.forward);
        // Only colliders on the "Jiguang" and "IgnoreRaycast" layers can stop the beam.
        Mask = (1 << LayerMask.NameToLayer("Jiguang")) | (1 << LayerMask.NameToLayer("IgnoreRaycast"));
        // Counters restart at zero so the branch methods below refill the arrays from slot 0.
        JiGuangNumber = 0;
        YCXNumber = 0;
        FZXNumber = 0;
        HJPointNum = 0;
        FSJiGuangNum = 0;
        GuangXianTMD = 1f;

        if (Physics.Raycast(ray, out hit, 1000, Mask))
        {
            if (hit.collider.name == "BoLi" || hit.collider.name == "YuanDian" || hit.collider.name == "ChuanTou" || hit.collider.name == "Plane" || hit.collider.name == "ChangFang" || hit.collider.name == "ZhongHuo" || hit.collider.name == "LiuTi" || hit.collider.name == "Cube" || hit.collider.name == "TouMingZhiJie0" || hit.collider.name.Substring(0, 3) == "Car")
            {
                if (!IsFuSe)
                {
                    // The environment check runs only when the hit point or the parent's
                    // ZheSheLv_S.N differs from what EndPoint_S cached. The hit collider's parent
                    // must carry ZheSheLv_S.
                    if (hit.point != HuanJingPoint[HJPointNum].GetComponent<EndPoint_S>().EndPointPos
                        || hit.collider.gameObject.transform.parent.GetComponent<ZheSheLv_S>().N != HuanJingPoint[HJPointNum].GetComponent<EndPoint_S>().ZSL)
                    {
                        HuanJingPoint[HJPointNum].GetComponent<EndPoint_S>().EndPointPos = hit.point;
                        HuanJingPoint[HJPointNum].GetComponent<EndPoint_S>().HuangJinJianCe_(EndStarPos);
                    }
                }
                // N_Pie takes the stored ZSL, read after any refresh above.
                N_Pie = HuanJingPoint[HJPointNum].GetComponent<EndPoint_S>().ZSL;
                if (IsAnHe)
                    this.gameObject.GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 1);
                ZheSheLine(this.gameObject.transform.position);
            }
            else if (hit.collider.name == "QuanFanShe" || hit.collider.name == "MengBan" || hit.collider.name == "DuoMianTi")
            {
                if (IsAnHe)
                    this.gameObject.GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 1);
                FanSheLine();
            }
            else
            {
                // The x and y scale stay at scale, while z becomes the hit distance.
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                if (JTBool)
                {
                    if (!JianTou[JiGuangNumber].activeSelf)
                        JianTou[JiGuangNumber].SetActive(true);
                    // The arrow sits 0.1 short of the hit. Shorter beams use a quarter of their
                    // length instead, so 2 gives 1.9 and 0.08 gives 0.02.
                    if (length < 0.1f)
                        JianTou[JiGuangNumber].transform.position = ray.GetPoint(length / 4);
                    else
                        JianTou[JiGuangNumber].transform.position = ray.GetPoint((length - 0.1f));
                    // Size is length/25 clamped to 0.006–0.016. For example, 0.1 gives 0.006, 0.3
                    // gives 0.012 and 1 gives 0.016.
                    float JTSize = Mathf.Clamp((length / 25f), 0.006f, 0.016f);
                    JianTou[JiGuangNumber].transform.localScale = new Vector3(JTSize, JTSize, JTSize);
                    JianTou[JiGuangNumber].transform.LookAt(hit.point);
                    JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_GradationColor", JTColor);
                }
                if (IsAnHe)
                    this.gameObject.GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 0);
            }
        }
        else
        {
            JianTou[0].SetActive(false);
            // With no hit, the beam is drawn at the full ray range of 1000.
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
            if (IsAnHe)
                this.gameObject.GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 0);
        }

        if (JiGuangNumberEnd < JiGuangNumber)
            JiGuangNumberEnd = JiGuangNumber;
        if (YCXNumberEnd < YCXNumber)
            YCXNumberEnd = YCXNumber;
        if (FZXNumberEnd < FZXNumber)
            FZXNumberEnd = FZXNumber;
        if (HJPointNumEnd < HJPointNum)
            HJPointNumEnd = HJPointNum;
        if (FSJiGuangend < FSJiGuangNum)
            FSJiGuangend = FSJiGuangNum;

        // Slots above the current count hold segments from a longer earlier path.
        for (int i = JiGuangNumberEnd; i > JiGuangNumber; i--)
            Destroy(JiGuangClone[i]);

        if (JTBool)
        {
            for (int i = JiGuangNumberEnd; i > JiGuangNumber; i--)
                Destroy(JianTou[i]);
        }
        else
        {
            // With arrows off, slot 0 is hidden and kept, and every other arrow is destroyed.
            JianTou[0].SetActive(false);
            for (int i = JiGuangNumberEnd; i > 0; i--)
                Destroy(JianTou[i]);
        }

        // A YCXInt of -1 keeps every reverse line up to YCXNumber. Otherwise only slot YCXInt
        // survives, and only while YCXNumber has reached it. For example, with YCXInt 2, YCXNumber
        // 3 and an end of 4, slots 4, 3 and 1 are destroyed.
        if (YCXInt == -1)
        {
            for (int i = YCXNumberEnd; i > YCXNumber; i--)
                Destroy(JiGuangFanXiang[i]);
            if (LaZhu_Bool)
            {
                // Clears names from JiGuangNumberEnd-1 down to JiGuangNumber, one index lower than
                // the segment slots. LaZhu_HitName needs at least JiGuangNumberEnd entries.
                for (int i = JiGuangNumberEnd - 1; i > JiGuangNumber - 1; i--)
                {
                    LaZhu_HitName[i] = string.Empty;
                }
            }
        }
        else
        {
            for (int i = YCXNumberEnd; i > 0; i--)
            {
                if (YCXNumber < YCXInt || i != YCXInt)
                    Destroy(JiGuangFanXiang[i]);
            }
            if (LaZhu_Bool)
            {
                for (int i = JiGuangNumberEnd - 1; i > -1; i--)
                {
                    LaZhu_HitName[i] = string.Empty;
                }
            }
        }

        if (FZXBool)
        {
            for (int i = FZXNumberEnd; i > FZXNumber; i--)
                Destroy(NormalLine[i]);
        }
        else
        {
            // With normals off, all normal lines except slot 0 are destroyed.
            for (int i = FZXNumberEnd; i > 0; i--)
                Destroy(NormalLine[i]);
        }

        // Angle arcs and their labels share the normal-line counter, so all four arrays are
        // trimmed together.
        if (AngBool)
        {
            for (int i = FZXNumberEnd; i > FZXNumber; i--)
                Destroy(AngleLine_R[i]);
            for (int i = FZXNumberEnd; i > FZXNumber; i--)
                Destroy(AngleLine_F[i]);
            for (int i = FZXNumberEnd; i > FZXNumber; i--)
                Destroy(R_Text[i]);
            for (int i = FZXNumberEnd; i > FZXNumber; i--)
                Destroy(F_Text[i]);
        }
        else
        {
            for (int i = FZXNumberEnd; i > 0; i--)
                Destroy(AngleLine_R[i]);
            for (int i = FZXNumberEnd; i > 0; i--)
                Destroy(AngleLine_F[i]);
            for (int i = FZXNumberEnd; i > 0; i--)
                Destroy(R_Text[i]);
            for (int i = FZXNumberEnd; i > 0; i--)
                Destroy(F_Text[i]);
        }

        // Slots up to HJPointNum are kept, including slot 0 found in Start.
        for (int i = HJPointNumEnd; i > HJPointNum; i--)
            Destroy(HuanJingPoint[i]);

        // FanSheObj and NewObj share FSJiGuangNum and are trimmed in pairs.
        for (int i = FSJiGuangend; i > FSJiGuangNum; i--)
        {
            Destroy(FanSheObj[i]);
            Destroy(NewObj[i]);
        }
    }

    //反射线
    void Subline_R()
    {
        // Writes LineSize+1 points with t stepping from 0 to 1. For example, LineSize 4 gives t =
        // 0, 0.25, 0.5, 0.75, 1. The renderer needs that many positions, and a LineSize of 0 makes
        // t NaN.
        for (int i = 0; i <= LineSize; i++)
        {
            float t = i / (float)LineSize;
            Vector3 pos = CalculateCubicBezierPoint(t, controlPoints_R[0], controlPoints_R[1], controlPoints_R[2]);
            AngleLineRenderer_R[FZXNumber].SetPosition(i, pos);
        }
    }

    /// <summary>
    /// Same sampling as Subline_R, using the F control points and renderer.
    /// </summary>
    void Subline_F()
    {
        for (int i = 0; i <= LineSize; i++)
        {
            float t = i / (float)LineSize;
            Vector3 pos = CalculateCubicBezierPoint(t, controlPoints_F[0], controlPoints_F[1], controlPoints_F[2]);
            AngleLineRenderer_F[FZXNumber].SetPosition(i, pos);
        }
    }

    //二次贝塞尔计算法
    Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        float u;
        float uu;
        float tt;
        Vector3 p;

        // This is the quadratic Bernstein form (1-t)²p0 + 2(1-t)t·p1 + t²p2. At t = 0.5 the
        // weights are 0.25, 0.5 and 0.25. The curve passes through p0 and p2, while p1 only bends
        // it.
        u = 1f - t;
        uu = u * u;

        tt = t * t;

        p = uu * p0;
        p += 2f * u * t * p1;
        p += tt * p2;

        return p;
    }
    public void FZXOFF_ON()
    {
        // On the next RayDetection, turning this off destroys every normal line above slot 0.
        FZXBool = !FZXBool;
    }
    #endregion
}
