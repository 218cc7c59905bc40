/*
 * Sets the lab scene's initial camera pose and scene labels at start. Each frame it then switches
 * on a child of the scene root once that root exists, and waits about two seconds before running a
 * camera move from the initial pose to startPos and lookPos. It also sets up the room light and a
 * model's layers once they can be found. Finally it drives the position and intensity of two
 * lights from this object's local x.
 */
using UnityEngine;

public partial class toujingduiguangdezhuoyong : MonoBehaviour
{
    public Vector3 startPos, lookPos;
    public Light light;

    /// <summary>
    /// Set once the child has been activated, so the Find calls stop.
    /// </summary>
    bool isOpenLight;

    public Transform lightForRoom;

    public Transform zhi;

    public Material black;

    public Transform shadow;

    public Light pointLight;

    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.5f, -0.6f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.43f, 0f);

        Lab3D.currentSceneName = "场景8";

        Lab3D.currentSceneTitleName = "光影生成实验软件";
        Lab3D.currentSceneNotesName = "操作指南";
        Lab3D.titleNamePY = "头颈对光的卓用";
    }

    public bool isFirstMove = false;
    public float time = 0;


    public float startTime;
    void Update()
    {
        if (!isOpenLight)
        {
            if (GameObject.Find("场景8") != null)
            {
                GameObject.Find("场景8").transform.Find("神经").gameObject.SetActive(true);

                isOpenLight = true;
            }
        }

        // startTime grows only while time is still 0, and crosses 2 seconds once before the move
        // begins.
        if (time == 0)
        {
            startTime += Time.deltaTime;
            if (startTime > 2f)
            {
                isFirstMove = true;
            }
        }

        if(isFirstMove)
        {
            
            // The callback clears isFirstMove, which ends the per-frame calls.
            JD_Tools.CameraMove(Lab3D.labScene.initCameraPosition1, startPos, Lab3D.labScene.initLookAtPosition1, lookPos, ref time, 1, delegate ()
            {
                isFirstMove = false;
            });
        }

        // Retried every frame until the object is found; the assigned lightForRoom then skips this
        // block.
        if (lightForRoom == null)
        {
            if(GameObject.Find("3D（15）") != null)
            {
                lightForRoom = GameObject.Find("3D（15）").transform;

                Transform root = GameObject.Find("ssjz_131_bn (1)").transform;
                root.gameObject.layer = 12;
                // Only direct children get the layer, not deeper descendants.
                for (int i = 0; i < root.childCount; i++)
                {
                    root.GetChild(i).gameObject.layer = 12;
                }

                lightForRoom.localEulerAngles = new Vector3(20, -70, 15);
                lightForRoom.GetComponent<Light>().shadowResolution = UnityEngine.Rendering.LightShadowResolution.VeryHigh;
                lightForRoom.GetComponent<Light>().shadowNormalBias = 0;
            }
        }

        Vector3 localPosition = transform.localPosition;
        if (localPosition.x <= 0.2f)
        {
            // At x = 0.1 y is -15; at x = 0.2 it is -155, where the other branch starts.
            light.transform.localPosition = new Vector3(0, -15 - Mathf.Abs(transform.localPosition.x - 0.1f) * 1400, 0);

            Vector3 localPosition1 = transform.localPosition;
            // For example, x = 0.08 gives light 6.8 and point light 2.7; the point light reaches 0
            // at the band edge, where both branches give 2.
            if (Mathf.Abs(localPosition1.x - 0.1f) < 0.05f)
            {
                light.intensity = 10 - 160 * Mathf.Abs(transform.localPosition.x - 0.1f);
                pointLight.intensity = 90 * (0.05f - Mathf.Abs(transform.localPosition.x - 0.1f));
            }
            else
            {
                light.intensity = 2.5f - 10 * Mathf.Abs(transform.localPosition.x - 0.1f);
                pointLight.intensity = 0;
            }
        }
        else
        {
            // The drop grows quadratically, so x = 0.3 gives y = -395 and intensity 0.5.
            light.transform.localPosition = new Vector3(0, -155 - Mathf.Abs(transform.localPosition.x - 0.2f) * (1400 + 10000 * Mathf.Abs(transform.localPosition.x - 0.2f)), 0);

            light.intensity = 1.5f - 10 * (Mathf.Abs(transform.localPosition.x - 0.2f));
            pointLight.intensity = 0;
        }
    }

    void pf()
    {
        isFirstMove = false;
    }
}
