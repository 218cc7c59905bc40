/*
 * Runs once per frame to drive the main scene camera. First it handles screenshot and debug
 * hotkeys, turns the "UICanvas" object into a world-space canvas once, and copies the field of
 * view onto the eye cameras. Then, only on the object named "CameraMain", it plays a fly-in, a
 * reset glide, and mouse, keyboard and touch navigation that orbits, pitches, walks, pans and
 * zooms around Lab3D.labScene.lookAtPositionNow1. Input first sets step_* targets; these are
 * smoothed into speed_* values and applied to the transform, and the look-at point is shifted by
 * the same amount whenever the camera translates. Lab3D.mouseState (0 after left release, 1 left
 * held, 2 right held, 3 after right release) and Lab3D.mouseX/Y carry state between frames, and a
 * left or right press also raycasts to select and drag Players and PlayerControllers.
 */
using static LabQJX;

using System.IO;

using System.Runtime.CompilerServices;

using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.UI;









public partial class CameraMain_S : MonoBehaviour
{
	/// <summary>
	/// MTQPosition is where the fly-in starts; MTQDistance is the offset from there to
	/// labScene.initCameraPosition1, filled in on the first update.
	/// </summary>
	Vector3 MTQPosition, MTQDistance;
	/// <summary>
	/// Filled when an object is picked: the ray hit point, the hit point relative to the object's
	/// position, and the object's position before it is dragged.
	/// </summary>
	Vector3 RayCastPoint, RayCastPointToPosition, oldPositionUsedByMove;

	
	/// <summary>
	/// Unity calls Update once per frame; NoInlining stops the JIT from inlining this method.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// GetKeyUp fires on a single frame, so each Ctrl+/ press starts one coroutine that writes
		// CameraData/<scene name>.png.
		if ((Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) && Input.GetKeyUp(KeyCode.Slash))
		{
			Debug.Log("save screen texture");
			base.StartCoroutine(this.getScreenTexture("CameraData/" + SceneManager.GetActiveScene().name + ".png"));
		}
		// In VR a left click shows the cursor and clears IsChange before ChangeUiControl runs; the
		// block below then turns on the canvas's GraphicRaycaster.
		if (IsVR && Input.GetMouseButtonDown(0))
		{
			Cursor.visible = true;
			IsChange = false;
			this.ChangeUiControl();
		}
		// Retried every frame until a "UICanvas" object exists. Once gmeCanvasHomeTongBu is set,
		// this setup never runs again; it places the canvas in world space for the UI camera and
		// hides gme_CanvasMain.
		if (this.gmeCanvasHomeTongBu == null && this.Cl_UICamera != null)
		{
			this.gmeCanvasHomeTongBu = GameObject.Find("UICanvas");
			if (this.gmeCanvasHomeTongBu != null)
			{
				this.gmeCanvasHomeTongBu.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
				this.gmeCanvasHomeTongBu.GetComponent<Canvas>().sortingOrder = 0;
				this.gmeCanvasHomeTongBu.GetComponent<Canvas>().worldCamera = this.Cl_UICamera.GetComponent<Camera>();
				this.gmeCanvasHomeTongBu.transform.position = new Vector3(0f, 0.781f, 0.6f);
				this.gmeCanvasHomeTongBu.transform.localScale = new Vector3(0.0035f, 0.0035f, 1f);
				this.gme_CanvasMain.SetActive(false);
				// In VR a WorldCanvasRaycast is added only once, and the stock GraphicRaycaster is
				// switched off.
				if (IsVR && this.gmeCanvasHomeTongBu.GetComponent<WorldCanvasRaycast>() == null)
				{
					this.gmeCanvasHomeTongBu.AddComponent<WorldCanvasRaycast>();
					this.gmeCanvasHomeTongBu.GetComponent<GraphicRaycaster>().enabled = false;
				}
			}
		}
		// Exactly one of the two raycasters stays enabled, chosen each frame by IsChange.
		if (IsVR && this.gmeCanvasHomeTongBu != null)
		{
			this.gmeCanvasHomeTongBu.GetComponent<GraphicRaycaster>().enabled = !IsChange;
			this.gmeCanvasHomeTongBu.GetComponent<WorldCanvasRaycast>().enabled = IsChange;
		}
		if (this.Mouse3D)
		{
			// Takes the world point one unit in front of cameraMain under the cursor and assigns
			// it as Mouse3D's local position.
			this.Mouse3D.transform.localPosition = this.cameraMain.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1f));
		}
		// Alt+L toggles MyModel, which shows the ShowText overlay and lets Q and E adjust
		// Lab3D.EyeDis.
		if ((Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt)) && Input.GetKeyDown(KeyCode.L))
		{
			this.MyModel = !this.MyModel;
		}
		if (this.MyModel)
		{
			this.ShowText.SetActive(true);
			// Each press changes EyeDis by 0.0005. UI_Dis shows |EyeDis*2000|, so one press moves
			// the shown number by 1.
			if (Input.GetKeyDown(KeyCode.Q))
			{
				Lab3D.EyeDis += 0.0005f;
			}
			if (Input.GetKeyDown(KeyCode.E))
			{
				Lab3D.EyeDis -= 0.0005f;
			}
			if (this.L_E != null && this.R_E != null)
			{
				// The two cameras are offset symmetrically along local X. For example, EyeDis 0.03
				// and ChangeLR 1 give -0.03 and +0.03.
				this.L_Cam.transform.localPosition = new Vector3(-Lab3D.EyeDis * Lab3D.ChangeLR, 0f, 0f);
				this.R_Cam.transform.localPosition = new Vector3(Lab3D.EyeDis * Lab3D.ChangeLR, 0f, 0f);
			}
			this.UI_Dis.GetComponent<Text>().text = Mathf.Abs(Lab3D.EyeDis * 2000f).ToString() + "  " + Input.touchCount;
			this.UI_View.GetComponent<Text>().text = this.cameraMain.GetComponent<Camera>().fieldOfView.ToString("0.00") + "  " + Vector3.Distance(this.cameraMain.transform.position, Lab3D.labScene.lookAtPositionNow1).ToString("0.00");
			// Indexing Display.displays[1] is only valid when a second display exists.
			if (Display.displays.Length > 1)
			{
				this.UI_3D.GetComponent<Text>().text = string.Concat(new object[]
				{
					"display0  ",
					Display.displays[0].renderingWidth,
					" * ",
					Display.displays[0].renderingHeight,
					"    display1   ",
					Display.displays[1].renderingWidth,
					" * ",
					Display.displays[1].renderingHeight
				});
			}
		}
		else
		{
			this.ShowText.SetActive(false);
		}
		// Keeps L_E, R_E, L_Mouse and R_Mouse at the main camera's field of view every frame, so
		// zooming stays in step.
		if (this.L_E != null && this.R_E != null)
		{
			this.L_E.fieldOfView = this.gmeCameraMain.GetComponent<Camera>().fieldOfView;
			this.L_Mouse.GetComponent<Camera>().fieldOfView = this.gmeCameraMain.GetComponent<Camera>().fieldOfView;
			this.R_E.fieldOfView = this.gmeCameraMain.GetComponent<Camera>().fieldOfView;
			this.R_Mouse.GetComponent<Camera>().fieldOfView = this.gmeCameraMain.GetComponent<Camera>().fieldOfView;
		}
		// Everything above runs on every object with this component; the navigation below runs
		// only on the one named "CameraMain".
		if (base.gameObject.name != "CameraMain")
		{
			return;
		}
		// ReSize runs every frame, before any of the early returns that follow.
		this.ReSize();
		if (this.gmeTextDebug != null)
		{
			this.gmeTextDebug.GetComponent<Text>().text = Lab3D.strDebug;
		}
		// On the first frame, iniTCamrea sets up the camera. If isMengTaiQi is set, the fly-in
		// starts from MTQPosition and is timed with real time, so Time.timeScale does not affect
		// it.
		if (this.isFirstUpdate)
		{
			Lab3D.labScene.iniTCamrea(base.GetComponent<Camera>(), 1);
			this.isFirstUpdate = false;
			if (this.isMengTaiQi)
			{
				base.gameObject.transform.position = this.MTQPosition;
				this.isMengTaiQiing = true;
				this.MTQDistance = Lab3D.labScene.initCameraPosition1 - this.MTQPosition;
				this.fMTQStartTime = Time.realtimeSinceStartup;
			}
		}
		// Ctrl+M writes seven lines, one value each: position x, y, z, look-at x, y, z, then field
		// of view. The file is overwritten on each save.
		if ((Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) && Input.GetKeyUp(KeyCode.M))
		{
			Debug.Log("save camera");
			StreamWriter streamWriter = new StreamWriter("CameraData/" + SceneManager.GetActiveScene().name + "450682156.txt");
			streamWriter.WriteLine(this.transform.position.x);
			streamWriter.WriteLine(this.transform.position.y);
			streamWriter.WriteLine(this.transform.position.z);
			streamWriter.WriteLine(Lab3D.labScene.lookAtPositionNow1.x);
			streamWriter.WriteLine(Lab3D.labScene.lookAtPositionNow1.y);
			streamWriter.WriteLine(Lab3D.labScene.lookAtPositionNow1.z);
			streamWriter.WriteLine(base.GetComponent<Camera>().fieldOfView);
			streamWriter.Flush();
			streamWriter.Close();
		}
		// Position = MTQPosition + sin(t)*MTQDistance, where t is seconds since the start. The
		// sine rises from 0 to 1 over π/2 s, so the motion eases out; for example, t=0.5 gives
		// about 0.48 of the way. After that the camera snaps to the target. The return blocks all
		// other input during the fly-in.
		if (this.isMengTaiQiing)
		{
			if (Time.realtimeSinceStartup - this.fMTQStartTime > 1.5707964f)
			{
				base.gameObject.transform.position = Lab3D.labScene.initCameraPosition1;
				this.isMengTaiQiing = false;
			}
			else
			{
				float wave = Mathf.Sin(Time.realtimeSinceStartup - this.fMTQStartTime);
				base.gameObject.transform.position = this.MTQPosition + new Vector3(wave * this.MTQDistance.x, wave * this.MTQDistance.y, wave * this.MTQDistance.z);
			}
			return;
		}
		if (!IsVR)
		{
			this.Update_Frame();
		}
		// While frozen, no selection, movement, clamping or LookAt happens.
		if (Lab3D.isFreeze)
		{
			return;
		}
		this.tmpMouseX = Input.mousePosition.x;
		this.tmpMouseY = Input.mousePosition.y;
		// Mouse coordinates below -1e6 mark "no anchor yet". This frame only records the cursor
		// and resets state, so the first delta is not huge.
		if (Lab3D.mouseX < -1000000f || Lab3D.mouseY < -1000000f)
		{
			Lab3D.mouseX = this.tmpMouseX;
			Lab3D.mouseY = this.tmpMouseY;
			this.speed_ALP = 0f;
			this.speed_AUP = 0f;
			this.step_ALP = 0f;
			this.step_AUP = 0f;
			Lab3D.isMouseCtrlButton = false;
			Lab3D.mouseState = 0;
			return;
		}
		// Reset glide: each frame, position, look-at and field of view close one third of their
		// remaining gap, leaving 2/3 of it. From 3 units away this goes 2, 1.33, 0.89 and so on,
		// about 17 frames until every step is below 0.001. The camera is then re-initialised and
		// the flags cleared.
		if (Lab3D.isCameraInit)
		{
			float fStepX = (Lab3D.labScene.initCameraPosition1.x - this.transform.position.x) / 3f;
			float fStepY = (Lab3D.labScene.initCameraPosition1.y - this.transform.position.y) / 3f;
			float fStepZ = (Lab3D.labScene.initCameraPosition1.z - this.transform.position.z) / 3f;
			float fStepFov = (Lab3D.labScene.initfieldOfView1 - this.cameraMain.fieldOfView) / 3f;
			float fStepLookX = (Lab3D.labScene.initLookAtPosition1.x - Lab3D.labScene.lookAtPositionNow1.x) / 3f;
			float fStepLookY = (Lab3D.labScene.initLookAtPosition1.y - Lab3D.labScene.lookAtPositionNow1.y) / 3f;
			float fStepLookZ = (Lab3D.labScene.initLookAtPosition1.z - Lab3D.labScene.lookAtPositionNow1.z) / 3f;
			this.transform.Translate(new Vector3(fStepX, fStepY, fStepZ), Space.World);
			Lab3D.labScene.lookAtPositionNow1 += new Vector3(fStepLookX, fStepLookY, fStepLookZ);
			this.cameraMain.fieldOfView += fStepFov;
			if (Mathf.Abs(fStepX) < 0.001f && Mathf.Abs(fStepY) < 0.001f && Mathf.Abs(fStepZ) < 0.001f && Mathf.Abs(fStepFov) < 0.001f && Mathf.Abs(fStepLookX) < 0.001f && Mathf.Abs(fStepLookY) < 0.001f && Mathf.Abs(fStepLookZ) < 0.001f)
			{
				Lab3D.labScene.iniTCamrea(base.GetComponent<Camera>(), 1);
				Lab3D.mouseState = 0;
				this.step_SP = 0f;
				this.step_FY = 0f;
				this.step_SF = 0f;
				Lab3D.isCameraInit = false;
				return;
			}
			this.transform.LookAt(Lab3D.labScene.lookAtPositionNow1);
			return;
		}
		// While a button is being created, the first button with isCreating follows the cursor,
		// offset by relativeX/Y; it is found by name each frame.
		if (this.isGloabCreating)
		{
			foreach (QJXButton button in Lab3D.labQJX.buttons)
			{
				if (button.isCreating)
				{
					GameObject.Find(button.gmeObjBtnName).transform.position = new Vector3(this.tmpMouseX + this.relativeX, this.tmpMouseY + this.relativeY, 0f);
					break;
				}
			}
		}
		// While locked, the canvas is hidden and the camera only aims at the look-at point;
		// navigation is skipped.
		if (!Lab3D.isUnlocked)
		{
			if (this.gmeCanvas != null)
			{
				this.gmeCanvas.SetActive(false);
			}
			this.gmeCameraMain.transform.LookAt(Lab3D.labScene.lookAtPositionNow1);
			return;
		}
		if (this.gmeCanvas != null)
		{
			this.gmeCanvas.SetActive(true);
		}
		// step_SF is cleared every frame.
		this.step_SF = 0f;
		// A left press sets state 1 and anchors the mouse. When the camera is near its front pose
		// (|x| and |y| below 0.3, z above 1), a click within 20 px of the bottom-left corner calls
		// ScreenOperater. Any other click there resets iValidCount and destroys "ScreenOperater".
		if (Input.GetMouseButtonDown(0))
		{
			Lab3D.mouseState = 1;
			this.isFirstMouseDown = true;
			Lab3D.mouseX = this.tmpMouseX;
			Lab3D.mouseY = this.tmpMouseY;
			Vector3 cameraPosition = this.cameraMain.transform.position;
			if (Mathf.Abs(cameraPosition.x) < 0.3f && Mathf.Abs(cameraPosition.y) < 0.3f && cameraPosition.z > 1f)
			{
				if (Input.mousePosition.x < 20f && Input.mousePosition.y < 20f)
				{
					Lab3D.ScreenOperater();
				}
				else
				{
					Lab3D.iValidCount = 0;
					GameObject operaterObject = GameObject.Find("ScreenOperater");
					if (operaterObject != null)
					{
						Object.DestroyImmediate(operaterObject);
					}
				}
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// Left release returns to state 0 and clears the orbit and pitch steps.
			Lab3D.mouseState = 0;
			this.step_SP = 0f;
			this.step_FY = 0f;
			this.step_SF = 0f;
		}
		// State 3 after a right release counts as idle for keyboard steering. It is not 0, though,
		// so the selection-release block below does not run for it.
		if (Input.GetMouseButtonDown(1))
		{
			Lab3D.mouseState = 2;
			this.isFirstMouseDown = true;
			Lab3D.mouseX = this.tmpMouseX;
			Lab3D.mouseY = this.tmpMouseY;
		}
		else if (Input.GetMouseButtonUp(1))
		{
			Lab3D.mouseState = 3;
		}
		float wheel = Input.GetAxis("Mouse ScrollWheel");
		if (wheel > 0f || Input.GetKey(KeyCode.I))
		{
			this.speed_SF = 1f;
			this.step_SF = -3f;
		}
		else if (wheel < 0f || Input.GetKey(KeyCode.O))
		{
			this.speed_SF = -1f;
			this.step_SF = 3f;
		}
		// Strafe speed ramps by 1e-5*fov per frame up to 0.0002*fov. At fov 60 the ramp is 0.0006
		// and the cap 0.012, reached after 20 frames. When no key is held, the speed decays by
		// 0.65 per frame.
		if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
		{
			this.speedLeftArrow -= 1E-05f * this.cameraMain.fieldOfView;
			if (this.speedLeftArrow < -0.0002f * this.cameraMain.fieldOfView)
			{
				this.speedLeftArrow = -0.0002f * this.cameraMain.fieldOfView;
			}
		}
		else if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
		{
			this.speedLeftArrow += 1E-05f * this.cameraMain.fieldOfView;
			if (this.speedLeftArrow > 0.0002f * this.cameraMain.fieldOfView)
			{
				this.speedLeftArrow = 0.0002f * this.cameraMain.fieldOfView;
			}
		}
		else
		{
			this.speedLeftArrow *= 0.65f;
			// With no horizontal key and no button held, orbit and pitch stop.
			if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
			{
				this.step_SP = 0f;
				this.step_FY = 0f;
			}
		}
		// S or Down walks backward with the same ramp. With no button held, the mouse also steers:
		// horizontal motion /20 gives the orbit step (40 px gives 2), the left or right screen
		// edge gives -4 or +4, and vertical motion /400 gives the pitch step, with ±0.1 at the
		// edges.
		if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
		{
			this.speedFrontArrow -= 1E-05f * this.cameraMain.fieldOfView;
			if (this.speedFrontArrow < -0.0002f * this.cameraMain.fieldOfView)
			{
				this.speedFrontArrow = -0.0002f * this.cameraMain.fieldOfView;
			}
			if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
			{
				if (this.tmpMouseX <= 1f)
				{
					this.step_SP = -4f;
				}
				else if (this.tmpMouseX >= this.screenWidth - 1f)
				{
					this.step_SP = 4f;
				}
				else
				{
					this.step_SP = (this.tmpMouseX - Lab3D.mouseX) / 20f;
				}
				if (this.tmpMouseY <= 1f)
				{
					this.step_FY = 0.1f;
				}
				else if (this.tmpMouseY >= this.screenHeight - 1f)
				{
					this.step_FY = -0.1f;
				}
				else
				{
					this.step_FY = -(this.tmpMouseY - Lab3D.mouseY) / 400f;
				}
				Lab3D.mouseX = this.tmpMouseX;
				Lab3D.mouseY = this.tmpMouseY;
			}
		}
		else if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
		{
			// W or Up uses the same ramp. Here orbit steering divides by 10 (40 px gives 4), and
			// the screen edges give -1 or +1.
			this.speedFrontArrow += 1E-05f * this.cameraMain.fieldOfView;
			if (this.speedFrontArrow > 0.0002f * this.cameraMain.fieldOfView)
			{
				this.speedFrontArrow = 0.0002f * this.cameraMain.fieldOfView;
			}
			if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
			{
				if (this.tmpMouseX <= 1f)
				{
					this.step_SP = -1f;
				}
				else if (this.tmpMouseX >= this.screenWidth - 1f)
				{
					this.step_SP = 1f;
				}
				else
				{
					this.step_SP = (this.tmpMouseX - Lab3D.mouseX) / 10f;
				}
				if (this.tmpMouseY <= 1f)
				{
					this.step_FY = 0.1f;
				}
				else if (this.tmpMouseY >= this.screenHeight - 1f)
				{
					this.step_FY = -0.1f;
				}
				else
				{
					this.step_FY = -(this.tmpMouseY - Lab3D.mouseY) / 400f;
				}
				Lab3D.mouseX = this.tmpMouseX;
				Lab3D.mouseY = this.tmpMouseY;
			}
		}
		else
		{
			this.speedFrontArrow *= 0.65f;
			if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
			{
				this.step_SP = 0f;
				this.step_FY = 0f;
			}
		}
		if (Lab3D.isPanelControlDown)
		{
			this.OnPanelControlMove();
		}
		// While a button is held, the first frame of the press chooses what, if anything, is
		// picked.
		if ((Lab3D.mouseState == 1 || Lab3D.mouseState == 2) && !Lab3D.isMouseCtrlButton)
		{
			if (this.isFirstMouseDown)
			{
				// With two or more touches, nothing is picked. Players go back to the "Scene"
				// layer and controllers to "Controller".
				if (Input.touchCount > 1)
				{
					this.isFirstMouseDown = false;
					this.isRaycastObject = false;
					this.isFirstMove = true;
					this.speed_ALP = 0f;
					this.speed_AUP = 0f;
					this.step_ALP = 0f;
					this.step_AUP = 0f;
					Lab3D.isMouseSelected = false;
					foreach (GameObject player in Lab3D.Players)
					{
						player.layer = LayerMask.NameToLayer("Scene");
					}
					foreach (GameObject controller in Lab3D.PlayerControllers)
					{
						controller.layer = LayerMask.NameToLayer("Controller");
					}
					foreach (LabObject labObject in Lab3D.labObjs)
					{
						labObject.isPlayerControlSelected = false;
					}
				}
				else
				{
					this.isFirstMouseDown = false;
					this.isRaycastObject = false;
					this.isFirstMove = true;
					if (Lab3D.gmePanelControlDown != null && Lab3D.gmePanelControlDown.GetComponent<_PanelShow_S>() != null)
					{
						Lab3D.gmePanelControlDown = null;
					}
					Ray ray = this.cameraMain.ScreenPointToRay(Input.mousePosition);
					Lab3D.isMouseSelected = false;
					// Before the raycast, every Player and controller is put on "Scene" and its
					// flags are cleared, which drops the previous selection.
					foreach (GameObject player in Lab3D.Players)
					{
						player.layer = LayerMask.NameToLayer("Scene");
					}
					foreach (GameObject controller in Lab3D.PlayerControllers)
					{
						controller.layer = LayerMask.NameToLayer("Scene");
					}
					foreach (LabObject labObject in Lab3D.labObjs)
					{
						labObject.isPlayerControlSelected = false;
					}
					RaycastHit raycastHit;
					// Raycast up to 100 units with layer mask 59. A Player counts only if the hit
					// transform is its own; its root from GetRootGameObjectFormChild(player, 2)
					// and that root's children go on "Selected".
					if (Physics.Raycast(ray, out raycastHit, 100f, 59))
					{
						foreach (GameObject player in Lab3D.Players)
						{
							if (raycastHit.transform != player.transform)
							{
								continue;
							}
							GameObject rootGameObject = Lab3D.GetRootGameObjectFormChild(player, 2);
							rootGameObject.layer = LayerMask.NameToLayer("Selected");
							Lab3D.isMouseSelected = true;
							Lab3D.lastSelectedGmeObjName = rootGameObject.name;
							this.SetChildLayer(rootGameObject, "Selected");
							this.RayCastPoint = raycastHit.point;
							this.RayCastPointToPosition = this.RayCastPoint - rootGameObject.transform.position;
							this.oldPositionUsedByMove = rootGameObject.transform.position;
							this.selectedRootGameObject = player;
							// A Rigidbody on an object that is not a LabObject has gravity off and
							// is made non-kinematic, put to sleep and stopped while dragged. Its
							// saved settings are restored once mouseState is back to 0.
							if (Lab3D.FindLabObjectByGameObject(this.selectedRootGameObject) == null && this.selectedRootGameObject.GetComponent<Rigidbody>() != null)
							{
								Rigidbody body = this.selectedRootGameObject.GetComponent<Rigidbody>();
								this.isTmpUseGravity = body.useGravity;
								this.isTmpKinematic = body.isKinematic;
								body.useGravity = false;
								body.isKinematic = false;
								body.Sleep();
								body.velocity = new Vector3(0f, 0f, 0f);
							}
							this.isRaycastObject = true;
							break;
						}
						// A controller hit directly goes on "Selected" itself; the name recorded
						// is its root one level up.
						foreach (GameObject controller in Lab3D.PlayerControllers)
						{
							if (raycastHit.transform != controller.transform)
							{
								continue;
							}
							controller.layer = LayerMask.NameToLayer("Selected");
							Lab3D.lastSelectedGmeObjName = Lab3D.GetRootGameObjectFormChild(controller, 1).name;
							this.RayCastPoint = raycastHit.point;
							this.RayCastPointToPosition = this.RayCastPoint - controller.transform.position;
							this.oldPositionUsedByMove = controller.transform.position;
							this.isRaycastObject = true;
							break;
						}
					}
				}
			}
			// A left drag of more than 1 px moves the selected unparented Players and selected
			// controllers. If none were moved, the drag orbits instead: 15 px horizontal gives
			// step_SP 1, and 540 px vertical gives step_FY -1 when dragging upward.
			if (Lab3D.mouseState == 1 && (Mathf.Abs(this.tmpMouseX - Lab3D.mouseX) > 1f || Mathf.Abs(this.tmpMouseY - Lab3D.mouseY) > 1f))
			{
				bool bMovedObject = false;
				foreach (GameObject player in Lab3D.Players)
				{
					if (player.layer == LayerMask.NameToLayer("Selected") && player.transform.parent == null)
					{
						bMovedObject = true;
						this.MoveGameObjectByMouse(player, Lab3D.mouseX, Lab3D.mouseY, this.tmpMouseX, this.tmpMouseY);
					}
				}
				foreach (GameObject controller in Lab3D.PlayerControllers)
				{
					if (controller.layer == LayerMask.NameToLayer("Selected"))
					{
						bMovedObject = true;
						this.MoveGameObjectByMouse(controller, Lab3D.mouseX, Lab3D.mouseY, this.tmpMouseX, this.tmpMouseY);
					}
				}
				if (!bMovedObject)
				{
					this.step_SP = (this.tmpMouseX - Lab3D.mouseX) / 15f;
					this.step_FY = (-this.tmpMouseY + Lab3D.mouseY) / 540f;
				}
			}
		}
		// In state 0, any paused Rigidbody gets its settings back and is woken, and the selection
		// is forgotten.
		if (Lab3D.mouseState == 0)
		{
			if (Lab3D.FindLabObjectByGameObject(this.selectedRootGameObject) == null && this.selectedRootGameObject != null)
			{
				if (this.selectedRootGameObject.GetComponent<Rigidbody>() != null)
				{
					this.selectedRootGameObject.GetComponent<Rigidbody>().useGravity = this.isTmpUseGravity;
					this.selectedRootGameObject.GetComponent<Rigidbody>().isKinematic = this.isTmpKinematic;
					this.selectedRootGameObject.GetComponent<Rigidbody>().WakeUp();
				}
				this.selectedRootGameObject = null;
			}
			Lab3D.isMouseCtrlButton = false;
		}
		// A right drag with nothing selected pans. The first frame is skipped; after that,
		// offset/150000*fov is used, so 30 px at fov 50 gives 0.01.
		if (Lab3D.mouseState == 2 && !Lab3D.isMouseSelected && !Lab3D.isMouseCtrlButton)
		{
			if (this.isFirstMouseDown)
			{
				this.isFirstMouseDown = false;
			}
			else
			{
				this.step_ALP = (this.tmpMouseX - Lab3D.mouseX) / 150000f * this.cameraMain.fieldOfView;
				this.step_AUP = (this.tmpMouseY - Lab3D.mouseY) / 150000f * this.cameraMain.fieldOfView;
			}
		}
		// The anchor moves only after a change of more than 1 px, so small jitter builds up until
		// it crosses that threshold.
		if (Mathf.Abs(this.tmpMouseX - Lab3D.mouseX) > 1f || Mathf.Abs(this.tmpMouseY - Lab3D.mouseY) > 1f)
		{
			Lab3D.mouseX = this.tmpMouseX;
			Lab3D.mouseY = this.tmpMouseY;
		}
		// A locked camera loses orbit, pitch and pan, but walking and zoom still apply.
		if (Lab3D.isCameraLocked)
		{
			this.step_SP = 0f;
			this.step_FY = 0f;
			this.step_ALP = 0f;
			this.step_AUP = 0f;
		}
		// Snapshots the mouse into tmpOldMouseX/Y once when touching starts and again when a
		// second touch begins. Each flag re-arms when the touch count drops.
		if (Input.touchCount > 0)
		{
			if (this.isFirstTouchCount_1)
			{
				this.tmpOldMouseX = this.tmpMouseX;
				this.tmpOldMouseY = this.tmpMouseY;
				this.isFirstTouchCount_1 = false;
			}
		}
		else
		{
			this.isFirstTouchCount_1 = true;
		}
		if (Input.touchCount > 1)
		{
			if (this.isFirstTouchCount_2)
			{
				this.tmpOldMouseX = this.tmpMouseX;
				this.tmpOldMouseY = this.tmpMouseY;
				this.isFirstTouchCount_2 = false;
			}
		}
		else
		{
			this.isFirstTouchCount_2 = true;
		}
		if (Input.touchCount > 1)
		{
			this.step_SP = 0f;
			this.step_FY = 0f;
			this.speed_SP = 0f;
			this.speed_FY = 0f;
		}
		else if (!Lab3D.isMouseCtrlButton && !this.isRaycastObject && Lab3D.iShowModalLevel == 0)
		{
			// Smoothing: new = (2*old + step)/3. From 0 with step 3 this gives 1, 1.67, 2.11 and
			// so on. The result is degrees per frame around world up through the look-at point,
			// applied only above 0.1.
			if (Lab3D.labScene.isCanRound1)
			{
				this.speed_SP = (2f * this.speed_SP + this.step_SP) / 3f;
				if (Mathf.Abs(this.speed_SP) > 0.1f)
				{
					this.transform.RotateAround(Lab3D.labScene.lookAtPositionNow1, Vector3.up, this.speed_SP);
				}
			}
			if (Lab3D.labScene.isCanFY1)
			{
				// Pitch reads the elevation as acos(horizontal/distance), negative below the
				// look-at point, and adds speed_FY radians, applied only above one degree. It
				// clamps the result to -30°..85°, then rebuilds the position at the same distance
				// while keeping the azimuth by scaling the horizontal offset.
				Lab3D.labScene.cameraDistance31 = Vector3.Distance(this.transform.position, Lab3D.labScene.lookAtPositionNow1);
				this.speed_FY = (2f * this.speed_FY + this.step_FY) / 3f;
				if (Mathf.Abs(this.speed_FY) > 0.001745329238474369)
				{
					Vector3 vctPosBeforePitch = this.transform.position;
					float horizontal = Mathf.Sqrt(Mathf.Pow(vctPosBeforePitch.x - Lab3D.labScene.lookAtPositionNow1.x, 2f) + Mathf.Pow(vctPosBeforePitch.z - Lab3D.labScene.lookAtPositionNow1.z, 2f));
					float angle = Mathf.Acos(horizontal / Lab3D.labScene.cameraDistance31);
					if (vctPosBeforePitch.y < Lab3D.labScene.lookAtPositionNow1.y)
					{
						angle = -angle;
					}
					angle += this.speed_FY;
					if (angle < -0.5235988f)
					{
						angle = -0.5235988f;
					}
					else if (angle > 1.4835298f)
					{
						angle = 1.4835298f;
					}
					float ratio = Lab3D.labScene.cameraDistance31 * Mathf.Cos(angle) / horizontal;
					// If the camera sits on the look-at point, horizontal/distance is 0/0. The
					// angle and ratio then become NaN and this check skips the move.
					if (!float.IsNaN(ratio))
					{
						this.transform.position = new Vector3(Lab3D.labScene.lookAtPositionNow1.x + (vctPosBeforePitch.x - Lab3D.labScene.lookAtPositionNow1.x) * ratio, Lab3D.labScene.lookAtPositionNow1.y + Lab3D.labScene.cameraDistance31 * Mathf.Sin(angle), Lab3D.labScene.lookAtPositionNow1.z + (vctPosBeforePitch.z - Lab3D.labScene.lookAtPositionNow1.z) * ratio);
					}
				}
			}
		}
		// Walking and panning run only with no ctrl button, no picked object, no modal level, and
		// translation allowed by the scene.
		if (!Lab3D.isMouseCtrlButton && !this.isRaycastObject && Lab3D.iShowModalLevel == 0 && Lab3D.labScene.isCanTranslate1)
		{
			if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
			{
				// The walk uses local X/Z, then puts the original height back so walking stays
				// level. The look-at point shifts by the same delta, so the view direction is
				// kept.
				Vector3 vctPosBeforeWalk = this.transform.position;
				if (Mathf.Abs(this.speedLeftArrow) > 0.0001f || Mathf.Abs(this.speedFrontArrow) > 0.0001f)
				{
					float height = this.transform.position.y;
					this.transform.Translate(new Vector3(this.speedLeftArrow, 0f, this.speedFrontArrow), Space.Self);
					this.transform.position = new Vector3(this.transform.position.x, height, this.transform.position.z);
					Lab3D.labScene.lookAtPositionNow1 += this.transform.position - vctPosBeforeWalk;
				}
				// Speeds below 0.0001 snap to zero, so the 0.65 decay actually ends.
				if (Mathf.Abs(this.speedLeftArrow) < 0.0001f)
				{
					this.speedLeftArrow = 0f;
				}
				if (Mathf.Abs(this.speedUpArrow) < 0.0001f)
				{
					this.speedUpArrow = 0f;
				}
				if (Mathf.Abs(this.speedFrontArrow) < 0.0001f)
				{
					this.speedFrontArrow = 0f;
				}
			}
			else if (Lab3D.mouseState == 2)
			{
				// The pan uses the same 2/3 smoothing and moves against the mouse at twice the
				// speed in local X/Y, carrying the look-at point along.
				Vector3 vctPosBeforePan = this.transform.position;
				this.speed_ALP = (2f * this.speed_ALP + this.step_ALP) / 3f;
				this.speed_AUP = (2f * this.speed_AUP + this.step_AUP) / 3f;
				if (Mathf.Abs(this.speed_ALP) > 1E-05f || Mathf.Abs(this.speed_AUP) > 1E-05f)
				{
					this.transform.Translate(new Vector3(-this.speed_ALP * 2f, -this.speed_AUP * 2f, 0f), Space.Self);
					Lab3D.labScene.lookAtPositionNow1 += this.transform.position - vctPosBeforePan;
				}
			}
		}
		if (Lab3D.labScene.isCanFocus1)
		{
			if (Input.touchCount < 2)
			{
				this.lastTouchPos1 = Vector2.zero;
				this.lastTouchPos2 = Vector2.zero;
				// The zoom impulse decays by 0.8 per frame while above 0.1. From 1 it moves
				// forward for 11 frames, about 0.12 units in total, then stops.
				if (this.speed_SF > 0.1f || this.speed_SF < -0.1f)
				{
					this.speed_SF *= 0.8f;
					Vector3 vctPosBeforeZoom = this.transform.position;
					this.transform.Translate(Vector3.forward * this.speed_SF * 0.033f, Space.Self);
					// The camera is never allowed below height 0.05.
					if (this.transform.position.y < 0.05f)
					{
						this.transform.position = new Vector3(this.transform.position.x, 0.05f, this.transform.position.z);
					}
					// Within 0.05 of the look-at point, the look-at point is pushed forward by the
					// same step, so zoom keeps advancing.
					if (Vector3.Distance(this.transform.position, Lab3D.labScene.lookAtPositionNow1) < 0.05f)
					{
						Lab3D.labScene.lookAtPositionNow1 += this.transform.position - vctPosBeforeZoom;
						this.transform.LookAt(Lab3D.labScene.lookAtPositionNow1);
					}
				}
				else
				{
					this.speed_SF = 0f;
				}
			}
			else
			{
				this.speed_SP = 0f;
				this.step_SP = 0f;
				this.speed_FY = 0f;
				this.step_FY = 0f;
				// Pinch zoom: the change in distance between two touches, times f_Touch2_SuoFang,
				// gives the zoom speed. The look-at point moves with the camera. On the first
				// moving frame there are no previous positions, which are zero, so positions are
				// only recorded.
				if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
				{
					Vector2 vctTouchPos1 = Input.GetTouch(0).position;
					Vector2 vctTouchPos2 = Input.GetTouch(1).position;
					if (this.lastTouchPos1 != Vector2.zero && this.lastTouchPos2 != Vector2.zero)
					{
						float oldDistance = Vector2.Distance(this.lastTouchPos1, this.lastTouchPos2);
						float newDistance = Vector2.Distance(vctTouchPos1, vctTouchPos2);
						this.speed_SF = (newDistance - oldDistance) * Lab3D.f_Touch2_SuoFang;
						if (this.speed_SF > 0.1f || this.speed_SF < -0.1f)
						{
							this.speed_SF *= 0.8f;
							float step = 0.033f;
							Vector3 vctPosBeforePinch = this.transform.position;
							this.transform.Translate(Vector3.forward * this.speed_SF * step, Space.Self);
							Lab3D.labScene.lookAtPositionNow1 += this.transform.position - vctPosBeforePinch;
						}
						else
						{
							this.speed_SF = 0f;
						}
					}
					this.lastTouchPos1 = vctTouchPos1;
					this.lastTouchPos2 = vctTouchPos2;
				}
				else
				{
					this.lastTouchPos1 = Vector2.zero;
					this.lastTouchPos2 = Vector2.zero;
				}
			}
		}
		// After all movement, each axis is clamped to the scene's min/max box. LookAt comes after
		// the clamp so the camera aims from its final position.
		Vector3 vctCameraPos = this.cameraMain.transform.position;
		float x = vctCameraPos.x;
		float y = vctCameraPos.y;
		float z = vctCameraPos.z;
		if (x < Lab3D.labScene.minCameraPosition1.x)
		{
			x = Lab3D.labScene.minCameraPosition1.x;
		}
		else if (x > Lab3D.labScene.maxCameraPosition1.x)
		{
			x = Lab3D.labScene.maxCameraPosition1.x;
		}
		if (y < Lab3D.labScene.minCameraPosition1.y)
		{
			y = Lab3D.labScene.minCameraPosition1.y;
		}
		else if (y > Lab3D.labScene.maxCameraPosition1.y)
		{
			y = Lab3D.labScene.maxCameraPosition1.y;
		}
		if (z < Lab3D.labScene.minCameraPosition1.z)
		{
			z = Lab3D.labScene.minCameraPosition1.z;
		}
		else if (z > Lab3D.labScene.maxCameraPosition1.z)
		{
			z = Lab3D.labScene.maxCameraPosition1.z;
		}
		this.cameraMain.transform.position = new Vector3(x, y, z);
		this.transform.LookAt(Lab3D.labScene.lookAtPositionNow1);
		Lab3D.SeparateGmeObjXZ();
	}
}
