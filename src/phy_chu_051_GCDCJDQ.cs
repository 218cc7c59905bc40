/*
 * Sets the scene's camera position, view and names in Start. Each frame it casts the VR controller
 * ray and stores the first object hit in the static ShotObj, which annotation scripts read.
 */
using UnityEngine;

public class phy_chu_051_GCDCJDQ : MonoBehaviour
{
    Ray ray;
    RaycastHit hit;
    public static GameObject ShotObj;

    // Use this for initialization
    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.25f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255, 80f / 255, 80f / 255, 1f);
        Lab3D.currentSceneName = "phy_chu_051";
        Lab3D.currentSceneTitleName = "GCDCJDQ";
        Lab3D.currentSceneNotesName = "GCDCJDQ_zh_CN";
        Lab3D.titleNamePY = "GuanjianPic/Titlename/GCDCJDQ";
        // The camera is initialized last, after all the scene fields above are assigned.
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
    }

    // Update is called once per frame
    void Update()
    {
        ray = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
        // The ray reaches 100 units and is masked to the Water layer, so only objects moved onto
        // that layer can be reported.
        if (Physics.Raycast(ray, out hit, 100, 1 << LayerMask.NameToLayer("Water")))
        {
            ShotObj = hit.collider.gameObject;
        }
        else
        {
            // A miss clears ShotObj, and readers then hide their panel.
            ShotObj = null;
        }
    }
}
