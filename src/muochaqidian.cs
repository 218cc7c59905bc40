/*
 * Scatters 200 randomly sized and rotated copies of a prefab on start, and lets the user drag this
 * object inside a small box near where it started. When a collider named "TnRMonoculozsuaj" enters
 * the trigger, the script activates mbz, and Update then starts a Movedianhe every 0.2 seconds.
 * Once mbz is hidden again, fun2 puts the object back and, if labels are on, matches renderer and
 * label visibility to each Movedianhe's IsShow. showSphere toggles the same visibility by hand.
 * ListRenderFu and ListRenderFu2 are used as parallel lists by index, and Start fills ListGmeText
 * and ListGmeText2 in the same order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class muochaqidian : MonoBehaviour
{
	private bool mcblb = false;
	/// <summary>
	/// Gates Update: set by the trigger, cleared by fun2.
	/// </summary>
	private bool b = false;
	public Transform prefab;
	public mochabangzi mbz;
	public GameObject pointMiddle;
	public GameObject gmeZX;
	/// <summary>
	/// Keeps the spawned copies so the next buttonclick1 can destroy them before spawning more.
	/// </summary>
	ArrayList arylst = new ArrayList();

	public Transform stayPos;
	public bool isShow = false;
	public bool isDo = false;
	public bool isAlldianhe = false;
	public Text textShow;
	public Material matRed;
	public Material matBlue;
	private Transform _trans;
	private Vector3 _vec3TargetScreenSpace;
	private Vector3 _vec3MouseScreenSpace;
	private Vector3 _vec3Offset;
	private Vector3 _vec3TargetWorldSpace;
	Vector3 minpos, maxpos;
	Vector3 ysd, dot1;
	public float perTime = 0;
	public float Dis=0;
	public List<GameObject> ListGmeAllDianHe = new List<GameObject>();
	public List<GameObject> ListGmeText = new List<GameObject>();
	public List<GameObject> ListGmeText2 = new List<GameObject>();
	public List<MeshRenderer> ListRenderFu = new List<MeshRenderer>();
	public List<MeshRenderer> ListRenderFu2 = new List<MeshRenderer>();
	public List<GameObject> papers = new List<GameObject>();
	void Awake()
	{
		this._trans = base.transform;
		// Drag clamp box: x from 0.3 below to 0.7 above the start x, y up to 0.1 above the start
		// y, and z fixed between -0.1 and -0.04. For example, a start x of 0.2 allows x from -0.1
		// to 0.9.
		minpos = new Vector3(this.transform.position.x - 0.3f, this.transform.position.y, -0.1f);
		maxpos = new Vector3(this.transform.position.x + 0.7f, this.transform.position.y + 0.1f, -0.04f);
	}
	void Start()  // Use this for initialization
	{
		buttonclick1();
		// Start position, used as the tween target when fun2 returns the object.
		ysd = this.transform.position;
		dot1 = new Vector3(-0.4f, 0.049f, -0.187f);
		Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
		Lab3D.currentSceneName = "MuLiBoLiIntro";
		Lab3D.currentSceneTitleName = "PoliesteresLevel1";
		Lab3D.currentSceneNotesName = "Muliboli_Directions";
		Lab3D.titleNamePY = "drmvdao4";
		Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
		for (int i = 0; i < ListRenderFu.Count; i++)
		{
			// Child 0 of each renderer is its label, so ListGmeText[i] pairs with ListRenderFu[i].
			ListGmeText.Add(ListRenderFu[i].transform.GetChild(0).gameObject);

		}
		for (int i = 0; i < ListRenderFu2.Count; i++)
		{
			ListGmeText2.Add(ListRenderFu2[i].transform.GetChild(0).gameObject);

		}
	}

	void Update()
	{
		if (!b)
		{
			return;
		}
		// mbz becoming inactive again marks the end of a run.
		if (!mbz.gameObject.activeSelf)
		{
			fun2();
			return;
		}
		if (isAlldianhe)
		{
			return;
		}
		// Countdown that allows one launch per 0.2 seconds.
		perTime -= Time.deltaTime;
		if (perTime <= 0)
		{
			perTime = 0.2f;
			// The loop only checks that some ListRenderFu2 entry still has a parent, then launches
			// one random parented entry and breaks. The target jitters x and z by up to 0.02
			// around pointMiddle and keeps its y.
			for (int i = 0; i < ListRenderFu.Count; i++)
			{
				if (ListRenderFu2[i].transform.parent != null)
				{
					ListRenderFu2[returnRandomInt()].GetComponent<Movedianhe>().onStart(new Vector3(Random.Range(pointMiddle.transform.position.x - 0.02f, pointMiddle.transform.position.x + 0.02f), pointMiddle.transform.position.y, Random.Range(pointMiddle.transform.position.z - 0.02f, pointMiddle.transform.position.z + 0.02f)));
					break;
				}
			}
		}
	}
	void OnTriggerEnter(Collider other)
	{
		gmeZX.SetActive(false);
		// The reset runs only when gmeZX does not have exactly 11 children.
		if (gmeZX.transform.childCount != 11)
		{
			if (other.name == "TnRMonoculozsuaj")
			{
				for (int i = 0; i < papers.Count; i++)
				{
					papers[i].GetComponent<SuiZiPianCtrl>().ResetState();
				}
				Dis = 0.045f;
				for (int i = 0; i < ListRenderFu2.Count; i++)
				{
					ListRenderFu2[i].GetComponent<Movedianhe>().ResetState();
				}
				papers.Clear();
			}
		}
		if (other.name == "TnRMonoculozsuaj")
		{
			b = true;
			isDo = true;
			perTime = 0.2f;
			this.gameObject.layer = 0;
			this.transform.GetChild(0).gameObject.SetActive(false);
			mbz.gameObject.SetActive(true);
			mbz.timetmp = Time.realtimeSinceStartup;
		}

	}

	void fun2()
	{
		this.transform.GetChild(0).gameObject.SetActive(true);
		gmeZX.SetActive(true);
		// Starts one-second tweens back toward ysd and to a 15 degree X tilt, while the position
		// below is set to stayPos at once.
		iTween.MoveTo(base.transform.gameObject, iTween.Hash("position", ysd, "time", 1f));
		iTween.RotateTo(this.gameObject, new Vector3(15, 0, 0), 1);
		mcblb = true;
		b = false;
		base.transform.position = stayPos.position;
		// With labels off, the visibility sync below is skipped.
		if (!isShow)
		{
			return;
		}
		for (int i = 0; i < ListRenderFu.Count; i++)
		{
			ListRenderFu[i].enabled = ListRenderFu2[i].GetComponent<Movedianhe>().IsShow;
			ListGmeText[i].SetActive(ListRenderFu2[i].GetComponent<Movedianhe>().IsShow);
		}
		for (int i = 0; i < ListRenderFu2.Count; i++)
		{
			// Entries without a parent have their ListRenderFu renderer disabled, which overrides
			// the first loop.
			if (ListRenderFu2[i].transform.parent != null)
			{
				ListRenderFu[i].enabled = ListRenderFu2[i].GetComponent<Movedianhe>().IsShow;
				ListGmeText2[i].SetActive(ListRenderFu2[i].GetComponent<Movedianhe>().IsShow);
			}
			else
			{
				ListRenderFu[i].enabled = false;
			}
		}
	}
	IEnumerator OnMouseDown()
	{
		Lab3D.isMouseCtrlButton = true;
		// Keeps the object's screen depth and its offset from the cursor, so it does not snap onto
		// the pointer.
		_vec3TargetScreenSpace = Camera.main.WorldToScreenPoint(_trans.position);
		_vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);
		_vec3Offset = this._trans.position - Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);
		while (Input.GetMouseButton(0))
		{
			_vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this._vec3TargetScreenSpace.z);
			_vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace) + _vec3Offset;

			// target location
			_vec3TargetWorldSpace = new Vector3(
				Mathf.Clamp(_vec3TargetWorldSpace.x, minpos.x, maxpos.x),
				Mathf.Clamp(_vec3TargetWorldSpace.y, minpos.y, maxpos.y),
				Mathf.Clamp(_vec3TargetWorldSpace.z, minpos.z, maxpos.z));

			// The clamped value is written to localPosition.
			_trans.localPosition = _vec3TargetWorldSpace;
			// Repeats once per physics step until the left button is released.
			yield return new WaitForFixedUpdate();
		}

	}

	public void buttonclick1()
	{
		foreach(Transform v in arylst)
		{
			Destroy(v.gameObject);
		}
		arylst.Clear();
		// Seeds from the frame count, so layouts vary between calls.
		UnityEngine.Random.seed = UnityEngine.Time.frameCount;
		for (int i = 0; i < 200; ++i)
		{
			// Integer Range excludes its upper bound, so x falls in 0.2 to 0.39999 and z in -0.05
			// to 0.04999. Y is 0.005, and Y rotation is 0 to 359 degrees.
			Transform arm = Instantiate(prefab, new Vector3(Random.Range(20000, 40000) * 0.00001f, 0.005f, Random.Range(-5000, 5000) * 0.00001f), Quaternion.Euler(270f, Random.Range(0, 360), 0f));
			// Each axis is scaled on its own, between 0.01 and 0.06.
			arm.localScale = new Vector3(UnityEngine.Random.Range(0.01f, 0.06f), UnityEngine.Random.Range(0.01f, 0.06f), UnityEngine.Random.Range(0.01f, 0.06f));
			arylst.Add(arm);
		}


	}


	public void buttonclick2()
	{
		// Reloading the active scene resets all of this state.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
	public void showSphere()
	{
		isShow = !isShow;
		textShow.text = !isShow ? "LABEL_OFF" : "LABEL_ON";
		for (int i = 0; i < ListGmeAllDianHe.Count; i++)
		{
			ListGmeAllDianHe[i].SetActive(isShow);
		}
		// Three cases: labels off hides everything; before any trigger everything is shown; after
		// a trigger the first set follows IsShow and the second set stays shown.
		if (!isShow)
		{
			for (int i = 0; i < ListRenderFu2.Count; i++)
			{
				ListRenderFu[i].enabled = false;
				ListRenderFu2[i].enabled = false;
				ListGmeText[i].SetActive(false);
				ListGmeText2[i].SetActive(false);
			}
			return;
		}
		if (!isDo)
		{
			for (int i = 0; i < ListRenderFu2.Count; i++)
			{
				ListRenderFu[i].enabled = true;
				ListRenderFu2[i].enabled = true;
				ListGmeText[i].SetActive(true);
				ListGmeText2[i].SetActive(true);
			}
			return;
		}
		for (int i = 0; i < ListRenderFu.Count; i++)
		{
			ListRenderFu[i].enabled = ListRenderFu2[i].GetComponent<Movedianhe>().IsShow;
			ListGmeText[i].SetActive(ListRenderFu2[i].GetComponent<Movedianhe>().IsShow);
		}
		for (int i = 0; i < ListRenderFu2.Count; i++)
		{
			ListRenderFu2[i].enabled = true;
			ListGmeText2[i].SetActive(true);
		}

	}
	/// <summary>
	/// Draws random indices until one has a parent. It then sets isAlldianhe from whether any entry
	/// is parented, and a true value stops further launches in Update.
	/// </summary>
	public int returnRandomInt()
	{
		int n;
		while (true)
		{
			n = Random.Range(0, ListRenderFu2.Count);
			if (ListRenderFu2[n].transform.parent != null)
			{
				break;
			}
		}
		for (int i = 0; i < ListRenderFu2.Count; i++)
		{
			if (ListRenderFu2[i].transform.parent != null)
			{
				isAlldianhe = false;
				return n;
			}
		}
		isAlldianhe = true;
		return n;
	}

}
