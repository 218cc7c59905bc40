/*
 * Runs a piston demo in which pressing the piston fast enough, from high enough, fires a particle
 * effect. On each frame, Update turns the piston's vertical motion into a speed and uses it to
 * decide firing and the hint, the dot animation speeds and the size and tint of the air volume.
 * The button handlers start a scripted drop or toggle the dot view, and the slider sets the global
 * time scale. StartFire and HuoSaiDrop both set isFire, which is never cleared, so each runs at
 * most once until buttonclick2 reloads the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public partial class kongqiyasuoshileinengzhenda : MonoBehaviour
{
    /// <summary>
    /// Piston world position from the previous frame, used to get the per-frame speed; it starts at
    /// the zero vector, so the first checked frame measures from the origin.
    /// </summary>
    Vector3 oldPos;
    public ParticleSystem fireParticleSystem;
    public Material miaoHuaMater;
    public Transform huoSai;
    public float time;
    public TCControler huoSaiTc;
    public Slider playerSpeedSlider;
    public Text sliderText;
    public Transform tiShi;
    public float moveSpeed;
    public float changeSpeed;
    public float changeSpeedScale;
    public bool canFire;
    public bool isFire;
    public bool isHighEnough;
    public bool isWeiGuan;
    public Text weiGuanButtonText;
    public Transform weiGuanShiYiTuTra;
    public WeiGuanDotMove dotMoveScript;
    public Material dotMater;
    public Material dotCutMater;
    public Material redKongQi;
    public Transform kongQiScale;
    public bool isCheck;

    void Start()
    {
        // Fills the shared Lab3D scene settings that iniTCamrea below reads for the camera.
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.35f, 0.0f);
        // These shared Material assets are faded by the coroutines, so their colors are reset on
        // every load.
        miaoHuaMater.color = new Color(1, 1, 1);
        dotMater.color = new Color(1f, 1f, 1f, 0.3137255f);
        Lab3D.labScene.backGroundColor1= new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);

        Lab3D.currentSceneName = "LR_PV_2";
        Lab3D.currentSceneTitleName = "空气压缩势能转电";
        Lab3D.currentSceneNotesName = "虚拟演示-把空气压缩到一定程度，压缩机自动停止工作，风口释放风带动风车发电";
        Lab3D.titleNamePY = "kongqiyasuoshileinengzhenda";

        Time.timeScale = 1;

        playerSpeedSlider.onValueChanged.AddListener(OnSliderValueChange);

        Lab3D.labScene.iniTCamrea(GameObject.Find("VRCamera").GetComponent<Camera>(), 1);

        redKongQi.color = new Color(1, 0, 0, 0);
    }

    void Update()
    {
        // Checking begins only once the piston is on layer 8 while Lab3D.mouseState is 1, and
        // nothing here sets isCheck back to false.
        if (huoSai.gameObject.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                isCheck = true;
            }
        }

        if (isCheck)
        {
            // Positive when the piston moves down, for example a drop of 0.01 in a 0.02 s frame at
            // time scale 1 gives 0.5.
            moveSpeed = -(huoSai.position.y - oldPos.y) / Time.deltaTime * Time.timeScale;

            if (huoSai.localPosition.y < 0.5f && moveSpeed > 0.65f)
            {
                canFire = true;
            }
            else
            {
                canFire = false;
            }

            // isHighEnough is updated only while the piston is slow or rising, so it keeps whether
            // the press began above 0.4 through a fast stroke.
            if (moveSpeed <= 0.65f)
            {
                if (huoSai.localPosition.y > 0.4f)
                {
                    isHighEnough = true;
                }
                else
                {
                    isHighEnough = false;
                }
            }

            if (huoSai.localPosition.y < 0.3f)
            {
                // isFire stops the coroutine from starting again on later frames while the piston
                // stays below 0.3.
                if (isHighEnough && canFire && !isFire)
                {
                    StartCoroutine(StartFire());
                }
            }

            // The hint is shown only while it is hidden, so CloseTiShi is not stacked on every
            // frame.
            if (!(isHighEnough && canFire) && !tiShi.gameObject.activeSelf)
            {
                if (huoSai.localPosition.y < 0.3f && !isFire)
                {
                    tiShi.gameObject.SetActive(true);
                    StartCoroutine(CloseTiShi());
                }
            }
        }
        else
        {
            canFire = false;

            if (huoSai.localPosition.y > 0.5f)
            {
                isHighEnough = true;
            }
            else
            {
                isHighEnough = false;
            }
        }

        if (moveSpeed > 0)
        {
            // The factor falls linearly from 1 at y 0.2 to 0 at y 0.85; at speed 0.65 and y 0.2
            // this gives 1 + 4 = 5, and at y 0.85 it gives 1. The y scale is three times the x and
            // z scales.
            dotMoveScript.xSpeedScale = 1 + 4 * (moveSpeed / 0.65f) * (1 - (huoSai.localPosition.y - 0.2f) / 0.65f);
            dotMoveScript.ySpeedScale = (1 + 4 * (moveSpeed / 0.65f) * (1 - (huoSai.localPosition.y - 0.2f) / 0.65f))*3;
            dotMoveScript.zSpeedScale = 1 + 4 * (moveSpeed / 0.65f) * (1 - (huoSai.localPosition.y - 0.2f) / 0.65f);
            changeSpeed = moveSpeed;
        }
        else
        {
            // After the push stops, the last speed decays toward zero so the dots slow down
            // gradually.
            changeSpeed = Mathf.Lerp(changeSpeed, 0, changeSpeedScale * Time.deltaTime);
            dotMoveScript.xSpeedScale = 1 + 4 * (changeSpeed / 0.65f) * (1 - (huoSai.localPosition.y - 0.2f) / 0.65f);
            dotMoveScript.ySpeedScale = (1 + 4 * (changeSpeed / 0.65f) * (1 - (huoSai.localPosition.y - 0.2f) / 0.65f)) * 3;
            dotMoveScript.zSpeedScale = 1 + 4 * (changeSpeed / 0.65f) * (1 - (huoSai.localPosition.y - 0.2f) / 0.65f);
        }

        // The depth of the air volume follows the world gap between the piston and kongQiScale,
        // times 5.
        kongQiScale.localScale = new Vector3(kongQiScale.localScale.x, kongQiScale.localScale.y, (huoSai.position.y - kongQiScale.position.y) * 5);

        if (moveSpeed > 0)
        {
            // At speed 0.65 and time scale 1 the alpha is 80/255, about 0.31.
            redKongQi.color = new Color(1, 0, 0, 80 * moveSpeed / 0.65f / Time.timeScale / 255);
        }
        else
        {
            redKongQi.color = new Color(1, 0, 0, 80 * changeSpeed / 0.65f / Time.timeScale / 255);
        }

        // This must run last so the next frame's speed is measured from this frame's position.
        oldPos = huoSai.position;
    }

    public void buttonclick()
    {
        // The red channel is 1 only before a run has faded miaoHuaMater, so together with isFire
        // this limits the drop to a fresh scene.
        if (miaoHuaMater.color.r == 1 && !isFire)
        {
            huoSai.gameObject.layer = 0;

            StartCoroutine(HuoSaiDrop());

            if (isWeiGuan)
            {
                isCheck = true;
                kongQiScale.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Reloading the scene is the only path here that clears isFire and restores the materials
    /// through Start.
    /// </summary>
    public void buttonclick2()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    IEnumerator HuoSaiDrop()
    {
        bool isDown = true;
        int a, b;

        isFire = true;

        while (true)
        {
            if (isDown)
            {
                // Steps at 0.65/time units per second, so the 0.65-unit stroke between 0.85 and
                // 0.2 takes about `time` seconds.
                huoSaiTc.localPosition = Vector3.MoveTowards(huoSai.localPosition, new Vector3(0, 0.2f, 0), 0.65f / time * Time.deltaTime);

                // The exact equality works because MoveTowards returns the target exactly once it
                // is within one step.
                if (huoSai.localPosition.y == 0.2f)
                {
                    fireParticleSystem.Play();
                    isDown = false;
                }
            }
            else
            {
                kongQiScale.gameObject.SetActive(false);

                huoSaiTc.localPosition = Vector3.MoveTowards(huoSai.localPosition, new Vector3(0, 0.85f, 0), 0.65f / time * Time.deltaTime);
                // The alpha drops by 80/255 over `time` seconds, which takes the 0.3137 set in
                // Start to 0.
                dotMater.color = new Color(1f, 1f, 1f, Mathf.MoveTowards(dotMater.color.a, 0, 80f / 255 / time * Time.deltaTime));
                // Each channel moves 205/255 over `time` seconds, from 1 to 50/255.
                miaoHuaMater.color = new Color(Mathf.MoveTowards(miaoHuaMater.color.r, 50f / 255, 205f / 255 / time * Time.deltaTime), Mathf.MoveTowards(miaoHuaMater.color.g, 50f / 255, 205f / 255 / time * Time.deltaTime), Mathf.MoveTowards(miaoHuaMater.color.b, 50f / 255, 205f / 255 / time * Time.deltaTime));

                if (huoSai.localPosition == new Vector3(0, 0.85f, 0))
                {
                    break;
                }
            }

            yield return new WaitForEndOfFrame();
        }

        // Gives every grandchild of weiGuanShiYiTuTra the dotCutMater material once the piston is
        // back at the top.
        for (a = 0; a < weiGuanShiYiTuTra.childCount; a++)
        {
            for (b = 0; b < weiGuanShiYiTuTra.GetChild(a).childCount; b++)
            {
                weiGuanShiYiTuTra.GetChild(a).GetChild(b).GetComponent<MeshRenderer>().material = dotCutMater;
            }
        }
    }

    /// <summary>
    /// Runs when Update detects a valid fast stroke; unlike HuoSaiDrop it has no downward phase and
    /// fires immediately.
    /// </summary>
    IEnumerator StartFire()
    {
        int a, b;

        isFire = true;

        fireParticleSystem.Play();

        while (true)
        {
            // Reassigned every frame, which keeps the piston off layer 8 so Update's layer check
            // no longer matches.
            huoSai.gameObject.layer = 0;

            ShowLine.IsResUse = true;

            huoSaiTc.localPosition = Vector3.MoveTowards(huoSai.localPosition, new Vector3(0, 0.85f, 0), 0.65f / time * Time.deltaTime);
            dotMater.color = new Color(1f, 1f, 1f, Mathf.MoveTowards(dotMater.color.a, 0, 80f / 255 / time * Time.deltaTime));

            kongQiScale.gameObject.SetActive(false);

            miaoHuaMater.color = new Color(Mathf.MoveTowards(miaoHuaMater.color.r, 50f / 255, 205f / 255 / time * Time.deltaTime), Mathf.MoveTowards(miaoHuaMater.color.g, 50f / 255, 205f / 255 / time * Time.deltaTime), Mathf.MoveTowards(miaoHuaMater.color.b, 50f / 255, 205f / 255 / time * Time.deltaTime));

            if (huoSai.localPosition == new Vector3(0, 0.85f, 0))
            {
                break;
            }

            yield return new WaitForEndOfFrame();
        }

        // Tags the piston "Grab" and asks Lab3D to refresh the player controls after the return.
        huoSai.tag = "Grab";
        huoSai.gameObject.layer = 0;
        Lab3D.UpdatePlayerAndPlayerControl();

        for (a = 0; a < weiGuanShiYiTuTra.childCount; a++)
        {
            for (b = 0; b < weiGuanShiYiTuTra.GetChild(a).childCount; b++)
            {
                weiGuanShiYiTuTra.GetChild(a).GetChild(b).GetComponent<MeshRenderer>().material = dotCutMater;
            }
        }
    }

    /// <summary>
    /// Toggles visibility of every grandchild renderer of weiGuanShiYiTuTra and updates the button
    /// label.
    /// </summary>
    public void OnClickWeiGuanButton()
    {
        int a = 0;
        int b = 0;
        int c, d;

        isWeiGuan = !isWeiGuan;

        if (isWeiGuan)
        {
            weiGuanButtonText.text = "增压模式：开";

            for (a = 0; a < weiGuanShiYiTuTra.childCount; a++)
            {
                for (b = 0; b < weiGuanShiYiTuTra.GetChild(a).childCount; b++)
                {
                    weiGuanShiYiTuTra.GetChild(a).GetChild(b).GetComponent<MeshRenderer>().enabled = true;
                }
            }

            if (!isFire)
            {
                // The air volume is shown again only if no run has happened, because a run hides
                // it for good.
                kongQiScale.gameObject.SetActive(true);
            }
        }
        else
        {
            weiGuanButtonText.text = "增压模式：关";

            for (c = 0; c < weiGuanShiYiTuTra.childCount; c++)
            {
                for (d = 0; d < weiGuanShiYiTuTra.GetChild(c).childCount; d++)
                {
                    weiGuanShiYiTuTra.GetChild(c).GetChild(d).GetComponent<MeshRenderer>().enabled = false;
                }
            }

            kongQiScale.gameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        // Time.timeScale is global and persists across scene loads, so a slider value is reset
        // here.
        Time.timeScale = 1;
    }

    /// <summary>
    /// Also sets Lab3D.isMouseCtrlButton and shows the value with two decimals.
    /// </summary>
    public void OnSliderValueChange(float f)
    {
        Time.timeScale = f;

        Lab3D.isMouseCtrlButton = true;

        sliderText.text = string.Format("实验速率:  {0:N2}", f);
    }

    IEnumerator CloseTiShi()
    {
        // WaitForSeconds uses scaled time, so the slider changes how long the hint stays visible.
        yield return new WaitForSeconds(5);

        tiShi.gameObject.SetActive(false);
    }
}
