/*
 * Simulates heating with a match, flame, bubbles and melting ice, driven by one growing scale
 * value. buttonclick shows the match and tweens it to a fixed point. Once Update sees it there, it
 * sets b, starts the flame and bubble particles and hides the match. From then on, Update grows
 * kedu's y scale in timed steps and derives fWenDu from it. fWenDu then drives the ice size, the
 * shui material value, the ShuiWei position, the LineRenderer plot and the bubble emission.
 * LateUpdate resizes new bubbles from fWenDu, and buttonclick2 reloads the scene to reset
 * everything.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class tanjiulazhuderonghuatedian : MonoBehaviour
{
	Vector3 yskedu, ysscale, initHuoChaiPosition;
	public Vector3[] yspos;
	public Transform[] ices;

	public Transform shui;

	public ParticleSystem qipao;

	public ParticleSystem huomiao;

	public float speed1;

	public float speed2;

	public Transform ShuiWei;

	private float f2;

	private float speed;

	private bool isstart;

	private float KeDuP;

	private float LineP;

	private int icount;

	private float maxscaley;

	public float fWenDu;

	private float feiTeng;

	public Transform kedu;

	public Transform yuandian;

	public LineRenderer lr;

	public GameObject gmeHuoChai;

	private bool b;

	private float ysheight;

	private float lastd;

	private float delt;

	private bool isFirstUpdate;

	private float Lerp_Height;

	private float Max_Height;

	public GameObject gmeCanvasRawImage;

	public GameObject gmeRawImageFollow;

	private GameObject gmeImage;

	private void Start()
	{
		huomiao.Stop();
		lr = yuandian.GetComponent<LineRenderer>();
		lr.SetWidth(0.002f, 0.002f);
		yskedu = kedu.localScale;
		// Records the material float before heating starts; Update later overwrites the same
		// property while fWenDu is between 45 and 52.
		ysheight = shui.GetComponent<Renderer>().material.GetFloat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28004));
		ysscale = ices[0].localScale;
		for (int i = 0; i < ices.Length; i++)
		{
			// yspos must be at least as long as ices, or this indexing throws.
			yspos[i] = ices[i].position;
		}
		initHuoChaiPosition = gmeHuoChai.transform.position;
		gmeHuoChai.SetActive(false);
		Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.44f, -0.81f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.35f, 0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.currentSceneName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15910);
		Lab3D.currentSceneTitleName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47452);
		Lab3D.currentSceneNotesName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47474);
		Lab3D.titleNamePY = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47560);
		Lab3D.labScene.iniTCamrea(GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1884)).GetComponent<Camera>(), 1);
		gmeImage = gmeCanvasRawImage.transform.GetChild(0).gameObject;
		gmeImage.transform.localPosition = new Vector3(30f, 0f, 0f);
		gmeImage.transform.localScale = Vector3.one;
	}

	private void LateUpdate()
	{
		ParticleSystem.Particle[] array = new ParticleSystem.Particle[qipao.particleCount];
		int num = qipao.GetParticles(array);
		// Within 2 degrees of feiTeng, bubbles get a random size from 0.0015 to 0.0024; below 40
		// degrees the size is left unchanged.
		if (fWenDu >= feiTeng - 2f)
		{
			qipao.startSize = 0.0015f + Random.Range(0, 10) / 10000f;
		}
		else if (fWenDu >= 40f)
		{
			qipao.startSize = 0.0003f * fWenDu / 98f + (0.0005f * fWenDu / 98f - qipao.startLifetime * 0.0002f);
		}
		qipao.SetParticles(array, num);
	}

	private void Update()
	{
		// The 0.001 tolerance target equals the iTween destination in buttonclick, so heating
		// starts only when the match arrives; b keeps this from firing twice.
		if (!b && Vector3.Distance(gmeHuoChai.transform.position, new Vector3(-0.2023f, 0.136f, 0f)) < 0.001f)
		{
			b = true;
			huomiao.Play();
			qipao.Play();
			gmeHuoChai.SetActive(false);
		}
		if (b)
		{
			float num = 0f;
			KeDuP += Time.deltaTime;
			LineP += Time.deltaTime;
			// The scale is stepped about every 0.2 s, with the elapsed KeDuP as the multiplier,
			// and KeDuP resets afterwards.
			if (KeDuP > 0.2f)
			{
				Vector3 localScale = kedu.localScale;
				if (fWenDu > 45f && fWenDu <= 52f)
				{
					if (fWenDu < 48f)
					{
						// Below 48 degrees the step shrinks as y nears 7.12; from 48 it grows as y
						// moves above 6.65.
						num = localScale.y + speed * (7.12f - localScale.y) * KeDuP * 0.5f;
					}
					else
					{
						num = localScale.y + speed * (localScale.y - 6.65f) * KeDuP * 0.7f;
					}
				}
				else if (fWenDu > 45f && fWenDu <= 99f)
				{
					num = localScale.y + speed * 0.6f * KeDuP;
				}
				else
				{
					num = localScale.y + speed * (7.2f - localScale.y) * KeDuP * 0.5f;
				}
				// Once y reaches maxscaley it is pinned there and stops rising.
				if (kedu.localScale.y >= maxscaley)
				{
					kedu.localScale = new Vector3(kedu.localScale.x, maxscaley, kedu.localScale.z);
				}
				else
				{
					kedu.localScale = new Vector3(kedu.localScale.x, num, kedu.localScale.z);
				}
				KeDuP = 0f;
			}
			// A point is added every 0.5 s while fWenDu is below 67; at 20 degrees its y is
			// 0.0072*20-0.073 = 0.071.
			if (LineP > 0.5f && fWenDu < 67f)
			{
				LineP = 0f;
				icount++;
				if (icount < 320)
				{
					lr.SetVertexCount(icount);
					lr.SetPosition(icount - 1, new Vector3(0.00118f * (icount - 1), 0.0072f * fWenDu - 0.073f, 0f));
					// Every 30 points, or about 15 s, a message is shown, prefixed with icount/30.
					if (icount % 30 == 0)
					{
						TiShiCtrl.instance.TiShiMessageSet(icount / 30 + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47404));
					}
				}
			}
			if (fWenDu > 45f && fWenDu < 52f)
			{
				Transform[] array = ices;
				foreach (Transform transform in array)
				{
					// At 48 degrees each side is 4/700 ≈ 0.0057; past about 48.15 it drops under
					// 0.0055 and physics takes over the ice.
					transform.localScale = new Vector3((52f - fWenDu) / 700f, (52f - fWenDu) / 700f, (52f - fWenDu) / 700f);
					if (transform.localScale.x < 0.0055f)
					{
						transform.GetComponent<Rigidbody>().isKinematic = false;
					}
				}
				Lerp_Height = shui.GetComponent<Renderer>().material.GetFloat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28004));
				// The value runs from 0 at 45 degrees to 2 at 52.
				shui.GetComponent<Renderer>().material.SetFloat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28004), (2f * fWenDu - 90f) / 7f);
				ShuiWei.localPosition = new Vector3(0f, 0f, Mathf.Lerp(Lerp_Height, -3.25f * Max_Height * (45f / fWenDu - 1f) + 0.09f, 0.1f));
			}
			// The condition means y > 6.965, so the rate starts at 0 there and reaches 300 at y =
			// 12.205.
			if ((kedu.localScale.y - 5f) / 0.0655f > 30f)
			{
				qipao.emissionRate = 300f * (kedu.localScale.y - 6.965f) / 5.24f;
			}
			// A y of 5 maps to 20 degrees and 10.27 to 100; feiTeng applies the same mapping to
			// maxscaley.
			fWenDu = 20f + (kedu.localScale.y - 5f) / 5.2700005f * 80f;
			feiTeng = 20f + (maxscaley - 5f) / 5.2700005f * 80f;
		}
		// Only y follows gmeRawImageFollow; x and z stay put.
		gmeCanvasRawImage.transform.position = new Vector3(gmeCanvasRawImage.transform.position.x, gmeRawImageFollow.transform.position.y, gmeCanvasRawImage.transform.position.z);
	}

	public void buttonclick()
	{
		if (b)
		{
			return;
		}
		gmeHuoChai.SetActive(true);
		iTween.MoveTo(gmeHuoChai, new Vector3(-0.2023f, 0.136f, 0f), 1f);
		TiShiCtrl.instance.TiShiMessageSet(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47428));
	}

	public void buttonclick2()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
}
