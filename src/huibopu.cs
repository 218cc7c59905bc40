using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class huibopu : MonoBehaviour { 

    public float hengxiangjiange;//设置波线横向间隔
    public float zongxiangfangdabili;//设置波线纵向放大比例
    public float zongxiangzhongjian;//设置波线纵向中间，与动画位置进行修正
    public float hengxiangqidian;//设置波线起点
    /// <summary>
    /// Static, so all instances share this count; Start resets it when the scene loads.
    /// </summary>
    public static int lineIndex = 0;
    LineRenderer line;
    Vector3 previousPosition;



    void Start()
    {  
       line = GetComponent<LineRenderer>();
       previousPosition = new Vector3(0, 0, 0);
       lineIndex = 0;
        
    }

    void Update()
    {
        float[] spectrum = AudioListener.GetSpectrumData(128, 0, FFTWindow.BlackmanHarris);
        float goDown = 0;
        for (int n = 0; n < 64; n++)
        {
            goDown += spectrum[n];
        }

        
        if(goDown >0.0005)
        {
            line.SetVertexCount(lineIndex +1);
             // Advances from the previous point by this frame's Time.deltaTime, so x never moves
             // backwards relative to earlier points.
             previousPosition.x = lineIndex == 0 ? -hengxiangqidian : previousPosition.x + hengxiangjiange*Time.deltaTime;
             // Mean of the 64 low bins; the next point mirrors it below zongxiangzhongjian.
             previousPosition.y = goDown/64*zongxiangfangdabili+zongxiangzhongjian;
             previousPosition.z = -0.001f;
             line.SetPosition(lineIndex,previousPosition);
             lineIndex++;

            line.SetVertexCount(lineIndex +1);
             previousPosition.x += hengxiangjiange*Time.deltaTime;
             previousPosition.y = -goDown/64*zongxiangfangdabili+zongxiangzhongjian;
             line.SetPosition(lineIndex,previousPosition);
             lineIndex++;
        }
        
    }

    public void buttonclick1()
  {
      
  }
     
 
    }
