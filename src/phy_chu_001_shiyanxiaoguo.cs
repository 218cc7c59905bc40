/*
 * Sets up the scene and plays the pouring and bubbling effects from object tags and drag
 * positions. Start hides the effect renderers and particle objects, sets the lab camera and scene
 * values, stores the start position of shaobei1 and shaoping1, and loads the button labels. Each
 * frame, Update reacts to the tag on flag: tag "C" shows the water effects, tilts ShaoBei and
 * ramps bubbles up; the other tag hides them and drains the bubbles. Dropping shaobei1 in the
 * target area, while shaoping is active, swaps in shaobei2 and starts the pouring animation, which
 * tags daoshui "C". The reset button reloads the active scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_chu_001_shiyanxiaoguo : MonoBehaviour
{
	public GameObject ShaoBei;

	public Transform flag;

	public ParticleSystem qipao;
	public ParticleSystem shuizhu;

	public ParticleSystem qiumiandaoshui;

	public ParticleSystem qipao2;

	public ParticleSystem shuiqi;

	public Transform daoshui;

	public Transform daoshuishaobei;

	public GameObject shaobei1;
	public GameObject shaobei2;

	public GameObject shaoping;

	public GameObject shaoping1;

	private Vector3 yssb1;

	private Vector3 yssp1;

	public GameObject pingsai1;
	public GameObject pingsai2;

	private GameObject go;

	private float starttime;

	private float tmp;

	private Animation aa;

	private bool IsEnd;

	public Text textBtn1;
	public Text textBtnReset;

	private void Start()
	{
		aa = daoshui.GetComponent<Animation>();
		daoshui.GetComponent<Renderer>().enabled = false;
		daoshuishaobei.GetComponent<Renderer>().enabled = false;
		qipao.gameObject.SetActive(value: false);
		qiumiandaoshui.gameObject.SetActive(value: false);
		shuizhu.gameObject.SetActive(value: false);
		Lab3D.labScene.initCameraPosition1 = new Vector3(0.13f, 0.423f, -0.835f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0.13f, 0.32f, 0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
		Lab3D.currentSceneName = "Chemistry_04";
		Lab3D.currentSceneTitleName = "";
		Lab3D.currentSceneNotesName = "";
		Lab3D.titleNamePY = "";
		Lab3D.labScene.iniTCamrea(GameObject.Find("").GetComponent<Camera>(), 1);
		yssb1 = shaobei1.transform.position;
		yssp1 = shaoping1.transform.position;
		ChangeLanguage();
	}

	private void Update()
	{
		// The tag on daoshui is cleared once the pour animation finishes.
		if (!aa.isPlaying)
		{
			daoshui.tag = "";
		}
		if (flag.CompareTag("C"))
		{
			daoshuishaobei.GetComponent<Renderer>().enabled = true;
			shuizhu.gameObject.SetActive(value: true);
			// iTween.RotateTo is called every frame while the tag is "C", so the 16 s tilt keeps
			// getting re-targeted.
			iTween.RotateTo(ShaoBei, new Vector3(0f, 180f, -5f), 16f);
			qiumiandaoshui.gameObject.SetActive(value: true);
			// Bubbles start only once tmp, the time spent in the "C" state, reaches starttime.
			// After that the rate grows by 40 per second.
			tmp += Time.deltaTime;
			if (tmp >= starttime)
			{
				qipao.gameObject.SetActive(value: true);
				qipao.emissionRate += Time.deltaTime * 40f;
			}
		}
		if (flag.CompareTag(""))
		{
			shuizhu.gameObject.SetActive(value: false);
			qiumiandaoshui.gameObject.SetActive(value: false);
			if (qipao.emissionRate <= 0f)
			{
				qipao.gameObject.SetActive(value: false);
				daoshuishaobei.GetComponent<Renderer>().enabled = false;
			}
			else
			{
				// IsEnd makes shaobei2 return and daoshui hide only on the first draining frame.
				// Draining at 120/s empties a rate of 240 in 2 s.
				if (!IsEnd)
				{
					IsEnd = true;
					iTween.MoveTo(shaobei2, new Vector3(0.616f, -0.000292182f, 0f), 1f);
					iTween.RotateTo(shaobei2, Vector3.zero, 1f);
					daoshui.gameObject.SetActive(value: false);
				}
				qipao.emissionRate -= Time.deltaTime * 120f;
			}
		}
		// The drop area is x below 0.47 and y above 0.1, and it counts only while mouseState is 0.
		if (shaoping.activeSelf && shaobei1.transform.position.x < 0.47f && shaobei1.transform.position.y > 0.1f)
		{
			if (Lab3D.mouseState == 0)
			{
				shaobei1.SetActive(value: false);
				shaobei1.transform.position = yssb1;
				shaobei2.SetActive(value: true);
				// The pour animation starts only if the beaker water renderer is still off, so
				// dropping the beaker again does not restart it. The "shaoping" clip plays at
				// quarter speed.
				if (!daoshuishaobei.GetComponent<Renderer>().enabled)
				{
					daoshui.GetComponent<Renderer>().enabled = true;
					daoshuishaobei.GetComponent<Renderer>().enabled = true;
					daoshui.tag = "C";
					qipao.gameObject.SetActive(value: false);
					aa.Play();
					aa["shaoping"].speed = 0.25f;
				}
			}
		}
		else if (Vector3.Distance(shaobei1.transform.position, yssb1) > 0.05f && Lab3D.mouseState == 0)
		{
			shaobei1.transform.position = yssb1 + new Vector3(0f, 0.05f, 0f);
		}
	}

	public void OnButtonDown()
	{
		Lab3D.isMouseCtrlButton = true;
	}

	public void OnButtonClick(GameObject sender)
	{
		// Clears Lab3D.labObjs before reloading so that objects from the old scene do not carry
		// over.
		Lab3D.labObjs.Clear();
		UnityEngine.SceneManagement.Scene activeScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
		UnityEngine.SceneManagement.SceneManager.LoadScene(activeScene.name);
	}

	public void ChangeLanguage()
	{
		Lab3D.LoadLanguages(Lab3D.currentSceneName);
		textBtn1.text = Lab3D.languagesDic[""];
		textBtnReset.text = Lab3D.languagesDic[""];
	}
}
