/*
 * Prepares this lab scene on start: it writes the camera position, look-at point, field of view
 * and grey background into Lab3D.labScene, sets the scene and title names, and passes the main
 * camera to iniTCamrea. It then fills the button texts from the language table.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_chu_045_S : MonoBehaviour
{
    public Text textBtnOpen;
    public Text textBtnReset;
    public static string strLanguage1;
    public static string strLanguage2;
    private void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.3f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1f);
        Lab3D.currentSceneName = "scc_phy_chu_045";
        Lab3D.currentSceneTitleName = "EnhanceElectromagnet";
        Lab3D.currentSceneNotesName = "Notes";
        Lab3D.titleNamePY = "EnhanceElectromagnet";
        Lab3D.labScene.iniTCamrea(GameObject.Find("UnityMainCamera").GetComponent<Camera>(), 1);
        // This must run after currentSceneName is set, because ChangeLanguage loads the language
        // table by that name.
        ChangeLanguage();
    }
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtnReset.text = Lab3D.languagesDic["reStart"];
        // The open and close labels are kept in static fields, and the button shows the open label
        // first.
        strLanguage1 = Lab3D.languagesDic["ElectroOpen"];
        strLanguage2 = Lab3D.languagesDic["ElectroClose"];
        textBtnOpen.text = strLanguage1;
    }
}
