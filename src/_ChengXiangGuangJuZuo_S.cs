/*
 * Registers an optical-bench apparatus with the lab framework, lets the user move its child parts,
 * and fades a flame image on a screen according to how the parts are spaced. Awake builds a
 * LabObjectOptics record in Lab3D.labObjs and gives it a unique showName. It also finds the child
 * parts by name prefix, registers a TranslateControl for each movable one, and stores three part
 * positions in vector3Dates. Start restores the saved state and computes the image once. Each
 * LateUpdate attaches two marker objects to whichever part is on the "ZuPin" layer, and recomputes
 * the image when that part moves or is nudged by a click. ApplyPropertyPanel reads the panel rows
 * by position, so it must stay in step with the row order SetPropertyPanel builds.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;

public class _ChengXiangGuangJuZuo_S : MonoBehaviour 
{
	/// <summary>
	/// Part that the "JingPian 1"/"JingPian 2" clicks nudge; set in LateUpdate when a part is
	/// picked, and still null until the first pick.
	/// </summary>
	GameObject SelectedObj;
	GameObject GuiDao_1;
	GameObject GuiDao_2;
	public GameObject LaZhu;//激光玻璃砖
	GameObject ZhuTai;
	GameObject ZhuFire;
	GameObject RayStar;//激光手柄发射出的光
	GameObject S1_;
	GameObject S2_;
	public GameObject MoShaBoLi;//毛玻璃
	GameObject MoShaBoLiZuo;
	public GameObject GuangPing;//全息光屏
	GameObject Ping_;
	GameObject GuangPingZuo;
	GameObject HuoMiao;
	GameObject HuoMiaoPlan;
	GameObject YuanPianHuoMiao;
	GameObject YuanPianHuoMiao_;
	Material FireCloneMat;
	Material YuanPianMat;
	Material YuanPianMat_;
	Material FireCloneMatYuanPian;
	Material FireCloneMatYuanPian_;
	public GameObject TuTouJing;
	GameObject TuTouJingZuo;
	GameObject JingPian;
	GameObject YuanPian_0;
	GameObject YuanPian_1;
	GameObject TTJ_Cam;//透射镜的摄像机
	Material CamMat;
	Material BoLiMat;
	GameObject JiaoDianSphere_0;//毛玻璃焦点
	GameObject JiaoDianSphere_1;//光屏焦点

	/// <summary>
	/// Distance in local units, minus 0.0015; it is multiplied by 100 wherever it is compared.
	/// </summary>
	float LaZhu_TuTouJing;
	float LaZhu_GuangPing;
	/// <summary>
	/// Already multiplied by 100, so it can be compared directly with u in ShowHuoMiao.
	/// </summary>
	float TuTouJing_GuangPing; 
	float ZhuTai_TuTouJingZuo;
	float ZhuTai_GuangPingZuo;

	float S1_S2_Distance;
	float S1_S2_Z;
	float Ping_JD_Dis;
	/// <summary>
	/// Its sign is flipped every 0.06 s in LateUpdate to alternate the texture x scale between 1 +
	/// F and 1 - F.
	/// </summary>
	float F;

	int XungHuanNum;//按一次wasd的循环次数

	bool FindTuTouJing;
	Ray LaZhu_ray;
	RaycastHit LaZhu_hit;

	bool FindGuangPing;
	Ray TuTouJing_ray;
	RaycastHit TuTouJing_hit;
	Ray GuangPing_ray;
	RaycastHit GuangPing_hit;

	GameObject FanDaBiaoJi;
	/// <summary>
	/// True once the markers have been placed for the current pick; cleared on mouse-up so the next
	/// pick places them again.
	/// </summary>
	bool SetBiaoJiCam;
	GameObject WeiTiao;
	/// <summary>
	/// Last seen RunOptics_S.LightState; starts false, so LightChange runs on the first frame the
	/// light is on.
	/// </summary>
	bool light_;
	Ray ClickRay;
	RaycastHit ClickHit;
	/// <summary>
	/// Is2D and Is3D record which limit types were applied last, so Update rewrites the limits only
	/// when the camera switches projection.
	/// </summary>
	bool Is2D;
	bool Is3D;
	bool ForstIn;
	bool HandDresh;//实验者手动旋转过
	/// <summary>
	/// Seconds accumulated toward the next texture flip; reset to 0 at each flip.
	/// </summary>
	float JiShi;

	/// <summary>
	/// Record shared with Lab3D; holds the saved start values (the fields ending in 0), the live
	/// values and the part positions.
	/// </summary>
	LabObjectOptics labObj;
	TCControler TC;//激光手柄上的控制器

	void Awake()
	{
		#region labObj
		labObj = new LabObjectOptics();
		labObj.gmeObj = gameObject;
		// ObjNameNO is read and then incremented, so showName below uses the next number. For
		// example, with ObjNameNO at 5 the name ends in _5 and showName starts as
		// TC_ChengXiangGuangJuZuoS_6.
		gameObject.name = "ChengXiangGuangJuZuoS_" + Lab3D.ObjNameNO++;
		labObj.name = gameObject.name;

		int nameIndex = 0;
		labObj.showName = "TC_ChengXiangGuangJuZuoS_" + (Lab3D.ObjNameNO + nameIndex);
		// On a clash the suffix is raised and i is set to -1, which the loop increment turns into
		// 0. The scan therefore restarts and only ends when no other record shares the candidate
		// name.
		for (var i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
			{
				nameIndex++;
				labObj.showName = "TC_ChengXiangGuangJuZuoS_" + (Lab3D.ObjNameNO + nameIndex);
				i = -1;
			}
		}

		labObj.parentName = string.Empty;
		labObj.prefabName = "TC_ChengXiangGuangJuZuoS";
		labObj.type = "物体_装置";
		labObj.iSelectOrder = 0;

		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;

		labObj.isCastShadows = true;
		labObj.isRigidbody = false;

		// An orthographic main camera gets limit type 0 and marks Is3D; a perspective camera gets
		// type 2 and marks Is2D. Update applies the same mapping whenever the projection changes
		// later.
		if (UnityEngine.Camera.main.orthographic)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
		}
		else
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is2D = true;
		}
		// The movement box is inset from the desktop bounds by 1 on each x side, 2 at the bottom
		// and 1 at the top of y, and 1.25 on each z side.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;

		// Index 0 is the only flag: it sets S1_/S2_ visibility in PreparObjDatasForRun and is the
		// "常亮" row on the property panel.
		labObj.boolDates.Add(false);

		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;

		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;

		labObj.dLength0 = gameObject.transform.localScale.x;
		labObj.dWidth0 = gameObject.transform.localScale.y;
		labObj.dHeight0 = gameObject.transform.localScale.z;

		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
		// Two menu entries, 设置 and 重置, both with state 2; settingDialogName names the dialog tied
		// to this object.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = "设置";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "重置";
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = "ChengXiangGuangJuZuoS_Eui";

		Lab3D.labObjs.Add(labObj);
		#endregion

		// Both markers stay hidden until a part is picked in LateUpdate, which then shows them and
		// parents them to that part.
		FanDaBiaoJi = Lab3D.GetChildGameObjectStartsWith(gameObject, "TC_3DGuangSuDaoJu_Blackhead");
		FanDaBiaoJi.SetActive(false);
		WeiTiao = Lab3D.GetChildGameObjectStartsWith(gameObject, "TC_CXGJZS_B_MoShaBoLi_WeiTiao");
		WeiTiao.SetActive(false);
		GuiDao_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "_GuiDao_1");
		GuiDao_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "_GuiDao_2");

		// Each movable part below is renamed with a fresh ObjNameNO number and registered as an XZ
		// TranslateControl. The rotate and lineBegin/lineEnd values differ per part, and
		// isCheckMinMax is off for every one of them.
		Lab3D.TranslateControl _control;

		LaZhu = Lab3D.GetChildGameObjectStartsWith(gameObject, "TC_A_GLZ");
		RayStar = Lab3D.GetChildGameObjectStartsWith(gameObject, "myRayStar");
		LaZhu.name = "ZuPin_3DGuangSuDaoJu_" + Lab3D.ObjNameNO++;

		_control = new Lab3D.TranslateControl();
		_control.gameObject = LaZhu;
		_control.type = Lab3D.TranslateControl.TranslateType.XZ;
		_control.position = Vector3.zero;
		_control.rotate = new Vector3(90, 0, 0);
		_control.lineBegin = new Vector3(-0.433f, 0.2694114f, 0);
		_control.lineEnd = new Vector3(0.433f, 0.2694114f, 0);
		_control.isCheckMinMax = false;
		Lab3D.tranCtrls.Add(_control);

		ZhuTai = Lab3D.GetChildGameObjectStartsWith(gameObject, "TC_CXGJZS_A_ZhuTai");
		ZhuFire = Lab3D.GetChildGameObjectStartsWith(gameObject, "ZhuFire");
		S1_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "S_1");
		S2_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "S_2");
		S1_.SetActive(false);
		S2_.SetActive(false);
		ZhuTai.name = "ZuPin_3DGuangSuDaoJu_" + Lab3D.ObjNameNO++;

		_control = new Lab3D.TranslateControl();
		_control.gameObject = ZhuTai;
		_control.type = Lab3D.TranslateControl.TranslateType.XZ;
		_control.position = Vector3.zero;
		_control.rotate = new Vector3(0f, 90f, 0f);
		_control.lineBegin = new Vector3(0f, 0f, 0f);
		_control.lineEnd = new Vector3(0f, 0f, -0.53f);
		_control.isCheckMinMax = false;
		Lab3D.tranCtrls.Add(_control);

		MoShaBoLi = Lab3D.GetChildGameObjectStartsWith(gameObject, "TC_CXGJZS_B_MoShaBoLi");
		MoShaBoLi.name = "ZuZhuangDaoJu_3DGuangXian_" + Lab3D.ObjNameNO++;

		_control = new Lab3D.TranslateControl();
		_control.gameObject = MoShaBoLi;
		_control.type = Lab3D.TranslateControl.TranslateType.XZ;
		_control.position = Vector3.zero;
		_control.rotate = new Vector3(90, 0, 0);
		_control.lineBegin = new Vector3(-0.433f, 0.317f, 0);
		_control.lineEnd = new Vector3(0.433f, 0.317f, 0);
		_control.isCheckMinMax = false;
		Lab3D.tranCtrls.Add(_control);

		MoShaBoLiZuo = Lab3D.GetChildGameObjectStartsWith(gameObject, "TC_CXGJZS_B_MoShaBoLiZuo");
		MoShaBoLiZuo.name = "ZuZhuangDaoJu_3DGuangXian_" + Lab3D.ObjNameNO++;

		_control = new Lab3D.TranslateControl();
		_control.gameObject = MoShaBoLiZuo;
		_control.type = Lab3D.TranslateControl.TranslateType.XZ;
		_control.position = Vector3.zero;
		_control.rotate = new Vector3(0f, 90f, 0f);
		_control.lineBegin = new Vector3(0f, 0f, 0f);
		_control.lineEnd = new Vector3(0f, 0f, -0.64f);
		_control.isCheckMinMax = false;
		Lab3D.tranCtrls.Add(_control);

		GuangPing = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_pinJ");
		Ping_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_Ping");
		GuangPing.name = "ZuPin_3DGuangSuDaoJu_" + Lab3D.ObjNameNO++;

		_control = new Lab3D.TranslateControl();
		_control.gameObject = GuangPing;
		_control.type = Lab3D.TranslateControl.TranslateType.XZ;
		_control.position = Vector3.zero;
		_control.rotate = new Vector3(90, 0, 0);
		_control.lineBegin = new Vector3(-0.433f, 0.2889f, 0);
		_control.lineEnd = new Vector3(0.433f, 0.2889f, 0);
		_control.isCheckMinMax = false;
		Lab3D.tranCtrls.Add(_control);

		GuangPingZuo = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_BanZuo");
		HuoMiao = Lab3D.GetChildGameObjectStartsWith(gameObject, "HuoMiao");
		HuoMiaoPlan = Lab3D.GetChildGameObjectStartsWith(gameObject, "TC_CXGJZS_HuoMiaoPlan");
		YuanPianHuoMiao = Lab3D.GetChildGameObjectStartsWith(gameObject, "TC_CXGJZS_picture");
		// Renderer.material makes a per-renderer copy on first access and returns that same copy
		// afterwards. So YuanPianMat, YuanPianMat_ and both FireCloneMatYuanPian fields all point
		// to the picture renderer's one material. Queue 4000 draws these after the default
		// geometry queues.
		FireCloneMat = HuoMiaoPlan.GetComponent<MeshRenderer>().material;
		YuanPianMat = YuanPianHuoMiao.GetComponent<MeshRenderer>().material;
		YuanPianMat_ = YuanPianHuoMiao.GetComponent<MeshRenderer>().material;
		FireCloneMat.renderQueue = 4000;

		FireCloneMatYuanPian = Lab3D.GetChildGameObjectStartsWith(gameObject, "TC_CXGJZS_picture").GetComponent<MeshRenderer>().material;
		FireCloneMatYuanPian.renderQueue = 4000;
		FireCloneMatYuanPian_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "TC_CXGJZS_picture").GetComponent<MeshRenderer>().material;
		FireCloneMatYuanPian_.renderQueue = 4000;
		GuangPingZuo.name = "ZuPin_3DGuangSuDaoJu_" + Lab3D.ObjNameNO++;

		_control = new Lab3D.TranslateControl();
		_control.gameObject = GuangPingZuo;
		_control.type = Lab3D.TranslateControl.TranslateType.XZ;
		_control.position = Vector3.zero;
		_control.rotate = new Vector3(0f, 90f, 0f);
		_control.lineBegin = new Vector3(0f, 0f, -0.036f);
		_control.lineEnd = new Vector3(0f, 0f, -0.098f);
		_control.isCheckMinMax = false;
		Lab3D.tranCtrls.Add(_control);

		TuTouJing = Lab3D.GetChildGameObjectStartsWith(gameObject, "TC_C_TuTouJing");
		YuanPian_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "TC_C_TuTouJing");
		TuTouJing.name = "ZuPin_3DGuangSuDaoJu_" + Lab3D.ObjNameNO++;

		_control = new Lab3D.TranslateControl();
		_control.gameObject = TuTouJing;
		_control.type = Lab3D.TranslateControl.TranslateType.XZ;
		_control.position = Vector3.zero;
		_control.rotate = new Vector3(90, 0, 0);
		_control.lineBegin = new Vector3(-0.433f, 0.2889f, 0);
		_control.lineEnd = new Vector3(0.433f, 0.2889f, 0);
		_control.isCheckMinMax = false;
		Lab3D.tranCtrls.Add(_control);

		TuTouJingZuo = Lab3D.GetChildGameObjectStartsWith(gameObject, "TC_CXGJZS_C_TuTouJingZuo");
		JingPian = Lab3D.GetChildGameObjectStartsWith(gameObject, "TC_CXGJZS_C_TuTouJing_jingpian");
		JiaoDianSphere_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "_DianGuangYuanJiaoDian");
		JiaoDianSphere_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_1");
		TuTouJingZuo.name = "ZuPin_3DGuangSuDaoJu_" + Lab3D.ObjNameNO++;

		_control = new Lab3D.TranslateControl();
		_control.gameObject = TuTouJingZuo;
		_control.type = Lab3D.TranslateControl.TranslateType.XZ;
		_control.position = Vector3.zero;
		_control.rotate = new Vector3(0f, 90f, 0f);
		_control.lineBegin = new Vector3(0f, 0f, 0f);
		_control.lineEnd = new Vector3(0f, 0f, -0.67f);
		_control.isCheckMinMax = false;
		Lab3D.tranCtrls.Add(_control);

		// Index order is fixed: 0 LaZhu, 1 TuTouJing, 2 GuangPing, all world positions.
		// PreparObjDatasForRun, LateUpdate and ApplyPropertyPanel depend on this order.
		labObj.vector3Dates.Add(LaZhu.transform.position);
		labObj.vector3Dates.Add(TuTouJing.transform.position);
		labObj.vector3Dates.Add(GuangPing.transform.position);
	}
	
	void Start()
	{
		// Must run before the variables below are built, because their initial values read
		// labObj.x..rz, which this call copies from the saved values.
		PreparObjDatasForRun();
		SettingGuangPing();

		LabProgram.BL _BL;

		// Six variables named showName plus _x, _y, _z, _rx, _ry, _rz, holding the start pose as
		// text in the current culture.
		_BL = new LabProgram.BL();
		_BL.name = labObj.showName + "_x";
		_BL.strType = string.Empty;
		_BL.strNote = "x坐标";
		_BL.strInitValue = labObj.x.ToString();
		_BL.strValue = _BL.strInitValue;
		LabProgram.BLs.Add(_BL);

		_BL = new LabProgram.BL();
		_BL.name = labObj.showName + "_y";
		_BL.strType = string.Empty;
		_BL.strNote = "y坐标";
		_BL.strInitValue = labObj.y.ToString();
		_BL.strValue = _BL.strInitValue;
		LabProgram.BLs.Add(_BL);

		_BL = new LabProgram.BL();
		_BL.name = labObj.showName + "_z";
		_BL.strType = string.Empty;
		_BL.strNote = "z坐标";
		_BL.strInitValue = labObj.z.ToString();
		_BL.strValue = _BL.strInitValue;
		LabProgram.BLs.Add(_BL);

		_BL = new LabProgram.BL();
		_BL.name = labObj.showName + "_rx";
		_BL.strType = string.Empty;
		_BL.strNote = "x轴角度";
		_BL.strInitValue = labObj.rx.ToString();
		_BL.strValue = _BL.strInitValue;
		LabProgram.BLs.Add(_BL);

		_BL = new LabProgram.BL();
		_BL.name = labObj.showName + "_ry";
		_BL.strType = string.Empty;
		_BL.strNote = "y轴角度";
		_BL.strInitValue = labObj.ry.ToString();
		_BL.strValue = _BL.strInitValue;
		LabProgram.BLs.Add(_BL);

		_BL = new LabProgram.BL();
		_BL.name = labObj.showName + "_rz";
		_BL.strType = string.Empty;
		_BL.strNote = "z轴角度";
		_BL.strInitValue = labObj.rz.ToString();
		_BL.strValue = _BL.strInitValue;
		LabProgram.BLs.Add(_BL);
	}
	
	void Update()
	{
		// Copies the live transform into the saved start values every frame, so a drag done while
		// running or paused becomes the new start pose.
		DealObjDatasInUpdate_RuningAndPause();

		if (UnityEngine.Camera.main.orthographic)
		{
			if (Is2D)
			{
				labObj.limitPXType = 0;
				labObj.limitPYType = 0;
				labObj.limitPZType = 0;
				Is3D = true;
				Is2D = false;
			}
		}
		else
		{
			if (Is3D)
			{
				labObj.limitPXType = 2;
				labObj.limitPYType = 2;
				labObj.limitPZType = 2;
				Is3D = false;
				Is2D = true;
			}
		}

		// Runs after the limit types are brought up to date for this frame.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}
	
	void LateUpdate()
	{
		// Once JiShi reaches 0.06 s it is reset to 0, so the flip happens about every 0.06 s
		// however long the frames are.
		if (JiShi < 0.1f)
		{
			JiShi += Time.deltaTime;
			if (JiShi >= 0.06f)
			{
				F = -F;
				FireCloneMat.SetTextureScale("_MainTex", new Vector2(1 + F, 1));
				YuanPianMat.SetTextureScale("_MainTex", new Vector2(1 + F, 1));
				YuanPianMat_.SetTextureScale("_MainTex", new Vector2(1 + F, 1));
				JiShi = 0;
			}
		}

		// LightChange runs only when the shared light state changes, not every frame.
		if (RunOptics_S.LightState != light_)
		{
			light_ = RunOptics_S.LightState;
			LightChange();
		}

		// HandDresh stays true between a controller trigger press and its release while
		// ShowLine.UseObj is set. This lets controller moves recompute the image even without
		// mouse motion.
		if (ShowLine.TriggerPressedThisFrame)
		{
			if (ShowLine.UseObj != null)
			{
				HandDresh = true;
			}
		}
		else if (ShowLine.TriggerReleasedThisFrame)
		{
			if (ShowLine.UseObj != null)
			{
				HandDresh = false;
			}
		}

		//-----------------------------------------A-----------------------------------------//
		if (LaZhu.layer == LayerMask.NameToLayer("ZuPin") || ZhuTai.layer == LayerMask.NameToLayer("ZuPin"))
		{
			// The branches are tested in order A, C, screen, B, and only the first whose part is
			// on "ZuPin" runs. Both markers get the part's world x with fixed y and z, and are
			// then parented so they follow the part.
			if (!SetBiaoJiCam)
			{
				SelectedObj = LaZhu;
				if (!WeiTiao.activeSelf)
				{
					WeiTiao.SetActive(true);
				}
				WeiTiao.transform.position = new Vector3(LaZhu.transform.position.x, .156f, -0.075f);
				WeiTiao.transform.SetParent(LaZhu.transform);
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				FanDaBiaoJi.transform.position = new Vector3(LaZhu.transform.position.x, 0.076f, -0.0936f);
				FanDaBiaoJi.transform.SetParent(LaZhu.transform);
				SetBiaoJiCam = true;
			}

			// The image is recomputed only while the lens and either the screen or the frosted
			// glass are active. The new position is written back to index 0 first, so a later
			// restore keeps it.
			if (TuTouJing.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
			{
				if (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0 || HandDresh)
				{
					labObj.vector3Dates[0] = LaZhu.transform.position;
					SettingGuangPing();
				}
			}
		}
		//-----------------------------------------C------------------------------------------//
		else if (MoShaBoLi.layer == LayerMask.NameToLayer("ZuPin"))
		{
			if (!SetBiaoJiCam)
			{
				SelectedObj = MoShaBoLi;
				if (!WeiTiao.activeSelf)
				{
					WeiTiao.SetActive(true);
				}
				WeiTiao.transform.position = new Vector3(MoShaBoLi.transform.position.x, .156f, -0.075f);
				WeiTiao.transform.SetParent(MoShaBoLi.transform);
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				// The marker's x comes from the object named Lab3D.lastSelectedGmeObjName, not
				// from the glass. This branch never recomputes the image.
				GameObject lastSelectedObj = GameObject.Find(Lab3D.lastSelectedGmeObjName);
				FanDaBiaoJi.transform.position = new Vector3(lastSelectedObj.transform.position.x, 0.076f, -0.0936f);
				FanDaBiaoJi.transform.SetParent(MoShaBoLi.transform);
				SetBiaoJiCam = true;
			}
		}
		//--------------------------------------光屏处理：-----------------------------------------//
		else if (GuangPing.layer == LayerMask.NameToLayer("ZuPin") || GuangPingZuo.layer == LayerMask.NameToLayer("ZuPin"))
		{
			if (!SetBiaoJiCam)
			{
				SelectedObj = GuangPing;
				if (!WeiTiao.activeSelf)
				{
					WeiTiao.SetActive(true);
				}
				WeiTiao.transform.position = new Vector3(GuangPing.transform.position.x, .156f, -0.075f);
				WeiTiao.transform.SetParent(GuangPing.transform);
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				FanDaBiaoJi.transform.position = new Vector3(GuangPing.transform.position.x, 0.076f, -0.0936f);
				FanDaBiaoJi.transform.SetParent(GuangPing.transform);
				SetBiaoJiCam = true;
			}

			if (TuTouJing.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
			{
				if (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0 || HandDresh)
				{
					// Same recompute rule as branch A, but it stores the screen position in index
					// 2.
					labObj.vector3Dates[2] = GuangPing.transform.position;
					SettingGuangPing();
				}
			}
		}
		//-----------------------------------------B-----------------------------------------//
		else if (TuTouJing.layer == LayerMask.NameToLayer("ZuPin") || TuTouJingZuo.layer == LayerMask.NameToLayer("ZuPin"))
		{
			if (!SetBiaoJiCam)
			{
				SelectedObj = TuTouJing;
				if (!WeiTiao.activeSelf)
				{
					WeiTiao.SetActive(true);
				}
				WeiTiao.transform.position = new Vector3(TuTouJing.transform.position.x, .156f, -0.075f);
				WeiTiao.transform.SetParent(TuTouJing.transform);
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				FanDaBiaoJi.transform.position = new Vector3(TuTouJing.transform.position.x, 0.076f, -0.0936f);
				FanDaBiaoJi.transform.SetParent(TuTouJing.transform);
				SetBiaoJiCam = true;
			}

			// For the lens branch, LaZhu must be active instead of the lens itself; the position
			// goes to index 1.
			if (LaZhu.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
			{
				if (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0 || HandDresh)
				{
					labObj.vector3Dates[1] = TuTouJing.transform.position;
					SettingGuangPing();
				}
			}
		}

		// Releasing the mouse clears the flag, so the next pick attaches the markers again.
		if (Lab3D.lastSelectedGmeObjName != null && Input.GetMouseButtonUp(0) && SetBiaoJiCam)
		{
			SetBiaoJiCam = false;
		}

		if (!Input.GetMouseButtonDown(0))
		{
			return;
		}

		// A click that hits a collider named "JingPian 1" moves SelectedObj +0.001 along its own x
		// axis, and "JingPian 2" moves it -0.001. The image is then recomputed, but vector3Dates
		// is not updated.
		ClickRay = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
		if (!Physics.Raycast(ClickRay, out ClickHit))
		{
			return;
		}

		if (ClickHit.collider.name == "JingPian 1")
		{
			SelectedObj.transform.Translate(0.001f, 0, 0, Space.Self);
			SettingGuangPing();
		}
		else if (ClickHit.collider.name == "JingPian 2")
		{
			SelectedObj.transform.Translate(-0.001f, 0, 0, Space.Self);
			SettingGuangPing();
		}
	}

	/// <summary>
	/// Copies every saved value into the live fields and applies them to the apparatus transform.
	/// It then places the three parts at their stored world positions, which means they do not move
	/// when the parent moves.
	/// </summary>
	public virtual void PreparObjDatasForRun()
	{
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;

		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;

		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;

		gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		// The scale is built from (dLength, dWidth, dHeight), matching how Awake read scale x, y
		// and z into dLength0, dWidth0 and dHeight0.
		gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

		S1_.SetActive(labObj.boolDates[0]);
		S2_.SetActive(labObj.boolDates[0]);

		LaZhu.transform.position = labObj.vector3Dates[0];
		TuTouJing.transform.position = labObj.vector3Dates[1];
		GuangPing.transform.position = labObj.vector3Dates[2];
	}

	/// <summary>
	/// Only position and rotation are tracked; the saved scale is left as set in Awake.
	/// </summary>
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;

		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
	}

	/// <summary>
	/// Row layout: 0 title, 1 name, 2 常亮, 3–7 blanks, 8 title, 9–11 position, 12 title, 13–15
	/// rotation. ApplyPropertyPanel reads this layout by index.
	/// </summary>
	void SetPropertyPanel()
	{
		#region PropertySet
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 256f);
		Lab3D.PropertyContentHeight = 200f;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		PropertySet _PS;

		_PS = new PropertySet();
		_PS.strName = string.Empty;
		_PS.strCenter = "基本";
		_PS.strType = "title";

		Lab3D.propertySets.Add(_PS);


		_PS = new PropertySet();
		_PS.strName = "指定名称";
		_PS.strEnd = string.Empty;
		_PS.strType = "input_text";
		_PS.strPlaceholder = string.Empty;
		_PS.strProperty = labObj.showName;
		_PS.isStrCannotEmpty = true;
		_PS.isNameOrder = true;

		Lab3D.propertySets.Add(_PS);


		_PS = new PropertySet();
		_PS.strName = "常亮";
		_PS.strEnd = string.Empty;
		_PS.strType = "select_text";
		_PS.bProperty = labObj.boolDates[0];

		Lab3D.propertySets.Add(_PS);


		_PS = new PropertySet();
		_PS.strType = "blank";

		Lab3D.propertySets.Add(_PS);

		_PS = new PropertySet();
		_PS.strType = "blank";

		Lab3D.propertySets.Add(_PS);

		_PS = new PropertySet();
		_PS.strType = "blank";

		Lab3D.propertySets.Add(_PS);

		_PS = new PropertySet();
		_PS.strType = "blank";

		Lab3D.propertySets.Add(_PS);

		_PS = new PropertySet();
		_PS.strType = "blank";

		Lab3D.propertySets.Add(_PS);


		_PS = new PropertySet();
		_PS.strName = string.Empty;
		_PS.strCenter = "定位";
		_PS.strType = "title";

		Lab3D.propertySets.Add(_PS);


		_PS = new PropertySet();
		_PS.strName = "x坐标";
		_PS.strEnd = "米";
		_PS.strType = "input_double";
		_PS.strPlaceholder = string.Empty;
		// Formatting with strNumberRule and parsing back rounds the shown value to that format.
		// The limits are inclusive: x from -1 to 1, y from 0 to 1, z from -0.75 to 0.75, and each
		// rotation from -360 to 360.
		_PS.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		_PS.isStrCannotEmpty = true;
		_PS.isdMinMax = true;
		_PS.dmin = -1;
		_PS.isdminInclude = true;
		_PS.dmax = 1;
		_PS.isdmaxInclude = true;

		Lab3D.propertySets.Add(_PS);

		_PS = new PropertySet();
		_PS.strName = "y坐标";
		_PS.strEnd = "米";
		_PS.strType = "input_double";
		_PS.strPlaceholder = string.Empty;
		_PS.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		_PS.isStrCannotEmpty = true;
		_PS.isdMinMax = true;
		_PS.dmin = 0;
		_PS.isdminInclude = true;
		_PS.dmax = 1;
		_PS.isdmaxInclude = true;

		Lab3D.propertySets.Add(_PS);

		_PS = new PropertySet();
		_PS.strName = "z坐标";
		_PS.strEnd = "米";
		_PS.strType = "input_double";
		_PS.strPlaceholder = string.Empty;
		_PS.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		_PS.isStrCannotEmpty = true;
		_PS.isdMinMax = true;
		_PS.dmin = -0.75f;
		_PS.isdminInclude = true;
		_PS.dmax = 0.75f;
		_PS.isdmaxInclude = true;

		Lab3D.propertySets.Add(_PS);


		_PS = new PropertySet();
		_PS.strName = string.Empty;
		_PS.strCenter = "旋转";
		_PS.strType = "title";

		Lab3D.propertySets.Add(_PS);


		_PS = new PropertySet();
		_PS.strName = "x轴旋转";
		_PS.strEnd = "度";
		_PS.strType = "input_double";
		_PS.strPlaceholder = string.Empty;
		_PS.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		_PS.isStrCannotEmpty = true;
		_PS.isdMinMax = true;
		_PS.dmin = -360;
		_PS.isdminInclude = true;
		_PS.dmax = 360;
		_PS.isdmaxInclude = true;

		Lab3D.propertySets.Add(_PS);

		_PS = new PropertySet();
		_PS.strName = "y轴旋转";
		_PS.strEnd = "度";
		_PS.strType = "input_double";
		_PS.strPlaceholder = string.Empty;
		_PS.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		_PS.isStrCannotEmpty = true;
		_PS.isdMinMax = true;
		_PS.dmin = -360;
		_PS.isdminInclude = true;
		_PS.dmax = 360;
		_PS.isdmaxInclude = true;

		Lab3D.propertySets.Add(_PS);

		_PS = new PropertySet();
		_PS.strName = "z轴旋转";
		_PS.strEnd = "度";
		_PS.strType = "input_double";
		_PS.strPlaceholder = string.Empty;
		_PS.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		_PS.isStrCannotEmpty = true;
		_PS.isdMinMax = true;
		_PS.dmin = -360;
		_PS.isdminInclude = true;
		_PS.dmax = 360;
		_PS.isdmaxInclude = true;

		Lab3D.propertySets.Add(_PS);

		#endregion
	}

	void ApplyPropertyPanel()
	{
		int i;

		i = 0;

		i++;

		// Index 1 is the name row; the leading i++ skips the title at 0.
		labObj.showName = Lab3D.propertySets[i++].strProperty;

		labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;

		// Skips the five blank rows (3–7); the next i++ skips the 定位 title at 8, so x0 is read
		// from row 9.
		i++;
		i++;
		i++;
		i++;
		i++;

		i++;

		labObj.x0 = Lab3D.propertySets[i++].dProperty;

		labObj.y0 = Lab3D.propertySets[i++].dProperty;

		labObj.z0 = Lab3D.propertySets[i++].dProperty;

		i++;

		labObj.rx0 = Lab3D.propertySets[i++].dProperty;

		labObj.ry0 = Lab3D.propertySets[i++].dProperty;

		labObj.rz0 = Lab3D.propertySets[i++].dProperty;

		// Each part's position is converted into the apparatus's local space under the old
		// transform, then rebuilt under the new one, so the parts travel with the apparatus.
		// Example: apparatus at x 0 with no rotation and scale 1, lens at x 0.2; setting x0 to 0.1
		// puts the lens at 0.3.
		Vector3[] partLocals = new Vector3[3];
		for (int n = 0; n < 3; n++)
		{
			partLocals[n] = gameObject.transform.InverseTransformPoint(labObj.vector3Dates[n]);
		}

		// This call puts the parts back at their old world positions; the loop below overwrites
		// that.
		PreparObjDatasForRun();

		for (int n = 0; n < 3; n++)
		{
			labObj.vector3Dates[n] = gameObject.transform.TransformPoint(partLocals[n]);
		}
		LaZhu.transform.position = labObj.vector3Dates[0];
		TuTouJing.transform.position = labObj.vector3Dates[1];
		GuangPing.transform.position = labObj.vector3Dates[2];
	}

	public void SettingGuangPing()
	{
		#region 根据光平移的距离调节光屏上的火苗大小

		// Local x values must run strictly in order, in either direction; equal or out-of-order
		// values return early and leave the flame as it was.
		float laZhuX = LaZhu.transform.localPosition.x;
		float tuTouJingX = TuTouJing.transform.localPosition.x;
		float guangPingX = GuangPing.transform.localPosition.x;

		//激光玻璃砖、透射镜、光屏须依次排列
		if (!((laZhuX < tuTouJingX && tuTouJingX < guangPingX) || (laZhuX > tuTouJingX && tuTouJingX > guangPingX)))
		{
			return;
		}

		LaZhu_TuTouJing = Vector3.Distance(LaZhu.transform.localPosition, TuTouJing.transform.localPosition) - 0.0015f;
		// The distances use local positions, so they are unaffected by where the apparatus stands
		// in the world.
		TuTouJing_GuangPing = Vector3.Distance(TuTouJing.transform.localPosition, GuangPing.transform.localPosition) * 100;

		// The glass-to-lens distance d in cm picks the case: d ≤ 10.7 hides the flame, d ≤ 21.2
		// uses factors 3 and 10, and larger d uses 2 and 15. Example: a local distance of 0.1515
		// gives 0.15, so d = 15 and ShowHuoMiao(3, 10) runs.
		if (10.5f > LaZhu_TuTouJing * 100)
		{
			//当激光玻璃砖与透射镜的距离小于10.5cm
			HuoMiao.SetActive(false);
		}
		else if (LaZhu_TuTouJing * 100 <= 10.7f)
		{
			//当10.5cm<=d<=10.7cm时
			HuoMiao.SetActive(false);
		}
		else if (LaZhu_TuTouJing * 100 <= 21.2f)
		{
			//当10.7cm<d<=21.2cm时
			ShowHuoMiao(3f, 10f);
		}
		else
		{
			//当激光玻璃砖与透射镜的距离大于21.2cm
			ShowHuoMiao(2f, 15f);
		}
		#endregion
	}

	/// <summary>
	/// fireFactor sets how fast the flame alpha falls away from u; pictureDivisor scales the
	/// picture alpha.
	/// </summary>
	void ShowHuoMiao(float fireFactor, float pictureDivisor)
	{
		HuoMiao.SetActive(true);
		// Places the flame midway between S1_ and S2_ in height, 0.01 above.
		HuoMiao.transform.position = new Vector3(HuoMiao.transform.position.x, (S1_.transform.position.y + S2_.transform.position.y) / 2 + 0.01f, HuoMiao.transform.position.z);
		HuoMiao.transform.localEulerAngles = new Vector3(0f, 180f, 90f);

		// u = 10.5·d/(d − 10.5), with d in cm. Only d > 10.7 reaches this line, so the denominator
		// is at least 0.2. Example: d = 15 gives 157.5/4.5 = 35.
		float u = 10.5f * LaZhu_TuTouJing * 100 / (LaZhu_TuTouJing * 100 - 10.5f);
		// The screen base's x distance to each focus sphere is measured, and the smaller one is
		// kept. If the two are equal, Ping_JD_Dis keeps its previous value, which starts at 0. The
		// flame is scaled by 10 times that value on x and z.
		float E1Scale = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_0.transform.position.x);
		float E2Scale = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_1.transform.position.x);

		if (E1Scale > E2Scale)
		{
			Ping_JD_Dis = E2Scale;
		}
		else if (E2Scale > E1Scale)
		{
			Ping_JD_Dis = E1Scale;
		}
		HuoMiao.transform.localScale = new Vector3(Ping_JD_Dis * 10, 1f, Ping_JD_Dis * 10);

		// du is how far the screen distance is from u. Flame alpha is (30 − du·fireFactor)/255, so
		// 30/255 at du 0. Picture alpha is du(30 − du)/divisor/255: it is 0 at du 0 and du 30, and
		// largest at du 15. Example: u 35 and screen 40 give du 5, a flame alpha of 15/255 and a
		// picture alpha of 12.5/255.
		float du = Mathf.Abs(TuTouJing_GuangPing - u);
		FireCloneMat.SetColor("_TintColor", new Color(1, 1, 1, (30.0f - du * fireFactor) / 255));
		FireCloneMatYuanPian.SetColor("_TintColor", new Color(1, 1, 1, du * (30 - du) / pictureDivisor / 255));
		FireCloneMatYuanPian_.SetColor("_TintColor", new Color(1, 1, 1, du * (30 - du) / pictureDivisor / 255));
	}

	/// <summary>
	/// Light on sets both rails to white, light off to grey (80, 80, 80). Each
	/// GetComponent&lt;MeshRenderer&gt;().material access edits the renderer's own material copy.
	/// </summary>
	public void LightChange()
	{
		if (light_)
		{
			GuiDao_1.GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 1);
			GuiDao_2.GetComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 1);
		}
		else
		{
			GuiDao_1.GetComponent<MeshRenderer>().material.color = new Color32(80, 80, 80, 255);
			GuiDao_2.GetComponent<MeshRenderer>().material.color = new Color32(80, 80, 80, 255);
		}
	}

	/// <summary>
	/// Each toggle flips one part's active state. An inactive lens, screen or glass stops
	/// LateUpdate from recomputing the image.
	/// </summary>
	public void MoShaBoLi_ON()
	{
		MoShaBoLi.SetActive(!MoShaBoLi.activeSelf);
	}

	public void GuangPing_ON()
	{
		GuangPing.SetActive(!GuangPing.activeSelf);
	}
	
	public void TuTouJing_ON()
	{
		TuTouJing.SetActive(!TuTouJing.activeSelf);
	}
}
