/*
 * Spins the transform fc at a speed that eases toward a target while isFire is set and this
 * object's x lies within ±0.09, and lets it coast down otherwise. Awake links each LineCtrl060
 * child to a pair of points, and Start sets up the shared Lab3D camera and scene names. Each
 * frame, Update turns fc, shows the flame, moves denggai along iTween paths when it is clicked,
 * and switches vrMoveInstance on or off from where denggai sits. FixedUpdate keeps Gme3, Gme4 and
 * Gme5 level with fc's height and recomputes isAllow, changeColorY and speedDele. dianran1 and
 * dianran2 start and stop the burning sequence, and the button handler toggles the lines.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class miduyuwendu : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so if several instances exist, the last one to wake is kept.
    /// </summary>
    public static miduyuwendu instance;

    public Transform fc;

    public GameObject huomiao;
    public GameObject denggai;
    public GameObject gmeHuoChai;
    Vector3 initGmeHuoChaiPosition;
    Vector3 dengGaiResetLocalPos;

    public bool isFire;
    int dianRanState;
    public float currentSpeed;
    public float speed;

    public bool IsDR;

    GameObject gmeObjMain;
    LabObject labObj;

    public Text jiuJingDengText;
    public Text shiYiTuText;
    public bool isShowShiYiTu;

    public ParticleSystem particle;

    public phy_chu_VRMove vrMoveInstance;

    public float offestY;

    GameObject Gme2, Gme3, Gme4, Gme5;

    public GameObject gmeListCS;
    public GameObject gmeListPoint;

    bool isNeedShowInDianRan;
    GameObject gmeBestLeft, gmeBestRight;
    GameObject gmeBool;

    public bool isAllow; 
    public float changeColorY;
    public float speedDele;

    public GameObject gmeJianTouAllParent;
    public GameObject gmeCubeAllParent;

    public GameObject gmeCurvyClonePath;

    string strLanguage1;
    string strLanguage2;

    private void Awake()
    {
        instance = this;

        isAllow = true;

        int index = 0;
        // Pairs child i with point i on the left and the opposite point (i+6) mod 12 on the right:
        // index 2 gets 8 and index 9 gets 3. This needs as many points as there are LineCtrl060
        // children.
        foreach (Transform item in gmeListCS.transform)
        {
            item.GetComponent<LineCtrl060>().gmeInFengCheLeft = gmeListPoint.transform.GetChild(index).gameObject;
            if (index + 6 >= 12)
            {
                item.GetComponent<LineCtrl060>().gmeInFengCheRight = gmeListPoint.transform.GetChild(index - 6).gameObject;
            }
            else
            {
                item.GetComponent<LineCtrl060>().gmeInFengCheRight = gmeListPoint.transform.GetChild(index + 6).gameObject;
            }
            index++;
        }

        gmeBestLeft = gmeListPoint.transform.GetChild(3).gameObject;
        gmeBestRight = gmeListPoint.transform.GetChild(0).gameObject;

        // GetChild throws if this transform has fewer than five children.
        gmeBool = this.transform.GetChild(4).gameObject;

        // GameObject.Find returns null for a missing path, and the positioning just below would
        // then throw.
        Gme2 = GameObject.Find("Body0/Chuzi002");
        Gme3 = GameObject.Find("By/sign2");
        Gme4 = GameObject.Find("Body0/people_body/right_hand/Arm_R_small");
        Gme5 = GameObject.Find("By/sign1/sign1_2");

        Gme4.transform.position = new Vector3(Gme3.transform.position.x, fc.transform.position.y, Gme3.transform.position.z);
        // Puts Gme3 slightly below fc, scaled by height: with fc at y 0.325, it gets 0.325 - 0.025
        // - 0.01 = 0.29.
        Gme3.transform.position = new Vector3(Gme3.transform.position.x, fc.transform.position.y - 0.025f - (fc.transform.position.y - 0.225f) * 0.1f, Gme3.transform.position.z);
     }

    void Start()
    {
        initGmeHuoChaiPosition = gmeHuoChai.transform.position;
        gmeHuoChai.SetActive(false);

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.5f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.4f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255.0f, 80 / 255.0f, 80 / 255.0f);

        Lab3D.currentSceneName = "miduyuwendu";
        Lab3D.currentSceneTitleName = "密度与温度";
        Lab3D.currentSceneNotesName = "notes_miduyuwendu";
        Lab3D.titleNamePY = "miduyuwendu";

        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        dengGaiResetLocalPos = denggai.transform.localPosition;
        ChangeLanguage();
    }

    private void Update()
    {
        if (transform.position.x > -0.09f && transform.position.x < 0.09f && isFire)
        {
            // The target drops as the object moves away from the centre: at x 0.05 and y 0.3, the
            // factor is 2 - 0.25 - 0.72 = 1.03. Negative results are clamped to zero.
            float targetSpeed = Time.deltaTime * speed * (2 - Mathf.Abs(transform.position.x) * 5 - Mathf.Abs(transform.position.y) * 0.8f * 3);
            if (targetSpeed < 0)
            {
                targetSpeed = 0;
            }
            // At 60 fps this closes 2.5/30, or one twelfth, of the gap each frame. The cap below
            // allows 7.5 degrees per frame, which is 450 degrees per second.
            currentSpeed += (targetSpeed - currentSpeed) / 30f * (150 * Time.deltaTime);

            if (currentSpeed > 3 * (150 * Time.deltaTime))
            {
                currentSpeed = 3 * (150 * Time.deltaTime);
            }
        }
        else
        {
            float targetSpeed = 0;
            // With no heat, each frame closes only a deltaTime share of the gap (1/60 at 60 fps),
            // so the spin-down is much slower than the spin-up.
            currentSpeed += (targetSpeed - currentSpeed) / 150f * (150 * Time.deltaTime);

            if (currentSpeed > 3 * (150 * Time.deltaTime))
            {
                currentSpeed = 3 * (150 * Time.deltaTime);
            }

            // This is the same as currentSpeed < 3000·dt². At 60 fps that is about 0.83, and below
            // it the rotation snaps to zero.
            if (currentSpeed / Time.deltaTime < 20 * (150 * Time.deltaTime))
            {
                currentSpeed = 0;
            }
        }

        fc.Rotate(new Vector3(0, 0, -currentSpeed));

        if (isFire)
        {
            huomiao.SetActive(true);
            gmeHuoChai.SetActive(false);

            // isNeedShowInDianRan is set by dianran2 when the fire was burning, so the lines come
            // back once on relighting if the diagram toggle is still on.
            if (isShowShiYiTu && isNeedShowInDianRan)
            {
                foreach (Transform item in gmeListCS.transform)
                {
                    item.GetComponent<LineCtrl060>().SetActive(true);
                }
                isNeedShowInDianRan = false;
            }
        }

        // Resetting the layer to 0 makes one click start one move. A denggai right of x -1.26 goes
        // right to left; otherwise it goes left to right, calls OnPathEndFree on this object when
        // done, and hides the lines.
        if (denggai.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            denggai.gameObject.layer = 0;
            ShowLine.UseObj = null;

            Vector3 currentPos = denggai.transform.localPosition;

            if (currentPos.x > -1.26f)
            {
                iTween.MoveTo(denggai, iTween.Hash(new object[] {
                    "path",     iTweenPath.GetPath("PathCircleR2L"),
                    "time",     1,
            }));
            }
            else
            {
                iTween.MoveTo(denggai, iTween.Hash(new object[] {
                    "path",     iTweenPath.GetPath("PathCircleL2R"),
                    "time",     1f,
                    "oncomplete","OnPathEndFree",
                    "oncompletetarget",this.gameObject
            }));

                foreach (Transform item in gmeListCS.transform)
                {
                    item.GetComponent<LineCtrl060>().SetActive(false);
                }
            }
        }

        Vector3 dengGaiOldPos = denggai.transform.localPosition;

        // The tag is changed only on a transition, so UpdatePlayerAndPlayerControl runs once per
        // side change rather than every frame. Moving left also puts the parent back at
        // resetPosList[0].
        if (dengGaiOldPos.x > -1.26f)
        {
            vrMoveInstance.enabled = true;
            if (denggai.transform.parent.tag == "Untagged")
            {
                denggai.transform.parent.tag = "LineTarget";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }
        else
        {
            vrMoveInstance.enabled = false;
            if (denggai.transform.parent.tag == "LineTarget")
            {
                denggai.transform.parent.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
                denggai.transform.parent.position = vrMoveInstance.resetPosList[0];
            }
        }
    }

    void dianran1()
    {
        gmeHuoChai.SetActive(true);
        gmeHuoChai.transform.position = initGmeHuoChaiPosition;
        // The one-second move matches the one-second wait in WaitPlay, so the particles start as
        // the match arrives.
        iTween.MoveTo(gmeHuoChai, new Vector3(0.03f, 0.1092f, -0.0269f), 1);
        StartCoroutine(WaitPlay());
    }

    public void FixedUpdate()
    {
        if (isAllow)
        {
            // Gme3, Gme4 and Gme5 track fc only while mouseState is 1 and this object is on layer
            // 8.
            if (Lab3D.mouseState == 1 && gameObject.layer == 8)
            {
                Gme4.transform.position = new Vector3(Gme3.transform.position.x, fc.transform.position.y, Gme3.transform.position.z);

                Gme3.transform.position = new Vector3(Gme3.transform.position.x, fc.transform.position.y - 0.025f - (fc.transform.position.y - 0.225f) * 0.1f, Gme3.transform.position.z);

                Gme5.transform.position = new Vector3(Gme5.transform.position.x, Gme4.transform.position.y + 0.0075f, Gme5.transform.position.z);
            }
        }
        else
        {
            // When isAllow is false, Gme3 is held at y 0.326.
            Gme3.transform.position = new Vector3(Gme3.transform.position.x, 0.326f, Gme3.transform.position.z);
        }

        // Decreases by the elapsed time every fixed step, with no lower bound.
        offestY -= Time.deltaTime;

        // Both branches work out whether |gmeBool.x - Gme4.x| <= 0.06.
        if (gmeBool.transform.position.x > Gme4.transform.position.x)
        {
            isAllow = gmeBool.transform.position.x - Gme4.transform.position.x <= 0.06f;
        }
        else
        {
            isAllow = Gme4.transform.position.x - gmeBool.transform.position.x <= 0.06f;
        }

        // This is 20% of the way from Gme2's height to Gme3's: with 0.1 and 0.3 it gives 0.14.
        changeColorY = Gme2.transform.position.y + 0.2f * (Gme3.transform.position.y - Gme2.transform.position.y);
        // For example, Gme4 at y 0.3 gives 1.5 - 0.6 = 0.9.
        speedDele = 1.5f - 2 * Gme4.transform.position.y;
    }

    public void OnClickShowShiYiTuButton()
    {
        // The diagram toggle is ignored unless the fire is burning.
        if (!isFire)
        {
            return;
        }
        isShowShiYiTu = !isShowShiYiTu;
        shiYiTuText.text = isShowShiYiTu ? strLanguage2 : strLanguage1;

        foreach (Transform item in gmeListCS.transform)
        {
            item.GetComponent<LineCtrl060>().SetActive(isShowShiYiTu);
        }
    }

    System.Collections.IEnumerator WaitPlay()
    {
        yield return new WaitForSeconds(1);
        particle.Play();
    }

    void dianran2()
    {
        // Records whether the fire was burning before clearing it, so Update can restore the lines
        // on the next lighting.
        isNeedShowInDianRan = isFire;
        isFire = false;

        huomiao.SetActive(false);

        iTween.MoveTo(denggai, iTween.Hash(new object[] {
                "path",     iTweenPath.GetPath("PathCircleL2R"),
                "time",     2,
        }));
        particle.Stop();
    }

    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        // The dictionary indexer throws KeyNotFoundException if ui30 or ui31 is missing. The label
        // is reset to strLanguage1 whatever isShowShiYiTu is.
        strLanguage1 = Lab3D.languagesDic["ui30"];
        strLanguage2 = Lab3D.languagesDic["ui31"];
        shiYiTuText.text = strLanguage1;
    }

}
