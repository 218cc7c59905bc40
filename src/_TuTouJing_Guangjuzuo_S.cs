/*
 * Each frame, measures the distances between three movable parts, writes them to two UI texts, and
 * sets which of HuoMiao and XuHuoMiao is shown, and at what scale, from how the first distance
 * compares with F. Awake looks up the shared UI texts and the BiaoChi marker, hides the cameras
 * and display objects, and registers this object and six parts with Lab3D's translate controls.
 * Start binds HuoMiaoTexture to HuoMiaoMat. Update then switches TextureCam between that texture
 * and XuHuoMiaoTxt and shows the camera of whichever part sits on the selected layer.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class _TuTouJing_Guangjuzuo_S : MonoBehaviour
{
	public GameObject ZhuTai;

	public GameObject LaZhu;

	public GameObject Xin;

	public GameObject TuTouJin;

	public GameObject FanDaJing;

	public GameObject GuangPing;

	public GameObject Ping;

	public GameObject HuoMiao;

	public GameObject XuHuoMiao;

	public GameObject TuTouJin_Cam;

	public GameObject ZhuTai_Cam;

	public GameObject GuangPing_Cam;

	public GameObject Fire_top;

	public GameObject Fire_end;

	public Material HuoMiaoShade;

	public RenderTexture HuoMiaoTexture;

	public RenderTexture XuHuoMiaoTxt;

	public Material HuoMiaoMat;

	public Camera TextureCam;

	private GameObject TuTouJin_UI;

	private Text WuJu;

	private Text XiangJu;

	private Text Xiang;

	private Text XiangZhengDao;

	private GameObject BiaoChi;

	private float F;

	/// <summary>
	/// Set only in Update: the ZhuTai-to-TuTouJin distance plus 0.001; P_ is the
	/// TuTouJin-to-GuangPing distance plus 0.001.
	/// </summary>
	private float P;

	private float P_;

	private bool Texture;

	private Ray Xin_ray;

	private Ray GL_top_ray;

	private Ray GL_end_ray;

	private RaycastHit Xin_hit;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		TuTouJin_UI = GameObject.Find("");
		TuTouJin_UI.transform.localPosition = new Vector3(-114.1f, 32.9f, 0f);
		BiaoChi = GameObject.Find("");
		WuJu = GameObject.Find("").GetComponent<Text>();
		XiangJu = GameObject.Find("").GetComponent<Text>();
		Xiang = GameObject.Find("").GetComponent<Text>();
		XiangZhengDao = GameObject.Find("").GetComponent<Text>();
		// Hidden here so nothing shows until Update picks a part and a display object.
		BiaoChi.SetActive(false);
		ZhuTai_Cam.SetActive(false);
		TuTouJin_Cam.SetActive(false);
		GuangPing_Cam.SetActive(false);
		HuoMiao.SetActive(false);
		// Post-increment gives each instance its own number and advances the shared counter for
		// the next one.
		gameObject.name = "" + Lab3D.ObjNameNO++;

		// The root is registered with isCheckMinMax off; every part after it gets min/max bounds.
		Lab3D.TranslateControl control = new Lab3D.TranslateControl();
		control.gameObject = gameObject;
		control.type = 1;
		control.isCheckMinMax = false;
		control.position = Vector3.zero;
		control.rotate = new Vector3(0f, 0f, 0f);
		Lab3D.tranCtrls.Add(control);

		control = new Lab3D.TranslateControl();
		control.gameObject = ZhuTai;
		control.type = 1;
		control.isCheckMinMax = true;
		control.position = Vector3.zero;
		control.rotate = new Vector3(0f, 0f, 0f);
		// ZhuTai, GuangPing and TuTouJin share the x range -2.743 to 2.747 and differ only in
		// their fixed y.
		control.min = new Vector3(-2.743f, 1.174f, 0f);
		control.max = new Vector3(2.747f, 1.174f, 0f);
		Lab3D.tranCtrls.Add(control);

		control = new Lab3D.TranslateControl();
		control.gameObject = LaZhu;
		control.type = 1;
		control.isCheckMinMax = true;
		control.position = Vector3.zero;
		control.rotate = new Vector3(0f, 0f, 0f);
		control.min = new Vector3(0f, 0f, 0.01f);
		control.max = new Vector3(0f, 0f, 0.86f);
		Lab3D.tranCtrls.Add(control);

		control = new Lab3D.TranslateControl();
		control.gameObject = GuangPing;
		control.type = 1;
		control.isCheckMinMax = true;
		control.position = Vector3.zero;
		control.rotate = new Vector3(0f, 0f, 0f);
		control.min = new Vector3(-2.743f, 1.18f, 0f);
		control.max = new Vector3(2.747f, 1.18f, 0f);
		Lab3D.tranCtrls.Add(control);

		control = new Lab3D.TranslateControl();
		control.gameObject = Ping;
		control.type = 1;
		control.isCheckMinMax = true;
		control.position = Vector3.zero;
		control.rotate = new Vector3(90f, 0f, 0f);
		control.min = new Vector3(0f, 0f, 0f);
		control.max = new Vector3(0f, 0.68f, 0f);
		Lab3D.tranCtrls.Add(control);

		control = new Lab3D.TranslateControl();
		control.gameObject = TuTouJin;
		control.type = 1;
		control.isCheckMinMax = true;
		control.position = Vector3.zero;
		control.rotate = new Vector3(0f, 0f, 0f);
		control.min = new Vector3(-2.743f, 1.1837f, 0f);
		control.max = new Vector3(2.747f, 1.1837f, 0f);
		Lab3D.tranCtrls.Add(control);

		control = new Lab3D.TranslateControl();
		control.gameObject = FanDaJing;
		control.type = 1;
		control.isCheckMinMax = true;
		control.position = Vector3.zero;
		control.rotate = new Vector3(90f, 0f, 0f);
		control.min = new Vector3(0f, 0f, 0f);
		control.max = new Vector3(0f, 0.9f, 0f);
		Lab3D.tranCtrls.Add(control);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// TextureCam's output reaches this material only while its target is HuoMiaoTexture.
		HuoMiaoMat.mainTexture = HuoMiaoTexture;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// HuoMiao is shown only if the first collider hit along Xin's negative right axis has one
		// specific name. The distance branches below can override this in the same frame.
		Xin_ray = new Ray(Xin.transform.position, -Xin.transform.right);
		if (Physics.Raycast(Xin_ray, out Xin_hit))
		{
			if (Xin_hit.collider.gameObject.name == "")
			{
				HuoMiao.SetActive(true);
			}
			else
			{
				HuoMiao.SetActive(false);
			}
		}
		else
		{
			HuoMiao.SetActive(false);
		}

		P = Vector3.Distance(ZhuTai.transform.position, TuTouJin.transform.position) + 0.001f;
		P_ = Vector3.Distance(TuTouJin.transform.position, GuangPing.transform.position) + 0.001f;
		// Example: a distance of 0.3 gives P = 0.301 and a displayed value of 30.1 + 0.1 = 30.2.
		float wuJuValue = P * 100f + 0.1f;
		float xiangJuValue = P_ * 100f;
		WuJu.text = wuJuValue.ToString("");
		XiangJu.text = xiangJuValue.ToString("");

		// Branches are tested in order, so each later range excludes the earlier ones.
		if (P * 100f > 2f * F)
		{
			HuoMiao.SetActive(true);
			XuHuoMiao.SetActive(false);
			Xiang.text = "";
			XiangZhengDao.text = "";
			TextureCam.targetTexture = HuoMiaoTexture;
			// The scale is the image-to-object distance ratio times 0.12. For example, P = 0.3 and
			// P_ = 0.6 give 0.24 on each axis.
			HuoMiao.transform.localScale = new Vector3(P_ / P * 0.12f, P_ / P * 0.12f, P_ / P * 0.12f);
			// This reduces to 0.48 - P - P_. For example, P = 0.3 and P_ = 0.2 give -0.02, which
			// becomes an alpha of 0.4 after Abs and the factor of 20.
			float alpha = 0.24f - P_ - (P - 0.24f);
			print("" + alpha);
			HuoMiaoShade.color = new Color(1f, 1f, 1f, Mathf.Abs(alpha * 20f));
		}
		else if (P * 100f >= 2f * F - 0.1f && P * 100f <= 2f * F + 0.1f)
		{
			// Reached only for 2F-0.1 to 2F, since larger values took the first branch. The
			// display objects keep their current state.
			Xiang.text = "";
			XiangZhengDao.text = "";
		}
		else if (P * 100f > F + 0.2f)
		{
			// Covers values above F+0.2 up to just under 2F-0.1.
			HuoMiao.SetActive(true);
			XuHuoMiao.SetActive(false);
			Xiang.text = "";
			XiangZhengDao.text = "";
			TextureCam.targetTexture = HuoMiaoTexture;
			HuoMiao.transform.localScale = new Vector3(P_ / P * 0.12f, P_ / P * 0.12f, P_ / P * 0.12f);
		}
		else if (P * 100f >= F && P * 100f <= F + 0.1f)
		{
			// Between F and F+0.1 both objects are hidden. Values above F+0.1 up to F+0.2 match no
			// branch and keep the previous frame's state.
			HuoMiao.SetActive(false);
			XuHuoMiao.SetActive(false);
			Xiang.text = string.Empty;
			XiangZhengDao.text = string.Empty;
		}
		else if (P * 100f < F)
		{
			TextureCam.targetTexture = XuHuoMiaoTxt;
			HuoMiao.SetActive(false);
			XuHuoMiao.SetActive(true);
			Xiang.text = "";
			XiangZhengDao.text = "";
			// XuHuoMiao moves further toward negative x and grows as P rises. For example, P = 0.1
			// gives x = -0.85 and a scale of 0.25.
			float xuX = -0.45f - 4f * P;
			XuHuoMiao.transform.position = new Vector3(xuX, 0.38f, 0f);
			XuHuoMiao.transform.localScale = new Vector3(P / 0.4f, P / 0.4f, P / 0.4f);
		}

		// Only the first part found on this layer, checked in the order ZhuTai, TuTouJin,
		// GuangPing, gets its camera and the marker.
		int selectedLayer = LayerMask.NameToLayer("");
		if (ZhuTai.layer == selectedLayer)
		{
			ZhuTai_Cam.SetActive(true);
			TuTouJin_Cam.SetActive(false);
			GuangPing_Cam.SetActive(false);
			BiaoChi.SetActive(true);
			Vector3 screenPoint = Camera.main.WorldToScreenPoint(ZhuTai.transform.position);
			// Places the marker 100 screen pixels to the right of the part's projection through
			// Camera.main.
			BiaoChi.transform.position = new Vector2(screenPoint.x + 100f, screenPoint.y);
		}
		else if (TuTouJin.layer == selectedLayer)
		{
			ZhuTai_Cam.SetActive(false);
			TuTouJin_Cam.SetActive(true);
			GuangPing_Cam.SetActive(false);
			BiaoChi.SetActive(true);
			Vector3 screenPoint = Camera.main.WorldToScreenPoint(TuTouJin.transform.position);
			BiaoChi.transform.position = new Vector2(screenPoint.x + 100f, screenPoint.y);
		}
		else if (GuangPing.layer == selectedLayer)
		{
			ZhuTai_Cam.SetActive(false);
			TuTouJin_Cam.SetActive(false);
			GuangPing_Cam.SetActive(true);
			BiaoChi.SetActive(true);
			Vector3 screenPoint = Camera.main.WorldToScreenPoint(GuangPing.transform.position);
			BiaoChi.transform.position = new Vector2(screenPoint.x + 100f, screenPoint.y);
		}
		else
		{
			ZhuTai_Cam.SetActive(false);
			TuTouJin_Cam.SetActive(false);
			GuangPing_Cam.SetActive(false);
			BiaoChi.SetActive(false);
		}
	}
}
