/*
 * Runs a heating comparison between two scale bars, `kedu` and `kedu2`, inside a Unity scene. Once
 * started, `Update` grows both bars each frame at a rate set by the time-scale slider, with
 * `kedu2` growing `floatKind` times as fast. When `kedu` reaches `maxscaley`, the `Shui` object
 * shrinks until a floor, which triggers the pause toggle. When `kedu2` reaches `maxscaley`, the
 * run ends. `ChangeKind` picks the material and resets all run state. The buttons share the
 * `isStart`, `IsPause` and `IsEnd` flags, and they also change the global `Time.timeScale`.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Valve.VR;
using UnityEngine.SceneManagement;
public partial class bijiaobutongwuzhidexirenengli : MonoBehaviour
{
    /// <summary>
    /// Starting scales of both bars, captured in `Start`.
    /// </summary>
    Vector3 yskedu, yskedu2;
    public GameObject Shui;
    public float Speed;
    public ParticleSystem qipao;
    public ParticleSystem zhengqi;
    public Text txt;
    public Text JR_Time_Text;

    private float speed = 200;
    private float tmpt = 0;
    /// <summary>
    /// Shared upper limit for both bars. Reaching it triggers the boiling phase for `kedu` and the
    /// end of the run for `kedu2`.
    /// </summary>
    [SerializeField] private float maxscaley;

    public Transform kedu;
    public Transform kedu2;



    private float fWenDu;
    private float feiTeng;
    private bool isStart = false;
    private float JR_Time = 0.0f;
    private float tmp = 0;
    private float lt = 0;
    private bool IsFeiTeng = false;
    private float WaterHight;
    private bool IsEnd = false;
    private bool IsPause = false;
    public Text textPauseBtn;
    public Text textKind;

    public Slider sliderKind;
    public GameObject gmeCanvas1;
    public GameObject gmeCanvas2;

    public List<GameObject> ListGmeTag;
    public List<GameObject> ListGmeMesh;

    /// <summary>
    /// Growth ratio of `kedu2` to `kedu`. It keeps this value until `ChangeKind` sets 2.132 or 2.
    /// </summary>
    private float floatKind = 2.2624f;

    public Transform _Message;
    public Text TipMess;

    public float timeScale;
    public Text timeScaletext;
    public Slider timeScaleSlider;

    public MeshRenderer meshReShui;
    // Start is called before the first frame update
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        yskedu = kedu.localScale;
        yskedu2 = kedu2.localScale;

        // Camera placement and background are written into the shared `Lab3D.labScene` before
        // `iniTCamrea` is called.
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.35f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.2352941f, 0.2352941f, 0.2352941f, 1f);

        Lab3D.currentSceneName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20368);
        Lab3D.currentSceneTitleName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47582);
        Lab3D.currentSceneNotesName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47608);

        Lab3D.titleNamePY = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47694);

        Lab3D.labScene.iniTCamrea(GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1884)).GetComponent<Camera>(), 1);
        // Registering here means that `SliderValueAdd` and `SliderValueDele` also update
        // `timeScale`, because changing the slider value fires this listener.
        timeScaleSlider.onValueChanged.AddListener(SliderValueChange);
        for (int i = 0; i < ListGmeMesh.Count; i++)
        {
            // A queue of 3500 draws these meshes and the water after objects in Unity's default
            // transparent queue (3000).
            ListGmeMesh[i].GetComponent<MeshRenderer>().material.renderQueue = 3500;
        }
        meshReShui.material.renderQueue = 3500;
    }

    // Update is called once per frame
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        // Once the run has ended or is paused, nothing below runs, so the bars, the water and the
        // steam all freeze.
        if (IsEnd || IsPause)
        {
            return;
        }
        JR_Time_Text.text = "" + JR_Time.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(35756)) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47720);
        if (isStart)
        {
            JR_Time += Time.deltaTime * timeScale;
            Vector3 kedulocalscale = kedu.localScale;
            // Growth per frame is `speed*deltaTime*timeScale/3`. For example, with `deltaTime`
            // 0.02 and `timeScale` 1, that is 200*0.02/3 ≈ 1.33.
            float tmp1 = kedulocalscale.y + speed * Time.deltaTime * timeScale / 3f;
            // The check uses the scale from before this frame's growth. A bar can therefore pass
            // `maxscaley` by one step, and it is clamped back on the next frame.
            if (kedu.localScale.y >= maxscaley)
            {
                kedu.localScale = new Vector3(kedu.localScale.x, maxscaley, kedu.localScale.z);
                IsFeiTeng = true;
            }
            else
            {
                kedu.localScale = new Vector3(kedu.localScale.x, tmp1, kedu.localScale.z);
                IsFeiTeng = false;
                // `WaterHight` tracks the water's current scale while heating. When boiling
                // starts, shrinking continues from that value.
                WaterHight = Shui.transform.localScale.y;
            }

            Vector3 kedu2localscale = kedu2.localScale;
            // Same rule scaled by `floatKind`. With `floatKind` = 2, `kedu2` gains 2 units for
            // each unit `kedu` gains, so it normally reaches `maxscaley` first.
            float tmp2 = kedu2localscale.y + floatKind * speed * Time.deltaTime * timeScale / 3f;
            if (kedu2.localScale.y >= maxscaley)
            {
                tmp2 = maxscaley;
                kedu2.localScale = new Vector3(kedu2.localScale.x, tmp2, kedu2.localScale.z);
                // Fixed-size message box. `IsEnd` then stops all further `Update` work, and the
                // material slider is unlocked for a new choice.
                _Message.GetComponent<RectTransform>().sizeDelta = new Vector2(450, 48);
                TiShiCtrl.instance.TiShiMessageSet(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47726));
                IsEnd = true;
                sliderKind.interactable = true;
            }
            else
            {
                kedu2.localScale = new Vector3(kedu2.localScale.x, tmp2, kedu2.localScale.z);
            }

            if (IsFeiTeng)
            {
                if (WaterHight > 0.7f)
                {
                    // Water drops at `Speed` per scaled second, independent of the time-scale
                    // slider.
                    WaterHight -= Time.deltaTime * Speed;
                    Shui.transform.localScale = new Vector3(1, WaterHight, 1);
                }
                else
                {
                    // At or below 0.7 the scene pauses through `buttonclick1`. `IsFeiTeng` stays
                    // true, so resuming with the water still at that level pauses again on the
                    // next frame.
                    TiShiCtrl.instance.TiShiMessageSet(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47788));
                    buttonclick1();
                }
            }
        }

        // (y-5)/0.0655 > 30 holds when y > 6.965. Steam starts exactly where the emission formula
        // below rises from zero.
        if ((kedu.localScale.y - 5.0f) / 0.0655f > 30)
        {
            if (!zhengqi.gameObject.activeSelf)
            {
                zhengqi.gameObject.SetActive(true);
            }
            if (!zhengqi.isPlaying)
            {
                zhengqi.Play();
            }
            zhengqi.emissionRate = 150 * (kedu.localScale.y - 6.965f) / 5.24f;
        }
        // Maps a scale of 5 to 20 and 10.27 to 100. For example, y = 7.635 gives 20 +
        // 2.635/5.27*80 = 60.
        fWenDu = 20 + (kedu.localScale.y - 5) / 5.27f * 80;
        feiTeng = 20f + (maxscaley - 5f) / 5.27f * 80f;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void FixedUpdate()
    {
        if (!IsEnd)
        {
            // Labels follow their bars: y = 0.1461 + (scale-4.25)/50. For example, scale 5.44
            // gives 0.1461 + 0.0238 = 0.1699.
            gmeCanvas1.transform.position = new Vector3(gmeCanvas1.transform.position.x, 0.1461f + (kedu.transform.localScale.y - 4.25f) / 50, gmeCanvas1.transform.position.z);
            gmeCanvas2.transform.position = new Vector3(gmeCanvas2.transform.position.x, 0.1461f + (kedu2.transform.localScale.y - 4.25f) / 50, gmeCanvas2.transform.position.z);
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void buttonclick()
    {
        // Starting is ignored while paused. Otherwise the run begins, and the material slider
        // stays locked until the run ends or is paused.
        if (IsPause)
        {
            return;
        }
        else
        {
            isStart = true;
        }
        TiShiCtrl.instance.TiShiMessageSet(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47804));
        sliderKind.interactable = false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void buttonclick1()
    {
        // Pausing sets the global `Time.timeScale` to 0, and resuming sets it back to 1.
        IsPause = !IsPause;
        textPauseBtn.text = !IsPause ? JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(38842) : JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(38850);
        Time.timeScale = IsPause ? 0 : 1;
        // The tip panel (`txt`'s grandparent) is hidden during a pause only when it shows the
        // start message and a run is in progress.
        if (txt.text == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47804))
        {
            if (isStart)
            {
                txt.transform.parent.parent.gameObject.SetActive(!IsPause);
            }
        }
        // The material can be changed only while paused.
        sliderKind.interactable = IsPause;

    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ChangeKind()
    {
        // Slider value 0 or 1 selects the ratio. For any other value, `floatKind` and the label
        // keep their previous values.
        if (sliderKind.value == 0)
        {
            textKind.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47828);
            floatKind = 2.132f;
        }
        else if (sliderKind.value == 1)
        {
            textKind.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47838);
            floatKind = 2f;
        }
        // Only the tag and mesh whose index equals the slider value stay active. A slider value
        // beyond the list length deactivates every entry.
        for (int i = 0; i < ListGmeTag.Count; i++)
        {
            if (i == sliderKind.value)
            {
                ListGmeTag[i].SetActive(true);
                continue;
            }
            ListGmeTag[i].SetActive(false);

        }
        for (int i = 0; i < ListGmeMesh.Count; i++)
        {
            if (i == sliderKind.value)
            {
                ListGmeMesh[i].SetActive(true);

                continue;
            }
            ListGmeMesh[i].SetActive(false);

        }
        // Full reset: both bars return to 5.44, and the time scale returns to 30 on both the
        // slider and the field. The labels are repositioned here because `FixedUpdate` skips them
        // while `IsEnd` is still true. The flags, the timer, `Time.timeScale` and the steam are
        // reset as well.
        kedu.localScale = new Vector3(kedu.localScale.x, 5.44f, kedu.localScale.z);
        kedu2.localScale = new Vector3(kedu2.localScale.x, 5.44f, kedu2.localScale.z);
        timeScaleSlider.value = 30;
        timeScale = 30;
        timeScaletext.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47846) + 30;

        gmeCanvas1.transform.position = new Vector3(gmeCanvas1.transform.position.x, 0.1461f + (kedu.transform.localScale.y - 4.25f) / 50, gmeCanvas1.transform.position.z);
        gmeCanvas2.transform.position = new Vector3(gmeCanvas2.transform.position.x, 0.1461f + (kedu2.transform.localScale.y - 4.25f) / 50, gmeCanvas2.transform.position.z);

        JR_Time = 0f;
        JR_Time_Text.text = "" + JR_Time.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(35756)) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47860);
        isStart = false;
        IsEnd = false;
        IsPause = false;
        textPauseBtn.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(38842);
        Time.timeScale = 1f;
        zhengqi.gameObject.SetActive(false);
        zhengqi.Stop();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void buttonclick2()
    {
        // `Lab3D.labObjs` is cleared before the active scene is reloaded by name.
        Lab3D.labObjs.Clear();
        Scene scene = SceneManager.GetActiveScene();


        SceneManager.LoadScene(scene.name);



    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnMouseClick()
    {
        Lab3D.isMouseCtrlButton = true;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TiShiMess(string text)
    {
        // Box width grows 13 per character plus 48. For example, 10 characters give 178.
        _Message.GetComponent<RectTransform>().sizeDelta = new Vector2(text.Length * 13 + 48, 48);
        TipMess.text = text;
        _Message.gameObject.SetActive(true);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SliderValueChange(float value)
    {

        timeScale = value;
        timeScaletext.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47846)+value.ToString();

    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SliderValueAdd()
    {
        // Unity's `Slider` clamps to its range, so pressing at a limit leaves `timeScale`
        // unchanged.
        timeScaleSlider.value += 1;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SliderValueDele()
    {
        timeScaleSlider.value -= 1;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        // Restores normal time so that a pause active when this object is destroyed does not
        // freeze the next scene.
        Time.timeScale = 1.0f;
    }
}
