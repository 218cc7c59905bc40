/*
 * Lets a slider tilt the object and turns the tilt into a strength value. A button click swings
 * the object back. When the swing ends, the sound plays at that strength and the trace on
 * phy_chu_097 restarts with a matching height. Start only fills Lab3D scene settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class tanjiushengyingdeqiangruoyushengmeyingsuyouguan : MonoBehaviour
{
    #region 公共变量

    public AudioClip theSound;
    public Slider sd;

    #endregion
    #region 私有变量
    /// <summary>
    /// True while the click tween runs, which stops Update from applying the slider.
    /// </summary>
    private bool b;
    private float qd;
    public phy_chu_097 gb;
    #endregion
    #region Start方法
    /// <summary>
    /// Start方法
    /// </summary>
    void Start()
    {
        Lab3D.titleNamePY = "tanjiushengyingdeqiangruoyushengmeyingsuyouguan";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.3f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.currentSceneName = "phy_chu_097";
        Lab3D.currentSceneTitleName = "探究声音强弱与声源振动振幅的关系";
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1);
        Lab3D.currentSceneNotesName = "phy_chu_097-notes";

    }
    #endregion

    #region Update方法
    /// <summary>
    /// Update方法
    /// </summary>
    void Update()
    {
        if (!b)
        {
            transform.rotation = Quaternion.Euler(0, 0, 360 - sd.value);
            // Strength falls linearly with the slider's distance from zero: 0 gives 1, ±20 gives
            // 0.6, ±50 gives 0.
            qd = (50f - Mathf.Abs(sd.value)) / 50f;
        }
    }
    #endregion
    #region 按钮链接方法
    /// <summary>
    /// 按钮链接方法
    /// </summary>
    public void buttonclick()
    {
        // fun is called when this 0.25 s rotation to local z 255 ends.
        iTween.RotateTo(gameObject, iTween.Hash("z", 255f, "time", 0.25f, "easetype", "liner", "islocal", true, "delay", 0.0f, "oncomplete", "fun"));
        // Restarts the trace from its first point.
        gb.lineIndex = 0;
        b = true;

    }
    #endregion
    #region 私有方法fun
    /// <summary>
    /// 私有方法fun
    /// </summary>
    private void fun()
    {
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().volume = qd;
        phy_chu_097.instance.height = 0.6f * qd;
        // Equals 0.6 + height, so qd 1 gives height 0.6 and speed 1.2, while qd 0.5 gives 0.3 and
        // 0.9.
        phy_chu_097.instance.heightSpeed = 1.2f - (0.6f - phy_chu_097.instance.height);
        GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().PlayOneShot(theSound);
        // Gives slider control back to Update.
        b = false;
    }
    #endregion
}
