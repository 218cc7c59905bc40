/*
 * A Unity reflection demo that places this object, the light source, on a 0.45 radius arc around
 * yuandian and keeps it facing that point. changevalue sets the incidence angle, changevalue2
 * turns the zhi board, and buttonclick2 spawns one randomly colored pair of incident and reflected
 * rays with arrows. Update works out the mirrored endpoints linedot and linedot2 from radRSJ each
 * frame, and buttonclick2 reads them. Every spawned transform is kept in linelist so buttonclick3
 * can destroy it later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class guangfanshedeguilv : MonoBehaviour
{

    //圆点，发光点，可移动线点
    public Transform yuandian, faguangdian, linedot, linedot2;
    //中间指轨
    public Transform zhi;
    public Transform fansheguangxian;
    public Transform liangjiaoqi;
    public Transform jiantou;
    public Transform line;
    //iszhe 纸板是否转动，xianshi 是否显示量角器
    private bool iszhe, xianshi;
    //已创建的光线和箭头
    private ArrayList linelist;
    //是否移动点
    private bool ischange;
    void Start()
    {
        //实例化线列表
        linelist = new ArrayList();
        // Sets radRSJ and the source position before the first Update reads them.
        changevalue(30f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0, 0.45f, -0.8f);

        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.25f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255, 80f / 255, 1);
        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCameraA").GetComponent<Camera>(), 1);
        //将字符串标题和注释传递给Lab3D软件进行显示
        Lab3D.currentSceneName = "phy_chu_016";
        Lab3D.currentSceneTitleName = "自动调亮度";
        Lab3D.currentSceneNotesName = "";
        Lab3D.titleNamePY = "guang fan she de gui lv";

    }
    //主循环
    void Update()
    {
        // The sign of x follows ischange, so the source stays on its chosen side even after
        // changevalue writes a negative x.
        if (ischange)
        {
            transform.position = new Vector3(Mathf.Abs(transform.position.x), transform.position.y, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(-Mathf.Abs(transform.position.x), transform.position.y, transform.position.z);
        }
        transform.LookAt(yuandian.position);
        //角度不超过40度时固定水平距离，否则固定高度
        if (radRSJ <= 40 * Mathf.PI / 180)
        {
            tmpX = 0.3f;
            tmpY = Mathf.Tan(radRSJ) * tmpX;
        }
        else
        {
            tmpY = 0.2529f - yuandian.position.y;
            tmpX = tmpY / Mathf.Tan(radRSJ);
        }
        // Converts the height above yuandian into a world y.
        tmpY = tmpY + yuandian.position.y;
        linedot.position = new Vector3(-tmpX, tmpY, -0.001f);
        linedot2.position = new Vector3(tmpX, tmpY, -0.001f);
        if (iszhe)
        {
            // When the board is turned, the reflected ray object is moved to y 1000, away from the
            // scene.
            fansheguangxian.position = new Vector3(fansheguangxian.position.x, 1000, fansheguangxian.position.z);
        }
        else
        {
            fansheguangxian.position = new Vector3(fansheguangxian.position.x, yuandian.position.y, fansheguangxian.position.z);
        }
    }
    //变化弧度
    public void changevalue(float value)
    {
        float radRSJ_;
        radRSJ_ = Mathf.PI / 180 * value;
        // Example: at 30°, x = −0.45 × cos 30° ≈ −0.39 and y = 0.225 above yuandian.
        transform.position = new Vector3(-0.45f * Mathf.Cos(radRSJ_), 0.45f * Mathf.Sin(radRSJ_) + yuandian.position.y, transform.position.z);
        radRSJ = radRSJ_;
    }
    //旋转纸板
    public void changevalue2(float value)
    {
        // Any nonzero angle counts as turned, and buttonclick2 then draws nothing.
        if (value == 0)
        {
            iszhe = false;
        }
        else
        {
            iszhe = true;
        }
        zhi.rotation = Quaternion.Euler(new Vector3(0, value, 0));
    }
    //显示或隐藏量角器
    public void buttonclick()
    {
        xianshi = !xianshi;
        liangjiaoqi.gameObject.SetActive(xianshi);
        if (xianshi)
        {
            GameObject.Find("Button").GetComponent<Text>().text = "不显示光线";
        }
        else
        {
            GameObject.Find("Button").GetComponent<Text>().text = "显示光线";
        }
    }


    float radRSJ;
    float tmpX;
    float tmpY;
    //反射观察
    public void buttonclick2()
    {
        Transform tmpT;
        Transform tmpL;
        if (iszhe)
        {
            return;
        }
        // Both rays use this one length because linedot and linedot2 are mirror images.
        float distLenth = Vector3.Distance(yuandian.position, linedot.position);
        Color color = new Color();
        color.r = Random.value * 0.7f;
        color.g = Random.value * 0.7f;
        color.b = Random.value * 0.7f;
        //入射光线的箭头
        tmpT = Instantiate(jiantou, new Vector3(-0.2f * Mathf.Cos(radRSJ), 0.2f * Mathf.Sin(radRSJ), 0) + yuandian.position, Quaternion.identity);
        linelist.Add(tmpT);
        if (ischange)
        {
            tmpT.LookAt(linedot.position);
        }
        else
        {
            tmpT.LookAt(yuandian.position);
        }
        Debug.Log("反射了");
        // Above 89.9° the arrow gets an extra 90° roll about its own z axis.
        if (radRSJ * Mathf.Rad2Deg > 90 - 0.1)
        {
            tmpT.Rotate(0, 0, 90);
        }
        tmpT.GetChild(0).GetComponent<Renderer>().material.color = color;
        //入射光线
        tmpL = Instantiate(line, new Vector3(-tmpX, tmpY - yuandian.position.y - 0.003f, 0) + yuandian.position, Quaternion.identity);
        linelist.Add(tmpL);
        tmpL.localScale = new Vector3(tmpL.localScale.x, tmpL.localScale.y, distLenth);
        tmpL.LookAt(yuandian.position);
        tmpL.position += new Vector3(tmpX / 2, (-tmpY + yuandian.position.y + 0.003f) / 2);
        tmpL.GetComponent<Renderer>().material.color = color;
        //反射光线的箭头
        tmpT = Instantiate(jiantou, new Vector3(0.2f * Mathf.Cos(radRSJ), 0.2f * Mathf.Sin(radRSJ), 0) + yuandian.position, Quaternion.identity);
        linelist.Add(tmpT);
        if (ischange)
        {
            tmpT.LookAt(yuandian.position);
        }
        else
        {
            tmpT.LookAt(linedot2.position);
        }
        if (radRSJ * Mathf.Rad2Deg > 90 - 0.1)
        {
            tmpT.Rotate(0, 0, 90);
        }
        // Parenting the reflected arrow to zhi makes it turn with the board. The incident parts
        // are not parented, so they stay put.
        tmpT.parent = zhi;
        tmpT.GetChild(0).GetComponent<Renderer>().material.color = color;
        //反射光线
        tmpL = Instantiate(line, new Vector3(tmpX, tmpY - yuandian.position.y - 0.003f, 0) + yuandian.position, Quaternion.identity);
        linelist.Add(tmpL);
        tmpL.localScale = new Vector3(tmpL.localScale.x, tmpL.localScale.y, distLenth);
        tmpL.LookAt(yuandian.position);
        tmpL.position += new Vector3(-tmpX / 2, (-tmpY + yuandian.position.y + 0.003f) / 2);
        tmpL.parent = zhi;
        tmpL.GetComponent<Renderer>().material.color = color;
    }
    //清空光线并重置滑块
    public void buttonclick3()
    {
        // Destroys each stored ray and arrow. The list is cleared only after the loop, so no entry
        // is skipped.
        foreach (Transform tt in linelist)
        {
            Destroy(tt.gameObject);
        }
        GameObject sliderObj = GameObject.Find("Slider");
        // A slider that is not found is skipped. The two sliders are reset to different values, 0
        // and 30.
        if (sliderObj != null)
        {
            sliderObj.GetComponent<Slider>().value = 0;
        }
        sliderObj = GameObject.Find("Slider(Clone)");
        if (sliderObj != null)
        {
            sliderObj.GetComponent<Slider>().value = 30;
        }
        linelist.Clear();
        ischange = false;
    }
    public void buttonclick4()
    {
        ischange = !ischange;
        // Mirrors the source across x and aims it at yuandian again. From then on, Update keeps
        // the new side according to ischange.
        transform.position = new Vector3(-transform.position.x, transform.position.y, transform.position.z);
        transform.LookAt(yuandian.position);
    }
}
