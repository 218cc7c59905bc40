using UnityEngine;
using Valve.VR;
/// <summary>
/// 激光脚本
/// Laser script
/// </summary>
public partial class _GUangXian_S : MonoBehaviour
{
    #region 变量

    /// <summary>
    /// 激光的父物体
    /// Parent object of laser
    /// </summary>
    GameObject ParentGamobj;
    /// <summary>
    /// 激光的粗细度，此脚本存在于生成的激光上
    /// The thickness of the laser, this script resides on the generated laser
    /// </summary>
    public float scale;
    /// <summary>
    /// 这个按钮变量指向折射率脚本
    /// This button variable points to the refractive index script
    /// </summary>
    ZheSheLv_S ObjZheSheLv_S;
    /// <summary>
    /// 激光扫描后生成的激光克隆体
    /// Laser clones generated after laser scanning
    /// </summary>
    GameObject[] JiGuangClone = new GameObject[250];
    /// <summary>
    /// 激光的长度变量
    /// Length variable of laser light
    /// </summary>
    float length;
    /// <summary>
    /// 当激光点击其他镜子时激光需要调整的角度
    /// The angle that needs to be adjusted when the laser clicks on other mirrors
    /// </summary>
    float angle;
    /// <summary>
    /// 反射角度
    /// angle of reflection
    /// </summary>
    float Angle_R;
    /// <summary>
    /// 折射角度
    /// Refraction angle
    /// </summary>
    float Angle_Z;
    /// <summary>
    /// 折射率
    /// Refractive index
    /// </summary>
    float N;
    /// <summary>
    /// 反射次数
    /// Number of reflections
    /// </summary>
    public int nReflections = 1;
    /// <summary>
    /// 激光克隆体的数目
    /// Number of laser clones
    /// </summary>
    int JiGuangNumber;
    /// <summary>
    /// 文字数字克隆体数目
    /// Number of text digital clones
    /// </summary>
    int FZXNumber;
    /// <summary>
    /// 激光克隆体删除数目
    /// Number of laser clone deletions
    /// </summary>
    int JiGuangNumberEnd;
    /// <summary>
    /// 文字数字克隆体数目
    /// Number of text digital clones
    /// </summary>
    int FZXNumberEnd;
    /// <summary>
    /// 击中物体名字
    /// Hit the object's name
    /// </summary>
    string Hit_name;
    /// <summary>
    /// 击中物体父物体名字
    /// Hit the name of the object's parent
    /// </summary>
    string Hit_father;
    /// <summary>
    /// 文字数字开关
    /// Text digital switch
    /// </summary>
    public bool FZXBool = false;
    /// <summary>
    /// 全反射标志
    /// Total reflection flag
    /// </summary>
    bool IsQuanFanShe = false;
    /// <summary>
    /// 法线的射线
    /// Normal ray
    /// </summary>
    Ray Normal_Ray;
    /// <summary>
    /// 反射角度线的射线
    /// Ray of reflection angle
    /// </summary>
    Ray R_Half_Ray;
    /// <summary>
    /// 反射线的射线
    /// Ray of reflection line
    /// </summary>
    Ray R_Ray;
    /// <summary>
    /// 折射角度线的射线
    /// Ray of refraction angle
    /// </summary>
    Ray F_Half_Ray;
    /// <summary>
    /// 折射线的射线线
    /// Ray of refraction line
    /// </summary>
    Ray F_Ray;
    /// <summary>
    /// 角度曲线的分段数，LineRenderer 的点数为 LineSize + 1
    /// Number of segments of the angle arc, the LineRenderer uses LineSize + 1 points
    /// </summary>
    int LineSize = 20;
    /// <summary>
    /// 反射角度线的克隆体
    /// Clone of reflection angle line
    /// </summary>
    GameObject[] AngleLine_R = new GameObject[250];
    /// <summary>
    /// 折射角度线的克隆体
    /// Refraction angle line clone
    /// </summary>
    GameObject[] AngleLine_F = new GameObject[250];
    /// <summary>
    /// 法线克隆体
    /// Normal clone
    /// </summary>
    GameObject[] NormalLine = new GameObject[250];
    /// <summary>
    /// 反射线角度数字克隆体
    /// Reflection angle digital clone
    /// </summary>
    GameObject[] R_Text = new GameObject[250];
    /// <summary>
    /// 折射角度数字克隆体
    /// Refraction angle digital clone
    /// </summary>
    GameObject[] F_Text = new GameObject[250];
    /// <summary>
    /// 反射线角度文字
    /// Reflection line angle text
    /// </summary>
    TextMesh[] R_text = new TextMesh[250];
    /// <summary>
    /// 折射线角度文字
    /// Refraction angle text
    /// </summary>
    TextMesh[] F_text = new TextMesh[250];
    /// <summary>
    /// 反射角度 LineRenderer
    /// Reflection angle of linerenderer
    /// </summary>
    LineRenderer[] AngleLineRenderer_R = new LineRenderer[250];
    /// <summary>
    /// 折射角度LineRenderer
    /// Refraction angle linerenderer
    /// </summary>
    LineRenderer[] AngleLineRenderer_F = new LineRenderer[250];
    /// <summary>
    /// 射线变量
    /// Ray variable
    /// </summary>
    Ray ray;
    /// <summary>
    /// 碰撞方向信息
    /// Collide direction information
    /// </summary>
    RaycastHit hit;
    /// <summary>
    /// 射线检测时忽略的层
    /// Layers ignored by the ray casts
    /// </summary>
    LayerMask Mask;
    /// <summary>
    /// 临时变量开始生成的克隆体跟随激光克隆体的名字
    /// The temporary variable starts generating the clone to follow the name of the laser clone
    /// </summary>
    GameObject gmeObjMain;
    //折射计算：入射方向、下一段射线起点、击中点
    Vector3 inDirection, Ray_star, Hit_Point;
    //角度曲线：两条角平分线方向、三个控制点
    Vector3 AngleRay_R, AngleRay_F;
    Vector3 Pos0_R, Pos1_R, Pos2_R, Pos0_F, Pos1_F, Pos2_F;
    public Vector3[] controlPoints_R = new Vector3[3];
    public Vector3[] controlPoints_F = new Vector3[3];

    #endregion

    void Awake()
    {       
        nReflections = 1;
        gmeObjMain = gameObject;
        // Every piece this emitter creates is named after gmeObjMain.name. The running suffix
        // keeps different emitters' pieces apart in GameObject.Find, and it must be set before the
        // first RayDetection.
        gameObject.name = gameObject.name + Lab3D.ObjNameNO++;
        // Segment 0 is the emitter object itself. ZheSheLine writes only higher indices, and the
        // delete loop never reaches 0.
        JiGuangClone[JiGuangNumber] = gmeObjMain;
    }
    void Start()
    {
        ParentGamobj = Lab3D.GetRootGameObjectFormChild(gameObject, 1);
    }
    void Update()
    {
        RayDetection();
    }



    #region 调用脚本产生克隆体并绘制激光轨迹，用折射率脚本进行调用
    /// <summary>
    /// 调用脚本产生克隆体并绘制激光轨迹，用折射率脚本进行调用
    /// Call script to produce clone and draw laser trajectory, call it with refractive index script
    /// </summary>
    /// <param name="ZSL">折射率变量/ Refractive index variable</param>
    /// <param name="StarPos">发出激光线的起始点/ Start point of emitting laser line</param>
    public void ZheSheLine(float ZSL, Vector3 StarPos)
    {
        nReflections = 1;
        /// <summary>
        /// 折弯循环次数增加变量
        /// Increase variation of bending cycles
        /// </summary>
        int I = 0;
        // nReflections grows by one after each accepted hit, which keeps the loop going. The loop
        // stops on a miss, on an unlisted collider, on a repeated name or when the clone arrays
        // are full.
        for (; I < nReflections && JiGuangNumber < JiGuangClone.Length - 1; I++)
        {
            if (I == 0)
            {
                /// <summary>
                /// 第一次击中：激光从发射器射入镜子或介质
                /// First hit: the laser enters the mirror or medium from the emitter
                /// </summary>
                if (Physics.Raycast(ray, out hit, 1000, ~Mask.value)
                    && (hit.collider.name == "Reflecting_Mirror" || hit.collider.name == "Reflective_Mirror" || hit.collider.name == "MirrorPlane"
                    || hit.collider.name == "mohu" || hit.collider.name == "mohu-1" || hit.collider.name == "mohu-2"))
                {
                    // The first segment is the emitter at index 0. Its z scale is set to the
                    // distance to the entry point.
                    length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                    Vector3 toSource = StarPos - hit.point;
                    float sinIn = Mathf.Sin(Vector3.Angle(toSource, hit.normal) * Mathf.Deg2Rad);
                    // Entering from index 1, sin(out) = sin(in) / ZSL. With ZSL = 1.5 and 30
                    // incidence this gives 19.47, so the ray turns 10.53 toward -hit.normal. For
                    // ZSL ≥ 1 the quotient stays at or below 1.
                    float refractAngle = Mathf.Asin(sinIn / ZSL) * Mathf.Rad2Deg;
                    Angle_R = Vector3.Angle(toSource, hit.normal);
                    Angle_Z = refractAngle;
                    angle = Vector3.Angle(toSource, hit.normal) - refractAngle;
                    inDirection = Vector3.RotateTowards(-toSource, -hit.normal, angle * Mathf.Deg2Rad, 0);
                    // The next cast starts 0.0001 beyond the entry point along the incoming ray,
                    // so it begins past the surface just hit rather than on it.
                    Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.0001f);
                    Hit_Point = hit.point;
                    Hit_name = hit.collider.name;
                    // The counters are raised before use, so segment 0 stays the emitter's own
                    // object and annotation index 0 is never filled.
                    JiGuangNumber++;
                    FZXNumber++;
                    // Turning by half the incidence angle gives the bisector between the way back
                    // to the source and the normal. The arc's middle control point lies on it.
                    AngleRay_R = Vector3.RotateTowards(toSource, hit.normal, Vector3.Angle(toSource, hit.normal) * Mathf.Deg2Rad / 2f, 0);
                    // This is the bisector between the refracted ray and -hit.normal.
                    AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, refractAngle / 2f * Mathf.Deg2Rad, 0);
                    Normal_Ray = new Ray(hit.point, hit.normal);
                    R_Half_Ray = new Ray(hit.point, AngleRay_R);
                    R_Ray = new Ray(hit.point, toSource);
                    F_Half_Ray = new Ray(hit.point, AngleRay_F);
                    F_Ray = new Ray(hit.point, inDirection);
                    // The arc ends sit 0.05 along each leg and the middle control point 0.06 along
                    // the bisector, so the curve passes about 0.05 from the hit point.
                    Pos0_R = Normal_Ray.GetPoint(0.05f);
                    Pos1_R = R_Half_Ray.GetPoint(0.06f);
                    Pos2_R = R_Ray.GetPoint(0.05f);
                    Pos0_F = Normal_Ray.GetPoint(-0.05f);
                    Pos1_F = F_Half_Ray.GetPoint(0.06f);
                    Pos2_F = F_Ray.GetPoint(0.05f);

                    /// <summary>
                    /// 反射角度线的克隆体是否已经生成，若生成便只改变位置，若没生成便生成
                    /// Determine whether the clone of the angle line has been generated, if generated, only change the position, if not generated, then generate
                    /// </summary>
                    AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_R" + FZXNumber);
                    // Pieces are found or created by name each frame. GameObject.Find returns only
                    // active objects, so names must stay unique to this emitter and the pieces
                    // active, or duplicates are created.
                    if (AngleLine_R[FZXNumber] == null)
                    {
                        AngleLine_R[FZXNumber] = Instantiate(Resources.Load("Model/CACode/AngleLine_R")) as GameObject;
                        AngleLine_R[FZXNumber].name = gmeObjMain.name + "_AngleLine_R" + FZXNumber;
                        AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                    AngleLineRenderer_R[FZXNumber].SetVertexCount(LineSize + 1);
                    controlPoints_R[0] = Pos0_R;
                    controlPoints_R[1] = Pos1_R;
                    controlPoints_R[2] = Pos2_R;
                    Subline_R();

                    /// <summary>
                    /// 判断文字数字对象是否已经生成，若生成便只改变位置，若没生成便生成
                    /// Determine if the text numeric object has been generated, if generated, only change the position, if not generated
                    /// </summary>
                    R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_R_Text" + FZXNumber);
                    if (R_Text[FZXNumber] == null)
                    {
                        R_Text[FZXNumber] = Instantiate(Resources.Load("Model/CACode/R_Text")) as GameObject;
                        R_Text[FZXNumber].name = gmeObjMain.name + "_R_Text" + FZXNumber;
                        // The TextMesh is cached only when the label is created. A label found
                        // again by name relies on the reference stored at that index on an earlier
                        // frame.
                        R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "Reflection_TextMesh").GetComponent<TextMesh>();
                    }
                    R_Text[FZXNumber].transform.position = controlPoints_R[1];
                    // The label is parented once, and SetParent keeps the world position just set.
                    if (R_Text[FZXNumber].transform.parent == null)
                    {
                        R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    // Labels turn toward Camera.main every frame, which needs a camera tagged
                    // MainCamera.
                    R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                    // F1 gives one decimal in the current culture's format.
                    R_text[FZXNumber].text = Angle_R.ToString("F1");

                    AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_F" + FZXNumber);
                    if (AngleLine_F[FZXNumber] == null)
                    {
                        AngleLine_F[FZXNumber] = Instantiate(Resources.Load("Model/CACode/AngleLine_F")) as GameObject;
                        AngleLine_F[FZXNumber].name = gmeObjMain.name + "_AngleLine_F" + FZXNumber;
                        AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                    AngleLineRenderer_F[FZXNumber].SetVertexCount(LineSize + 1);
                    controlPoints_F[0] = Pos0_F;
                    controlPoints_F[1] = Pos1_F;
                    controlPoints_F[2] = Pos2_F;
                    Subline_F();

                    F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_F_Text" + FZXNumber);
                    if (F_Text[FZXNumber] == null)
                    {
                        F_Text[FZXNumber] = Instantiate(Resources.Load("Model/CACode/F_Text")) as GameObject;
                        F_Text[FZXNumber].name = gmeObjMain.name + "_F_Text" + FZXNumber;
                        F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "Reflection_TextMesh").GetComponent<TextMesh>();
                    }
                    F_Text[FZXNumber].transform.position = controlPoints_F[1];
                    if (F_Text[FZXNumber].transform.parent == null)
                    {
                        F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                    F_text[FZXNumber].text = Angle_Z.ToString("F1");

                    /// <summary>
                    /// 法线的克隆体是否已经生成，若生成便只改变位置，若没生成便生成
                    /// Normal clone has been generated or not, if generated, only change the position, if not generated
                    /// </summary>
                    NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "_NormalLine" + FZXNumber);
                    if (NormalLine[FZXNumber] == null)
                    {
                        NormalLine[FZXNumber] = Instantiate(Resources.Load("Model/CACode/NormalLine")) as GameObject;
                        NormalLine[FZXNumber].name = gmeObjMain.name + "_NormalLine" + FZXNumber;
                        NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    NormalLine[FZXNumber].transform.position = hit.point;
                    // Looking at Pos0_R, a point on the normal, turns the line's local z along
                    // hit.normal. Its scale is fixed and does not depend on the beam.
                    NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                    /// <summary>
                    /// 缩放比例 
                    /// Zoom ratio
                    /// </summary>
                    NormalLine[FZXNumber].transform.localScale = new Vector3(0.1f, 0.1f, 15f);

                    /// <summary>
                    /// 判断激光克隆体是否已经生成，若生成便只改变角度，若没生成便生成
                    /// Determine whether the laser clone has been generated, if generated, only change the angle, if not generated
                    /// </summary>
                    ray = new Ray(Ray_star, inDirection);
                    JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "_" + JiGuangNumber);
                    if (JiGuangClone[JiGuangNumber] == null)
                    {
                        JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("Model/CACode/JiGuang")) as GameObject;
                        JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "_" + JiGuangNumber;
                        JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                    }
                    JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
                    JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
                    // The provisional length is 1000. The next pass trims it to the next hit, and
                    // a miss leaves it at 1000.
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
                    nReflections = nReflections + 1;
                }
            }
            /// <summary>
            /// 判断射线是否碰撞到任意物体
            /// Determine whether rays hit any object
            /// </summary>
            else if (Physics.Raycast(ray, out hit, 1000, ~Mask.value))
            {
                /// <summary>
                /// 判断打击方向是否为以下集合里的物体，如果是集合里面的则生成折射线
                /// If it is a collection of objects, it will generate a refracted ray
                /// </summary>
                if (hit.collider.name == "Reflecting_Mirror" || hit.collider.name == "Reflective_Mirror" || hit.collider.name == "MirrorPlane"
                    || hit.collider.name == "mohu" || hit.collider.name == "mohu-1" || hit.collider.name == "mohu-2")
                {
                    // Names are compared, not objects. A hit on a collider with the previous hit's
                    // name only trims the segment to it and, since nReflections is not raised,
                    // ends the trace.
                    if (hit.collider.name != Hit_name)
                    {
                        // This trims the previous segment, placed at Hit_Point with length 1000,
                        // so it ends at this hit.
                        length = Vector3.Distance(Hit_Point, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                        float sinIn = Mathf.Sin(Vector3.Angle(-inDirection, hit.normal) * Mathf.Deg2Rad);
                        // Leaving the medium, sin(out) = ZSL * sin(in). With ZSL = 1.5, an inner
                        // angle of 19.47 gives 30. Past about 41.8 the product exceeds 1 and
                        // Mathf.Asin returns NaN, which only the refraction branch below reads.
                        float refractAngle = Mathf.Asin(sinIn * ZSL) * Mathf.Rad2Deg;
                        angle = refractAngle - Mathf.Asin(sinIn) * Mathf.Rad2Deg;
                        // This is built from the incoming direction before inDirection is
                        // overwritten below. It is the leg of the incidence arc and its label.
                        R_Ray = new Ray(hit.point, -inDirection);
                        /// <summary>
                        /// 判断激光是否可以发生折射，不满足折射条件则发生全反射
                        /// Determine whether the laser can refract, total reflection happens if the refraction condition is not met
                        /// </summary>
                        if (sinIn * ZSL != 1f)
                        {
                            if (sinIn * ZSL > 1f)
                            {
                                IsQuanFanShe = true;
                                // The angle is read from inDirection before the assignment
                                // replaces it. With the incoming ray at θ from the normal, turning
                                // it 180 - 2θ toward the normal mirrors it: θ = 50 gives a turn of
                                // 80, and the ray leaves 50 from the normal on the other side.
                                inDirection = Vector3.RotateTowards(inDirection, hit.normal, (180f - 2f * Vector3.Angle(-inDirection, hit.normal)) * Mathf.Deg2Rad, 0);
                                // -inDirection now lies 180 - θ from the normal. Turning it by 180
                                // - 2θ + θ/2 leaves it θ/2 from the normal on the incoming side,
                                // which is the bisector of the incidence angle.
                                AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (2f * (90f - Mathf.Asin(sinIn) * Mathf.Rad2Deg) + Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2f) * Mathf.Deg2Rad, 0);
                                // Turning θ/2 toward the normal gives the bisector between the
                                // reflected ray and the normal.
                                AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2f * Mathf.Deg2Rad, 0);
                            }
                            else
                            {
                                IsQuanFanShe = false;
                                // This turns the ray by φ - θ, the exit angle minus the inner
                                // angle: 30 - 19.47 = 10.53 for ZSL = 1.5.
                                inDirection = Vector3.RotateTowards(inDirection, hit.normal, angle * Mathf.Deg2Rad, 0);
                                // With refraction angle φ, -inDirection lies φ from the normal.
                                // Turning it by (φ - θ) + θ/2 leaves it θ/2 from the normal, again
                                // the bisector of the incidence angle.
                                AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2f + angle) * Mathf.Deg2Rad, 0);
                                AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, refractAngle / 2f * Mathf.Deg2Rad, 0);
                            }
                        }
                        /// <summary>
                        /// 判断是否为全反射
                        /// Determine whether it is total reflection
                        /// </summary>
                        if (IsQuanFanShe)
                        {
                            // A reflected ray stays on the incoming side, so it starts at the hit
                            // point. A refracted ray starts 0.0001 past the surface along the
                            // incoming ray.
                            Ray_star = hit.point;
                        }
                        else
                        {
                            Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 0.0001f);
                        }
                        Hit_name = hit.collider.name;
                        Hit_Point = hit.point;
                        JiGuangNumber++;
                        FZXNumber++;
                        Normal_Ray = new Ray(hit.point, hit.normal);
                        R_Half_Ray = new Ray(hit.point, AngleRay_R);
                        F_Half_Ray = new Ray(hit.point, AngleRay_F);
                        F_Ray = new Ray(hit.point, inDirection);
                        Pos0_R = Normal_Ray.GetPoint(0.05f);
                        Pos1_R = R_Half_Ray.GetPoint(0.06f);
                        Pos2_R = R_Ray.GetPoint(0.05f);
                        if (IsQuanFanShe)
                        {
                            // Under total reflection the outgoing ray is on the normal's side, so
                            // the arc's normal end moves from -0.05 to +0.05.
                            Pos0_F = Normal_Ray.GetPoint(0.05f);
                        }
                        else
                        {
                            Pos0_F = Normal_Ray.GetPoint(-0.05f);
                        }
                        Pos1_F = F_Half_Ray.GetPoint(0.06f);
                        Pos2_F = F_Ray.GetPoint(0.05f);

                        AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_R" + FZXNumber);
                        if (AngleLine_R[FZXNumber] == null)
                        {
                            AngleLine_R[FZXNumber] = Instantiate(Resources.Load("Model/CACode/AngleLine_R")) as GameObject;
                            AngleLine_R[FZXNumber].name = gmeObjMain.name + "_AngleLine_R" + FZXNumber;
                            AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                        }
                        AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                        AngleLineRenderer_R[FZXNumber].SetVertexCount(LineSize + 1);
                        controlPoints_R[0] = Pos0_R;
                        controlPoints_R[1] = Pos1_R;
                        controlPoints_R[2] = Pos2_R;
                        /// <summary>
                        /// 绘制反射角度线调用的函数，应为左侧的点坐标，中间的点坐标，右侧的点坐标
                        /// Draw a function to call the reflection angle line, which should be the point coordinate on the left, the point coordinate in the middle, the point coordinate on the right
                        /// </summary>
                        Subline_R();

                        R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_R_Text" + FZXNumber);
                        if (R_Text[FZXNumber] == null)
                        {
                            R_Text[FZXNumber] = Instantiate(Resources.Load("Model/CACode/R_Text")) as GameObject;
                            R_Text[FZXNumber].name = gmeObjMain.name + "_R_Text" + FZXNumber;
                            R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "Reflection_TextMesh").GetComponent<TextMesh>();
                        }
                        R_Text[FZXNumber].transform.position = controlPoints_R[1];
                        if (R_Text[FZXNumber].transform.parent == null)
                        {
                            R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                        }
                        R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                        // Asin(sinIn) folds the angle into 0 to 90, so a normal facing away is
                        // measured from its opposite. A Vector3.Angle of 120 shows as 60.0.
                        R_text[FZXNumber].text = (Mathf.Asin(sinIn) * Mathf.Rad2Deg).ToString("F1");

                        AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_F" + FZXNumber);
                        if (AngleLine_F[FZXNumber] == null)
                        {
                            AngleLine_F[FZXNumber] = Instantiate(Resources.Load("Model/CACode/AngleLine_F")) as GameObject;
                            AngleLine_F[FZXNumber].name = gmeObjMain.name + "_AngleLine_F" + FZXNumber;
                            AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                        }
                        AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                        AngleLineRenderer_F[FZXNumber].SetVertexCount(LineSize + 1);
                        controlPoints_F[0] = Pos0_F;
                        controlPoints_F[1] = Pos1_F;
                        controlPoints_F[2] = Pos2_F;
                        Subline_F();

                        F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_F_Text" + FZXNumber);
                        if (F_Text[FZXNumber] == null)
                        {
                            F_Text[FZXNumber] = Instantiate(Resources.Load("Model/CACode/F_Text")) as GameObject;
                            F_Text[FZXNumber].name = gmeObjMain.name + "_F_Text" + FZXNumber;
                            F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "Reflection_TextMesh").GetComponent<TextMesh>();
                        }
                        F_Text[FZXNumber].transform.position = controlPoints_F[1];
                        if (F_Text[FZXNumber].transform.parent == null)
                        {
                            F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                        }
                        F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
                        if (IsQuanFanShe)
                        {
                            // Under total reflection the outgoing angle equals the incoming one.
                            F_text[FZXNumber].text = (Mathf.Asin(sinIn) * Mathf.Rad2Deg).ToString("F1");
                        }
                        else
                        {
                            F_text[FZXNumber].text = refractAngle.ToString("F1");
                        }

                        NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "_NormalLine" + FZXNumber);
                        if (NormalLine[FZXNumber] == null)
                        {
                            NormalLine[FZXNumber] = Instantiate(Resources.Load("Model/CACode/NormalLine")) as GameObject;
                            NormalLine[FZXNumber].name = gmeObjMain.name + "_NormalLine" + FZXNumber;
                            NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                        }
                        NormalLine[FZXNumber].transform.position = hit.point;
                        NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                        NormalLine[FZXNumber].transform.localScale = new Vector3(0.1f, 0.1f, 15f);

                        ray = new Ray(Ray_star, inDirection);
                        JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "_" + JiGuangNumber);
                        if (JiGuangClone[JiGuangNumber] == null)
                        {
                            JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("Model/CACode/JiGuang")) as GameObject;
                            JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "_" + JiGuangNumber;
                            JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                        }
                        JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
                        JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
                        nReflections = nReflections + 1;
                    }
                    else
                    {
                        length = Vector3.Distance(Hit_Point, hit.point);
                        JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                    }
                }
                else
                {
                    // The surface is unlisted, so the beam stops here. With nReflections
                    // unchanged, the trace ends.
                    length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                }
            }
            else
            {
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
                break;
            }


        }
    }

    #endregion

    #region 计算并删除多余的激光克隆体、文字数字克隆体、法线克隆体、角度线克隆体
    /// <summary>
    /// 计算并删除多余的激光克隆体、文字数字克隆体、法线克隆体、角度线克隆体
    /// Calculate and delete excess laser clone, text digital clone, normal clone, angle line clone
    /// </summary>
    public void RayDetection()
    {
        ray = new Ray(gameObject.transform.position, gameObject.transform.forward);
        // The three layers are excluded through ~Mask. A missing layer name gives -1, and 1 << -1
        // is 1 << 31 in C#, so layer 31 would be excluded instead.
        Mask = 1 << LayerMask.NameToLayer("IgnoreLayer1") | 1 << LayerMask.NameToLayer("IgnoreLayer2") | 1 << LayerMask.NameToLayer("IgnoreLayer3");
        // The counters restart each frame, so the whole path is rebuilt from the emitter on every
        // Update.
        JiGuangNumber = 0;
        FZXNumber = 0;

        /// <summary>
        /// 判断射线是否碰撞到任意物体
        /// Determine whether rays hit any object
        /// </summary>
        if (Physics.Raycast(ray, out hit, 1000, ~Mask.value))
        {
            /// <summary>
            /// 判断碰撞的名称
            /// Determine the name of the collision
            /// </summary>
            if (hit.collider.name == "Reflecting_Mirror" || hit.collider.name == "Reflective_Mirror" || hit.collider.name == "MirrorPlane"
                || hit.collider.name == "mohu" || hit.collider.name == "mohu-1" || hit.collider.name == "mohu-2")
            {
                // The hit collider's parent must carry ZheSheLv_S. Its N is used as the index for
                // the whole path.
                ObjZheSheLv_S = hit.collider.gameObject.transform.parent.gameObject.GetComponent<ZheSheLv_S>();
                N = ObjZheSheLv_S.N;
                ZheSheLine(N, gameObject.transform.position);
            }
            else
            {
                /// <summary>
                /// 通过射线碰撞来调整激光克隆体的长度
                /// Adjust the length of the laser clone by ray collision
                /// </summary>
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
            }
        }
        else
        {
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
        }

        // The End counters are high-water marks and are never lowered, so the delete loops cover
        // every index this emitter has ever filled.
        if (JiGuangNumberEnd < JiGuangNumber)
        {
            JiGuangNumberEnd = JiGuangNumber;
        }
        if (FZXNumberEnd < FZXNumber)
        {
            FZXNumberEnd = FZXNumber;
        }

        // This removes segments left over from a longer path on an earlier frame. j stays above
        // JiGuangNumber ≥ 0, so index 0 is never destroyed.
        for (int j = JiGuangNumberEnd; j > JiGuangNumber; j--)
        {
            Destroy(JiGuangClone[j]);
        }

        /// <summary>
        /// 文字数字开启时只删除多余的克隆体，关闭时删除全部
        /// With the text switched on only the excess clones are deleted, switched off all of them
        /// </summary>
        if (FZXBool)
        {
            for (int h = FZXNumberEnd; h > FZXNumber; h--)
            {
                Destroy(AngleLine_R[h]);
            }
            for (int i = FZXNumberEnd; i > FZXNumber; i--)
            {
                Destroy(AngleLine_F[i]);
            }
            for (int j2 = FZXNumberEnd; j2 > FZXNumber; j2--)
            {
                Destroy(NormalLine[j2]);
            }
            for (int k = FZXNumberEnd; k > FZXNumber; k--)
            {
                Destroy(R_Text[k]);
            }
            for (int l = FZXNumberEnd; l > FZXNumber; l--)
            {
                Destroy(F_Text[l]);
            }
        }
        else
        {
            // While the text is off, ZheSheLine still builds the annotations each frame, and
            // everything from index 1 up is removed here. Destroy carries this out after the
            // current Update.
            for (int c = FZXNumberEnd; c > 0; c--)
            {
                Destroy(AngleLine_R[c]);
            }
            for (int d = FZXNumberEnd; d > 0; d--)
            {
                Destroy(AngleLine_F[d]);
            }
            for (int e = FZXNumberEnd; e > 0; e--)
            {
                Destroy(NormalLine[e]);
            }
            for (int f = FZXNumberEnd; f > 0; f--)
            {
                Destroy(R_Text[f]);
            }
            for (int g = FZXNumberEnd; g > 0; g--)
            {
                Destroy(F_Text[g]);
            }
        }
    }
    #endregion

    #region 描绘反射角度线
    /// <summary>
    /// 描绘反射角度线
    /// An angular line was drawn
    /// </summary>
    void Subline_R()
    {
        int V;
        // The loop writes LineSize + 1 = 21 points at t = 0, 0.05, … 1, so both ends are included.
        // It writes to the renderer at FZXNumber, so it must run after that index is set.
        for (V = 0; V <= LineSize; V++)
        {
            float d = V / (float)LineSize;
            int j = 0;
            Vector3 B_p5;
            B_p5 = CalculateCubicBezierPoint(d, controlPoints_R[j], controlPoints_R[j + 1], controlPoints_R[j + 2]);
            AngleLineRenderer_R[FZXNumber].SetPosition(V, B_p5);
        }

    }
    #endregion

    #region 描绘折射角度线
    /// <summary>
    /// 描绘折射角度线
    /// Draw the refraction angle line
    /// </summary>
    void Subline_F()
    {
        int V;
        for (V = 0; V <= LineSize; V++)
        {
            float d = V / (float)LineSize;
            int j = 0;
            Vector3 B_p5;
            B_p5 = CalculateCubicBezierPoint(d, controlPoints_F[j], controlPoints_F[j + 1], controlPoints_F[j + 2]);
            AngleLineRenderer_F[FZXNumber].SetPosition(V, B_p5);
        }
    }
    #endregion

    #region 计算曲线的贝塞尔点
    /// <summary>
    /// 计算曲线的贝塞尔点
    /// Calculate the Bezier points of the curve
    /// </summary>
    Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        // This is a quadratic Bezier, (1-t)² p0 + 2(1-t)t p1 + t² p2, running from p0 to p2. At t
        // = 0.5 the point lies 0.03 + 0.025·cos(θ/2) from the hit, which is 0.054 for θ = 30.
        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;
        Vector3 BP_p = uu * p0;
        BP_p += 2 * u * t * p1;
        BP_p += tt * p2;
        return BP_p;
    }
    #endregion


    #region 开启和关闭文字数字
    /// <summary>
    /// 开启和关闭文字数字
    /// Switch the angle text and lines on and off
    /// </summary>
    public void FZXOFF_ON()
    {
        // The change takes effect at the next RayDetection, which keeps or removes the
        // annotations.
        FZXBool = !FZXBool;
    }
    #endregion
}
