/*
 * Simulates a laser crossing a water surface: each physics step it aims the incident beam from a
 * draggable arrow, mirrors it about the horizontal to get the reflected beam, and bends it with a
 * vector refraction formula to get the refracted beam. For each beam it places three control
 * points (on the beam, on the bisector, on the normal) and samples a quadratic Bezier into a
 * LineRenderer to draw the angle arc, then writes the measured angle into a camera-facing label.
 * Whether the refracted beam, its arc and labels are shown is decided inside Refract. Beam
 * transparency follows the incidence angle. UI callbacks swap the incident and refracted sides,
 * toggle the room light and reload button texts from the Lab3D language table.
 */
using System;
using UnityEngine;
using Object=UnityEngine.Object;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public partial class guangdezheshe : MonoBehaviour
{
    /// <summary>
    /// Per-beam arc points: the two ends sit length1 from gmePoint, one on the beam and one on the
    /// normal, and the middle sits length2 out along the bisector; they are copied into the
    /// matching controlPoints array before drawing.
    /// </summary>
    private Vector3 Pos0_R, Pos1_R, Pos2_R, Pos0_F, Pos1_F, Pos2_F, Pos0_Z, Pos1_Z, Pos2_Z;
    public Vector3[] controlPoints_R = new Vector3[3], controlPoints_F = new Vector3[3], controlPoints_Z = new Vector3[3];

    //初始Empty
    public GameObject gmePoint;
    public GameObject gmePoint2;
    //虚拟箭头
    public GameObject gmeMoveObj;
    public GameObject vecMoveObj;
    GameObject gmeCameraMain;
    //入射光线检测射线
    Ray ray;
    //碰撞信息
    RaycastHit hit;
    //追踪球
    public GameObject gmeLineRS;
    public GameObject gmeLineFS;
    public GameObject gmeLineZS;
    /// <summary>
    /// mN1 and mN2 are used in Refract only as a ratio, mN1/mN2 or its inverse depending on the
    /// arrow's side; mN2 also feeds the refracted beam's alpha through ReturnColor_a.
    /// </summary>
    public float mN1;
    public float mN2;//液体的真实折射率
    public LineRenderer AngleLineRenderer_R;
    public LineRenderer AngleLineRenderer_F;
    public LineRenderer AngleLineRenderer_Z;
    int LineSize;//表面平滑度
    int FZXNumber;//法线长度
    Ray ray_FaXian;//法线射线
    Ray ray_FaXianZ;//法线射线
    Ray ray_RuShe;//入射射线
    Ray ray_FanShe;//反射射线
    Ray ray_ZheShe;//折射射线
    Ray ray_RuSheHalf;//入射角射线
    Ray ray_FanSheHalf;//入射角射线
    Ray ray_ZheSheHalf;//折射角射线
    public TextMesh textRuSheAngle;//入射角
    public TextMesh textFanSheAngle;//反射角
    public TextMesh textZheSheAngle;//折射角
    public GameObject text_i;
    public GameObject text_r;
    /// <summary>
    /// Sets the arc radius; length2 sets how far the middle control point pulls the arc outward
    /// along the bisector.
    /// </summary>
    public float length1;//追踪球与入射点的距离
    public float length2;
    bool IsHaveRefelt;//是否有折射光线
    public MeshRenderer renderF;
    public MeshRenderer renderZ;
    public MeshRenderer renderFcube;
    public MeshRenderer renderZcube;
    //灯光开关
    bool isOpenLight = false;
    public Text textBtnLight;
    public GameObject gmeLight;
    GameObject gmeLightLabRoom;
    public Text textBtnChange;
    string strLanguage1;
    string strLanguage2;

    void Start()
    { 
        // Scene name must be set before ChangeLanguage runs below, because the language table is
        // loaded by currentSceneName.
        Lab3D.currentSceneName = "SceneRefractionWaterLaser";
        Lab3D.titleNamePY = "sdmg_Gywzds";
        Lab3D.currentSceneTitleName = "光从水折射到空气中实验";
        Lab3D.currentSceneNotesName = "SceneRefractionWaterLaser";
        gmeCameraMain = GameObject.Find("MainCamera");

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.3f, 0.0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f, 255.0f / 255.0f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera").GetComponent<Camera>(),1);
        ChangeLanguage();
    }

    void FixedUpdate()
    {
        //拖动虚拟箭头时更新入射点的朝向
        if (Lab3D.mouseState == 1)
        {
            // While dragging, gmePoint faces the arrow and its pitch becomes gmePoint2's roll,
            // negated on the +x side and offset by 180 on the other, so gmePoint2's z tells later
            // steps which side the light enters from.
            gmePoint.transform.LookAt(gmeMoveObj.transform);
            Vector3 Pos1 = gmeMoveObj.transform.position;
            if (Pos1.x > 0)
            {
                gmePoint2.transform.localEulerAngles = new Vector3(0.0f, 0.0f, -gmePoint.transform.localEulerAngles.x);
            }
            else
            {
                gmePoint2.transform.localEulerAngles = new Vector3(0, 0, gmePoint.transform.localEulerAngles.x + 180);
            }
        }
        if (Lab3D.mouseState == 0)
        {
            // When not dragging, the arrow snaps back to vecMoveObj.
            gmeMoveObj.transform.position = vecMoveObj.transform.position;
        }

        //反射光线的方向
        Vector3 vecRuShe = transform.position - gmeLineRS.transform.position;
        // angleOffset is how far the incident direction points below horizontal; rotating toward
        // up by twice that mirrors it. Example: 120° from up gives offset 30, rotated 60° toward
        // up ends at 60° from up.
        float angleOffset = Vector3.Angle(vecRuShe, Vector3.up) - 90f;
        gmeLineFS.transform.forward = Vector3.RotateTowards(vecRuShe, Vector3.up, angleOffset * 2f * Mathf.Deg2Rad, 0f);

        //折射光线的方向
        ray = new Ray(gmeLineRS.transform.position, gmeLineRS.transform.forward);
        // Only the Water layer is tested; on a miss gmeLineZS keeps its previous direction.
        if (Physics.Raycast(ray, out hit, 100f, 1 << LayerMask.NameToLayer("Water")))
        {
            // localEulerAngles come back in 0..360, so this test amounts to z <= 180 and chooses
            // which index ratio applies.
            if (gmePoint2.transform.localEulerAngles.z >= 0 && gmePoint2.transform.localEulerAngles.z <= 180f)
            {
                gmeLineZS.transform.forward = Refract(gmePoint2.transform.position - vecMoveObj.transform.position, hit.normal, mN1 / mN2);
            }
            else
            {
                gmeLineZS.transform.forward = Refract(gmePoint2.transform.position - vecMoveObj.transform.position, hit.normal, mN2 / mN1);
            }
        }

        //入射角
        ray_RuShe = new Ray(gmePoint.transform.position, gmePoint.transform.forward);
        if (gmePoint2.transform.localEulerAngles.z >= 0 && gmePoint2.transform.localEulerAngles.z <= 180f)
        {
            // Bisector of the incident angle: the reversed incident direction rotated toward the
            // normal by half the angle between them; the angle text and letter are placed on it.
            ray_RuSheHalf = new Ray(gmePoint.transform.position, Vector3.RotateTowards(-gmeLineRS.transform.forward, Vector3.up, Vector3.Angle(-gmeLineRS.transform.forward, Vector3.up) * Mathf.Deg2Rad / 2f, 0f));
            ray_FaXian = new Ray(gmePoint.transform.position, Vector3.up);
        }
        else
        {
            ray_RuSheHalf = new Ray(gmePoint.transform.position, Vector3.RotateTowards(-gmeLineRS.transform.forward, Vector3.down, Vector3.Angle(-gmeLineRS.transform.forward, Vector3.down) * Mathf.Deg2Rad / 2f, 0f));
            ray_FaXian = new Ray(gmePoint.transform.position, Vector3.down);
        }
        Pos0_R = ray_RuShe.GetPoint(length1);
        Pos1_R = ray_RuSheHalf.GetPoint(length2);
        Pos2_R = ray_FaXian.GetPoint(length1);
        controlPoints_R[0] = Pos0_R;//左侧控制点
        controlPoints_R[1] = Pos1_R;//中间
        controlPoints_R[2] = Pos2_R;//右侧控制点
        Subline_R();
        // Incidence angle between the incident ray and the normal, to two decimals.
        textRuSheAngle.text = Vector3.Angle(ray_RuShe.direction, ray_FaXian.direction).ToString("f2") + "°";
        textRuSheAngle.transform.position = ray_RuSheHalf.GetPoint(0.13f);
        textRuSheAngle.transform.forward = gmeCameraMain.transform.forward;
        text_i.transform.position = ray_RuSheHalf.GetPoint(0.1f);

        //反射角
        ray_FanShe = new Ray(gmeLineFS.transform.position, gmeLineFS.transform.forward);
        if (gmePoint2.transform.localEulerAngles.z >= 0 && gmePoint2.transform.localEulerAngles.z <= 180f)
        {
            ray_FanSheHalf = new Ray(gmePoint.transform.position, Vector3.RotateTowards(Vector3.up, gmeLineFS.transform.forward, Vector3.Angle(gmeLineFS.transform.forward, Vector3.up) * Mathf.Deg2Rad / 2f, 0f));
            ray_FaXian = new Ray(gmePoint.transform.position, Vector3.up);
        }
        else
        {
            ray_FanSheHalf = new Ray(gmePoint.transform.position, Vector3.RotateTowards(Vector3.down, gmeLineRS.transform.forward, Vector3.Angle(gmeLineFS.transform.forward, Vector3.down) * Mathf.Deg2Rad / 2f, 0f));
            ray_FaXian = new Ray(gmePoint.transform.position, Vector3.down);
        }
        Pos0_F = ray_FaXian.GetPoint(length1);
        Pos1_F = ray_FanSheHalf.GetPoint(length2);
        Pos2_F = ray_FanShe.GetPoint(length1);
        controlPoints_F[0] = Pos0_F;
        controlPoints_F[1] = Pos1_F;
        controlPoints_F[2] = Pos2_F;
        Subline_F();
        // The reflection angle equals the incidence angle, so the text is copied rather than
        // measured.
        textFanSheAngle.text = textRuSheAngle.text;
        textFanSheAngle.transform.position = ray_FanSheHalf.GetPoint(0.13f);
        textFanSheAngle.transform.forward = gmeCameraMain.transform.forward;

        //折射角
        ray_ZheShe = new Ray(gmeLineZS.transform.position, gmeLineZS.transform.forward);
        if (gmePoint2.transform.localEulerAngles.z >= 0 && gmePoint2.transform.localEulerAngles.z <= 180f)
        {
            ray_ZheSheHalf = new Ray(gmePoint.transform.position, Vector3.RotateTowards(Vector3.down, gmeLineZS.transform.forward, Vector3.Angle(gmeLineZS.transform.forward, Vector3.down) * Mathf.Deg2Rad / 2f, 0f));
            ray_FaXianZ = new Ray(gmePoint.transform.position, Vector3.down);
        }
        else
        {
            ray_ZheSheHalf = new Ray(gmePoint.transform.position, Vector3.RotateTowards(Vector3.up, gmeLineZS.transform.forward, Vector3.Angle(gmeLineZS.transform.forward, Vector3.up) * Mathf.Deg2Rad / 2f, 0f));
            ray_FaXianZ = new Ray(gmePoint.transform.position, Vector3.up);
        }
        Pos0_Z = ray_FaXianZ.GetPoint(length1);
        Pos1_Z = ray_ZheSheHalf.GetPoint(length2);
        Pos2_Z = ray_ZheShe.GetPoint(length1);
        controlPoints_Z[0] = Pos0_Z;
        controlPoints_Z[1] = Pos1_Z;
        controlPoints_Z[2] = Pos2_Z;
        // At 90° or more the refracted direction is the reflected fallback from Refract, so the
        // refraction arc is not redrawn.
        if (Vector3.Angle(ray_FaXianZ.direction, ray_ZheShe.direction) < 90f)
        {
            Subline_Z();
        }
        textZheSheAngle.text = Vector3.Angle(ray_FaXianZ.direction, ray_ZheShe.direction).ToString("f2") + "°";
        textZheSheAngle.transform.position = ray_ZheSheHalf.GetPoint(0.13f);
        textZheSheAngle.transform.forward = gmeCameraMain.transform.forward;
        text_r.transform.position = ray_ZheSheHalf.GetPoint(0.1f);

        //光线的透明度
        if (Vector3.Angle(ray_FaXianZ.direction, ray_ZheShe.direction) < 90f)
        {
            // Alpha input is the grazing angle (90 minus incidence), which ReturnColor_a maps onto
            // 0..255 before scaling to 0..1.
            renderZ.material.color = new Color(1, 0, 0, ReturnColor_a(90f - Vector3.Angle(ray_RuShe.direction, ray_FaXian.direction), mN2) / 255f);
            renderZcube.material.color = new Color(1, 0, 0, renderZ.material.color.a);
        }
        else
        {
            renderZ.material.color = new Color(1, 0, 0, 0);
            renderZcube.material.color = new Color(1, 0, 0, 0);
        }

        if (gmePoint2.transform.localEulerAngles.z >= 0 && gmePoint2.transform.localEulerAngles.z <= 180f)
        {
            // Reflected beam alpha is the sine of the angle between the incident forward and the
            // normal, e.g. 30° gives 0.5.
            renderF.material.color = new Color(1, 0, 0, Mathf.Sin(Vector3.Angle(ray_RuShe.direction, Vector3.up) * Mathf.Deg2Rad));
        }
        else
        {
            renderF.material.color = new Color(1, 0, 0, Mathf.Sin(Vector3.Angle(ray_RuShe.direction, Vector3.down) * Mathf.Deg2Rad));
        }
        renderFcube.material.color = new Color(1, 0, 0, renderF.material.color.a);
    }

    //折射矢量
    public Vector3 Refract(Vector3 I, Vector3 N, float h)
    {
        float easyVecAccNN;
        float k;
        Vector3 RefVec;

        //验证（入射角是否满足条件 生成折射线 ）
        I = I.normalized; //规范化-使其成为单位向量
        N = N.normalized;
        easyVecAccNN = Vector3.Dot(I, N);	//利用公式计算验证
        k = 1 - h * h * (1 - easyVecAccNN * easyVecAccNN);  //判断是否生成折射光线

        //生成折射光线
        if (k > 0)
        {
            IsHaveRefelt = true;
            renderZ.enabled = true;
            this.text_r.SetActive(true);
            AngleLineRenderer_Z.enabled = true;
            this.textZheSheAngle.gameObject.SetActive(true);
            RefVec = h * I - (h * easyVecAccNN + Mathf.Sqrt(k)) * N;
            return RefVec;
        }
        //无折射光
        renderZ.enabled = false;
        IsHaveRefelt = false;
        text_r.SetActive(false);
        AngleLineRenderer_Z.enabled = false;
        this.textZheSheAngle.gameObject.SetActive(false);
        return gmeLineFS.transform.forward;
    }

    //3阶贝塞尔曲线
    void Subline_R()
    {
        //线段数量
        int j;
        // Samples LineSize+1 points for t = j/LineSize from 0 to 1, so the LineRenderer needs at
        // least LineSize+1 positions.
        float jDivide = 0;
        //2次贝塞尔有3个点
        int pointNumber;
        //根据公式来计算曲线上的点
        Vector3 pixel;
        //改变的线段
        for (j = 0; j <= LineSize; j++)
        {
            //转小数 让curveCount为0~1
            jDivide = (float)j / LineSize;
            pointNumber = 0;
            pixel = CalculateCubicBezierPoint(jDivide, controlPoints_R[pointNumber], controlPoints_R[pointNumber + 1], controlPoints_R[pointNumber + 2]);

            // 绘制线段
            AngleLineRenderer_R.SetPosition(j, pixel);
        }
    }

    //3阶贝塞尔曲线
    void Subline_F()
    {
        //线段数量
        int j;
        // Same sampling as Subline_R, applied to the reflection arc.
        float jDivide = 0;
        //2次贝塞尔有3个点
        int pointNumber;
        //根据公式来计算曲线上的点
        Vector3 pixel;
        //改变的线段
        for (j = 0; j <= LineSize; j++)
        {
            //转小数 让curveCount为0~1
            jDivide = (float)j / LineSize;
            pointNumber = 0;
            pixel = CalculateCubicBezierPoint(jDivide, controlPoints_F[pointNumber], controlPoints_F[pointNumber + 1], controlPoints_F[pointNumber + 2]);

            // 绘制线段
            AngleLineRenderer_F.SetPosition(j, pixel);
        }
    }

    //3阶贝塞尔曲线
    void Subline_Z()
    {
        //线段数量
        int j;
        // Same sampling for the refraction arc; it is called only when the refracted beam lies
        // within 90° of its normal.
        float jDivide = 0;
        //2次贝塞尔有3个点
        int pointNumber;
        //根据公式来计算曲线上的点
        Vector3 pixel;
        //改变的线段
        for (j = 0; j <= LineSize; j++)
        {
            //转小数 让curveCount为0~1
            jDivide = j / (float)LineSize;
            pointNumber = 0;
            pixel = CalculateCubicBezierPoint(jDivide, controlPoints_Z[pointNumber], controlPoints_Z[pointNumber + 1], controlPoints_Z[pointNumber + 2]);

            // 绘制线段
            AngleLineRenderer_Z.SetPosition(j, pixel);
        }
    }

    private Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        // Evaluates the quadratic Bezier (1-t)²p0 + 2(1-t)t·p1 + t²p2; t=0 gives p0, t=1 gives p2,
        // and t=0.5 gives 0.25p0 + 0.5p1 + 0.25p2, so the curve bends toward p1 without passing
        // through it.
        float OneMinusT;
        float Tsquared;
        float TSquaredMulti;
        Vector3 position;
        position = p0;

        OneMinusT = 1f - t;
        TSquaredMulti = OneMinusT * OneMinusT;
        position = TSquaredMulti * p0;

        position = position + (2f * OneMinusT * t) * p1;

        Tsquared = t * t;

        position = position + (Tsquared) * p2;

        return position;

    }

    /// <summary>
    /// 几个计算公式
    /// </summary>
    /// <param name="angle"></param>
    /// <param name="n"></param>
    /// <returns></returns>
    public float ReturnColor_a(float angle, float n)
    {
        // Piecewise linear alpha on a 0..255 scale: up to 30° it is 2·angle (60 at 30°), then it
        // rises linearly to 255 at the critical angle asin(1/n). Example n = 1.33: critical ≈
        // 48.75°, so angle 40 gives 60 + 10·195/18.75 = 164.
        if (angle <= 30f)
        {
            return angle * 2f;
        }
        else
        {
            float jj = Mathf.Asin(1f / n) * Mathf.Rad2Deg;
            return 60f + (angle - 30f) * (195f / (jj - 30));
        }
    }

    /// <summary>
    /// 入射折射互换
    /// </summary>
    public void ChangeTheDir()
    {
        //互换物件上的各个坐标
        //虚拟箭头在左，变到右面；虚拟箭头在右，变到左面
        gmeMoveObj.transform.position = ray_ZheShe.GetPoint(0.2305f);
        // The arrow has just been placed 0.2305 along last step's refracted ray; re-aiming
        // gmePoint and resetting gmePoint2's roll repeats the drag branch, and FixedUpdate is
        // called directly so beams, arcs and labels update at once.
        gmePoint.transform.LookAt(gmeMoveObj.transform);
        Vector3 Pos1 = gmeMoveObj.transform.position;
        if (Pos1.x > 0)
        {
            gmePoint2.transform.localEulerAngles = new Vector3(0.0f, 0.0f, -gmePoint.transform.localEulerAngles.x);
        }
        else
        {
            gmePoint2.transform.localEulerAngles = new Vector3(0, 0, gmePoint.transform.localEulerAngles.x + 180);
        }
        FixedUpdate();
    }

    /// <summary>
    /// 打开关闭灯光
    /// </summary>
    public void OpenLight()
    {
        isOpenLight = !isOpenLight;
        // LightLabRoom is found once under LookBounds and cached for later toggles.
        if (gmeLightLabRoom == null)
        {
            gmeLightLabRoom = GameObject.Find("LookBounds").transform.Find("LightLabRoom").gameObject;
        }
        if (gmeLightLabRoom != null)
        {
            gmeLightLabRoom.SetActive(isOpenLight);
        }
        // The button shows strLanguage1 while the light is off and strLanguage2 while it is on.
        textBtnLight.text = !isOpenLight ? strLanguage1 : strLanguage2;
        gmeLight.SetActive(isOpenLight);
    }

    /// <summary>
    /// 切换语言包
    /// </summary>
    public void ChangeLanguage()
    {
        // Reloads languagesDic for the current scene and refreshes both buttons; the keys
        // btnLight1, btnLight2 and textBtnChange must exist in it.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        strLanguage1 = Lab3D.languagesDic["btnLight1"];
        strLanguage2 = Lab3D.languagesDic["btnLight2"];
        textBtnLight.text = strLanguage2;
        textBtnChange.text = Lab3D.languagesDic["textBtnChange"];
    }
}
