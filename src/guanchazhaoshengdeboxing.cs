/*
 * Plays one of two sounds when the fork or foam model is clicked and traces a waveform for it on a
 * LineRenderer. buttonclick1 (fork, sound 0) and buttonclick2 (foam, sound 1) reset the scene
 * through JianChe and choose the data set by setting soundNo and num, then rewind count.
 * FixedUpdate reads one sample per physics step from child num of dataTra and appends two points
 * to the line. The four scaling arrays are indexed by soundNo, so each needs at least two entries.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 通过观察实验，探究声音的产生的发展规律
/// </summary>
public partial class guanchazhaoshengdeboxing : MonoBehaviour
{
    Vector3 initChuiZiPosition, initPaoMoPosition, previousPosition;
    /// <summary>
    /// 音叉
    /// </summary>
    public Transform chuzi, yingcha, paomo;
    /// <summary>
    /// 实验需要的声音
    /// </summary>
    public AudioClip[] theSound;
    /// <summary>
    /// 示波器上每hengxiangjiange[soundNo]的距离一个画线点
    /// </summary>
    public float[] hengxiangjiange;
    /// <summary>
    /// 当前示波器的数据范围
    /// </summary>
    public float[] zongxiangfangdabili;
    /// <summary>
    /// 当前示波器的纵坐标位置
    /// </summary>
    public float[] zongxiangzhongjian;
    /// <summary>
    /// 当前画线起点位置
    /// </summary>
    public float[] hengxiangqidian;
    /// <summary>
    /// 当前画线点的数量
    /// </summary>
    public int lineIndex;
    /// <summary>
    /// 设置当前画线
    /// </summary>
    LineRenderer line;
    /// <summary>
    /// 采用哪个示波器的数据（共2个数据）
    /// </summary>
    int soundNo = 0;
    /// <summary>
    /// 正式数据的音频源
    /// </summary>
    AudioSource MusicSources;
    /// <summary>
    /// 数据点
    /// </summary>
    public int count;
    /// <summary>
    /// 数据
    /// </summary>
    public Transform dataTra;
    /// <summary>
    /// 实验次数
    /// </summary>
    public int num = 0;
    public Text textBtn1, textBtn2;
    private void Start()
    {
        // The Lab3D scene fields must be filled before iniTCamrea, which applies them to Main
        // Camera.
        Lab3D.titleNamePY = "guanchazhaoshengdeboxing";
        Lab3D.currentSceneName = "G01_B_CGZSBX";
        Lab3D.currentSceneTitleName = "观察声生成的波形"; 
        Lab3D.currentSceneNotesName = "guanchazhaoshengdeboxing";

        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 1f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0000f, 0.4500f, -0.8000f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0000f, 0.3000f, 0.0000f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        initChuiZiPosition = chuzi.position;
        initPaoMoPosition = paomo.position;

        line = transform.GetComponent<LineRenderer>();
        MusicSources = GetComponent<AudioSource>();

        previousPosition = new Vector3();
        // Until a click rewinds it, FixedUpdate reads sample 399 of data set 0.
        count = 399;
        ChangeLanguage();

    }
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray mGetRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit mRayHit;
            if (Physics.Raycast(mGetRay, out mRayHit))
            {
                // The fork model plays sound 1; the foam root, Echelle_Support_05 and paomo_xian
                // all play sound 2.
                if (mRayHit.collider.name == "FORK_handpose")
                {
                    buttonclick1();
                }
                else if (mRayHit.collider.transform.root.name == "paomo")
                {
                    buttonclick2();
                }
                else if (mRayHit.collider.name == "Echelle_Support_05")
                {
                    buttonclick2();
                }
                else if (mRayHit.collider.name == "paomo_xian")
                {
                    buttonclick2();
                }
            }
        }
    }
    /// <summary>
    /// 因为画线放在了FixedUpdate中，所以要在这里给FixedDeltaTime赋值才起作用
    /// </summary>
    void FixedUpdate()
    {
        // Set on every physics step; at 0.015 s the trace advances about 66 samples per second.
        Time.fixedDeltaTime = 0.015f;
        // dataTra needs a child at index num that itself has a child at index count.
        Vector3 tmp = dataTra.GetChild(num).GetChild(count).localPosition;
        // At or below the threshold count does not advance, so the same sample is read on every
        // step and the trace stops growing until a click rewinds count.
        if (tmp.y > 0.00050)  //因为数据是坐标，这里规定大于0.0005时才画线
        {
            // Each sample adds two points, so lineIndex stays even here.
            line.positionCount = lineIndex + 2;

            // x advances hengxiangjiange/100 per point, shifted by hengxiangqidian; with spacing
            // 0.5 and start 0.2, lineIndex 10 gives 10*0.5/100-0.2 = -0.15.
            previousPosition.x = lineIndex * hengxiangjiange[soundNo] / 100 - hengxiangqidian[soundNo];
            // The sample is scaled by zongxiangfangdabili/64 around zongxiangzhongjian; the next
            // point uses -y, so the line zigzags symmetrically above and below the centre.
            previousPosition.y = tmp.y / 64 * zongxiangfangdabili[soundNo] + zongxiangzhongjian[soundNo];
            previousPosition.z = -0.001f;
            line.SetPosition(lineIndex, previousPosition);//设置画线
            lineIndex++;

            previousPosition.x = lineIndex * hengxiangjiange[soundNo] / 100 - hengxiangqidian[soundNo];
            previousPosition.y = -tmp.y / 64 * zongxiangfangdabili[soundNo] + zongxiangzhongjian[soundNo];
            line.SetPosition(lineIndex, previousPosition);
            lineIndex++;

            count++;
        }
        
    }
    /// <summary>
    /// 点击了‘声音1’按钮
    /// </summary>
    public void buttonclick1()
    {
        // Runs first so playback stops and the line and models reset before the new trace begins.
        JianChe();
        iTween.PunchRotation(chuzi.gameObject, new Vector3(0, 0, -30), 0.2f);
        iTween.ShakeRotation(yingcha.gameObject, new Vector3(0, 0, 1), 1f);

        MusicSources.volume = 1f;
        soundNo = 0;
        MusicSources.PlayOneShot(theSound[soundNo]);

        // Restarts reading at the first sample of data set 0, matching soundNo 0.
        count = 0;
        num = 0;
    }
    /// <summary>
    /// 点击了‘声音2’按钮
    /// </summary>
    public void buttonclick2()
    {
        JianChe();
        iTween.ShakePosition(paomo.gameObject, new Vector3(0.05f, 0,0 ), 2.5f);

        MusicSources.volume = 1f;
        soundNo = 1;
        MusicSources.PlayOneShot(theSound[soundNo]);

        count = 0;
        // num 1 selects the second child of dataTra, paired with soundNo 1.
        num = 1;
    }
    private void JianChe()
    {
        if (MusicSources.isPlaying)
        {
            MusicSources.Stop();
        }
        // The old points stay in the LineRenderer until the next drawn sample sets positionCount
        // back to 2.
        lineIndex = 0;
        chuzi.position = initChuiZiPosition;
        // Rotation returns to identity, not to a stored starting rotation.
        chuzi.rotation = Quaternion.identity;
        paomo.position = initPaoMoPosition;
    }
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        // LoadLanguages must run before these lookups; the second button reads key 0220_pao_mo.
        textBtn1.text = Lab3D.languagesDic["guanchazhaoshengdeboxing.cs-1"];

        textBtn2.text = Lab3D.languagesDic["0220_pao_mo"];
    }
}
