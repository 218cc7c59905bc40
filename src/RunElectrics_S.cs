/*
 * Runs the electrics lab scene in Unity. It owns the simulation circuit, the interactive
 * wire-drawing tool, object rotation, deletion and setting panels, and the binary .labscene load
 * and save. Awake fills the parts toolbox and prepares the hidden wire-creation layer, Start
 * starts the circuit, Update handles the Delete key and the wire being drawn, and LateUpdate steps
 * the circuit and the lab program each frame. Drawing a wire takes two terminal clicks handled by
 * OnMouseDownJieXianZhu, and Update moves the wire's loose end between them. Most state lives in
 * the shared statics Lab3D, ElectricsCommon and LabProgram, which loading, clearing and deleting
 * rewrite together.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine.EventSystems;
using System.Runtime.CompilerServices;
using Lab.Electrics.Kernel;

/// <summary>
/// ElecDelete finds this component through a GameObject named ElectricsCircuit, so the script is
/// expected to sit on an object with that name.
/// </summary>
public class RunElectrics_S : MonoBehaviour {

    /// <summary>
    /// Cached CanvasMain object. Start and every load look it up again, while ElecSetting and
    /// SaveToFileKernel look it up only when it is still null.
    /// </summary>
    GameObject gme_CanvasMain;

    /// <summary>
    /// Path of the last file that LoadFromFileKernel read to the end. ClearAll resets it to empty.
    /// </summary>
    string strCurrentFileName;

    //-------------创建创建电子学原件和导线的权限--------------------
    public bool CanCreateDevice = true;
    /// <summary>
    /// Permission flags. CanCreateWire gates OnMouseDownJieXianZhu, and the two delete flags are
    /// checked per object during a delete. CanCreateDevice is only read in Awake, so changing it
    /// later does not rebuild the toolbox.
    /// </summary>
    public bool CanCreateWire = true;
    public bool CanDeleteWire = true;
    public bool CanDeleteDevice = true;
    public bool CanEditProperty = true;   //是否可以编辑属性

    private ElectricsCircuit _circuit = null;
    /// <summary>
    /// Created on first access, so Start, LateUpdate and outside callers all share one instance,
    /// whichever of them touches it first.
    /// </summary>
    public ElectricsCircuit Circuit
    {
        [MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
        get
        {
            if (_circuit == null)
            {
                _circuit = new ElectricsCircuit();
            }
            return _circuit;
        }
    }

    /// <summary>
    /// Plane that the wire ray is allowed to hit. It is active only while a wire is being drawn,
    /// and finishing, cancelling or deleting sets it inactive again.
    /// </summary>
    public GameObject gmeObjLayerForCreateElecWire
	{
        [MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
        get { return gmeObjLayerForCreateElecWire_; }
        [MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
        private set { gmeObjLayerForCreateElecWire_ = value; }
    }

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private GameObject gmeObjLayerForCreateElecWire_;

    /// <summary>
    /// This class only ever writes null to it, at the end of each delete pass.
    /// </summary>
    public ElectricsDevice SelectedDevice
    {
        [MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
        get { return SelectedDevice_; }
        [MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
        private set { SelectedDevice_ = value; }
    }

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private ElectricsDevice SelectedDevice_;

    public _Wire_S SelectedWire
    {
        [MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
        get { return SelectedWire_; }
        [MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
        private set { SelectedWire_ = value; }
    }

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private _Wire_S SelectedWire_;

	/// <summary>
	/// 是否第一次执行LateUpdate
	/// </summary>
	bool isFirstLateUpdate = true;

	/// <summary>
	/// Wire under construction. It is non-null between the first and second terminal clicks, and
	/// Update only tracks the pointer while it is set.
	/// </summary>
	public GameObject wireCreating;

    bool savedFreeze;

	/// <summary>
	/// Scene file queued by LoadLabScene and loaded once, on the first LateUpdate. An empty value
	/// skips that load.
	/// </summary>
	string strFileNameForStart = string.Empty;

    /// <summary>
    /// Builds the toolbox buttons, then finds the wire layer in the scene or instantiates it from
    /// resources. It hides the layer so rays ignore it until drawing starts, and finally resets the
    /// lab program.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
    void Awake()
	{
        LoadElectricsQJX();

		gmeObjLayerForCreateElecWire = GameObject.Find("LayerForCreateElecWire");

        if (gmeObjLayerForCreateElecWire == null)
		{
			gmeObjLayerForCreateElecWire = (GameObject)Instantiate(Resources.Load(Lab3D.ResPath_ElectricsObjects + "/LayerForCreateElecWire"));
		}

		if (gmeObjLayerForCreateElecWire != null)
		{
			gmeObjLayerForCreateElecWire.SetActive(false);
		}
		else
		{
			UnityEngine.Debug.LogWarning("未发现物体:LayerForCreateElecWire");
		}

		LabProgram.Init();
	}

	/// <summary>
	/// The loop body runs once, because both paths break. A missing CanvasMain therefore only logs
	/// an error, and Circuit.Start still runs.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	void Start()
	{
		while (true)
		{			
			gme_CanvasMain = GameObject.Find("CanvasMain"); //如何在代码中根据名称获得物体
			if (gme_CanvasMain == null)
			{
                UnityEngine.Debug.LogError("未发现物体:gme_CanvasMain, 程序可以继续运行, 但整体功能可能不正常。");  //无可避免地要出现。
                break;
			}
			break;
		}

        Circuit.Start();
    }

	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	void Update ()
	{
		// Copies this frame's time values into Lab3D statics so that LateUpdate and other code
		// read the same numbers.
		Lab3D.fTimeUpdate = Time.time;
		Lab3D.fdeltaTime =  Time.deltaTime;

		// While any modal level is open, all input handling is skipped, including the Delete key
		// and wire drawing.
		if (Lab3D.iShowModalLevel > 0)
		{
			return;
		}

		//删
		if (Input.GetKeyDown(KeyCode.Delete))
		{
			DeleteSelecteElecDevOrElecWire();
		}

		//当前没有正在连线时
		if (wireCreating == null)
		{
			// Everything below only moves or cancels the wire being drawn.
			return;
		}

		//一定要破坏没有完成连接的线。
		if (Input.GetMouseButtonDown(1))
		{
			// A right click abandons the unfinished wire. It destroys the wire, clears the
			// reference, hides the layer and clears isOperateWire.
			Destroy(wireCreating);
			wireCreating = null;
			gmeObjLayerForCreateElecWire.SetActive(false);
			ElectricsCommon.isOperateWire = false;
			return;
		}

		RaycastHit hit;
		Ray ray;

		// The VR branch is used only in VR mode, with a controller present and TriggerByVR equal
		// to 1. It always returns, so the mouse ray is not cast that frame.
		if (CameraMain_S.IsVR && ShowLine.VRcontroller_obj != null && ShowLine.TriggerByVR == 1)
		{
			//1.0射线
			ray = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);

			// Each mask is the single bit of one layer index. ORing them lets the 100-unit ray hit
			// the creation plane, the ground and default-layer devices only.
			LayerMask lamsk_LayerForCreateElecWire = 1 << LayerMask.NameToLayer("LayerForCreateElecWire"); //创建ElecDev之间的线时，只允许连接到创建物。
			LayerMask lamsk_Ground = 1 << LayerMask.NameToLayer("Ground");
			LayerMask lamsk_ElecDev = 1 << LayerMask.NameToLayer("Default");
			LayerMask layerMask = lamsk_LayerForCreateElecWire | lamsk_Ground | lamsk_ElecDev;

			if (Physics.Raycast(ray, out hit, 100, layerMask))
			{
				_Wire_S wire = wireCreating.GetComponent<_Wire_S>();

				//扳机按在创建层上时保留上一个点
				if (ShowLine.TriggerPressedThisFrame == false || hit.transform.gameObject.layer != LayerMask.NameToLayer("LayerForCreateElecWire"))
				{
					// Every frame the previous loose end is dropped and the new hit appended, so
					// the tail follows the ray. The old point is kept as a fixed bend only when
					// the trigger is pressed this frame over the creation layer. Example: with
					// points [A, B], a normal frame gives [A, C], while a trigger press over the
					// layer gives [A, B, C].
					wire.RemoveLastAcrossPoint();
				}

				Vector3 hit_Point = new Vector3(hit.point.x, hit.point.y, hit.point.z);
				wire.AddAcrossPoint(hit_Point);
			}
			else if (ShowLine.TriggerPressedThisFrame)
			{
				// A trigger press that hits nothing abandons the wire and sets TriggerByVR back to
				// 0, so the next frames use the mouse branch.
				ShowLine.TriggerByVR = 0;
				Destroy(wireCreating);
				gmeObjLayerForCreateElecWire.SetActive(false);
				ElectricsCommon.isOperateWire = false;
				UnityEngine.MonoBehaviour.print("TriggerByVR: " + ShowLine.TriggerByVR);
			}

			return;
		}

		//从鼠标出发的射线
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		// Same three-layer mask as in the VR branch, rebuilt for the mouse ray.
		LayerMask lamsk_Wire = 1 << LayerMask.NameToLayer("LayerForCreateElecWire");
		LayerMask lamsk_GroundMouse = 1 << LayerMask.NameToLayer("Ground");
		LayerMask lamsk_ElecDevMouse = 1 << LayerMask.NameToLayer("Default");
		LayerMask layerMaskMouse = lamsk_Wire | lamsk_GroundMouse | lamsk_ElecDevMouse;

		if (Physics.Raycast(ray, out hit, 100, layerMaskMouse))
		{
			_Wire_S wire = wireCreating.GetComponent<_Wire_S>();

			//左键在创建层上抬起时保留上一个点
			if (Input.GetMouseButtonUp(0) == false || hit.transform.gameObject.layer != LayerMask.NameToLayer("LayerForCreateElecWire"))
			{
				// Same rule as for VR. Releasing the left button over the creation layer keeps the
				// previous point as a bend, and in every other case that point is replaced.
				wire.RemoveLastAcrossPoint();
			}

			Vector3 vec3Pos = new Vector3(hit.point.x, hit.point.y, hit.point.z);
			wire.AddAcrossPoint(vec3Pos);
		}
		else if (Input.GetMouseButtonDown(0))
		{
			// A left click that hits none of the three layers abandons the wire.
			Destroy(wireCreating);
			gmeObjLayerForCreateElecWire.SetActive(false);
			ElectricsCommon.isOperateWire = false;
			UnityEngine.MonoBehaviour.print("取消创建导线。");
		}
	}

	/// <summary>
	/// Runs after every Update, so the circuit step sees this frame's edits. The order is: current
	/// time into the first program variable, move the change flag, reset the burnout flag, step the
	/// circuit, step the program, then do the one-time file load.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	void LateUpdate()
    {
		if(LabProgram.BLs.Count > 0)
		{
            // The first program variable receives the current time as a string, but only when the
            // list is non-empty.
            LabProgram.BLs[0].strValue = Lab3D.fTimeUpdate.ToString();
        }

        if (ElectricsCommon.hasChanged)
        {                
            // Moves the change flag from ElectricsCommon onto the circuit and clears it, so each
            // change reaches the circuit exactly once.
            Circuit.hasChanged = true;
            ElectricsCommon.hasChanged = false;
        }

		// Cleared before Circuit.Update, so after this point the flag only reflects the current
		// step.
		ElectricsCommon.hasObjBurnout = false;

		Circuit.Update(Lab3D.fdeltaTime);

		// Any return value other than 1 only logs END. The rest of LateUpdate still runs.
		if (LabProgram.runcx(0) != 1)
		{
			UnityEngine.Debug.Log("END");
		}

		if (isFirstLateUpdate)
		{
			isFirstLateUpdate = false;

			// Deferred until the first LateUpdate, after the Awake and Start calls have run, so
			// the canvas and the other scene objects the load uses already exist.
			if (strFileNameForStart != string.Empty)
			{
				LoadFromFileKernel(strFileNameForStart);
			}
		}
	}

    /// <summary>
    /// Does nothing if the camera is already orthographic. Otherwise it uses a fixed size of 0.4
    /// and a fixed camera position, and stores the size in labScene.fSize so a later save keeps it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
    public void SetTo2DCoordinate()
	{
		if (Camera.main.orthographic)
		{
			return;
		}

		Lab3D.labScene.sType = "2D";

		Camera.main.orthographic = true;

		Lab3D.isCameraInit = true;

		Camera.main.orthographicSize = 0.4f;	

		//程序启动时，为改成2D的缩放大小设置默认值
		Lab3D.labScene.fSize = Camera.main.orthographicSize;

		Camera.main.transform.position = new Vector3(0, 0.8f, -0.9f);

		Debug.Log("场景2D模式设定 30ms");
	}

    /// <summary>
    /// Does nothing if the camera is already in perspective. Otherwise it copies the operate camera
    /// values into the init values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
    public void SetTo3DCoordinate()
	{
		if (Camera.main.orthographic == false)
		{
			return;
		}

		Lab3D.labScene.sType = "3D";

		Camera.main.orthographic = false;
		Lab3D.isCameraInit = true;

		Lab3D.labScene.initCameraPosition1 = Lab3D.labScene.operatePosition1Value;
		Lab3D.labScene.initLookAtPosition1 = Lab3D.labScene.operateLookAtPosition1Value;
		Lab3D.labScene.initFieldOfView1Value = Lab3D.labScene.operateFieldOfView1Value;

		Debug.Log("场景3D模式设定 30ms");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	public void ElecDirectI()
	{
		// Toggles between the two show types: 0 becomes 1, and any other value becomes 0.
		if (ElectricsCommon.iDirectIShowType == 0)
		{
			ElectricsCommon.iDirectIShowType = 1;
		}
		else
		{
			ElectricsCommon.iDirectIShowType = 0;
		}

		Debug.Log("imgChip_DirectICircuit_Show." + ElectricsCommon.iDirectIShowType);
	}

	/// <summary>
	/// Rotates the last selected object 45 degrees about its local Y axis. It does nothing when
	/// nothing is selected, the name has no lab object, the object is not on the Default layer, or
	/// the name has a wire, 2D, table or curve prefix.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	public void ElecObjectRotate()
	{
		LabObject objLaboject;

		if (Lab3D.lastSelectedGmeObjName == null)
		{
			return;
		}

		objLaboject = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);

		if (objLaboject == null)
		{
			return;
		}

		if (objLaboject.gmeObj.layer != LayerMask.NameToLayer("Default"))
		{
			return;
		}

		//导线
		if (objLaboject.name.StartsWith("LabObjectElecWire_"))
		{
			return;
		}

		if (objLaboject.name.StartsWith("LabObject2D"))
		{
			return;
		}

		//桌子
		if (objLaboject.name.StartsWith("LabObjectTable"))
		{
			return;
		}

		if (objLaboject.name.StartsWith("LabObjectCurve"))
		{
			return;
		}

		// Rotate defaults to local space, so the turn follows the object's current orientation.
		objLaboject.gmeObj.transform.Rotate(0.0f, 45f, 0.0f);
	}

	/// <summary>
	/// Uses the same filters as ElecObjectRotate. A turn of 315 degrees equals -45, so this one
	/// undoes ElecObjectRotate.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	public void ElecObjectRotate1()
	{
		LabObject objLaboject;

		if (Lab3D.lastSelectedGmeObjName == null)
		{
			return;
		}

		objLaboject = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);

		if (objLaboject == null)
		{
			return;
		}

		if (objLaboject.gmeObj.layer != LayerMask.NameToLayer("Default"))
		{
			return;
		}

		//导线
		if (objLaboject.name.StartsWith("LabObjectElecWire_"))
		{
			return;
		}

		if (objLaboject.name.StartsWith("LabObject2D"))
		{
			return;
		}

		//桌子
		if (objLaboject.name.StartsWith("LabObjectTable"))
		{
			return;
		}

		if (objLaboject.name.StartsWith("LabObjectCurve"))
		{
			return;
		}

		objLaboject.gmeObj.transform.Rotate(0,315f, 0);
	}

	//设置
	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	public void ElecSetting()
	{
		// Opens one of three panels depending on the selection: the scene panel when nothing or
		// the blackboard is selected, the color panel for wires, and otherwise the prefab named by
		// the object's settingDialogName. A panel is created only when no CanvasMain child already
		// starts with its name. Each new panel is scaled by PanelFormScaleBase / PanelFormScale
		// and anchored half a canvas width left of centre.
		if (gme_CanvasMain == null)
		{
			gme_CanvasMain = GameObject.Find("CanvasMain");
		}

		GameObject gmeObjPanelFormSetting;

		//未选中物体或选中的是黑板时，显示场景设置面板
		if (Lab3D.lastSelectedGmeObjName == string.Empty || Lab3D.lastSelectedGmeObjName == "PlaneBlackboard_Discovery")
		{
			gmeObjPanelFormSetting = Lab3D.GetChildGameObjectStartsWith(gme_CanvasMain, "PanelFormScene");

			if (gmeObjPanelFormSetting == null)
			{
				gmeObjPanelFormSetting = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/PanelFormScene"), Vector3.zero, Quaternion.identity) as GameObject;
				gmeObjPanelFormSetting.transform.SetParent(gme_CanvasMain.transform);
				gmeObjPanelFormSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

				//"0,0是画布的中心点
				RectTransform rectTransform = gmeObjPanelFormSetting.GetComponent<RectTransform>();
				Rect rect = gme_CanvasMain.GetComponent<RectTransform>().rect;
				// Example: on a canvas 1920 wide, x becomes -960, which is the canvas's left edge.
				rectTransform.anchoredPosition = new Vector2(-rect.width / 2, 0);

				if (CameraMain_S.Is3D || CameraMain_S.IsVR)
				{
					// In 3D or VR mode the local z is set to 0 so that the panel lies in the
					// canvas plane.
					gmeObjPanelFormSetting.transform.localPosition = new Vector3(gmeObjPanelFormSetting.transform.localPosition.x, gmeObjPanelFormSetting.transform.localPosition.y, 0f);
				}
			}

			UnityEngine.MonoBehaviour.print(1);
			return;
		}

		LabObject objLabObject = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);

		if (objLabObject == null)
		{
			return;
		}

		//导线只设置颜色
		if (objLabObject.name.StartsWith("LabObjectElecWire_"))
		{
			GameObject gmeObjPanelColor = Lab3D.GetChildGameObjectStartsWith(gme_CanvasMain, "PanelColorSetting");

			if (gmeObjPanelColor != null)
			{
				// If a color panel is already open, the method returns without reseeding its
				// color.
				return;
			}

			gmeObjPanelColor = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/PanelColorSetting"), Vector3.zero, Quaternion.identity) as GameObject;
			gmeObjPanelColor.transform.SetParent(gme_CanvasMain.transform);
			gmeObjPanelColor.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

			RectTransform rectTransformColor = gmeObjPanelColor.GetComponent<RectTransform>();
			Rect rectColor = gme_CanvasMain.GetComponent<RectTransform>().rect;
			rectTransformColor.anchoredPosition = new Vector2(-rectColor.width / 2, 0);

			if (CameraMain_S.Is3D || CameraMain_S.IsVR)
			{
				gmeObjPanelColor.transform.localPosition = new Vector3(gmeObjPanelColor.transform.localPosition.x, gmeObjPanelColor.transform.localPosition.y, 0f);
			}

			// Seeds the new panel with the selected wire's current color.
			gmeObjPanelColor.GetComponent<_ColorSetting_S>().color = objLabObject.gmeObj.GetComponent<_Wire_S>().wireColor;
			return;
		}

		// Takes the last path segment of the dialog resource name. For "Prefabs/PanelX" this gives
		// "PanelX". With no slash, LastIndexOf returns -1 and the whole name is kept.
		string strPanelName = objLabObject.settingDialogName.Substring(objLabObject.settingDialogName.LastIndexOf("/") + 1, objLabObject.settingDialogName.Length - objLabObject.settingDialogName.LastIndexOf("/") - 1);

		gmeObjPanelFormSetting = Lab3D.GetChildGameObjectStartsWith(gme_CanvasMain, strPanelName);

		//更新面板显示的值
		objLabObject.gmeObj.SendMessageUpwards("Refresh");

		if (gmeObjPanelFormSetting == null)
		{
			gmeObjPanelFormSetting = UnityEngine.Object.Instantiate(Resources.Load(objLabObject.settingDialogName), Vector3.zero, Quaternion.identity) as GameObject;
			gmeObjPanelFormSetting.transform.SetParent(gme_CanvasMain.transform);
			gmeObjPanelFormSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

			//取锚点	
			RectTransform rectTransformQJX = gmeObjPanelFormSetting.GetComponent<RectTransform>();
			Rect rectPanel = gme_CanvasMain.GetComponent<RectTransform>().rect;

			rectTransformQJX.anchoredPosition = new Vector2(-rectPanel.width / 2, 0); //左 上
		}

		// Unlike the other two branches, this flattening also applies to a panel that was already
		// open.
		if (CameraMain_S.Is3D || CameraMain_S.IsVR)
		{
			gmeObjPanelFormSetting.transform.localPosition = new Vector3(gmeObjPanelFormSetting.transform.localPosition.x, gmeObjPanelFormSetting.transform.localPosition.y, 0f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	public void ElecDelete()
	{
		// Ignored while a dialog is showing. Deletion happens only when the selected name resolves
		// to a lab object, but the panels are always hidden, the scene is unfrozen and the
		// terminals are refreshed.
		if (Lab3D.isShowingDialog == true)
		{
			return;
		}

		LabObject objLaboject = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);

		if (objLaboject != null)
		{
			RunElectrics_S runElectrics_S = GameObject.Find("ElectricsCircuit").GetComponent<RunElectrics_S>();

			if (runElectrics_S == null)
			{
				return;
			}

			runElectrics_S.DeleteSelecteElecDevOrElecWire();

			objLaboject.labMenu.isShowing = false;
		}

		GameObject gmeObjPlanePanel = GameObject.Find("PlanePanel");
		GameObject gmeObjPlanePanelElec = GameObject.Find("PlanePanelElec");

		if (gmeObjPlanePanel != null)
		{
			gmeObjPlanePanel.SetActive(false);
		}

		if (gmeObjPlanePanelElec != null)
		{
			gmeObjPlanePanelElec.SetActive(false);
		}

		Lab3D.isMouseSelected = false;
		Lab3D.isFreeze = false;
		Lab3D.isMouseCtrlButton = true;

		// Runs after the deletion, and also when nothing was deleted.
		ElectricsCommon.UpdateJieXianZhus();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
    public void OnMouseDownJieXianZhu(ElectricsDeviceJieXianZhuInfo jie_xian_zhu)
	{
		// Ignored when a modal level is open or wire creation is not permitted. The first click
		// instantiates the WireCreating prefab, links it from this terminal and shows the creation
		// layer. The second click either discards the wire, when it is on the start terminal, or
		// finishes it. Either way the reference is then cleared and the layer hidden.
		if (Lab3D.iShowModalLevel != 0)
		{
			return;
		}

		UnityEngine.Debug.Log("OnMouseDownJieXianZhu");

		if (CanCreateWire == false)
		{
			return;
		}

		if(wireCreating == null)
		{
			ElectricsCommon.isOperateWire = true;

			gmeObjLayerForCreateElecWire.SetActive(true);

			wireCreating = (GameObject)Instantiate(Resources.Load(Lab3D.ResPath_ElectricsObjects + "/WireCreating"), Vector3.zero, Quaternion.identity);
			var wire = wireCreating.GetComponent<_Wire_S>();
			wire.LinkFrom(jie_xian_zhu);
			return;
		}

		var wireCur = wireCreating.GetComponent<_Wire_S>();

		// The start terminal is recognised by the same device object and the same node, not by
		// object identity of the terminal info.
		if(
			wireCur.JieXianZhuFrom.DeviceObjcet == jie_xian_zhu.DeviceObjcet &&
			wireCur.JieXianZhuFrom.Node == jie_xian_zhu.Node
		)
		{
			//点回起点，放弃这根线
			Destroy(wireCreating);
			ElectricsCommon.isOperateWire = false;
		}
		else
		{
			// The last point is the pointer-following tail that Update adds. It is removed so the
			// wire ends at the terminal instead of at the last ray hit.
			wireCur.RemoveLastAcrossPoint();
			wireCur.LinkTo(jie_xian_zhu);

			UnityEngine.Debug.Log("导线连接完成。");
		}

		wireCreating = null;
		gmeObjLayerForCreateElecWire.SetActive(false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
    public void DeleteSelecteElecDevOrElecWire()
	{
		// With both delete flags off nothing is touched, not even the selection or the layer.
		if (CanDeleteWire == false && CanDeleteDevice == false)
		{
			UnityEngine.MonoBehaviour.print("没有删除权限。");
			return;
		}

		List<GameObject> lstGmeObjWires = new List<GameObject>();

		// Snapshot of all wires, taken before any deletion in this pass.
		_Wire_S[] wires = GameObject.FindObjectsOfType<_Wire_S>();

		// Walks from the end, so if deleting an entry removes it from Lab3D.labObjs, the indexes
		// still to visit do not shift.
		for (int i = Lab3D.labObjs.Count - 1; i >= 0; i--)
		{
			LabObject objLaboject = Lab3D.labObjs[i];

			if (objLaboject.gmeObj == null)
			{
				continue;
			}

			if (objLaboject.gmeObj.layer != LayerMask.NameToLayer("Default"))
			{
				continue;
			}

			if (objLaboject.gmeObj.name != Lab3D.lastSelectedGmeObjName)
			{
				continue;
			}

			// Permissions are checked per kind, so a wire can be deleted while devices are
			// protected, and the other way round.
			if (CanDeleteWire == false && objLaboject.gmeObj.GetComponent<_Wire_S>() != null)
			{
				continue;
			}

			if (CanDeleteDevice == false && objLaboject.gmeObj.GetComponent<ElectricsDevice>() != null)
			{
				continue;
			}

			//先找出连在这个物体上的线
			for (int j = 0; j < wires.Length; j++)
			{
				_Wire_S wire = wires[j];

				if (lstGmeObjWires.Contains(objLaboject.gmeObj))
				{
					continue;
				}

				if (wire.JieXianZhuFrom != null && wire.JieXianZhuFrom.DeviceObjcet == objLaboject.gmeObj)
				{
					lstGmeObjWires.Add(wire.gameObject);
				}
				else if (wire.JieXianZhuTo != null && wire.JieXianZhuTo.DeviceObjcet == objLaboject.gmeObj)
				{
					lstGmeObjWires.Add(wire.gameObject);
				}
			}

			GameObject gmeAttched = GameObject.Find("ElecAttached");
			// Unparents ElecAttached first. Unity destroys children along with their parent, so
			// this keeps it alive if it hangs under the object being deleted.
			gmeAttched.transform.SetParent(null);

			//通过名字找到这个物体，并删除这个物体
			Lab3D.DeleteLabObject(objLaboject.gmeObj.name);
		}

		foreach (GameObject gmeObj in lstGmeObjWires)
		{
			Lab3D.DeleteLabObject(gmeObj.name);
		}

		// Selection is cleared and the layer hidden even when no object matched.
		SelectedDevice = null;
		SelectedWire = null;

		gmeObjLayerForCreateElecWire.SetActive(false);

		UnityEngine.MonoBehaviour.print("delete wire3");
	}

	/// 清空工程 clearAll
	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	public void ClearAll(int type = 0)
	{
		// Resets the file name and the discovery notes, destroys every lab object's GameObject and
		// clears all Lab3D registries. It then restarts object numbering at 1 and resets the lab
		// program.
		strCurrentFileName = string.Empty;

		GameObject gmeAttched = GameObject.Find("ElecAttached");

		gmeAttched.transform.SetParent(null);

		ElectricsCommon.discoveryNotes.Init();

		// After each destroy, i-- makes the same index get checked again. Entries whose gmeObj is
		// already null are skipped here and removed by the Clear below.
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i].gmeObj != null)
			{
				UnityEngine.Object.DestroyImmediate(Lab3D.labObjs[i].gmeObj);
				i--;
			}
		}

		GameObject gmeObjDiscovery = GameObject.Find("PlaneBlackboard_Discovery");

		if (gmeObjDiscovery != null)
		{
			gmeObjDiscovery.GetComponent<_PlaneBlackboard_Discovery_S>().Refresh();
		}

		Lab3D.labObjs.Clear();
		Lab3D.tranCtrls.Clear();
		Lab3D.psWorlds.Clear();
		Lab3D.Players.Clear();
		Lab3D.PlayerControllers.Clear();

		// The name counter restarts at 1. A following load overwrites it with the saved value.
		Lab3D.ObjNameNO = 1;

		LabProgram.Init();
    }

	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	public void LoadLabScene(string t)
	{
		// Cuts the last segment off dataPath to get its parent folder; for example
		// "D:/Lab/Lab_Data" becomes "D:/Lab".
		string path = UnityEngine.Application.dataPath.Substring(0, UnityEngine.Application.dataPath.LastIndexOf(@"/"));

		path.Replace(@"/", "\\");

		// Checks three data folders in a fixed order, and the first one that exists gives folder +
		// t + ".labscene". If none exists the queue is emptied, so the first LateUpdate loads
		// nothing. Calls made after that first LateUpdate have no effect.
		if (Directory.Exists(path + @"\data_ChewingBug\"))
		{
			strFileNameForStart = path + @"\data_ChewingBug\" + t + ".labscene";
		}
		else if (Directory.Exists(path + @"\data_HogwartsLegacy\"))
		{
			strFileNameForStart = path + @"\data_HogwartsLegacy\" + t + ".labscene";
		}
        else if (Directory.Exists(path + @"\データ\"))
        {
            strFileNameForStart = path + @"\データ\" + t + ".labscene";
        }
        else
        {
            strFileNameForStart = string.Empty;
        }
	}

	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	public void LoadFromFileKernel(string fileName)
	{
		// Reads fields in exactly the order SaveToFileKernel writes them, so any change to one
		// side must be mirrored in the other. isLoading stays true from here until every object
		// has been created and linked.
		gme_CanvasMain = GameObject.Find("CanvasMain");

		if (gme_CanvasMain == null)
		{
			UnityEngine.Debug.LogError("未发现物体:gme_CanvasMain, 程序可以继续运行, 但整体功能可能不正常。");
		}

		Lab3D.isLoading = true;

		// Clears the current scene first, so loaded objects do not mix with existing ones.
		ClearAll(1);

        FileStream fs;
        // FileMode.Open requires the file to exist and opens it for reading.
        fs = new FileStream(fileName, FileMode.Open);
        BinaryReader br = new BinaryReader(fs);

		//文件头
		string strHead = br.ReadString();
		int iVersion = br.ReadInt32();

		//画布缩放
		float fScaleX = br.ReadSingle();
		float fScaleY = br.ReadSingle();
		float fScaleZ = br.ReadSingle();
		Lab3D.canvasMain_Scale = new Vector3(fScaleX, fScaleY, fScaleZ);

		//长宽
		Lab3D.canvasMain_Width = br.ReadSingle();
		Lab3D.canvasMain_Height = br.ReadSingle();

		// ElectricsCommon reads its own block at this point, between the canvas size and the scene
		// strings, matching where Save writes it.
		ElectricsCommon.Load(br);            // 电子学部分

		//窗口
		Lab3D.currentSceneName = br.ReadString();
		Lab3D.currentSceneTitleName = br.ReadString();
		Lab3D.currentSceneNotesName = br.ReadString();
		Lab3D.currentSceneType = br.ReadString();

		//快慢
		Lab3D.fTimeScale = br.ReadSingle();
		// The loaded speed is applied to Unity's Time.timeScale at once.
		Time.timeScale = Lab3D.fTimeScale;

		//标准测量单位
		br.ReadSingle();	// Lab3D.standardAP, a constant
		br.ReadSingle();	// Lab3D.standardT, a constant
		Lab3D.standardV = br.ReadSingle();
		Lab3D.standardR = br.ReadSingle();

		//周围环境
		Lab3D.environmentT = br.ReadSingle();
		Lab3D.environmentQiTi = br.ReadString();

		//编号规则
		Lab3D.strNumberRule = br.ReadString();

		Lab3D.iPlayStation = br.ReadInt32();
		Lab3D.iEditStation = br.ReadInt32();

		Lab3D.labScene.Load(br);

		// Kept in a local and assigned only after every object has been created, so the saved
		// counter is the value that remains.
		int iObjNameNO = br.ReadInt32();

        int count = 0;

		//先读取大小
		count = br.ReadInt32();

		// Each record starts with a type tag string that selects the class to load. An unknown tag
		// only logs an error.
		for (int i = 0; i < count; i++)
		{
			string name = br.ReadString();

			if (name == "LabObject")
			{
				//预解析
				LabObject labObjFile = new LabObject();

				labObjFile.Load(br);

				// A record with an empty prefabName is added as a data-only entry, with no
				// GameObject.
				if (labObjFile.prefabName != string.Empty)
				{
					if (labObjFile.name.StartsWith("LabObjectPanel") || labObjFile.name.StartsWith("LabObjectTable") || labObjFile.name.StartsWith("LabObjectCurve"))
					{
						//画布调整
						float fx = labObjFile.position0.x / Lab3D.canvasMain_Scale.x;
						float fy = labObjFile.position0.y / Lab3D.canvasMain_Scale.y;
						float fz = labObjFile.position0.z / Lab3D.canvasMain_Scale.z;

                        labObjFile.position0 = new Vector3(fx * gme_CanvasMain.transform.localScale.x, fy * gme_CanvasMain.transform.localScale.y, fz * gme_CanvasMain.transform.localScale.z);
                    }

					//添加对象
					GameObject gmeObjNew = UnityEngine.Object.Instantiate(Resources.Load(labObjFile.prefabName), labObjFile.position0, Quaternion.identity) as GameObject;

					// Only 2D objects are parented to CanvasMain; other records stay at the scene
					// root.
					if (labObjFile.name.StartsWith("LabObject2D"))
					{
						gmeObjNew.transform.SetParent(gme_CanvasMain.transform);
					}

                    gmeObjNew.transform.Rotate(labObjFile.eulerAngles0);
					gmeObjNew.transform.localScale = labObjFile.scale0;

					// The loaded data is copied onto the last entry of Lab3D.labObjs, which the
					// code takes to be the entry of the object just instantiated.
					Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObjFile);

					gmeObjNew.name = labObjFile.name;
				}
				else
				{
					Lab3D.labObjs.Add(labObjFile);
				}
			}
			else if (name == "LabObjectTable")
			{
				LabObjectTable labObjTable = new LabObjectTable();

				labObjTable.Load(br);

				if (labObjTable.prefabName != string.Empty)
				{
					GameObject gmeObjNew = UnityEngine.Object.Instantiate(Resources.Load(labObjTable.prefabName), labObjTable.position0, Quaternion.identity) as GameObject;

					gmeObjNew.transform.SetParent(gme_CanvasMain.transform);
					// Tables get the standard panel scale instead of a saved scale. Position and
					// rotation are set in world space after parenting, and sizeDelta restores the
					// saved width and height.
					gmeObjNew.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

					Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObjTable);

					gmeObjNew.name = labObjTable.name;

					gmeObjNew.transform.position = labObjTable.position0;
					gmeObjNew.transform.eulerAngles = labObjTable.eulerAngles0;

					//锚点左上
					var rectTransfromQJX = gmeObjNew.GetComponent<RectTransform>();

					rectTransfromQJX.sizeDelta = new Vector2(labObjTable.fWidth, labObjTable.fHeight);
				}
			}
			else if (name == "LabObjectCurve")
			{
				LabObjectCurve labObjectCurve;
				labObjectCurve = new LabObjectCurve();

				labObjectCurve.Load(br);

				if (labObjectCurve.prefabName != string.Empty)
				{
					UnityEngine.Debug.Log(labObjectCurve.prefabName);

					GameObject gmeObjNew = UnityEngine.Object.Instantiate(Resources.Load(labObjectCurve.prefabName), labObjectCurve.position0, Quaternion.identity) as GameObject;

					// Same steps as for tables, applied to a curve record.
					gmeObjNew.transform.SetParent(gme_CanvasMain.transform);
					gmeObjNew.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

					Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObjectCurve);

					gmeObjNew.name = labObjectCurve.name;

					gmeObjNew.transform.position = labObjectCurve.position0;
					gmeObjNew.transform.eulerAngles = labObjectCurve.eulerAngles0;

					//锚点左上
					var rectTransfromQJX = gmeObjNew.GetComponent<RectTransform>();

					rectTransfromQJX.sizeDelta = new Vector2(labObjectCurve.fWidth, labObjectCurve.fHeight);
				}
			}
			else if (name == "LabObject2DSlider")
			{
				LabObject2DSlider laboject2dslider = new LabObject2DSlider();

				laboject2dslider.Load(br);

				{
					//画布调整
					float fx = laboject2dslider.position0.x / Lab3D.canvasMain_Scale.x;
					float fy = laboject2dslider.position0.y / Lab3D.canvasMain_Scale.y;
					float fz = laboject2dslider.position0.z / Lab3D.canvasMain_Scale.z;

					laboject2dslider.position0 = new Vector3(fx * gme_CanvasMain.transform.localScale.x, fy * gme_CanvasMain.transform.localScale.y, fz * gme_CanvasMain.transform.localScale.z);
				}

				// Slider, raw-image and visual-data records have no empty-prefab check, so they
				// always instantiate.
				GameObject gmeObjNew = UnityEngine.Object.Instantiate(Resources.Load(laboject2dslider.prefabName), laboject2dslider.position0, Quaternion.identity) as GameObject;

				gmeObjNew.transform.SetParent(gme_CanvasMain.transform);

				gmeObjNew.transform.Rotate(laboject2dslider.eulerAngles0);
				gmeObjNew.transform.localScale = laboject2dslider.scale0;

				Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(laboject2dslider);

				gmeObjNew.name = laboject2dslider.name;
			}
			else if (name == "LabObject2DRawImage")
			{
                LabObject2DRawImage objLabObject2DRawImage;
                objLabObject2DRawImage = new LabObject2DRawImage();

                objLabObject2DRawImage.Load(br);

                {
                    //画布调整
                    float fx = objLabObject2DRawImage.position0.x / Lab3D.canvasMain_Scale.x;
                    float fy = objLabObject2DRawImage.position0.y / Lab3D.canvasMain_Scale.y;
                    float fz = objLabObject2DRawImage.position0.z / Lab3D.canvasMain_Scale.z;

                    objLabObject2DRawImage.position0 = new Vector3(fx * gme_CanvasMain.transform.localScale.x, fy * gme_CanvasMain.transform.localScale.y, fz * gme_CanvasMain.transform.localScale.z);
                }

                GameObject gmeObjNew = UnityEngine.Object.Instantiate(Resources.Load(objLabObject2DRawImage.prefabName), objLabObject2DRawImage.position0, Quaternion.identity) as GameObject;

                gmeObjNew.transform.SetParent(gme_CanvasMain.transform);

                gmeObjNew.transform.Rotate(objLabObject2DRawImage.eulerAngles0);
                gmeObjNew.transform.localScale = objLabObject2DRawImage.scale0;

                Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(objLabObject2DRawImage);

                gmeObjNew.name = objLabObject2DRawImage.name;
            }
			else if (name == "LabObject2DVisualData")
			{
                LabObject2DVisualData objLabObject2DVisualData;

                objLabObject2DVisualData = new LabObject2DVisualData();

                objLabObject2DVisualData.Load(br);

                {
                    //画布调整
                    float fx = objLabObject2DVisualData.position0.x / Lab3D.canvasMain_Scale.x;
                    float fy = objLabObject2DVisualData.position0.y / Lab3D.canvasMain_Scale.y;
                    float fz = objLabObject2DVisualData.position0.z / Lab3D.canvasMain_Scale.z;

                    objLabObject2DVisualData.position0 = new Vector3(fx * gme_CanvasMain.transform.localScale.x, fy * gme_CanvasMain.transform.localScale.y, fz * gme_CanvasMain.transform.localScale.z);
                }

                GameObject gmeObjNew = UnityEngine.Object.Instantiate(Resources.Load(objLabObject2DVisualData.prefabName), objLabObject2DVisualData.position0, Quaternion.identity) as GameObject;

                gmeObjNew.transform.SetParent(gme_CanvasMain.transform);

                gmeObjNew.transform.Rotate(objLabObject2DVisualData.eulerAngles0);
                gmeObjNew.transform.localScale = objLabObject2DVisualData.scale0;

                Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(objLabObject2DVisualData);

                gmeObjNew.name = objLabObject2DVisualData.name;
            }
			else
			{
				UnityEngine.Debug.LogError("LoadFromFile: 未知的对象类型。");
			}
		}

		// The lab program block is the last section of the file.
		LabProgram.Load(br);                 // 程序

		//关闭文件
		br.Close();
		fs.Close();

		Lab3D.ObjNameNO = iObjNameNO;

		GameObject gmeObjPanelLabQJX = GameObject.Find("PanelLabQJX");

		if (gmeObjPanelLabQJX == null)
		{
			UnityEngine.Debug.LogError("未发现物体:PanelLabQJX");
		}

		GameObject gmeObjDiscovery = GameObject.Find("PlaneBlackboard_Discovery");

		if (gmeObjDiscovery != null)
		{
			gmeObjDiscovery.GetComponent<_PlaneBlackboard_Discovery_S>().Refresh();
		}

		//我们必须要做的工作
		Lab3D.UpdatePlayerAndPlayerControl();// player指向更新
		ElectricsCommon.UpdateJieXianZhus();
		Lab3D.RemoveAllLinkeds();            // remove连接

		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			Lab3D.AddLinkTos(Lab3D.labObjs[i]);
			Lab3D.FixLinkTosPosition(Lab3D.labObjs[i]);
		}

		GameObject.Find("Canvas").GetComponent<Canvas_S>().RefreshButtonTime();

		//读取完毕，回复标志
		Lab3D.isLoading = false;

		// Set only after the file has been read to the end.
		strCurrentFileName = fileName;

		//相机
		Camera.main.backgroundColor = Lab3D.labScene.backGroundColor1;
		// The camera is restored from labScene, and sType is derived from the restored projection
		// so that it agrees with SetTo2DCoordinate and SetTo3DCoordinate.
		Camera.main.orthographic = Lab3D.labScene.orthographic1;
		Camera.main.transform.position = Lab3D.labScene.cameraPosition1;
		Camera.main.transform.LookAt(Lab3D.labScene.lookAtPositionNow1);
		Camera.main.fieldOfView = Lab3D.labScene.fFieldOfView1;
		Camera.main.orthographicSize = Lab3D.labScene.fSize;

		if (Camera.main.orthographic)
		{
			Lab3D.labScene.sType = "2D";
		}
		else
		{
			Lab3D.labScene.sType = "3D";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	public void LoadFromFile()
	{
		// Shows the native open-file dialog through WinDll.GetOpenFileName and loads the chosen
		// file. Cancelling loads nothing.
		gme_CanvasMain = GameObject.Find("CanvasMain");

		if (gme_CanvasMain == null)
		{
			UnityEngine.Debug.LogError("未发现物体:gme_CanvasMain, 程序可以继续运行, 但整体功能可能不正常。");
		}

		//将鼠标重置到最遥远的地方，排除一个通过设置器点击过场景切换，又在场景内的区域会引起意向不到的物体移动。
		Lab3D.mouseX = Lab3D.mouseY = -3000000;

		string strToolFileName = string.Empty;

		OpenFileName ofn = new OpenFileName();

		// structSize must hold the marshalled size of the struct before the call.
		ofn.structSize = Marshal.SizeOf(ofn);

		//filter代表可供用户选择的文件类型。filter是由一对或者多对字符串组成，每一对都是以NULL结尾（\0），
		//并且整个filter缓冲区以两个NULL(\0\0)结尾。每对字符串的第一个字符串向用户表示这个过滤器显示的信息。
		ofn.filter = "labscene文件\0*.labscene";

		// Pre-sized buffers: the chosen path comes back in a 1024-character buffer and the title
		// in a 256-character one, with maxFile and maxFileTitle giving their lengths.
		ofn.file = new string(new char[1024]);
		ofn.maxFile = ofn.file.Length;

		ofn.fileTitle = new string(new char[256]);
		ofn.maxFileTitle = ofn.fileTitle.Length;

		ofn.initialDir = Application.dataPath;

		ofn.title = "标题";
		ofn.defExt = "labscene";//显示文件的类型

		ofn.flags = 0x00080000 | 0x00001000 | 0x00000800 | 0x00000200 | 0x00000008;

		if (WinDll.GetOpenFileName(ofn))
		{
			strToolFileName = ofn.file;

			LoadFromFileKernel(strToolFileName);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	public void SaveToFile()
	{
		Lab3D.ShowMessageBox("待开发", "现在保存要死循环", 0, null);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	public void SaveToFileKernel(string fileName)
    {
		FileStream fs;

		// Writes the .labscene format read by LoadFromFileKernel. An empty name returns at once,
		// and FileMode.Create replaces any existing file.
		if (fileName == string.Empty)
		{
			return;
		}

		if (gme_CanvasMain == null)
		{
			gme_CanvasMain = GameObject.Find("CanvasMain");
		}

		fs = new FileStream(fileName, FileMode.Create);

		BinaryWriter bw = new BinaryWriter(fs);

		//文件头
		bw.Write("LabScene");

		int count = 1;
		// This 1 is the value that LoadFromFileKernel reads back as iVersion.
		bw.Write(count);

		//画布缩放
		bw.Write(gme_CanvasMain.transform.localScale.x);
		bw.Write(gme_CanvasMain.transform.localScale.y);
		bw.Write(gme_CanvasMain.transform.localScale.z);

		//长宽保存
		bw.Write(gme_CanvasMain.GetComponent<RectTransform>().rect.width);
		bw.Write(gme_CanvasMain.GetComponent<RectTransform>().rect.height);

		ElectricsCommon.Save(bw);    // 电子学部分

		//窗口
		bw.Write(Lab3D.currentSceneName);
		bw.Write(Lab3D.currentSceneTitleName);
		bw.Write(Lab3D.currentSceneNotesName);
        bw.Write(Lab3D.currentSceneType);

		//快慢
		bw.Write(Lab3D.fTimeScale);

		//标准测量单位
		bw.Write(Lab3D.standardAP);
		bw.Write(Lab3D.standardT);
		bw.Write(Lab3D.standardV);
		bw.Write(Lab3D.standardR);

		//周围环境
		bw.Write(Lab3D.environmentT);
		bw.Write(Lab3D.environmentQiTi);

		//编号规则
		bw.Write(Lab3D.strNumberRule);

		bw.Write(Lab3D.iPlayStation);

		//编辑站
		bw.Write(Lab3D.iEditStation);

		Lab3D.labScene.Save(bw);

		// The name counter is written before the objects, matching the order the load reads them
		// in.
		bw.Write(Lab3D.ObjNameNO);

		//先保存大小
		bw.Write(Lab3D.labObjs.Count);

		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			// A tag, then the object's data. Load chooses the class from this tag, so it must
			// equal one of the names LoadFromFileKernel checks.
			bw.Write(Lab3D.labObjs[i].ToString());
			Lab3D.labObjs[i].Save(bw);
		}

		LabProgram.Save(bw);   // 程序

        bw.Flush();

        bw.Close();
		fs.Close();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	public void SaveAsToFile()
	{
		Lab3D.ShowMessageBox("待开发", "现在保存要死循环", 0, null);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	void LoadElectricsQJX()
	{
		// When device creation is off, the method returns before clearing, so the existing button
		// list stays as it is. Otherwise the list is rebuilt in this fixed order, with each button
		// tagged by the panel name that groups it and a type of either 1 or i, which is -1.
		if (CanCreateDevice == false)
		{
			return;
		}

		int i = -1;

		Lab3D.labQJX.buttons.Clear();

		//电子元器件
		AddDefaultElectricsQJXBtn("BtnDRTable", "DRTable", "PanelElectrics1", 1);
		AddDefaultElectricsQJXBtn("BtnDCTable", "DCTable", "PanelElectrics1", 1);
		AddDefaultElectricsQJXBtn("BtnSSTable", "SSTable", "PanelElectrics1", 1);
		AddDefaultElectricsQJXBtn("BtnDRTableSliding", "DRTableSliding", "PanelElectrics1", 1);
		AddDefaultElectricsQJXBtn("BtnDRTableSlidingPosition", "DRTableSlidingPosition", "PanelElectrics1", 1);
		AddDefaultElectricsQJXBtn("BtnLogicInputTrigger", "LogicInputTrigger", "PanelElectrics1", i);
		AddDefaultElectricsQJXBtn("BtnLogicOutputMonitor", "LogicOutputMonitor", "PanelElectrics1", 1);
		AddDefaultElectricsQJXBtn("BtnLogicOutputMotor", "LogicOutputMotor", "PanelElectrics1", i);

		AddDefaultElectricsQJXBtn("BtnLogicOperationAdd2ElecDev", "LogicOperationAdd2ElecDev", "PanelElectrics2", 1);
		AddDefaultElectricsQJXBtn("BtnLogicOperationFunction", "LogicOperationFunction", "PanelElectrics2", 1);
		AddDefaultElectricsQJXBtn("BtnOperationAdd", "OperationAdd", "PanelElectrics2", i);
		AddDefaultElectricsQJXBtn("BtnDuanLu", "DDuanLu", "PanelElectrics2", i);
		AddDefaultElectricsQJXBtn("BtnHX", "HX", "PanelElectrics2", i);
		AddDefaultElectricsQJXBtn("BtnKG", "KG", "PanelElectrics2", i);
		AddDefaultElectricsQJXBtn("BtnLT", "LT", "PanelElectrics2", i);
		AddDefaultElectricsQJXBtn("BtnPkp", "pkp", "PanelElectrics2", 1);
		AddDefaultElectricsQJXBtn("BtnDr", "Dr", "PanelElectrics2", i);

		AddDefaultElectricsQJXBtn("BtnIR_FREND", "LHQKr", "PanelElectrics3", 1);
		AddDefaultElectricsQJXBtn("BtnhdRing", "hdRing", "PanelElectrics3", 1);
		AddDefaultElectricsQJXBtn("BtnhdBall", "hdBall", "PanelElectrics3", i);
		AddDefaultElectricsQJXBtn("BtnRK", "RK", "PanelElectrics3", i);
		AddDefaultElectricsQJXBtn("BtnBDQ", "BDQ", "PanelElectrics3", 1);
		AddDefaultElectricsQJXBtn("BtnLED", "LED", "PanelElectrics3", i);

		AddDefaultElectricsQJXBtn("BtnQKG", "QKG", "PanelElectrics4", i);
		AddDefaultElectricsQJXBtn("BtnDLred", "DLred", "PanelElectrics4", 1);
		AddDefaultElectricsQJXBtn("BtnDLbaizhu", "DLbaizhu", "PanelElectrics4", i);
		AddDefaultElectricsQJXBtn("BtnDLzhuansi", "DLzhuansi", "PanelElectrics4", 1);
		AddDefaultElectricsQJXBtn("BtnZIO", "ZIO", "PanelElectrics4", 1);
		AddDefaultElectricsQJXBtn("BtnUpDown", "UpDown", "PanelElectrics4", i);
		AddDefaultElectricsQJXBtn("BtnDM", "DM", "PanelElectrics4", i);
		AddDefaultElectricsQJXBtn("BtnDIV", "div", "PanelElectrics4", i);

		AddDefaultElectricsQJXBtn("BtnRESULT", "Result", "PanelElectrics5", i);
		AddDefaultElectricsQJXBtn("BtnShan", "shan", "PanelElectrics5", 1);
		AddDefaultElectricsQJXBtn("BtnTelephone", "Telephone", "PanelElectrics5", 1);

		AddDefaultElectricsQJXBtn("BtnMultimeterSelect", "MultimeterSelect", "PanelElectrics6", 1);
		AddDefaultElectricsQJXBtn("BtnPMeter", "PMeter", "PanelElectrics6", 1);
		AddDefaultElectricsQJXBtn("BtnVMeter", "VMeter", "PanelElectrics6", 1);
		AddDefaultElectricsQJXBtn("BtnAMeter", "AMeter", "PanelElectrics6", i);

		AddDefaultElectricsQJXBtn("BtnHMeter", "HMeter", "PanelElectrics7", 1);
		AddDefaultElectricsQJXBtn("BtnTempMeter", "TempMeter", "PanelElectrics7", i);
		AddDefaultElectricsQJXBtn("BtnLigthMeter", "LigthMeter", "PanelElectrics7", i);
		AddDefaultElectricsQJXBtn("BtnVR", "VR", "PanelElectrics7", i);

		AddDefaultElectricsQJXBtn("BtnVR2Screen", "VR2Screen", "PanelElectrics8", i);
		AddDefaultElectricsQJXBtn("BtnVR4win10", "VR4win10", "PanelElectrics8", i);
		AddDefaultElectricsQJXBtn("BtnBoundary", "boundary", "PanelElectrics8", 1);
		AddDefaultElectricsQJXBtn("BtnKeyboard", "TouchKeyboard", "PanelElectrics8", i);
		AddDefaultElectricsQJXBtn("BtnMultimeter", "Multimeter", "PanelElectrics8", i);
		AddDefaultElectricsQJXBtn("BtnWeb02evi", "BtnWeb02", "PanelElectrics8", i);

		AddDefaultElectricsQJXBtn("BtnWeb03evi", "BtnWeb03", "PanelElectrics9", i);
		AddDefaultElectricsQJXBtn("BtnWeb04evi", "BtnWeb04", "PanelElectrics9", 1);
		AddDefaultElectricsQJXBtn("BtnWeb05evi", "BtnWeb05", "PanelElectrics9", 1);
		AddDefaultElectricsQJXBtn("BtnWeb06evi", "BtnWeb06", "PanelElectrics9", i);
		AddDefaultElectricsQJXBtn("BtnWeb07evi", "BtnWeb07", "PanelElectrics9", i);
		AddDefaultElectricsQJXBtn("BtnWeb08evi", "BtnWeb08", "PanelElectrics9", i);
		AddDefaultElectricsQJXBtn("BtnNoteDirectoryPage", "NoteDirectoryPage", "PanelElectrics9", i);
		AddDefaultElectricsQJXBtn("BtnLabProgramCreate", "LabProgramCreate", "PanelElectrics9", i);

		//公共部分
		AddDefaultCommonsQJXBtn("BtnLoadESandPPT", "LoadESandPPT", "PanelCommons", 1);
		AddDefaultCommonsQJXBtn("BtnQuickRun", "QuickRun", "PanelCommons", 1);
		AddDefaultCommonsQJXBtn("BtnCommons03", "Commons03", "PanelCommons", i);
		AddDefaultCommonsQJXBtn("BtnCommons04", "Commons04", "PanelCommons", 1);
		AddDefaultCommonsQJXBtn("BtnCommons05", "Commons05", "PanelCommons", i);
		AddDefaultCommonsQJXBtn("BtnCommons06", "Commons06", "PanelCommons", i);
		AddDefaultCommonsQJXBtn("BtnCommons07", "Commons07", "PanelCommons", i);
		AddDefaultCommonsQJXBtn("BtnCommons08", "Commons08", "PanelCommons", 1);
	}

    /// <summary>
    /// Sets the default LabQJX button. //设置默认的物体button属性
    /// </summary>
    /// <param name="btnPrefabName">Button prefab name.</param>
    /// <param name="gmeObjPrefabName">Gme object prefab name.</param>
    /// <param name="subQJX">Sub qjx.</param>
    /// <param name="iType">I type.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
    void AddDefaultElectricsQJXBtn(string btnPrefabName, string gmeObjPrefabName, string subQJX, int iType = 1)
	{
		// The object prefab gets the ResPath_ElectricsObjects prefix, and the button prefab gets
		// ResPath_ElectricsButtons. The button name equals its prefab name.
		var btn = InstanceDefaultQJXButton(
				Lab3D.ResPath_ElectricsButtons + "/" + btnPrefabName,
				btnPrefabName,
				Lab3D.ResPath_ElectricsObjects + "/" + gmeObjPrefabName);

		//默认btn所属的panel的名称
		btn.subPanelQJX = subQJX;

        //默认btn的类型
        btn.type = iType;

        Lab3D.labQJX.buttons.Add(btn);
	}

    /// <summary>
    /// 用于教具按钮用的，设置物体按钮的一些属性
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
    void AddDefaultCommonsQJXBtn(string btnPrefabName, string gmeObjPrefabName, string subQJX, int iType = 1)
	{
		// Unlike the electrics variant, the object prefab name is passed on as is, without a path
		// prefix.
		var btn = InstanceDefaultQJXButton(
				Lab3D.ResPath_ElectricsButtons + "/" + btnPrefabName,
				btnPrefabName,
				gmeObjPrefabName);

		//默认btn所属的panel的名称
		btn.subPanelQJX = subQJX;

		//默认btn的类型
		btn.type = iType;

		Lab3D.labQJX.buttons.Add(btn);
	}

	/// <summary>
	/// Instances the default LabQJX button.
	/// </summary>
	/// <returns>The default LabQJX button.</returns>
	/// <param name="btnPrefab">Button prefab.</param>
	/// <param name="btnName">Button name.</param>
	/// <param name="gmeObjPrefab">Gme object prefab.</param>
	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	LabQJX.QJXButton InstanceDefaultQJXButton(string btnPrefab, string btnName, string gmeObjPrefab)
	{
		// Defaults for a new button. The type of 1 is always overwritten by both callers.
		LabQJX.QJXButton btn = new LabQJX.QJXButton();

		btn.prefabBtnName = btnPrefab;

		btn.gmeObjBtnName = btnName;

		btn.gmeObjPrefabName = gmeObjPrefab;

		btn.type = 1;

		//默认3D分度数；
		btn.Count0 = 100;

		//默认2D分度数
		btn.Count = 100;

		//默认btn上是否已有对象绘制
		btn.isCreating = false;

		btn.translateControl = new Lab3D.TranslateControl();

		return btn;
	}

    /// <summary>
    /// N点平面方程方法
    /// </summary>
    /// <param name="planeVector"></param>
    /// <param name="planePoint"></param>
    /// <param name="lineVector"></param>
    /// <param name="linePoint"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
    public static Vector3 CalPlaneLineIntersectPoint(Vector3 planeVector, Vector3 planePoint, Vector3 lineVector, Vector3 linePoint)
	{

		// Intersects a plane, given by its normal and a point on it, with a line, given by a
		// direction and a point. It uses t = dot(planePoint - linePoint, normal) / dot(direction,
		// normal) and returns linePoint + t * direction. The line is infinite, so t may be
		// negative. Example: normal (0,1,0), plane point (0,2,0), direction (0,1,0) from the
		// origin gives vpt = 1, t = 2 and the result (0,2,0).
		float[] resultVec3 = new float[3];
		float vpt;
		float p_x, p_y, p_z;
		float p0_x, p0_y, p0_z;
		float l_x, l_y, l_z;
		float v1, v2, v3;

		v1 = planeVector.x;

		v2 = planeVector.y;

		v3 = planeVector.z;

		l_x = lineVector.x;

		l_y = lineVector.y;

		l_z = lineVector.z;

		p_x = linePoint.x;

		p_y = linePoint.y;

		p_z = linePoint.z;

		p0_x = planePoint.x;

		p0_y = planePoint.y;

		p0_z = planePoint.z;
		//注意是两个向量的点积
		vpt = l_x * v1 + l_y * v2 + l_z * v3;

		// A direction parallel to the plane makes the dot product 0. The method then returns the
		// zero vector, which looks the same as a real hit at the origin.
		if (vpt == 0)
		{
			return new Vector3();
		}
		else
		{
			float t = ((p0_x - p_x) * v1 + (p0_y - p_y) * v2 + (p0_z - p_z) * v3) / vpt;

			resultVec3[0] = p_x + l_x * t;

			resultVec3[1] = p_y + l_y * t;

			resultVec3[2] = p_z + l_z * t;
		}

		return new Vector3(resultVec3[0], resultVec3[1], resultVec3[2]);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	public static void Test()
	{

	}

	[MethodImpl(MethodImplOptions.NoInlining)]  //这个特性可避免sciter调用时崩溃。
	public static void TestMath3DAlgo()
	{
		// Checks Math3D.GetFootOfLine3D against a fixed expected result and logs the outcome.
		Vector3 va = new Vector3(1, 1, 1);
		Vector3 vb = new Vector3(0, 0, 0);
		Vector3 vc = new Vector3(0, -0.068f, 0);
		Vector3 vExpected = new Vector3(0, 1, 0);

		Vector3 vd = Math3D.GetFootOfLine3D(va, vb, vc, false);

		// Unity's Vector3 inequality ignores very small float differences, so tiny rounding errors
		// do not fail the check.
		if (vd != vExpected)
		{
			Debug.LogError("函数NOT自测失败。");
			Debug.LogError(vd.ToString("F6") ); //floatstring会丢精度，所以用F6输出。
		}
		else
		{
			Debug.Log("TestMath3DAlgo() is right!");
		}
	}
}
