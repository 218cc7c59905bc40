/*
 * Runs the home menu's five module tiles. Each tile has a hover-enter handler that highlights its
 * panel, icon, title and subtitle, and a hover-exit handler that dims them again. Each tile also
 * has a press handler: four of them load a scene by name, and the first one sets up Lab3D in the
 * current scene. Two more handlers quit the application or open a folder with the operating
 * system's shell.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;

public class _CanvasHomeModule_S : MonoBehaviour
{
	// 控件
	public GameObject gmePanelTongBu;
	public GameObject gmePanelLiXue;
	public GameObject gmePanelDianXue;
	public GameObject gmePanelGuangXue;
	public GameObject gmePanelQiCaiGui;
	
	/// <summary>
	/// Icons, titles and subtitles are listed in the same tile order as the panels. Each tile's
	/// handlers only touch its own four objects.
	/// </summary>
	public GameObject gmeImageTongBu;
	public GameObject gmeImageLiXue;
	public GameObject gmeImageDianXue;
	public GameObject gmeImageGuangXue;
	public GameObject gmeImageQiCaiGui;
	
	public GameObject gmeTextTongBu;
	public GameObject gmeTextLiXue;
	public GameObject gmeTextDianXue;
	public GameObject gmeTextGuangXue;
	public GameObject gmeTextQiCaiGui;
	
	public GameObject gmeSubTongBu;
	public GameObject gmeSubLiXue;
	public GameObject gmeSubDianXue;
	public GameObject gmeSubGuangXue;
	public GameObject gmeSubQiCaiGui;

    // Use this for initialization
    void Start()
    {
		
	}

    // Update is called once per frame
    void Update()
    {

    }


    // 按下模块_同步
    public void OnPanelTongBuDown()
    {
		// Unlike the other tiles, this one loads no scene. It calls Lab3D.Init and then sets the
		// static isCanvasHomeTongBu flag, in that order.
		Lab3D.Init();
		Lab3D.isCanvasHomeTongBu = true;
	}

	public void OnPanelTongBuEnter()
	{
		// On hover the panel gets an opaque dark grey background (48/255), and its icon, title and
		// subtitle turn pure white. Every tile uses these same values.
		gmePanelTongBu.GetComponent<Image>().color = new Color(48f / 255f, 48f / 255f, 48f / 255f);
		gmeImageTongBu.GetComponent<Image>().color = new Color(1,1,1);
		gmeTextTongBu.GetComponent<Text>().color = new Color(1,1,1);
		gmeSubTongBu.GetComponent<Text>().color = new Color(1,1,1);
	}
	
	public void OnPanelTongBuExit()
	{
		// The same grey with alpha 0 makes the background vanish. The icon returns to 0.75 grey,
		// the title to a darker 157/255 grey and the subtitle to a lighter 203/255 grey. These
		// values must match across all five exit handlers to keep the tiles looking alike.
		gmePanelTongBu.GetComponent<Image>().color = new Color(48f / 255f, 48f / 255f, 48f / 255f,0);
		gmeImageTongBu.GetComponent<Image>().color = new Color(0.75f, 0.75f, 0.75f);
		gmeTextTongBu.GetComponent<Text>().color = new Color(157f / 255f, 157f / 255f, 157f / 255f);
		gmeSubTongBu.GetComponent<Text>().color = new Color(203f / 255f, 203f / 255f, 203f / 255f);
	}


    // 按下模块_力学
    public void OnPanelLiXueDown()
    {
		// LoadLevel replaces the whole current scene with the named one, so the scene has to be
		// listed in the build settings.
		Application.LoadLevel("Lab3D_LiXue");
		print("loading _LiXue0");
	}

	public void OnPanelLiXueEnter()
	{
		gmePanelLiXue.GetComponent<Image>().color = new Color(48f / 255f, 48f / 255f, 48f / 255f);
		gmeImageLiXue.GetComponent<Image>().color = new Color(1,1,1);
		gmeTextLiXue.GetComponent<Text>().color = new Color(1,1,1);
		gmeSubLiXue.GetComponent<Text>().color = new Color(1,1,1);
	}

   public void OnPanelLiXueExit()
	{
		gmePanelLiXue.GetComponent<Image>().color = new Color(48f / 255f, 48f / 255f, 48f / 255f,0);
		gmeImageLiXue.GetComponent<Image>().color = new Color(0.75f, 0.75f, 0.75f);
		gmeTextLiXue.GetComponent<Text>().color = new Color(157f / 255f, 157f / 255f, 157f / 255f);
		gmeSubLiXue.GetComponent<Text>().color = new Color(203f / 255f, 203f / 255f, 203f / 255f);
	}
	


	// 按下模块_电学
    public void OnPanelDianXueDown()
    {
		Application.LoadLevel("Lab3D_DianXue");
        print("loading _DianXue2");
	}

	public void OnPanelDianXueEnter()
	{
		gmePanelDianXue.GetComponent<Image>().color = new Color(48f / 255f, 48f / 255f, 48f / 255f);
		gmeImageDianXue.GetComponent<Image>().color = new Color(1,1,1);
		gmeTextDianXue.GetComponent<Text>().color = new Color(1,1,1);
		gmeSubDianXue.GetComponent<Text>().color = new Color(1,1,1);
	}
	
	public void OnPanelDianXueExit()
	{
		gmePanelDianXue.GetComponent<Image>().color = new Color(48f / 255f, 48f / 255f, 48f / 255f,0);
		gmeImageDianXue.GetComponent<Image>().color = new Color(0.75f, 0.75f, 0.75f);
		gmeTextDianXue.GetComponent<Text>().color = new Color(157f / 255f, 157f / 255f, 157f / 255f);
		gmeSubDianXue.GetComponent<Text>().color = new Color(203f / 255f, 203f / 255f, 203f / 255f);
	}


    // 按下模块_光学
    public void OnGuangXueDown()
    {
		Application.LoadLevel("Lab3D_GuangXue");
		print("loading _GuangXue3");
	}

	public void OnPanelGuangXueEnter()
	{
		gmePanelGuangXue.GetComponent<Image>().color = new Color(48f / 255f, 48f / 255f, 48f / 255f);
		gmeImageGuangXue.GetComponent<Image>().color = new Color(1,1,1);
		gmeTextGuangXue.GetComponent<Text>().color = new Color(1,1,1);
		gmeSubGuangXue.GetComponent<Text>().color = new Color(1,1,1);
	}
	
	public void OnPanelGuangXueExit()
	{
		gmePanelGuangXue.GetComponent<Image>().color = new Color(48f / 255f, 48f / 255f, 48f / 255f,0);
		gmeImageGuangXue.GetComponent<Image>().color = new Color(0.75f, 0.75f, 0.75f);
		gmeTextGuangXue.GetComponent<Text>().color = new Color(157f / 255f, 157f / 255f, 157f / 255f);
		gmeSubGuangXue.GetComponent<Text>().color = new Color(203f / 255f, 203f / 255f, 203f / 255f);
	}


    // 按下模块_物实
    public void OnPanelQiCaiGuiEnter()
    {
        // The handlers for this tile are declared in the order Enter, Down, Exit, but they work
        // the same way as the other tiles.
        gmePanelQiCaiGui.GetComponent<Image>().color = new Color(48f / 255f, 48f / 255f, 48f / 255f);
        gmeImageQiCaiGui.GetComponent<Image>().color = new Color(1,1,1);
        gmeTextQiCaiGui.GetComponent<Text>().color = new Color(1, 1, 1);
		gmeSubQiCaiGui.GetComponent<Text>().color = new Color(1,1,1);
	}

	
    public void OnPanelQiCaiGuiDown()
    {
        // Unlike the other scene-loading tiles, this one prints no log line.
        Application.LoadLevel("Lab3D_QiCaiGui");
    }


	public void OnPanelQiCaiGuiExit()
	{
		gmePanelQiCaiGui.GetComponent<Image>().color = new Color(48f / 255f, 48f / 255f, 48f / 255f,0);
		gmeImageQiCaiGui.GetComponent<Image>().color = new Color(0.75f, 0.75f, 0.75f);
		gmeTextQiCaiGui.GetComponent<Text>().color = new Color(157f / 255f, 157f / 255f, 157f / 255f);
		gmeSubQiCaiGui.GetComponent<Text>().color = new Color(203f / 255f, 203f / 255f, 203f / 255f);
	}


    // 关闭
    public void OnClose()
    {
        // Application.Quit has no effect when running inside the Unity editor.
        Application.Quit();
    }

    // 打开文件
    public void OnShell()
    {
        // Opens a fixed absolute Windows folder path through the shell's default handler, so it
        // only works on a machine where that folder exists.
        Process.Start(@"C:\Users\jdoe\Desktop\资源共享_J.Doe\_CanvasWeChat_n");
    }
}
