/*
 * Simulates heating water to boiling in a Unity scene: a button lights the burner with an animated
 * match, a thermometer column's y scale climbs toward a ceiling set by the pressure slider, and a
 * line renderer plots temperature once it passes 90. Update advances two state machines, one for
 * lighting and one for extinguishing, by polling whether iTween moves have reached their targets.
 * It then derives temperature, boiling point and bubble emission from the column scale. LateUpdate
 * resizes bubbles from the temperature that Update computed, and ChangeLanguage must run after the
 * scene name is set because it loads strings by that name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class shuidefeiteng : MonoBehaviour {
    Vector3 C_Pos, startPos_HuoChai;
    public Transform Pos_DianHuo; //点火火柴位置
    public Transform Pos_HuoWai; //火柴熄灭位置
    public Transform Pos_HuoChai; //点火火柴位置
    public Transform Pos_GaiDian; //灯盖盖上位置
    public Transform shuizhu; //水柱
    public Transform kedu; //零刻度标尺
    public Transform biao; //表
    public ParticleSystem qipao; //气泡
    public ParticleSystem huomiao;//火苗
    public Transform yuandian; //原点
    public GameObject gmeHuoChai;
    public GameObject gmeDengGai;
public LineRenderer lr;//画线
    public Slider sd;
    public Image FillBack; //滑动条颜色控制
    private float speed; //速度
    private bool isstart; //刻度尺从绿色到红色开始点
    private float tmpt;//记录刻度尺从绿色到红色的时间
    private int icount; //曲线点的个数
    private float maxscaley;
    public float fWenDu; //火焰温度
    private float feiTeng;
    private int iDianRaning = 0; //1:点火中 2：点火完成
    private int iXiMieing = 0; //1:熄灭中 2：熄灭完成
    private bool isDianRan;
    public Text textBtnDianRan;
    private float Cr_Speed;
    public float wendu;
    public float maxWenDu;
    public GameObject gmeFollow;
    public GameObject gmeCanvasShow; //canvasTile
    private GameObject gmeImage;

    /// <summary>
    /// UI
    /// </summary>
    public Text textHuanJingQiYa;
    public Text textLow;
    public Text textHigh;
    public Text textBiaoZhun;
    public Text textBtnReset;

    private string strLanguage1;
    private string strLanguage2;
    // Use this for initialization
    void Start () {
        
        // The lid's starting position is kept so that buttonclick1 can put the lid back before the
        // burner is lit again.
        C_Pos = gmeDengGai.transform.position;
        startPos_HuoChai = gmeHuoChai.transform.position;
        huomiao.Stop();
        lr = yuandian.GetComponent<LineRenderer>();//获取LineRenderer组件
        lr.SetVertexCount(0);//曲线从0个点开始
gmeHuoChai.SetActive(false); //先隐藏火柴

        // 摄像机操作参数
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.35f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.labScene.backGroundColor1 = new Color(60f / 255f, 60f / 255f, 60f / 255f, 1);
        Lab3D.currentSceneName = "shuidefeiteng";
Lab3D.currentSceneTitleName = "水的沸腾";
        Lab3D.currentSceneNotesName = "";
        Lab3D.titleNamePY = "";

        Lab3D.labScene.iniTCamrea(GameObject.Find("GameManager").GetComponent<Camera>(), 1);

        //找到属于故事情节的Image
        gmeImage = gmeCanvasShow.transform.GetChild(0).gameObject;

        ChangeLanguage();
    }

    // Update is called once per frame
    void Update () {
        float a;
        Vector3 v3;

if (iDianRaning == 1)
{//点火中
            // This polls the match move started in buttonclick1; on arrival the flame and bubbles
            // start, heating begins, and the match moves away to Pos_HuoChai.
            if (Vector3.Distance(Pos_DianHuo.position, gmeHuoChai.transform.position) < 0.001f)
            {
                iDianRaning = 2;
                huomiao.Play();
                qipao.Play(); //气泡的表示
                isstart = true;
                iTween.MoveTo(gmeHuoChai, Pos_HuoChai.position, 1f);
            }
        }
        else if (iDianRaning == 2)
        {//点火完成
            // The match is hidden and returned to its start once it leaves, so the next lighting
            // animation begins from the same place.
            if (Vector3.Distance(Pos_HuoChai.position, gmeHuoChai.transform.position) < 0.001f)
            {
                gmeHuoChai.SetActive(false);
                gmeHuoChai.transform.position = startPos_HuoChai;
                iDianRaning = 0;
            }
        }

switch (iXiMieing)
{ //灭火中
    case 1: 
            // The lid goes to Pos_HuoWai first, then the flame is cleared and the lid moves on to
            // Pos_GaiDian; heating (isstart) stops only when that second move ends.
            if (Vector3.Distance(Pos_HuoWai.position, gmeDengGai.transform.position) < 0.0001f)
            {
                iXiMieing = 2;
                huomiao.Clear();
                huomiao.Stop();
                iTween.MoveTo(gmeDengGai, Pos_GaiDian.position, 0.5f);
            }
        break;
        case 2: //灭火完成
            if (Vector3.Distance(Pos_GaiDian.position, gmeDengGai.transform.position) < 0.0001f)
            {
                iXiMieing = 0;
                isstart = false;
            }
            break;
}

        // The slider sets the column ceiling: 0 gives 7.9 - 0.25 = 7.65, 0.5 gives 7.9, and 1
        // gives 7.9 + 0.23 = 8.13.
        if (sd.value - 0.5f <= 0)
        {
            maxscaley = 7.9f + (sd.value - 0.5f) / 2f;
        }
        else
        {
            maxscaley = 7.9f + 0.46f * (sd.value - 0.5f);
        }

        v3 = kedu.localScale;
        a = v3.y;

// While heating, the column grows at 5*speed per second below the ceiling and shrinks at 1*speed
// above it, so it hovers around maxscaley; when not heating it sinks to 5 and stops there.
if (isstart)
        {

            v3 = kedu.localScale;
            if (v3.y > maxscaley)
            {
                a = v3.y - 1 * speed * Time.deltaTime;
            }
            else
            {
                a = v3.y + 5 * speed * Time.deltaTime;
            }
        }

else
        {
            v3 = kedu.localScale;
            if(v3.y > 5f)
            {
                a = v3.y - 1 * speed * Time.deltaTime;
            }
        }

        kedu.localScale = new Vector3(kedu.localScale.x, a, kedu.localScale.z);

        // The dial sits at the top edge of the water column's renderer bounds.
        biao.position = new Vector3(shuizhu.position.x, shuizhu.position.y + shuizhu.GetComponent<Renderer>().bounds.size.y * 0.5f, shuizhu.position.z);

v3 = kedu.localScale;
        // The test passes when y > 6.965, so the emission rate starts near 0; at a = 7.9 it is
        // 2400*0.935/5.24, about 428.
        if ((v3.y - 5f) / 0.0655f > 30f)
        {
            qipao.emissionRate = 2400 * (a - 6.965f) / 5.24f;
        }

        // The column maps linearly to temperature, with 4.1 giving 20 and 7.9 giving 100. The
        // boiling point divides by 8.1 instead, so a ceiling of 7.9 gives a boiling point of 96.
        fWenDu = 20 + (kedu.localScale.y - 4.1f) / (7.9f - 4.1f) * 80;
        feiTeng = 20 + ((maxscaley - 4.1f) / (8.1f - 4.1f)) * 80;

// The maximum temperature runs from 95 to 105 across the slider range.
maxWenDu = 100;
        maxWenDu += (sd.value - 0.5f) * 10;

        // The column slows down once it comes within 2 degrees of the maximum.
        if (fWenDu <= maxWenDu - 2)
        {
            speed = 0.015f;
        }
        else
        {
            speed = 0.01f;
        }

        // Once the temperature reaches 90, a point is sampled every 0.1 s of real time, up to 219
        // points, with x advancing 0.002 per point.
        if (fWenDu >= 90 && Time.realtimeSinceStartup - tmpt > 0.1)
        {
            tmpt = Time.realtimeSinceStartup;
            icount++;
            if (icount < 220)
            {
                lr.positionCount = icount;
                // wendu keeps the highest maximum seen so far, so the plateau never drops when the
                // slider is lowered.
                if (maxWenDu >= wendu)
                {
                    wendu = maxWenDu;
                }
if (fWenDu <= wendu - 2)
                {
                        // Each degree above 90 adds 0.02491 to the plotted height.
                        lr.SetPosition(icount - 1, new Vector3(0.002f * icount, (fWenDu - 90) * 0.02491f, 0));

}

else
                    {
                        // Near the top the plot holds at wendu-2 and adds a sine wave with a
                        // 2-degree amplitude, advancing 45° per degree; at fWenDu = wendu it
                        // reaches (wendu-90)*0.02491.
                        lr.SetPosition(icount - 1, new Vector3(0.002f * icount, (wendu - 2 - 90) * (0.02491f) + (2) * Mathf.Sin((fWenDu - (wendu - 2)) * 45f * (Mathf.PI / 180)) * (0.02491f), 0));
//摆图，模拟飞腾 幅度为2度
                    }
            }
        }

        // The caption canvas follows gmeFollow's height only.
        gmeCanvasShow.transform.position = new Vector3(gmeCanvasShow.transform.position.x, gmeFollow.transform.position.y, gmeCanvasShow.transform.position.z);
}


public void buttonclick1()
{
            // Presses are ignored while either animation runs; the second press extinguishes
            // through buttonclick3.
            if(iDianRaning == 0)
            {
            if(iXiMieing == 0 )
            {
                isDianRan = !isDianRan;
                textBtnDianRan.text = isDianRan == true ? strLanguage2 : strLanguage1;
if (isDianRan)
        {
                iDianRaning = 1;//点火中
                gmeDengGai.transform.position = C_Pos;
                    gmeHuoChai.SetActive(true);
                    iTween.MoveTo(gmeHuoChai, Pos_DianHuo.position, 1f);
        }
        else
        {
                    buttonclick3();
        }
            }
            }
    }

public void buttonclick3()
{
                // Clearing the lighting state stops a match animation that is still in progress
                // from restarting the flame.
                iDianRaning = 0;
                iXiMieing = 1; //熄灭中
                iTween.MoveTo(gmeDengGai, Pos_HuoWai.position, 0.5f);
}

public void buttonclick2()
{
// Reset reloads the active scene, so every field returns to its initial value.
UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
}

void LateUpdate()
{
        // The particles are read and written back unchanged; the startSize changes below only
        // affect bubbles emitted later.
        ParticleSystem.Particle[] particles = new ParticleSystem.Particle[qipao.particleCount];
        int count = qipao.GetParticles(particles);
if(fWenDu >= feiTeng-2)
{
        // Near boiling each new bubble gets a random size from 0.0015 to 0.0024.
        qipao.startSize = 0.0015f + UnityEngine.Random.Range(0, 10) / 10000f;
    }
else if (fWenDu >= 40 && fWenDu < feiTeng - 2)
{
                    // Between 40 degrees and boiling, bubble size grows linearly with temperature,
                    // minus a term based on lifetime.
                    qipao.startSize = 0.0003f * fWenDu / 98f + (0.0005f * fWenDu / 98f - qipao.startLifetime * 0.0002f);
//气泡变大
}
        qipao.SetParticles(particles, count);
}
	/// <summary>
	/// 切换语言
	/// </summary>
	public void ChangeLanguage()
	{
// Strings are loaded by currentSceneName, which Start sets before it calls this method.
Lab3D.LoadLanguages(Lab3D.currentSceneName);
strLanguage1 = Lab3D.languagesDic["textBtnDianRan"];
strLanguage2 = Lab3D.languagesDic["textBtnDianRanShuiFei"];
textBtnDianRan.text = strLanguage1;
    textHuanJingQiYa.text = Lab3D.languagesDic["textHuanJingQiYa"];
    textLow.text = Lab3D.languagesDic["textLow"];
    textHigh.text = Lab3D.languagesDic["textHigh"];
    textBiaoZhun.text = Lab3D.languagesDic["textBiaoZhun"];
    textBtnReset.text = Lab3D.languagesDic["textBtnReset"];
}
}
