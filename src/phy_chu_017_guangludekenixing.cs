/*
 * Runs a light-reflection demo. A light emitter is kept on a circle around a centre point
 * (yuandian), and its angle is mirrored onto a slider and a text readout. Button handlers draw
 * coloured incident and reflected rays, tilt the normal plane, toggle a protractor and the scene
 * lights, swap the emitter's side and reset the scene. changevalue places the emitter from an
 * angle, LateUpdate snaps it back onto the circle and derives radRSJ from its x position, and
 * Update turns radRSJ into the ray endpoints linedot and linedot2. buttonclick2 draws between
 * those endpoints and records each spawned object in linelist, so the reset handler can destroy
 * them before reloading.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class phy_chu_017_guangludekenixing : MonoBehaviour {
	public Text D;
    public Transform yuandian;
    public Transform faguangdian;
	public Transform linedot;
	public Transform linedot2;
	public Transform zhi;
    public Transform fansheguangxian;
    public Transform liangjiaoqi;
    public Transform jiantou;
    public Transform line;
    public Slider JiGuangBi;
    /// <summary>
    /// Set by changevalue2 whenever the normal plane is rotated away from exactly zero; while true,
    /// the reflected ray marker is moved away and buttonclick2 draws nothing.
    /// </summary>
    private bool iszhe;
    private bool xianshi;
	/// <summary>
	/// Collects every arrow and line Transform created by buttonclick2, four per click, so
	/// buttonclick3 can destroy them.
	/// </summary>
	private ArrayList linelist;
    float x1, y1, x2, y2, k, b;
    float tmpy;
    /// <summary>
    /// Emitter angle in radians, measured from the negative x side. changevalue writes it directly
    /// and LateUpdate recomputes it every frame from the emitter's x position.
    /// </summary>
    float radRSJ;
    /// <summary>
    /// Ray endpoint offsets, written in Update and read by buttonclick2: tmpX is the horizontal
    /// distance and tmpY ends up as a world height.
    /// </summary>
    float tmpX, tmpY;
    /// <summary>
    /// Emitter radius around the centre point, measured in Start before changevalue moves the
    /// emitter; LateUpdate holds the emitter at this distance.
    /// </summary>
    private float l0 = 0f;

    private bool isCloseLight = false;
    public GameObject gmeLight1;
    public GameObject gmeLight2;

    public Text textLight;
    public Text textRuSheJiao;
    public Text textHuiZhiGuangXian;
    public Text textChangePos;
    public Text textBtnReset;

    string strLanguage1;
    string strLanguage2;

    void Start() {
        linelist = new ArrayList();
        // Must run before changevalue(30f), since that call moves the emitter and would change the
        // measured distance.
        l0 = Vector3.Distance(transform.position, yuandian.transform.position);
        changevalue(30f);

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.25f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.currentSceneName = Lab3DStatic.phy_chu_017_guangludekenixing;
        Lab3D.currentSceneTitleName = Lab3DStatic.phy_chu_017_guangludekenixing_currentSceneName;
        Lab3D.currentSceneNotesName = Lab3DStatic.phy_chu_017_guangludekenixing_currentSceneNotesName;
        Lab3D.titleNamePY = Lab3DStatic.drawmartin_potential_title_name_physics;

        // 设置语言
        ChangeLanguage();
    }

    void Update()
    {
        // 文本
        D.text = Mathf.Abs(JiGuangBi.value - 90f) + "°";

        transform.LookAt(yuandian.position);

        // Up to 40° the endpoint lies on the vertical x = 0.3 and its height follows from the
        // slope; for example, 30° gives tmpY = tan(30°) × 0.3 ≈ 0.173.
        if (radRSJ <= 40 * Mathf.Deg2Rad)
        {
            tmpX = 0.3f;
            tmpY = Mathf.Tan(radRSJ) * 0.3f;
        }
        else if (radRSJ <= 140 * Mathf.Deg2Rad)
        {
            // Between 40° and 140° the endpoint is pinned to world height 0.2529 and x follows
            // from the slope; near 90° the tangent is huge, so tmpX is close to zero.
            tmpY = 0.2529f - yuandian.transform.position.y;
            tmpX = tmpY / Mathf.Tan(radRSJ);
        }
        else
        {
            tmpX = -0.3f;
            tmpY = Mathf.Tan(radRSJ) * -0.3f;
        }
        // Turns the height offset into a world height.
        tmpY += yuandian.transform.position.y;

        // The two endpoints mirror each other about x = 0: one for the incident ray, one for the
        // reflected ray.
        linedot.position = new Vector3(-tmpX, tmpY, -0.001f);
        linedot2.position = new Vector3(tmpX, tmpY, -0.001f);

        // 坐标更新
        if (iszhe)
        {
            // Moving the marker to y = 1000 takes it out of view while the plane is tilted.
            fansheguangxian.position = new Vector3(fansheguangxian.position.x, 1000f, fansheguangxian.position.z);
        }
        else
        {
            fansheguangxian.position = new Vector3(fansheguangxian.position.x, yuandian.transform.position.y, fansheguangxian.position.z);
        }
    }

    void LateUpdate() {
        // Keeps the emitter's current direction from the centre but resets its distance to l0, so
        // dragging can never move it off the circle.
        float x = transform.position.x - yuandian.transform.position.x;
        float y = transform.position.y - yuandian.transform.position.y;
        float radf = Math3D.XYToRad(x, y);

        float x0 = l0 * Mathf.Cos(radf) + yuandian.transform.position.x;//get xy
        float y0 = l0 * Mathf.Sin(radf) + yuandian.transform.position.y;

        transform.position = new Vector3(x0, y0, transform.position.z);

        // Only positions right of x = -0.45, allowing a tolerance of 1e-5, produce an angle.
        if (transform.position.x + 0.45f > 1 * Mathf.Pow(10, -5))
        {
            // OX轴与圆点连线与交点处的夹角（入射角）
            if (transform.position.x < 0.45f)
            {
                // Inverts the placement used by changevalue: x = -0.39 gives acos(0.867) ≈ 30°.
                radRSJ = Mathf.Acos(transform.position.x / -0.45f);
                JiGuangBi.value = radRSJ / Mathf.Deg2Rad;
            }
            else
            {
                radRSJ = Mathf.PI;
                JiGuangBi.value = 180f;
            }
        }
        else
            JiGuangBi.value = 0;
    }

    /// <summary>
    /// 调节发光电
    /// </summary>
    /// <param name="value"></param>
    public void changevalue(float value) {
        float x = value * Mathf.Deg2Rad;

        radRSJ = x;

        // The emitter sits on a radius-0.45 circle whose centre height is yuandian's; at 30° it
        // lands at x ≈ -0.390, y = yuandian.y + 0.225.
        transform.position = new Vector3(0.45f * Mathf.Cos(x) * -1, (0.45f * Mathf.Sin(x) + yuandian.transform.position.y), this.transform.position.z);
    }

    /// <summary>
    /// 法线改变方向
    /// </summary>
    /// <param name="value"></param>
    public void changevalue2(float value) {
        zhi.rotation = Quaternion.Euler(new Vector3(0, value, 0));
        // Only an exact zero counts as untilted.
        if (value == 0)
            iszhe = false;
        else
            iszhe = true;
    }

    /// <summary>
    /// 显示量角器
    /// </summary>
    public void buttonclick() {
        xianshi = !xianshi;
        // The Text on the object named BtnHideProtractor is switched so it offers the opposite
        // action.
        liangjiaoqi.gameObject.SetActive(xianshi);
        if (xianshi)
        {
            GameObject.Find("BtnHideProtractor").GetComponent<Text>().text = Lab3DStatic.Lab3d_PotentialPhy_HideProtractor;
        }
        else
        {
            GameObject.Find("BtnHideProtractor").GetComponent<Text>().text = Lab3DStatic.Lab3d_PotentialPhy_ShowProtractor;
        }
    }

    public void buttonclick2()
    {
        Transform g;
        float a;
        Color c = new Color();
        // Rays are not drawn while the normal plane is tilted.
        if (iszhe)
            return;

        // Both drawn lines are stretched to the centre-to-endpoint length.
        a = Vector3.Distance(yuandian.transform.position, linedot.transform.position);
        // Each channel is kept within 0 to 0.7, so rays never come out near white.
        c.r = Random.value * 0.7f;
        c.g = Random.value * 0.7f;
        c.b = Random.value * 0.7f;

        // The incident arrow sits 0.2 from the centre, on the emitter's side, and points at the
        // centre.
        g = Instantiate(jiantou, new Vector3(-0.2f * Mathf.Cos(radRSJ), 0.2f * Mathf.Sin(radRSJ), 0) + yuandian.transform.position, Quaternion.identity);
        linelist.Add(g);
        g.LookAt(yuandian.transform.position);
        g.GetChild(0).GetComponent<Renderer>().material.color = c;

        float relY = tmpY - yuandian.transform.position.y;
        // Created at the left endpoint, lowered by 0.003, then aimed at the centre and shifted
        // halfway toward it.
        Transform line1 = Instantiate(line, new Vector3(-tmpX, relY - 0.003f, 0) + yuandian.transform.position, Quaternion.identity);//入射光线
        linelist.Add(line1);
        line1.localScale = new Vector3(line1.localScale.x, line1.localScale.y, a);
        line1.LookAt(yuandian.transform.position);
        line1.transform.position += new Vector3(tmpX / 2, (-relY + 0.003f) / 2);
        line1.GetComponent<Renderer>().material.color = c;

        g = Instantiate(jiantou, new Vector3(0.2f * Mathf.Cos(radRSJ), 0.2f * Mathf.Sin(radRSJ), 0) + yuandian.transform.position, Quaternion.identity);
        linelist.Add(g);
        g.LookAt(linedot2.transform.position);
        // Parenting to zhi makes the reflected arrow and line turn with the normal plane when
        // changevalue2 rotates it.
        g.parent = zhi;
        g.GetChild(0).GetComponent<Renderer>().material.color = c;

        Transform line2 = Instantiate(line, new Vector3(tmpX, relY - 0.003f, 0) + yuandian.transform.position, Quaternion.identity);//反射光线
        linelist.Add(line2);
        line2.localScale = new Vector3(line2.localScale.x, line2.localScale.y, a);
        line2.LookAt(yuandian.transform.position);
        line2.transform.position += new Vector3(-tmpX / 2, (-relY + 0.003f) / 2);
        line2.parent = zhi;
        line2.GetComponent<Renderer>().material.color = c;
    }

    public void buttonclick3()
    {
        foreach (Transform t in linelist)
        {
            // Destroys every object that buttonclick2 recorded.
            Destroy(t.gameObject);
        }

        GameObject tmp;
        // Slider objects are looked up by hierarchy path; a missing path is skipped.
        tmp = GameObject.Find("Parent/Lights/SpotLight/SpotLight (1)");
        if (tmp != null)
        {
            tmp.GetComponent<Slider>().value = 0;
        }
        tmp = GameObject.Find("Parent/Lights/SpotLight");
        if (tmp != null)
        {
            tmp.GetComponent<Slider>().value = 30f;
        }

        linelist.Clear();

        Scene scene = SceneManager.GetActiveScene();
        // Reloading the active scene rebuilds its objects, so the emitter is placed again by
        // Start.
        SceneManager.LoadScene(scene.name);
    }

    /// <summary>
    /// 光源左右互换
    /// </summary>
    public void buttonclick4() {
        // Mirroring x makes LateUpdate compute the supplementary angle, so 30° becomes 150°.
        transform.position = new Vector3(-transform.position.x, transform.position.y, transform.position.z);
        transform.LookAt(yuandian.transform.position);
    }

    /// <summary>
    /// 灯光控制
    /// </summary>
    public void LightCtrl()
    {
        if (gmeLight2 == null)
        {
            // gmeLight2 is looked up lazily on the first toggle when it was not assigned.
            gmeLight2 = GameObject.Find(Lab3DStatic.Parent).transform.Find(Lab3DStatic.LightParent).gameObject;
        }
        isCloseLight = !isCloseLight;
        gmeLight1.SetActive(!isCloseLight);
        if (gmeLight2 != null)
        {
            gmeLight2.SetActive(!isCloseLight);
        }
        // The label uses the strings cached by ChangeLanguage: strLanguage1 while the lights are
        // on, strLanguage2 while they are off.
        textLight.text = !isCloseLight ? strLanguage1 : strLanguage2;
    }

    /// <summary>
    /// 语言切换
    /// </summary>
    public void ChangeLanguage()
    {
        // Depends on currentSceneName, which Start sets before calling this method.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        textBtnReset.text = Lab3D.languagesDic[Lab3DStatic.LabReset];
        textRuSheJiao.text = Lab3D.languagesDic[Lab3DStatic.Lab3d_PotentialPhy_IncidentAngle];
        textHuiZhiGuangXian.text = Lab3D.languagesDic[Lab3DStatic.Lab_normal];
        textChangePos.text = Lab3D.languagesDic[Lab3DStatic.Lab3d_lab14_BtnSwitchSides];

        strLanguage1 = Lab3D.languagesDic[Lab3DStatic.Lab3d_PotentialPhy_LightOpen];
        strLanguage2 = Lab3D.languagesDic[Lab3DStatic.Lab3d_PotentialPhy_LightExit];

        textLight.text = !isCloseLight ? strLanguage1 : strLanguage2;
    }
}
