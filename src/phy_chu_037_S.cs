/*
 * Controls the scene. Start sets the Lab3D camera and scene names, loads the language texts, and
 * publishes itself as instance for the other charge scripts. Show flips IsShow and applies it to
 * every charge list of the two glass rods and the rubber rod, plus the charges in the hook.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///  现象：磨擦过的物体具有能够吸引（轻小）物质的性质，我们说它们带了电，也叫带了电荷。物体带了电变成了带电体；带电体上的电荷~
/// </summary>
public class phy_chu_037_S : MonoBehaviour {
	/// <summary>
	/// Assigned only at the end of Start; scripts reading it earlier get null.
	/// </summary>
	public static phy_chu_037_S instance;

	/// <summary>
	/// Other scripts read this to decide whether newly revealed charge symbols start visible.
	/// </summary>
	public bool IsShow; //电荷是否显示

	public Text textShow; //“电荷显示/隐藏”的文字

	public GameObject gmeDianHeParentInWanGou ;
    //玻璃棒1属性
    public dianhejiangdexianghuzhuoyong1 scriptsBoLiBang1;
    //玻璃棒2属性
    public dianhejiangdexianghuzhuoyong1 scriptsBoLiBang2;
    //橡胶棒属性
    public dianhejiangdexianghuzhuoyong1 scriptsXiangJiaoBang;

    public Text textBtnReset;

    string strLanguage1;
    string strLanguage2;

    void Start () {
        // Camera values must be set before iniTCamrea applies them.
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.35f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f);

        Lab3D.currentSceneName = "phy_chu_037";
        Lab3D.currentSceneTitleName = "Whether are electric charges produced?";
        Lab3D.currentSceneNotesName = "phy_chu_037";
        Lab3D.titleNamePY = "phy_chu_037";

        // Needs an object named "Main Camera" in the scene.
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        ChangeLanguage(); //加载文本
        instance = this;
    }

    /// <summary>
    /// 电荷的显示与隐藏
    /// </summary>
    public void Show()
    {
        // 开关
        IsShow = !IsShow;
        // Hidden shows the strBtnClose text, shown shows strBtnOpen; this matches ChangeLanguage,
        // which sets the close text while IsShow starts false.
        textShow.text = (!IsShow) ? strLanguage1 : strLanguage2;

        // The count of ListGmeSelfZheng indexes ListGmeRealZheng too, so that list needs at least
        // as many entries.
        for (int i = 0; i < scriptsBoLiBang1.ListGmeSelfZheng.Count; i++) // 实体正电荷
        {
            scriptsBoLiBang1.ListGmeSelfZheng [i].SetActive (IsShow);
            scriptsBoLiBang1.ListGmeRealZheng [i].SetActive (IsShow);
        }
        // When isAlldianhe is true, this rod's own negative charges are left as they are.
        if (!scriptsBoLiBang1.isAlldianhe)
        {
            for (int i = 0; i < scriptsBoLiBang1.ListGmeSelfFu.Count; i++) // 实体负电荷
            {
                scriptsBoLiBang1.ListGmeSelfFu [i].SetActive (IsShow);
            }
        }
        for (int i = 0; i < scriptsBoLiBang1.ListGmeRealFu.Count; i++) // 显示效果-负电荷
        {
            // These entries are components, so both the component and its first child are
            // switched; each one needs at least one child.
            scriptsBoLiBang1.ListGmeRealFu [i].enabled = IsShow;
            scriptsBoLiBang1.ListGmeRealFu [i].transform.GetChild (0).gameObject.SetActive (IsShow);
        }

        for (int i = 0; i < scriptsBoLiBang2.ListGmeSelfZheng.Count; i++) // 实体正电荷
        {
            scriptsBoLiBang2.ListGmeSelfZheng [i].SetActive (IsShow);
            scriptsBoLiBang2.ListGmeRealZheng [i].SetActive (IsShow);
        }
        if (!scriptsBoLiBang2.isAlldianhe)
        {
            for (int i = 0; i < scriptsBoLiBang2.ListGmeSelfFu.Count; i++) // 实体负电荷
            {
                scriptsBoLiBang2.ListGmeSelfFu [i].SetActive (IsShow);
                scriptsBoLiBang2.ListGmeSelfFu [i].transform.GetChild (0).gameObject.SetActive (IsShow);
            }
        }
        for (int i = 0; i < scriptsBoLiBang2.ListGmeRealFu.Count; i++) // 显示效果-负电荷
        {
            scriptsBoLiBang2.ListGmeRealFu [i].enabled = IsShow;
            scriptsBoLiBang2.ListGmeRealFu [i].transform.GetChild (0).gameObject.SetActive (IsShow);
        }

        for (int i = 0; i < scriptsXiangJiaoBang.ListGmeMaoPiZheng.Count; i++) // 实体正电荷
        {
            scriptsXiangJiaoBang.ListGmeMaoPiZheng[i].SetActive(IsShow);
        }
        for (int i = 0; i < scriptsXiangJiaoBang.ListGmeMaoPiFu.Count; i++) // 实体负电荷
        {
            scriptsXiangJiaoBang.ListGmeMaoPiFu [i].enabled = IsShow;
            scriptsXiangJiaoBang.ListGmeMaoPiFu [i].transform.GetChild (0).gameObject.SetActive (IsShow);
        }
        // The rubber rod toggles only one charge parent, picked by isAlldianhe.
        if (scriptsXiangJiaoBang.isAlldianhe)
        {
            scriptsXiangJiaoBang.gmeDianHeParent.SetActive(IsShow);
        }
        else
        {
            scriptsXiangJiaoBang.gmeDianHeParentReal.SetActive(IsShow);
        }

        // 是否放入玩勾
        if (gmeDianHeParentInWanGou.transform.parent.gameObject.activeSelf)
        {
            gmeDianHeParentInWanGou.SetActive(IsShow);
        }
    }

    /// <summary>
    /// 切换语言
    /// </summary>
    public void ChangeLanguage()
    {
		// Runs after currentSceneName is set in Start, so the texts for this scene are loaded.
		Lab3D.LoadLanguages (Lab3D.currentSceneName);
		textBtnReset.text = Lab3D.languagesDic["btn_reset"];
		strLanguage1 = Lab3D.languagesDic["strBtnClose"]; // 按钮：关闭
		strLanguage2 = Lab3D.languagesDic["strBtnOpen"]; // 按钮：打开
		textShow.text = strLanguage1;
    }

}
