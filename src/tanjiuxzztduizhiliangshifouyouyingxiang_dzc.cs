/*
 * Runs an interactive lab scene in which an ice block melts into water and objects touching this
 * body change a displayed number. Start records starting transforms, sets the water material's
 * "_Test" float to -1 and fills the shared Lab3D camera and scene settings. Each frame Update
 * shows zl and, while b is set, raises "_Test" and shrinks the ice. It also moves the camera while
 * isMove is set, and raycasts from the VR controller or the mouse to place one hint for PC and a
 * copy for VR. Collision callbacks add or subtract fixed amounts from zl, and the button handlers
 * scale xpn, start the melt or reload the scene.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public partial class tanjiuxzztduizhiliangshifouyouyingxiang_dzc : MonoBehaviour
{
    /// <summary>
    /// These four vectors are captured in Start; the shown code only writes them.
    /// </summary>
    Vector3 ysscale, ysxpnpos, yspos, initShaoBeiPosition;
    public Transform ice;
    public Transform shui;
    public Transform xpn;
    public Transform shaoBei;

    /// <summary>
    /// A running total that OnCollisionEnter and OnCollisionExit change and that Update copies to
    /// tm each frame.
    /// </summary>
    private float zl;
    private float speed;

    public TextMesh tm;
    /// <summary>
    /// Set by buttonclick2 and cleared once the ice scale reaches 0; it gates the melt block in
    /// Update.
    /// </summary>
    private bool b;

    private float ysheight;

    private Rigidbody rig;

    // Start is called before the first frame update
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        ysheight = shui.GetComponent<Renderer>().material.GetFloat("_Test");
        ysheight = -1;
        // The water starts at -1, and Update raises it from there up to 0.2.
        shui.GetComponent<Renderer>().material.SetFloat("_Test", ysheight);
        ysscale = ice.localScale;
        ysxpnpos = xpn.position;
        yspos = ice.position;

        initShaoBeiPosition = shaoBei.position;
        // The look-at point sits 0.03 below the camera and 0.56 ahead of it along z.
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.1f, 0.3f, -0.56f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.1f, 0.27f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        // 80/255 is about 0.314 for each channel, giving a mid gray.
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1f);

        Lab3D.currentSceneName = "雪容量对冰浮力影响的探究";
        Lab3D.currentSceneTitleName = "雪容量对冰浮力影响的探究";
        Lab3D.currentSceneNotesName = "实验结束后，请把实验仪器放回原位。";
        Lab3D.titleNamePY = "";
        Lab3D.labScene.iniTCamrea(GameObject.Find("VR Model").GetComponent<Camera>(), 1);
        // Children 1 to 3 are spaced 40 units apart vertically, at 20, -20 and -60.
        gmePanelControl.transform.GetChild(0).gameObject.SetActive(true);
        gmePanelControl.transform.GetChild(1).localPosition = new Vector3(0, 20, 0);
        gmePanelControl.transform.GetChild(2).localPosition = new Vector3(0, -20, 0);
        gmePanelControl.transform.GetChild(3).localPosition = new Vector3(0, -60, 0);
    }

    public TextMesh tiShiTextVR;
    Ray ray;
    RaycastHit hit;
    public GameObject gmePanelControl;
    public GameObject gmeNieZi;

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        tm.text = zl.ToString();

        if (b)
        {
            float height = shui.GetComponent<Renderer>().material.GetFloat("_Test");
            // Per frame the water rises by 35 × deltaTime × speed and the ice scale falls by 25 ×
            // deltaTime × speed, so the water moves 1.4 times as fast.
            height += Time.deltaTime * speed * 35f;
            if (height > 0.2F)
            {
                height = 0.2F;
            }

            shui.GetComponent<Renderer>().material.SetFloat("_Test", height);

            // When the scale would go negative it is clamped to 0 and b is cleared, which also
            // stops the water wherever it has reached.
            float scale = ice.localScale.x - Time.deltaTime * speed * 25f;
            if (scale < 0)
            {
                scale = 0;
                b = false;
            }
            ice.localScale = new Vector3(scale, scale, scale);
            // The test passes only once height exceeds -1/3, so from the start value of -1 the ice
            // is not moved at first. At height 0.2 the ice's y becomes 0.12 - 0.4 - scale = -0.28
            // - scale.
            if (0.6f * height - 0.4f > -0.6f)
            {
                ice.localPosition = new Vector3(0.48f, 0.6f * height - 0.4f - ice.transform.localScale.y, -0.48f);
            }
        }

        if (isMove)
        {
            if (isResetTianPingShiJiao)
            {
                // CameraMove runs every frame until its callback (uz or va) clears isMove. This
                // target is 0.2 above and 0.4 toward -z from the tray, looking at a point 0.1
                // above it.
                JD_Tools.CameraMove(tuoPanTianPing.position + new Vector3(0, 0.2f, -0.4f), tuoPanTianPing.position + Vector3.up * 0.1f, new JD_Tools.MoveEnd(uz), 5, 5);
            }
            else
            {
                JD_Tools.CameraMove(Lab3D.labScene.initCameraPosition1, Lab3D.labScene.initLookAtPosition1, new JD_Tools.MoveEnd(va), 5, 5);
            }
        }

        if (Lab3D.mouseState == 0)
        {
            // When mouseState is 0, any of these objects left on layer 8 goes back to layer 0 and
            // ShowLine.UseObj is cleared.
            if (xpn.gameObject.layer == 8)
            {
                xpn.gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
            if (gmeNieZi.layer == 8)
            {
                gmeNieZi.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        if (faMaXiang == null)
        {
            // Looked up lazily, as the parent of the object named "xxx"; the hint test below reads
            // its x position.
            faMaXiang = GameObject.Find("xxx").transform.parent;
        }

        if (CameraMain_S.IsChange)
        {
            if (cameraMainVR == null)
            {
                cameraMainVR = ShowLine.VR_Head.transform;
            }
            ray = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
        }
        else
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        }

        // No hint logic runs while mouseState is 1.
        if (Physics.Raycast(ray, out hit, Mathf.Infinity) && Lab3D.mouseState != 1)
        {
            Vector3 hitPosition = hit.transform.position;
            // The test uses the hit object's pivot position, not the hit point: y must lie between
            // 0.01 and 0.04 and x within 0.05 of faMaXiang.
            if (hitPosition.y > 0.01f && hitPosition.y < 0.04f && Mathf.Abs(hitPosition.x - faMaXiang.position.x) < 0.05f)
            {
                // Prefixes are checked in order and the first match sets the text.
                if (hit.transform.name.StartsWith("ice"))
                {
                    tiShiTextPC.text = "<i><b><color=red>手柄左右扳机分别触发烧杯向下或向上的运动</color></b></i>";
                    tiShiPC.gameObject.SetActive(true);
                }
                else if (hit.transform.name.StartsWith("xpn"))
                {
                    tiShiTextPC.text = "<i><b><color=red>请用手柄抓取冰块</color></b></i>";
                    tiShiPC.gameObject.SetActive(true);
                }
                else if (hit.transform.name.StartsWith("jianTou"))
                {
                    tiShiTextPC.text = "<i><b><color=red>通过按J键或者K键触发烧杯</color></b></i>";
                    tiShiPC.gameObject.SetActive(true);
                }
                else if (hit.transform.name.StartsWith("eWeiGui"))
                {
                    tiShiTextPC.text = "<i><b><color=red>更换直角度量的框</color></b></i>";
                    tiShiPC.gameObject.SetActive(true);
                }
                else if (hit.transform.name.StartsWith("ice"))
                {
                    tiShiTextPC.text = "<i><b><color=red>调整<size=15>冰块</size>上露出<size=15>液面</size>的高度</color></b></i>";
                    tiShiPC.gameObject.SetActive(true);
                }
                else
                {
                    tiShiPC.gameObject.SetActive(false);
                }
            }
            else
            {
                tiShiPC.gameObject.SetActive(false);
            }

            if (CameraMain_S.IsVR)
            {
                // In VR the screen-space hint is parked off screen; otherwise it sits 25 pixels
                // above the hit point's screen position.
                tiShiPC.position = new Vector3(0, 100, 0);
            }
            else
            {
                tiShiPC.position = Camera.main.WorldToScreenPoint(hit.point) + Vector3.up * 25;
            }
            tiShiVR.position = hit.point + Vector3.up * 0.05f;
        }
        else
        {
            tiShiPC.gameObject.SetActive(false);
        }

        if (tiShiVR.gameObject.activeSelf != tiShiPC.gameObject.activeSelf)
        {
            // The VR hint mirrors the PC hint's active state and text, and SetActive is called
            // only when the two differ.
            tiShiVR.gameObject.SetActive(tiShiPC.gameObject.activeSelf);
        }
        tiShiTextVR.text = tiShiTextPC.text;
    }
    public Transform tuoPanTianPing;
    public bool isResetTianPingShiJiao;
    public bool isMove;

    public Transform tiShiPC;
    public Transform tiShiVR;
    public Transform faMaXiang;
    public Transform cameraMainVR;
    public Text tiShiTextPC;
    public Text viewText;

    public void OnClickTianPingShiJiaoButton()
    {
        // Clicks are ignored while a camera move is running. The label names the action the next
        // click will take, and then the flag flips so the next Update picks the new target.
        if (isMove)
            return;
        isMove = true;
        if (isResetTianPingShiJiao==false)
        {
            viewText.text = "复位天平角度";
        }
        else
        {
            viewText.text = "调整天平角度";
        }
        isResetTianPingShiJiao = !isResetTianPingShiJiao;
    }
    void uz()
    {
        isMove = false;
    }
    private void OnCollisionEnter(Collision collision)
    {
        // Names must match exactly. Enter and exit use the same amounts, so zl returns to its
        // earlier value once a contact ends; overlapping contacts add up.
        if (collision.transform.name == "xpn001")
        {
            zl += 88;
        }
        if (collision.transform.name == "xpn")
        {
            zl += 125;
        }
    }
    private void OnCollisionExit(Collision collision)
    {
        if (collision.transform.name == "xpn")
        {
            zl -= 125;
        }
        if (collision.transform.name == "xpn001")
        {
            zl -= 88;
        }
    }
    void va()
    {
        isMove = false;
    }
    public void buttonclick1()
    {
        // Tweens xpn to half height on y over one second.
        iTween.ScaleTo(xpn.gameObject, new Vector3(1f, 0.5f, 1f), 1f);
    }
    public void buttonclick2()
    {
        b = true;
    }
    public void buttonclick3()
    {
        // The Lab3D links and object list are emptied before the active scene is reloaded by name,
        // and UpdatePlayerAndPlayerControl runs after the LoadScene call.
        Lab3D.RemoveAllLinkeds();
        Lab3D.labObjs.Clear();
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
        Lab3D.UpdatePlayerAndPlayerControl();
    }
}
