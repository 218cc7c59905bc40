/*
 * Shows a frame-rate readout and sets fixed about-panel labels. Update counts frames, and once
 * more than updateInterval seconds of real time have passed, it divides the count by the elapsed
 * time, writes the result to textFPS and restarts the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class _About_S : MonoBehaviour
{
    // Variables
    public Text textWWW;
    public Text textUnderLine;
    public Text textFPS;

    public Text textAbout;
    public Text textBanQan;
    public Text textSupport;
    public Text textAssit;
    public Text textFrame;



    public float updateInterval = 0.5F;

    private double lastInterval;
    private int frames = 0;
    private float fps;
    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
        ChangeLanguage();
    }

    void Update()
    {
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow > lastInterval + updateInterval)
        {
            // For example, 30 frames over 0.6 seconds gives 50, shown as "50帧/秒".
            fps = (float)(frames / (timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;
            textFPS.text = this.fps.ToString("#0帧/秒");
        }
    }

    public void ChangeLanguage()
    {
        textAbout.text = "关于";
        textBanQan.text = "版权";
        textSupport.text = "技术支持：示例甲工作室";
        textAssit.text = "文字辅助：示例乙研究所";
        textFrame.text = "框架搭建：示例丙工作室";
    }
}
