/*
 * Moves a column's height toward a target value chosen from the named trigger colliders the object
 * currently overlaps, and lets the user take a reading at a fixed height. Trigger callbacks keep a
 * list of overlapping collider names, ignoring "Cube". Each frame, Update picks the target from
 * that list, eases kedu's Y scale toward it and keeps biao near the top of shuizhu. buttonclick
 * checks that the column has settled and that the object sits at an allowed height. It then
 * records that height and shows the three eye markers and the reading canvas, which Update hides
 * again as soon as the object leaves that height.
 */
using UnityEngine;
using UnityEngine.UI;

public class shiyongwendujikenengfashengdecuowu : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static shiyongwendujikenengfashengdecuowu instance;

	public GameObject eye_center;

	public GameObject eye_up;

	public GameObject eye_down;

	public Transform shuizhu;

	public Transform kedu;

	public Transform biao;

	public string cldname;

	public string cldname2;

	/// <summary>
	/// Holds one entry per overlap, added on enter and removed on exit, so a name that overlaps
	/// twice is listed twice.
	/// </summary>
	private System.Collections.ArrayList lst = new System.Collections.ArrayList();

	private float reshuiwendu;

	private float wenshuiwendu;

	private float lenshuiwendu;

	private float changwen;

	private float dangqianwendu;

	private float speed;

	/// <summary>
	/// Set only by buttonclick; the markers stay visible only while the object's y equals this
	/// value exactly.
	/// </summary>
	private float wenduji_y;

	private GameObject gmeObjMain;

	private GameObject gmeWeizhi1;

	private GameObject gmeWeizhi2;

	private GameObject gmeWeizhi3;

	private GameObject gmeCanvas;

	private LabObject labObj;

	public GameObject gmeFollow;

	public GameObject gmeCanvasShow;

	private bool isSetTiShiFalse;

	public Text textDuShu;

	private string strLanguage1;

	private string strLanguage2;

	private string strLanguage3;

	public string strLanguage4;

	public string strLanguage5;

	private void Awake()
	{
		gmeCanvas = GameObject.Find("Canvas");
		gmeWeizhi1 = GameObject.Find("fitting");
		gmeWeizhi2 = GameObject.Find("heat");
		gmeWeizhi3 = GameObject.Find("Dustproof");
		instance = this;
	}

	private void Start()
	{
		Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.3f, 0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
		// Must be set before ChangeLanguage, which loads the language table named by this value.
		Lab3D.currentSceneName = "BeetwoLOrSiX";
		Lab3D.currentSceneTitleName = "Conduit extrusion mould use";
		Lab3D.currentSceneNotesName = "Dynamic extrusion mould processing";
		Lab3D.titleNamePY = "shiyuingdaoxingtiaojijurgwdlx";
		Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
		ChangeLanguage();
	}

	private void Update()
	{
		if (base.transform.position.y == wenduji_y)
		{
			eye_center.transform.position = new Vector3(biao.position.x + 0.05f, biao.position.y + 0.0025f, biao.position.z);
			eye_up.transform.position = new Vector3(biao.position.x + 0.05f, biao.position.y + 0.03f, biao.position.z);
			eye_down.transform.position = new Vector3(biao.position.x + 0.05f, biao.position.y - 0.03f, biao.position.z);
			eye_center.transform.LookAt(biao);
			eye_down.transform.LookAt(biao);
			eye_up.transform.LookAt(biao);
		}
		else
		{
			eye_center.SetActive(false);
			eye_down.SetActive(false);
			eye_up.SetActive(false);
			gmeCanvasShow.SetActive(false);
		}
		// The hot name wins over cold, and cold wins over warm; with none of them present, the
		// target falls back to changwen.
		if (lst.IndexOf("HOT_SOURCE_PLACEHOLDER") >= 0)
		{
			dangqianwendu = reshuiwendu;
		}
		else if (lst.IndexOf("COLD_SOURCE_PLACEHOLDER") >= 0)
		{
			dangqianwendu = lenshuiwendu;
		}
		else if (lst.IndexOf("WARM_SOURCE_PLACEHOLDER") >= 0)
		{
			dangqianwendu = wenshuiwendu;
		}
		else
		{
			dangqianwendu = changwen;
		}
		// Speed grows with the square root of the remaining gap and has a floor, so the column
		// doesn't creep forever near the end. Example: a gap of 0.25 with the target away from
		// changwen gives sqrt(0.25)*0.3 = 0.15 per second; a gap of 0.01 gives 0.03, which is
		// raised to 0.05.
		if (kedu.localScale.y < dangqianwendu)
		{
			// A return to changwen uses the gentler 0.1 factor and the 0.02 floor.
			if (Mathf.Abs(dangqianwendu - changwen) < 0.1f)
			{
				speed = Mathf.Sqrt(Mathf.Abs(dangqianwendu - kedu.localScale.y)) * 0.1f;
				if (Mathf.Abs(speed) < 0.02f)
				{
					speed = 0.02f;
				}
			}
			else
			{
				speed = Mathf.Sqrt(Mathf.Abs(dangqianwendu - kedu.localScale.y)) * 0.3f;
				if (Mathf.Abs(speed) < 0.05f)
				{
					speed = 0.05f;
				}
			}
		}
		else if (Mathf.Abs(dangqianwendu - changwen) < 0.1f)
		{
			speed = -Mathf.Sqrt(Mathf.Abs(dangqianwendu - kedu.localScale.y)) * 0.1f;
			if (Mathf.Abs(speed) < 0.02f)
			{
				speed = -0.02f;
			}
		}
		else
		{
			speed = -Mathf.Sqrt(Mathf.Abs(dangqianwendu - kedu.localScale.y)) * 0.3f;
			if (Mathf.Abs(speed) < 0.05f)
			{
				speed = -0.05f;
			}
		}
		// The clamp stops the step at exactly the target instead of overshooting, and
		// buttonclick's exact equality test relies on this.
		float scaleY = kedu.localScale.y + speed * Time.deltaTime;
		if (speed > 0f)
		{
			if (scaleY > dangqianwendu)
			{
				scaleY = dangqianwendu;
			}
		}
		else if (scaleY < dangqianwendu)
		{
			scaleY = dangqianwendu;
		}
		kedu.localScale = new Vector3(kedu.localScale.x, scaleY, kedu.localScale.z);
		// Places biao half of shuizhu's rendered height above its position, minus a small offset.
		biao.position = new Vector3(shuizhu.position.x, shuizhu.position.y + shuizhu.GetComponent<Renderer>().bounds.size.y * 0.5f - 0.0025f, shuizhu.position.z);
	}

	private void FixedUpdate()
	{
		// Only the y value follows gmeFollow; x and z keep their current values.
		gmeCanvasShow.transform.position = new Vector3(gmeCanvasShow.transform.position.x, gmeFollow.transform.position.y, gmeCanvasShow.transform.position.z);
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.name != "Cube")
		{
			cldname = other.name;
			lst.Add(other.name);
		}
	}

	private void OnTriggerStay(Collider other)
	{
		if (other.name != "Cube")
		{
			cldname = other.name;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.name != "Cube")
		{
			// This clears cldname even if other colliders still overlap.
			cldname = string.Empty;
			lst.Remove(other.name);
		}
	}

	public void buttonclick()
	{
		// The checks run in order, and the first one that fails shows its message for 4 seconds.
		// The column must sit exactly on its target, nothing named "heat" may overlap, and y must
		// lie in the range [0.023, 0.058).
		if (kedu.localScale.y != dangqianwendu)
		{
			TiShiCtrl.instance.TiShiMessageSet(strLanguage1, 4f);
			return;
		}
		if (lst.IndexOf("heat") >= 0)
		{
			TiShiCtrl.instance.TiShiMessageSet(strLanguage2, 4f);
			return;
		}
		if (base.transform.position.y < 0.023f)
		{
			TiShiCtrl.instance.TiShiMessageSet(strLanguage2, 4f);
			return;
		}
		if (base.transform.position.y >= 0.058f)
		{
			TiShiCtrl.instance.TiShiMessageSet(strLanguage3, 4f);
			return;
		}
		wenduji_y = base.transform.position.y;
		eye_center.SetActive(true);
		eye_down.SetActive(true);
		eye_up.SetActive(true);
		gmeCanvasShow.SetActive(true);
	}

	public void ChangeLanguage()
	{
		Lab3D.LoadLanguages(Lab3D.currentSceneName);
		textDuShu.text = Lab3D.languagesDic["DegreeofConfusion"];
		strLanguage1 = Lab3D.languagesDic["tiCaoZuoGuiFanhot"];
		strLanguage2 = Lab3D.languagesDic["tiCaoZuoGuiFanduishuilengning"];
		strLanguage3 = Lab3D.languagesDic["tiCaoZuoGuiFanduishu"];
		strLanguage4 = Lab3D.languagesDic["JZFYB00374"];
		strLanguage5 = Lab3D.languagesDic["JZCZB000375"];
	}
}
