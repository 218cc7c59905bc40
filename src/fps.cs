/*
 * Measures frame rate as the frames counted over each window of at least half a second of real
 * time, and draws it at the top centre of the screen.
 */
using UnityEngine;

public class fps : MonoBehaviour {

    private float m_lastupdatashowtime;
    private float m_updatashowdeltatime = 0.5f;
    private int m_frameupdata;
    private float m_fps;                        //FPS
   

    private void Awake()
    {
        // A value of -1 lets the platform's default frame rate apply instead of a fixed cap.
        Application.targetFrameRate = -1;
    }
    void Start()
    {
        m_lastupdatashowtime = Time.realtimeSinceStartup;
    }


    void Update()
    {
        m_frameupdata++;
        
        if (Time.realtimeSinceStartup - m_lastupdatashowtime >= m_updatashowdeltatime)
        {
            // For example, 30 frames over 0.5 s gives 60. realtimeSinceStartup ignores timeScale.
            m_fps = m_frameupdata / (Time.realtimeSinceStartup - m_lastupdatashowtime);
            m_frameupdata = 0;
            m_lastupdatashowtime = Time.realtimeSinceStartup;
        }
    }
    private void OnGUI()
    {
        GUIStyle bb = new GUIStyle();
        bb.normal.textColor = new Color(0.1f, 0.1f, 0.1f, 0.012f);
        GUI.Label(new Rect(Screen.width / 2, 0, 100, 100), "FPS: " + m_fps.ToString("f2"));
    }

}
