/*
 * Runs a static-electricity scene: a rod touches a trigger, attaches to a holder and releases
 * charges, and bringing a conducting rod near a sphere drives field lines and leaf angles. Start
 * fills the charge lists from gmeDianHeParent and loads the labels. Update releases one charge
 * every 0.2 seconds while the rod is attached. FixedUpdate measures the gap between sphere A and
 * T2, advances the field-line walkers and opens the leaves. Once charging has begun and the leaves
 * sit between the two spheres, it spawns the wave charges and eases the leaves back. show toggles
 * every charge and line together, so objects spawned later must be registered for it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The static instance is assigned in Start, so other scripts can reach it only after this
/// component's Start has run.
/// </summary>
public class Phy_chu_039_liu : MonoBehaviour
{
    //======================= 220112 =================================
    public static Phy_chu_039_liu instance;//获取实例化

    //锅
    public Transform T1;

    //导热棒
    public Transform T2;
    //导热棒金属铁片
    public GameObject p1;
    //导热棒金属铁片
    public GameObject p2;
    //导线铁片
    public GameObject p3;
    public GameObject p4;
    //金属棒
    public Phy_Chu_039_JS JinShuBang;
    //磨擦棒
    public mocabangzi039 mcbang;

    //是否已经拾取了磨擦棒
    public bool IsHaveBoLiBang;

    //是否在进行代电发点
    public bool IsDaiDian;

    //点核点击后，是否让点核动
    public bool Isd;

    public int StateL; //是否点燃左
    public int StateR; //是否点燃右

    float BTime; //点核时间
    float BNum;  //点核速度

    public float LNum; //左
    public float RNum; //右
    //======================= 220321 =================================
    float dis;                      //分离距离
    /// <summary>
    /// Offset along the spline for each spawned wave charge; it grows by 0.03 per copy, so its
    /// starting value shifts the whole train.
    /// </summary>
    public float perSpace;             //每次间隔时间
    /// <summary>
    /// Stops Update from releasing charges once it is true; only returnRandomInt writes it.
    /// </summary>
    public bool isAlldianhe;        //点核是否全部发射
    /// <summary>
    /// Countdown in seconds until the next charge is released; Update resets it to 0.2 after each
    /// release.
    /// </summary>
    public float perTime;              //发射下一个的时间

    //初始化时的对应点
    public GameObject pointMiddle;
    //验电器球体A
    public GameObject gmeYanDianQiSphereA;
    //验电器球体B
    public GameObject gmeYanDianQiSphereB;
    //验电器上铁片
    public GameObject gmeR;
    //验电器下铁片
    public GameObject gmeL;
    //是否显示
    public bool isShow;


    //呈现开关
    public GameObject gmeObjStay;
    //标签
    public Text textShow;
    public Text textReset;

    //电荷父物体
    public GameObject gmeDianHeParent;
    //场线父物体
    public GameObject gmeParentA2;
    public GameObject gmeParentB2;

    //是否运动开始标签
    bool isAllowMove;
    /// <summary>
    /// Set once when the leaves fall between the spheres; it blocks a second spawn, starts the leaf
    /// easing and lets show reach the spawned copies.
    /// </summary>
    bool isAllowMoveB;
    bool isStartNear;
    //原始场线物体
    public GameObject gmeCP000_1;
    public GameObject gmeCP000_2;
    public GameObject gmeCP000_3;
    public GameObject gmeCP000_4;

    //改变大小时跟随物体
    public GameObject gmeFollow1;
    public GameObject gmeFollow2;
    public GameObject gmeFollow3;
    public GameObject gmeFollow4;
    //改变大小时跟随物体B线
    public GameObject gmeCP000B1;
    public GameObject gmeCP000B2;
    public GameObject gmeCP005B1;
    public GameObject gmeCP005B2;
    public GameObject gmeFollowB1;
    public GameObject gmeFollowB2;

    //挂载移动方式
    public SplineWalkerDistance walker1;
    public SplineWalkerDistance walker2;
    public SplineWalkerDistance walker3;
    public SplineWalkerDistance walker4;
    //波动电荷挂载移动方式
    public SplineWalkerDistance walkerB1;
    public SplineWalkerDistance walkerB2;

    //右下角目标物体
    public GameObject gmeTargetFu1;
    public GameObject gmeTargetFu2;

    //电荷正面
    public List<GameObject> listDianHeZheng;
    //电荷副面
    public List<MeshRenderer> listDianHeFu;

    //改变点的位置大小
    public List<GameObject> listPos;

    //赋值电荷到验电器内
    public List<GameObject> listDianHeInYanDianQi;

    //复制后电荷副面
    List<GameObject> listCopyDianHeFu = new List<GameObject>();

    //更换语言
    string strLanguage1;
    string strLanguage2;
    /// <summary>
    /// Sets up the camera and scene text on Lab3D before ChangeLanguage runs, because
    /// ChangeLanguage loads its table by currentSceneName.
    /// </summary>
    private void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.25f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.currentSceneName = "物理実験/8C31.6摩擦起電";
        Lab3D.currentSceneTitleName = "静電気の放電";
        Lab3D.currentSceneNotesName = "静電気放電';\r\n1.物を持ち上げて、箔電気に近づけます — 物が金属棒の場合は、左の手で上部の絶縁部分を持ちます。\r\n2. 手で包装棒を持ち、包装棒を抜き終わって地面に置き、包装棒の表面とPVCの間に電極を入れます — 動力発生ヘッドのバネの間にあります(図18 PVCまたはポリマーは接地電極)。\r\n3. PVCが地面と接触しているように、箔が開くことを観察し続け、物体が徐々に遠ざかる — 近づくと箔の開口部が大きくなることが見られます。金属バンド上の正電荷は、PVCロケット側の負電荷が動的電荷に反発して金属ロケット箔の両端を押し開いた後、開口部を大きくし、金属ロケットの脚の正電荷を押し開いて、金属ロケット箔が互いに開くようにします。PVCまたは動力生成システムに沿った静電力があります。\r\n4. PVCを地面から持ち上げると、金属箔の指を広げるという現象が観察できます。';\r\n '静電気の放電' に翻訳";
        Lab3D.titleNamePY = "phy_chap8_experiment_1";

        Lab3D.labScene.iniTCamrea(GameObject.Find("CameraPivot1").GetComponent<Camera>(), 1);

        // Each child of gmeDianHeParent must have at least two children: child 0 is the front
        // charge and child 1 carries the MeshRenderer for the back charge. The two lists stay
        // index-aligned.
        for (int i = 0; i < gmeDianHeParent.transform.childCount; i++)
        {
            listDianHeFu.Add(gmeDianHeParent.transform.GetChild(i).GetChild(1).GetComponent<MeshRenderer>());
            listDianHeZheng.Add(gmeDianHeParent.transform.GetChild(i).GetChild(0).gameObject);
        }

        instance = this;

        // Leaves the label on strLanguage2, the text that show pairs with isShow being false.
        ChangeLanguage();
    }
    private void Update()
    {
        //未附着到磨擦棒时不发射点核
        if (transform.parent == null) return;
        //点核已全部发射
        if (isAlldianhe) return;
        // Only runs after OnTriggerEnter has parented this object to the holder and while
        // isAlldianhe is false. At most one charge is released per 0.2-second tick.
        perTime -= Time.deltaTime;
        if (perTime <= 0)
        {
            perTime = 0.2f;
            for (int i = 0; i < listDianHeFu.Count; i++)
            {
                // This scan only checks that some back charge still has a parent, which
                // returnRandomInt needs so that its loop ends. The break limits each tick to one
                // charge.
                if (listDianHeFu[i].transform.parent != null)
                {
                    //调取随机数
                    Movedianhe dianhe = listDianHeFu[returnRandomInt()].GetComponent<Movedianhe>();
                    // The start point is pointMiddle with x and z jittered by up to ±0.02 and y
                    // unchanged.
                    dianhe.onStart(new Vector3(Random.Range(pointMiddle.transform.position.x - 0.02f, pointMiddle.transform.position.x + 0.02f), pointMiddle.transform.position.y, Random.Range(pointMiddle.transform.position.z - 0.02f, pointMiddle.transform.position.z + 0.02f)));
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Runs every physics step, so the fixed MoveTowards steps below are per step and not per
    /// second.
    /// </summary>
    private void FixedUpdate()
    {
        //验电器与导热棒之间的距离
        dis = Vector3.Distance(gmeYanDianQiSphereA.transform.position, T2.transform.position);
        if (!IsDaiDian && IsHaveBoLiBang)
        {
            // Closeness is (0.03 − dis) × 2000, which ranges from 0 to 60. For example, at dis =
            // 0.02 the value is 20, so walkers 1–3 move forward and walker 4 does not.
            if (dis <= 0.03f)
            {
                isStartNear = true;
                //按靠近程度依次让场线前进
                walker1.Forward = (0.03f - dis) * 2000 >= 0;
                walker2.Forward = (0.03f - dis) * 2000 >= 10;
                walker3.Forward = (0.03f - dis) * 2000 >= 18;
                walker4.Forward = (0.03f - dis) * 2000 >= 25;
                //足够靠近时开始代电
                if ((0.03f - dis) * 2000 >= 25)
                {
                    // Reached at dis ≤ 0.0175, when the value is 25 or more. Because the enclosing
                    // check needs IsDaiDian to be false, the walkers and leaves are not touched by
                    // this block again.
                    IsDaiDian = true;
                    walker1.enabled = false;
                    walker2.enabled = false;
                    walker3.enabled = false;
                    walker4.enabled = false;
                    // Disabling the walkers stops their spline motion. Reparenting them under
                    // gmeDianHeParent lets the code below slide them freely to the listPos
                    // targets.
                    walker1.transform.SetParent(gmeDianHeParent.transform);
                    walker2.transform.SetParent(gmeDianHeParent.transform);
                    walker3.transform.SetParent(gmeDianHeParent.transform);
                    walker4.transform.SetParent(gmeDianHeParent.transform);
                }
                if (IsDaiDian)
                {
                    //将铁片最大角度偏转
                    p1.transform.localEulerAngles = new Vector3(0, 0, 30);
                    p2.transform.localEulerAngles = new Vector3(0, 0, -30);
                }
                else
                {
                    //按距离偏转铁片
                    p1.transform.localEulerAngles = new Vector3(0, 0, (0.03f - dis) * 2000);
                    // Mirrors p1 so the two leaves open symmetrically. At value 20, p1 is at 20°
                    // and p2 at −20°.
                    p2.transform.localEulerAngles = new Vector3(0, 0, -p1.transform.localEulerAngles.z);
                }
            }
            else
            {
                // Leaving the 0.03 range before charging rewinds all four walkers to distance 0
                // and closes the leaves. Moving back and forth therefore replays the build-up from
                // the start.
                isStartNear = false;
                //恢复到最开始的状态
                walker1.Forward = false;
                walker2.Forward = false;
                walker3.Forward = false;
                walker4.Forward = false;
                walker1.Distance = 0;
                walker2.Distance = 0;
                walker3.Distance = 0;
                walker4.Distance = 0;
                p1.transform.localEulerAngles = Vector3.zero;
                p2.transform.localEulerAngles = Vector3.zero;
            }
        }
        //场线跟随
        gmeCP000_1.transform.position = gmeFollow1.transform.position;
        // These positions are copied every step, including before charging starts, so the line end
        // points track their follow objects. The two B lines reuse follow objects 2 and 4.
        gmeCP000_2.transform.position = gmeFollow2.transform.position;
        gmeCP000_3.transform.position = gmeFollow3.transform.position;
        gmeCP000_4.transform.position = gmeFollow4.transform.position;
        gmeCP000B1.transform.position = gmeFollowB1.transform.position;
        gmeCP000B2.transform.position = gmeFollowB2.transform.position;
        gmeCP005B1.transform.position = gmeFollow2.transform.position;
        gmeCP005B2.transform.position = gmeFollow4.transform.position;
        //代电后场线移动到目标位置
        if (IsDaiDian && !isAllowMove)
        {
            // Each walker moves 0.0015 units per step toward its listPos entry, and its scale
            // moves 0.003 per step toward that entry's scale.
            walker1.transform.position = Vector3.MoveTowards(walker1.transform.position, listPos[0].transform.position, 0.0015f);
            walker2.transform.position = Vector3.MoveTowards(walker2.transform.position, listPos[1].transform.position, 0.0015f);
            walker3.transform.position = Vector3.MoveTowards(walker3.transform.position, listPos[2].transform.position, 0.0015f);
            walker4.transform.position = Vector3.MoveTowards(walker4.transform.position, listPos[3].transform.position, 0.0015f);

            //固定尺寸偏移
            walker1.transform.localScale = Vector3.MoveTowards(walker1.transform.localScale, listPos[0].transform.localScale, 0.003f);
            walker2.transform.localScale = Vector3.MoveTowards(walker2.transform.localScale, listPos[1].transform.localScale, 0.003f);
            walker3.transform.localScale = Vector3.MoveTowards(walker3.transform.localScale, listPos[2].transform.localScale, 0.003f);
            walker4.transform.localScale = Vector3.MoveTowards(walker4.transform.localScale, listPos[3].transform.localScale, 0.003f);

            // The test reads listPos indices 0, 2, 4 and 6, so listPos must hold at least seven
            // entries. Movement stops only once all four equalities hold.
            if (walker1.transform.position == listPos[0].transform.position
                && walker2.transform.position == listPos[2].transform.position
                && walker3.transform.position == listPos[4].transform.position
                && walker4.transform.position == listPos[6].transform.position)
            {
                isAllowMove = true;
            }
        }
        //铁片逐渐回落
        if (isAllowMoveB)
        {
            // Steps of 0.05° per physics step. p2 starts at −30°, which Unity reports as 330, and
            // it eases toward 345, the same angle as −15°. Going from 30 to 15 takes 300 steps.
            p1.transform.localEulerAngles = Vector3.MoveTowards(p1.transform.localEulerAngles, new Vector3(0, 0, 15), 0.05f);
            p2.transform.localEulerAngles = Vector3.MoveTowards(p2.transform.localEulerAngles, new Vector3(0, 0, 345), 0.05f);
            p3.transform.localEulerAngles = Vector3.MoveTowards(p3.transform.localEulerAngles, new Vector3(0, 0, 15), 0.05f);
            p4.transform.localEulerAngles = Vector3.MoveTowards(p4.transform.localEulerAngles, new Vector3(0, 0, 345), 0.05f);
        }
        // Spawning is considered only with mouseState 0, after charging, and before the first
        // spawn.
        if (Lab3D.mouseState != 0) return;
        if (isAllowMoveB) return;
        if (!IsDaiDian) return;
        //铁片位于两球体之间时复制波动电荷
        if (gmeR.transform.position.x >= gmeYanDianQiSphereB.transform.position.x && gmeL.transform.position.x <= gmeYanDianQiSphereA.transform.position.x)
        {
            // Set before the loop, so the ten-pair spawn happens exactly once per scene load.
            isAllowMoveB = true;
            for (int i = 0; i < 10; i++)
            {
                // Each pass clones walkerB1 and walkerB2 under their own parents, which gives 20
                // copies. With perSpace starting at 0, the B1 copies take 0, 0.06 … 0.54 and the
                // B2 copies take 0.03, 0.09 … 0.57.
                GameObject copy = Instantiate(walkerB1.gameObject);
                copy.transform.parent = walkerB1.transform.parent;
                copy.transform.localScale = walkerB1.transform.localScale;
                //开始动态显示
                copy.GetComponent<SplineWalkerDistance>().enabled = true;
                //修改电荷位置
                copy.GetComponent<SplineWalkerDistance>().InitialDistance = perSpace;
                //修改电荷行进时间
                copy.GetComponent<SplineWalkerDistance>().Speed = 0.12f;
                // The copies take the current isShow, so they match whatever show last set.
                copy.transform.GetChild(0).gameObject.SetActive(isShow);
                copy.GetComponent<MeshRenderer>().enabled = isShow;
                // Kept so that show can toggle the copies later.
                listCopyDianHeFu.Add(copy);
                perSpace += 0.03f;

                GameObject copy2 = Instantiate(walkerB2.gameObject);
                copy2.transform.parent = walkerB2.transform.parent;
                copy2.transform.localScale = walkerB2.transform.localScale;
                copy2.GetComponent<SplineWalkerDistance>().enabled = true;
                copy2.GetComponent<SplineWalkerDistance>().InitialDistance = perSpace;
                copy2.GetComponent<SplineWalkerDistance>().Speed = 0.12f;
                copy2.transform.GetChild(0).gameObject.SetActive(isShow);
                copy2.GetComponent<MeshRenderer>().enabled = isShow;
                listCopyDianHeFu.Add(copy2);
                perSpace += 0.03f;
            }
        }
    }
    //碰到磨擦棒后附着到磨擦棒上
    private void OnTriggerEnter(Collider other)
    {
        //如果已经拾取磨擦棒则不执行下面的磨擦流程
        if (IsHaveBoLiBang) return;



        // Only a collider named "帮铺" triggers the attach. It is skipped while the holder object is
        // already active, so an active holder is never given a second rod.
        if (other.name == "帮铺") //帮铺层
        {
            if (mcbang.gameObject.activeSelf)
            {
                return;
            }
            // Clears ShowLine.UseObj before the parent changes.
            ShowLine.UseObj = null;

            // The holder receives the attach time, and after this block the object sits at the
            // holder's origin with zero rotation.
            mcbang.timetmp = Time.realtimeSinceStartup;

            //帮宝棒与手指连接父物体
            transform.SetParent(mcbang.transform);
            transform.localPosition = Vector3.zero;
            //修改PVC的layer，使其不再附着手
            gameObject.layer = 0;


            //赋值到绑定脚本mocabangzi039
            mcbang.bangbang = transform;
            mcbang.gameObject.SetActive(true);


            BNum = 50f;
            transform.localEulerAngles = Vector3.zero;

            // Once this is true, further triggers are ignored and FixedUpdate starts checking the
            // distance.
            IsHaveBoLiBang = true;
        }
    }
    //切换电荷及场线的显示
    public void show()
    {
        // Every display element follows this flag, so it flips once and each part copies it.
        isShow = !isShow;
        //修改文本提示语
        textShow.text = isShow ? strLanguage1 : strLanguage2;
        gmeParentA2.SetActive(isShow);
        gmeParentB2.SetActive(isShow);
        for (int i = 0; i < listDianHeZheng.Count; i++)
        {
            listDianHeZheng[i].SetActive(isShow);
        }
        for (int i = 0; i < listDianHeFu.Count; i++)
        {
            listDianHeFu[i].enabled = isShow;
            listDianHeFu[i].transform.GetChild(0).gameObject.SetActive(isShow);
        }
        walker1.GetComponent<MeshRenderer>().enabled = isShow;
        walker2.GetComponent<MeshRenderer>().enabled = isShow;
        walker3.GetComponent<MeshRenderer>().enabled = isShow;
        walker4.GetComponent<MeshRenderer>().enabled = isShow;
        walker1.transform.GetChild(0).gameObject.SetActive(isShow);
        walker2.transform.GetChild(0).gameObject.SetActive(isShow);
        walker3.transform.GetChild(0).gameObject.SetActive(isShow);
        walker4.transform.GetChild(0).gameObject.SetActive(isShow);
        walkerB1.GetComponent<MeshRenderer>().enabled = isShow;
        walkerB2.GetComponent<MeshRenderer>().enabled = isShow;
        // gmeTargetFu1, gmeTargetFu2 and the copies are handled only after the spawn. A toggle
        // made before that is picked up by the copies through isShow when they are created.
        if (isAllowMoveB)
        {
            gmeTargetFu1.GetComponent<MeshRenderer>().enabled = isShow;
            gmeTargetFu1.transform.GetChild(0).gameObject.SetActive(isShow);
            gmeTargetFu2.GetComponent<MeshRenderer>().enabled = isShow;
            gmeTargetFu2.transform.GetChild(0).gameObject.SetActive(isShow);
            for (int i = 0; i < listCopyDianHeFu.Count; i++)
            {
                listCopyDianHeFu[i].GetComponent<MeshRenderer>().enabled = isShow;
                listCopyDianHeFu[i].transform.GetChild(0).gameObject.SetActive(isShow);
            }
        }
        for (int i = 0; i < listDianHeInYanDianQi.Count; i++)
        {
            listDianHeInYanDianQi[i].SetActive(isShow);
        }
    }
    //重新加载场景
    public void buttonclick()
    {
        // Reloading the active scene resets all flags and lists and reruns Start.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    //返回随机数
    public int returnRandomInt()
    {
        // Rerolls until it finds a back charge that still has a parent. If none has a parent, this
        // loop does not end, so the caller must make sure one exists first.
        int a = Random.Range(0, listDianHeFu.Count);
        while (listDianHeFu[a].transform.parent == null)
        {
            a = Random.Range(0, listDianHeFu.Count);
        }
        // Sets isAlldianhe from whether any entry still has a parent, then returns the index
        // already chosen.
        for (int i = 0; i < listDianHeFu.Count; i++)
        {
            if (listDianHeFu[i].transform.parent != null)
            {
                isAlldianhe = false;
                return a;
            }
        }
        isAlldianhe = true;
        return a;
    }
    //更新对应的语言
    public void ChangeLanguage()
    {
        // Loads the table for the scene name set in Start, so it must run after that assignment.
        // The string keys must exist in languagesDic.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        strLanguage2 = Lab3D.languagesDic["1476"];
        strLanguage1 = Lab3D.languagesDic["1473"];
        // Uses the label for isShow being false, with strLanguage1 kept for the toggled state.
        textShow.text = strLanguage2;
        textReset.text = Lab3D.languagesDic["1460"];
    }
}
