/*
 * Sets up the valve adjustment scene and turns linked pipe pieces into a tilt or pressure value.
 * `Start` fills in the `Lab3D` titles, notes and camera, then registers `instance`. Each `Update`
 * walks the `linkobj` chain from each of the four sockets and compares the total with a value
 * taken from `lml` and `lmr`. `click` reloads the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class ganggangdepinghetiaojian : MonoBehaviour
{
    /// <summary>
    /// Start-of-scene local positions of `lml` and `lmr` and world position of `thc`, captured in
    /// `Start`.
    /// </summary>
    Vector3 yslml, yslmr, ysthc;
    private float ml, mr;

    private float mlm;

    private float jd;

    public ganggandepinghentiaojian_gz gzl1, gzl2, gzl3, gzl4;

    public ganggandepinghetiaojian_thc thc;

    public static ganggangdepinghetiaojian instance;

    public ganggangdepinghentiaojian_gm gm1, gm2, gm3;

    public Transform lml, lmr;

    private void Start()
    {
        Lab3D.currentSceneName = "自动水泵-管管阀门调节";
        Lab3D.currentSceneTitleName = "视频教程：自动上水的阀门调节方式";
        Lab3D.currentSceneNotesName = "①：点击上阀和下阀，所有管道的水压都会跟着变化\n②：左边管的压力较大，该侧外观凸起更多";

        yslml = lml.localPosition;
        yslmr = lmr.localPosition;

        Lab3D.titleNamePY = "管管阀门";

        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.35f, 0f);

        instance = this;

        ysthc = thc.transform.position;

        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

    }

   

    private void Update()
    {
        ml = 0;

        // Each linked piece adds a weight of 0.196 times the socket's number (1 to 4), so chains
        // are weighted by socket.
        Transform a = gzl1.linkobj;
        while (a)
        {
            ml += 0.19600001f;
            a = a.GetComponent<ganggandepinghentiaojian_gz>().linkobj;
        }
        a = gzl2.linkobj;
        while (a)
        {
            ml += 0.39200002f;
            a = a.GetComponent<ganggandepinghentiaojian_gz>().linkobj;
        }
        a = gzl3.linkobj;
        while (a)
        {
            ml += 0.58800006f;
            a = a.GetComponent<ganggandepinghentiaojian_gz>().linkobj;
        }
        a = gzl4.linkobj;
        while (a)
        {
            ml += 0.78400004f;
            a = a.GetComponent<ganggandepinghentiaojian_gz>().linkobj;
        }

        Vector3 p1 = lml.position;

        float r1 = p1.x;

        Vector3 p2 = lmr.position;

        float r2 = p2.x;

        
        float r = r1 + r2 ;
        // Example: two pieces on `gzl2` give `ml` = 0.784; `lml.x` + `lmr.x` = 0.05 gives `mlm` =
        // 0.5, and `jd` = (0.784 − 0.5) × 25 = 7.1 degrees.
        mlm = r * 10;

        jd = (ml - mlm) *25;

        thc.mlm = mlm;

        // With `thc.b` set, the difference goes to `thc` instead of tilting this object about z.
        if (thc.b)
        {
            thc.m = ml - mlm;
        }
        else
        {
            iTween.RotateUpdate(gameObject, new Vector3(0f, 0f, jd), 0.5f);
        }
    }

    public void click()
    {
        // Reloading the active scene resets every piece and link.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
