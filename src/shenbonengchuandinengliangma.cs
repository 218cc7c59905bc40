/*
 * Drives the rotation of a particle system from a looping data set while the scrollbar is at 1.
 * Update keeps the emitter level with lz on x, starts or stops ads when scrbar reaches 1 or 0, and
 * computes xs2 from lz's x, the current sample and the slider. LateUpdate then gives every live
 * particle a random rotation scaled by xs2; valuechange ties the volume to the slider.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 探究声波的能量与振幅的关系，振幅越大，能量越大
/// </summary>
public class shenbonengchuandinengliangma : MonoBehaviour
{
    /// <summary>
    /// 声音
    /// </summary>
    public AudioClip thesound;
    /// <summary>
    /// 音量
    /// </summary>
    public Slider sd;
    /// <summary>
    /// 滚动条
    /// </summary>
    public Scrollbar scrbar;
    /// <summary>
    /// 音频控制类
    /// </summary>
    public AudioSource ads;
    /// <summary>
    /// 绿枕座标
    /// </summary>
    public Transform lz,ysq;
    float xishu;
    float xs2;

    public float all;
    public int count;
    public Transform dataTra;
    public Text textBtn1, textBtn2;
    private void Start()
    {

        Lab3D.titleNamePY = "shenbonengchuandinengliangma";
        Lab3D.currentSceneName = "G02_B_SBCDNL";
        Lab3D.currentSceneTitleName = "声波的能量传递最大";
        Lab3D.currentSceneNotesName = "shenbonengchuandinengliangma";

        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 1f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0000f, 0.4500f, -0.8000f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0000f, 0.2500f, 0.0000f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        ChangeLanguage();
        xishu = Vector3.Distance(lz.position, Vector3.zero);
    }
    private void Update()
    {
        all = 0;
        transform.position = new Vector3(lz.position.x + 0.0025f, transform.position.y, transform.position.z);

        // Values strictly between 0 and 1 leave playback as it is.
        if (scrbar.value == 0)
        {
            if (ads.isPlaying)
            {
                ads.Stop();
            }
        }
        else if (scrbar.value == 1)
        {
            if (!ads.isPlaying)
            {
                ads.Play();
            }
        }

        if (scrbar.value == 1)
        {
            // With lz at x = -0.1, sample y 0.5 and slider 0.8, xs2 = (0.3-0.1)*0.5*0.8 = 0.08; lz
            // at x = -0.3 gives zero.
            xs2 = (0.3f + lz.position.x) * dataTra.GetChild(0).GetChild(count).localPosition.y * sd.value;

            count++;
            // Wraps after the last child, so one data pass lasts childCount frames.
            if (count == dataTra.GetChild(0).childCount)
            {
                count = 0;
            }
        }
        else
        {
            // In any other position rotation falls to zero and the data rewinds to its first
            // sample.
            xs2 = 0;
            count = 0;
        }


    }
    /// <summary>
    /// 主要处理粒子运动
    /// </summary>
    private void LateUpdate()
    {
        ParticleSystem.Particle[] parts = new ParticleSystem.Particle[transform.GetComponent<ParticleSystem>().particleCount];
        // GetParticles returns how many were copied, and that count bounds both the loop and
        // SetParticles.
        int eNum = transform.GetComponent<ParticleSystem>().GetParticles(parts);


        int p = 0;
        while (p < eNum)
        {
            // onUnitSphere.x lies in [-1, 1], so rotation stays within 45·|xs2| degrees; xs2 of
            // 0.08 allows up to 3.6.
            parts[p].rotation = Random.onUnitSphere.x * xs2 * 45;//不能简化
            p++;
        }
        transform.GetComponent<ParticleSystem>().SetParticles(parts, eNum);
    }
    public void buttonclick1()
    {

    }
    public void buttonclick2()
    {
        // Only buttonclick2 starts emission; buttonclick1 has an empty body.
        transform.GetComponent<ParticleSystem>().Play();
    }
    public void valuechange()
    {
        ads.volume = sd.value;
    }
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtn1.text = Lab3D.languagesDic["0220_pao_mo"];

        textBtn2.text = Lab3D.languagesDic["0220_liang_zhen"];

    }
}
