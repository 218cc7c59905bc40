/*
 * Plays a two-phase animation once the start button is pressed: a MegaBend on this object is bent
 * down to -360 degrees, then a water particle system is started and its start speed is lowered
 * until it stops. isStart gates everything, and isReady marks the switch from bending to water.
 * When the water starts the waterShowerCollision flag isStartMove is set, and when it stops the
 * flag is cleared and its LightSpot hidden. A second button reloads the scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;//这一行必须有！！！
using UnityEngine.UI;
using System.Runtime.CompilerServices;
public class guangyanzheshuiliuchuanbo : MonoBehaviour
{
    MegaBend bend;
    float speed = 200;
    bool isStart;
    bool isReady;
    public ParticleSystem psWater;
    /// <summary>
    /// Taken from psWater in Start; the module writes through to psWater, so setting startSpeed on
    /// it changes the live system.
    /// </summary>
    ParticleSystem.MainModule waterModule;
    /// <summary>
    /// Current start speed of the water, lowered from 1 at 0.1 per second.
    /// </summary>
    float psWaterSpeed = 1f;

    public waterShowerCollision scripts;

    public Text txtBtnStart;
    public Text txtBtnReset;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        Lab3D.labScene.backGroundColor1 = new Color(30 / 255f, 30 / 255f, 30 / 255f, 1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.01458f, 0.36f, 0f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.01458f, 0.57f, -0.77f);
        Lab3D.currentSceneName = (("" +
            "guangyanzheshuiliuchuanbo"));
        Lab3D.currentSceneNotesName = (("" +
            "guangyanzheshuiliuchuanboNotes"));
        Lab3D.currentSceneTitleName = (("" +
            "guangyanzheshuiliuchuanboTitle"));
        ChangeLanguage();
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.titleNamePY = (("HongYingShuiShou"));
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera (eye)").GetComponent<Camera>(), 1);
        bend = transform.GetComponent<MegaBend>();
        waterModule = psWater.main;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        if (isStart)
        {
            if (isReady)
            {
                // deltaTime/10 per frame is 0.1 per second, so from 1 the speed drops below 0.3
                // after about 7 seconds and the water is stopped.
                if (psWaterSpeed >= 0.3f)
                {
                    waterModule.startSpeed = psWaterSpeed;
                    psWaterSpeed -= (Time.deltaTime / 10f);
                }
                else
                {
                    psWater.Stop();
                    scripts.isStartMove = false;
                    scripts.LightSpot.gameObject.SetActive(false);
                }
            }
            else
            {
                float angle = bend.angle;
                // At 200 degrees per second, a bend starting from 0 reaches -360 in 1.8 seconds;
                // the angle is then clamped to exactly -360.
                if (angle > -360)
                {
                    bend.angle = angle - Time.deltaTime * speed;
                }
                else
                {
                    bend.angle = -360f;
                    isReady = true;
                    psWater.gameObject.SetActive(true);
                    psWater.Play();
                    scripts.isStartMove = true;
                }
            }
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick()
    {
        // Only sets the flag, so repeated presses change nothing.
        isStart = true;

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick2()
    {

        Scene loadedLevel = SceneManager.GetActiveScene();
        SceneManager.LoadScene(loadedLevel.name);

        // LoadScene takes effect later in the frame, so labObjs is cleared before the reloaded
        // scene's objects start.
        Lab3D.labObjs.Clear();

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {//切换语言
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        txtBtnStart.text = Lab3D.languagesDic["LPL"];
        txtBtnReset.text = Lab3D.languagesDic["Reset"];
    }
}
