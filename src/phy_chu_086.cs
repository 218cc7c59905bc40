/*
 * Runs a Unity lab scene in which a flame held under the sample shrinks one object and cross-fades
 * two pairs of renderers, reversing the fade when the heat goes away. buttonclick toggles IsDR and
 * moves the denggai object along iTween paths. dianran1 tweens gmeHuoChai to a fixed point, where
 * Update lights huomiao and sets huo. Contact with the named collider (IsCon), together with huo
 * and IsDR, switches Update into the heating state. Clearing IsDR or leaving the trigger switches
 * it into the cooling state, which runs only after at least one heating frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public partial class phy_chu_086:MonoBehaviour
{
	public int SS;
	public GameObject shenghua2;
	public GameObject linghua2;
	public GameObject shenghua;
	public GameObject linghua;
	public GameObject gutidian;
	public GameObject huomiao;
	public GameObject denggai;
	public GameObject gmeHuoChai;
	Vector3 Pos0;
	bool IsDR=false;
	bool HasS=false;
	public bool isreshui;
	public bool islenshui;
	private bool huo;
	private bool IsCon=false;
	private float scalexz;
	private float scaley;
	private Color yssh;
	private Color yssh2;
	private Color yslh;
	private Color yslh2;
	private bool IsChuShi=true;
	public Text textBtnDR;
	void Start(){
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color (80f/255f,80f/255f,80f/255f, 1.0f);
		Lab3D.labScene.initCameraPosition1 = new Vector3 (0.07f,0.29f,-0.58f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3 (0.07f,0.25f,0f);
		Lab3D.labScene.iniTCamrea (GameObject.Find ("Camera (eye)").GetComponent<Camera> (), 1);
		IsDR = false;
		Pos0 = gmeHuoChai.transform.position;

		// Queue 3500 is past Unity's Transparent queue of 3000, so these four fading materials
		// draw after ordinary transparent objects.
		shenghua.GetComponent<Renderer> ().material.renderQueue = 3500;
		linghua.GetComponent<Renderer> ().material.renderQueue = 3500;
		shenghua2.GetComponent<Renderer> ().material.renderQueue = 3500;
		linghua2.GetComponent<Renderer> ().material.renderQueue = 3500;
		huo = false;
		Lab3D.currentSceneName = "phy_chu_086";
		Lab3D.currentSceneTitleName = "钠离子的检验";
		Lab3D.currentSceneNotesName = "物理化学—考研实验—综合大题101-103";
		Lab3D.titleNamePY = "phy_chu_086";
	}
	void Update(){
		Color a1;
		Vector3 sl;
		Vector3 sl1;
		// IsChuShi stays true until heating first starts, so before then clearing IsDR does not
		// force the cooling state.
		if (IsDR) {
			if (IsCon && huo) {
				IsChuShi = false;
				isreshui = true;
				islenshui = false;
			}
		} else {
			if (!IsChuShi) {
				isreshui = false;
				islenshui = true;
			}
		}
		// The point matches the dianran1 tween target, so the flame is lit only once that tween
		// has reached its end.
		if(Vector3.Distance(gmeHuoChai.transform.position,new Vector3(0.03f, 0.1092f ,-0.0269f))<0.0001){
			huomiao.SetActive(true);
			gmeHuoChai.SetActive(false);
			huo = true;
		}
		// HasS records that heating has happened at least once, which is the condition for the
		// cooling branch below.
		if(isreshui){
			HasS=true;
			sl=gutidian.transform.localScale;
			if(sl.x>0){
				// Shrinks by 0.0005 units per second and is clamped at zero. A scale of 0.01 takes
				// 20 seconds to reach zero.
				scalexz=sl.x-0.00049999997f*Time.deltaTime;
				if(scalexz<=0f){
					scalexz=0f;
				}
			}
			sl1 = gutidian.transform.localScale;
			if(sl1.y>0){
				scaley=sl1.y-0.00049999997f*Time.deltaTime;
				if(scaley<=0f){
					scaley=0f;
				}
			}
			gutidian.transform.localScale = new Vector3(scalexz,scaley,scalexz);
			// Alpha changes by 0.125 per second, so a full fade between 0 and 1 takes 8 seconds.
			// linghua and linghua2 fade out while shenghua and shenghua2 fade in.
			a1 = linghua.GetComponent<Renderer> ().material.color;
			if(a1.a>0 ){
				a1.a = a1.a-0.125f*Time.deltaTime;
				if(a1.a<0){
					a1.a = 0;
				}
				linghua.GetComponent<Renderer> ().material.color = a1;
			}
			a1 = shenghua.GetComponent<Renderer> ().material.color;
			if(a1.a<1 ){
				a1.a = a1.a+0.125f*Time.deltaTime;
				if(a1.a>=1){
					a1.a = 1;
				}
				shenghua.GetComponent<Renderer> ().material.color = a1;
			}
			a1 = linghua2.GetComponent<Renderer> ().material.color;
			if(a1.a>0 ){
				a1.a = a1.a-0.125f*Time.deltaTime;
				if(a1.a<0){
					a1.a = 0;
				}
				linghua2.GetComponent<Renderer> ().material.color = a1;
			}
			a1 = shenghua2.GetComponent<Renderer> ().material.color;
			if(a1.a<1 ){
				a1.a = a1.a+0.125f*Time.deltaTime;
				if(a1.a>=1){
					a1.a = 1;
				}
				shenghua2.GetComponent<Renderer> ().material.color = a1;
			}
		}else if(islenshui && HasS){
			a1 = linghua.GetComponent<Renderer> ().material.color;
			if(a1.a<1){
				a1.a = a1.a+0.125f*Time.deltaTime;
				if(a1.a>1){
					a1.a = 1;
				}
				linghua.GetComponent<Renderer> ().material.color = a1;
			}
			a1 = shenghua.GetComponent<Renderer> ().material.color;
			if(a1.a>0){
				a1.a = a1.a-0.125f*Time.deltaTime;
				if(a1.a<=0){
					a1.a = 0;
				}
				shenghua.GetComponent<Renderer> ().material.color = a1;
			}
			a1 = linghua2.GetComponent<Renderer> ().material.color;
			if(a1.a<1){
				a1.a = a1.a+0.125f*Time.deltaTime;
				if(a1.a>1){
					a1.a = 1;
				}
				linghua2.GetComponent<Renderer> ().material.color = a1;
			}
			a1 = shenghua2.GetComponent<Renderer> ().material.color;
			if(a1.a>0){
				a1.a = a1.a-0.125f*Time.deltaTime;
				if(a1.a<=0){
					a1.a = 0;
				}
				shenghua2.GetComponent<Renderer> ().material.color = a1;
			}
		}
	}
	void OnTriggerEnter(Collider other){
		// Enter registers contact only while the flame is lit. Stay sets contact on every frame
		// the collider is inside.
		if (!huo){
			return;
		}
		if (other.name == "火柴-1"){
			IsCon=true;
		}
	}
	void OnTriggerStay(Collider other){
		if (other.name == "火柴-1"){
			IsCon=true;
		}
	}
	/// <summary>
	/// Leaving the trigger clears contact and switches straight to cooling, even while IsDR is
	/// still set.
	/// </summary>
	void OnTriggerExit(Collider other){
		if(IsCon){
			if (other.name == "火柴-1"){
				IsCon=false;
				isreshui=false;
				islenshui = true;
			}
		}
	}
	public void buttonclick(){
		// The first branch returns the match to Pos0, hides it, and sends denggai along the second
		// path in 0.5 seconds. The other branch sends it along the first path in 1 second.
		if(IsDR){
			gmeHuoChai.transform.position = Pos0;
			gmeHuoChai.SetActive(false);
			iTween.MoveTo(denggai, iTween.Hash("path", iTweenPath.GetPath("DengGaiDuanKai2"),"time",0.5f,"looktime",1,"oncompletetarget",gameObject));
			IsDR = false;
			textBtnDR.text = "放药品";
		}else{
			iTween.MoveTo(denggai, iTween.Hash("path", iTweenPath.GetPath("DengGaiDuanKai"),"time",1,"looktime",1,"oncompletetarget",gameObject));
			IsDR = true;
			textBtnDR.text = "取药品";
		}
	}
	void dianran1(){
		gmeHuoChai.SetActive(true);
		gmeHuoChai.transform.position = Pos0;
		// Ends the tween at the point the Update distance check looks for.
		iTween.MoveTo(gmeHuoChai,new Vector3(0.03f, 0.1092f ,-0.0269f),1);
	}
	public void buttonclick2(){
		if(IsDR){
			gmeHuoChai.transform.position = Pos0;
			gmeHuoChai.SetActive(false);
			iTween.MoveTo(denggai, iTween.Hash("path", iTweenPath.GetPath("DengGaiDuanKai2"),"time",0.5f,"looktime",1,"oncompletetarget",gameObject));
			IsDR  = false;
		}
	}
	void dianran2(){ 
		// Clearing huo blocks new contact through OnTriggerEnter. Hiding huomiao puts out the
		// visible flame before denggai moves along its closing path over 2 seconds.
		huo = false;
		huomiao.SetActive(false);
		iTween.MoveTo(denggai, iTween.Hash("path", iTweenPath.GetPath("DengGaiDuanGuan3"),"time",2));
	}
	public void Again(){ 
		// Empties the shared object list before reloading the active scene by name, which restarts
		// every state at its Start values.
		Lab3D.labObjs.Clear ();
		Scene currentScenes = SceneManager.GetActiveScene ();
		SceneManager.LoadScene (currentScenes.name);

	}
}
