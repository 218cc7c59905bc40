/*
 * Sets this scene's language, titles, camera and background once at start. Then, each frame in VR
 * mode, it casts the controller ray and stores whatever it hits in the static ShotObj, which the
 * hover scripts compare against their own names.
 */
using UnityEngine;

public class phy_chu_030 : MonoBehaviour
{
    bool isFirstUpdate = true;
    Ray ray;
    RaycastHit hit;
    public static GameObject ShotObj;
    LineRenderer linerenderFCore;

    void Start()
    {
        Lab3D.currentSceneName = "phy_chu_030";
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        Lab3D.titleNamePY = "phy_chu_030";
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.25f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137254901960784f, 0.3137254901960784f, 0.3137254901960784f, 1.0f);
        Lab3D.currentSceneNotesName = "phy_chu_030"; 
        Lab3D.currentSceneTitleName = "phy_chu_030";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);             
    }
	void Update ()
    {
        Ray tmpRay;
        // Outside VR mode this returns before the raycast, so ShotObj keeps its last value instead
        // of being cleared.
        if (!CameraMain_S.IsVR || !CameraMain_S.IsChange)
            return;
        tmpRay = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);

        // The ray reaches 100 units and tests only the "Water" layer, which the hover objects put
        // themselves on in their Start.
        if (Physics.Raycast(tmpRay, out hit, 100, 1 << LayerMask.NameToLayer("Water")))
        {
            ShotObj = hit.collider.gameObject;
        }
        else
        {
            ShotObj = null;
        }
    }
}
