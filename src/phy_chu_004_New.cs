/*
 * Runs a Unity scene in which an egg is placed in a container, water is poured in from a cup, and
 * salt is shaken in from a bag while a glass rod spins. Each frame, Update checks the egg and the
 * draggable salt and cup objects. Layer 8 together with mouseState 1 marks an object being
 * dragged, and releasing it inside an x range calls the same methods as the salt and water
 * buttons. Coroutines animate the bag, the pouring cup and the rising water. They share state
 * through jiDanH (the egg's target height), yeMianH (the surface height), isBalance and
 * isJiaShuiing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_chu_004_New : MonoBehaviour
{
    public Text jiaYanButtonText;
    public Transform yanDai;//盐袋
    public Transform boLiBang;//玻璃棒
    public Transform jiDan;//鸡蛋
    public Transform shuiScale;
    public float yanDaiMoveSpeed;
    public float rotationSpeed; //玻璃棒旋转速度
    public float flowSpeed;//流动速度
    public float jiDanH; //鸡蛋高度
    public float yeMianH; //液面高
    public float waterYScale;
    public float waterTargetScale;
    public float waterSpeed;//水位上升、下降速度
    public bool isFirstJiaYan;//是否为首次加盐
    public bool isMoveUp;//盐袋升降
    public bool isJiaYaning;//盐袋加盐中
    public bool isJiaShuiing;//加水中
    public ParticleSystem particle;
    public ParticleSystem.MainModule particleMain;
    public bool isJiDanIn;//鸡蛋是否已放入
    public bool isBalance;//是否完成加盐
    public bool canSaYan;//检测到加盐
    public bool canJiaShui;//检测到加水
    public Material waterMat;
    public Rigidbody rigidJiDan;
    public Transform shiYanTra;
    public Transform shuiBeiTra;
    public Transform shuiBeiScale;
    public float xSpeed;//倒水速度
    public float ySpeed;
    public float zSpeed;
    public float zMoveSpeed;
    private bool isLate;
    private float startTime;
    /// <summary>
    /// Start places the down position 0.05 units below the bag's starting position.
    /// </summary>
    private Vector3 yanDaiUpPos, yanDaiDownPos;//盐袋升降位置
    private Vector3 yanResetPos;
    public ParticleSystem particleShuiLiu;
    private ParticleSystem.MainModule particleMainShuiLiu;
    public Text textAddWater;//加水按钮
    public Text textBtnReset;//重制按钮
    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.0f, 0.14f, -0.48f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.0f, 0.14f, 0.0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        // Dividing by 255 gives a grey of about 0.31 with alpha 1.
        Lab3D.labScene.backGroundColor1 = new Color(80f, 80f, 80f, 255f) / 255.0f;
        Lab3D.currentSceneName = "physics_4_chu";
        Lab3D.currentSceneTitleName = "介质极化";
        Lab3D.currentSceneNotesName = "华";
        Lab3D.titleNamePY = "hua";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        // Runs after currentSceneName is set, because ChangeLanguage loads the language dictionary
        // by that name.
        ChangeLanguage();
        yanDaiUpPos = yanDai.position;
        yanDaiDownPos = yanDaiUpPos + Vector3.down * 0.05f;
        isFirstJiaYan = true;
        particleMain = particle.main;
        #region REAL_AIR
        particleMainShuiLiu = particleShuiLiu.main;
        // Starting surface height 0.04 matches the scale-to-height formula in Update at scale
        // 0.02.
        yeMianH = 0.04f;
        waterYScale = 0.025f;
        waterTargetScale = 0.02f;
        yanResetPos = shiYanTra.position;
        #endregion
    }
    void Update()
    {
        #region REAL_AIR
        // When released with its x within ±0.015 of the centre, the egg counts as placed, and its
        // collider turns solid so it rests in the container.
        if (Lab3D.mouseState != 1 && jiDan.position.x < 0.015f && jiDan.position.x > -0.015f && !isJiDanIn)
        {
            isJiDanIn = true;
            jiDan.GetComponent<CapsuleCollider>().isTrigger = false;
        }
        else if (Lab3D.mouseState != 1 && !isJiDanIn && ((jiDan.position.x > 0.015f && jiDan.position.x < 0.05f) || (jiDan.position.x > -0.06f && jiDan.position.x < -0.015f)))
        {
            // A near miss, from 0.015 to 0.05 or from -0.06 to -0.015, snaps to x = 0 and z = 0.
            jiDan.position = new Vector3(0, jiDan.position.y, 0);
            isJiDanIn = true;
            jiDan.GetComponent<CapsuleCollider>().isTrigger = false;
        }
        else if (jiDan.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // While dragged, the egg's collider is a trigger so it can pass through the container
            // walls.
            jiDan.GetComponent<CapsuleCollider>().isTrigger = true;
        }
        else if (Lab3D.mouseState != 1)
        {
            jiDan.gameObject.layer = 0;
        }
        if (isJiDanIn)
        {
            // Floor clamp: a placed egg below 0.01 is lifted to 0.019, the same height
            // OnClickJiaShuiButton sets as jiDanH; an unplaced egg goes to 0.0141407.
            if (jiDan.position.y < 0.01f)
            {
                jiDan.position = new Vector3(jiDan.position.x, 0.019f, jiDan.position.z);
            }
        }
        else if (jiDan.position.y < 0.01f)
        {
            jiDan.GetComponent<CapsuleCollider>().isTrigger = false;
            jiDan.position = new Vector3(jiDan.position.x, 0.0141407f, jiDan.position.z);
        }
        if (isBalance)
        {
            // Once balanced, the egg moves at flowSpeed toward jiDanH but never aims more than
            // 0.01 above the surface.
            if (jiDanH > yeMianH + 0.01f)
            {
                jiDan.position = Vector3.MoveTowards(jiDan.position, new Vector3(jiDan.position.x, yeMianH + 0.01f, jiDan.position.z), Time.deltaTime * flowSpeed);
            }
            else
            {
                jiDan.position = Vector3.MoveTowards(jiDan.position, new Vector3(jiDan.position.x, jiDanH, jiDan.position.z), Time.deltaTime * flowSpeed);
            }
        }
        if (isJiaShuiing)
        {
            waterYScale = Mathf.MoveTowards(waterYScale, waterTargetScale, Time.deltaTime * waterSpeed);
            shuiScale.localScale = new Vector3(shuiScale.localScale.x, waterYScale, shuiScale.localScale.z);
            // Maps scale to height linearly: 0.02 gives 0.04, and the full 0.045 gives 0.04 +
            // 0.025 / 0.035 × 0.065 ≈ 0.0864.
            yeMianH = 0.04f + (waterYScale - 0.02f) / 0.035f * 0.065f;
            // Exact equality is reached because MoveTowards returns the target itself once it is
            // within one step.
            if (waterYScale == waterTargetScale)
            {
                isJiaShuiing = false;
            }
        }
        // Clearing the vertical velocity every frame leaves the egg's height to the position
        // writes above.
        rigidJiDan.velocity = new Vector3(rigidJiDan.velocity.x, 0f, rigidJiDan.velocity.z);
        // canSaYan records whether the dragged salt was last seen within |x| < 0.1; on the first
        // frame after release that flag fires the salt action once and clears itself.
        if (shiYanTra.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            if (shiYanTra.position.x < 0.1f && shiYanTra.position.x > -0.1f)
            {
                canSaYan = true;
            }
            else
            {
                canSaYan = false;
            }
        }
        else if (canSaYan)
        {
            canSaYan = false;
            OnClickJiaYanButton();
        }
        // Same release check for the cup, with an accepted x range of -0.05 to 0.1.
        if (shuiBeiTra.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            if (shuiBeiTra.position.x > -0.05f && shuiBeiTra.position.x < 0.1f)
            {
                canJiaShui = true;
            }
            else
            {
                canJiaShui = false;
            }
        }
        else if (canJiaShui)
        {
            canJiaShui = false;
            OnClickJiaShuiButton();
        }
        if (isLate)
        {
            // startTime begins at its default and drops by 1 / 5.1 per second, shortening the
            // stream particles' lifetime.
            startTime -= Time.deltaTime / 5.1f;
            particleMainShuiLiu.startLifetime = startTime;
        }
        #endregion
    }
    public void OnClickJiaYanButton()
    {
        #region REAL_AIR
        // No salting once the egg's target is already at or above the surface.
        if (jiDanH >= yeMianH)
        {
            return;
        }
        if (!isJiaYaning && isJiDanIn)
        {
            shiYanTra.gameObject.SetActive(false);
            isJiaYaning = true;
            isMoveUp = false;
            yanDai.gameObject.SetActive(true);
            // The first salting after Start or after pouring runs 8 bag cycles, which sets
            // isBalance. Later saltings run 4 cycles, and Wait recomputes the target height.
            if (isFirstJiaYan)
            {
                isFirstJiaYan = false;
                StartCoroutine(YanDaiMove(8));
            }
            else
            {
                StartCoroutine(YanDaiMove(4));
                StartCoroutine(Wait());
            }
        }
        else if (!isJiDanIn)
        {
            // The egg is not placed yet: show the hint, return the salt object to its start and
            // hide the hint after 4 seconds.
            TiShiCtrl.instance.TiShiMessageSet(Lab3D.languagesDic["hHint"]);
            shiYanTra.position = yanResetPos;
            StopCoroutine(SetTiShiFalse());
            StartCoroutine(SetTiShiFalse());
        }
        #endregion
    }

    public void OnClickJiaShuiButton()
    {
        #region REAL_AIR
        if (isJiaShuiing)
        {
            return;
        }
        // DaoShui raises waterTargetScale to 0.045, after which pouring cannot start again; the
        // cup's collider is also disabled.
        if (waterTargetScale < 0.045f)
        {
            // Resets the egg's target to its resting height, so after pouring the egg needs fresh
            // salting to rise.
            jiDanH = 0.019f;
            StartCoroutine(DaoShui());
            StartCoroutine(lateShuiLiu());
            shuiBeiTra.GetComponent<BoxCollider>().enabled = false;
        }
        #endregion
    }

    /// <summary>
    /// One second after a 4-cycle salting, picks a new target. For example, after an 8-cycle
    /// salting jiDanH is 0.03, and with a full pour yeMianH ≈ 0.0864 ≥ 0.05, so jiDanH becomes
    /// 0.0764. Without that prior salting, a shallow surface such as 0.04 gives a target 0.01 above
    /// it, 0.05.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1);
        if (jiDanH == 0.03f)
        {
            if (yeMianH < 0.05f)
            {
                jiDanH = yeMianH;
            }
            else
            {
                jiDanH = yeMianH - 0.01f;
            }
        }
        else
        {
            if (yeMianH < 0.05f)
            {
                jiDanH = yeMianH + 0.01f;
            }
            else
            {
                jiDanH = yeMianH;
            }
        }
    }
    IEnumerator SetTiShiFalse()
    {
        yield return new WaitForSeconds(4);
        TiShiCtrl.instance.SetGmeMessageFalse();
    }
    /// <summary>
    /// Delays the stream lifetime countdown by 0.2 seconds after pouring begins.
    /// </summary>
    IEnumerator lateShuiLiu()
    {
        yield return new WaitForSeconds(0.2f);
        isLate = true;
    }
    public void OnClickRestartButton()
    {
        // Reloading the active scene resets every field to its scene values.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    #region 协程
    /// <summary>
    /// Moves the cup into pouring position and swaps its children. Its x scale shrinks first, and
    /// below 0.6 the water starts rising toward 0.045. Below 0.5 the y scale shrinks. Once y is
    /// below 0.5, the cup slides along local x up to 0.5, hides child 1 and shrinks along z; the
    /// coroutine ends when z reaches 0.
    /// </summary>
    IEnumerator DaoShui()
    {
        shuiBeiTra.position = new Vector3(0.12f, 0.0135f, 0f);
        shuiBeiTra.GetChild(0).gameObject.SetActive(false);
        shuiBeiTra.GetChild(1).gameObject.SetActive(true);
        // Makes the next salting an 8-cycle one again, re-establishing balance at the new water
        // level.
        isFirstJiaYan = true;
        while (true)
        {
            if (shuiBeiScale.localScale.x < 0.6f)
            {
                isJiaShuiing = true;
                waterTargetScale = 0.045f;
            }
            if (shuiBeiScale.localScale.x > 0f)
            {
                shuiBeiScale.localScale = new Vector3(shuiBeiScale.localScale.x - Time.deltaTime * xSpeed, shuiBeiScale.localScale.y, shuiBeiScale.localScale.z);
            }
            else
            {
                shuiBeiScale.localScale = new Vector3(0, shuiBeiScale.localScale.y, shuiBeiScale.localScale.z);
            }
            if (shuiBeiScale.localScale.x < 0.5f)
            {
                if (shuiBeiScale.localScale.y > 0f)
                {
                    shuiBeiScale.localScale = new Vector3(shuiBeiScale.localScale.x, shuiBeiScale.localScale.y - Time.deltaTime * ySpeed, shuiBeiScale.localScale.z);
                }
                else
                {
                    shuiBeiScale.localScale = new Vector3(shuiBeiScale.localScale.x, 0, shuiBeiScale.localScale.z);
                }
            }
            if (shuiBeiScale.localScale.y < 0.5f)
            {
                if (shuiBeiScale.localPosition.x < 0.5f)
                {
                    shuiBeiScale.localPosition = new Vector3(shuiBeiScale.localPosition.x + Time.deltaTime * zMoveSpeed, shuiBeiScale.localPosition.y, shuiBeiScale.localPosition.z);
                }
                else
                {
                    shuiBeiTra.GetChild(1).gameObject.SetActive(false);
                }
                if (shuiBeiScale.localScale.z > 0f)
                {
                    shuiBeiScale.localScale = new Vector3(shuiBeiScale.localScale.x, shuiBeiScale.localScale.y, shuiBeiScale.localScale.z - Time.deltaTime * zSpeed);
                }
                else
                {
                    yield break;
                }
            }
            yield return new WaitForEndOfFrame();
        }
    }
    IEnumerator YanDaiMove(int time)
    {
        int i = 0;
        // One cycle travels 0.1 units (down 0.05 and back), so each cycle lasts 0.1 / speed
        // seconds. At speed 0.1 and 8 cycles, the particles run for 8 seconds.
        particleMain.duration = 0.1f / yanDaiMoveSpeed * time;
        particle.Play();
        while (true)
        {
            // When isMoveUp is true the bag heads to the down position. Each arrival at the up
            // position counts as one cycle, so the bag starting there counts 1 at once, and time =
            // 8 gives 7 dips.
            if (isMoveUp)
            {
                yanDai.position = Vector3.MoveTowards(yanDai.position, yanDaiDownPos, Time.deltaTime * yanDaiMoveSpeed);
                if (yanDai.position == yanDaiDownPos)
                {
                    isMoveUp = false;
                }
            }
            else
            {
                yanDai.position = UnityEngine.Vector3.MoveTowards(yanDai.position, yanDaiUpPos, UnityEngine.Time.deltaTime * yanDaiMoveSpeed);
                if (yanDai.position == yanDaiUpPos)
                {
                    i++;
                    isMoveUp = true;
                }
            }
            // The rod spins every frame the bag moves.
            boLiBang.Rotate(Vector3.up, Time.deltaTime * rotationSpeed);
            if (i >= time)
            {
                break;
            }
            yield return new WaitForEndOfFrame();
        }
        // Restores the salt object and stops the particles so another salting can begin.
        isJiaYaning = false;
        jiaYanButtonText.text = Lab3D.languagesDic["hFinishHint"];
        yanDai.gameObject.SetActive(false);
        shiYanTra.position = yanResetPos;
        shiYanTra.gameObject.SetActive(true);
        particle.Stop();
        // Only the 8-cycle run reaches i == 8. It sets the egg's target to 0.03 and turns off its
        // gravity, so Update's MoveTowards alone positions it.
        if (i == 8)
        {
            isBalance = true;
            jiDanH = 0.03f;
            jiDan.GetComponent<Rigidbody>().useGravity = false;
        }
    }
    #endregion

    /// <summary>
    /// Reloads the dictionary for currentSceneName and relabels the salt, water and reset buttons.
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        jiaYanButtonText.text = Lab3D.languagesDic["hCaiYao"];
        textAddWater.text = Lab3D.languagesDic["hJiaShui"];
        textBtnReset.text = Lab3D.languagesDic["hYemianfenze"];
    }
}
