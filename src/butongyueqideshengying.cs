/*
 * Plays one of several sound clips and draws its waveform with a LineRenderer, sampling stored
 * data points one per physics step. Each button method stops any current sound, selects the clip,
 * the per-sound scale entry and the data group, and resets the drawing counters. FixedUpdate then
 * reads the child of that group at index count and appends a mirrored pair of points, so the line
 * grows as a symmetric envelope about a centre height. Update pins the physics step at 0.015
 * seconds, which sets how fast points are added.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class butongyueqideshengying : MonoBehaviour
{
    /// <summary>
    /// Reused buffer for each point written to the line.
    /// </summary>
    Vector3 previousPosition;
    public int Pi;
    public float[] hengxiangjiange;
    public float[] zongxiangfangdabili;
    public float[] zongxiangzhongjian;
    public float[] hengxiangqidian;

    public AudioClip[] theSound;
    int soundNo;


    /// <summary>
    /// Static, so it is one counter shared by every instance; it is the next free line index and
    /// also drives the x position.
    /// </summary>
    public static int lineIndex;

    LineRenderer line;
    float tmpx = 0;
    public AudioSource MusicSource;//音频资源
    private float[] spectrum;

    public Text textall;

    public int count;





    public Transform dataTra;
    public int num;
    float numUpdate;
    



    void Start()
    {
        
        MusicSource = GetComponent<AudioSource>();

        line = transform.GetComponent<LineRenderer>();
        previousPosition = new Vector3();

        // Until a button resets it, sampling starts at child 399 of the data group.
        count = 399;
        
    }
    void Update()
    {
        Time.fixedDeltaTime = 0.015f;

    }


    /// <summary>
    /// 绘制线
    /// </summary>
    void FixedUpdate()
    {
        // Points below this tiny height are skipped, and count does not advance, so the same child
        // is checked again next step.
        if (dataTra.GetChild(num).GetChild(count).localPosition.y > 0.000050)
        {
            // Each accepted sample adds two points; for example, lineIndex 0 gives positionCount
            // 2, then indices 0 and 1 are written and lineIndex ends at 2.
            line.positionCount = lineIndex + 2;

            previousPosition.x = lineIndex * hengxiangjiange[soundNo] / Pi - hengxiangqidian[soundNo];
            // The sample height is divided by 64, scaled by the per-sound factor and offset by the
            // per-sound centre.
            previousPosition.y = dataTra.GetChild(num).GetChild(count).localPosition.y / 64f * zongxiangfangdabili[soundNo] + zongxiangzhongjian[soundNo];
            previousPosition.z = -0.001f;
            line.SetPosition(lineIndex, previousPosition);

            lineIndex++;

            previousPosition.x = lineIndex * hengxiangjiange[soundNo] / Pi - hengxiangqidian[soundNo];
            // Same x formula with the next index and the height negated, giving the mirror point
            // below the centre.
            previousPosition.y = -dataTra.GetChild(num).GetChild(count).localPosition.y / 64f * zongxiangfangdabili[soundNo] + zongxiangzhongjian[soundNo];
            line.SetPosition(lineIndex, previousPosition);

            lineIndex++;
            count++;
        }

    }



    public void buttonclick1()
    {
        JianChe();
        lineIndex = 0;
        MusicSource.volume = 0.6f;

        soundNo = 0;
        MusicSource.clip = theSound[0];
        MusicSource.Play();

        // Only in scene phy_chu_011 does playback skip ahead and play at full volume.
        if (SceneManager.GetActiveScene().name == "phy_chu_011")
        {
            MusicSource.time = 0.9f;
            MusicSource.volume = 1;
        }

        tmpx = 0;
        // Restarting at child 0 of the chosen group and index 0 of the line redraws from the left.
        count = 0;
        num = 0;

    }
    public void buttonclick2()
    {
        JianChe();
        lineIndex = 0;
        MusicSource.volume = 0.6f;

        soundNo = 1;
        MusicSource.clip = theSound[1];
        MusicSource.Play();

        if (SceneManager.GetActiveScene().name == "phy_chu_011")
        {
            MusicSource.time = 0.9f;
            MusicSource.volume = 1;
        }

        tmpx = 0;
        count = 0;
        num = 1;
    }

    public void buttonclick3()
    {
        JianChe();
        lineIndex = 0;
        MusicSource.volume = 0.6f;

        soundNo = 2;
        MusicSource.clip = theSound[2];
        MusicSource.Play();

        if (SceneManager.GetActiveScene().name == "phy_chu_011")
        {
            // This clip starts later than the others in that scene.
            MusicSource.time = 1.2f;
            MusicSource.volume = 1;
        }

        tmpx = 0;
        count = 0;
        num = 2;

    }

    public void buttonclick4()
    {
        JianChe();
        lineIndex = 0;
        MusicSource.volume = 0.6f;

        soundNo = 3;
        MusicSource.clip = theSound[3];
        MusicSource.Play();

        if (SceneManager.GetActiveScene().name == "phy_chu_011")
        {
            MusicSource.time = 0.9f;
            MusicSource.volume = 1;
        }

        tmpx = 0;
        count = 0;
        num = 3;
    }


    /// <summary>
    /// 检查是否正在播放,如果是，停止
    /// </summary>
    void JianChe()
    {
        if (MusicSource.isPlaying)
        {
            MusicSource.Stop();
        }
    }
    void OnDestroy()
    {
        // Restores normal time scale when this object is destroyed.
        Time.timeScale = 1;
    }
}
