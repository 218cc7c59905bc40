/*
 * Tracks one laser beam, the arrows, reflection lines, angle arcs and labels drawn for it, and the
 * working values of its ray and hit math. ChuShiHua must run first: it records the laser object
 * and its colour, finds its "_Punctual" child and creates a hidden arrow under the given parent.
 * FatherChangedRay casts the current ray against Mask. It then sends the hit to refraction or
 * reflection handling by collider name, or stretches the beam to the hit point. RayDetection
 * reapplies the laser colour with the set transparency, and Subline_R and Subline_F sample curved
 * arcs into line renderers.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public partial class _FanSheGuangXian_S : MonoBehaviour
{
    public Color JGColor;//激光颜色
    public Color JTColor;//箭头颜色
    public float scale = 0.01f;
    public float Scale_JT = 0.2f;
    public float Value_ = 0.1f;
    GameObject ParentGamobj;
    GameObject[] JianTou;//箭头
    GameObject[] JiGuangClone;//激光生成
    GameObject[] FanSheJiGuang;//反射激光生成
    public float FanXiangLength = 5.0f;
    GameObject[] JiGuangFanXiang;//反射向量生成中心点



    GameObject[] HuanJingPoint;//环境检测激光

    Ray ray;//当前射线
    Ray FanXiangRay;//反射向量射线
    RaycastHit hit;//碰撞物 
    LayerMask Mask;//perform 碰撞
    Vector3 OldNomal;

    #region 初始化
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChuShiHua(GameObject ParetObj)
    {
        ParentGamobj = ParetObj;//获取父元素	 
        gmeObjMain = gameObject;
        // Appending Lab3D.ObjNameNO makes each laser's name distinct, and the arrow name below
        // builds on it.
        gmeObjMain.name = gmeObjMain.name + Lab3D.ObjNameNO;
        JiGuangClone[JiGuangNumber] = gmeObjMain;
        // The starting laser colour is read from the material's "_Color" property, which
        // RayDetection later writes back.
        JGColor = gameObject.GetComponent<MeshRenderer>().material.GetColor("_Color");

        HuanJingPoint[HJPointNum] = Lab3D.GetChildGameObjectStartsWith(gameObject, "_Punctual");

        JianTou[JiGuangNumber] = Instantiate(Resources.Load("_Prefabs/JianTou")) as GameObject;
        JianTou[JiGuangNumber].name = gmeObjMain.name + "_Jiantou_" + JiGuangNumber;
        JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);//设置父子关系
        JianTou[JiGuangNumber].SetActive(false);//不设置隐藏会导致绘制FXG颜色问题ZheJiLu_JingYan
    }
    #endregion

    #region 检测碰撞物改变father
    [MethodImpl(MethodImplOptions.NoInlining)]
    void FatherChangedRay()
    {
        // The ray is limited to 1000 units and only hits colliders on Mask; a miss leaves the beam
        // at full ray length.
        if (!Physics.Raycast(ray, out hit, 1000.0f, Mask))//无反射情况
        {
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000.0f);
        }
        else if (hit.collider.name == "_ZhengFaSheShe" || hit.collider.name == "_DingZhouXing" || hit.collider.name == "_Torus"
            || hit.collider.name == "_Torus2" || hit.collider.name == "Cone" || hit.collider.name == "_QieTang"
            || hit.collider.name == "_OutFace" || hit.collider.name == "_Semitransparency" || hit.collider.name == "_TianChong"
            || (hit.collider.name.Length >= 3 && hit.collider.name.Substring(0, 3) == "LED"))//折射
            ZheSheLine(Hit_Point);
        else if (hit.collider.name == "_Cube" || hit.collider.name == "_Plane" || hit.collider.name == "_Mask")//反射
            FanSheLine();
        else
        {
            // For any other collider the beam stops at the hit, so its z scale becomes the
            // distance from the laser's position to the hit point. For example, a hit 3.5 units
            // away gives a localScale of (scale, scale, 3.5).
            length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
        }
    }
    #endregion

    #region 激光检测
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RayDetection()
    {
        // Building the colour from r, g and b alone sets alpha to 1, so the next step must run
        // after this one to apply the transparency.
        gameObject.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(JGColor.r, JGColor.g, JGColor.b));
        // material.color reads the same "_Color" set just above, so only alpha changes, to
        // GuangXianTMD. With the default 0.6 the beam ends at 60 percent opacity.
        gameObject.GetComponent<MeshRenderer>().material.color = new Color(gameObject.GetComponent<MeshRenderer>().material.color.r, gameObject.GetComponent<MeshRenderer>().material.color.g,
            gameObject.GetComponent<MeshRenderer>().material.color.b, GuangXianTMD);//激光透明度
    }
    #endregion

    #region 激光长度,法线向量,激光和箭头初始,入射角度处理

    #region 激光箭头初始
    public float GuangXianTMD = 0.6f;
    public float YCXInt = 0.0039f;
    public bool ShuaiJian;
    public int nReflections = 5;
    public int JiGuangNumber = 0;//记录当前照射处理激光
    public int YCXNumber = 0;
    public bool JTBool = false;
    public bool FZXBool = true;
    public bool AngBool = false;
    public bool YCXSetBool = false;
    int FZXNumber = 0;//反射向量激光计数
    int HJPointNum = 0;//反射环境元素计数

    int JiGuangNumberEnd = 0;
    int YCXNumberEnd = 0;
    int FZXNumberEnd = 0;
    int HJPointNumEnd = 0;
    #endregion
    #region 激光射线长度设置
    float TMDLength_Z;
    float TMDLength_F;
    float length = 0;
    #endregion
    #region 折射入射角度探测
    float angle = 0;
    float Angle_R;
    float Angle_Z;


    #endregion
    #endregion

    #region 折射射线交点计算
    float r;//半径
    float X_0;
    float Y_0;
    float Z_0;
    float X1;
    float X2;
    float Y1;
    float Y2;
    float Z1;
    float Z2;
    float a;//平面一般式 AX+BY+CZ+d=0中的A。解平面方程用的
    float b;
    float c;
    float m;//射线参数方程 X = X_0+a*t 中的a和Y = Y_0+b*t中的b 。解射线方程用的
    float n;
    float p;
    float t_1;
    float t_2;
    float B_2A;
    float C_A;
    float Dis_1;
    float Dis_2;

    float N = 0;
    float N_Pie = 0;
    public float BoChang;
    #endregion

    #region 环境检测
    Ray HuanJing_Ray;
    RaycastHit HuanJing_Hit;
    LayerMask HuanJing_Mask;
    private GameObject EndPoint;
    private int CollidNum = 0;
    private GameObject JiaoDianSphere;

    Vector3 FaXian = new Vector3();
    #endregion

    #region 计算重构值
    string QuMianFather = "";
    #endregion


    #region 法线反射线绘制
    public bool ZheShe_FanShe = false;


    private bool IsQuanFanShe = false;
    private Color Color_R;//由激光颜色决定Color_R和Color_F
    private Color Color_F;
    private Color Color_Z;
    public Vector3[] controlPoints_R;
    public Vector3[] controlPoints_F;
    Ray Normal_Ray, R_Half_Ray, R_Ray, F_Half_Ray, F_Ray;//当前射线
    /// <summary>
    /// Each arc is sampled at LineSize + 1 points (51 by default), so the arc renderers need at
    /// least that many positions.
    /// </summary>
    int LineSize = 50;
    private Vector3 AngleRay_R, AngleRay_F;
    private Vector3 Pos0_R, Pos1_R, Pos2_R, Pos0_F, Pos1_F, Pos2_F;

    GameObject[] AngleLine_R;
    GameObject[] AngleLine_F;
    GameObject[] NormalLine;
    GameObject[] R_Text;
    GameObject[] F_Text;
    TextMesh[] R_text;
    TextMesh[] F_text;
    LineRenderer[] AngleLineRenderer_R;
    LineRenderer[] AngleLineRenderer_F;
    string text;


    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Subline_R()
    {
        // Writes into the renderer at index FZXNumber, so that renderer and controlPoints_R (at
        // least three points) must exist first.
        for (int i = 0; i <= LineSize; i++)
        {
            //循环遍历控制数组的坐标数量，每次遍历，findpoint[i]的值都将发生改变
            float step = (float)i / LineSize;
            // count starts at zero on every pass, and C# evaluates arguments left to right, so the
            // call reads control points 0, 1 and 2.
            int count = 0;
            Vector3 findpoint = CalculateCubicBezierPoint(step, controlPoints_R[count], controlPoints_R[++count], controlPoints_R[++count]);
            AngleLineRenderer_R[FZXNumber].SetPosition(i, findpoint);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Subline_F()
    {
        // Same sampling as Subline_R, but uses controlPoints_F and the renderer in
        // AngleLineRenderer_F at FZXNumber.
        for (int i = 0; i <= LineSize; i++)
        {
            //循环遍历控制数组的坐标数量，每次遍历，findpoint[i]的值都将发生改变
            float step = (float)i / LineSize;
            int count = 0;
            Vector3 findpoint = CalculateCubicBezierPoint(step, controlPoints_F[count], controlPoints_F[++count], controlPoints_F[++count]);
            AngleLineRenderer_F[FZXNumber].SetPosition(i, findpoint);
        }

    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        // The weights are (1-t)², 2(1-t)t and t², a quadratic Bezier through three control points.
        // At t = 0.5 the point is 0.25·p0 + 0.5·p1 + 0.25·p2, and t = 0 or 1 gives p0 or p2
        // exactly.
        float funcitionValue3x2 = (1 - t) * (1 - t);
        float funcitionValue2x = t * t;
        Vector3 point = funcitionValue3x2 * p0;
        point += 2 * (1 - t) * t * p1;
        point += funcitionValue2x * p2;
        return point;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FZXOFF_ON()
    {
        // Each call flips the flag, so two calls restore the previous state.
        FZXBool = !FZXBool;
    }


    #endregion

    #region 拉柱子
    public bool LaZhu_Bool = false;//拉柱子是否有效
    public string[] LaZhu_HitName;
    private string Hit_name;
    private string Hit_father;
    private Vector3 Normal;
    private Vector3 EqualLine;
    private Vector3 HitPoint;
    /// <summary>
    /// 拉柱子射线到碰撞点位置
    /// </summary>
    public Vector3[] LaZhu_LinePoint;
    /// <summary>
    /// 拉柱子碰撞后的法线，方便数据存储 
    /// </summary>
    public Vector3[] LaZhu_LineXiangLiang;
    #endregion
    public Vector3 EndStarpos = new Vector3();
    private Vector3 Hit_Point;//碰撞点
    private Vector3 Ray_star;//当前射线
    private Vector3 inDirection, FSIndirection;
    private GameObject HitParent;
    private GameObject gmeObjMain;
}
