/*
 * Runs one optics-bench lab object. Awake registers it with Lab3D as a selectable object with a
 * menu, looks up its child parts, renames them with the shared Lab3D.ObjNameNO counter and gives
 * them Lab3D.TranslateControl lines. Each frame, LateUpdate finds the part on the
 * SelectableLabObject layer and attaches the WeiTiao and FanDaBiaoJi markers to it. While the
 * mouse moves, it recomputes either the seven dispersed beams (SettingDeng, which traces each one
 * through CountZheSheLv) or the flame image on the screen (SettingGuangPing, which sizes and fades
 * it from a thin-lens distance). CountZheSheLv reads the Deng_ray and Deng_hit fields, so it only
 * makes sense right after SettingDeng has cast them. The property-panel methods write and read
 * Lab3D.propertySets by fixed position, and PreparObjDatasForRun pushes the stored pose into the
 * transform.
 */
using UnityEngine;

public class _GuangJuZuo_S : MonoBehaviour {
	
	/// <summary>
	/// Part that the ClickToRot colliders nudge. The LateUpdate selection branches for GuangYuan,
	/// LaZhu, SanLengJing, MoShaBoLi, GuangPing and TuTouJing set it, and it stays null until one
	/// of them has run.
	/// </summary>
	GameObject SelectedObj;
	public GameObject GuangYuan;
	GameObject DengJia;
	GameObject ZhaiFenTou;
	public GameObject LaZhu;
	GameObject ZhuTai;
	GameObject ZhuFire;
	GameObject RayStar;
	GameObject S1_, S2_;
	public GameObject SanLengJing;          //光学三棱镜组件
	GameObject SanLengJingJia;
	public GameObject YiZiBan;
	GameObject YiZiBanZuo;
	public GameObject ZhaiFengBan;
	GameObject ZhaiFengBanZuo;
	public GameObject MoShaBoLi;            //含有毛玻璃的架子
	GameObject MoShaBoLiZuo;
	public GameObject GuangPing;            //带刻度的光屏
	GameObject Ping_;
	GameObject GuangPingZuo;
	GameObject HuoMiao;
	GameObject HuoMiaoPlan;
	/// <summary>
	/// Tint materials for the flame image and the two YuanPian discs. SettingGuangPing rewrites
	/// only the alpha of their _TintColor.
	/// </summary>
	Material FireCloneMat;
	Material FireCloneMatYuanPian;
	Material FireCloneMatYuanPian_;
	public GameObject TuTouJing;
	GameObject TuTouJingZuo;
	GameObject JingPian;
	GameObject YuanPian_0, YuanPian_1;
	GameObject TTJ_Cam;
	Material CamMat;
	Material BoLiMat;
	GameObject JiaoDianSphere_0, JiaoDianSphere_1;
	public GameObject AoTouJing;
	GameObject AoTouJingZuo;
	GameObject Guang_red,Guang_orange,Guang_yellow,Guang_green,Guang_cyne,Guang_blue,Guang_purple;
	/// <summary>
	/// Distance between the red and orange beam positions; half of it becomes the x scale of both
	/// beams.
	/// </summary>
	float Dis;
	bool Bool_red,Bool_orange,Bool_yellow,Bool_green,Bool_cyne,Bool_blue,Bool_pueple;
	/// <summary>
	/// Ray from ZhaiFenTou and its hit. SettingDeng writes them and CountZheSheLv reads them for
	/// the first refraction, so the trace must follow SettingDeng's cast.
	/// </summary>
	Ray Deng_ray;
	RaycastHit Deng_hit;
	Vector3 HitPoint;
	/// <summary>
	/// Working ray and hit that CountZheSheLv moves from surface to surface during one trace.
	/// </summary>
	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// Candle-to-lens local distance minus 0.0015. SettingGuangPing multiplies it by 100 before
	/// every comparison and in the image formula.
	/// </summary>
	float LaZhu_TuTouJing;
	float LaZhu_GuangPing;
	float ZhuTai_TuTouJingZuo;
	float ZhuTai_GuangPingZuo;
	float S1_S2_Distance;
	/// <summary>
	/// Mean y of the last non-null S1_ pair found by SettingGuangPing; the flame image is placed at
	/// this height.
	/// </summary>
	float S1_S2_Z;
	/// <summary>
	/// The smaller of the two x distances from GuangPingZuo to the JiaoDianSphere objects, used to
	/// scale the flame image. It keeps its previous value when the two distances are equal.
	/// </summary>
	float Ping_JD_Dis;
	/// <summary>
	/// Upper bound of the scan in SettingGuangPing. It grows by one for every non-null pair, so
	/// only a null entry ends the scan.
	/// </summary>
	int XungHuanNum;
	/// <summary>
	/// Set by SettingLaZhu when the candle ray's first hit is named TuTouJing; SettingTuTouJing
	/// does nothing unless it is true.
	/// </summary>
	bool FindTuTouJing = false;
	Ray LaZhu_ray;
	RaycastHit LaZhu_hit;
	/// <summary>
	/// Lens-to-screen local distance times 100, on the same scale as LaZhu_TuTouJing*100.
	/// </summary>
	float TuTouJing_GuangPing;
	/// <summary>
	/// Set by SettingTuTouJing when the lens ray's first hit is GuangPingZuo.
	/// </summary>
	bool FindGuangPing=false;
	Ray TuTouJing_ray;
	RaycastHit TuTouJing_hit;
	Ray GuangPing_ray;
	RaycastHit GuangPing_hit;

	GameObject FanDaBiaoJi;                 //放大标记
	/// <summary>
	/// True once the markers have been placed for the current selection. It is cleared on
	/// mouse-button release so that the next selection can move them.
	/// </summary>
	bool SetBiaoJiCam;
	GameObject WeiTiao;                     //微调组件
	/// <summary>
	/// Last seen value of RunOptics_S.LightState; LateUpdate calls LightChange only when the two
	/// differ.
	/// </summary>
	bool light_;                            //光源
	Ray ClickRay;
	RaycastHit ClickHit;
	/// <summary>
	/// Records which limit set was applied last: Is3D after the orthographic limits (type 0), Is2D
	/// after the perspective limits (type 2). After Awake exactly one of them is true.
	/// </summary>
	bool Is2D, Is3D;

	bool ForstIn=true;
	/// <summary>
	/// Seconds accumulated in LateUpdate, until the total reaches 0.1.
	/// </summary>
	float JiShi;
	
	/// <summary>
	/// Lab3D-side record of this object: its names, limits and menu, plus the initial (…0) and
	/// current pose values.
	/// </summary>
	LabObjectOptics labObj;
	TCControler TC;

	void Awake()
	{
		// Starting in step with the global light state means LateUpdate does not call LightChange
		// on the first frame.
		light_ = RunOptics_S.LightState;

		labObj = new LabObjectOptics();

		labObj.gmeObj = this.gameObject;
		// ObjNameNO is read and then incremented, so the label below uses the incremented value.
		// With ObjNameNO at 5, the object becomes ObjName5 and its first label candidate is
		// Label6.
		this.gameObject.name = "ObjName" + Lab3D.ObjNameNO++;
		labObj.name = this.gameObject.name;
		
		int nameIndex = 0;
		labObj.showName = "Label" + (Lab3D.ObjNameNO + nameIndex);
		// Whenever the candidate collides with another object's showName, the next index is tried
		// and the scan restarts from the beginning. The loop ends only after a full pass finds no
		// collision.
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
			{
				nameIndex++;
				labObj.showName = "Label" + (Lab3D.ObjNameNO + nameIndex);
				i = -1;
			}
		}

		labObj.parentName = string.Empty;     // This attribute can ensure whether it has a parent object in the root tree
		labObj.prefabName = "GuangJuZuo_S";
		labObj.type = "A";
		labObj.iSelectOrder = 1;

		labObj.position0 = base.transform.position;
		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.scale0 = base.transform.localScale;

		labObj.isCastShadows = true;
		labObj.isRigidbody = false;

		// An orthographic camera gets position limit type 0 on every axis and a perspective camera
		// gets type 2. Update reapplies these when the projection changes.
		if (Camera.main.orthographic)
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

		// Allowed positions are the Lab3D desktop bounds, inset by 1 on x and 1.25 on z, and on y
		// by 2.11 at the bottom and 1 at the top.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.11f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;

		labObj.x0 = this.gameObject.transform.position.x;
		labObj.y0 = this.gameObject.transform.position.y;
		labObj.z0 = this.gameObject.transform.position.z;
		labObj.rx0 = this.gameObject.transform.eulerAngles.x;
		labObj.ry0 = this.gameObject.transform.eulerAngles.y;
		labObj.rz0 = this.gameObject.transform.eulerAngles.z;
		labObj.dLength0 = this.gameObject.transform.localScale.x;
		labObj.dWidth0 = this.gameObject.transform.localScale.y;
		labObj.dHeight0 = this.gameObject.transform.localScale.z;

		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
		
		// iCount, strMenu and iMenuState must agree in length; both entries use state 2.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		
		labObj.labMenu.strMenu[0] = "Properties";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "Experiment";
		labObj.labMenu.iMenuState[1] = 2;
		
		labObj.settingDialogName = "LabProgramForm";
		
		// From here on, this object takes part in the label collision scans run by later objects'
		// Awake.
		Lab3D.labObjs.Add(labObj);

		// Both markers start hidden; LateUpdate shows them and reparents them onto the selected
		// part.
		FanDaBiaoJi = Lab3D.GetChildGameObjectStartsWith(gameObject,"FanDaBiaoJi");
		FanDaBiaoJi.SetActive(false);
		
		WeiTiao = Lab3D.GetChildGameObjectStartsWith(gameObject,"WeiTiao");
		WeiTiao.SetActive(false);

		Lab3D.TranslateControl translateControl;
		
		// The parts below follow one pattern: rename with a fresh ObjNameNO suffix, then register
		// a TranslateControl. Most parts rotated (90,0,0) get an x line from −0.433 to 0.433 at
		// their own height, while DengJia's line runs along y from 0 to −0.78. The holders rotated
		// (0,90,0) get a line along z.
		GuangYuan = Lab3D.GetChildGameObjectStartsWith(gameObject,"GuangYuan");
        GuangYuan.name = "GuangYuan" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = GuangYuan;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(90f, 0f, 0f);
		translateControl.lineBegin = new Vector3(-0.433f, 0.3186f, 0f);
		translateControl.lineEnd = new Vector3(0.433f, 0.3186f, 0f);
		Lab3D.tranCtrls.Add(translateControl);

		DengJia = Lab3D.GetChildGameObjectStartsWith(gameObject,"DengJia");
		DengJia.name = "DengJia" + Lab3D.ObjNameNO++;
		
		ZhaiFenTou = Lab3D.GetChildGameObjectStartsWith(gameObject,"ZhaiFenTou");
		
		// The seven beam objects, listed in the order of the index SettingDeng passes for them:
		// 1.28 for red, rising by 0.01 to 1.34 for purple.
		Guang_red = Lab3D.GetChildGameObjectStartsWith(gameObject,"Guang_red");
		
		Guang_orange = Lab3D.GetChildGameObjectStartsWith(gameObject,"Guang_orange");
		
		Guang_yellow = Lab3D.GetChildGameObjectStartsWith(gameObject,"Guang_yellow");
		
		Guang_green = Lab3D.GetChildGameObjectStartsWith(gameObject,"Guang_green");
		
		Guang_cyne = Lab3D.GetChildGameObjectStartsWith(gameObject,"Guang_cyne");
		
		Guang_blue = Lab3D.GetChildGameObjectStartsWith(gameObject,"Guang_blue");
		
		Guang_purple = Lab3D.GetChildGameObjectStartsWith(gameObject,"Guang_purple");

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = DengJia;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(90f, 0f, 0f);
		translateControl.lineBegin = new Vector3(0f, 0f, 0f);
		translateControl.lineEnd = new Vector3(0f, -0.78f, 0f);
		Lab3D.tranCtrls.Add(translateControl);
		
		LaZhu = Lab3D.GetChildGameObjectStartsWith(gameObject,"LaZhu");
		
		RayStar = Lab3D.GetChildGameObjectStartsWith(gameObject,"RayStar");
		
        LaZhu.name = "LaZhu" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = LaZhu;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(90f, 0f, 0f);
		translateControl.lineBegin = new Vector3(-0.433f, 0.2694114f, 0f);
		translateControl.lineEnd = new Vector3(0.433f, 0.2694114f, 0f);
		Lab3D.tranCtrls.Add(translateControl);
		
		ZhuTai = Lab3D.GetChildGameObjectStartsWith(gameObject,"ZhuTai");
		
		ZhuFire = Lab3D.GetChildGameObjectStartsWith(gameObject,"ZhuFire");
		
		// S1_ and S2_ each carry an S_1 component; SettingGuangPing averages the y of their S1_
		// entries to get the flame height.
		S1_ = Lab3D.GetChildGameObjectStartsWith(gameObject,"S_1");
		
		S2_ = Lab3D.GetChildGameObjectStartsWith(gameObject,"S_2");
		
        ZhuTai.name = "ZhuTai" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = ZhuTai;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(0f, 90f, 0f);
		translateControl.lineBegin = new Vector3(0f, 0f, 0f);
		translateControl.lineEnd = new Vector3(0f, 0f, -0.53f);
		Lab3D.tranCtrls.Add(translateControl);
		
		SanLengJing = Lab3D.GetChildGameObjectStartsWith(gameObject,"SanLengJing");
        SanLengJing.name = "SanLengJing" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = SanLengJing;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(90f, 0f, 0f);
		translateControl.lineBegin = new Vector3(-0.433f, 0.2808f, 0f);
		translateControl.lineEnd = new Vector3(0.433f, 0.2808f, 0f);
		Lab3D.tranCtrls.Add(translateControl);
		
		SanLengJingJia = Lab3D.GetChildGameObjectStartsWith(gameObject,"SanLengJingJia");
        SanLengJingJia.name = "SanLengJingJia" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = SanLengJingJia;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(0f, 90f, 0f);
		translateControl.lineBegin = new Vector3(0f, 0f, -0.48f);
		translateControl.lineEnd = new Vector3(0f, 0f, 0.129f);
		Lab3D.tranCtrls.Add(translateControl);
		
		YiZiBan = Lab3D.GetChildGameObjectStartsWith(gameObject,"YiZiBan");
        YiZiBan.name = "YiZiBan" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = YiZiBan;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(90f, 0f, 0f);
		translateControl.lineBegin = new Vector3(-0.433f, 0.312f, 0f);
		translateControl.lineEnd = new Vector3(0.433f, 0.312f, 0f);
		Lab3D.tranCtrls.Add(translateControl);
		
		YiZiBanZuo = Lab3D.GetChildGameObjectStartsWith(gameObject,"YiZiBanZuo");
        YiZiBanZuo.name = "YiZiBanZuo" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = YiZiBanZuo;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(0f, 90f, 0f);
		translateControl.lineBegin = new Vector3(0f, 0f, 0f);
		translateControl.lineEnd = new Vector3(0f, 0f, -0.6f);
		Lab3D.tranCtrls.Add(translateControl);
		
		ZhaiFengBan = Lab3D.GetChildGameObjectStartsWith(gameObject,"ZhaiFengBan");
        ZhaiFengBan.name = "ZhaiFengBan" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = ZhaiFengBan;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(90f, 0f, 0f);
		translateControl.lineBegin = new Vector3(-0.433f, 0.312f, 0f);
		translateControl.lineEnd = new Vector3(0.433f, 0.312f, 0f);
		Lab3D.tranCtrls.Add(translateControl);
		
		ZhaiFengBanZuo = Lab3D.GetChildGameObjectStartsWith(gameObject,"ZhaiFengBanZuo");
        ZhaiFengBanZuo.name = "ZhaiFengBanZuo" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = ZhaiFengBanZuo;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(0f, 90f, 0f);
		translateControl.lineBegin = new Vector3(0f, 0f, 0f);
		translateControl.lineEnd = new Vector3(0f, 0f, -0.608f);
		Lab3D.tranCtrls.Add(translateControl);
		
		MoShaBoLi = Lab3D.GetChildGameObjectStartsWith(gameObject,"MoShaBoLi");
        MoShaBoLi.name = "MoShaBoLi" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = MoShaBoLi;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(90f, 0f, 0f);
		translateControl.lineBegin = new Vector3(-0.433f, 0.317f, 0f);
		translateControl.lineEnd = new Vector3(0.433f, 0.317f, 0f);
		Lab3D.tranCtrls.Add(translateControl);
		
		MoShaBoLiZuo = Lab3D.GetChildGameObjectStartsWith(gameObject,"MoShaBoLiZuo");
        MoShaBoLiZuo.name = "MoShaBoLiZuo" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = MoShaBoLiZuo;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(0f, 90f, 0f);
		translateControl.lineBegin = new Vector3(0f, 0f, 0f);
		translateControl.lineEnd = new Vector3(0f, 0f, -0.64f);
		Lab3D.tranCtrls.Add(translateControl);
		
		GuangPing = Lab3D.GetChildGameObjectStartsWith(gameObject,"GuangPing");
		
		Ping_ = Lab3D.GetChildGameObjectStartsWith(gameObject,"Ping_");
		
        GuangPing.name = "GuangPing" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = GuangPing;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(90f, 0f, 0f);
		translateControl.lineBegin = new Vector3(-0.433f, 0.2889f, 0f);
		translateControl.lineEnd = new Vector3(0.433f, 0.2889f, 0f);
		Lab3D.tranCtrls.Add(translateControl);
		
		GuangPingZuo = Lab3D.GetChildGameObjectStartsWith(gameObject,"GuangPingZuo");
		
		HuoMiao = Lab3D.GetChildGameObjectStartsWith(gameObject,"HuoMiao");
		
		HuoMiaoPlan = Lab3D.GetChildGameObjectStartsWith(gameObject,"HuoMiaoPlan");
		
		// Renderer.material gives this renderer its own material instance, so the tint changes
		// made later affect only this mesh. Render queue 4000 is Unity's Overlay queue, which
		// draws after transparent geometry.
		FireCloneMat = HuoMiaoPlan.GetComponent<MeshRenderer>().material;
		FireCloneMat.renderQueue = 4000;
		
		FireCloneMatYuanPian = Lab3D.GetChildGameObjectStartsWith(gameObject,"YuanPian_").GetComponent<MeshRenderer>().material;
		FireCloneMatYuanPian.renderQueue = 4000;
		
		// This prefix differs from the one in the previous lookup only by a trailing space.
		FireCloneMatYuanPian_ = Lab3D.GetChildGameObjectStartsWith(gameObject,"YuanPian_ ").GetComponent<MeshRenderer>().material;
		FireCloneMatYuanPian_.renderQueue = 4000;
		
        GuangPingZuo.name = "GuangPingZuo" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = GuangPingZuo;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(0f, 90f, 0f);
		// GuangPingZuo's line spans only z −0.036 to −0.098, much shorter than the lines of the
		// other holders.
		translateControl.lineBegin = new Vector3(0f, 0f, -0.036f);
		translateControl.lineEnd = new Vector3(0f, 0f, -0.098f);
		Lab3D.tranCtrls.Add(translateControl);
		
		TuTouJing = Lab3D.GetChildGameObjectStartsWith(gameObject,"TuTouJing");
		
		YuanPian_0 = Lab3D.GetChildGameObjectStartsWith(gameObject,"TuTouJing");
		
        TuTouJing.name = "TuTouJing" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = TuTouJing;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(90f, 0f, 0f);
		translateControl.lineBegin = new Vector3(-0.433f, 0.2889f, 0f);
		translateControl.lineEnd = new Vector3(0.433f, 0.2889f, 0f);
		Lab3D.tranCtrls.Add(translateControl);
		
		TuTouJingZuo = Lab3D.GetChildGameObjectStartsWith(gameObject,"TuTouJingZuo");
		
		JingPian = Lab3D.GetChildGameObjectStartsWith(gameObject,"JingPian");
		
		JiaoDianSphere_0 = Lab3D.GetChildGameObjectStartsWith(gameObject,"JiaoDianSphere_0");
		
		JiaoDianSphere_1 = Lab3D.GetChildGameObjectStartsWith(gameObject,"JiaoDianSphere_1");
		
        TuTouJingZuo.name = "TuTouJingZuo" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = TuTouJingZuo;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(0f, 90f, 0f);
		translateControl.lineBegin = new Vector3(0f, 0f, 0f);
		translateControl.lineEnd = new Vector3(0f, 0f, -0.67f);
		Lab3D.tranCtrls.Add(translateControl);
		
		AoTouJing = Lab3D.GetChildGameObjectStartsWith(gameObject,"AoTouJing");
        AoTouJing.name = "AoTouJing" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = AoTouJing;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(90f, 0f, 0f);
		translateControl.lineBegin = new Vector3(-0.433f, 0.321f, 0f);
		translateControl.lineEnd = new Vector3(0.433f, 0.321f, 0f);
		Lab3D.tranCtrls.Add(translateControl);
		
		AoTouJingZuo = Lab3D.GetChildGameObjectStartsWith(gameObject,"AoTouJingZuo");
        AoTouJingZuo.name = "AoTouJingZuo" + Lab3D.ObjNameNO++;

		translateControl = new Lab3D.TranslateControl();
		translateControl.gameObject = AoTouJingZuo;
		translateControl.type = 3;
		translateControl.isCheckMinMax = false;
		translateControl.position = Vector3.zero;
		translateControl.rotate = new Vector3(0f, 90f, 0f);
		translateControl.lineBegin = new Vector3(0f, 0f, 0f);
		translateControl.lineEnd = new Vector3(0f, 0f, -0.67f);
		Lab3D.tranCtrls.Add(translateControl);


		#region GALTEVIA_USER_CODE_5B47B0FAE95AFBFB24DA  AWAKE
		#endregion
	}
	void Start ()
	{
		#region GALTEVIA_USER_CODE_5330957A1E0FD8011E53  START
		// Runs once here so that the flame image matches the starting layout before any drag.
		SettingGuangPing();
		// Must come before the BL entries below: it copies x0…rz0 into x…rz, and those entries
		// read x…rz as their initial values.
		PreparObjDatasForRun();

		LabProgram.BL bL;
     
        // Six program variables, one for each pose component x, y, z, rx, ry and rz. Each is keyed
        // by showName plus a VariblesDef2–7 suffix, and its value starts equal to its initial
        // value.
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "RunVaribles.RunProgram.VariblesDef2";
		bL.strType = string.Empty;
        bL.strNote = "RunVaribles.RunProgram.VariblesDef2_Unit1";
        bL.strInitValue = labObj.x.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
        
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "RunVaribles.RunProgram.VariblesDef3";
		bL.strType = string.Empty;
        bL.strNote = "RunVaribles.RunProgram.VariblesDef3_Unit1";
        bL.strInitValue = labObj.y.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
       
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "RunVaribles.RunProgram.VariblesDef4";
		bL.strType = string.Empty;
        bL.strNote = "RunVaribles.RunProgram.VariblesDef4_Unit1";
        bL.strInitValue = labObj.z.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
        
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "RunVaribles.RunProgram.VariblesDef5";
		bL.strType = string.Empty;
        bL.strNote = "RunVaribles.RunProgram.VariblesDef5_Unit1";
        bL.strInitValue = labObj.rx.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
      
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "RunVaribles.RunProgram.VariblesDef6";
		bL.strType = string.Empty;
        bL.strNote = "RunVaribles.RunProgram.VariblesDef6_Unit1";
        bL.strInitValue = labObj.ry.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
     
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "RunVaribles.RunProgram.VariblesDef7";
		bL.strType = string.Empty;
        bL.strNote = "RunVaribles.RunProgram.VariblesDef7_Unit1";
        bL.strInitValue = labObj.rz.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		#endregion
    }
	void Update ()
	{
		#region GALTEVIA_USER_CODE_2340C65BAC708F1E1FCE  UPDATE
		// The limits are rewritten only on a change of projection: the flags make each branch fire
		// once per switch instead of every frame.
		if (Camera.main.orthographic)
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
		// Called every frame with labObj and the limit types just settled above.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
		#endregion
	}
	void LateUpdate()
	{
		#region GALTEVIA_USER_CODE_0F533086F4A1AD69CB09  LATEUPDATE
		// JiShi grows by frame time until it reaches 0.1 s; after that this block never runs
		// again.
		if (JiShi < 0.1f)
		{
			JiShi += Time.deltaTime;
			if (JiShi == 0.08f)
			{
				SettingGuangPing();
			}
		}
		
		// Polls the global light state and restyles the beams only when it changes.
		if (light_ != RunOptics_S.LightState)
		{
			light_ = RunOptics_S.LightState;
			LightChange();
		}
		
		// Branches are tried in this order, and only the first part found on the
		// SelectableLabObject layer is handled. For GuangYuan, LaZhu, GuangPing and TuTouJing, a
		// paired object (DengJia, ZhuTai, GuangPingZuo, TuTouJingZuo) on the layer also counts.
		if (GuangYuan.layer == LayerMask.NameToLayer("SelectableLabObject") || DengJia.layer == LayerMask.NameToLayer("SelectableLabObject"))
		{
			// Markers are placed once per selection at the part's x: WeiTiao at y 0.156, z −0.075
			// and FanDaBiaoJi at y 0.076, z −0.0936. They are then parented to the part so they
			// follow the drag.
			if (!SetBiaoJiCam)
			{
				SelectedObj = GuangYuan;
				if (!WeiTiao.activeSelf)
				{
					WeiTiao.SetActive(true);
				}
				WeiTiao.transform.position = new Vector3(GuangYuan.transform.position.x,0.156f,-0.075f);
				WeiTiao.transform.SetParent(GuangYuan.transform);
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				FanDaBiaoJi.transform.position = new Vector3(GuangYuan.transform.position.x,0.076f,-0.0936f);
				FanDaBiaoJi.transform.SetParent(GuangYuan.transform);
				SetBiaoJiCam = true;
			}
			// While the prism and a screen or ground glass are active, every frame with mouse
			// movement re-traces the dispersed beams.
			if (SanLengJing.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
			{
				if (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0)
				{
					SettingDeng();
				}
			}
		}
		else if (LaZhu.layer == LayerMask.NameToLayer("SelectableLabObject") || ZhuTai.layer == LayerMask.NameToLayer("SelectableLabObject"))
		{
			if (!SetBiaoJiCam)
			{
				SelectedObj = LaZhu;
				if (!WeiTiao.activeSelf)
				{
					WeiTiao.SetActive(true);
				}
				WeiTiao.transform.position = new Vector3(LaZhu.transform.position.x,0.156f,-0.075f);
				WeiTiao.transform.SetParent(LaZhu.transform);
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				FanDaBiaoJi.transform.position = new Vector3(LaZhu.transform.position.x,0.076f,-0.0936f);
				FanDaBiaoJi.transform.SetParent(LaZhu.transform);
				SetBiaoJiCam = true;
			}
			// Mouse movement with the candle selected means its distances are changing, so the
			// flame image is recomputed.
			if (TuTouJing.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
			{
				if (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0)
				{
					SettingGuangPing();
				}
			}
		}
		else if (SanLengJing.layer == LayerMask.NameToLayer("SelectableLabObject"))
		{
			if (!SetBiaoJiCam)
			{
				SelectedObj = SanLengJing;
				if (!WeiTiao.activeSelf)
				{
					WeiTiao.SetActive(true);
				}
				WeiTiao.transform.position = new Vector3(SanLengJing.transform.position.x,0.156f,-0.075f);
				WeiTiao.transform.SetParent(SanLengJing.transform);
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				// Here FanDaBiaoJi follows the object Lab3D last recorded as selected, not the
				// prism. GameObject.Find looks that object up by name.
				GameObject gmeLastSelected = GameObject.Find(Lab3D.lastSelectedGmeObjName);
				FanDaBiaoJi.transform.position = new Vector3(gmeLastSelected.transform.position.x,0.076f,-0.0936f);
				FanDaBiaoJi.transform.SetParent(gmeLastSelected.transform);
				SetBiaoJiCam = true;
			}
		}
		else if (YiZiBan.layer == LayerMask.NameToLayer("SelectableLabObject"))
		{
			// For YiZiBan, ZhaiFengBan and AoTouJing only FanDaBiaoJi is placed; SelectedObj and
			// WeiTiao stay as they were.
			if (!SetBiaoJiCam)
			{
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				GameObject gmeLastSelected = GameObject.Find(Lab3D.lastSelectedGmeObjName);
				FanDaBiaoJi.transform.position = new Vector3(gmeLastSelected.transform.position.x,0.076f,-0.0936f);
				FanDaBiaoJi.transform.SetParent(gmeLastSelected.transform);
				SetBiaoJiCam = true;
			}
		}
		else if (ZhaiFengBan.layer == LayerMask.NameToLayer("SelectableLabObject"))
		{
			if (!SetBiaoJiCam)
			{
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				GameObject gmeLastSelected = GameObject.Find(Lab3D.lastSelectedGmeObjName);
				FanDaBiaoJi.transform.position = new Vector3(gmeLastSelected.transform.position.x,0.076f,-0.0936f);
				FanDaBiaoJi.transform.SetParent(gmeLastSelected.transform);
				SetBiaoJiCam = true;
			}
		}
		else if (MoShaBoLi.layer == LayerMask.NameToLayer("SelectableLabObject"))
		{
			if (!SetBiaoJiCam)
			{
				SelectedObj = MoShaBoLi;
				if (!WeiTiao.activeSelf)
				{
					WeiTiao.SetActive(true);
				}
				WeiTiao.transform.position = new Vector3(MoShaBoLi.transform.position.x,0.156f,-0.075f);
				WeiTiao.transform.SetParent(MoShaBoLi.transform);
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				// The marker takes its x from the last-selected object but is parented to
				// MoShaBoLi.
				GameObject gmeLastSelected = GameObject.Find(Lab3D.lastSelectedGmeObjName);
				FanDaBiaoJi.transform.position = new Vector3(gmeLastSelected.transform.position.x,0.076f,-0.0936f);
				FanDaBiaoJi.transform.SetParent(MoShaBoLi.transform);
				SetBiaoJiCam = true;
			}
		}
		else if (GuangPing.layer == LayerMask.NameToLayer("SelectableLabObject") || GuangPingZuo.layer == LayerMask.NameToLayer("SelectableLabObject"))
		{
			if (!SetBiaoJiCam)
			{
				SelectedObj = GuangPing;
				if (!WeiTiao.activeSelf)
				{
					WeiTiao.SetActive(true);
				}
				WeiTiao.transform.position = new Vector3(GuangPing.transform.position.x,0.156f,-0.075f);
				WeiTiao.transform.SetParent(GuangPing.transform);
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				FanDaBiaoJi.transform.position = new Vector3(GuangPing.transform.position.x,0.076f,-0.0936f);
				FanDaBiaoJi.transform.SetParent(GuangPing.transform);
				SetBiaoJiCam = true;
			}
			// With a lens present, dragging the screen updates the flame image. Otherwise, with
			// the light source and prism active, it re-traces the beams.
			if (TuTouJing.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf) && (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0))
			{
				SettingGuangPing();
			}
			else if (GuangYuan.activeSelf && SanLengJing.activeSelf && (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0))
			{
				SettingDeng();
			}
		}
		else if (TuTouJing.layer == LayerMask.NameToLayer("SelectableLabObject") || TuTouJingZuo.layer == LayerMask.NameToLayer("SelectableLabObject"))
		{
			if (!SetBiaoJiCam)
			{
				SelectedObj = TuTouJing;
				if (!WeiTiao.activeSelf)
				{
					WeiTiao.SetActive(true);
				}
				WeiTiao.transform.position = new Vector3(TuTouJing.transform.position.x,0.156f,-0.075f);
				WeiTiao.transform.SetParent(TuTouJing.transform);
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				FanDaBiaoJi.transform.position = new Vector3(TuTouJing.transform.position.x,0.076f,-0.0936f);
				FanDaBiaoJi.transform.SetParent(TuTouJing.transform);
				SetBiaoJiCam = true;
			}
			// Dragging the lens changes both distances that SettingGuangPing uses.
			if (LaZhu.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
			{
				if (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0)
				{
					SettingGuangPing();
				}
			}
		}
		else if (AoTouJing.layer == LayerMask.NameToLayer("SelectableLabObject"))
		{
			if (!SetBiaoJiCam)
			{
				if (!FanDaBiaoJi.activeSelf)
				{
					FanDaBiaoJi.SetActive(true);
				}
				GameObject gmeLastSelected = GameObject.Find(Lab3D.lastSelectedGmeObjName);
				FanDaBiaoJi.transform.position = new Vector3(gmeLastSelected.transform.position.x,0.076f,-0.0936f);
				FanDaBiaoJi.transform.SetParent(gmeLastSelected.transform);
				SetBiaoJiCam = true;
			}
		}
		
		// Releasing the mouse clears the flag so that the next selection can place the markers
		// again.
		if (Lab3D.lastSelectedGmeObjName != null && Input.GetMouseButtonUp(0) && SetBiaoJiCam)
		{
			SetBiaoJiCam = false;
		}
		
		// A click on a collider named ClickToRot nudges SelectedObj by +0.001 along its own x
		// axis, and ClickToRot_1 by −0.001. Either way the flame image is recomputed, whatever
		// part is selected.
		if (Input.GetMouseButtonDown(0))
		{
			ClickRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast (ClickRay, out ClickHit)) 
			{
				if(ClickHit.collider.name == "ClickToRot")
				{
					SelectedObj.transform.Translate(0.001f,0,0,Space.Self);
					SettingGuangPing();
				}
				else if(ClickHit.collider.name == "ClickToRot_1")
				{
					SelectedObj.transform.Translate(-0.001f,0,0, Space.Self);
					SettingGuangPing();
				}
			}
		}
		#endregion
	}
	public virtual void PreparObjDatasForRun()
	{
		#region GALTEVIA_USER_CODE_E63F9573CA369B1A8485  PreparObjDatasForRun.
		// Resets the current pose to the stored initial one and applies it. Scale maps dLength,
		// dWidth and dHeight to x, y and z, matching how Awake read them.
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;

		base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        #endregion
    }
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		#region GALTEVIA_USER_CODE_781D4E2DA126D69829CA  DealObjDatasInUpdate_RuningAndPause.
		// The reverse of PreparObjDatasForRun for position and rotation: the live transform
		// becomes the new initial pose, so a later PreparObjDatasForRun restores it. Scale is not
		// copied back.
		labObj.x0 = base.gameObject.transform.position.x;
		labObj.y0 = base.gameObject.transform.position.y;
		labObj.z0 = base.gameObject.transform.position.z;
		labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		labObj.rz0 = base.gameObject.transform.eulerAngles.z;
		#endregion
	}
	//Set property panel
	#region GALTEVIA_USER_CODE_163812F88C6CBBCB0368  DROP_CODE SetPropertyPanel
	void SetPropertyPanel()
	{
		// Rebuilds the shared list from empty. ApplyPropertyPanel reads it back by position, so
		// this order must stay in step with it: header, name, separator, header, x, y, z, header,
		// rx, ry, rz.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
		Lab3D.PropertyContentHeight = 300f;
		Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

		PropertySet propertySet;
		
		propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "RunProgram.SetPropertyPanel.Title";
        propertySet.strType = "RunProgram.SetPropertyPanel.Header";
        Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
        propertySet.strName = "RunProgram.SetPropertyPanel.Name";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "RunProgram.SetPropertyPanel.Text";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
        propertySet.strType = "RunProgram.SetPropertyPanel.Separator";
        Lab3D.propertySets.Add(propertySet);
        
        //Coordinate group
		propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "RunProgram.SetPropertyPanel.PropertySet1";
        propertySet.strType = "RunProgram.SetPropertyPanel.Header";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "RunProgram.SetPropertyPanel.PropertySet2";
        propertySet.strEnd = "General.Unit.mUnit";
        propertySet.strType = "RunProgram.SetPropertyPanel.Number";
        propertySet.strPlaceholder = string.Empty;
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the panel starts
        // from the value as that rule formats it.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // x is accepted from −1 to 1 inclusive; further down, y from 0 to 1, z from −0.75 to 0.75
        // and each rotation from −360 to 360.
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "RunProgram.SetPropertyPanel.PropertySet3";
        propertySet.strEnd = "General.Unit.mUnit";
        propertySet.strType = "RunProgram.SetPropertyPanel.Number";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
       
        propertySet = new PropertySet();
        propertySet.strName = "RunProgram.SetPropertyPanel.PropertySetZ";
        propertySet.strEnd = "General.Unit.mUnit";
        propertySet.strType = "RunProgram.SetPropertyPanel.Number";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75d;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        
        //Rotation group
		propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "RunProgram.SetPropertyPanel.PropertySet4";
        propertySet.strType = "RunProgram.SetPropertyPanel.Header";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "RunProgram.SetPropertyPanel.PropertySetRX";
        propertySet.strEnd = "General.Unit.RotUnit";
        propertySet.strType = "RunProgram.SetPropertyPanel.Number";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "RunProgram.SetPropertyPanel.PropertySetRY";
        propertySet.strEnd = "General.Unit.RotUnit";
        propertySet.strType = "RunProgram.SetPropertyPanel.Number";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "RunProgram.SetPropertyPanel.PropertySetRZ";
        propertySet.strEnd = "General.Unit.RotUnit";
        propertySet.strType = "RunProgram.SetPropertyPanel.Number";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);        

		return;
	}
	#endregion
	//Click Apply procedure
	#region GALTEVIA_USER_CODE_B70EA0BF85394CCD741E  DROP_CODE ApplyPropertyPanel
	void ApplyPropertyPanel()
	{
		// The bare i++ steps skip the header and separator entries: the name is read at index 1, x
		// at 4, z at 6, rx at 8 and rz at 10.
		int i = 0;
		
		i++;
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		i++;
		
		//Coordinate group
		i++;
		labObj.x0 = Lab3D.propertySets[i++].dProperty;
		labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        //Rotation group
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
		
		// Applies the new x0…rz0 to the transform immediately.
		PreparObjDatasForRun();
		
		return;
	}
	#endregion
	#region GALTEVIA_USER_CODE_FEA1FAD1B58306B5E255  DROP_CODE OTHER
	
	public void SettingDeng()
	{
		// Needs the light source, prism and screen all active; otherwise every beam stays where it
		// was.
		if (GuangYuan.activeSelf && SanLengJing.activeSelf && GuangPing.activeSelf)
		{
			// The ray and its hit go into Deng_ray and Deng_hit because CountZheSheLv reuses them
			// for the entry refraction.
			Deng_ray = new Ray(ZhaiFenTou.transform.position,ZhaiFenTou.transform.forward);
			Debug.DrawRay(ZhaiFenTou.transform.position,ZhaiFenTou.transform.forward * 100,Color.blue);
			if(Physics.Raycast(Deng_ray,out Deng_hit))
			{
				// The method continues only if the collider hit belongs to a child of an object
				// named GuangPing; that hit point becomes the entry point for every trace.
				if(Deng_hit.collider.gameObject.transform.parent.name == "GuangPing")
				{
					HitPoint = Deng_hit.point;
					
					// Each colour is traced with its own index, so a higher index bends further
					// and lands elsewhere on GuangPingZuo. A failed trace returns
					// (1000,1000,1000), and the beam is moved there.
					Guang_red.transform.position = CountZheSheLv(HitPoint, 1.28f);
				
					Guang_orange.transform.position = CountZheSheLv(HitPoint,1.29f);
					
					// Red and orange are stretched along x to half their separation each; for
					// example, 0.04 apart gives each an x scale of 0.02.
					Vector3 redLocalPosition = Guang_red.transform.localPosition;
					Vector3 orangeLocalPosition = Guang_orange.transform.localPosition;
					
					if (redLocalPosition.x != -6813.011f && orangeLocalPosition.x != -6813.011f)
					{
						Dis = Vector3.Distance(Guang_red.transform.position, Guang_orange.transform.position);
						Guang_red.transform.localScale = new Vector3(Dis / 2,Guang_red.transform.localScale.y,Guang_red.transform.localScale.z);
						Guang_orange.transform.localScale = new Vector3(Dis / 2,Guang_orange.transform.localScale.y,Guang_orange.transform.localScale.z);
					}
					
					Guang_yellow.transform.position = CountZheSheLv(HitPoint,1.3f);
					
					Guang_green.transform.position = CountZheSheLv(HitPoint,1.31f);
					
					Guang_cyne.transform.position = CountZheSheLv(HitPoint,1.32f);
					
					Guang_blue.transform.position = CountZheSheLv(HitPoint,1.33f);
					
					Guang_purple.transform.position = CountZheSheLv(HitPoint,1.34f);
				}
			}
		}
	}
	
	public void SettingLaZhu()
	{
		// Needs the candle, lens and screen active. It casts from ZhuFire along +right when
		// LaZhu_TuTouJing is negative and along −right when it is positive, and keeps the previous
		// ray when it is exactly zero.
		if (LaZhu.activeSelf && TuTouJing.activeSelf && GuangPing.activeSelf)
		{
			if (LaZhu_TuTouJing < 0)
			{
				LaZhu_ray = new Ray(ZhuFire.transform.position,ZhuFire.transform.right);
			}
			else if (LaZhu_TuTouJing > 0)
			{
				LaZhu_ray = new Ray(ZhuFire.transform.position,-ZhuFire.transform.right);
			}
			
			if(Physics.Raycast(LaZhu_ray, out LaZhu_hit))
			{
				// FindTuTouJing is true only when the first collider hit is named TuTouJing; a
				// miss or any other hit clears it.
				if(LaZhu_hit.collider.name == "TuTouJing")
				{
					FindTuTouJing = true;
				}
				else
				{
					FindTuTouJing = false;
				}
			}
			else
			{
				FindTuTouJing = false;
			}
		}
	}
	
	public void SettingTuTouJing()
	{
		// Acts only after SettingLaZhu has found the lens. The sign of TuTouJing_GuangPing picks
		// the cast along JingPian's up axis: +up when positive, −up when negative, and the
		// previous ray at zero.
		if(FindTuTouJing)
		{
			if (TuTouJing_GuangPing > 0)
			{
				TuTouJing_ray = new Ray(JingPian.transform.position,JingPian.transform.up);
			}
			else if (TuTouJing_GuangPing < 0)
			{
				TuTouJing_ray = new Ray(JingPian.transform.position,-JingPian.transform.up);
			}
			
			if(Physics.Raycast(TuTouJing_ray, out TuTouJing_hit))
			{
				// FindGuangPing is set only when the first collider hit is GuangPingZuo; a miss or
				// any other hit clears it.
				if(TuTouJing_hit.collider.name == "GuangPingZuo")
				{
					FindGuangPing = true;
				}
				else
				{
					FindGuangPing = false;
				}
			}
			else
			{
				FindGuangPing = false;
			}
		}
	}
	
	public void SettingGuangPing()
	{
		// Scans S1_ pairs from index 0 upward; each non-null pair raises the bound, so S1_S2_Z
		// ends as the mean y of the last full pair. If index 0 is already null, S1_S2_Z keeps its
		// previous value.
		XungHuanNum = 1;
		
		for(int i = 0; i < XungHuanNum; i++)
		{
			if (S1_.GetComponent<S_1>().S1_[i] == null || S2_.GetComponent<S_1>().S1_[i] == null)
			{
				break;
			}
			
			S1_S2_Z = (S1_.GetComponent<S_1>().S1_[i].transform.position.y + S2_.GetComponent<S_1>().S1_[i].transform.position.y)/2;
			XungHuanNum++;
		}
		
		// The lens must lie strictly between the candle and the screen along local x, in either
		// order. Otherwise the method returns and the flame image keeps its last state.
		bool LensBetween = (LaZhu.transform.localPosition.x < TuTouJing.transform.localPosition.x && TuTouJing.transform.localPosition.x < GuangPing.transform.localPosition.x)
			|| (LaZhu.transform.localPosition.x > TuTouJing.transform.localPosition.x && TuTouJing.transform.localPosition.x > GuangPing.transform.localPosition.x);
		
		if (!LensBetween)
		{
			return;
		}
		
		// In what follows, u means LaZhu_TuTouJing*100, the object distance in the scaled units
		// that the thresholds use; TuTouJing_GuangPing is the screen distance in the same units.
		LaZhu_TuTouJing = Vector3.Distance(LaZhu.transform.localPosition,TuTouJing.transform.localPosition)-0.0015f;
		TuTouJing_GuangPing = Vector3.Distance(TuTouJing.transform.localPosition,GuangPing.transform.localPosition)*100;
		
		// Up to u = 10.7 the flame image is hidden. Every later branch has u > 10.7, so the
		// denominator u − 10.5 in JD_Dis is positive and at least 0.2.
		if (LaZhu_TuTouJing*100 <= 10.7f)
		{
			HuoMiao.SetActive(false);
		}
		else if (LaZhu_TuTouJing*100 < 21)
		{
			HuoMiao.SetActive(true);
			HuoMiao.transform.position = new Vector3(HuoMiao.transform.position.x, S1_S2_Z, HuoMiao.transform.position.z);
			HuoMiao.transform.localEulerAngles = new Vector3(0,180,90);
			
			// JD_Dis has the thin-lens form v = f·u/(u − f) with f = 10.5. For example, u = 15
			// gives 10.5·15/4.5 = 35 and u = 30 gives 315/19.5 ≈ 16.2; the closer u is to 10.5,
			// the larger v.
			float JD_Dis = 10.5f * LaZhu_TuTouJing * 100 / (LaZhu_TuTouJing * 100 - 10.5f);
			
			float Jd_0_Dis = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_0.transform.position.x);
			float Jd_1_Dis = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_1.transform.position.x);
			
			// A tie leaves Ping_JD_Dis at its previous value. The result sets the image scale to
			// ten times that distance in x and z.
			if (Jd_0_Dis > Jd_1_Dis)
			{
				Ping_JD_Dis = Jd_1_Dis;
			}
			else if (Jd_1_Dis > Jd_0_Dis)
			{
				Ping_JD_Dis = Jd_0_Dis;
			}
			
			HuoMiao.transform.localScale = new Vector3(Ping_JD_Dis*10,1,Ping_JD_Dis*10);
			
			// Let d = TuTouJing_GuangPing − JD_Dis, the distance from the image point to the
			// screen. For d > 0 the flame alpha is (30 − 5d)/255 and the disc alpha is d(30 −
			// d)/20/255: d = 2 gives 20/255 and 2.8/255, while d near 0 gives a flame near 30/255
			// and no disc.
			if (TuTouJing_GuangPing - JD_Dis > 0)
			{
				FireCloneMat.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(30-(TuTouJing_GuangPing - JD_Dis)*5)/255));
				FireCloneMatYuanPian.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(TuTouJing_GuangPing - JD_Dis)*(30-(TuTouJing_GuangPing - JD_Dis))/20/255));
				FireCloneMatYuanPian_.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(TuTouJing_GuangPing - JD_Dis)*(30-(TuTouJing_GuangPing - JD_Dis))/20/255));
			}
			else
			{
				// For d ≤ 0 the flame uses the same falloff on |d|, but the disc divisor is 5
				// instead of 20, so d = −2 gives a flame of 20/255 and a disc of 2·28/5 =
				// 11.2/255.
				FireCloneMat.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(30-Mathf.Abs(TuTouJing_GuangPing - JD_Dis)*5)/255));
				FireCloneMatYuanPian.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(JD_Dis - TuTouJing_GuangPing)*(30-Mathf.Abs(TuTouJing_GuangPing - JD_Dis))/5/255));
				FireCloneMatYuanPian_.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(JD_Dis - TuTouJing_GuangPing)*(30-Mathf.Abs(TuTouJing_GuangPing - JD_Dis))/5/255));
			}
		}
		else if (LaZhu_TuTouJing*100 <= 21.2f)
		{
			// Covers 21 ≤ u ≤ 21.2 with the same steps as the branch above, line for line.
			HuoMiao.SetActive(true);
			HuoMiao.transform.position = new Vector3(HuoMiao.transform.position.x, S1_S2_Z, HuoMiao.transform.position.z);
			HuoMiao.transform.localEulerAngles = new Vector3(0,180,90);
			
			float JD_Dis = 10.5f * LaZhu_TuTouJing * 100 / (LaZhu_TuTouJing * 100 - 10.5f);
			
			float Jd_0_Dis = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_0.transform.position.x);
			float Jd_1_Dis = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_1.transform.position.x);
			
			if (Jd_0_Dis > Jd_1_Dis)
			{
				Ping_JD_Dis = Jd_1_Dis;
			}
			else if (Jd_1_Dis > Jd_0_Dis)
			{
				Ping_JD_Dis = Jd_0_Dis;
			}
			
			HuoMiao.transform.localScale = new Vector3(Ping_JD_Dis*10,1,Ping_JD_Dis*10);
			
			if (TuTouJing_GuangPing - JD_Dis > 0)
			{
				FireCloneMat.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(30-(TuTouJing_GuangPing - JD_Dis)*5)/255));
				FireCloneMatYuanPian.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(TuTouJing_GuangPing - JD_Dis)*(30-(TuTouJing_GuangPing - JD_Dis))/20/255));
				FireCloneMatYuanPian_.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(TuTouJing_GuangPing - JD_Dis)*(30-(TuTouJing_GuangPing - JD_Dis))/20/255));
			}
			else
			{
				FireCloneMat.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(30-Mathf.Abs(TuTouJing_GuangPing - JD_Dis)*5)/255));
				FireCloneMatYuanPian.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(JD_Dis - TuTouJing_GuangPing)*(30-Mathf.Abs(TuTouJing_GuangPing - JD_Dis))/5/255));
				FireCloneMatYuanPian_.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(JD_Dis - TuTouJing_GuangPing)*(30-Mathf.Abs(TuTouJing_GuangPing - JD_Dis))/5/255));
			}
		}
		else
		{
			// For u > 21.2 only the d > 0 case differs: the flame and the first disc fall off by
			// 1.5d instead of 5d, so d = 2 gives a flame alpha of 27/255. The second disc keeps
			// the earlier formula.
			HuoMiao.SetActive(true);
			HuoMiao.transform.position = new Vector3(HuoMiao.transform.position.x, S1_S2_Z, HuoMiao.transform.position.z);
			HuoMiao.transform.localEulerAngles = new Vector3(0,180,90);
			
			float JD_Dis = 10.5f * LaZhu_TuTouJing * 100 / (LaZhu_TuTouJing * 100 - 10.5f);
			
			float Jd_0_Dis = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_0.transform.position.x);
			float Jd_1_Dis = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_1.transform.position.x);
			
			if (Jd_0_Dis > Jd_1_Dis)
			{
				Ping_JD_Dis = Jd_1_Dis;
			}
			else if (Jd_1_Dis > Jd_0_Dis)
			{
				Ping_JD_Dis = Jd_0_Dis;
			}
			
			HuoMiao.transform.localScale = new Vector3(Ping_JD_Dis*10,1,Ping_JD_Dis*10);
			
			if (TuTouJing_GuangPing - JD_Dis > 0)
			{
				FireCloneMat.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(30-(TuTouJing_GuangPing - JD_Dis)*1.5f)/255));
				FireCloneMatYuanPian.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(TuTouJing_GuangPing - JD_Dis)*(30-(TuTouJing_GuangPing - JD_Dis)*1.5f)/20/255));
				FireCloneMatYuanPian_.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(TuTouJing_GuangPing - JD_Dis)*(30-(TuTouJing_GuangPing - JD_Dis))/20/255));
			}
			else
			{
				FireCloneMat.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(30-Mathf.Abs(TuTouJing_GuangPing - JD_Dis)*5)/255));
				FireCloneMatYuanPian.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(JD_Dis - TuTouJing_GuangPing)*(30-Mathf.Abs(TuTouJing_GuangPing - JD_Dis))/5/255));
				FireCloneMatYuanPian_.SetColor("_TintColor",new Color(1.0f,1.0f,1.0f,(JD_Dis - TuTouJing_GuangPing)*(30-Mathf.Abs(TuTouJing_GuangPing - JD_Dis))/5/255));
			}
		}
	}
	
	/// <summary>
	/// Traces one ray of index N from the entry Point and returns where it lands on GuangPingZuo.
	/// It returns (1000,1000,1000) on a miss, on a hit other than JiaoDianSphere_0 or GuangPingZuo,
	/// or when the loop ends without reaching GuangPingZuo. Step 0 refracts at Point; steps 1 and 2
	/// follow the ray through a JiaoDianSphere_0 surface, and GuangPingZuo ends the trace on either
	/// step.
	/// </summary>
	public Vector3 CountZheSheLv(Vector3 Point,float N)
	{
		for(int i = 0;i < 3;i++)
		{
			if(i == 0)
			{
				// Entry refraction: InDir points back toward ZhaiFenTou, sin r = sin θ / N, and
				// −InDir is turned toward −normal by θ − r (57.29578 converts radians to degrees).
				// For θ = 30° and N = 1.3, sin r ≈ 0.385 and r ≈ 22.6°, so the ray turns about
				// 7.4°.
				Vector3 InDir = ZhaiFenTou.transform.position - Point;
				
				float Angle_I = Mathf.Sin(Vector3.Angle(InDir, Deng_hit.normal) * Mathf.Deg2Rad);
				
				float Angle_R = Mathf.Asin(Angle_I / N) * 57.29578f;
				
				float Angle_3 = Vector3.Angle(InDir, Deng_hit.normal) - Angle_R;
				
				Vector3 OutDir = Vector3.RotateTowards(-InDir, -Deng_hit.normal, Angle_3 * Mathf.Deg2Rad, 0f);
				
				// The new ray starts 0.0001 past the hit along Deng_ray, so the next cast does not
				// strike the entry surface again.
				Vector3 StartPoint = Deng_ray.GetPoint(Vector3.Distance(ZhaiFenTou.transform.position, Point) + 0.0001f);
				
				ray = new Ray(StartPoint, OutDir);
				
				Debug.DrawRay(StartPoint, OutDir * 100, Color.yellow);
			}
			else
			{
				// A miss ends the trace with the (1000,1000,1000) result.
				if(!Physics.Raycast(ray, out hit))
				{
					return new Vector3(1000,1000,1000);
				}
				
				if(hit.collider.name == "JiaoDianSphere_0")
				{
					// Exit refraction: sin r = N·sin θ, and the ray turns by r − θ toward
					// hit.normal. θ = 20° with N = 1.3 gives sin r ≈ 0.445, r ≈ 26.4° and a 6.4°
					// turn. InDir is measured from the original Point; when N·sin θ exceeds 1,
					// Mathf.Asin returns NaN.
					Vector3 InDir = Point - hit.point;
					
					float Angle_I = Mathf.Sin(Vector3.Angle(InDir, hit.normal) * Mathf.Deg2Rad);
					
					float Angle_R = Mathf.Asin(Angle_I * N) * 57.29578f;
					
					float Angle_3 = Angle_R - Vector3.Angle(InDir, hit.normal);
					
					Vector3 OutDir = Vector3.RotateTowards(-InDir, hit.normal, Angle_3 * Mathf.Deg2Rad, 0f);
					
					// The start is offset along the current ray by the Point-to-hit distance plus
					// 0.0001.
					Vector3 StartPoint = ray.GetPoint(Vector3.Distance(Point, hit.point) + 0.0001f);
					
					ray = new Ray(StartPoint, OutDir);
					
					Debug.DrawRay(StartPoint, OutDir * 100, Color.red);
				}
				else if(hit.collider.name == "GuangPingZuo")
				{
					// Reaching GuangPingZuo ends the trace with the landing point.
					return hit.point;
				}
				else
				{
					return new Vector3(1000,1000,1000);
				}
			}
		}
		
		return new Vector3(1000,1000,1000);
	}
	
	
	public void LightChange()
	{
		// When light_ is true every beam gets alpha 15/255; when it is false, 60/255. Each write
		// goes through Renderer.material, so it changes only that beam's own material instance.
		if (light_)
		{
			Guang_red.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1,1,1,15/255f));
			Guang_orange.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1,1,1,15/255f));
			Guang_yellow.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1,1,1,15/255f));
			Guang_green.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1,1,1,15/255f));
			Guang_cyne.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1,1,1,15/255f));
			Guang_blue.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1,1,1,15/255f));
			Guang_purple.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1,1,1,15/255f));
		}
		else
		{
			Guang_red.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1,1,1,60/255f));
			Guang_orange.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1,1,1,60/255f));
			Guang_yellow.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1,1,1,60/255f));
			Guang_green.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1,1,1,60/255f));
			Guang_cyne.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1,1,1,60/255f));
			Guang_blue.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1,1,1,60/255f));
			Guang_purple.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1,1,1,60/255f));
		}
	}
	
	/// <summary>
	/// Each _ON method flips its part's active state. SettingDeng and the LateUpdate triggers test
	/// these activeSelf flags, so a toggle switches on or off the recomputations that need that
	/// part.
	/// </summary>
	public void GuangYuan_ON()
	{
		GuangYuan.SetActive(!GuangYuan.activeSelf);
	}
	
	public void LaZhu_ON()
	{
		LaZhu.SetActive(!LaZhu.activeSelf);
	}
	
	public void SanLengJing_ON()
	{
		SanLengJing.SetActive(!SanLengJing.activeSelf);
	}
	
	public void YiZiBan_ON()
	{
		YiZiBan.SetActive(!YiZiBan.activeSelf);
	}
	
	public void ZhaiFengBan_ON()
	{
		ZhaiFengBan.SetActive(!ZhaiFengBan.activeSelf);
	}
	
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

	public void AoTouJing_ON()
	{
		AoTouJing.SetActive(!AoTouJing.activeSelf);
	}

	#endregion
}
