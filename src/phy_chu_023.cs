/*
 * Sets up and runs a scene in which four emitters (jiGuangBi2–5) send lines to four entry points
 * (ru_pos[0..3]) and outgoing lines (line2Chu–line5Chu) either converge on tuJiaoDian or spread
 * out from aoJiaoDian. Start configures the shared Lab3D camera and title state, wires the slider
 * and loads the localized labels. The slider moves the emitters, and Update re-aims them and
 * stretches their lines every frame. selecttu and selectao decide which of the two points is
 * active, and that choice picks the branch in Update. A button toggles the scene and room lights
 * together with a material colour.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class phy_chu_023 : MonoBehaviour
{
	public GameObject RuShePos;

	public Transform[] ru_pos;

	public GameObject aojing;

	public GameObject tujing;

	public Transform tuJiaoDian;

	public Transform aoJiaoDian;

	private Transform jiaodian;

	public Transform touJing;

	public Transform labRoomLight;

	public Transform _light;

	public Material redMater;

	public Slider slider;

	public Transform jiGuangBi1;

	public Transform jiGuangBi2;

	public Transform jiGuangBi3;

	public Transform jiGuangBi4;

	public Transform jiGuangBi5;

	public Transform line1Scale;

	public Transform line2Scale;

	public Transform line3Scale;

	public Transform line4Scale;

	public Transform line5Scale;

	public Transform line2Chu;

	public Transform line3Chu;

	public Transform line4Chu;

	public Transform line5Chu;

	public Text lightText;

	public float n;

	public float angel;

	public float scale;

	public Text textHuiJu;

	public Text textKuoSan;

	public Text textUseTu;

	public Text textUseAo;

	private string strLanguage1;

	private string strLanguage2;

	private string strLanguage3;

	private string strLanguage4;
	
	void Start()
	{
		Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.35f, 0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(0f, 0f, 0f, 1f);
        Lab3D.currentSceneName = "phy_chu_023";
		Lab3D.currentSceneTitleName = Uses.UnicodeToUTF8(35424, 8);
        Lab3D.currentSceneNotesName = Uses.UnicodeToUTF8(35458, 8);
		Lab3D.titleNamePY = Uses.UnicodeToUTF8(35544, 8);
        Lab3D.labScene.iniTCamrea(GameObject.Find(Uses.UnicodeToUTF8(1884, 8)).GetComponent<Camera>(), 1);
		// Registered here, so slider moves before Start do not reposition the emitters.
		this.slider.onValueChanged.AddListener(OnSliderValueChange);
		// Must follow the currentSceneName assignment, because ChangeLanguage loads the language
		// table by that name.
		ChangeLanguage();
	}
	
	void Update()
	{
		this.jiGuangBi2.LookAt(this.ru_pos[0].position);
		this.jiGuangBi3.LookAt(this.ru_pos[1].position);
		this.jiGuangBi4.LookAt(this.ru_pos[2].position);
		this.jiGuangBi5.LookAt(this.ru_pos[3].position);
		// The line's z scale is ten times the emitter-to-entry distance, so a gap of 0.3 gives a z
		// scale of 3.
		this.line2Scale.localScale = new Vector3(1f, 1f, 10f * (this.jiGuangBi2.position - this.ru_pos[0].position).magnitude);
		this.line3Scale.localScale = new Vector3(1f, 1f, 10f * (this.jiGuangBi3.position - this.ru_pos[1].position).magnitude);
		this.line4Scale.localScale = new Vector3(1f, 1f, 10f * (this.jiGuangBi4.position - this.ru_pos[2].position).magnitude);
		this.line5Scale.localScale = new Vector3(1f, 1f, 10f * (this.jiGuangBi5.position - this.ru_pos[3].position).magnitude);
		// When tuJiaoDian is active it wins, and aoJiaoDian is only consulted when tuJiaoDian is
		// inactive.
		if (this.tuJiaoDian.gameObject.activeSelf)
		{
			this.line2Chu.LookAt(this.tuJiaoDian);
			this.line3Chu.LookAt(this.tuJiaoDian);
			this.line4Chu.LookAt(this.tuJiaoDian);
			this.line5Chu.LookAt(this.tuJiaoDian);
		}
		else if (this.aoJiaoDian.gameObject.activeSelf)
		{
			// Aims at the mirror image of aoJiaoDian through the entry point, so the line points
			// straight away from it. For example, an entry point at (0,0,0) and aoJiaoDian at
			// (-0.15,0,0) give a target of (0.15,0,0).
			this.line2Chu.LookAt(this.ru_pos[0].position + (this.ru_pos[0].position - this.aoJiaoDian.position));
			this.line3Chu.LookAt(this.ru_pos[1].position + (this.ru_pos[1].position - this.aoJiaoDian.position));
			this.line4Chu.LookAt(this.ru_pos[2].position + (this.ru_pos[2].position - this.aoJiaoDian.position));
			this.line5Chu.LookAt(this.ru_pos[3].position + (this.ru_pos[3].position - this.aoJiaoDian.position));
		}
		// Angle in degrees, from 0 to 180, between world left and the ray from ru_pos[0] to
		// emitter 2. OnSliderValueChange reads the value stored by the latest Update.
		this.angel = Vector3.Angle(Vector3.left, this.jiGuangBi2.position - this.ru_pos[0].position);
		// The focal points are only recomputed while touJing is on layer 8 and Lab3D.mouseState is
		// 1.
		if (this.touJing.gameObject.layer != 8)
		{
			return;
		}
		if (Lab3D.mouseState != 1)
		{
			return;
		}
		if (this.slider.value > 0f)
		{
			// 0.017453292 converts degrees to radians. With scale 0.1 and angel 30°, sin gives
			// 0.5, so aoJiaoDian x is -0.1 and tuJiaoDian x is 0.2. A slider value of zero or less
			// takes the else branch, which gives -0.2 and 0.1.
			this.aoJiaoDian.localPosition = new Vector3(-0.15f + this.scale * Mathf.Sin(this.angel * 0.017453292f), this.aoJiaoDian.position.y, 0f);
			this.tuJiaoDian.localPosition = new Vector3(0.15f + this.scale * Mathf.Sin(this.angel * 0.017453292f), this.tuJiaoDian.position.y, 0f);
		}
		else
		{
			this.aoJiaoDian.localPosition = new Vector3(-0.15f - this.scale * Mathf.Sin(this.angel * 0.017453292f), this.aoJiaoDian.position.y, 0f);
			this.tuJiaoDian.localPosition = new Vector3(0.15f - this.scale * Mathf.Sin(this.angel * 0.017453292f), this.tuJiaoDian.position.y, 0f);
		}
	}
	
	private void LineIn(GameObject Line, Transform Ru, Transform Fan)
	{
		Line.transform.position = Ru.position;
		float num = Vector3.Distance(Ru.position, Fan.position);
		Line.transform.localScale = new Vector3(num * 15f, 1.2f, 1.2f);
		Line.transform.rotation = Quaternion.FromToRotation(Vector3.left, Ru.position - Fan.position);
	}
	

	private void LineLength(GameObject lin, Transform pos)
	{
		float num = Vector3.Distance(lin.transform.position, pos.position);
		lin.transform.localScale = new Vector3((num - 0.273f) / 0.0556f * 0.65f + 3.187f, 1.2f, 1.2f);
	}
	

	public void selecttu()
	{
		this.tuJiaoDian.gameObject.SetActive(true);
		this.aoJiaoDian.gameObject.SetActive(false);
		this.tujing.SetActive(true);
		this.aojing.SetActive(false);
	}

	public void selectao()
	{
		this.aoJiaoDian.gameObject.SetActive(true);
		this.tuJiaoDian.gameObject.SetActive(false);
		this.tujing.SetActive(false);
		this.aojing.SetActive(true);
	}

	public void OnSliderValueChange(float f)
	{
		// Emitters 2/4 start higher at y 0.17 and 3/5 lower at 0.11, and each unit of f moves them
		// 0.015 toward each other. In z, each unit moves them 0.02 toward the centre. At f = 1, y
		// becomes 0.155 and 0.125, and z becomes ±0.01.
		this.jiGuangBi2.position = new Vector3(-0.3f, 0.17f - f * 0.015f, 0.03f - f * 0.02f);
		this.jiGuangBi3.position = new Vector3(-0.3f, 0.11f + f * 0.015f, 0.03f - f * 0.02f);
		this.jiGuangBi4.position = new Vector3(-0.3f, 0.17f - f * 0.015f, -0.03f + f * 0.02f);
		this.jiGuangBi5.position = new Vector3(-0.3f, 0.11f + f * 0.015f, -0.03f + f * 0.02f);
		// Re-aims immediately so the emitters face their entry points in the same frame the slider
		// moves, without waiting for Update.
		this.jiGuangBi2.LookAt(this.ru_pos[0].position);
		this.jiGuangBi3.LookAt(this.ru_pos[1].position);
		this.jiGuangBi4.LookAt(this.ru_pos[2].position);
		this.jiGuangBi5.LookAt(this.ru_pos[3].position);
		Lab3D.isMouseCtrlButton = true;
		if (f > 0f)
		{
			this.aoJiaoDian.localPosition = new Vector3(-0.15f + this.scale * Mathf.Sin(this.angel * 0.017453292f), this.aoJiaoDian.position.y, 0f);
			this.tuJiaoDian.localPosition = new Vector3(0.15f + this.scale * Mathf.Sin(this.angel * 0.017453292f), this.tuJiaoDian.position.y, 0f);
		}
		else
		{
			this.aoJiaoDian.localPosition = new Vector3(-0.15f - this.scale * Mathf.Sin(this.angel * 0.017453292f), this.aoJiaoDian.position.y, 0f);
			this.tuJiaoDian.localPosition = new Vector3(0.15f - this.scale * Mathf.Sin(this.angel * 0.017453292f), this.tuJiaoDian.position.y, 0f);
		}
	}

	public void OnClickCloseLightButton()
	{
        // Looks the room light up by name only while no reference is assigned. If it is not found,
        // it stays null and the checks below skip it.
        if (labRoomLight == null && GameObject.Find(Uses.UnicodeToUTF8(33442, 8)) != null)
        {
            labRoomLight = GameObject.Find(Uses.UnicodeToUTF8(33442, 8)).transform;
        }
        // The current state of _light decides the direction of the toggle. Turning off makes the
        // material fully red at about 0.9 alpha, and turning on dims it to about 0.71 red at about
        // 0.59 alpha.
        if (_light.gameObject.activeSelf)
        {
            _light.gameObject.SetActive(false);
            if (labRoomLight != null)
            {
                labRoomLight.gameObject.SetActive(false);
            }
            redMater.color = new Color(1f, 0f, 0f, 0.9019608f);
            lightText.text = strLanguage1;
        }
        else
        {
            _light.gameObject.SetActive(true);
            if (labRoomLight != null)
            {
                labRoomLight.gameObject.SetActive(true);
            }
            redMater.color = new Color(0.7058824f, 0f, 0f, 0.5882353f);
            lightText.text = strLanguage2;
        }
    }

	public void ChangeLanguage()
	{
		Lab3D.LoadLanguages(Lab3D.currentSceneName);
		this.textHuiJu.text = Lab3D.languagesDic[Uses.UnicodeToUTF8(35562, 8)];
		this.textKuoSan.text = Lab3D.languagesDic[Uses.UnicodeToUTF8(35570, 8)];
		this.textUseTu.text = Lab3D.languagesDic[Uses.UnicodeToUTF8(35578, 8)];
		this.textUseAo.text = Lab3D.languagesDic[Uses.UnicodeToUTF8(35592, 8)];
		this.strLanguage1 = Lab3D.languagesDic[Uses.UnicodeToUTF8(33500, 8)];
		this.strLanguage2 = Lab3D.languagesDic[Uses.UnicodeToUTF8(33492, 8)];
		// Shows strLanguage2, the same label the lights-on branch sets, so the text matches the
		// initial light state.
		this.lightText.text = this.strLanguage2;
	}
}
