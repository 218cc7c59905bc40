/*
 * Simulates ice melting as a thermometer rises, using kedu's y scale as the temperature store.
 * Pressing buttonclick sets b, and from then on Update moves the scale, derives WenDu from it and
 * plots samples on a LineRenderer. While the reading is exactly 0, it grows a water shader float,
 * shrinks the ice and moves the water marker. buttonclick2 resets everything by reloading the
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class tanjiubingderonghuatedian : MonoBehaviour
{
	Vector3 yskedu, ysscale;
	public Vector3[] yspos;
	public float WenDu;

	public float f1;

	public float f2;

	public Transform[] ices;

	public Transform shui;

	public Transform ShuiWei;

	private float speed;

	private bool isstart;

	private float tmpt;

	private int icount;

	private float iceScaley;

	public Transform kedu;

	public Transform yuandian;

	public LineRenderer lr;

	private bool b;

	private bool isRongHua;

	private float ysheight;

	private float ss;

	private bool IsShowIce;

	public float dTime;

	private float scaley;

	public GameObject gmeCanvasRawImage;

	public GameObject gmeRawImageFollow;

	private GameObject gmeImage;

	private void Start()
	{
		lr = yuandian.GetComponent<LineRenderer>();
		lr.SetWidth(0.003f, 0.003f);
		yskedu = kedu.localScale;
		ysheight = shui.GetComponent<Renderer>().material.GetFloat(EncryptedStrings.Get(28004));
		ysscale = ices[0].localScale;
		// yspos must have at least as many slots as ices.
		for (int i = 0; i < ices.Length; i++)
		{
			yspos[i] = ices[i].position;
		}
		Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.44f, -0.81f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.35f, 0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.currentSceneName = EncryptedStrings.Get(15790);
		Lab3D.currentSceneTitleName = EncryptedStrings.Get(47278);
		Lab3D.currentSceneNotesName = EncryptedStrings.Get(47298);
		Lab3D.titleNamePY = EncryptedStrings.Get(47384);
		gmeImage = gmeCanvasRawImage.transform.GetChild(0).gameObject;
		gmeImage.transform.localPosition = new Vector3(30f, 0f, 0f);
		gmeImage.transform.localScale = Vector3.one;
	}

	private void Update()
	{
		// Once WenDu exceeds 5, all work stops, including the canvas follow at the end.
		if (WenDu > 5f)
		{
			return;
		}
		// A scale of 3.78 reads (3.78 - 3.7) / 0.08 = 1.0, and the next two lines round it to two
		// decimals.
		WenDu = (kedu.localScale.y - 3.7f) / 0.08f;
		WenDu = (int)Mathf.Round(WenDu * 100f);
		WenDu /= 100f;
		if (b)
		{
			if (WenDu == 0f)
			{
				float startHeight = shui.GetComponent<Renderer>().material.GetFloat(EncryptedStrings.Get(28004));
				// ss rises by 1 every 4.5 seconds, clamped to 2, and drives both the shader value
				// and the ice release steps below.
				ss += Time.deltaTime / 4.5f;
				ss = Mathf.Clamp(ss, 0f, 2f);
				shui.GetComponent<Renderer>().material.SetFloat(EncryptedStrings.Get(28004), ss);
				Transform[] iceList = ices;
				for (int index = 0; index < iceList.Length; index++)
				{
					Transform ice = iceList[index];
					Vector3 iceScale = ice.localScale;
					if (iceScale.x > f1)
					{
						// Each ice piece loses f1 of scale per second and is hidden once its scale
						// is no longer above f1.
						float size = ice.localScale.x - f1 * Time.deltaTime;
						ice.localScale = new Vector3(size, size, size);
						Vector3 icePosition = ice.position;
						if (icePosition.y < 0.21)
						{
							// Moves the marker 20% of the way from the current shader height
							// toward ss + 0.2 for low ice, or ss + 0.1 otherwise.
							ShuiWei.localPosition = new Vector3(0.29f, 0f, Mathf.Lerp(startHeight, ss + 0.2f, 0.2f));
						}
						else
						{
							ShuiWei.localPosition = new Vector3(0.29f, 0f, Mathf.Lerp(startHeight, ss + 0.1f, 0.2f));
						}
					}
					else
					{
						ice.gameObject.SetActive(false);
						IsShowIce = false;
					}
					// Ice is handed to physics after ss passes 0.5; past 0.79 the marker hides and
					// visible ice is placed below its level without gravity.
					if (ss > 0.5f && ice.GetComponent<Rigidbody>().isKinematic)
					{
						ice.GetComponent<Rigidbody>().isKinematic = false;
					}
					else if (ss > 0.79f && ice.gameObject.activeSelf)
					{
						ShuiWei.gameObject.SetActive(false);
						ice.transform.localPosition = new Vector3(ice.transform.position.x, ShuiWei.transform.position.y - ice.transform.localScale.y, ice.transform.position.z);
						ice.GetComponent<Rigidbody>().useGravity = false;
					}
				}
			}
			if (WenDu > -0.5f && WenDu < 0f)
			{
				// Readings within 0.5 of zero are steered by the scale's distance from 3.7. For
				// example, a scale of 3.68 climbs toward 3.7.
				scaley = kedu.localScale.y + (3.7f - kedu.localScale.y) * Time.deltaTime;
			}
			else if (WenDu > 0f && WenDu < 0.5f)
			{
				scaley = kedu.localScale.y + (kedu.localScale.y - 3.699f) * Time.deltaTime;
			}
			else if (WenDu != 0f)
			{
				scaley = kedu.localScale.y + speed * dTime * Time.deltaTime;
			}
			else if (IsShowIce)
			{
				// While ice is shown, the scale is held at 3.7, so the reading stays 0 until every
				// piece has melted.
				scaley = 3.7f;
			}
			else
			{
				scaley = kedu.localScale.y + (kedu.localScale.y - 3.699f) * Time.deltaTime;
			}
			kedu.localScale = new Vector3(kedu.localScale.x, scaley, kedu.localScale.z);
			// Here a different divisor is used: heating stops once (y - 3.7) / 0.0655 exceeds 20,
			// that is, above about 5.01.
			if ((kedu.localScale.y - 3.7f) / 0.0655f > 20f)
			{
				b = false;
			}
			tmpt += Time.deltaTime;
			// One graph point is taken every 0.5 seconds. The x spacing is 0.00472 per point and y
			// is 0.03949 per unit of temperature.
			if (tmpt > 0.5f)
			{
				tmpt = 0f;
				icount++;
				if (icount < 80)
				{
					float temperature = (kedu.localScale.y - 3.7f) / 0.0655f;
					lr.SetVertexCount(icount);
					lr.SetPosition(icount - 1, new Vector3(0.00118f * (icount - 1) * 4f, 0.00359f * temperature * 11f, 0f));
					if (icount % 16 == 0)
					{
						// Integer division gives whole steps, so icount 32 shows "2".
						float minutes = 1f * (icount / 16);
						TiShiCtrl.instance.TiShiMessageSet(minutes.ToString() + EncryptedStrings.Get(47404));
					}
				}
			}
		}
		gmeCanvasRawImage.transform.position = new Vector3(gmeCanvasRawImage.transform.position.x, gmeRawImageFollow.transform.position.y, gmeCanvasRawImage.transform.position.z);
	}

	public void buttonclick()
	{
		// Further clicks are ignored while the run is active.
		if (b)
		{
			return;
		}
		b = true;
		TiShiCtrl.instance.TiShiMessageSet(EncryptedStrings.Get(47428));
	}

	public void buttonclick2()
	{
		// Tweens are stopped before reloading, so none keep running during the scene reset.
		iTween.Stop();
		Scene activeScene = SceneManager.GetActiveScene();
		SceneManager.LoadScene(activeScene.name);
	}
}
