/*
 * Simulates light passing through a slab of width shuiCaoWidth centred on x = 0 whose faces are
 * the vertical planes x = ±shuiCaoWidth/2. Each frame Update reads the index n from a slider and
 * measures the incidence angle from the light source to the entry point. It applies sin2 = sin1 /
 * n to place the far-face point, then lays the exit ray parallel to the incoming one. Marker dots
 * and arrow objects are moved onto these rays. isChangeLine swaps the roles: rightPen becomes the
 * source on the right and the left point is derived instead. The buttons toggle f1/f2, the
 * lighting and direction mode, and stamp permanent copies of the current rays under lineTra.
 */
using UnityEngine;
using UnityEngine.UI;
using Valve.VR;

/// <summary>
/// The attached transform is the light source in normal mode; its y is kept in [0.15, 0.45] while
/// dragged, and its position, rotation and children are rewritten by Update.
/// </summary>
public class guangzaikongqibolifenjiechudezheshetedian : MonoBehaviour
{
    /// <summary>
    /// Copied into rushedot1 every frame in normal mode, so it sets where the incident segment
    /// starts.
    /// </summary>
    public Transform guangyuandian;
    public Transform zhesheguangxian;
    public Transform f1;
    public Transform f2;
    /// <summary>
    /// Its value becomes n each frame; it must stay at or above sinAngel1, or sinAngel2 exceeds 1
    /// and Mathf.Sqrt(1 - sin²) returns NaN.
    /// </summary>
    public Slider sdZheSheLv;

    /// <summary>
    /// Endpoint pairs of the three segments: incident (rushedot1→rushedot2), inside the slab
    /// (zheshedot1→zheshedot2) and exiting (chushedot1→chushedot2); the second point of one equals
    /// the first of the next.
    /// </summary>
    public Transform rushedot1;
    public Transform rushedot2;
    public Transform zheshedot1;
    public Transform zheshedot2;

    public Transform chushedot1;
    public Transform chushedot2;

    /// <summary>
    /// Where the ray meets the left face (x = -shuiCaoWidth/2) and right face (x =
    /// +shuiCaoWidth/2); each one's home is y = 0.3.
    /// </summary>
    public Transform zhaoshedianLeft;
    public Transform zhaoshedianRight;

    public Text textShowFaXian;
    float n;
    public bool b;
    bool isShowFaXian;

    /// <summary>
    /// Arrow markers placed a short distance along each segment and rotated to show the light's
    /// direction.
    /// </summary>
    public Transform ruJT;
    public Transform zheJT;
    public Transform chuJT;

    /// <summary>
    /// False: the light enters from this transform on the left; true: rightPen is the source and
    /// everything is solved right to left.
    /// </summary>
    public bool isChangeLine;
    public _translatecontrol tcLeft;
    public _translatecontrol tcRight;
    public Transform rightPen;

    public Text lightText;
    public Transform _light;
    public Transform labRoomLight;

    /// <summary>
    /// Angles are measured between the ray and the horizontal, i.e. from the faces' normal, so sin
    /// = |dy| / distance.
    /// </summary>
    public float sinAngel1;
    public float cosAngel1;
    public float tanAngel1;

    public float sinAngel2;
    public float cosAngel2;
    public float tanAngel2;

    public float shuiCaoWidth;
    /// <summary>
    /// Vertical drop or rise of the ray across the slab, shuiCaoWidth * tanAngel2.
    /// </summary>
    public float detalRightY;

    public Material redMater;

    /// <summary>
    /// While true, Update moves the active mode's face point back to its home position and skips
    /// the drag clamping.
    /// </summary>
    public bool isMove = false;

    public GameObject line;
    public Transform lineTra;

    /// <summary>
    /// Far end of the exiting ray in reverse mode; chushedot2 is copied from it every frame.
    /// </summary>
    public Transform rightDot;

    // Start is called before the first frame update
    void Start()
    {
        // Both start hidden, matching isShowFaXian starting false, so the first click1 shows them.
        f1.gameObject.SetActive(false);
        f2.gameObject.SetActive(false);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.54f, -0.83f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.43f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 1);
        Lab3D.currentSceneName = "S09";
        Lab3D.currentSceneTitleName = "光在空气泡里分解出的折射头典";
        Lab3D.currentSceneNotesName = "S09";
        Lab3D.titleNamePY = "S09";
        // The camera values assigned above must be set before this call passes in the main camera.
        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera").GetComponent<Camera>(), 1);
    }

    void Update()
    {
        n = sdZheSheLv.value;
        // f1 and f2 follow the entry and exit points each frame.
        f1.position = rushedot2.position;
        f2.position = chushedot1.position;

        if (Lab3D.mouseState == 0)
        {
            // With mouseState 0 both draggable objects lose layer 8, which is what the clamping
            // and homing branches below test for.
            gameObject.layer = 0;
            rightPen.gameObject.layer = 0;
        }

        if (isMove)
        {
            if (rightPen.gameObject.activeSelf)
            {
                // The callback clears isMove; until then this branch runs each frame. Target and
                // callback are the same for either face, mirrored in x.
                JD_Tools.GoMove(zhaoshedianRight, new Vector3(shuiCaoWidth / 2, 0.3f, 0), () =>
                {
                    isMove = false;
                }, 5f);
            }
            else
            {
                JD_Tools.GoMove(zhaoshedianLeft, new Vector3(-shuiCaoWidth / 2, 0.3f, 0), () =>
                {
                    isMove = false;
                }, 5f);
            }
        }
        else if (rightPen.gameObject.activeSelf && rightPen.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // While rightPen is on layer 8 in mouse state 1, its y is eased back into [0.15,
            // 0.45]. Once within 0.005 it snaps, and tcRight's y range is set to the exit point
            // ±0.15. The snap target also forces z to 0.
            if (rightPen.position.y > 0.45f)
            {
                if ((rightPen.position - new Vector3(rightPen.position.x, 0.45f, 0)).magnitude > 0.005f)
                {
                    rightPen.position = Vector3.Lerp(rightPen.position, new Vector3(rightPen.position.x, 0.45f, 0), 5 * Time.deltaTime);
                }
                else
                {
                    rightPen.position = new Vector3(rightPen.position.x, 0.45f, 0);
                    tcRight.miny = zhaoshedianRight.position.y - 0.15f;
                    tcRight.maxy = zhaoshedianRight.position.y + 0.15f;
                }
            }
            else if (rightPen.position.y < 0.15f)
            {
                if ((rightPen.position - new Vector3(rightPen.position.x, 0.15f, 0)).magnitude > 0.005f)
                {
                    rightPen.position = Vector3.Lerp(rightPen.position, new Vector3(rightPen.position.x, 0.15f, 0), 5 * Time.deltaTime);
                }
                else
                {
                    rightPen.position = new Vector3(rightPen.position.x, 0.15f, 0);
                    tcRight.miny = zhaoshedianRight.position.y - 0.15f;
                    tcRight.maxy = zhaoshedianRight.position.y + 0.15f;
                }
            }
        }
        else if (gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Same clamping for the source itself in normal mode, updating tcLeft instead.
            if (transform.position.y > 0.45f)
            {
                if ((transform.position - new Vector3(transform.position.x, 0.45f, 0)).magnitude > 0.005f)
                {
                    transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, 0.45f, 0), 5 * Time.deltaTime);
                }
                else
                {
                    transform.position = new Vector3(transform.position.x, 0.45f, 0);
                    tcLeft.miny = zhaoshedianLeft.position.y - 0.15f;
                    tcLeft.maxy = zhaoshedianLeft.position.y + 0.15f;
                }
            }
            else if (transform.position.y < 0.15f)
            {
                if ((transform.position - new Vector3(transform.position.x, 0.15f, 0)).magnitude > 0.005f)
                {
                    transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, 0.15f, 0), 5 * Time.deltaTime);
                }
                else
                {
                    transform.position = new Vector3(transform.position.x, 0.15f, 0);
                    tcLeft.miny = zhaoshedianLeft.position.y - 0.15f;
                    tcLeft.maxy = zhaoshedianLeft.position.y + 0.15f;
                }
            }
        }

        if (ShowLine.UseObj == gameObject || ShowLine.UseObj == rightPen.gameObject || gameObject.layer == 8 || rightPen.gameObject.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                if (ShowLine.UseObj == gameObject || gameObject.layer == 8)
                {
                    // Exact vector comparison: any difference from home, however small, starts a
                    // homing move and drops the object's layer so dragging ends.
                    if (zhaoshedianLeft.position != new Vector3(-shuiCaoWidth / 2, 0.3f, 0))
                    {
                        gameObject.layer = 0;
                        ShowLine.IsResUse = true;
                        isMove = true;
                    }
                }
                else if (ShowLine.UseObj == rightPen.gameObject || rightPen.gameObject.layer == 8)
                {
                    if (zhaoshedianRight.position != new Vector3(shuiCaoWidth / 2, 0.3f, 0))
                    {
                        rightPen.gameObject.layer = 0;
                        ShowLine.IsResUse = true;
                        isMove = true;
                    }
                }
            }
        }

        if (!isChangeLine)
        {
            // Example: dy = 0.3 over distance 0.5 gives sin1 0.6, cos1 0.8, tan1 0.75; with n =
            // 1.5, sin2 0.4 and tan2 ≈ 0.436, so a width of 0.2 gives detalRightY ≈ 0.087. A
            // source at the same x as the entry point makes cos1 zero and tan1 infinite.
            sinAngel1 = Mathf.Abs(transform.position.y - zhaoshedianLeft.position.y) / (transform.position - zhaoshedianLeft.position).magnitude;
            cosAngel1 = Mathf.Sqrt(1 - sinAngel1 * sinAngel1);
            tanAngel1 = sinAngel1 / cosAngel1;

            sinAngel2 = sinAngel1 / n;
            cosAngel2 = Mathf.Sqrt(1 - sinAngel2 * sinAngel2);
            tanAngel2 = sinAngel2 / cosAngel2;

            detalRightY = shuiCaoWidth * tanAngel2;

            // A source above the entry point sends the ray downward through the slab, so the right
            // point is lower; otherwise higher.
            if (transform.position.y > zhaoshedianLeft.position.y)
            {
                zhaoshedianRight.position = new Vector3(shuiCaoWidth / 2, zhaoshedianLeft.position.y - detalRightY, 0);
            }
            else
            {
                zhaoshedianRight.position = new Vector3(shuiCaoWidth / 2, zhaoshedianLeft.position.y + detalRightY, 0);
            }

            transform.LookAt(zhaoshedianLeft.position);

            //跟随
            rushedot1.position = guangyuandian.position;
            rushedot2.position = zhaoshedianLeft.position;

            zheshedot1.position = zhaoshedianLeft.position;
            zheshedot2.position = zhaoshedianRight.position;

            chushedot1.position = zhaoshedianRight.position;

            // The exiting ray keeps tanAngel1, so it is parallel to the incident ray. chushedot2
            // keeps its x and only its y is solved.
            if (transform.position.y > zhaoshedianLeft.position.y)
            {
                chushedot2.position = new Vector3(chushedot2.position.x, zhaoshedianRight.position.y - (chushedot2.position.x - shuiCaoWidth / 2) * tanAngel1, 0);
            }
            else
            {
                chushedot2.position = new Vector3(chushedot2.position.x, zhaoshedianRight.position.y + (chushedot2.position.x - shuiCaoWidth / 2) * tanAngel1, 0);
            }

            // rightPen rides on the end of the exiting ray in normal mode, so it is in place when
            // the mode flips.
            rightPen.position = chushedot2.position;
            rightPen.LookAt(zhaoshedianRight);
        }
        else
        {
            // Mirror of the normal-mode solve with rightPen as source and the right face as the
            // known point.
            sinAngel1 = Mathf.Abs(rightPen.position.y - zhaoshedianRight.position.y) / (rightPen.position - zhaoshedianRight.position).magnitude;
            cosAngel1 = Mathf.Sqrt(1 - sinAngel1 * sinAngel1);
            tanAngel1 = sinAngel1 / cosAngel1;

            sinAngel2 = sinAngel1 / n;
            cosAngel2 = Mathf.Sqrt(1 - sinAngel2 * sinAngel2);
            tanAngel2 = sinAngel2 / cosAngel2;

            detalRightY = shuiCaoWidth * tanAngel2;

            if (rightPen.position.y > zhaoshedianRight.position.y)
            {
                zhaoshedianLeft.position = new Vector3(-shuiCaoWidth / 2, zhaoshedianRight.position.y - detalRightY, 0);
            }
            else
            {
                zhaoshedianLeft.position = new Vector3(-shuiCaoWidth / 2, zhaoshedianRight.position.y + detalRightY, 0);
            }

            //跟随
            chushedot2.position = rightDot.position;
            chushedot1.position = zhaoshedianRight.position;

            zheshedot2.position = zhaoshedianRight.position;
            zheshedot1.position = zhaoshedianLeft.position;

            rushedot2.position = zhaoshedianLeft.position;

            rightPen.LookAt(zhaoshedianRight.position);

            if (rightPen.position.y > zhaoshedianRight.position.y)
            {
                // -rushedot1.x - shuiCaoWidth/2 is the horizontal distance from the left face to a
                // point left of it. The incident ray is extended at slope tanAngel1 and this
                // transform is placed on it.
                rushedot1.position = new Vector3(rushedot1.position.x, zhaoshedianLeft.position.y - (-rushedot1.position.x - shuiCaoWidth / 2) * tanAngel1, 0);
            }
            else
            {
                rushedot1.position = new Vector3(rushedot1.position.x, zhaoshedianLeft.position.y + (-rushedot1.position.x - shuiCaoWidth / 2) * tanAngel1, 0);
            }

            transform.position = rushedot1.position;
            transform.LookAt(zhaoshedianLeft);
        }

        if (!isChangeLine)
        {
            // Normal mode: the incident arrow sits 0.11 before the entry point and faces it. The
            // other two sit 0.08 past their start and face their segment's end.
            ruJT.position = rushedot2.position + (rushedot1.position - rushedot2.position).normalized * 0.11f;
            ruJT.LookAt(rushedot2.position);

            zheJT.position = zheshedot1.position + (zheshedot2.position - zheshedot1.position).normalized * 0.08f;
            zheJT.LookAt(zheshedot2.position);

            chuJT.position = chushedot1.position + (chushedot2.position - chushedot1.position).normalized * 0.08f;
            chuJT.LookAt(chushedot2.position);
        }
        else
        {
            // Reverse mode flips each arrow to face back toward the source on the right. The 0.11
            // offset moves to the exit segment, which is now the incoming one.
            ruJT.position = rushedot2.position + (rushedot1.position - rushedot2.position).normalized * 0.08f;
            ruJT.LookAt(rushedot1.position);

            zheJT.position = zheshedot2.position + (zheshedot1.position - zheshedot2.position).normalized * 0.08f;
            zheJT.LookAt(zheshedot1.position);

            chuJT.position = chushedot1.position + (chushedot2.position - chushedot1.position).normalized * 0.11f;
            chuJT.LookAt(chushedot1.position);
        }
    }
    /// <summary>
    /// Toggles f1 and f2 together and relabels the button; isShowFaXian tracks which state is
    /// shown.
    /// </summary>
    public void click1()
    {
        if (isShowFaXian)
        {
            f1.gameObject.SetActive(false);
            f2.gameObject.SetActive(false);
            textShowFaXian.text = "显示反射";
            isShowFaXian = false;
        }
        else
        {
            f1.gameObject.SetActive(true);
            f2.gameObject.SetActive(true);
            textShowFaXian.text = "关闭反射";
            isShowFaXian = true;
        }
    }

    /// <summary>
    /// Hides both without changing isShowFaXian, so the next click1 may hide again instead of
    /// showing.
    /// </summary>
    public void click2()
    {
        f1.gameObject.SetActive(false);
        f2.gameObject.SetActive(false);
    }
    /// <summary>
    /// Entering reverse mode hides this object's children and its CapsuleCollider and shows
    /// rightPen at the current exit-ray end. It bounds tcRight around the exit point. Leaving does
    /// the opposite with tcLeft and rushedot1; only entering calls
    /// Lab3D.UpdatePlayerAndPlayerControl.
    /// </summary>
    public void OnClickChangeLineButton()
    {
        isChangeLine = !isChangeLine;

        if (isChangeLine)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
            transform.GetComponent<CapsuleCollider>().enabled = false;
            rightPen.gameObject.SetActive(true);

            tcRight.miny = zhaoshedianRight.position.y - 0.15f;
            tcRight.maxy = zhaoshedianRight.position.y + 0.15f;

            rightPen.position = chushedot2.position;

            Lab3D.UpdatePlayerAndPlayerControl();
        }
        else
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(true);
            }
            transform.GetComponent<CapsuleCollider>().enabled = true;
            rightPen.gameObject.SetActive(false);

            tcLeft.miny = zhaoshedianLeft.position.y - 0.15f;
            tcLeft.maxy = zhaoshedianLeft.position.y + 0.15f;

            transform.position = rushedot1.position;
        }
    }

    /// <summary>
    /// Recomputes the refraction from the stored sinAngel1 without the source's sign test: it
    /// always puts chushedot2 on the downward slope and the derived point above the known one.
    /// Update then re-solves everything from the current positions on the next frame.
    /// </summary>
    public void SliderOnValueChange(float value)
    {
        n = sdZheSheLv.value;

        sinAngel2 = sinAngel1 / n;
        cosAngel2 = Mathf.Sqrt(1 - sinAngel2 * sinAngel2);
        tanAngel2 = sinAngel2 / cosAngel2;

        chushedot2.position = new Vector3(chushedot2.position.x, zhaoshedianRight.position.y - (chushedot2.position.x - shuiCaoWidth / 2) * tanAngel1, 0);

        detalRightY = shuiCaoWidth * tanAngel2;

        if (isChangeLine)
        {
            zhaoshedianLeft.position = new Vector3(-shuiCaoWidth / 2, zhaoshedianRight.position.y + detalRightY, 0);
        }
        else
        {
            zhaoshedianRight.position = new Vector3(shuiCaoWidth / 2, zhaoshedianLeft.position.y + detalRightY, 0);
        }

    }
    /// <summary>
    /// Each click clones three segments, each at a face point with a z-scale equal to the segment's
    /// length, plus the three arrows under lineTra. Nothing here removes earlier copies. line3
    /// assumes rushedot2 equals zhaoshedianLeft, which both modes keep true.
    /// </summary>
    public void OnClickDrawLineButton()
    {
        Transform line3 = Instantiate(line, zhaoshedianLeft.position, Quaternion.identity, lineTra).transform;
        line3.LookAt(rushedot1);
        line3.localScale = new Vector3(line3.localScale.x, line3.localScale.y, (rushedot1.position - rushedot2.position).magnitude);

        Transform line1 = Instantiate(line, zhaoshedianLeft.position, Quaternion.identity, lineTra).transform;
        line1.LookAt(zheshedot2);
        line1.localScale = new Vector3(line1.localScale.x, line1.localScale.y, (zheshedot2.position - zheshedot1.position).magnitude);

        Transform line5 = Instantiate(line, zhaoshedianRight.position, Quaternion.identity, lineTra).transform;
        line5.LookAt(chushedot2);
        line5.localScale = new Vector3(line5.localScale.x, line5.localScale.y, (chushedot2.position - chushedot1.position).magnitude);

        Transform line2 = Instantiate(ruJT.gameObject, ruJT.position, ruJT.rotation, lineTra).transform;

        Transform line4 = Instantiate(zheJT.gameObject, zheJT.position, zheJT.rotation, lineTra).transform;

        Transform line6 = Instantiate(chuJT.gameObject, chuJT.position, chuJT.rotation, lineTra).transform;
    }
    /// <summary>
    /// The room light is looked up lazily and only once; if not found it stays null and only _light
    /// is toggled.
    /// </summary>
    public void OnClickCloseLightButton()
    {
        if (labRoomLight == null)
        {
            labRoomLight = GameObject.Find("MainCamera_Lab3d").transform.Find("Directional Light");
        }
        if (_light.gameObject.activeSelf)
        {
            _light.gameObject.SetActive(false);
            if (labRoomLight != null)
            {
                labRoomLight.gameObject.SetActive(false);
            }
            // With the lights off the red material is made more opaque (alpha 230/255 instead of
            // 150/255).
            redMater.color = new Color(255 / 255f, 0, 0, 230 / 255f);
            lightText.text = "开灯";
        }
        else
        {
            _light.gameObject.SetActive(true);
            if (labRoomLight != null)
            {
                labRoomLight.gameObject.SetActive(true);
            }
            redMater.color = new Color(180 / 255f, 0, 0, 150 / 255f);
            lightText.text = "关灯";
        }
    }
    /// <summary>
    /// Clears isMove, as the GoMove callbacks in Update do.
    /// </summary>
    void xl()
    {
        isMove = false;
    }
    /// <summary>
    /// Identical to xl: clears isMove.
    /// </summary>
    void xm()
    {
        isMove = false;
    }
}
