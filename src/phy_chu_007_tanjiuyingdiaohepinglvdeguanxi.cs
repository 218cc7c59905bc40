/*
 * Simulates a plucked ruler whose overhang is set by slider sd. valuechange stops audio and
 * tweens, then shifts dot1 and this object left by the slider value. buttonclick derives the swing
 * amplitude, the time per swing and the pitch from the slider. It then chains iTween moves through
 * the oncomplete callback fun, which shrinks each swing by 10% and reverses direction. Update
 * starts a pluck when Lab3D.mouseState is 1 and gmeChiChu is on layer 8.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class phy_chu_007_tanjiuyingdiaohepinglvdeguanxi : MonoBehaviour
{
	public Transform dot1;

	public Transform dot2;

	public Transform dot3;

	public Slider sd;

	public AudioClip theSound;

	private float speed;

	private float fudu = 0.01f;

	private float chushiwizhi;

	private float sdvalue;

	private float dot1chushizhi;

	private float dot2chushizhi;

	private float dot3chushizhi;

	private float dot4chushizhi;

	private Vector3 initPosition;

	private bool zhengdong;

	private float dir = 1f;

	private float tmp;

	private float suaijian;

	public GameObject gmeChiChu;

	private bool isFirstFrameDown = false;

	public Text textBtn1;

	public Text textBtn2;
	private void Start()
	{
		chushiwizhi = base.transform.position.y;
		dot1chushizhi = dot1.position.x;
		dot2chushizhi = dot2.position.x;
		dot3chushizhi = dot3.position.x;
		dot4chushizhi = base.transform.position.x;
		initPosition = base.gameObject.transform.position;
		Lab3D.labScene.initCameraPosition1 = Lab3D.labScene.initPosition1Value;
		Lab3D.labScene.initLookAtPosition1 = Lab3D.labScene.initLookAtPosition1Value;
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(64f / 204f, 0.3137255f, 0.3137255f, 1f);
		Lab3D.currentSceneName = "phy_chu_007_tanjiuyingdiaohepinglvdeguanxi";
		Lab3D.currentSceneTitleName = "8.7探究影响调和音高的因素";
		Lab3D.currentSceneNotesName = "探究影响调和音高的因素";
		Lab3D.titleNamePY = "转换";
		Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera").GetComponent<Camera>(), 1);
		ChangeLanguage();
	}

	private void Update()
	{
		if (Lab3D.mouseState == 1)
		{
			if(gmeChiChu.layer == 8)
			{
				buttonclick();
				ShowLine.UseObj = null;
				// Returning the layer to 0 makes one flag trigger just one pluck.
				gmeChiChu.layer = 0;
			}
		}
	}

	public void buttonclick()
	{
		// Worked example: with sd.value 0.05, sdvalue is -0.05 and fudu is 0.0175. speed is
		// Clamp(3, 2, 6) = 3 seconds per swing, and pitch is 0.8.
		sdvalue = 0f - sd.value;
		fudu = 0.01f - sdvalue * 0.15f;
		// The ruler is pulled down by fudu first, so the first tween, with dir at 1, is a full
		// swing to the other side.
		base.transform.position = new Vector3(base.transform.position.x, chushiwizhi - fudu, base.transform.position.z);
		speed = Mathf.Clamp((0.05f - sdvalue) * 30f, 2f, 6f);
		iTween.MoveTo(base.gameObject, iTween.Hash("path", new Vector3(base.transform.position.x, dir * fudu + chushiwizhi, base.transform.position.z), "time", speed, "delay", 0.01f, "easetype", iTween.EaseType.linear, "oncomplete", "fun"));
		base.GetComponent<AudioSource>().pitch = 1.8f + sdvalue * 20f;
		base.GetComponent<AudioSource>().PlayOneShot(theSound);
	}

	private void fun()
	{
		fudu *= 0.9f;
		dir = 0f - dir;
		// Starting from 0.0175, the 0.9 decay needs about 71 swings to drop below 1e-5. The chain
		// then ends wherever the last swing left the object.
		if (fudu < 1E-05f)
		{
			return;
		}
		iTween.MoveTo(base.gameObject, iTween.Hash("path", new Vector3(base.transform.position.x, dir * fudu + chushiwizhi, base.transform.position.z), "time", speed, "delay", 0.01f, "easetype", iTween.EaseType.linear, "oncomplete", "fun"));
	}

	public void valuechange()
	{
		base.GetComponent<AudioSource>().Stop();
		iTween.Stop();
		// Restoring the saved position first keeps repeated slider changes from adding up.
		base.gameObject.transform.position = initPosition;
		sdvalue = sd.value;
		dot1.position = new Vector3(dot1chushizhi - sdvalue, dot1.position.y, dot1.position.z);
		base.transform.position = new Vector3(dot4chushizhi - sdvalue, base.transform.position.y, base.transform.position.z);
	}

	public void ChangeLanguage()
	{
		Lab3D.LoadLanguages(Lab3D.currentSceneName);
		textBtn1.text = Lab3D.languagesDic["begin"];
		textBtn2.text = Lab3D.languagesDic["controller"];
	}
}
