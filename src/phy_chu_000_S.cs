/*
 * Sets up the opening scene. Awake enables the standalone input module on _event and calls
 * Lab3D.LoadLanguages with an empty string. Start destroys an active "Canvas_UI_NoInteraction"
 * object if one exists. It then writes the scene name, title, notes, background colour and camera
 * defaults into Lab3D's static state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class phy_chu_000_S : MonoBehaviour {
    public GameObject _canvas_tongbu;
    public GameObject _event;
    private GameObject gmeCanvas;
    void Awake()
    {
        _event.GetComponent<UnityEngine.EventSystems.StandaloneInputModule>().enabled = true;

        Lab3D.LoadLanguages("");
    }
    // Use this for initialization
    void Start () {
        // GameObject.Find only sees active objects, so if no active object has this name, nothing
        // is destroyed.
        if (GameObject.Find("Canvas_UI_NoInteraction") != null)
        {
            gmeCanvas = GameObject.Find("Canvas_UI_NoInteraction");
            Destroy(gmeCanvas);
        }
        Lab3D.currentSceneName = "00";
        Lab3D.currentSceneTitleName = "wu li shi yan";
        Lab3D.currentSceneNotesName = "";
        Lab3D.titleNamePY = "";
        // Opaque grey, 80/255 on each channel.
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 1.2f, -3);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.1f, 0);
    }
}
