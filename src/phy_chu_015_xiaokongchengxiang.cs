/*
 * Each physics step rescales and shifts a particle system by how far this object is from
 * transTong, relative to their distance at Start. It also moves two pairs of line control points
 * and two arrow objects onto straight lines, using work to extend each line to a given x. Start
 * must fill the baseline fields and language strings before FixedUpdate and the two UI toggles use
 * them. TextTheory and Light are public toggles that swap visible objects and label text.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_chu_015_xiaokongchengxiang : MonoBehaviour
{
	public Transform huomiao;                                //粒子的终点
	public Transform gmeLaZhu;                               //粒子的起点
	public ParticleSystem xiang;                             //粒子
	public Transform transXiang;                             //粒子
	public Transform transTong;                              //桶
	/// <summary>
	/// Baseline distance from this object to transTong, taken once in Start.
	/// </summary>
	float jl;
	/// <summary>
	/// Baseline particle start size, taken once in Start.
	/// </summary>
	float ss;
	/// <summary>
	/// Baseline y of the particle system, taken once in Start.
	/// </summary>
	float yys;
	
	bool IsShowTheory;                                            //显示理论折射光线
	public Text textTheory;                                       //timer测试文本
	public Text textLight;  
    public GameObject gmeSphereUp;
    public GameObject gmeSphereDown;
    public GameObject gmeSphereDonut;
    public GameObject gmeSpherePlane;
    public GameObject gmeLine1CP000;
    public GameObject gmeLine1CP001;
    public GameObject gmeLine1CP002;
    public GameObject gmeLine2CP000;
    public GameObject gmeLine2CP001;
    public GameObject gmeLine2CP002;
    public MeshRenderer meshLine1;
    public MeshRenderer meshLine2;
    public GameObject gmeCylinder01;
    public GameObject gmeCylinder01TM;
    public GameObject gmeLight;
    GameObject gmeLight2;
    public GameObject gmeJianTouPos;
    public GameObject gmeJianTou1;
    public GameObject gmeJianTou2;
    public Light lightLaZhu;
     public GameObject gmeAllParent;
    string strLanguage1;
    string strLanguage2;
    string strLanguage3;
    string strLanguage4;
	// Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public phy_chu_015_xiaokongchengxiang()
    {
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Start ()
    {
        if (true)
        {
            // These scene-wide camera, background and title values are stored on Lab3D before
            // iniTCamrea is called with the camera named Main Camera (eye).
            Lab3D.labScene.initCameraPosition1 = new Vector3(-0.01f, 0.4154f, -0.8f);
            Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.01f, 0.33f, 0f);
            Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
            Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);
            Lab3D.currentSceneName = "phy_chu_015_xiaokongchengxiang";
            Lab3D.currentSceneTitleName = "chengxiangyuanli";
            Lab3D.currentSceneNotesName = "chengxiangyuanli";
            Lab3D.titleNamePY = "phy_chu_015_xiaokongchengxiang";
            Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera (eye)").GetComponent<Camera>(), 1);
        }
        // This baseline distance is later divided by the current distance, so a current distance
        // of zero gives an infinite size.
        jl = Vector3.Distance(transform.position, transTong.position);
        ss = xiang.startSize;
        yys = xiang.transform.position.y;
        ChangeLanguage();
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void FixedUpdate()
    {
        // The size shrinks as the distance grows. If the current distance d equals jl, the size is
        // ss/1.1. If d is 2·jl, it is ss/2.2.
        xiang.startSize = ss * jl / (Vector3.Distance(transform.position, transTong.position) * 1.1f);
        //赋值粒子数组
        ParticleSystem.Particle[] arr = new ParticleSystem.Particle[xiang.particleCount];
        //获取粒子系统粒子
        xiang.GetParticles(arr);
        int i = 0;
        while (i<arr.Length)
        {
            //修改粒子的大小
            arr[i].size = xiang.startSize;
            i++;
        }
        xiang.SetParticles(arr, arr.Length);
        // The y drops as the distance grows. At d = jl it is yys − 0.01. At d = 2·jl it is yys −
        // 0.1·0.5 − 0.01 = yys − 0.06.
        xiang.transform.position = new Vector3(transXiang.position.x,
            yys - 0.1f * (1f - jl / Vector3.Distance(transform.position, transTong.position)) - 0.01f,
            xiang.transform.position.z);

        // Both lines start at their own sphere and pass through the shared donut point. Their
        // third point is then extended to the plane's x.
        gmeLine1CP000.transform.position = gmeSphereUp.transform.position;
        gmeLine2CP000.transform.position = gmeSphereDown.transform.position;
        gmeLine1CP001.transform.position = gmeSphereDonut.transform.position;
        gmeLine2CP001.transform.position = gmeSphereDonut.transform.position;
        Transform gmeTF = gmeLine1CP002.transform;
        gmeTF.position=new Vector3(gmeSpherePlane.transform.position.x,
            work(gmeLine1CP000.transform.position,gmeLine1CP001.transform.position,gmeSpherePlane.transform.position.x),
            gmeSpherePlane.transform.position.z);
        Transform gmeTF2 = gmeLine2CP002.transform;
        gmeTF2.position = new Vector3(gmeSpherePlane.transform.position.x,
           work(gmeLine2CP000.transform.position, gmeLine2CP001.transform.position, gmeSpherePlane.transform.position.x),
            gmeSpherePlane.transform.position.z);
        Transform gmeTF3 = gmeJianTou1.transform;
        gmeTF3.position =new Vector3(gmeJianTouPos.transform.position.x,
            work(gmeLine1CP000.transform.position, gmeLine1CP001.transform.position, gmeJianTouPos.transform.position.x),
           gmeJianTouPos.transform.position.z);
        // The arrow faces along the line from the donut point toward the upper sphere.
        gmeJianTou1.transform.forward = gmeLine1CP000.transform.position - gmeLine1CP001.transform.position;
        Transform gmeTF4 = gmeJianTou2.transform;
        gmeTF4.position = new Vector3(gmeJianTouPos.transform.position.x,
            work(gmeLine2CP000.transform.position, gmeLine2CP001.transform.position, gmeJianTouPos.transform.position.x),
            gmeJianTouPos.transform.position.z);
        gmeJianTou2.transform.forward = gmeLine2CP000.transform.position - gmeLine2CP001.transform.position;
    }

    //显示隐藏理论光线
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TextTheory()
    {
        IsShowTheory = !IsShowTheory;
        // Text 4 shows while the theory lines are visible, and text 3 shows otherwise.
        textTheory.text = IsShowTheory?strLanguage4:strLanguage3;
        // The two cylinder objects swap in step with the line meshes.
        gmeCylinder01.SetActive(!IsShowTheory);
        gmeCylinder01TM.SetActive(IsShowTheory);
        meshLine1.enabled = IsShowTheory;
        meshLine2.enabled = IsShowTheory;
    }

    //点击光源，文字效果
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Light()
    {
        gmeLight.SetActive(!gmeLight.activeSelf);
        if (gmeLight2 == null)
        {
            // The object is found by name only once and then cached. If either name is absent, the
            // lookup fails here.
            gmeLight2 = GameObject.Find("tiaomugongguang").transform.Find("Huo_Yan_07").gameObject;
        }
        gmeLight2.SetActive(gmeLight.activeSelf);
        textLight.text = gmeLight.activeSelf ? strLanguage1 : strLanguage2;
        if (gmeLight.activeSelf)
        {
            // The intensity is 1 while the light object is on and 1.6 while it is off.
            lightLaZhu.intensity = 1f;
        }
        else
        {
            lightLaZhu.intensity = 1.6f;
        }
    }

    //工作
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public float work(Vector3 P1, Vector3 P2, float x)
    {
        // This returns the y at x on the line through P1 and P2, using only their x and y.
        // Example: P1=(0,0), P2=(1,2), x=3 gives −(2·3)/(0−1) = 6. If P1.x equals P2.x, the float
        // division by zero gives an infinite or NaN result.
        return -((P2.y - P1.y) * x + (P2.x * P1.y - P1.x * P2.y)) / (P1.x - P2.x);

    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        // All four keys are read right after loading. The labels are then reset to the texts for
        // theory hidden and light on.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        strLanguage1 = Lab3D.languagesDic["GuangYuan1"];
        strLanguage2 = Lab3D.languagesDic["GuangYuan2"];
        strLanguage3 = Lab3D.languagesDic["LiLunZheSheGuangXian1"];
        strLanguage4 = Lab3D.languagesDic["LiLunZheSheGuangXian2"];
        textTheory.text = strLanguage3;
        textLight.text = strLanguage1;
    }

}
