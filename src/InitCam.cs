/*
 * Holds three static camera presets for the main camera. Each one writes the look-at point, field
 * of view, background and position on Lab3D.labScene, and then calls iniTCamrea. The presets
 * differ only in position and field of view; the background is the same grey (80/255) and the
 * look-at point is the same (0, 0.1, 0).
 */
using UnityEngine;
/// <summary>
/// 初始化相机位置
/// </summary>
public class InitCam : MonoBehaviour
{
    public static void InitSj()
    {
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255, 80f / 255f, 1f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(1.4f, 0.9f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.1f, 0);
        // Needs an active object named "Main Camera". Otherwise Find returns null and GetComponent
        // throws. All the fields are assigned before this call.
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
    }
    public static void SetSj()
    {
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.1f, 0);
        Lab3D.labScene.initfieldOfView1 = 24f;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255, 80f / 255f, 1f);
        // Closer and lower than InitSj, with a fixed 24° field of view.
        Lab3D.labScene.initCameraPosition1 = new Vector3(1f, 0.2f, 0f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
    }
    public static void Set3DShiJiao()
    {
        // The widest preset (60°), with the camera just above the floor at 0.04.
        Lab3D.labScene.initfieldOfView1 = 60f;
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.35f, 0.04f, 0f);
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255, 80f / 255f, 1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.1f, 0);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
    }
}
