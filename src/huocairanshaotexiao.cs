/*
 * Drives a burning effect along a rod: a call to dianhuo starts an intro (a tween that moves hc on
 * the lamp object, or straight effects elsewhere), then a one-second colour fade whose oncomplete
 * callback sets ran. While ran is true, Update advances the rod shader's "_Val" and slides the
 * effect in step. When "_Val" reaches 0.5, the linked h1 and h2 are lit, so burning spreads from
 * object to object. The ran check in dianhuo stops a burning object from being restarted.
 */
using UnityEngine;

public class huocairanshaotexiao : MonoBehaviour
{
	public huocairanshaotexiao h1;
	public huocairanshaotexiao h2;
	public GameObject texiao;
	public GameObject hc;
	public Transform bang;
	public Transform tmp;
	public float speed;
	public Transform ef;
	public bool ran;
    // Start is called before the first frame update
    void Start()
    {
		// Starting at -0.5 leaves a distance of 1.0 for Update to cover before the 0.5 threshold.
		bang.GetComponent<Renderer>().material.SetFloat("_Val",-0.5f);
		Lab3D.labScene.initCameraPosition1 = new Vector3 (-0.0f, 0.45f,-0.8f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3 (-0.0f, 0.25f,0.0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(0.3137255f,0.3137255f,0.3137255f,1f);
		Lab3D.currentSceneName = "JUE_020+025+026_Sreveal_Vr_009";
		Lab3D.currentSceneTitleName = "JUE_020+025+026_Sreveal_Vr_009";
		Lab3D.currentSceneNotesName = "JUE_020+025+026_Sreveal_Vr_009";
		Lab3D.titleNamePY = "JUE_020+025+026_Sreveal_Vr_009";	
		Lab3D.labScene.iniTCamrea(GameObject.Find ("CenterEyeAnchor").GetComponent<Camera> (),1);
    }

    // Update is called once per frame
    void Update()
    {
		if(ran){
			float speed1 = Time.deltaTime * speed;
			// The shader value moves 12 times faster than tmp. With speed 0.5 a burn takes
			// 1/(12*0.5) ≈ 0.167 s, and tmp moves 1/12 world unit in that time.
			float val = bang.GetComponent<Renderer>().material.GetFloat("_Val") + speed1 * 12 ;
			texiao.SetActive(true);
			tmp.Translate(new Vector3(speed1,0f,0f),Space.World);
			texiao.transform.position = tmp.position;
			bang.GetComponent<Renderer>().material.SetFloat("_Val",val);
			if(val >= 0.5f){
				// The neighbours' own ran check keeps loops in the h1/h2 links from relighting
				// them.
				if(h1){
					h1.dianhuo();
				}
				if(h2){
					h2.dianhuo();
				}
				texiao.transform.localPosition = new Vector3(0,0f,0f);
				tmp.localPosition = new Vector3(-0.5f,0f,0f);
				texiao.SetActive(false);
				ran = false;
				// Setting the value to 1 leaves the rod in its finished state after ran is
				// cleared.
				bang.GetComponent<Renderer>().material.SetFloat("_Val",1f);
			}
		}else{
			tmp.localPosition = new Vector3(-0.5f,0f,0f);
			texiao.transform.localPosition = new Vector3(0,0f,0f);
		}
    }
	
	public void dianhuo(){
		if(ran){
			return;
		}
		if(transform.parent.name == "Sreveal_Lamp_In_Fire_001"){
			// The tween moves hc to x = -0.107, so once it is past -0.15 further calls return
			// without running it again.
			if(hc.transform.position.x > -0.15f){
				return;
			}
			hc.SetActive(true);
			iTween.MoveTo (hc,iTween.Hash("position",new Vector3(-0.107f,0.0125f,0),"time",1,"oncomplete","fun","oncompletetarget",transform.gameObject));
		}else{
			funn();
		}
	}

	void fun(){
		texiao.SetActive(true);
		Transform efefef = Instantiate(ef,texiao.transform.position,Quaternion.identity);
		efefef.gameObject.SetActive(true);
		// This tween fires fun1 after 1 s, and only then does Update begin the burn.
		iTween.ColorTo (gameObject,iTween.Hash("color",new Color(0f,0f,0f,0f),"time",1,"oncomplete","fun1"));
		hc.SetActive(false);
	}

	void funn(){
		texiao.SetActive(true);
		Transform efefef = Instantiate(ef,texiao.transform.position,Quaternion.identity);
		efefef.gameObject.SetActive(true);
		iTween.ColorTo (gameObject,iTween.Hash("color",new Color(0f,0f,0f,0f),"time",1,"oncomplete","fun1"));
	}
	
	void fun1(){
		ran = true;
	}
}
