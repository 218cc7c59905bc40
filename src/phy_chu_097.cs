/*
 * Draws a decaying trace on a LineRenderer, one point per fixed step, and keeps a per-frame total
 * of the audio spectrum. A caller sets height and heightSpeed and resets lineIndex to start a new
 * trace. FixedUpdate then lowers height toward zero and appends points until 82 exist, after which
 * only the last point moves.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class phy_chu_097 : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so other scripts can reach this component through it only after Start has run.
    /// </summary>
    public static phy_chu_097 instance;
    #region 公共变量
    public Transform chuzi;
    public Transform yingcha;
    public Transform paomo;
    public AudioClip[] theSound;
    public float[] hengxiangjiange;
    public float[] zongxiangfangdabili;
    public float[] zongxiangzhongjian;
    public float[] hengxiangqidian;
    public int lineIndex;
    #endregion
    #region 私有变量
    private LineRenderer line;
    private int soundNo;
    private Vector3 previousPosition;
    private Vector3 initPaoMoPosition, initChuiZiPosition;
    #endregion
    #region 多个频率交叉的保护膜有关的变量
    public float height;
    public float heightSpeed;
    public float hengXiangJianGe;
    public float hengXiangQiDian;
    public float all;
    private int isClick;

    #endregion
    #region Start方法
    /// <summary>
    /// Start方法
    /// </summary>
    void Start()
    {
        instance = this;
        previousPosition = new Vector3();
        initPaoMoPosition = paomo.position;
        initChuiZiPosition = chuzi.position;
        line = this.transform.GetComponent<LineRenderer>();
    }
    #endregion

    #region Update方法
    /// <summary>
    /// Update方法
    /// </summary>
    void Update()
    {
        // Sums 128 bins of channel 0 into all; all is reset to zero first, so it holds only the
        // current frame's total.
        float[] spectrum = AudioListener.GetSpectrumData(128, 0, FFTWindow.BlackmanHarris);
        all = 0f;
        for (int i = 0; i < spectrum.Length; i++)
        {
            all += spectrum[i];
        }
    }
    #endregion

    #region FixedUpdate方法
    /// <summary>
    /// FixedUpdate方法
    /// </summary>
    void FixedUpdate()
    {
        // Sets the physics step to 10 ms on every step, so consecutive points are 0.01 s apart.
        Time.fixedDeltaTime = 0.01f;
        if (height > 0)
        {
            // With heightSpeed 1.2, height falls by 0.0096 per step, so a start of 0.6 reaches
            // zero after 63 steps, about 0.63 s.
            height -= 0.008f * heightSpeed;
            previousPosition.z = -0.001f;
            previousPosition.y = (-height * zongxiangfangdabili[soundNo] + zongxiangzhongjian[soundNo])*2;
            // Points are added while lineIndex is at most 80, giving at most 82 positions (0 to
            // 81); x grows by 1.1 × hengXiangJianGe per point.
            if (lineIndex <= 80)
            {
                lineIndex++;
                line.positionCount = lineIndex + 1;
                previousPosition.x = lineIndex * hengXiangJianGe * 1.1f + hengXiangQiDian;
                line.SetPosition(lineIndex, previousPosition);
                return;
            }
            else
            {
                line.SetPosition(lineIndex, previousPosition);
                return;
            }

        }
        else
        {
            // Clamps any overshoot below zero, so the trace settles at twice zongxiangzhongjian
            // for the current soundNo.
            height = 0;
            previousPosition.z = -0.001f;
            previousPosition.y = (height * zongxiangfangdabili[soundNo] + zongxiangzhongjian[soundNo])*2;
            if (lineIndex <= 80)
            {
                lineIndex++;
                line.positionCount = lineIndex + 1;
                previousPosition.x = lineIndex * hengXiangJianGe * 1.1f + hengXiangQiDian;
                line.SetPosition(lineIndex, previousPosition);
                return;
            }
            else
            {
                line.SetPosition(lineIndex, previousPosition);
                return;
            }
        }
    }
    #endregion
}
