/*
 * Moves a body's attached parts each frame: a pointer (transZhiZhen) that keeps a fixed x gap from
 * the body and stops at a lower limit, a tip (transZhenTou) held in place once the pointer reaches
 * that limit, and a part (transSaiZi) that slides home after a click. Start caches starting
 * positions and writes the camera and title setup into Lab3D. Update compares the body's position
 * with the one stored at the end of the previous frame, and that displacement decides how the
 * pointer moves. All limits scale with the PC or VR model size.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class gucedaqiyadezhi : MonoBehaviour
{
    /// <summary>
    /// tmp holds the body's world position from the end of the last Update, and briefly the
    /// displacement since then; t0 is the last tip position recorded before the pointer reached its
    /// limit.
    /// </summary>
    private Vector3 vecZhenTou, vecLaTiao, vecTrans, tmp, t0;
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        this.vecZhenTou = this.transZhenTou.position;
        this._trans = base.transform;
        this.vecLaTiao = this.transLaTiao.localPosition;
        // Pulls the tip back 0.021 along its own z axis, after its world position was already
        // cached in vecZhenTou.
        this.transZhenTou.Translate(new Vector3(0f, 0f, -0.021f), Space.Self);
        this.vecTrans = base.transform.position;
        Vector3 vctZhiZhenPos = this.transZhiZhen.position;
        // The pointer's starting x becomes the reference for the lower limit dlt - 0.037653 *
        // scale; a mode switch in Update overwrites it with a fixed value.
        this.dlt = vctZhiZhenPos.x;
        this.tmp = this.transLaTiao.position;
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0497f, 0.17f, -0.217f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0497f, 0.18f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.minfieldOfView1 = 1f;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1f);
        Lab3D.currentSceneName = "Chemistry";
        Lab3D.currentSceneTitleName = "Quantitative analysis.";
        Lab3D.currentSceneNotesName = "To determine the Ka value of chlorous acid(HClO2).";
        Lab3D.titleNamePY = "Guci Balance";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera (eye)").GetComponent<Camera>(), 1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // Switching to VR triples the parent's scale, so every distance below is multiplied by
        // scale; for example the pointer limit becomes 0.1887452 - 0.037653 * 3 = 0.0757862,
        // against 0.06291508 - 0.037653 = 0.02526208 on PC.
        if (this.isModelPC && CameraMain_S.IsChange)
        {
            this.isModelVR = true;
            this.isModelPC = false;
            base.transform.parent.localScale = Vector3.one * 3f;
            this.dlt = 0.1887452f;
            this.scale = 3f;
        }
        if (this.isModelVR && !CameraMain_S.IsChange)
        {
            this.isModelPC = true;
            this.isModelVR = false;
            base.transform.parent.localScale = Vector3.one;
            this.dlt = 0.06291508f;
            this.scale = 1f;
        }
        if (this.IsReadyMove)
        {
            // Moves a tenth of the remaining distance each frame; Unity's Vector3 equality is
            // approximate, so the check below ends the slide once the part is close enough.
            this.transSaiZi.transform.localPosition = Vector3.Lerp(this.transSaiZi.transform.localPosition, Vector3.zero, 0.1f);
            if (this.transSaiZi.transform.localPosition == Vector3.zero)
            {
                this.IsReadyMove = false;
            }
        }
        // Moving the part to layer 0 makes this branch run only once per click on a layer-8 part;
        // buttonclick then starts the slide home.
        if (Lab3D.mouseState == 1 && this.transSaiZi.gameObject.layer == 8)
        {
            this.transSaiZi.gameObject.layer = 0;
            this.transSaiZi.gameObject.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31188);
            Lab3D.UpdatePlayerAndPlayerControl();
            this.buttonclick();
            ShowLine.IsResUse = true;
        }
        // Turns tmp into this frame's displacement; it must run before tmp is reset to the current
        // position at the end of Update.
        this.tmp = base.transform.position - this.tmp;
        if (base.gameObject.layer == 8)
        {
            // Only the first frame on layer 8 snaps the part home at once and cancels any slide in
            // progress.
            if (this.transSaiZi.localPosition != Vector3.zero && !this.IsFirstProtent)
            {
                this.IsReadyMove = false;
                this.transSaiZi.localPosition = Vector3.zero;
                this.IsFirstProtent = true;
            }
            Vector3 vctZhiZhenPos = this.transZhiZhen.position;
            // At or past the limit the pointer is pinned there, and a tip below x 0.1 is put back
            // at t0; after that, bbbb stops t0 from being updated in this branch.
            if (vctZhiZhenPos.x <= this.dlt - 0.037653f * this.scale)
            {
                this.bbb = true;
                this.transZhiZhen.position = new Vector3(this.dlt - 0.037653f * this.scale, this.transZhiZhen.position.y, this.transZhiZhen.position.z);
                if (this.transZhenTou.position.x < 0.1f)
                {
                    this.bbbb = true;
                    this.transZhenTou.position = this.t0;
                }
                else if (!this.bbbb)
                {
                    this.t0 = this.transZhenTou.position;
                }
            }
            else
            {
                // Above the limit the pointer follows only leftward body motion; with the body at
                // or below x -0.09365303 a rightward motion moves the pointer left by the same
                // amount, otherwise the pointer returns to its usual offset right of the body.
                this.t0 = this.transZhenTou.position;
                if (this.tmp.x < 0f)
                {
                    this.transZhiZhen.Translate(new Vector3(this.tmp.x, 0f, 0f), Space.World);
                }
                if (base.transform.position.x <= -0.09365303f)
                {
                    if (this.tmp.x > 0f)
                    {
                        this.transZhiZhen.Translate(new Vector3(-this.tmp.x, 0f, 0f), Space.World);
                    }
                }
                else
                {
                    this.transZhiZhen.position = new Vector3(base.transform.position.x + 0.1189151f * this.scale, this.transZhiZhen.position.y, this.transZhiZhen.position.z);
                    this.transZhenTou.localPosition = new Vector3(-2.767f, 0f, -1.6952f);
                }
            }
        }
        this.tmp = base.transform.position;
        Vector3 vctZhiZhenPosAfter = this.transZhiZhen.position;
        // Whenever the pointer is within 0.1189151 * scale of the body on x (0.3567453 in VR), it
        // is moved to exactly that distance to the right and the tip reset, whatever the body's
        // layer.
        if (Mathf.Abs(vctZhiZhenPosAfter.x - base.transform.position.x) < 0.1189151f * this.scale)
        {
            this.transZhiZhen.position = new Vector3(base.transform.position.x + 0.1189151f * this.scale, this.transZhiZhen.position.y, this.transZhiZhen.position.z);
            this.transZhenTou.localPosition = new Vector3(-2.767f, 0f, -1.6952f);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick()
    {
        // b makes this one-shot: later calls do nothing until the scene is reloaded, for example
        // by buttonclick2.
        if (!this.b)
        {
            this.IsReadyMove = true;
            this.b = true;
            base.gameObject.tag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(652);
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick2()
    {
        // Reloading the active scene recreates this object, so b and every other field start over.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public Transform transZhenTou;

    public Transform transSaiZi;

    public Transform transLaTiao;

    public Transform transCeli;

    public Transform transZhiZhen;

    private Transform _trans;

    public float dlt;

    private bool IsReadyMove;

    public bool b;

    public bool bb;

    public bool bbb;

    public bool bbbb;

    private bool IsFirstProtent;

    private bool isModelPC;

    private bool isModelVR;

    private float scale;
}
