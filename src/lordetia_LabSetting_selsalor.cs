/*
 * Sets up the lab-selection scene. It caches the notes canvas, applies a darker camera preset and
 * clears the current scene names held on Lab3D.
 */
using UnityEngine;


public class lordetia_LabSetting_selsalor : MonoBehaviour
{

    private GameObject Notes;

    void Awake()
    {
        // GameObject.Find only finds active objects, so CanvasForNotes must be active at Awake for
        // HideNotes to work later.
        Notes = GameObject.Find("CanvasForNotes");
    }

    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.3f, -0.75f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.2f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(35f / 255f, 35f / 255f, 35f / 255f, 1f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        // Emptying these names means no lab scene is current while this screen is shown.
        Lab3D.currentSceneName = string.Empty;
        Lab3D.currentSceneTitleName = string.Empty;
        Lab3D.currentSceneNotesName = string.Empty;
        Lab3D.titleNamePY = string.Empty;
    }

    public void HideNotes()
    {
        Notes.SetActive(false);
    }
}
