/*
 * Runs the composite water scene. Start sets the camera and scene values on Lab3D, hides dg1 and
 * dg2, and stores gmeNeiDan1's starting colour. The first buttonclick shows those objects, turns
 * on ps1 and ps2, and chains colour fades. After 1.5 seconds it enables the two SphereMoveCtrl075
 * spawners, which fill listDotMesh through the static instance. MiniMethond switches between the
 * normal meshes and the listed renderers. buttonclick2 restarts by reloading the active scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class yingxiangkuosankuaimandeyingsu : MonoBehaviour {
	public static yingxiangkuosankuaimandeyingsu instance;
	public Transform dg1;
	public Transform dg2;
	public Transform dg1_1;
	public Transform dg2_1;
	public ParticleSystem ps1;
	public ParticleSystem ps2;
	public ParticleSystem ps3;
	public ParticleSystem ps4;
	public Material mat;
	public Transform gmeNeiDan1;
	public Transform gmeNeiDan2;
	public Transform gmeNeiDanAwake1;
	public Transform gmeNeiDanAwake2;
	public Color c;
	private Color ysc;
	private bool b;
	public GameObject MiniBtn;
	public Text MiniBtnText;
	public Text textDiJiaMoShui;
	public Text textBtnReset;
	public Text textHotWater;
	public Text textColdWater;
	public SphereMoveCtrl075 DotCtrl1;
	public SphereMoveCtrl075 DotCtrl2;
	public bool IsShowMini;
	private bool isFirstFrameDown;
	public List<MeshRenderer> listWaterMesh1;
	public List<MeshRenderer> listWaterMesh2;
	public List<MeshRenderer> listDotMesh;

	private string strLanguage1;
	private string strLanguage2;
	void Awake(){
		// Awake runs before any Start, so spawners can add to listDotMesh through instance.
		instance = this;
	}
	// Use this for initialization
	void Start () {
		Lab3D.labScene.initCameraPosition1 = new Vector3 (-0, 0.45f, -0.8f);
		Lab3D.labScene.initLookAtPosition1=new Vector3(-0,0.3f,0);

		Lab3D.labScene.initfieldOfView1=Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1=new Color(80f/255,80f/255,80f/255,255f/255);

		//反射
		mat.SetColor("_ReflectColor", new Color(1,0,0,128f/255));



		dg1.gameObject.SetActive (false);
		dg2.gameObject.SetActive (false);



		// This is read before any tween, so buttonclick can fade back to the original colour.
		ysc = gmeNeiDan1.GetComponent<MeshRenderer> ().material.color;
		Lab3D.currentSceneName ="CompositeWaterExperiment";
		Lab3D.currentSceneTitleName = "复合水的实验";
		Lab3D.currentSceneNotesName="复合水-实验说明";
		Lab3D.titleNamePY="fuhesheng";
		Lab3D.labScene.iniTCamrea(GameObject.Find("CameraTable/Main Camera").GetComponent<Camera>(),1);
		// 3010 draws these after the default transparent queue of 3000.
		gmeNeiDan1.GetComponent<MeshRenderer> ().material.renderQueue=3010;
		gmeNeiDan2.GetComponent<MeshRenderer> ().material.renderQueue=3010;
		// ChangeLanguage loads by currentSceneName, so it must follow the assignment above.
		ChangeLanguage ();

	}

	// Update is called once per frame
	void Update () {
		// This clears the message once per press. It needs at least one frame of mouseState 0
		// first, since isFirstFrameDown starts false.
		if (Lab3D.mouseState == 1 && isFirstFrameDown) {
			TiShiCtrl.instance.SetGmeMessageFalse ();
			isFirstFrameDown = false;
		}
		if (Lab3D.mouseState == 0) {
			isFirstFrameDown = true;
		}

	}


	public void buttonclick ()
	{

		// Only the first click starts the experiment; later clicks show the message instead.
		if (!b) {
			b = true;
			dg1.gameObject.SetActive (true);
			dg2.gameObject.SetActive (true);
			dg1_1.gameObject.SetActive (true);
			dg2_1.gameObject.SetActive (true);
			ps1.emissionRate = 1;
			ps2.emissionRate = 1;
			// The fade lasts 1.5 seconds and then calls fun on this object. Later waits the same
			// 1.5 seconds, so the dots start as fun runs.
			iTween.ColorTo (gmeNeiDan1.gameObject, iTween.Hash ("color", ysc, "time", 1.5f, "oncomplete", "fun","oncompletetarget",this.gameObject));
			MiniBtn.SetActive (true);
			StartCoroutine (Later ());
		} else {
			TiShiCtrl.instance.TiShiMessageSet (Lab3D.languagesDic ["JiaoAnBanZuoYong"]);
		}

	}
	public void buttonclick2 ()
	{
		Scene currentscene=SceneManager.GetActiveScene();
		SceneManager.LoadScene (currentscene.name);
		// LoadScene finishes on a later frame, so this still stops the running tweens.
		iTween.Stop ();

	}
	void fun ()
	{
		iTween.ColorTo (gmeNeiDan1.gameObject, iTween.Hash ("color", c, "time", 3f));
		dg1_1.gameObject.SetActive (false);
		dg2_1.gameObject.SetActive (false);
		// Both fades head toward c, over 3 and 8 seconds.
		iTween.ColorTo (gmeNeiDan2.gameObject, iTween.Hash ("color", c, "time", 8f));
	}
	IEnumerator  Later ()
	{
		yield return new WaitForSeconds (1.5f);
		DotCtrl1.enabled = true;
		DotCtrl2.enabled = true;
	}

	public void MiniMethond ()
	{
		IsShowMini =!IsShowMini;

		MiniBtnText.text = !IsShowMini?strLanguage1:strLanguage2;

		for (int i = 0; i < listWaterMesh1.Count; i++) {
			listWaterMesh1 [i].enabled = IsShowMini;
			// listWaterMesh2 is indexed by listWaterMesh1's count, so it must be at least as long.
			listWaterMesh2 [i].enabled = IsShowMini;
		}
		for (int i = 0; i < listDotMesh.Count; i++) {
			listDotMesh [i].enabled = IsShowMini;
		}
		gmeNeiDan1.GetComponent<MeshRenderer> ().enabled = !IsShowMini;
		gmeNeiDan2.GetComponent<MeshRenderer> ().enabled = !IsShowMini;
		gmeNeiDanAwake1.gameObject.SetActive(IsShowMini);
		gmeNeiDanAwake2.gameObject.SetActive(IsShowMini);
		if (IsShowMini) {
			// The reflection alpha drops to 0 in the toggled view and returns to 128/255
			// otherwise.
			mat.SetColor("_ReflectColor", new Color(1,0,0,0));
		}else{
			mat.SetColor("_ReflectColor", new Color(1,0,0,128f/255));
		}
	}



	public void ChangeLanguage(){
		Lab3D.LoadLanguages(Lab3D.currentSceneName);
		strLanguage1 = Lab3D.languagesDic["ShouZhiShuiRuoYaComposite"];
		strLanguage2 = Lab3D.languagesDic["ShouZhiShuiJiaCengComposite"];
		// The button text is reset to the first string.
		MiniBtnText.text = strLanguage1;
		textDiJiaMoShui.text = Lab3D.languagesDic["DiJiaMoShui"];
		textBtnReset.text = Lab3D.languagesDic["YiJianChongZhi"];
	}
}
