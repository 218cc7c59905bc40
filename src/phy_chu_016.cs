/*
 * Drives a reflection demo in which this object is dragged around yuandian on a circle, always
 * kept left of x = 0. LateUpdate projects its position back onto that circle and turns the
 * position into the angle radRSJ, which it writes to the JiGuangBi slider. Update uses radRSJ to
 * place linedot and linedot2 as mirror images across x = 0. buttonclick2 spawns colored arrow and
 * line pairs that are tracked in linelist so that buttonclick3 can destroy them before reloading
 * the scene. ChangeLanguage fills every label from Lab3D.languagesDic.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class phy_chu_016 : MonoBehaviour
{
    private float l0;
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
    public Slider Zhiban;
    public Text textjiaodu;
    private bool iszhe;
    private bool xianshi;
    private ArrayList linelist;
    private bool ischange;
    private float x1;
    private float y1;
    private float x2;
    private float y2;
    private float k;
    private float b;
    private float tmpy;
    private float radRSJ;
    private float tmpX;
    private float tmpY;
    private bool isCloseLight;
    public GameObject gmeLight1;
    public GameObject gmeLight2;
    public Text textLight;
    public Text textLiangJiaoQi;
    public float length;
    public Text textRuSheJiao;
    public Text textZhiBanJiaoDu;
    public Text textHuiZhiGuangXian;
    public Text textBtnReset;

    private string strLanguage1;
    private string strLanguage2;
    private string strLanguage3;
    private string strLanguage4;

    void Start()
    {
        // The starting distance to yuandian becomes the radius that LateUpdate holds the object
        // to.
        l0 = Vector3.Distance(transform.position, yuandian.transform.position);
        linelist = new ArrayList();
        // Places the object at the slider's initial angle before the first frame.
        changevalue(JiGuangBi.value);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.25f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.currentSceneName = "phy_chu_016";
        Lab3D.currentSceneTitleName = "反射角实验操作演示";
        Lab3D.currentSceneNotesName = "反射角实验";
        Lab3D.titleNamePY = "fansheshiyan";

        // This must run after currentSceneName is set above, because ChangeLanguage loads the
        // dictionary by that name.
        ChangeLanguage();
    }

    private void Update()
    {
        textjiaodu.text = string.Empty + Zhiban.value;

        // The renderer is shown only while the Zhiban angle is strictly between -1 and 1, so 0.5
        // shows it and 1 hides it.
        if (Mathf.Abs(Zhiban.value)<1)
        {
            fansheguangxian.GetComponent<Renderer>().enabled = true;
        }
        else
        {
            fansheguangxian.GetComponent<Renderer>().enabled = false;
        }
        transform.LookAt(yuandian.position);
        // Above 40° the dot height is capped at world y 0.2529 and x is derived from it; otherwise
        // x is fixed at 0.3. For example, at 30° tmpY = tan(30°) × 0.3 ≈ 0.173.
        if (radRSJ>40*Mathf.Deg2Rad)
        {
            tmpY = 0.2529f - yuandian.transform.position.y;
            tmpX = tmpY / Mathf.Tan(radRSJ);
        }
        else
        {
            tmpX = 0.3f;
            tmpY = Mathf.Tan(radRSJ) * tmpX;
        }
        // Converts tmpY from an offset relative to yuandian into a world y.
        tmpY = tmpY + yuandian.transform.position.y;
        // The two dots are mirrored across x = 0 and pulled 0.001 toward the camera on z.
        linedot.position = new Vector3(-tmpX, tmpY, -0.001f);
        linedot2.position = new Vector3(tmpX, tmpY, -0.001f);
    }
    void LateUpdate()
    {
        float x = transform.position.x - yuandian.transform.position.x;
        float y= transform.position.y - yuandian.transform.position.y;
        float rad = Math3D.XYToRad(x, y);
        // Rebuilds the position at radius l0 along the dragged direction, so dragging can change
        // only the angle.
        float x2 = l0* Mathf.Cos(rad)+ yuandian.transform.position.x;
        float y2 = l0 * Mathf.Sin(rad) + yuandian.transform.position.y;
        // Mirrors any position with positive x back to the left side.
        if (x2>0)
        {
            x2 = -x2;
        }
        transform.position = new Vector3(x2, y2, transform.position.z);
        Vector3 position = transform.position;
        // For x > -0.45, acos(x / -0.45) recovers the angle. For example, x ≈ -0.39 gives
        // acos(0.866) = 30°. At or beyond -0.45 the slider is set to 0, while radRSJ keeps its
        // last value.
        if (position.x + 0.45f > 0.00001f)
        {
            radRSJ = Mathf.Acos(transform.position.x / -0.45f);
            JiGuangBi.value = radRSJ / Mathf.Deg2Rad;
        }
        else
        {
            JiGuangBi.value = 0;
        }
    }

    /// <summary>
    /// Converts the slider's degrees to radians and places the object at radius 0.45 on the left. A
    /// value of 30 gives (-0.39, yuandian.y + 0.225).
    /// </summary>
    public void changevalue(float value)
    {
        float value1 = (Mathf.Deg2Rad) * value;
        radRSJ = value1;
        transform.position = new Vector3(-0.45f * Mathf.Cos(value1), 0.45f * Mathf.Sin(value1)+ yuandian.transform.position.y, transform.position.z);
    }

    /// <summary>
    /// Rotates zhi about the vertical axis. Any nonzero angle sets iszhe, which makes buttonclick2
    /// do nothing.
    /// </summary>
    public void changevalue2(float value)
    {
        zhi.rotation = Quaternion.Euler(new Vector3(0, value, 0));
        if (value != 0)
        {
            iszhe = true;
        }
        else
        {
            iszhe = false;
        }
    }

    public void buttonclick()
    {
        // Each call flips the visibility of liangjiaoqi and swaps the button label.
        xianshi = !xianshi;
        liangjiaoqi.gameObject.SetActive(xianshi);
        if (!xianshi)
        {
            textLiangJiaoQi.text = strLanguage3;
        }
        else
        {
            textLiangJiaoQi.text = strLanguage4;
        }
    }
    public void buttonclick2()
    {
        if (iszhe)
        {
            return;
        }
        // The distance from yuandian to linedot is used as the z-scale, and so the length, of both
        // spawned lines.
        float e = Vector3.Distance(yuandian.position, linedot.position);
        Color color = new Color();
        // Each channel is capped at 0.7, so the random color is never fully bright.
        color.r = UnityEngine.Random.value * 0.7f;
        color.g = UnityEngine.Random.value * 0.7f;
        color.b = UnityEngine.Random.value * 0.7f;

        // The first arrow sits 0.2 from yuandian along the current angle on the left side.
        Transform transform = Instantiate(jiantou, new Vector3(-0.2f * Mathf.Cos(radRSJ), 0.2f * Mathf.Sin(radRSJ), 0) + yuandian.position, Quaternion.identity);
        linelist.Add(transform);
        if (!ischange)
        {
            transform.LookAt(yuandian.position);
        }
        else
        {
            transform.LookAt(linedot.position);
        }
        // Above 89.9° the arrow is rolled 90° about z.
        if (radRSJ*Mathf.Rad2Deg>89.9)
        {
            transform.Rotate(0, 0, 90);
        }
        transform.GetChild(0).GetComponent<Renderer>().material.color = color;

        // relY is the dot height relative to yuandian. The line starts 0.003 below the dot, turns
        // toward yuandian, and is then shifted by half the offset back toward yuandian.
        float relY = tmpY - yuandian.position.y;
        Transform newLine = Instantiate(line, new Vector3(-tmpX, relY - 0.003f, 0) + yuandian.position, Quaternion.identity);
        linelist.Add(newLine);
        newLine.localScale = new Vector3(newLine.localScale.x, newLine.localScale.y, e);
        newLine.LookAt(yuandian.position);
        newLine.position += new Vector3(tmpX / 2, (-relY + 0.003f) / 2);
        newLine.GetComponent<Renderer>().material.color = color;

        // The mirrored arrow on the right is parented to zhi so it follows zhi's rotation. It is
        // then pushed forward by length along its facing direction.
        transform = Instantiate(jiantou, new Vector3(0.2f * Mathf.Cos(radRSJ), 0.2f * Mathf.Sin(radRSJ), 0) + yuandian.position, Quaternion.identity);
        linelist.Add(transform);
        if (!ischange)
        {
            transform.LookAt(linedot2.position);
        }
        else
        {
            transform.LookAt(yuandian.position);
        }
        if (radRSJ*Mathf.Rad2Deg>89.9)
        {
            transform.Rotate(0, 0, 90);
        }
        transform.parent = zhi;
        transform.GetChild(0).GetComponent<Renderer>().material.color = color;
        Ray ray = new Ray(transform.transform.position, transform.transform.forward);
        transform.transform.position = ray.GetPoint(length);

        newLine = Instantiate(line, new Vector3(tmpX, relY - 0.003f, 0) + yuandian.position, Quaternion.identity);
        linelist.Add(newLine);
        newLine.localScale = new Vector3(newLine.localScale.x, newLine.localScale.y, e);
        newLine.LookAt(yuandian.position);
        newLine.position += new Vector3(-tmpX / 2, (-relY + 0.003f) / 2);
        // Parenting to zhi makes the right-hand line turn together with zhi.
        newLine.parent = zhi;
        newLine.GetComponent<Renderer>().material.color = color;
    }

    /// <summary>
    /// Destroys every spawned object, sets the slider named "SelfZDoor" to 0 and the slider named
    /// by Status.确定 to 30 when they are found, and then reloads the active scene.
    /// </summary>
    public void buttonclick3()
    {
        foreach (Transform transform in linelist)
        {
            Destroy(transform.gameObject);
        }
        GameObject gameObject = GameObject.Find("SelfZDoor");
        if (gameObject != null)
        {
            gameObject.GetComponent<Slider>().value = 0;
        }
        gameObject = GameObject.Find(Status.确定.ToString());
        if (gameObject != null)
        {
            gameObject.GetComponent<Slider>().value = 30;
        }
        linelist.Clear();
        ischange = false;
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }

    public void zhibanAddJiaodu()
    {
        // Steps by 1 only while the value lies strictly inside (-91, 91).
        if (Zhiban.value < 91 && Zhiban.value > -91)
        {
            Zhiban.value = Zhiban.value + 1;
        }
    }
    public void zhibanJianJiaodu()
    {
        if (Zhiban.value < 91 && Zhiban.value > -91)
        {
            Zhiban.value = Zhiban.value - 1;
        }
    }


    public void LightCtrl()
    {
        if (gmeLight2 == null)
        {
            // On first use, the second light is looked up lazily as dzd_02 under PlatForm.
            gmeLight2 = GameObject.Find("PlatForm").transform.Find("dzd_02").gameObject;
        }
        isCloseLight = !isCloseLight;
        gmeLight1.SetActive(!isCloseLight);
        if (gmeLight2 != null)
        {
            gmeLight2.SetActive(!isCloseLight);
        }
        // The label shows strLanguage1 while the lights are on and strLanguage2 while they are
        // off.
        textLight.text = !isCloseLight ? strLanguage1 : strLanguage2;
    }

    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textRuSheJiao.text = Lab3D.languagesDic["程序_入射角"];
        textZhiBanJiaoDu.text = Lab3D.languagesDic["程序_测灯板角度"];
        textHuiZhiGuangXian.text = Lab3D.languagesDic["程序_回指光线按钮"];
        textBtnReset.text = Lab3D.languagesDic["程序_重置"];
        strLanguage1 = Lab3D.languagesDic["程序_开灯"];
        strLanguage2 = Lab3D.languagesDic["程序_关灯"];
        // Resets the light and protractor labels to their initial texts.
        textLight.text = strLanguage1;
        strLanguage3 = Lab3D.languagesDic["程序_显示量角器"];
        strLanguage4 = Lab3D.languagesDic["程序_隐藏量角器"];
        textLiangJiaoQi.text = strLanguage3;
    }
}
