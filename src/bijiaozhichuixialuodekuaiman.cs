/*
 * Runs a scene that builds two objects from rings of prefab pieces and then drops them side by
 * side, timing each fall. Start records the objects' rotations, spawns the pieces and wires the
 * speed slider and desk collider. Update plays a one-second build animation once a build object is
 * clicked, then swaps the pieces for the real objects. FixedUpdate advances the timer, moves each
 * released object along a fixed-acceleration curve, and keeps the two heights locked while either
 * is dragged. The button and slider handlers switch the shared flags (IsMade, isRelease, isPause,
 * isTimeZC1/2) that FixedUpdate reads.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Rendering;


/// <summary>
/// Layer 8 on gmeZCP1/2 and gmeZhiZhui1/2 is treated as "clicked or dragged by the mouse";
/// mouseState 0 clears it again in FixedUpdate.
/// </summary>
public class bijiaozhichuixialuodekuaiman : MonoBehaviour {
    public Transform prefab;
    public Transform gmeZhiZhui1;
    public Transform gmeZhiZhui2;
    public GameObject gmeZCP1;
    public GameObject gmeZCP2;
    public MeshCollider mesh1;
    public MeshCollider mesh2;
    public Text txt;
    /// <summary>
    /// True while a drag is writing sliderHigh, so HighSliderOnValueChange can ignore its own echo.
    /// </summary>
    private bool IsMoveByPlayer;
    public GameObject gmeBtnMake; //点击开始
    public Slider sliderHigh; //滑块
    private Transform[] zicui1;  //自粗数组
    private Transform[] zicui2;  //自粗数组
    public bool IsStartMake;
    public bool IsMade;
    public bool bbb;
    public bool isRelease; 
    /// <summary>
    /// Build animation progress, from 0 to 1 over about one second of frame time; clamped at 1 when
    /// the build finishes.
    /// </summary>
    private float blf;
    public bool isTime;
    public bool isTimeZC1;
    public bool isTimeZC2;
    /// <summary>
    /// Elapsed fall time, scaled by playScale; it drives both the displayed value and the fall
    /// distance.
    /// </summary>
    private float time;
    private Quaternion Rota1;//记录棍子原始Quaternion
    private Quaternion Rota2;
    public TextMesh textmesh1; //显示下落时间的text
    public TextMesh textmesh2;
    public bool isPause;
    public Text textRelease; //开始or暂停的text
    public Text playText; //动画速度的text
    public Slider playSlider; //动画速度的slider
    private float playScale; //动画速度的倍率

    /// <summary>
    /// Per-object acceleration used in y = start - 0.5 * speedAdd * time², so a larger value makes
    /// that object fall faster.
    /// </summary>
    public float speedAdd1;
    public float speedAdd2;
    public float rotateSpeed;

    /// <summary>
    /// Heights captured at release; each fall is measured from these.
    /// </summary>
    private float onAwakePosY1;
    private float onAwakePosY2;
    public Rigidbody rigid1;
    public Rigidbody rigid2;

    public GameObject gmeShadow1;
    public GameObject gmeShadow2;

    private GameObject gmeDeskTop;


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Start () {
        // Saved so ResetState can restore the exact starting orientation after a drop has spun the
        // objects.
        Rota1 = gmeZhiZhui1.GetComponent<Transform>().rotation;
        Rota2 = gmeZhiZhui2.GetComponent<Transform>().rotation;
        gmeZhiZhui1.gameObject.SetActive(false);
        gmeZhiZhui2.gameObject.SetActive(false);

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.35f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new UnityEngine.Color(80/255f,80/255f,80/255f,1);
        Lab3D.currentSceneName = "CSGruanjian3";
        Lab3D.currentSceneTitleName = "bijiaozhichuixialuodekuaiman";
        Lab3D.currentSceneNotesName = "bijiaozhichuixialuodekuaiman";
        Lab3D.titleNamePY = "bijiaozhichuixialuodekuaiman";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(),1);

        // 90 pieces for object 1 and 80 for object 2, each turned 3.6° more around y than the one
        // before, so the rings first span 324° and 288°.
        zicui1 = new Transform[90]; //组数组赋值新值
        zicui2 = new Transform[80]; //组数组赋值新值
        for (int i = 0; i < 90; i++) //循环赋值,生成组圈
        {
            zicui1[i] = UnityEngine.Object.Instantiate(prefab, new Vector3(-0.3f, 0.01f, 0), Quaternion.Euler(90, 90 + 3.6f * i, 90));
            zicui1[i].GetComponent<Renderer>().shadowCastingMode = ShadowCastingMode.On;
        }
        for (int i = 0; i < 80; i++) //循环赋值,生成组圈
        {
            zicui2[i] = UnityEngine.Object.Instantiate(prefab, new Vector3(0.3f, 0.01f, 0), Quaternion.Euler(90, 3.6f * i + 90, 90));
            zicui2[i].GetComponent<Renderer>().shadowCastingMode = ShadowCastingMode.On;
        }

        rigid1 = gmeZhiZhui1.GetComponent<Rigidbody>();
        rigid2 = gmeZhiZhui2.GetComponent<Rigidbody>();
        mesh1 = gmeZhiZhui1.GetComponent<MeshCollider>();
        mesh2 = gmeZhiZhui2.GetComponent<MeshCollider>();

        playSlider.onValueChanged.AddListener(PlaySliderOnValueChange);
        // Called once by hand so playScale and its label match the slider's initial value before
        // it is first moved.
        PlaySliderOnValueChange(playSlider.value);

        gmeDeskTop = GameObject.Find("自由落体/desk").transform.GetChild(0).gameObject;
        // The desk top gets a frozen, gravity-free Rigidbody so OnColliderCtrl089 can receive
        // collisions; it is handed this script to report back to.
        gmeDeskTop.AddComponent<Rigidbody>();
        gmeDeskTop.AddComponent<OnColliderCtrl089>();
        gmeDeskTop.GetComponent<Rigidbody>().useGravity = false;
        gmeDeskTop.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        gmeDeskTop.GetComponent<OnColliderCtrl089>().script = this;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    // Update is called once per frame
    public void Update () {
        //点击制作的物体时开始制作
        if (Lab3D.mouseState == 1 && IsStartMake == false && (gmeZCP1.layer == 8 || gmeZCP2.layer == 8))
        {
            buttonclick();
            gmeZCP1.layer = 0;
            gmeZCP2.layer = 0;
            gmeZCP1.SetActive(false);
            gmeZCP2.SetActive(false);
            ShowLine.UseObj = null;
        }
        if (IsStartMake == false)
        {
            return;
        }
        // blf is never reset after the build, so the animation runs only once per scene load.
        blf += 1f * Time.deltaTime;
        // On finishing, the pieces are swapped for the real objects; Unity destroys objects at the
        // end of the frame, so the rotation loops below can still touch the pieces this frame.
        if (blf > 1f)
        {
            IsStartMake = false;
            blf = 1;
            for (int i = 0; i < 90; i++)
            {
                Destroy(zicui1[i].gameObject);
            }
            for (int i = 0; i < 80; i++)
            {
                Destroy(zicui2[i].gameObject);
            }
            gmeZhiZhui1.gameObject.SetActive(true);
            gmeZhiZhui2.gameObject.SetActive(true);
            IsMade = true;
        }
        for (int i = 0; i < 90; i++) //循环赋值,生成组圈
        {
            // The fraction 0.9 (324 of 360°) sets both the final tilt, asin(0.9) ≈ 64.2° converted
            // from radians, and the spacing: at blf 0 it is 4 * 0.9 = 3.6° per piece, matching
            // Start, and at blf 1 it is 4°, so 90 pieces close a full 360°.
            zicui1[i].rotation = Quaternion.Euler(90 + Mathf.Asin(0.9f) * 57.29578f * blf, 90 + i * 4 * (0.9f + blf * 0.1f), 90);
        }
        for (int i = 0; i < 80; i++) //循环赋值,生成组圈
        {
            // Same scheme with 0.8: spacing goes from 4.5 * 0.8 = 3.6° to 4.5°, so 80 pieces also
            // close 360°, with a final tilt of asin(0.8) ≈ 53.1°.
            zicui2[i].rotation = Quaternion.Euler(90 + Mathf.Asin(0.8f) * 57.29578f * blf, 90 + i * 4.5f * (0.8f + blf * 0.2f), 90);
        }
	}


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void FixedUpdate()
    {
        // A 0.01 s physics step sets how often time and the fall positions update.
        Time.fixedDeltaTime = 0.01f;
        if (isTime == true && isPause == false)
        {
            // Inside FixedUpdate Time.deltaTime is the fixed step, so each step adds 0.01 *
            // playScale; a speed of 0 freezes both the clock and the fall.
            time += Time.deltaTime * playScale;
            if (isTimeZC1)
            {
                textmesh1.text = time.ToString("0.0") + "<unit>";
            }
            if (isTimeZC2)
            {
                textmesh2.text = time.ToString("0.0") + "<unit>";
            }
            // The clock stops only when both objects have landed, so each label shows its own
            // landing time.
            if (!isTimeZC1 && !isTimeZC2)
            {
                isTime = false;
            }
        }

        if (isRelease == true && isPause == false)
        {
            if (isTimeZC1)
            {
                if (gmeZhiZhui1.transform.position.y >= 0)   //沿坐标向下移动
                {
                    // Position is set from time instead of integrated; e.g. speedAdd1 = 2 and time
                    // = 0.5 gives a drop of 0.5 * 2 * 0.25 = 0.25 below the start height.
                    gmeZhiZhui1.position = new Vector3(gmeZhiZhui1.position.x, onAwakePosY1 - 0.5f * speedAdd1 * time * time, gmeZhiZhui1.position.z);
                }
                else
                {
                    isTimeZC1 = false;
                }
                // Random.Range with ints returns -1, 0 or 1, so each step turns the object by a
                // random direction or not at all.
                gmeZhiZhui1.Rotate(Vector3.up, Time.deltaTime * playScale * rotateSpeed * UnityEngine.Random.Range(-1, 2), Space.Self);
            }
            else
            {
                // Once object 1 has landed it is left to Rigidbody gravity.
                rigid1.useGravity = true;
            }
            if (isTimeZC2)
            {
                if (gmeZhiZhui2.transform.position.y >= 0)
                {
                    gmeZhiZhui2.position = new Vector3(gmeZhiZhui2.position.x, onAwakePosY2 - 0.5f * speedAdd2 * time * time, gmeZhiZhui2.position.z);
                }
                else
                {
                    isTimeZC2 = false;
                }
                gmeZhiZhui2.Rotate(Vector3.up, Time.deltaTime * playScale * rotateSpeed * UnityEngine.Random.Range(-1, 2), Space.Self);
            }
            else
            {
                rigid2.useGravity = true;
            }
            // Both landed: the release ends and the button text goes back to its start label.
            if (!isTimeZC1 && !isTimeZC2)
            {
                isRelease = false;
                textRelease.text = "开始";
                rigid1.useGravity = true;
            }
        }

        // After a drop (bbb), grabbing either object restores the pre-drop physics state before
        // the drag continues.
        if (Lab3D.mouseState == 1 && bbb == true && (gmeZhiZhui1.gameObject.layer == 8 || gmeZhiZhui2.gameObject.layer == 8))
        {
            ResetState();
        }
        if (gmeZhiZhui1.gameObject.layer == 8)   //拖动第一个物体
        {
            IsMoveByPlayer = true;
            sliderHigh.value = gmeZhiZhui1.transform.position.y;
            // Dragging one object copies its height to the slider and to the other object, so both
            // always start a drop from the same height.
            gmeZhiZhui2.transform.position = new Vector3(gmeZhiZhui2.transform.position.x, gmeZhiZhui1.transform.position.y, gmeZhiZhui2.transform.position.z);
            gmeShadow1.SetActive(false);
            gmeShadow2.SetActive(false);
            if (rigid1.useGravity)
            {
                ResetState();
            }
        }
        if (gmeZhiZhui2.gameObject.layer == 8)   //拖动第二个物体
        {
            IsMoveByPlayer = true;
            sliderHigh.value = gmeZhiZhui2.transform.position.y;
            gmeZhiZhui1.transform.position = new Vector3(gmeZhiZhui1.transform.position.x, gmeZhiZhui2.transform.position.y, gmeZhiZhui1.transform.position.z);
            gmeShadow1.SetActive(false);
            gmeShadow2.SetActive(false);
            if (rigid2.useGravity)
            {
                ResetState();
            }
        }
        if (Lab3D.mouseState == 0)
        {
            IsMoveByPlayer = false;
            gmeZhiZhui1.gameObject.layer = 0;
            gmeZhiZhui2.gameObject.layer = 0;
        }
        // The time labels follow each object's height, at z = 0.
        textmesh1.transform.position = new Vector3(textmesh1.transform.position.x, gmeZhiZhui1.transform.position.y, 0); //字跟随物体高度
        textmesh2.transform.position = new Vector3(textmesh2.transform.position.x, gmeZhiZhui2.transform.position.y, 0);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    //首先是点击绿色开始按钮开始制作
    public void buttonclick() //button click
    {
        // The build can start only once; later calls just hide the button and show the height
        // slider.
        if (IsStartMake == false && IsMade == false)
        {
            IsStartMake = true;
        }
        gmeBtnMake.SetActive(false);      //按钮不可见
        sliderHigh.gameObject.SetActive(true);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void HighSliderOnValueChange(){
        // Ignores slider changes made by a drag, which already positions both objects.
        if (IsMoveByPlayer == true)
        {
            return;
        }
        //滑块被动作用时需要关闭按键和摄像机旋转
        Lab3D.isMouseCtrlButton = true;
        // Nothing to move before the build has finished.
        if (IsMade == false)
        {
            return;
        }
        if (rigid1.useGravity == true)
        {
            ResetState();
        }
        isTime = false;
        isRelease = false;
        textRelease.text = "开始";
        textmesh1.text = string.Empty;
        textmesh2.text = string.Empty;
        // Both objects go to the slider height, upright at 270° x, kinematic and still, with
        // timers and labels cleared, ready for the next release.
        gmeZhiZhui1.transform.position = new Vector3(gmeZhiZhui1.position.x, sliderHigh.value, gmeZhiZhui1.position.z);
        gmeZhiZhui2.transform.position = new Vector3(gmeZhiZhui2.position.x, sliderHigh.value, gmeZhiZhui2.position.z);
        gmeZhiZhui1.transform.localEulerAngles = new Vector3(270, 0, 0);
        gmeZhiZhui2.transform.localEulerAngles = new Vector3(270, 0, 0);
        gmeShadow1.SetActive(false);
        gmeShadow2.SetActive(false);
        rigid1.isKinematic = true;
        rigid2.isKinematic = true;
        rigid1.useGravity = false;
        rigid2.useGravity = false;
        rigid1.velocity = Vector3.zero;
        rigid2.velocity = Vector3.zero;
        isTimeZC2 = false;
        isTimeZC1 = false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void buttonclick2() //点击释放按键
    {
        if (isRelease == false)
        {
            // Release needs object 1 at 0.05 or higher; object 2 is kept at the same height by the
            // drag and slider handlers.
            if (gmeZhiZhui1.position.y >= 0.05f)
            {
                isRelease = true;
                bbb = true;
                isTime = true;
                time = 0;
                isTimeZC2 = true;
                isTimeZC1 = true;
                // Start heights are recorded here because FixedUpdate computes each new position
                // from them.
                onAwakePosY1 = gmeZhiZhui1.transform.position.y;
                onAwakePosY2 = gmeZhiZhui2.transform.position.y;
                // The shadows are left at the release points to mark where the fall began.
                gmeShadow1.transform.position = gmeZhiZhui1.transform.position;
                gmeShadow2.transform.position = gmeZhiZhui2.transform.position;
                gmeShadow1.SetActive(true);
                gmeShadow2.SetActive(true);
                textRelease.text = "暂停";
                rigid1.WakeUp();
                rigid2.WakeUp();
                rigid1.isKinematic = false;
                rigid2.isKinematic = false;
                rigid1.useGravity = true;
                rigid2.useGravity = true;
            }
        }
        else
        {
            // While released, the button toggles pause; FixedUpdate stops the clock and motion
            // while isPause is set, and both bodies are put to sleep.
            isPause = !isPause;
            textRelease.text = !isPause ? "暂停" : "释放";
            rigid1.Sleep();
            rigid2.Sleep();
        }
    } 
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
   
    public void ResetState(){
        rigid1.isKinematic = true;
        rigid2.isKinematic = true;
        rigid1.useGravity = false;
        rigid2.useGravity = false;
        isTimeZC2 = false;
        isTimeZC1 = false;
        rigid1.velocity = Vector3.zero;
        rigid2.velocity = Vector3.zero;
        gmeZhiZhui1.GetComponent<Transform>().rotation = Rota1;
        gmeZhiZhui2.GetComponent<Transform>().rotation = Rota2;
        bbb = false;
        isRelease = false;
        isPause = false;
        textmesh1.text = string.Empty;
        textmesh2.text = string.Empty;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    //重新加载场景
    public void buttonclick3()
    {
        // Reloads the active scene, which rebuilds everything from Start, including the one-time
        // build.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PlaySliderOnValueChange(float value){
        playText.text = "速度：" + value.ToString("0.0");
        // Rounds the speed to one decimal through the same format as the label, e.g. 1.26 gives
        // "1.3" and playScale 1.3.
        playScale = float.Parse(value.ToString("0.0"));
    }


}
