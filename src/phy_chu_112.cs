/*
 * Drives one interactive lab scene. Start writes camera and scene values into Lab3D and caches
 * components. Each frame, Update handles mouse or pointer-ray picks, the three selection canvases,
 * the pour animation, and detaching or re-attaching objects on the measuring rig. FixedUpdate
 * works out the water displaced by a dipped object, the overflow into the catch object, the upward
 * force and the pointer position. The two methods share flags such as isPushWater, isHaveAddWater,
 * isMetal, isCu, isXiaoTong and IsReceiveWater, and the levels maxy, theMaxScale,
 * theXiaoTongStartScale and theLoseWater. The public reset methods return early while a pour is
 * running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class phy_chu_112 : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so it is null until this component has started.
	/// </summary>
	public static phy_chu_112 instance;

	public GameObject gmeShaoBei;
	public GameObject gmeDaoShui;
	public GameObject gmeYiShuiBei;

	public GameObject waterShaoBei;
	public GameObject waterShaoBeiDaoShui;
	public GameObject waterYiShuiBei;
	public GameObject waterXiaoTong;

	public GameObject gmeDaoShuiPos;

	/// <summary>
	/// True while a pour animation runs. OnTriggerEnter sets it, and Update clears it when the pour
	/// ends; RecoverShaoBei, ClearXiaoTong and ClearYiShuiBei do nothing while it is set.
	/// </summary>
	public bool isPushWater;
	/// <summary>
	/// Set when filling finishes. FixedUpdate computes displacement only while this and isAddFouce
	/// are both true, and ClearYiShuiBei clears it.
	/// </summary>
	public bool isHaveAddWater;

	/// <summary>
	/// Edge flags: Lab3D.mouseState 1 arms isFirstFrameUp and state 0 consumes it, while
	/// isFirstFrameDown works the other way round, so each guarded block runs once per change of
	/// state.
	/// </summary>
	bool isFirstFrameUp;
	bool isFirstFrameDown;

	/// <summary>
	/// Main module of the pour particle system; its start lifetime shortens as the container fills.
	/// </summary>
	ParticleSystem.MainModule ModuleDaoShui;
	public float scaleChangeSpeed;
	/// <summary>
	/// Set when a pour runs out. While it is set, touching the source to the container only snaps
	/// the source home; RecoverShaoBei clears it.
	/// </summary>
	public bool isAddWaterOver;

	Ray ray;
	RaycastHit hit;

	/// <summary>
	/// Marks that this press selected an object, so the release step keeps that canvas open instead
	/// of hiding all three.
	/// </summary>
	bool isCheck;
	/// <summary>
	/// True when the rig is between 0.03 and 0.059 from the container horizontally; it selects
	/// which reference object DeleY is measured from.
	/// </summary>
	bool IsNearYiShuiBei;

	public GameObject gmeTHCLJ;
	public GameObject gmeZhiZhen;

    // >>>>> 金属相关变量
    public GameObject gmeMetal;
    public GameObject gmeMetal2;

    public GameObject gmeXiaoTong;
    public GameObject gmeXiaoTong2;

    public GameObject gmeCu;
    public GameObject gmeCu2;

    public GameObject gmeDeleMetal;
    public GameObject gmeDeleCu;
    public GameObject gmeDeleMetalY;
    public GameObject gmeDeleCuY;


    /// <summary>
    /// Gates the displacement calculation in FixedUpdate. It is public, and this class only ever
    /// clears it, when the rig moves more than 0.059 away.
    /// </summary>
    public bool isAddFouce;
    /// <summary>
    /// Downward reading of the hung object. It is zeroed when the object is taken off and enters
    /// the pointer offset together with upForce and DeleY.
    /// </summary>
    public float force;
    public float upForce;
    public float DeleY;

    public TCControler tcTHCLj;

    TCControler tcYiShuiBei;


    /// <summary>
    /// Lower y limits for the rig. The rig uses tcMinDownY when it is directly over the container
    /// or away from it, and tcMinUpY in the rim band; each detach restores both.
    /// </summary>
    public float tcMinUpY;
    public float tcMinDownY;

    /// <summary>
    /// Container level captured when filling ends; displacement is added on top of it.
    /// </summary>
    public float maxy;

    BoxCollider colliderYiShuiBei1;
    BoxCollider colliderYiShuiBei2;
    SphereCollider colliderYiShuiBei3;

    /// <summary>
    /// Highest displaced level reached so far. It only grows between fills, so a deeper dip
    /// overflows just the extra amount.
    /// </summary>
    public float theMaxScale;

    /// <summary>
    /// Countdown in seconds for the overflow particles. FixedUpdate stops them when it runs out,
    /// and a value of zero means idle.
    /// </summary>
    float perSecond;

    /// <summary>
    /// Catch level at the end of filling. The current catch level minus this value is the water
    /// that has left the container since then.
    /// </summary>
    public float theXiaoTongStartScale;


    shaobeileidandaoshui scriptDaoShui;



    /// <summary>
    /// Whether the catch object sits under the outlet. Update recomputes it only while that object
    /// is on layer 8.
    /// </summary>
    bool IsReceiveWater;


    /// <summary>
    /// Overflow that fell with nothing catching it. It is subtracted from the container level and
    /// reset to zero at each new pour.
    /// </summary>
    public float theLoseWater;

    public float theWaterXiaoTongForce;

    /// <summary>
    /// Scale factor from force units to pointer travel along local z.
    /// </summary>
    public float disScale;

    public bool isMetal;
    public bool isXiaoTong;
    public bool isCu;

    float theAddY;

	bool isFollow;
	/// <summary>
	/// Set on the first frame of a drag of the source and cleared on release. lateClick tilts the
	/// source only if this is still set after its delay, so a quick click does not tilt it.
	/// </summary>
	bool isClickOrState;

    public GameObject gmeInYiShuiBei;
    public GameObject gmeInMetalObj;
    public GameObject gmeInCu;

    public ParticleSystem psWater1;
    public ParticleSystem psWater2;

    /// <summary>
    /// Becomes 1 while the metal is being measured and 2 while the other object is.
    /// </summary>
    public float recordGme;



	// >>>>> 和操作界面相关变量 <<<<<
	public GameObject gmeCanvasShaoBei;
	public GameObject gmeCanvasXiaoTong;
	public GameObject gmeCanvasYiShuiBei;
	public GameObject gmeCanvasFollow;

	public GameObject gmeShaoBeiNeiDan;
	public GameObject gmeShaoBeiQingXieNeiDan;


	private Image imgBtnShaoBei;
	private Image imgBtnXiaoTong;
	private Image imgBtnYiShuiBei;
	// 记录操作状态
	private bool isStateCheckShaoBei = false;
	private bool isStateCheckXiaoTong = false;
	private bool isStateCheckYiShuiBie = false;

	/// <summary>
	/// Each canvas has both raycaster kinds; Update enables exactly one kind per frame, depending
	/// on CameraMain_S.IsChange and IsVR.
	/// </summary>
	GraphicRaycaster CanvasShaoBei_GraphicRaycaster;
	GraphicRaycaster CanvasXiaoTong_GraphicRaycaster;
	GraphicRaycaster CanvasYiShuiBei_GraphicRaycaster;


	WorldCanvasRaycast CanvasShaoBei_WorldCanvasRaycast;
	WorldCanvasRaycast CanvasXiaoTong_WorldCanvasRaycast;
	WorldCanvasRaycast CanvasYiShuiBei_WorldCanvasRaycast;
    /// <summary>
    /// Caches components by child name and type. Update and FixedUpdate use them without null
    /// checks, so a missing child such as btnShaoBei or pDaoshui fails here or on the first frame.
    /// </summary>
    void Start()
    {
		Lab3D.labScene.initCameraPosition1=new Vector3(-0f,0.45f,-0.8f);

		Lab3D.labScene.initLookAtPosition1=new Vector3(-0f,0.35f,0f);

		Lab3D.labScene.initfieldOfView1=Lab3D.labScene.initFieldOfView1Value;

		Lab3D.labScene.backGroundColor1=new Color (20f/255,20f/255,20f/255,1);

		Lab3D.currentSceneName="phy_chu_112";
		Lab3D.currentSceneTitleName="todo";

		Lab3D.currentSceneNotesName="todo";
		Lab3D.titleNamePY="wlsy_chu_112";
		Lab3D.labScene.iniTCamrea (GameObject.Find ("Main Camera").GetComponent<Camera> (),1);

		imgBtnShaoBei = gmeCanvasShaoBei.transform.Find ("btnShaoBei").GetComponent<Image> ();
		imgBtnXiaoTong = gmeCanvasXiaoTong.transform.Find ("btnXiaoTong").GetComponent<Image> ();
		imgBtnYiShuiBei = gmeCanvasYiShuiBei.transform.Find ("btnYiShuiBei").GetComponent<Image> ();

		imgBtnShaoBei.transform.GetComponent<BoxCollider> ().enabled = false;
		imgBtnXiaoTong.transform.GetComponent<BoxCollider> ().enabled = false;
		imgBtnYiShuiBei.transform.GetComponent<BoxCollider> ().enabled = false;

		instance=this;

		// Initial container target of 0.55 and the rig's floor limits; the detach steps in Update
		// restore the same floor values.
		theMaxScale = 0.55f;

		tcMinDownY = 0.188f;
		tcMinUpY = 0.335f;

		tcYiShuiBei = gmeYiShuiBei.GetComponent<TCControler> ();

		tcTHCLj = gmeTHCLJ.GetComponent<TCControler> ();

		colliderYiShuiBei1 = gmeYiShuiBei.GetComponent<BoxCollider> ();

		// The second box collider comes from the first child. The sphere collider is enabled while
		// the source is dragged and disabled on release.
		colliderYiShuiBei2 = gmeYiShuiBei.transform.GetChild(0).GetComponent<BoxCollider> ();
		colliderYiShuiBei3 = gmeYiShuiBei.GetComponent<SphereCollider> ();

		scriptDaoShui = waterShaoBeiDaoShui.GetComponent<shaobeileidandaoshui> ();

		ModuleDaoShui = gmeDaoShui.transform.Find ("pDaoshui").GetComponent<ParticleSystem> ().main;

		CanvasShaoBei_GraphicRaycaster = gmeCanvasShaoBei.GetComponent<GraphicRaycaster> ();
		CanvasXiaoTong_GraphicRaycaster = gmeCanvasXiaoTong.GetComponent<GraphicRaycaster> ();
		CanvasYiShuiBei_GraphicRaycaster = gmeCanvasYiShuiBei.GetComponent<GraphicRaycaster> ();

		CanvasShaoBei_WorldCanvasRaycast = gmeCanvasShaoBei.GetComponent<WorldCanvasRaycast> ();
		CanvasXiaoTong_WorldCanvasRaycast = gmeCanvasXiaoTong.GetComponent<WorldCanvasRaycast> ();
		CanvasYiShuiBei_WorldCanvasRaycast = gmeCanvasYiShuiBei.GetComponent<WorldCanvasRaycast> ();

		// The container starts empty, and pouring grows its y scale from zero.
		waterYiShuiBei.transform.localScale = Vector3.zero;
	}


	void Update()
    {
		// VR 切换视角时使用世界画布射线
		if (CameraMain_S.IsChange && CameraMain_S.IsVR) {
			CanvasShaoBei_GraphicRaycaster.enabled = false;
			CanvasXiaoTong_GraphicRaycaster.enabled = false;
			CanvasYiShuiBei_GraphicRaycaster.enabled = false;

			CanvasShaoBei_WorldCanvasRaycast.enabled = true;
			CanvasXiaoTong_WorldCanvasRaycast.enabled = true;
			CanvasYiShuiBei_WorldCanvasRaycast.enabled = true;
		} else {
			CanvasShaoBei_GraphicRaycaster.enabled = true;
			CanvasXiaoTong_GraphicRaycaster.enabled = true;
			CanvasYiShuiBei_GraphicRaycaster.enabled = true;

			CanvasShaoBei_WorldCanvasRaycast.enabled = false;
			CanvasXiaoTong_WorldCanvasRaycast.enabled = false;
			CanvasYiShuiBei_WorldCanvasRaycast.enabled = false;
		}


        // Picks compare collider names, so any object that shares a name with a target opens that
        // target's canvas. A press that hits none of them leaves isCheck false, and the release
        // step then hides all canvases.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
				if (hit.collider.name == gmeShaoBei.name) {
					gmeCanvasShaoBei.SetActive (true);
					gmeCanvasXiaoTong.SetActive (false);
					gmeCanvasYiShuiBei.SetActive (false);
					isCheck = true;
				}

				if (hit.collider.name == gmeXiaoTong.name) {
					gmeCanvasShaoBei.SetActive (false);
					gmeCanvasXiaoTong.SetActive (true);
					gmeCanvasYiShuiBei.SetActive (false);
					isCheck = true;
				}

				if (hit.collider.name == gmeYiShuiBei.name) {
					gmeCanvasShaoBei.SetActive (false);
					gmeCanvasXiaoTong.SetActive (false);
					gmeCanvasYiShuiBei.SetActive (true);
					isCheck = true;
				}
            }
        }


        if (Lab3D.mouseState == 0)
        {
			isFirstFrameDown = true;

			if (isFirstFrameUp) {
				isFirstFrameUp = false;
				isClickOrState = false;

				ShowLine.UseObj = null;
				gmeTHCLJ.layer = 0;
				colliderYiShuiBei3.enabled = false;

				if (isCheck) {
					isCheck = false;
				} else {
					gmeCanvasShaoBei.SetActive (false);
					gmeCanvasXiaoTong.SetActive (false);
					gmeCanvasYiShuiBei.SetActive (false);
				}

				// The container colliders turn solid again only if, on release, the rig is more
				// than 0.059 away and no pour is running.
				if (Mathf.Abs (gmeTHCLJ.transform.position.x - gmeYiShuiBei.transform.position.x) > 0.059 && !isPushWater) {
					colliderYiShuiBei1.isTrigger = false;
					colliderYiShuiBei2.isTrigger = false;
				}

				// 还原
				if (gmeShaoBei.layer == 8) {
					// An object still on layer 8 at release is snapped back. The source returns to
					// (0.22, 0.17, 0) untilted, and the others drop to fixed heights.
					gmeShaoBei.transform.GetChild (0).localEulerAngles = Vector3.zero;
					gmeShaoBei.transform.position = new Vector3 (0.22f, 0.17f, 0);
					gmeShaoBei.layer = 0;
					gmeShaoBeiNeiDan.SetActive (true);
					gmeShaoBeiQingXieNeiDan.SetActive (false);
				}

				if (gmeMetal.layer == 8) {
					gmeMetal.transform.position = new Vector3 (gmeMetal.transform.position.x, 0.0106f, 0);
				}

				if (gmeXiaoTong.layer == 8) {
					gmeXiaoTong.transform.position = new Vector3 (gmeXiaoTong.transform.position.x, 0, 0);

					// A catch object released inside the outlet window is aligned to 0.07 right of
					// the container.
					if (IsReceiveWater) {
						gmeXiaoTong.transform.position = new Vector3 (gmeYiShuiBei.transform.position.x + 0.07f, gmeXiaoTong.transform.position.y, gmeXiaoTong.transform.position.z);
					}
				}

				if (gmeCu.layer == 8) {
					gmeCu.transform.position = new Vector3 (gmeCu.transform.position.x, 0.015f, 0);
				}

				if (gmeYiShuiBei.layer == 8) {
					gmeYiShuiBei.transform.position = new Vector3 (gmeYiShuiBei.transform.position.x, 0, gmeYiShuiBei.transform.position.z);
				}

				// Detaching moves the object to the scene root and asks Lab3D to refresh its
				// player data.
				if (isMetal && gmeMetal.transform.parent != null) {
					gmeMetal.transform.SetParent (null);
					Lab3D.UpdatePlayerAndPlayerControl ();
				}

				if (isXiaoTong && gmeXiaoTong.transform.parent != null) {
					gmeXiaoTong.transform.SetParent (null);
					Lab3D.UpdatePlayerAndPlayerControl ();
				}

				if (isCu && gmeCu.transform.parent != null) {
					gmeCu.transform.SetParent (null);
					Lab3D.UpdatePlayerAndPlayerControl ();
				}
			}
        }


		// 倒水结束
		if (Lab3D.mouseState == 1 && gmeDaoShui.layer == 8 && gmeDaoShui.activeSelf) {
			// Ends a held pour when the pour object is released. If overflow particles are
			// playing, the level becomes the full 0.55. The finishing steps match the run-out
			// branch below, except that maxy takes the current level and isAddWaterOver stays
			// false.
			if (psWater1.isPlaying) {
				waterYiShuiBei.transform.localScale = new Vector3 (1, 0.55f, 1);
			}

			isHaveAddWater = true;
			isPushWater = false;
			theMaxScale = 0.55f;
			maxy = waterYiShuiBei.transform.localScale.y;
			theXiaoTongStartScale = waterXiaoTong.transform.localScale.y;
			theWaterXiaoTongForce = waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl> ().force;

			// Limits x in [-1, 1] and y in [0, 1] free the container again after OnTriggerEnter
			// pinned it in place.
			tcYiShuiBei.min = new Vector3 (-1, 0, 0);
			tcYiShuiBei.max = new Vector3 (1, 1, 0);
			tcYiShuiBei.Refresh ();

			gmeShaoBei.transform.position = new Vector3 (0.22f, 0.17f, 0);
			gmeShaoBei.transform.GetChild (0).localEulerAngles = new Vector3 (0, 0, 0);

			gmeDaoShui.layer = 0;
			gmeDaoShui.SetActive (false);

			gmeShaoBeiNeiDan.SetActive (true);
			gmeShaoBeiQingXieNeiDan.SetActive (false);
		}


		if (isPushWater) {
			// The pour ends when the source scale drops below zero before any fill, or when the
			// pour script reports isWaterOver. The container is then set to exactly 0.55 and the
			// source is emptied.
			if ((waterShaoBei.transform.localScale.y < 0 && !isHaveAddWater) || scriptDaoShui.isWaterOver) {
				isPushWater = false;
				isHaveAddWater = true;
				isAddWaterOver = true;

				waterYiShuiBei.transform.localScale = new Vector3 (1, 0.55f, 1);
				waterShaoBei.transform.localScale = Vector3.zero;

				theXiaoTongStartScale = waterXiaoTong.transform.localScale.y;
				maxy = 0.55f;
				theMaxScale = 0.55f;
				theWaterXiaoTongForce = waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl> ().force;

				tcYiShuiBei.min = new Vector3 (-1, 0, 0);
				tcYiShuiBei.max = new Vector3 (1, 1, 0);
				tcYiShuiBei.Refresh ();

				gmeShaoBei.transform.position = new Vector3 (0.22f, 0.17f, 0);
				gmeShaoBei.transform.GetChild (0).localEulerAngles = new Vector3 (0, 0, 0);

				gmeDaoShui.layer = 0;
				gmeDaoShui.SetActive (false);

				gmeShaoBeiNeiDan.SetActive (true);
				gmeShaoBeiQingXieNeiDan.SetActive (false);
			}
		}


		// 倒水过程
		if (isPushWater) {
			// Each frame the container rises by scaleChangeSpeed·dt and the source falls by a
			// twentieth of that. For example, speed 0.5 at 50 fps adds 0.01 to the container and
			// removes 0.0005 from the source.
			waterYiShuiBei.transform.localScale += new Vector3 (0, Time.deltaTime * scaleChangeSpeed, 0);
			waterShaoBei.transform.localScale = new Vector3 (0.045f, waterShaoBei.transform.localScale.y - Time.deltaTime * scaleChangeSpeed / 20f, 0.045f);

			// Stream lifetime is 0.1 minus a tenth of the level: 0.07 at level 0.3 and 0.045 at
			// 0.55.
			ModuleDaoShui.startLifetime = 0.1f - waterYiShuiBei.transform.localScale.y / 10f;

			// Once full, the same step is subtracted back, so the level holds near 0.55 while the
			// overflow particles are restarted with a 0.1 s timer.
			if (waterYiShuiBei.transform.localScale.y >= 0.55f) {
				psWater1.Play ();
				psWater2.Play ();
				perSecond = 0.1f;

				waterYiShuiBei.transform.localScale -= new Vector3 (0, Time.deltaTime * scaleChangeSpeed, 0);

				if (IsReceiveWater) {
					// A catch water at zero scale gets x and z set to 1 so that growth along y
					// shows.
					if (waterXiaoTong.transform.localScale == Vector3.zero) {
						waterXiaoTong.transform.localScale = new Vector3 (1, 0, 1);
					}

					// The catch level grows at a third of the pour rate and is capped at 0.27. Its
					// force is 1 + 20·level, so 0.1 gives 3 and the cap gives 6.4.
					if (waterXiaoTong.transform.localScale.y + Time.deltaTime * scaleChangeSpeed / 3f < 0.27) {
						waterXiaoTong.transform.localScale += new Vector3 (0, Time.deltaTime * scaleChangeSpeed / 3f, 0);
						waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl> ().force = 1 + waterXiaoTong.transform.localScale.y * 20;
					} else {
						waterXiaoTong.transform.localScale = new Vector3 (1, 0.27f, 1);
						waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl> ().force = 1 + waterXiaoTong.transform.localScale.y * 20;
					}

					// The first particle child is hidden while something catches the overflow and
					// shown otherwise.
					psWater1.transform.GetChild (0).gameObject.SetActive (false);
				} else {
					psWater1.transform.GetChild (0).gameObject.SetActive (true);
				}
			}
		}


		if (Lab3D.mouseState == 1) {
			isFirstFrameUp = true;

			if (gmeShaoBei.layer == 8) {
				// The tilt coroutine starts only on the first held frame of a drag of the source.
				if (isFirstFrameDown) {
					isClickOrState = true;
					StartCoroutine (lateClick ());
				}

				colliderYiShuiBei3.enabled = true;
			}

			if (isFirstFrameDown) {
				isFirstFrameDown = false;

				// Pointer-ray equivalent of the mouse pick above, run once per press.
				if (ShowLine.ShotObj != null) {
					if (ShowLine.ShotObj.name == gmeShaoBei.name) {
						gmeCanvasShaoBei.SetActive (true);
						gmeCanvasXiaoTong.SetActive (false);
						gmeCanvasYiShuiBei.SetActive (false);
						isCheck = true;
					}

					if (ShowLine.ShotObj.name == gmeXiaoTong.name) {
						gmeCanvasShaoBei.SetActive (false);
						gmeCanvasXiaoTong.SetActive (true);
						gmeCanvasYiShuiBei.SetActive (false);
						isCheck = true;
					}

					if (ShowLine.ShotObj.name == gmeYiShuiBei.name) {
						gmeCanvasShaoBei.SetActive (false);
						gmeCanvasXiaoTong.SetActive (false);
						gmeCanvasYiShuiBei.SetActive (true);
						isCheck = true;
					}
				}
			}

			// While the rig is dragged, a flagged object with no parent is re-attached to the
			// parent of its ...2 counterpart, at that counterpart's local position.
			if (gmeTHCLJ.layer == 8 && isMetal && gmeMetal.transform.parent == null) {
				gmeMetal.transform.parent = gmeMetal2.transform.parent;
				gmeMetal.transform.localPosition = gmeMetal2.transform.localPosition;
			}

			if (gmeTHCLJ.layer == 8 && isXiaoTong && gmeXiaoTong.transform.parent == null) {
				gmeXiaoTong.transform.parent = gmeXiaoTong2.transform.parent;
				gmeXiaoTong.transform.localPosition = gmeXiaoTong2.transform.localPosition;
			}

			if (gmeTHCLJ.layer == 8 && isCu && gmeCu.transform.parent == null) {
				gmeCu.transform.parent = gmeCu2.transform.parent;
				gmeCu.transform.localPosition = gmeCu2.transform.localPosition;
			}

			if (gmeXiaoTong.layer == 0 && IsReceiveWater && !isXiaoTong) {
				gmeXiaoTong.transform.position = new Vector3 (gmeYiShuiBei.transform.position.x + 0.07f, gmeXiaoTong.transform.position.y, gmeXiaoTong.transform.position.z);
			}
		}


		// 取下挂在测力计上的物体
		if (gmeMetal.layer == 8 && isMetal) {
			// Picking up a hung object clears its flag, zeroes force, restores the rig limits and
			// makes its collider solid. For the catch object the upper limit becomes 0.35, not
			// 0.335.
			isMetal = false;
			force = 0;
			tcMinDownY = 0.188f;
			tcMinUpY = 0.335f;
			tcTHCLj.Refresh ();
			gmeMetal.GetComponent<MeasureGmeCtrl> ().currCollider.isTrigger = false;
		}

		if (gmeXiaoTong.layer == 8 && isXiaoTong) {
			isXiaoTong = false;
			force = 0;
			tcMinDownY = 0.188f;
			tcMinUpY = 0.35f;
			tcTHCLj.Refresh ();
			gmeXiaoTong.GetComponent<MeasureGmeCtrl> ().currCollider.isTrigger = false;
		}

		if (gmeCu.layer == 8 && isCu) {
			isCu = false;
			force = 0;
			tcMinDownY = 0.188f;
			tcMinUpY = 0.335f;
			tcTHCLj.Refresh ();
			gmeCu.GetComponent<MeasureGmeCtrl> ().currCollider.isTrigger = false;
		}


		// 小桶是否在溢水口下方
		if (gmeXiaoTong.layer == 8) {
			// Receiving window: catch x minus container x must lie between 0.016 and 0.1
			// inclusive. For example, 0.05 receives and 0.12 does not.
			if (gmeXiaoTong.transform.position.x - gmeYiShuiBei.transform.position.x <= 0.1f
				&& gmeXiaoTong.transform.position.x - gmeYiShuiBei.transform.position.x >= 0.016f) {
				IsReceiveWater = true;
			} else {
				IsReceiveWater = false;
			}
		}
    }

    /// <summary>
    /// Also sets the pointer's local z to 0.22528 − force·disScale + upForce·disScale + DeleY/2.5.
    /// For example, force 3, upForce 0.5, disScale 0.01 and DeleY 0 give 0.20028.
    /// </summary>
    public void FixedUpdate()
    {
		if (isHaveAddWater && isAddFouce) {
			if (isMetal) {
				recordGme = 1;

				// Depth below the reference is clamped to [0, 0.02]. Depth 0.01 gives level maxy +
				// 0.025, which is 0.575 when maxy is 0.55, and upForce 0.5.
				float metalMaxScale = maxy + Mathf.Clamp (gmeInYiShuiBei.transform.position.y - gmeInMetalObj.transform.position.y, 0, 0.02f) / 0.02f * 0.05f;
				upForce = Mathf.Clamp (gmeInYiShuiBei.transform.position.y - gmeInMetalObj.transform.position.y, 0, 0.02f) * 50f;

				// Only a level above the previous maximum overflows, and only the difference is
				// added, to the catch object or to theLoseWater.
				if (theMaxScale < metalMaxScale) {
					float metalAddWater = metalMaxScale - theMaxScale;
					theMaxScale = metalMaxScale;

					psWater1.Play ();
					psWater2.Play ();
					perSecond = 0.5f;
					psWater1.transform.GetChild (0).gameObject.SetActive (false);

					if (IsReceiveWater) {
						if (waterXiaoTong.transform.localScale.y < 0.27f) {
							waterXiaoTong.transform.localScale = new Vector3 (1, waterXiaoTong.transform.localScale.y + metalAddWater, 1);
							waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl> ().force = 1 + waterXiaoTong.transform.localScale.y * 20;
						} else {
							waterXiaoTong.transform.localScale = new Vector3 (1, 0.27f, 1);
							waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl> ().force = 1 + waterXiaoTong.transform.localScale.y * 20;
							theXiaoTongStartScale = 0.27f;
						}
					} else {
						theLoseWater += metalAddWater;
					}
				}

				// Container level = displaced level − catch gain − lost water. For example, 0.575
				// − (0.125 − 0.1) − 0 = 0.55.
				waterYiShuiBei.transform.localScale = new Vector3 (1, metalMaxScale - (waterXiaoTong.transform.localScale.y - theXiaoTongStartScale) - theLoseWater, 1);
			}

			if (isCu) {
				recordGme = 2;

				// Depth is clamped to [0, 0.028] and divided by 0.014. Depth 0.007 adds 0.025 and
				// gives upForce 0.5; full depth adds 0.1 and gives 2.
				float cuMaxScale = maxy + Mathf.Clamp (gmeInYiShuiBei.transform.position.y - gmeInCu.transform.position.y, 0, 0.028f) / 0.014f * 0.05f;
				upForce = Mathf.Clamp (gmeInYiShuiBei.transform.position.y - gmeInCu.transform.position.y, 0, 0.028f) / 0.014f;

				if (theMaxScale < cuMaxScale) {
					float cuAddWater = cuMaxScale - theMaxScale;
					theMaxScale = cuMaxScale;

					psWater1.Play ();
					psWater2.Play ();
					perSecond = 0.5f;
					psWater1.transform.GetChild (0).gameObject.SetActive (false);

					if (IsReceiveWater) {
						if (waterXiaoTong.transform.localScale.y < 0.27f) {
							waterXiaoTong.transform.localScale = new Vector3 (1, waterXiaoTong.transform.localScale.y + cuAddWater, 1);
							waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl> ().force = 1 + waterXiaoTong.transform.localScale.y * 20;
						} else {
							waterXiaoTong.transform.localScale = new Vector3 (1, 0.27f, 1);
							waterXiaoTong.transform.parent.GetComponent<MeasureGmeCtrl> ().force = 1 + waterXiaoTong.transform.localScale.y * 20;
							theXiaoTongStartScale = 0.27f;
						}
					} else {
						theLoseWater += cuAddWater;
					}
				}

				waterYiShuiBei.transform.localScale = new Vector3 (1, cuMaxScale - (waterXiaoTong.transform.localScale.y - theXiaoTongStartScale) - theLoseWater, 1);
			}
		}


		// 物体触底时的误差高度
		if (isMetal) {
			// Near the rim, DeleY is how far gmeDeleMetalY sits below 0.145, so y 0.14 gives 0.005
			// and moves the pointer by 0.002. Otherwise it is how far gmeDeleMetal sits below 0.
			if (IsNearYiShuiBei) {
				if (gmeDeleMetalY.transform.position.y - 0.145f <= 0) {
					DeleY = 0.145f - gmeDeleMetalY.transform.position.y;
				} else {
					DeleY = 0;
				}
			} else {
				if (gmeDeleMetal.transform.position.y <= 0) {
					DeleY = -gmeDeleMetal.transform.position.y;
				} else {
					DeleY = 0;
				}
			}
		}

		if (isCu) {
			if (IsNearYiShuiBei) {
				if (gmeDeleCuY.transform.position.y - 0.145f <= 0) {
					DeleY = 0.145f - gmeDeleCuY.transform.position.y;
				} else {
					DeleY = 0;
				}
			} else {
				if (gmeDeleCu.transform.position.y <= 0) {
					DeleY = -gmeDeleCu.transform.position.y;
				} else {
					DeleY = 0;
				}
			}
		}


		// 指针位置
		gmeZhiZhen.transform.localPosition = new Vector3 (gmeZhiZhen.transform.localPosition.x, gmeZhiZhen.transform.localPosition.y, 0.22528f - force * disScale + upForce * disScale + DeleY / 2.5f);

		// The source's canvas is moved to gmeCanvasFollow every physics step.
		gmeCanvasShaoBei.transform.position = gmeCanvasFollow.transform.position;


		// A 0.5 s timer at a 0.02 s fixed step stops the particles after 25 steps.
		if (perSecond != 0f) {
			perSecond -= Time.deltaTime;

			if (perSecond <= 0f) {
				psWater1.Stop ();
				psWater2.Stop ();
				perSecond = 0;
			}
		}


		// Flagged objects copy the world position of their ...2 counterparts every step.
		if (isMetal) {
			gmeMetal.transform.position = gmeMetal2.transform.position;
		}

		if (isXiaoTong) {
			gmeXiaoTong.transform.position = gmeXiaoTong2.transform.position;
		}

		if (isCu) {
			gmeCu.transform.position = gmeCu2.transform.position;
		}


		if (Lab3D.mouseState == 1 && gmeTHCLJ.layer == 8) {
			if (isXiaoTong) {
				// >>>>> 根据移动位置动态调整误差位置
				theAddY = (0.222679f - gmeZhiZhen.transform.localPosition.z) * 2.5f;
			} else {
				theAddY = 0;
			}

			// Bands by horizontal distance: within 0.03 the rig may go down to tcMinDownY +
			// theAddY; from 0.03 to 0.059 it stops at tcMinUpY and the container colliders become
			// triggers; beyond 0.059 displacement is turned off.
			if (Mathf.Abs (gmeTHCLJ.transform.position.x - gmeYiShuiBei.transform.position.x) <= 0.059) {
				if (Mathf.Abs (gmeTHCLJ.transform.position.x - gmeYiShuiBei.transform.position.x) <= 0.03) {
					tcTHCLj.min = new Vector3 (tcTHCLj.min.x, tcMinDownY + theAddY, 0);
					IsNearYiShuiBei = false;
				} else {
					tcTHCLj.min = new Vector3 (tcTHCLj.min.x, tcMinUpY, 0);
					colliderYiShuiBei1.isTrigger = true;
					colliderYiShuiBei2.isTrigger = true;
					IsNearYiShuiBei = true;
				}

				tcTHCLj.Refresh ();
			} else {
				tcTHCLj.min = new Vector3 (tcTHCLj.min.x, tcMinDownY + theAddY, 0);
				tcTHCLj.Refresh ();
				isAddFouce = false;
				IsNearYiShuiBei = false;
			}
		}
    }

	IEnumerator lateTime(float time)
	{
		yield return new WaitForSeconds(time);
		psWater1.Stop ();
		psWater2.Stop ();
	}

	/// <summary>
	/// Waits 0.16 s in VR mode or 0.1 s otherwise. If the press is still held, it tilts the
	/// source's first child to z 300 and swaps the two inner models.
	/// </summary>
	IEnumerator lateClick()
	{
		if (CameraMain_S.IsChange && CameraMain_S.IsVR) {
			yield return new WaitForSeconds (0.16f);
		} else {
			yield return new WaitForSeconds (0.1f);
		}

		if (isClickOrState) {
			gmeShaoBei.transform.GetChild (0).localEulerAngles = new Vector3 (0,0,300);

			gmeShaoBeiNeiDan.SetActive (false);

			gmeShaoBeiQingXieNeiDan.SetActive (true);
		}
	}

    /// <summary>
    /// Reacts only to a collider named ShaobeileiDanWei. After a finished pour it only resets the
    /// source; otherwise, unless the container is being dragged, it starts a pour.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.transform.name == "ShaobeileiDanWei")
        {
            if (isAddWaterOver)
            {
                ShowLine.UseObj = null;

                gmeShaoBei.transform.position = new Vector3(0.22f, 0.17f, 0);

                gmeShaoBei.transform.GetChild(0).localEulerAngles = new Vector3(0, 0, 0);

                gmeShaoBei.layer = 0;

                gmeShaoBeiNeiDan.SetActive(true);
                gmeShaoBeiQingXieNeiDan.SetActive(false);
            }
            else
            {
                if (gmeYiShuiBei.layer == 8)
                    return;

                isPushWater = true;

                ShowLine.UseObj = null;

                gmeShaoBei.layer = 0;

                theLoseWater = 0;

                gmeDaoShui.SetActive(true);

                gmeDaoShui.layer = 0;

                colliderYiShuiBei1.isTrigger = true;
                colliderYiShuiBei2.isTrigger = true;

                // The source is moved away to x 10, and the pour object takes its place at
                // gmeDaoShuiPos.
                gmeShaoBei.transform.position = new Vector3(10, 0, 0);

                gmeDaoShui.transform.position = gmeDaoShuiPos.transform.position;

                waterYiShuiBei.transform.localScale = new Vector3(1, waterYiShuiBei.transform.localScale.y, 1);

                Lab3D.UpdatePlayerAndPlayerControl();

			gmeYiShuiBei.transform.position = new Vector3 (gmeYiShuiBei.transform.position.x, 0, gmeYiShuiBei.transform.position.z);

                // Setting min and max to the same position pins the container until the pour
                // finishes.
                tcYiShuiBei.min = gmeYiShuiBei.transform.position;
                tcYiShuiBei.max = gmeYiShuiBei.transform.position;

                tcYiShuiBei.Refresh();
            }
        }
    }


    /// <summary>
    /// When the metal leaves the collider named shui, or the other object leaves zhizhentrigger,
    /// the level drops back to maxy minus catch gain and lost water. For example, 0.55 − 0.02 −
    /// 0.01 gives 0.52.
    /// </summary>
    public void OnTriggerExit(Collider other)
    {

        if (other.name == "shui" && isMetal)
        {
            waterYiShuiBei.transform.localScale = new Vector3(1, maxy - waterXiaoTong.transform.localScale.y + theXiaoTongStartScale - theLoseWater, 1);
        }

        if (other.name == "zhizhentrigger" && isCu)
        {
            waterYiShuiBei.transform.localScale = new Vector3(1, maxy - waterXiaoTong.transform.localScale.y + theXiaoTongStartScale - theLoseWater, 1);
        }
    }




    /// <summary>
    /// Refills the source to scale 0.045 and resets its pour script so that another pour can start.
    /// </summary>
    public void RecoverShaoBei()
    {
        if (isPushWater)
        {
            return;
        }

        isAddWaterOver = false;

        gmeShaoBei.layer = 0;

        waterShaoBei.transform.localScale = Vector3.one * 0.045f;

        waterShaoBeiDaoShui.GetComponent<shaobeileidandaoshui>().ResetState();

        gmeShaoBei.transform.GetChild(0).localEulerAngles = Vector3.zero;

		gmeCanvasShaoBei.SetActive (false);
    }



    /// <summary>
    /// Empties the catch object and sets its force to 1; if it is hanging, the rig force takes that
    /// value immediately.
    /// </summary>
    public void ClearXiaoTong()
    {
        if (isPushWater)
        {
            return;
        }

        theXiaoTongStartScale = 0;

        waterXiaoTong.transform.localScale = Vector3.zero;

        gmeXiaoTong.GetComponent<MeasureGmeCtrl>().force = 1;

		gmeCanvasXiaoTong.SetActive (false);

        if (isXiaoTong)
        {
            force = gmeXiaoTong.GetComponent<MeasureGmeCtrl>().force;
        }
    }

    /// <summary>
    /// Empties the container and clears isHaveAddWater, which turns off displacement until the next
    /// fill.
    /// </summary>
    public void ClearYiShuiBei()
    {
        if (isPushWater)
        {
            return;
        }

        isHaveAddWater = false;

        waterYiShuiBei.transform.localScale = Vector3.zero;

		gmeCanvasYiShuiBei.SetActive (false);
    }


    /// <summary>
    /// Records the pressed control in Lab3D; MouseUp clears only the down flag and leaves the other
    /// two values set.
    /// </summary>
    public void MouseDown(GameObject gme)
    {
        Lab3D.isPanelControlDown = true;
        Lab3D.gmePanelControlDown = gme;

        Lab3D.isMouseCtrlButton = true;
    }

    public void MouseUp()
    {
        Lab3D.isPanelControlDown = false;
    }

	/// <summary>
	/// Reloads the active scene by name, which recreates this component and reruns Start.
	/// </summary>
	public void ResetScene()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene	 (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}
}
