/*
 * Sets up the solenoid magnetic-field scene: Start configures the camera and scene names, scatters
 * 2500 filing objects around QiJianZuHe, builds a chain of 12 follower arrows under the main
 * walker, and loads the UI text. The button handlers then toggle the arrow display, the
 * field-direction line and the filings' shake, or reload the scene. ShowD, ShowLineCtrl and
 * buttonclick2 do nothing while kg is rotated past 20 degrees about z. The filings read gomove,
 * which buttonclick2 sets on every item in ListTieXieCtrl.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tongdianluoxianguandecichang : MonoBehaviour
{
	public Text ShowDian;
	public bool IsShowD = false;
	public Transform prefab;
	public Transform kg;
	public Transform QiJianZuHe;
	public _Switch_S tmpSwitch;
	public xueshengdianyuan048 tmpKaiGuan;
	public Transform PanelControl;
	public List<GameObject> arylst = new List<GameObject>();
	private bool isFirstOn = true;

	public float perDis;
	public GameObject gmeJianTouParent;
	public GameObject gmeJianTouMain;
	public GameObject gmeJianTouFollow;
	private TextSplineWalkerDistanceMain walkerDistanceMain;

	public List<MeshRenderer> ListCylinderLeft;

	public List<tongdianluoxianguandecichang_tiexe> ListTieXieCtrl = new List<tongdianluoxianguandecichang_tiexe>();

	public Material l;
	public bool IsShowLine = false;
	public Text textLine;
	public GameObject vecGmeLine;
	public GameObject gmeLine;
	public GameObject gmeExamTheory;

	public Text textKnock;
	public Text textOpenOff;
	public Text textBtnReset;
	public TextMesh meshRule;
	private string strLanguage1;
	private string strLanguage2;
	private string strLanguage3;
	private string strLanguage4;

	void Start()
	{
		Lab3D.labScene.initCameraPosition1 = new Vector3(-0, 0.45f, -0.8f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.3f, 0);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

		Lab3D.labScene.backGroundColor1 = new Color (80f/255f, 80f/255f, 80f/255f, 1);
		Lab3D.currentSceneName="tongdianluoxianguandecichang";
		Lab3D.currentSceneTitleName="通电螺线管的磁场";
		Lab3D.currentSceneNotesName="tongdianluoxianguandecichang";
		Lab3D.titleNamePY="tongdianluoxianguandecichang";

		Lab3D.labScene.iniTCamrea(GameObject.Find("Leyf_Camera").GetComponent<Camera>(), 1);

		// Seeding from the frame count gives the same filing layout whenever Start runs on the
		// same frame number.
		Random.seed = Time.frameCount;
		//设置铁屑生成的数量
		for (int i = 0; i < 2500; i++)
		{
			// Integer Random.Range excludes its upper bound, so x offsets run from -0.15 to
			// 0.14999 and z offsets from -0.07 to 0.06999, at a fixed height of 0.0075 above
			// QiJianZuHe.
			Transform tran=Instantiate(prefab, QiJianZuHe.position + new Vector3(Random.Range(-15000, 15000) * 0.00001f, 0.0075f, Random.Range(-7000, 7000) * 0.00001f), Quaternion.identity);
			ListTieXieCtrl.Add(tran.GetComponent<tongdianluoxianguandecichang_tiexe>());
		}

		tmpSwitch.gameObject.GetComponent<Scrollbar>().value = 0;

		walkerDistanceMain = gmeJianTouMain.GetComponent<TextSplineWalkerDistanceMain> ();
		// The main arrow and each follower contribute two renderers (children 0 and 1), so Start
		// appends 26 renderers that ShowD switches together.
		ListCylinderLeft.Add(gmeJianTouMain.transform.GetChild(0).GetComponent<MeshRenderer>());
		ListCylinderLeft.Add(gmeJianTouMain.transform.GetChild(1).GetComponent<MeshRenderer>());

		for (int i = 0; i < 12; i++)
		{
			GameObject tmpgme = Instantiate (gmeJianTouFollow);
			tmpgme.transform.SetParent (gmeJianTouParent.transform);

			ListCylinderLeft.Add(tmpgme.transform.GetChild(0).GetComponent<MeshRenderer>());
			ListCylinderLeft.Add(tmpgme.transform.GetChild(1).GetComponent<MeshRenderer>());

			tmpgme.SetActive (true);
			// Registering each copy with the main walker makes the followers part of the walker
			// that ShowD enables and disables.
			walkerDistanceMain.listWalkerDistance.Add (tmpgme.GetComponent<TextSplineWalkerDistance> ());
		}

		// Queue 3500 draws this material after objects in the standard transparent queue (3000).
		l.renderQueue = 3500;

		tmpKaiGuan.chang ();

		ChangeLanguage ();
	}

	void FixedUpdate()
	{
		// Layer 8 acts as a one-shot signal: resetting it to 0 stops the shake from being
		// retriggered every physics step.
		if(this.gameObject.layer==8)
		{
			this.buttonclick2();//跳到2
			this.gameObject.layer=0;//改变层
		}
	}

	// 换题
	public void buttonclick1()
	{
		Lab3D.labObjs.Clear();
		Scene m_Scene = SceneManager.GetActiveScene();
		SceneManager.LoadScene(m_Scene.name);
	}
	// 回位
	public void buttonclick2()
	{
		Quaternion tmprotation = kg.rotation;
		Vector3 m_EulerAngles = tmprotation.eulerAngles;
		// eulerAngles.z lies in [0, 360), so a tilt of -10 degrees reads as 350 and also blocks
		// the action; only 0 to 20 degrees passes.
		if (m_EulerAngles.z > 20f)
		{
			return;
		}

		for (int i = 0; i < ListTieXieCtrl.Count; i++)
		{
			ListTieXieCtrl[i].gomove = true;
		}
	}
	//跳到2
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "跳3")
		{
			this.buttonclick2();
		}
	}
	//显示3D磁力线
	public void ShowD()
	{
		Quaternion m_Rotation1 = kg.rotation;
		Vector3 m_EulerAngles = m_Rotation1.eulerAngles;
		if (m_EulerAngles.z > 20f)
		{
			return;
		}
		IsShowD = !IsShowD;
		// strLanguage1 and strLanguage2 are only filled by ChangeLanguage, so it must run before
		// the first toggle.
		ShowDian.text = IsShowD ? strLanguage1 : strLanguage2;
		gmeExamTheory.SetActive (IsShowD);
		walkerDistanceMain.enabled = IsShowD;
		for (int i = 0; i < ListCylinderLeft.Count; i++)
		{
			ListCylinderLeft[i].enabled = IsShowD;
		}
	}
	//磁场方向
	public void ShowLineCtrl()
	{
		Quaternion m_Rotation1 = kg.rotation;
		Vector3 m_EulerAngles = m_Rotation1.eulerAngles;

		if (m_EulerAngles.z > 20f)
		{
			return;
		}

		IsShowLine = !IsShowLine;
		textLine.text = IsShowLine ? strLanguage3 : strLanguage4;
		gmeLine.SetActive (IsShowLine);

		gmeLine.transform.localEulerAngles = new Vector3 (0, 90, 0);
		gmeLine.transform.position = vecGmeLine.transform.position;
		Lab3D.UpdatePlayerAndPlayerControl ();
	}

	public void ChangeLanguage()
	{
		Lab3D.LoadLanguages (Lab3D.currentSceneName);

		strLanguage1 = Lab3D.languagesDic["关闭验证右手定律"];
		strLanguage2 = Lab3D.languagesDic["打开验证右手定律"];
		// Both toggle labels are reset to their off-state texts whatever IsShowD and IsShowLine
		// currently are.
		ShowDian.text = strLanguage2;
		strLanguage3 = Lab3D.languagesDic["关闭磁场方向"];
		strLanguage4 = Lab3D.languagesDic["磁场方向"];
		textLine.text = strLanguage4;

		textKnock.text = Lab3D.languagesDic["点击磁针能使其偏转"];
		textOpenOff.text = Lab3D.languagesDic["开关"];
		textBtnReset.text = Lab3D.languagesDic["回位按钮"];

		meshRule.text = Lab3D.languagesDic["用右手握着螺线管，使右手四指指向螺线管中电流的方向，则大拇指所指的方向就是螺线管内磁感线的方向。"];
	}
}
