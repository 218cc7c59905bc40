/*
 * Sets up the Lab3D scene camera, background and scene names on Start, then fills info from the
 * language table and shows it in the panel while the mouse is over this object, or in VR mode
 * while ShowLine.ShotObj has this object's name.
 */
using UnityEngine;
using UnityEngine.UI;
public class zhuanpanshidiannengbiao : MonoBehaviour 
{
    public string info;//信息
    public Text txt;//注释文字
    public Image pl;//面板
    bool isAddComponpent = false;//用来判断否增加了组件库

    public string strQianZhui;
    public string strKeyWord;
    
    void Start()
    {
        pl.enabled = false;//默认文本面板为关闭状态

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f,1f);

        Lab3D.currentSceneName = "Comm_3DLab2";
        Lab3D.currentSceneTitleName = "gongnenglishiyan";
        Lab3D.currentSceneNotesName = "canyuanzhuanpandianbiaochangshiyan";
        Lab3D.titleNamePY = "Zhu Pan Shi Dian Neng Ba";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera").GetComponent<Camera>(),1);//获取摄像机1 
        // Must run after currentSceneName is set above, since ChangeLanguage loads languages for
        // that scene.
        ChangeLanguage();

    }
    public void Update()
    {
        if (CameraMain_S.IsChange == true)
        {
            if (CameraMain_S.IsVR == true )
            {
                if (ShowLine.ShotObj != null)
                {
                    if (ShowLine.ShotObj.name == transform.name)
                    {
                        pl.enabled = true;
                        txt.text = info;
                        // A blue highlight colour built from 0 to 255 channel values divided by
                        // 255.
                        Color yqwc = new Color(20f / 255, 120f / 255, 255f / 255, 1f);
                        transform.GetComponent<HighlighterController>().h.On(yqwc);
                    }
                }
                else 
                {
                    pl.enabled = false;
                    txt.text = string.Empty;
                }
            }
        }
    }
	void OnMouseOver () 
	{
        pl.enabled = true;
        txt.text = info;
    }
    void OnMouseExit()
    {
        pl.enabled = false;
        txt.text = string.Empty;
    }
    /// <summary>
    /// 编辑器下改变语言
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        // With a prefix, info is the prefix, a space, then the looked-up text; without one it is
        // the looked-up text alone.
        if (strQianZhui != string.Empty)
        { info = strQianZhui + " " + Lab3D.languagesDic[strKeyWord]; }
        else 
        { info = strQianZhui + Lab3D.languagesDic[strKeyWord]; }
    }
}
