/*
 * Moves a set of spline walkers and shows two paired mesh sets and two object lists according to
 * three pieces of state: whether the switch in script is open, whether display is on (IsShowD) and
 * which direction is selected (isChange). Start collects the walkers and their renderers from
 * gmeJianTouParent, then fills Lab3D's static scene settings and sets up the camera. Update
 * follows the switch every frame. The button handlers flip the direction, reload the scene or
 * toggle display, and each of them reads and writes the same isChange and IsShowD fields.
 */
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;


public class tanjiutongdianluocianguandewaibucichang : MonoBehaviour
{

    public Text ButtonTest;
    public bool IsShowD;
    public GameObject gmeDengPaoLight;
    public bool isChange;
    public OpenOffCtrl script;
    public MeshRenderer gmeLine1, gmeLine2, gmeLine11, gmeLine22;
    public GameObject gmeCylinder1, gmeCylinder2, gmeCylinder3;
    public GameObject gmeJianTouParent;
    /// <summary>
    /// Holds one entry per direct child of gmeJianTouParent, in hierarchy order.
    /// </summary>
    private List<SplineWalkerDistance> listSplineWalker = new List<SplineWalkerDistance>();
    /// <summary>
    /// Start adds two renderers per walker to each list, so the lists are the same length and index
    /// i in one pairs with index i in the other. Every loop below relies on this by indexing
    /// listCylinderMesh2 with listCylinderMesh1.Count.
    /// </summary>
    private List<MeshRenderer> listCylinderMesh1 = new List<MeshRenderer>(), listCylinderMesh2 = new List<MeshRenderer>();
    public List<GameObject> listGme1, listGme2;

    void Start()
    {
        foreach (Transform item in gmeJianTouParent.transform)
        {
            listSplineWalker.Add(item.GetComponent<SplineWalkerDistance>());
        }
        for (int i = 0; i < listSplineWalker.Count; i++)
        {
            // For each walker, mesh1 takes the first child's child and then the first child, and
            // mesh2 takes the second child and then its child. Each walker therefore needs two
            // children, each with a child of its own. With 3 walkers, each list holds 6 renderers.
            listCylinderMesh1.Add(listSplineWalker[i].transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>());
            listCylinderMesh2.Add(listSplineWalker[i].transform.GetChild(1).GetComponent<MeshRenderer>());
            listCylinderMesh1.Add(listSplineWalker[i].transform.GetChild(0).GetComponent<MeshRenderer>());
            listCylinderMesh2.Add(listSplineWalker[i].transform.GetChild(1).GetChild(0).GetComponent<MeshRenderer>());
        }

        // Stores this scene's title, notes key and name in Lab3D's static state, along with the
        // initial camera position, look-at point, field of view and a grey background (80/255 per
        // channel).
        Lab3D.currentSceneTitleName = "电流与导线交流磁场";
        Lab3D.currentSceneNotesName = "disclosureConductor";
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 1.0f);


        // Applies those settings to the Camera on the object named searchView, as camera slot 1.
        Lab3D.labScene.iniTCamrea(GameObject.Find("searchView").GetComponent<Camera>(), 1);


        Lab3D.titleNamePY = "Diàndòu yǔ dǎoxiàn jiāoliú cí chǎng";
        Lab3D.currentSceneName = "Disclosure_Conductor";

    }
    void Update()
    {
        // The light follows the switch every frame, whatever the display state.
        gmeDengPaoLight.SetActive(script.IsOpen);
        if (script.IsOpen)
        {
            if (!IsShowD)
            {

                return;
            }
            // Index 1 is the first walker's first child. Once it is enabled, the state is treated
            // as already applied and the loops are skipped, so this path needs at least one
            // walker.
            if (listCylinderMesh1[1].enabled)
            {
                return;
            }
            for (int i = 0; i < listCylinderMesh1.Count; i++)
            {
                listCylinderMesh1[i].enabled = isChange;
                listCylinderMesh2[i].enabled = !isChange;
            }
            for (int i = 0; i < listSplineWalker.Count; i++)
            {
                listSplineWalker[i].Forward = isChange;
            }
            for (int i = 0; i < listGme1.Count; i++)
            {
                listGme1[i].SetActive(!isChange);

            }
            for (int j = 0; j < listGme2.Count; j++)
            {
                listGme2[j].SetActive(isChange);
            }
        }
        else
        {
            // Once the first pair is off, the hiding loops are skipped, so they do not repeat
            // every frame while IsOpen stays false.
            if (!listCylinderMesh1[0].enabled && !listCylinderMesh2[0].enabled)
            {
                return;
            }
            for (int i = 0; i < listCylinderMesh1.Count; i++)
            {
                listCylinderMesh1[i].enabled = false;
                listCylinderMesh2[i].enabled = false;
            }
            for (int i = 0; i < listGme1.Count; i++)
            {
                listGme1[i].SetActive(false);

            }
            for (int i = 0; i < listGme2.Count; i++)
            {
                listGme2[i].SetActive(false);
            }
        }
    }
    public void buttonclick()
    {
        // Each of the four lines is toggled rather than set, so they keep their relative on/off
        // pattern from the scene.
        isChange = !isChange;
        gmeLine1.enabled = !gmeLine1.enabled;
        gmeLine2.enabled = !gmeLine2.enabled;
        gmeLine11.enabled = !gmeLine11.enabled;
        gmeLine22.enabled = !gmeLine22.enabled;
        // The three cylinders are active only while isChange is false.
        gmeCylinder1.SetActive(!isChange);
        gmeCylinder2.SetActive(!isChange);
        gmeCylinder3.SetActive(!isChange);

        // Meshes and objects change here only when display is on. The walker direction below is
        // updated in either case, so Button2 later shows the current direction.
        if (IsShowD)
        {
            for (int i = 0; i < listCylinderMesh1.Count; i++)
            {
                listCylinderMesh1[i].enabled = isChange;
                listCylinderMesh2[i].enabled = !isChange;
            }
            for (int i = 0; i < listGme1.Count; i++)
            {
                listGme1[i].SetActive(!isChange);

            }
            for (int j = 0; j < listGme2.Count; j++)
            {
                listGme2[j].SetActive(isChange);
            }
        }
        for (int i = 0; i < listSplineWalker.Count; i++)
        {
            listSplineWalker[i].Forward = isChange;
        }
    }


    public void buttonclick2()
    {

        // Stops all iTween animations, then reloads the active scene by name, which resets these
        // fields to their scene values.
        iTween.Stop();
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }

    public void Button2()
    {
        IsShowD = !IsShowD;
        // The label gets the first string when display is now off and the second when it is on.
        ButtonTest.text = !IsShowD ? "隐藏 yǐncáng" : "显示 xiǎnshì";
        if (IsShowD)
        {
            for (int i = 0; i < listCylinderMesh1.Count; i++)
            {
                listCylinderMesh1[i].enabled = isChange;
                listCylinderMesh2[i].enabled = !isChange;
            }
            for (int i = 0; i < listGme1.Count; i++)
            {
                listGme1[i].SetActive(!isChange);

            }
            for (int j = 0; j < listGme2.Count; j++)
            {
                listGme2[j].SetActive(isChange);
            }
            return;
        }

        // With display off, both mesh sets and both object lists are hidden whatever isChange
        // holds.
        for (int j = 0; j < listCylinderMesh1.Count; j++)
        {
            listCylinderMesh1[j].enabled = false;
            listCylinderMesh2[j].enabled = false;

        }
        for (int i = 0; i < listGme1.Count; i++)
        {
            listGme1[i].SetActive(false);

        }
        for (int j = 0; j < listGme2.Count; j++)
        {
            listGme2[j].SetActive(false);
        }
    }
}
