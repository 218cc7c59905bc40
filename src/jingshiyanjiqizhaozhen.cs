/*
 * Drives an interactive optics scene in which a slider stretches one object and shifts ray end
 * points, and a button toggles the aotoujing object between two layouts. While aotoujing is
 * active, Update aims four rays from fixed corner points at a target that is offset from judian by
 * how far the slider has moved since the toggle. It clips those rays at the plane x = 0.1174
 * through FX_3DLine and picks one of three localized prompts from the sign of the offset. While
 * aotoujing is inactive, the target is houjudian shifted by the slider, and aotoujing's height
 * shrinks as the slider rises. buttonclick stores the slider value in S_Num, which Update uses as
 * its zero point, and ChangeLanguage fills the strings that both of them display.
 */
using UnityEngine;

public class jingshiyanjiqizhaozhen : MonoBehaviour{
	/// <summary>
	/// Multiplied by each extension ray's distance to judian to give that ray's x scale.
	/// </summary>
	public float xi;//比例系数
	public UnityEngine.UI.Text Tishi;
	/// <summary>
	/// Update indexes elements 0 to 3, so at least four entries are needed, one aimed at each
	/// dot*_2_1 corner.
	/// </summary>
	public GameObject[] Line_YanChang;
	public GameObject Line1;
	public GameObject Line2;
	public GameObject Line3;
	public GameObject Line4;
	/// <summary>
	/// Distance from dot1_3 to the ray target, measured once per frame and reused for the length of
	/// all four lines.
	/// </summary>
	float XuDis;
	public Transform dot1_2;
	public Transform dot2_2;
	public Transform dot3_2;
	public Transform dot4_2;
	public Transform dot1_2_1;
	public Transform dot2_2_1;
	public Transform dot3_2_1;
	public Transform dot4_2_1;
	public Transform dot1_3;
	public Transform dot2_3;
	public Transform dot3_3;
	public Transform dot4_3;
	public Transform aotoujing;
	public Transform judian;
	public Transform houjudian;
	public UnityEngine.UI.Text txt;
	public UnityEngine.UI.Slider sd;
	public Transform jingZhuangTi;
	public float r;

	/// <summary>
	/// Slider value saved when aotoujing is switched on, so the offset sd.value - S_Num starts at
	/// zero; it is set back to 0 when aotoujing is switched off.
	/// </summary>
	float S_Num;
	public MeshRenderer render;
	public MeshRenderer render1;
	public UnityEngine.UI.Text textAdjust;

	string strLanguage1;//单击移动
	string strLanguage2;//缩放居镜
	string strLanguage3;//光线不能指向后居镜
	string strLanguage4;//光线不能指向后方
	string strLanguage5;//不死角校准




	// Use this for initialization
	void Start(){
		Lab3D.labScene.initCameraPosition1 = new Vector3 (-0f, 0.45f, -0.8f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3 (-0f, 0.35f, 0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(30f/255f,30f/255f,30f/255f,1f);

		Lab3D.currentSceneName = "jingshiyanjiqizhaozhen";
		Lab3D.currentSceneTitleName = "Schminkspiegel";
		Lab3D.currentSceneNotesName = "explain1-2";
		Lab3D.titleNamePY = "j  ng sh  y n j  q  zh  o zh  n";

		// render1 gets the higher queue, so it is drawn after render; both lie above Unity's
		// default transparent queue of 3000.
		render.material.renderQueue = 3100;
		render1.material.renderQueue = 3200;

		Lab3D.labScene.iniTCamrea (GameObject.Find ("VRPlayer/Camera (eye)").GetComponent<Camera> (),1);

		// Runs after currentSceneName is set, because it loads the language table by that name.
		ChangeLanguage ();
	}

	// Update is called once per frame
	void Update(){
		// Width grows and depth shrinks with the slider: for sd.value = 0.1 the scale is 2.75 by
		// 3.5, and the depth reaches zero at 0.45.
		jingZhuangTi.localScale = new Vector3 (2.15f + sd.value * 6f, jingZhuangTi.localScale.y, 4.5f -  sd.value * 10f);

		Vector3 R_TargetPoint;

		if (aotoujing.gameObject.activeSelf) {
			R_TargetPoint = judian.position;
			// Four corners of a rectangle in the plane x = -0.095; the _2_1 copies are the ray
			// starts passed to FX_3DLine and the aim points for the extension rays.
			dot1_2.position = new Vector3 (-0.095f,0.179f,0.025f);
			dot2_2.position = new Vector3 (-0.095f,0.179f,-0.025f);
			dot3_2.position = new Vector3 (-0.095f,0.122f,-0.025f);
			dot4_2.position = new Vector3 (-0.095f,0.122f,0.025f);
			dot1_2_1.position = new Vector3 (-0.095f,0.179f,0.025f);
			dot2_2_1.position = new Vector3 (-0.095f,0.179f,-0.025f);
			dot3_2_1.position = new Vector3 (-0.095f,0.122f,-0.025f);
			dot4_2_1.position = new Vector3 (-0.095f,0.122f,0.025f);

			// Target moved along x by the slider change since the toggle; right after buttonclick
			// this equals judian, which falls into the last branch.
			Vector3 JLJD = new Vector3 (R_TargetPoint.x - S_Num + sd.value,R_TargetPoint.y,R_TargetPoint.z);

			// Negative offset: the end points collapse onto the target and the rays are hidden,
			// leaving the extension rays below to show.
			if (JLJD.x < judian.transform.position.x) {
				TiShiCtrl.instance.TiShiMessageSet (strLanguage3, 4);
				dot1_3.position = new Vector3 (R_TargetPoint.x - S_Num + sd.value,R_TargetPoint.y,R_TargetPoint.z);
				dot2_3.position = new Vector3 (R_TargetPoint.x - S_Num + sd.value,R_TargetPoint.y,R_TargetPoint.z);
				dot3_3.position = new Vector3 (R_TargetPoint.x - S_Num + sd.value,R_TargetPoint.y,R_TargetPoint.z);
				dot4_3.position = new Vector3 (R_TargetPoint.x - S_Num + sd.value,R_TargetPoint.y,R_TargetPoint.z);
				Line1.SetActive (false);
				Line2.SetActive (false);
				Line3.SetActive (false);
				Line4.SetActive (false);
			} else if (JLJD.x > judian.transform.position.x) {
				TiShiCtrl.instance.TiShiMessageSet (strLanguage4, 4);
				Line1.SetActive (true);
				Line2.SetActive (true);
				Line3.SetActive (true);
				Line4.SetActive (true);

				// Moves dot1_3 to where the ray from the corner to the target crosses x = 0.1174;
				// the line then starts there with its local up axis pointing at the target.
				FX_3DLine (dot1_2_1.position, JLJD, "x轴方向", 0.1174f,dot1_3.gameObject);
				XuDis = Vector3.Distance(dot1_3.transform.position, JLJD);
				Line1.transform.position = dot1_3.position;
				Line1.transform.rotation = Quaternion.FromToRotation (Vector3.up, JLJD - Line1.transform.position);
				// Length is linear in XuDis: 0.1 gives 0.48, and 0.023 gives 0.48 - 0.38 = 0.10.
				Line1.transform.localScale = new Vector3 (0.1f, 0.48f - (0.1f - XuDis) * 0.38f / 0.077f, 0.1f);

				FX_3DLine (dot2_2_1.position, JLJD, "x轴方向", 0.1174f,dot2_3.gameObject);
				Line2.transform.position = dot2_3.position;
				Line2.transform.rotation = Quaternion.FromToRotation (Vector3.up, JLJD - Line2.transform.position);
				Line2.transform.localScale = new Vector3(0.1f,0.48f - (0.1f - XuDis) * 0.38f / 0.077f,0.1f);

				FX_3DLine (dot3_2_1.position, JLJD, "x轴方向", 0.1174f,dot3_3.gameObject);
				Line3.transform.position = dot3_3.position;
				Line3.transform.rotation = Quaternion.FromToRotation (Vector3.up, JLJD - Line3.transform.position);
				Line3.transform.localScale = new Vector3(0.1f,0.48f - (0.1f - XuDis) * 0.38f / 0.077f,0.1f);

				FX_3DLine (dot4_2_1.position, JLJD, "x轴方向", 0.1174f,dot4_3.gameObject);
				Line4.transform.position = dot4_3.position;
				Line4.transform.rotation = Quaternion.FromToRotation (Vector3.up, JLJD - Line4.transform.position);
				Line4.transform.localScale = new Vector3(0.1f,0.48f - (0.1f - XuDis) * 0.38f / 0.077f,0.1f);
			} else {
				// Offset exactly zero: only a prompt is shown, with no rays.
				TiShiCtrl.instance.TiShiMessageSet (strLanguage5, 4);
				Line1.SetActive (false);
				Line2.SetActive (false);
				Line3.SetActive (false);
				Line4.SetActive (false);
			}
		} else {
			R_TargetPoint = houjudian.position;
			dot1_2.position = new Vector3 (-0.095f,0.175f,0.021f);
			dot2_2.position = new Vector3 (-0.095f,0.175f,-0.021f);
			dot3_2.position = new Vector3 (-0.095f,0.126f,-0.021f);
			dot4_2.position = new Vector3 (-0.095f,0.126f,0.021f);
			dot1_2_1.position = new Vector3 (-0.095f,0.175f,0.021f);
			dot2_2_1.position = new Vector3 (-0.095f,0.175f,-0.021f);
			dot3_2_1.position = new Vector3 (-0.095f,0.126f,-0.021f);
			dot4_2_1.position = new Vector3 (-0.095f,0.126f,0.021f);

			// All four end points share the target shifted by the raw slider value, since S_Num
			// plays no part in this layout.
			dot1_3.position = new Vector3 (R_TargetPoint.x + sd.value,R_TargetPoint.y,R_TargetPoint.z);
			dot2_3.position = new Vector3 (R_TargetPoint.x + sd.value,R_TargetPoint.y,R_TargetPoint.z);
			dot3_3.position = new Vector3 (R_TargetPoint.x + sd.value,R_TargetPoint.y,R_TargetPoint.z);
			dot4_3.position = new Vector3 (R_TargetPoint.x + sd.value,R_TargetPoint.y,R_TargetPoint.z);

			// Height falls as the slider rises: sd.value = 0.02 gives 0.25 - 0.075 = 0.175, and it
			// reaches zero near 0.067.
			aotoujing.localScale = new Vector3 (aotoujing.localScale.x, 0.25f - 3.75f * sd.value, aotoujing.localScale.z);
		}

		//射线长度延长控制;
		if (dot4_3.transform.position.x < judian.transform.position.x) {
			// Runs in both layouts; the extension rays show only when the end points lie at a
			// lower x than judian.
			for (int i = 0; i < 4; i++) {
				Line_YanChang [i].gameObject.SetActive (true);
				// Each ray starts at the shifted target; in the inactive layout S_Num is normally
				// 0 here, because buttonclick resets it.
				Line_YanChang [i].transform.position = new Vector3 (R_TargetPoint.x + sd.value - S_Num,R_TargetPoint.y,R_TargetPoint.z);
				Line_YanChang [i].transform.localScale = new Vector3(Vector3.Distance(Line_YanChang[i].transform.position, judian.transform.position) * xi,1,1);
			}
			// All four directions are measured from element 0's position, which matches the others
			// because the loop put them all at the same point; each local left axis is turned
			// toward its corner.
			Line_YanChang [0].transform.rotation = Quaternion.FromToRotation (Vector3.left, dot1_2_1.position - Line_YanChang [0].transform.position);
			Line_YanChang [1].transform.rotation = Quaternion.FromToRotation (Vector3.left, dot2_2_1.position - Line_YanChang [0].transform.position);
			Line_YanChang [2].transform.rotation = Quaternion.FromToRotation (Vector3.left, dot3_2_1.position - Line_YanChang [0].transform.position);
			Line_YanChang [3].transform.rotation = Quaternion.FromToRotation (Vector3.left, dot4_2_1.position - Line_YanChang [0].transform.position);
		} else {
			for (int i = 0; i < 4; i++) {
				Line_YanChang [i].gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Flips aotoujing. Turning it on stores the slider as S_Num and parks the four end points on
	/// judian. Turning it off clears S_Num and hides the four rays.
	/// </summary>
	public void buttonclick(){
		Vector3 R_TargetPoint;

		aotoujing.gameObject.SetActive (!aotoujing.gameObject.activeSelf);

		if (aotoujing.gameObject.activeSelf == true) {
			txt.text = strLanguage2;
			R_TargetPoint = judian.position;
			S_Num = sd.value;
			dot1_3.position = new Vector3 (R_TargetPoint.x, R_TargetPoint.y, R_TargetPoint.z);
			dot2_3.position = new Vector3 (R_TargetPoint.x, R_TargetPoint.y, R_TargetPoint.z);
			dot3_3.position = new Vector3 (R_TargetPoint.x, R_TargetPoint.y, R_TargetPoint.z);
			dot4_3.position = new Vector3 (R_TargetPoint.x, R_TargetPoint.y, R_TargetPoint.z);
		} else {
			S_Num = 0;
			txt.text = strLanguage1;

			Line1.SetActive (false);
			Line2.SetActive (false);
			Line3.SetActive (false);
			Line4.SetActive (false);
		}
	}

	/// <summary>
	/// Finds the point on the line through P1 and P2 whose coordinate on the named axis equals num,
	/// by linear interpolation, and moves Pos there. Example on x with P1 = (-0.095, 0.179, 0.025)
	/// and P2 = (0.2, 0.15, 0): t = 0.2124 / 0.295 = 0.72, giving y ≈ 0.158 and z = 0.007. P1 and
	/// P2 must differ on that axis, because that difference is the divisor; any other state string
	/// leaves Pos unmoved.
	/// </summary>
	void FX_3DLine(Vector3 P1,Vector3 P2, string state, float num,GameObject Pos){
		float p1_p2_AngleX;
		float p1_p2_AngleY;

		if (state == "x轴方向") {
			p1_p2_AngleX = (num - P1.x) * (P2.y - P1.y) / (P2.x - P1.x) + P1.y;
			p1_p2_AngleY = (num - P1.x) * (P2.z - P1.z) / (P2.x - P1.x) + P1.z;
			Pos.transform.position = new Vector3 (num, p1_p2_AngleX , p1_p2_AngleY );

		} else if (state == "y轴方向") {
			p1_p2_AngleX = (num - P1.y) * (P2.x - P1.x) / (P2.y - P1.y) + P1.x;
			p1_p2_AngleY = (num - P1.y) * (P2.z - P1.z) / (P2.y - P1.y) + P1.z;
			Pos.transform.position = new Vector3 (p1_p2_AngleX,num , p1_p2_AngleY );

		} else if (state == "z轴方向") {
			p1_p2_AngleX = (num - P1.z) * (P2.x - P1.x) / (P2.z - P1.z) + P1.x;
			p1_p2_AngleY = (num - P1.z) * (P2.y - P1.y) / (P2.z - P1.z) + P1.y;
			Pos.transform.position = new Vector3 (p1_p2_AngleX, p1_p2_AngleY , num );

		}
	}

	/// <summary>
	/// Reloads the table for the current scene and resets txt to the first prompt whatever
	/// aotoujing's state.
	/// </summary>
	public void ChangeLanguage(){
		Lab3D.LoadLanguages (Lab3D.currentSceneName);

		strLanguage1 = Lab3D.languagesDic["danjiyidong_jingshiyanjiqizhaozhen"];
		txt.text = strLanguage1;

		strLanguage2 = Lab3D.languagesDic["suofangjuzhong"];

		strLanguage3 = Lab3D.languagesDic["dot1_mess"];

		strLanguage4 = Lab3D.languagesDic["dot4_mess"];

		strLanguage5 = Lab3D.languagesDic["buSiJiao"];


		textAdjust.text = Lab3D.languagesDic["adjust"];
	}
}
