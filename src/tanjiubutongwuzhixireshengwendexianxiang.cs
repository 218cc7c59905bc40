/*
 * Runs a two-sided heating demo: buttonclick1 moves huoChai and huoChai2 to fixed points with
 * iTween, and Update starts the effects once huoChai arrives. From then on Update rotates Boli1
 * and Boli2, grows the kedu and kedu2 scales, and appends a line to txt every five real seconds.
 * After five lines it stops, and the scales then shrink back to yskd. The flags isDianHuo and
 * isstart hand control from the click to the arrival check to the running phase. buttonclick2
 * restarts everything by reloading the active scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class tanjiubutongwuzhixireshengwendexianxiang : MonoBehaviour
{
    public GameObject Boli1,Boli2;
    public Transform dot1, dot2;
    public Text txt;
    public Transform kedu,kedu2;
    public ParticleSystem qipao;
    public ParticleSystem huomiao;
    public ParticleSystem huomiao2;


    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.35f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 255f / 255f);


		#region 示例

		//首页1 【note1】颜色变化和汽泡
		Lab3D.currentSceneName = "【note1】颜色变化和汽泡";
        Lab3D.currentSceneTitleName = "【note1】不同物质析热反应温度";
        Lab3D.currentSceneNotesName = "【note1】颜色变化和气泡";
		Lab3D.titleNamePY = "shijiubanzhantanjigenwuzhifanyingshengchanqitao_shijiubutongwuzhixireshengwendexianxiang";
		Lab3D.labScene.iniTCamrea(GameObject.Find("iniTCameraExperiment1").GetComponent<Camera>(), 1);

		#endregion

		// The flames stay stopped until Update sees huoChai reach its target.
		huomiao.Stop ();
		huomiao2.Stop ();
		yskd = 2.2f;

		// Both Update and buttonclick1 move the huoChai objects back to these points, so they must
		// be read before anything moves them.
		initHuoChai = huoChai.transform.position;
		initHuoChai2 = huoChai2.transform.position;
	}

	public GameObject g1,g2,g3,g4;
	public GameObject huoChai,huoChai2;
	Vector3 initHuoChai,initHuoChai2;
	public Button btn;
	void Update()
	{
		if (isstart) {
			Boli1.transform.RotateAround (dot1.position, new Vector3 (0, 1, 0), Time.deltaTime * 400);
			Boli2.transform.RotateAround (dot2.position, new Vector3 (0, 1, 0), Time.deltaTime * 400);
		}

		if (isDianHuo) {
			// Only huoChai is tested, and only within 0.001. This works because iTween.MoveTo ends
			// on the same point that buttonclick1 passes to it.
			if (UnityEngine.Vector3.Distance (new Vector3 (0.2569f, 0.135f, 0.0f), huoChai.transform.position) < 0.001f) {
				huomiao.Play ();
				huomiao2.Play ();
				huomiao.gameObject.SetActive (true);
				huomiao2.gameObject.SetActive (true);
				huoChai.transform.position = initHuoChai;
				huoChai2.transform.position = initHuoChai2;
				huoChai.SetActive (false);
				huoChai2.SetActive (false);
				isDianHuo = false;
				// Clearing isDianHuo while setting isstart makes this block run once per click.
				isstart = true;
			}
		}

		if (isstart) {
			// At speed 0.25, kedu grows 0.375 per second and kedu2 0.625 per second. Once a scale
			// has reached maxscaley, the next value is set to maxscaley.
			float scaleY = kedu.localScale.y + speed * Time.deltaTime * 1.5f;
			if (kedu.localScale.y >= maxscaley) {
				scaleY = maxscaley;
			}
			kedu.localScale = new Vector3 (kedu.localScale.x, scaleY, kedu.localScale.z);
			// The emission rate is linear in scaleY: 0 at 6 and 200 at 11.24.
			qipao.emissionRate = 200f * (scaleY - 6f) / 5.24f;

			float scaleY2 = kedu2.localScale.y + speed * Time.deltaTime * 2.5f;
			if (kedu2.localScale.y >= maxscaley) {
				scaleY2 = maxscaley;
			}
			kedu2.localScale = new Vector3 (kedu2.localScale.x, scaleY2, kedu2.localScale.z);

			// tmpt holds the real time of the last line written. realtimeSinceStartup ignores
			// Time.timeScale.
			float showTime =Time.realtimeSinceStartup - tmpt;
			if (showTime > 5) {
				// The value is linear in the scale: y = 2.2 gives 20.00 and y = 3 gives 36.00.
				float wendu1 = kedu.localScale.y * 20 - 24;
				float wendu2 = kedu2.localScale.y * 20 - 24;
				icount++;
				txt.text = txt.text + string.Format ("反应: {0}", icount.ToString ()) + string.Format ("                反应时间:{0}", wendu1.ToString ("F2"));
				txt.text = txt.text + string.Format ("结果:{0}", wendu2.ToString ("F2")) + "\r\n";
				tmpt = Time.realtimeSinceStartup;
				// On the fifth line isstart becomes false, so the else branch below starts
				// shrinking both scales.
				if (icount >= 5) {
					isstart = false;
					txt.text = txt.text + "实验结束";
					huomiao.Stop ();
					huomiao2.Stop ();
					huomiao.gameObject.SetActive (false);
					huomiao2.gameObject.SetActive (false);
				}
			}
		} else {
			// kedu shrinks by 0.001 × speed per second and kedu2 by half that. Each is held at
			// yskd once it reaches it.
			float scaleY = kedu.localScale.y - 0.001f * speed * Time.deltaTime;
			if (kedu.localScale.y <= yskd) {
				scaleY = yskd;
			}
			kedu.localScale = new Vector3 (kedu.localScale.x, scaleY, kedu.localScale.z);

			float scaleY2 = kedu2.localScale.y - 0.0005f * speed * Time.deltaTime;
			if (kedu2.localScale.y <= yskd) {
				scaleY2 = yskd;
			}
			kedu2.localScale = new Vector3 (kedu2.localScale.x, scaleY2, kedu2.localScale.z);
		}
	}

    /// <summary>
    /// Nothing in this class sets u back to 1, so buttonclick1 acts only once until buttonclick2
    /// reloads the scene.
    /// </summary>
    int u = 1;
    public GameObject gmeCanvasView1, gmeCanvasView2;
	public void buttonclick1(){

		if (u == 1) {
			u = 2;
			huoChai.SetActive (true);
			huoChai2.SetActive (true);
			huoChai.transform.position = initHuoChai;
			huoChai2.transform.position = initHuoChai2;
			// Running tweens are halted before the two new one-second moves begin.
			iTween.Stop ();
			iTween.MoveTo (huoChai, new Vector3 (0.2569f, 0.135f, 0.0f), 1);
			iTween.MoveTo (huoChai2, new Vector3 (-0.217f, 0.135f, 0.0f), 1);
			isDianHuo = true;
			Random.seed = Time.renderedFrameCount;

			yskd = 2.2f;
			kedu.localScale = new Vector3 (kedu.localScale.x, yskd, kedu.localScale.z);
			// Both scales restart from yskd (2.2), which the formula in Update maps to 20.00,
			// matching the first printed line.
			kedu2.localScale = kedu.localScale;
			icount = 0;

			g1.SetActive (true);
			g2.SetActive (true);
			g3.SetActive (false);
			g4.SetActive (false);

			float wendu1 = 20f;
			float wendu2 = 20f;
			txt.text = "单步实验结果:反应时间";
			txt.text += string.Format ("反应: {0}", icount.ToString ()) + string.Format ("                反应时间:{0}", wendu2.ToString ("F2"));
			txt.text += string.Format ("结果:{0}", wendu1.ToString ("F2")) + "\r\n";
			// Resetting tmpt makes the first Update line appear five seconds after the click.
			tmpt = Time.realtimeSinceStartup;

			TiShiCtrl.instance.TiShiMessageSet ("此步骤第一个实验请先复位");
			// DelayTime clears the hint set above after five seconds.
			StartCoroutine (DelayTime ());
		}
	}

    /// <summary>
    /// 步骤切换
    /// </summary>
	public void  buttonclick2(){
		iTween.Stop ();
        // Reloading the active scene recreates this component, which resets u, icount and both
        // flags.
        Lab3D.labObjs.Clear();
        Scene currentScene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(currentScene.name);
    }

	bool isstart;
	public Text textShow;
	int icount;
	float speed = 0.25f;
	float yskd;

	bool isDianHuo;
	[SerializeField] float maxscaley;
	float tmpt;//记录初始时间

	IEnumerator DelayTime(){
		yield return new WaitForSeconds (5);
		TiShiCtrl.instance.SetGmeMessageFalse ();
	}
}
