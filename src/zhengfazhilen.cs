/*
 * Moves a scale readout toward a target each frame, swings shanzi and keeps a canvas level with
 * gmeFollow. Start sets shared Lab3D scene and camera values before ChangeLanguage reads them.
 * OnTriggerExit sets jiujing, which picks the target and rate until Update reaches that target and
 * clears the flag.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using JLSGUbWRWlHBPFk832;

public class zhengfazhilen : MonoBehaviour
{
    public Transform shuizhu, kedu, shanzi;
    public float lenshuiwendu, changwen, dangqianwendu, speed, zhengfa, shanshanzishudu;
    public bool jiujing;

    Quaternion ff, tt;
    float dir;


	GameObject gmeObjMain;
	LabObject labObj;
	public GameObject gmeFollow;
	public GameObject gmeCanvasShow;

	public Text textBtnReset;

    // Start is called before the first frame update
    void Start()
    {
		Lab3D.labScene.backGroundColor1 = new Color(80f / 255, 80f / 255, 80f / 255, 1f);
		Lab3D.currentSceneName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16076);

		Lab3D.titleNamePY = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37438);

		Lab3D.labScene.iniTCamrea(GameObject.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1884)).GetComponent<Camera> () , 1);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value	;

		Lab3D.labScene.initLookAtPosition1 = new Vector3( -0f,0.25f,0f);

		Lab3D.labScene.initCameraPosition1 = new Vector3( -0f, 0.45f, -0.8f);

		Lab3D.currentSceneTitleName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37340) ;
		Lab3D.currentSceneNotesName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37352) ;


		// Runs last because it loads texts for the currentSceneName set above.
		ChangeLanguage ();
    }

    // Update is called once per frame
    void Update()
    {
		if (jiujing)
		{
			dangqianwendu = lenshuiwendu;
			// The faster 0.6 rate applies only while x lies strictly between 0 and 0.1, the same
			// band in which shanzi swings.
			zhengfa = (transform.position.x > 0 && transform.position.x < .1f) ? 0.6f : 0.05f;
		}
		else
		{
			dangqianwendu = changwen;
			zhengfa = 0.05f;
		}

		if (kedu.localScale.y <= dangqianwendu)
		{
			speed = zhengfa;
		}
		else
		{
			speed = -zhengfa;
		}

		// With y 0.5, target 0.3, rate 0.05 and deltaTime 0.02, speed is -0.05, so height becomes
		// 0.499.
		float height = kedu.localScale.y + speed * Time.deltaTime;

		// Clamping stops overshoot, and either clamp clears jiujing, so later frames target
		// changwen.
		if (speed > 0)
		{
			if (height >= dangqianwendu)
			{
				height = dangqianwendu;
				jiujing = false;
			}
		}
		else if (height < dangqianwendu)
		{
			height = dangqianwendu;
			jiujing = false;
		}

		kedu.localScale = new Vector3(kedu.localScale.x, height, kedu.localScale.z);

		if (transform.position.x > 0 && transform.position.x < .1f)
		{
			// eulerAngles.z lies in 0 to 360, so reversing above 300 and below 240 keeps the swing
			// in that band.
			if (shanzi.rotation.eulerAngles.z > 300)
			{
				dir = -1;
			}
			else if (shanzi.rotation.eulerAngles.z < 240)
			{
				dir = 1;
			}

			shanzi.Rotate(new Vector3(0, 0, dir * Time.deltaTime * shanshanzishudu));
		}

		// Only y follows gmeFollow; x and z keep their current values.
		gmeCanvasShow.transform.position = new Vector3(gmeCanvasShow.transform.position.x,
			gmeFollow.transform.position.y, gmeCanvasShow.transform.position.z);
    }

	private void OnTriggerExit(Collider other)
	{
		if (other.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36710))
		{
            jiujing = true;
        }
	}

	public void Again()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);

	}


	public void ChangeLanguage(){
		Lab3D.LoadLanguages (Lab3D.currentSceneName);
		textBtnReset.text = Lab3D.languagesDic[sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30782)];
	}
}
