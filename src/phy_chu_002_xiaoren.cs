/*
 * Sets up this lab scene and drives the figure-and-speaker scene each frame. Start sets the camera
 * defaults and scene texts on Lab3D, caches both rigidbodies and localizes the button labels.
 * Update returns objects to layer 0 when the mouse state is 0 and holds layer-8 objects still. It
 * starts or stops the audio only when the scrollbar sits at either end. While on, it jitters the y
 * scale of YXMian with the slider. The collision callbacks set getsound.xiaoren_box while the
 * figure touches the box or the speaker.
 */
using UnityEngine;

public class phy_chu_002_xiaoren : MonoBehaviour
{
    public GameObject box;
    public Transform box_top;
    public UnityEngine.UI.Scrollbar scrbar;

    public AudioSource ads;
    public GameObject YXMian;
    public UnityEngine.UI.Slider sd;
    private float Scaly;
    private bool IsKai;
    private Rigidbody rigidSelf, rigidBox;

    public UnityEngine.UI.Text textBtnOff;
    public UnityEngine.UI.Text textBtnVolunce;
    public UnityEngine.UI.Text textBtnReset;
    // Use this for initialization
    private void Start()
    {
        // Initial camera position and look-at target for this scene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.currentSceneName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15410);
        Lab3D.currentSceneTitleName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30808);
        //写在顶部的说明，经过官方换行符处理后会直接显示
        Lab3D.currentSceneNotesName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30824);
        //写在面板的标题，一般就是最大的黑色文字
        Lab3D.titleNamePY = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30910);

        rigidSelf = transform.GetComponent<Rigidbody>();
        rigidBox = box.transform.GetComponent<Rigidbody>();

        // Must run after currentSceneName is set, because ChangeLanguage loads languages by that
        // name.
        ChangeLanguage();
    }

    // Update is called once per frame
    private void Update()
    {
        // Mouse state 0 puts both objects back on layer 0, which ends the velocity hold below.
        if (Lab3D.mouseState == 0)
        {
            gameObject.layer = 0;
            box.layer = 0;
        }
        // Any object on layer 8 has its velocity zeroed every frame, so it cannot drift under
        // physics.
        if (gameObject.layer == 8)
        {
            rigidSelf.velocity = Vector3.zero;
        }
        if (box.layer == 8)
        {
            rigidBox.velocity = Vector3.zero;
        }

        // Only the exact ends 0 and 1 change playback, so values between keep the current state.
        // The isPlaying checks keep Stop and Play from being called again every frame.
        if (scrbar.value == 0 && ads.isPlaying)
        {
            ads.Stop();
            IsKai = false;
        }
        else if (scrbar.value == 1 && !ads.isPlaying)
        {
            ads.Play();
            IsKai = true;
        }

        if (IsKai)
        {
            // For example, slider 1 gives a random y scale between 1.125 and 1.25, and slider 0
            // gives exactly 1.
            Scaly = Random.Range(1 + sd.value / 8, 1 + sd.value / 4);
        }
        else
        {
            Scaly = 1;
        }
        // x and z stay fixed, so only the height pulses.
        YXMian.transform.localScale = new Vector3(1.215921f, Scaly, 1.215921f);
    }
    private void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject == box || collision.transform == ads.transform)
        {

            // Set again on every frame of contact, while OnCollisionExit clears it.
            getsound.xiaoren_box = true;

        }
    }
    private void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject == box || collision.gameObject == ads.gameObject)
        {
            getsound.xiaoren_box = false;

        }
    }
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        // Each label is read from languagesDic after LoadLanguages has filled it for the current
        // scene.
        textBtnOff.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30926)];
        textBtnVolunce.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30938)];
        textBtnReset.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30782)];
    }
}
