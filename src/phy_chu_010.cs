/*
 * Sets up the scene that compares the sounds of four instruments: on start it records the scene's
 * name, notes key, title and pinyin title in Lab3D, sets the background colour and camera view,
 * and initialises the camera found by name. It then loads the language table and fills the four
 * button labels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI; 

public class phy_chu_010 : MonoBehaviour {

    public Text textBtnGuSheng;
    public Text textBtnErHuSheng;
    public Text textBtnGangQinSheng;
    public Text textBtnChangDiSheng;



    void Start () {
        Lab3D.currentSceneName = "phy_chu_010";
		Lab3D.currentSceneNotesName = "应力胡克定律";
		Lab3D.currentSceneTitleName = "声音的特性";

        // Mid-grey, fully opaque.
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 255f/255f);
        Lab3D.titleNamePY = "yinxiangdetexing";
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.25f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.iniTCamrea(GameObject.Find("cameraZhong").GetComponent<Camera>(), 1);
        ChangeLanguage();

    }
    public void ChangeLanguage()
    {
        // Must run before the lookups below, which read keys from the freshly loaded dictionary.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
		textBtnGuSheng.text = Lab3D.languagesDic["guSheng"];
        textBtnErHuSheng.text = Lab3D.languagesDic["erHuSheng"];
        textBtnGangQinSheng.text = Lab3D.languagesDic["gangQinSheng"];
        textBtnChangDiSheng.text = Lab3D.languagesDic["changDiSheng"];
    }
}
