/*
 * Sets up scene phy_chu_011 the same way as the instrument scene: it stores the scene identifiers
 * in Lab3D, applies background and camera settings, and labels three buttons from the loaded
 * language table.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class phy_chu_011 : MonoBehaviour {

    public Text textBtn1;
    public Text textBtn2;
    public Text textBtn3;

	void Start () {
        // This name is the one butongyueqideshengying checks to change playback start time and
        // volume.
        Lab3D.currentSceneName = "phy_chu_011";
		Lab3D.currentSceneNotesName = "应力胡克定律";
		Lab3D.currentSceneTitleName = "声音的特性";
		Lab3D.titleNamePY = "yinganniuqu";

        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 255f/255f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.25f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.iniTCamrea(GameObject.Find("cameraZhong").GetComponent<Camera>(), 1);
        ChangeLanguage();

    }
    public void ChangeLanguage()
    {
        // Loads this scene's texts, then each label reads its key.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtn1.text = Lab3D.languagesDic["niuqubianbiao"];
        textBtn2.text = Lab3D.languagesDic["shuangcibodie"];
        textBtn3.text = Lab3D.languagesDic["cancikuoshanzhenan"];
    }
}
