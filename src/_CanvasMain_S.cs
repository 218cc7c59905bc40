/*
 * Drives the main canvas of a lab viewer: button handlers, delayed hover hints, a model-selection
 * panel, camera reset and lock, screenshot and screen-record launching, and return to the main
 * scene or quit. Most state lives in the shared static Lab3D and CameraMain_S fields, which these
 * handlers read and write. Hover handlers only store a hint key in strHint. Update waits until the
 * mouse has stayed still for more than half a second, then maps that key through gh to one hint
 * object and activates it. Start must run before any handler, because it fills the hint texts,
 * hides the hints and panel, and sets isModuleOpened, which most handlers check first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class _CanvasMain_S : MonoBehaviour
{
    /// <summary>
    /// Parameterless callback type, taken by the WaitForSeconds coroutine below.
    /// </summary>
    private delegate void Fun();

    public GameObject _pausePlane = null;

    public GameObject gmeImageLogoDemo = null;
    public GameObject gmeImageLogoXunfeiDemo = null;
    public GameObject gmePanelShowModels = null;
    public GameObject gmePanelShowModel_3D = null;
    public GameObject gmePanelShowModel_VR = null;
    public GameObject gmePanelShowModel_MIX = null;
    public GameObject gmePanelModuleButtons = null;

    public GameObject gmeHintHome = null;
    public GameObject gmeHintInitCamera = null;
    public GameObject gmeHintInitBlackboard = null;
    public GameObject gmeHintLockCamera = null;
    public GameObject gmeHint3D_VR = null;
    public GameObject gmeHint3D = null;
    public GameObject gmeHintVR = null;
    public GameObject gmeHintMain = null;
    public GameObject gmeHintScreenCapture = null;
    public GameObject gmeHintScreenRecord = null;
    public GameObject gmeHintAbout = null;
    public GameObject gmeHintQuit = null;

    public GameObject gme_WebGL_Ball = null;
    public GameObject gmeButtonLight = null;

    /// <summary>
    /// Key of the hint for the button under the pointer. Empty means no hint. Null also suppresses
    /// hints, because Update checks for null before the dictionary lookup.
    /// </summary>
    private string strHint = string.Empty;

    /// <summary>
    /// Lab3D mouse position saved at the last detected movement. Update compares it against the
    /// current position to decide whether the pointer is still.
    /// </summary>
    private float oldMouseX = 0f;
    private float oldMouseY = 0f;
    /// <summary>
    /// Seconds the pointer has stayed still. Update resets it to zero on any movement.
    /// </summary>
    private float fHintDelay = 0f;

	private GameObject gmeCameraMain;
	private CameraMain_S scriptCameraMain;

    public GameObject gmeTextS = null;
    public GameObject gmeTextFN = null;

    public GameObject gmeBlackBoard = null;

    /// <summary>
    /// Set by OnSettingShowModelDown and cleared when a model is chosen. While set, a mouseState of
    /// 1 does not auto-hide the model panel in Update.
    /// </summary>
    private bool isSettingShowModelDown = false;
    private bool isFirstUpdate = true;
    /// <summary>
    /// Gate for most handlers. Start sets it to true, and while it is false InitCamera, ShowNotes,
    /// the panel toggle and the SetShowModel methods do nothing.
    /// </summary>
    public bool isModuleOpened = false;

    public Button ButtonCameraLock = null;
    public Button ButtonShowModelSetting = null;
    public Button ButtonScreenCapture = null;
    public Button ButtonScreenRecord = null;

    public Text ShowPos = null; 
    public static Vector2 blackBoardAnchorPos;

    // One hint per button in Start's order; the hint texts are not in the project, so each is its button's name.
    private string[] hitText = { "ButtonHome", "ButtonInitCamera", "ButtonShowNotes", "ButtonCameraLock", "ButtonShowModelSetting", "ButtonScreenCapture",
        "ButtonScreenRecord", "ButtonAbout", "ButtonQuit", "ButtonShowModelMain", "ButtonShowModel3D", "ButtonShowModelVR" };
    /// <summary>
    /// Static, so it is built once on first use in Update and shared by every instance. It maps the
    /// hint keys written by the Enter handlers to switch cases.
    /// </summary>
    private static Dictionary<string, int> gh;

    /// <summary>
    /// Fills and hides the hints, finds the camera and panels, and seeds the mouse baseline. It
    /// must run before Update and the handlers, which rely on the references it sets.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start ()
	{
		// These lines use each hint field and its first child's Text directly, so every hint must
		// be assigned in the Inspector, even though the checks further down tolerate nulls.
		gmeHintHome.transform.GetChild(0).GetComponent<Text>().text = hitText[0];
		gmeHintInitCamera.transform.GetChild(0).GetComponent<Text>().text = hitText[1];
		gmeHintInitBlackboard.transform.GetChild(0).GetComponent<Text>().text = hitText[2];
		gmeHintLockCamera.transform.GetChild(0).GetComponent<Text>().text = hitText[3];
		gmeHint3D_VR.transform.GetChild(0).GetComponent<Text>().text = hitText[4];
        gmeHintScreenCapture.transform.GetChild(0).GetComponent<Text>().text = hitText[5];
        gmeHintScreenRecord.transform.GetChild(0).GetComponent<Text>().text = hitText[6];
        gmeHintAbout.transform.GetChild(0).GetComponent<Text>().text = hitText[7];
        gmeHintQuit.transform.GetChild(0).GetComponent<Text>().text = hitText[8];
        gmeHintMain.transform.GetChild(0).GetComponent<Text>().text = hitText[9];
        gmeHint3D.transform.GetChild(0).GetComponent<Text>().text = hitText[10];
        gmeHintVR.transform.GetChild(0).GetComponent<Text>().text = hitText[11];

		// Falls back to a scene search by name when the field is unassigned. GameObject.Find only
		// returns active objects.
		if (_pausePlane == null)
		{
			_pausePlane = GameObject.Find("gmePausePlane");
		}

		if (_pausePlane)
		{
			_pausePlane.SetActive(false);
		}

		// scriptCameraMain stays null if the camera or its component is missing. The SetShowModel
		// methods call it without checking.
		gmeCameraMain = GameObject.Find("Main Camera");

		if (gmeCameraMain != null && gmeCameraMain.GetComponent<CameraMain_S>() != null)
		{
			scriptCameraMain = gmeCameraMain.GetComponent<CameraMain_S>();
		}

        Lab3D.is3DEnabled  = false;
		Lab3D.isVREnabled  = false;
        Lab3D.is3DEnabled  = true;
		Lab3D.isVREnabled  = true;

		// The field is overwritten with the child found by name, so the Inspector value is not
		// used.
		gmePanelShowModels = Lab3D.GetChildGameObjectByName(gameObject, "gmePanelShowModels");
        gmePanelShowModels.SetActive(false);

		Lab3D.isCameraLocked = false;

		if (gmeTextS != null)
		{
            // int.Parse throws unless the text is a plain integer. gmeTextFN must also be assigned
            // whenever gmeTextS is.
            Lab3D.iDllSize = int.Parse(gmeTextS.GetComponent<Text>().text);
            Lab3D.strDllPath = gmeTextFN.GetComponent<Text>().text;
        } 

		if (gmeHintHome != null)
		{
			gmeHintHome.SetActive(false);
		}

		if (gmeHintInitCamera != null)
		{
            gmeHintInitCamera.SetActive(false);
		}

		if (gmeHintInitBlackboard != null)
		{
            gmeHintInitBlackboard.SetActive(false);
		}

		if (gmeHintLockCamera != null)
		{
			gmeHintLockCamera.SetActive(false);
        }

		if (gmeHint3D_VR != null)
		{
			gmeHint3D_VR.SetActive(false);
		}

		if (gmeHint3D != null)
		{
			gmeHint3D.SetActive(false);
		}

		if (gmeHintVR != null)
		{
			gmeHintVR.SetActive(false);
		}

		if (gmeHintMain != null)
		{
			gmeHintMain.SetActive(false);
		}

		if (gmeHintScreenCapture != null)
		{
            gmeHintScreenCapture.SetActive(false);
		}

		if (gmeHintScreenRecord != null)
		{
            gmeHintScreenRecord.SetActive(false);
		}

		if (gmeHintAbout != null)
		{
            gmeHintAbout.SetActive(false);
		}

		if (gmeHintQuit != null)
		{
            gmeHintQuit.SetActive(false);
		}

		// Seeding the baseline with the current position makes the first Update see no movement,
		// so the hint timer starts at once.
		oldMouseX = Lab3D.mouseX;
		oldMouseY = Lab3D.mouseY;

		gmeImageLogoDemo.SetActive(true);

		isModuleOpened = true;
	}
	

	/// <summary>
	/// Runs every frame. It auto-hides the model panel, then runs the still-mouse hint timer.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
	{
		// Closes the model panel on a mouseState of 1, unless the press started on the settings
		// button.
		if (Lab3D.mouseState == 1 && !isSettingShowModelDown)
		{
			gmePanelShowModels.SetActive(false);
		}

		//检测主面板鼠标是否移动了
		if (Mathf.Abs(oldMouseX - Lab3D.mouseX) < 0.1f && Mathf.Abs(oldMouseY - Lab3D.mouseY) < 0.1f)
		{
			// Both axes must move less than 0.1 for the frame to count as still. At 60 fps each
			// frame adds about 0.0167, so a hint appears on roughly the 31st still frame.
			fHintDelay += Time.deltaTime;
		    // A null strHint skips the lookup entirely. TryGetValue would throw on a null key.
		    if (fHintDelay > 0.5f && strHint != null)
		    {
		        // Lazily builds the key-to-case table with capacity 12, one entry per hint case
		        // below.
		        if (gh == null)
		        {
		            Dictionary<string, int> hints = new Dictionary<string, int>(12);

		            hints.Add("gmeHintHome", 0);
		            hints.Add("gmeHintInitCamera", 1);
		            hints.Add("gmeHintInitBlackboard", 2);
		            hints.Add("gmeHintLockCamera", 3);
		            hints.Add("gmeHintSettingShowModel", 4);
		            hints.Add("gmeHintMain", 5);
		            hints.Add("gmeHint3D", 6);
		            hints.Add("gmeHintVR", 7);
		            hints.Add("gmeHintScreenCapture", 8);
		            hints.Add("gmeHintScreenRecord", 9);
		            hints.Add("gmeHintAbout", 10);
		            hints.Add("gmeHintQuit", 11);

		            gh = hints;
		        }

		        int index;
		        // An empty strHint is not a key, so nothing is shown. The matching hint is
		        // re-activated every still frame until an Exit handler hides it. Key
		        // gmeHintSettingShowModel (case 4) shows gmeHint3D_VR.
		        if (gh.TryGetValue(strHint, out index))
		        {
		            switch (index)
		            {
                        case 0:
                            gmeHintHome.SetActive(true);
                            break;
		                case 1:
		                    gmeHintInitCamera.SetActive(true);
		                    break;
		                case 2:
		                    gmeHintInitBlackboard.SetActive(true);
		                    break;
		                case 3:
		                    gmeHintLockCamera.SetActive(true);
		                    break;
		                case 4:
		                    gmeHint3D_VR.SetActive(true);
                            break;
		                case 5:
		                    gmeHintMain.SetActive(true);
		                    break;
                        case 6:
                            gmeHint3D.SetActive(true);
                            break;
                        case 7:
                            gmeHintVR.SetActive(true);
                            break;
		                case 8:
		                    gmeHintScreenCapture.SetActive(true);
		                    break;
		                case 9:
		                    gmeHintScreenRecord.SetActive(true);
		                    break;
		                case 10:
		                    gmeHintAbout.SetActive(true);
		                    break;
		                case 11:
		                    gmeHintQuit.SetActive(true);
		                    break;
                    }
		        }
		    }
		}
		else
		{
		    // Any movement rebases the position and restarts the delay, so a hint needs a fresh
		    // half-second of stillness.
		    oldMouseX = Lab3D.mouseX;
		    oldMouseY = Lab3D.mouseY;

		    fHintDelay = 0;
		}

        if (isFirstUpdate)
        {
            isFirstUpdate = false;
        }
	}
	

	/// <summary>
	/// Runs only when CameraMain_S.IsChange is false and the module is open. It raises the Lab3D
	/// camera-init flags, then destroys the active main camera at once.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public void InitCamera()
	{
		//显示默认视角的摄像机
		if (CameraMain_S.IsChange == false && isModuleOpened == true)
		{
			Lab3D.isMouseCtrlButton = true;
			Lab3D.isCameraInit = true;

			//如果还存在
			GameObject gmeCameraMain1 = GameObject.Find("Main Camera");
			if(gmeCameraMain1 != null)
			{
				// DestroyImmediate removes the camera within this call rather than at the end of
				// the frame.
				DestroyImmediate(gmeCameraMain1);
			}
		}
	}
	

	/// <summary>
	/// Puts the camera at a fixed pose facing the z = 3 plane. It also stores the same target in
	/// labScene.lookAtPositionNow1 so the two agree.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowNotes()
	{
		if (isModuleOpened == false)
		{
			return;
		}

		GameObject gmeCamera = GameObject.Find("Main Camera");

		// When no active object is named Main Camera, the left-eye camera under the control node
		// is used instead.
		if(gmeCamera == null)
		{
			gmeCamera = GameObject.Find("Control_Node/gmeCameraMain/gmeNodeHead/gmeCameraLeft");
		}

		// For this model name: FOV 60, eye at (0, 0.7, 0), looking at (0, 0.7, 3). For any other
		// model: FOV 78.54, eye at (0, 0.65, 1.26), looking at (0, 0.65, 3). Both look straight
		// along +z.
		if(Lab3D.showModel == "激光谐振腔演示仪")
		{
			gmeCamera.GetComponent<Camera>().fieldOfView = 60;

			//摄像机归位;
			gmeCamera.transform.position = new Vector3(0,0.7f,0);

			//面向标题
			gmeCamera.transform.LookAt(new Vector3(0, 0.7f,3));

			Lab3D.labScene.lookAtPositionNow1 = new Vector3(0,0.7f, 3);
		}
		else
		{
            gmeCamera.GetComponent<Camera>().fieldOfView = 78.54f;

			//摄像机归位;
			gmeCamera.transform.position = new Vector3(0, 0.65f, 1.26f);

			//面向标题
			gmeCamera.transform.LookAt(new Vector3(0, 0.65f, 3));

			Lab3D.labScene.lookAtPositionNow1 = new Vector3(0,0.65f,3);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void CloseNotes()
	{
        gmeBlackBoard.SetActive(false);
	}
	

	/// <summary>
	/// Coroutine that yields Unity's WaitForSeconds for the given time, then invokes the callback
	/// if it is not null. It must be started with StartCoroutine.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator WaitForSeconds(float time, Fun function)
    {
		yield return new WaitForSeconds(time);
		if(function != null)
		{
			function();
		}
	}
	

	/// <summary>
	/// Hides the existing model panel, then loads a copy of the panel prefab from Resources and
	/// places it under this canvas.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowHideLogo()
	{
		//隐藏
		gmePanelShowModels.SetActive(false);

        GameObject gmeLogoPrefab =
            Instantiate(Resources.Load("Prefabs/gmePanelShowModels"),
            new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;

        GameObject gmeCanvasMain = gameObject;

        // SetParent keeps the world transform by default, which is why the local position z, scale
        // and rotation are reset below.
        gmeLogoPrefab.transform.SetParent(gmeCanvasMain.transform);

        // After SetParent the new panel is the last child; childCount - 2 moves it one place back
        // so the previous last child still draws over it. With 6 children it lands at index 4.
        gmeLogoPrefab.transform.SetSiblingIndex(gameObject.transform.childCount - (2));

        // Only z is zeroed. x and y keep whatever SetParent produced until the anchored position
        // is set.
        gmeLogoPrefab.transform.localPosition = new Vector3(gmeLogoPrefab.transform.localPosition.x, gmeLogoPrefab.transform.localPosition.y, 0);

        gmeLogoPrefab.transform.localScale = new Vector3(1, 1, 1);
        gmeLogoPrefab.transform.localEulerAngles = Vector3.zero;

        RectTransform gmeLogoPanelRect = gmeLogoPrefab.GetComponent<RectTransform>();
        Rect gmeLogoPanelRect2 = gmeCanvasMain.GetComponent<RectTransform>().rect;
        // Shifts the panel left by half the canvas width. A 1920-wide canvas gives an anchored x
        // of -960.
        gmeLogoPanelRect.anchoredPosition = new Vector2(-gmeLogoPanelRect2.width / 2, 0f);
    }
	

	[MethodImpl(MethodImplOptions.NoInlining)]
    // 光学实验的视图与操作方式按钮，交给实验脚本（scriptSaveLab上的RunOptics_S）处理
    public void On2DCoordinateClick()
    {
        // If no active object has this name, Find returns null and this call throws. The receiver
        // must define the named method.
        GameObject.Find("scriptSaveLab").SendMessage("SetTo2DCoordinate");
    }

    public void OnMoveClick()
    {
        GameObject.Find("scriptSaveLab").SendMessage("SetToMove");
    }

    public void OnRotateClick()
    {
        GameObject.Find("scriptSaveLab").SendMessage("SetToRotate");
    }

    /// <summary>
    /// Tears down the current lab before loading the main scene in Single mode, which unloads the
    /// current scene. Audio is paused, tweens are stopped, linked objects are removed and labObjs
    /// is cleared first.
    /// </summary>
    public void OnHomeClick()
	{
        AudioListener.pause = true;

		iTween.Stop();

        Lab3D.RemoveAllLinkeds();

        Lab3D.labObjs.Clear();

	    //让小球生成
	    Lab3D.UpdatePlayerAndPlayerControl();

		if (Lab3D.typeOf3D == "Unity3D")
		{
            Cursor.visible = true;
		}

        // Switches away from the VR model name before leaving and tells the camera script to
        // update its LED display.
        if (CameraMain_S.NowShowModel == "光纤探测仪（VR/AR教学平台）")
        {
            CameraMain_S.NowShowModel = "呼吸演示仪";
            gmeCameraMain.GetComponent<CameraMain_S>().ChangeLEDShow(CameraMain_S.NowShowModel);
        }

        CameraMain_S.IsChange = false;

		if (CameraMain_S.IsVR == true)
        {
		    // Each lookup repeats Find because Find returns null for inactive objects. The first
		    // call only checks that the object is active.
		    if (GameObject.Find("gmeRecentlyFilesPrefab"))
		    {
                GameObject.Find("gmeRecentlyFilesPrefab").gameObject.SetActive(false); 
            }

            if (GameObject.Find("CastSingleRay20180912"))
            {
                GameObject.Find("CastSingleRay20180912").gameObject.SetActive(false); 
            }
		}

        SceneManager.LoadScene("Scenes/" + "scene_main", LoadSceneMode.Single);
    }

    //退出
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Quit()
	{
		// Each preference is reset only if its key already exists: windowW to 900, _dllSize to
		// 1600, and _traverseLoadLinkedNums to 0. Then the application quits.
		if(PlayerPrefs.HasKey("windowW"))
		{
            PlayerPrefs.DeleteKey("windowW");
            PlayerPrefs.SetInt("windowW", 900);
        }

		if(PlayerPrefs.HasKey("_dllSize"))
		{
            PlayerPrefs.DeleteKey("_dllSize");
            PlayerPrefs.SetInt("_dllSize", 1600);
        }

        if(PlayerPrefs.HasKey("_traverseLoadLinkedNums"))
        {
            PlayerPrefs.DeleteKey("_traverseLoadLinkedNums");
            PlayerPrefs.SetInt("_traverseLoadLinkedNums", 0);
        }

        Application.Quit();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonDown()
	{
		// OnButtonDown and NoMove both only raise the shared Lab3D.isMouseCtrlButton flag.
		// OnScreenCaptureClick is the one method here that lowers it.
		Lab3D.isMouseCtrlButton = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSettingShowModelDown()
	{
		Lab3D.isMouseCtrlButton = true;
		// Also marks the settings button as pressed, so Update's mouseState check does not close
		// the panel this press is about to open.
		isSettingShowModelDown = true;
	}
	

	/// <summary>
	/// Toggles Lab3D.isCameraLocked. It shows the state by copying the sprite of a template button
	/// onto the lock button.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCameraLockClick()
	{
		if (isModuleOpened == false)
		{
			Application.Quit();
		}

        GameObject gmeCameraLockButton = Lab3D.GetChildGameObjectByName(gameObject, "gmeButtonCameraLock");

        if (gmeCameraLockButton == null)
        {
            Debug.LogError("按钮タ不存在");
            return;
        }

		// Unlocking copies the sprite from gmeDefaultButton, and locking copies it from
		// gmeAdvancedButton. Both templates must exist under this canvas.
		if (Lab3D.isCameraLocked)
        {
            Lab3D.isCameraLocked = false;

            GameObject gmeDefaultButton = Lab3D.GetChildGameObjectByName(gameObject, "gmeDefaultButton");
            gmeCameraLockButton.GetComponent<Button>().GetComponent<Image>().sprite = gmeDefaultButton.GetComponent<Button>().GetComponent<Image>().sprite;
        }
		else
        {
            Lab3D.isCameraLocked = true;

		    GameObject gmeAdvancedButton = Lab3D.GetChildGameObjectByName(gameObject, "gmeAdvancedButton");
            gmeCameraLockButton.GetComponent<Button>().GetComponent<Image>().sprite = gmeAdvancedButton.GetComponent<Button>().GetComponent<Image>().sprite;
        }
	}
	

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnShowModelSettingClick()
	{
		// Toggles the model panel by its own activeSelf, ignoring whether a parent is inactive.
		if (isModuleOpened == true)
		{
			//显示隐藏设置器
			if(gmePanelShowModels.activeSelf == true)
			{
			    gmePanelShowModels.SetActive(false);
			}
			else
			{
			    gmePanelShowModels.SetActive(true);
			}
		}
	}
	

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void SetShowModel_Normal()
	{
		if (isModuleOpened == false)
		{
			return;
		}

		// Clearing strHint and hiding the hint stops Update from re-showing it after the panel
		// closes.
		strHint = string.Empty;
		gmeHintMain.SetActive(false);

		//设置的模型
		Lab3D.showModel = "呼吸演示仪";

		// Resetting the flag lets Update auto-hide the panel again on later presses.
		isSettingShowModelDown = false;

		gmePanelShowModels.SetActive(false);

		// Model changes take effect only through this call on the camera script found in Start.
		scriptCameraMain.UpdateShowModel();
	}
	

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void SetShowModel_3D()
	{
		if (isModuleOpened == false)
		{
			return;
		}

		if (Lab3D.is3DEnabled == true)
		{
			strHint = string.Empty;
			gmeHint3D.SetActive(false);

			//设置的模型
			Lab3D.showModel = "激光谐振腔演示仪";

			isSettingShowModelDown = false;
			gmePanelShowModels.SetActive(false);

			scriptCameraMain.UpdateShowModel();
		}
		else
		{
			gmeHint3D.SetActive(false);
			isSettingShowModelDown = false;
			gmePanelShowModels.SetActive(false);
			// Null, not empty, suppresses all hints until the next Enter or Exit handler rewrites
			// strHint.
			strHint = null;
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
	public void SetShowModel_VR()
	{
		if (isModuleOpened == false)
		{
			return;
		}

		if (Lab3D.isVREnabled == true)
		{
			strHint = string.Empty;
			gmeHintVR.SetActive(false);

			//设置的模型
			Lab3D.showModel = "光纤探测仪（VR/AR教学平台）";

			isSettingShowModelDown = false;
			gmePanelShowModels.SetActive(false);

            scriptCameraMain.UpdateShowModel();
		}
		else
		{
			gmeHintVR.SetActive(false);
			isSettingShowModelDown = false;
			gmePanelShowModels.SetActive(false);
			strHint = null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void SetShowModel_MixA()
	{
		if (isModuleOpened == false)
		{
			return;
		}

		// Both flags must be set. The enabled branch leaves strHint unchanged, unlike the other
		// SetShowModel methods.
		if (Lab3D.isVREnabled == true && Lab3D.is3DEnabled == true)
		{
			//设置的模型
			Lab3D.showModel = "自由空间演示仪";

			isSettingShowModelDown = false;
			gmePanelShowModels.SetActive(false);

			scriptCameraMain.UpdateShowModel();
		}
		else
		{
			Lab3D.ShowMessageBox("提示","混合强化引擎 ≥1",0,null);

			isSettingShowModelDown = false;
			gmePanelShowModels.SetActive(false);
			strHint = null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageLogoDemoPointEnter()
	{
        gmeImageLogoDemo.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageLogoDemoPointExit()
	{
        // Pointer exit lowers the logo alpha to 0.7529412, and pointer enter restores it to full
        // opacity.
        gmeImageLogoDemo.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.7529412f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageLogoDemoPointClick()
	{
		if (CameraMain_S.IsChange == false)
			Application.OpenURL("http://www.vendor-site.example");
	}

	/// <summary>
	/// Each Enter handler below only stores its hint key. Update shows the hint after the pointer
	/// rests, and the paired Exit handler clears the key and hides the hint.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonHomeEnter()
	{
		strHint = "gmeHintHome";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonHomeExit()
	{
		strHint = string.Empty;
		gmeHintHome.SetActive(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonInitCameraEnter()
	{
		strHint = "gmeHintInitCamera";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonInitCameraExit()
	{
        strHint = string.Empty;
        gmeHintInitCamera.SetActive(false);
	}
	

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonShowNotesEnter()
	{
		strHint = "gmeHintInitBlackboard";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonShowNotesExit()
	{
        strHint = string.Empty;
        gmeHintInitBlackboard.SetActive(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonCameraLockEnter()
	{
		strHint = "gmeHintLockCamera";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonCameraLockExit()
	{
        strHint = string.Empty;
        gmeHintLockCamera.SetActive(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonShowModelSettingEnter()
	{
		// This key maps to case 4 in gh, which activates gmeHint3D_VR. The Exit handler hides that
		// same object.
		strHint = "gmeHintSettingShowModel";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonShowModelSettingExit()
	{
        strHint = string.Empty;
        gmeHint3D_VR.SetActive(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonShowModelMainEnter()
	{
		strHint = "gmeHintMain";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonShowModelMainExit()
	{
        strHint = string.Empty;
        gmeHintMain.SetActive(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonShowModel3DEnter()
	{
		strHint = "gmeHint3D";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonShowModel3DExit()
	{
        strHint = string.Empty;
        gmeHint3D.SetActive(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonShowModelVREnter()
	{
		strHint = "gmeHintVR";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonShowModelVRExit()
	{
        strHint = string.Empty;
        gmeHintVR.SetActive(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonAboutEnter()
	{
		strHint = "gmeHintAbout";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonAboutExit()
	{
        strHint = string.Empty;
        gmeHintAbout.SetActive(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonQuitEnter()
	{
		strHint = "gmeHintQuit";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonQuitExit()
	{
        strHint = string.Empty;
        gmeHintQuit.SetActive(false);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScreenCaptureEnter()
	{
		strHint = "gmeHintScreenCapture";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScreenCaptureExit()
	{
		strHint = string.Empty;
		gmeHintScreenCapture.SetActive(false);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScreenCaptureClick()
	{
		gmePanelShowModels.SetActive(false);

        if (CameraMain_S.Is3D && Lab3D.typeOf3D == "Unity3D")
        {
            return;
        }

        // Pushes the shared mouse position far off-screen. In this class's Update the jump exceeds
        // 0.1, so the hint delay restarts.
        Lab3D.mouseX = -3000000;
        Lab3D.mouseY = -3000000;

        string path = string.Empty;

        // 构建参数
        OpenFileName open = new OpenFileName();
        // The struct size must be set from the marshalled layout before the dialog call.
        open.structSize = Marshal.SizeOf(open);
        // The filter holds a description and a pattern separated by null characters.
        open.filter = "PNG文件\0*.png\0"; //设置过滤
        // Preallocates a 1024-character buffer for the chosen path, and maxFile tells the dialog
        // that capacity. The title buffer is 256 characters.
        open.file = new string(new char[1024]); //初始化 文件名
        open.maxFile = open.file.Length;
        open.fileTitle = new string(new char[256]); //初始化 文件名
        open.maxFileTitle = open.fileTitle.Length;
        open.initialDir = Application.dataPath; //默认路径
        open.title = "窗口标题";
        open.defExt = "PNG"; //显示文件的类型

        open.flags = 0x00080000 | 0x00001000 | 0x00000800 | 0x00000200 | 0x00000008; //标志

        // A false return, for example on cancel, skips the capture. An empty path also skips it.
        if (WinDll.GetSaveFileName(open))
        {
            path = open.file;

            if (path != string.Empty)
            {
                StartCoroutine(Lab3D.getScreenTexture(path));
            }
        }

        // Runs whether or not a file was chosen.
        Lab3D.isMouseCtrlButton = false;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScreenRecordEnter()
	{
		strHint = "gmeHintScreenRecord";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScreenRecordExit()
	{
		strHint = string.Empty;
		gmeHintScreenRecord.SetActive(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScreenRecordClick()
	{
		gmePanelShowModels.SetActive(false);

		if (CameraMain_S.Is3D && Lab3D.typeOf3D == "Unity3D")
		{
			return;
		}

		// Zeroed first so that, if GetWindowRect fails (its result is ignored), width, height and
		// position all come out as 0.
		RECT rect = new RECT();
		rect.left = 0;
		rect.right = 0;
		rect.top = 0;
		rect.bottom = 0;

		// Measures the window that currently has focus, in screen coordinates.
		GetWindowRect(GetForegroundWindow(), ref rect);

		float resolutionWidth;
        float resolutionHeight;

		// Size is the edge difference. A window from left 100 to right 1060 is 960 wide.
		resolutionWidth = rect.right - rect.left;
		resolutionHeight = rect.bottom - rect.top;

		Lab3D.initResolutionWidth = resolutionWidth;
		Lab3D.initResolutionHeight = resolutionHeight;

		Lab3D.initWindowsPosX = rect.left;
		Lab3D.initWindowsPoxY = rect.top;

		string path = Application.dataPath;
		// Application.dataPath uses forward slashes, so cutting at the last one yields the data
		// folder's parent. For example "C:/App/Game_Data" becomes "C:/App".
		int index = path.LastIndexOf("/");

		// Launches an executable in that parent folder. The argument is four pipe-prefixed values,
		// width, height, left and top, such as "|960|540|100|50".
		System.Diagnostics.Process.Start(path.Substring(0, index) + "\\CodeLin.exe", "|" + resolutionWidth + "|" + resolutionHeight + "|" + rect.left + "|" + rect.top);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
    public void NoMove()
	{
		Lab3D.isMouseCtrlButton = true;
	}

    /// <summary>
    /// Win32 imports used only by OnScreenRecordClick to read the focused window's bounds.
    /// </summary>
    [DllImport ("user32.dll")]
	private static extern IntPtr GetForegroundWindow();

	[DllImport("user32.dll")] 
	static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);
	
	/// <summary>
	/// The field order must match the Win32 RECT layout (left, top, right, bottom), because it is
	/// passed by reference to GetWindowRect.
	/// </summary>
	private struct RECT
	{
		public int left;          
		public int top;
		public int right;
		public int bottom;
	}
}
