/*
 * Prepares this scene's camera, background and localized title, notes and pinyin title in the
 * shared Lab3D state on start, then fills three button labels from the language dictionary. A
 * mouse press on this object is forwarded to dc.buttonclick1, which plays the click sound and
 * starts the back-and-forth shake.
 */
using UnityEngine;
using UnityEngine.UI;
public class phy_chu_057 : MonoBehaviour
{
    public shiduanshixudedianliuchanshendiancibo dc;
    public Text textBtnOpenOff, textBtnVoluce, textBtnHuaDongDaoXian;
    // Use this for initialization
    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0, 0.45f, 0 - 0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.25f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        // 80/255 is about 0.31 on each channel, giving an opaque mid gray.
        Lab3D.labScene.backGroundColor1 = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f, 1);
        // Set before ChangeLanguage runs, because ChangeLanguage loads the language table by this
        // name.
        Lab3D.currentSceneName = "phy_chu_057";
        Lab3D.currentSceneTitleName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41418);
        Lab3D.currentSceneNotesName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41446);
        Lab3D.titleNamePY = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41532);
        Lab3D.labScene.iniTCamrea(GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1884)).GetComponent<Camera>(), 1);
        ChangeLanguage();
    }

    void OnMouseDown()
    {
        // Unity sends OnMouseDown only when this object has a collider.
        dc.buttonclick1();
    }
    /// <summary>
    /// 进行语言切换的函数
    /// </summary>
    public void ChangeLanguage()
    {
        // Public so it can run again to relabel the buttons after the language changes.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtnOpenOff.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41560)];
        textBtnVoluce.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41574)];
        textBtnHuaDongDaoXian.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(41588)];
	}
}
