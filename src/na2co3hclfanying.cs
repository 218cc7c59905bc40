/*
 * Animates a chain of steps, each started by the iTween completion callback named in the previous
 * step's "oncomplete". qufenmo tilts shiguan, and qfm1 to qfm7 then move gaizi, yaoshi and the
 * powder objects in turn; qfm7 also puts yaoshi back in its saved pose and sets b. quyansuan does
 * nothing until b is set; its djft1 starts both particle systems, and Update then raises the
 * "_HeightMap" value and lowers the emission rate frame by frame.
 */
using UnityEngine;

public partial class na2co3hclfanying : MonoBehaviour {
	public GameObject shiguan;

	public GameObject yaoshi;

	public GameObject gaizi;

	public GameObject yaoshifenmo;

	public GameObject shiguanfenmo;

	public Transform dg_fengtai;

	public Transform shihuishui;

	public ParticleSystem psfentai;

	public ParticleSystem psshihuishui;

	private bool b;

	private bool b1;

	private bool b2;

	private Quaternion ysyaoshiro;

	private Vector3 ysyaoshi;

	private Vector3 ysshiguan;

	private Quaternion ysshiguanro;

	private void Start()
	{
		// Start saves these poses so that qfm7 can put yaoshi back where it began.
		ysyaoshi = yaoshi.transform.position;
		ysyaoshiro = yaoshi.transform.rotation;
		ysshiguan = shiguan.transform.position;
		ysshiguanro = shiguan.transform.rotation;
	}

	private void Update()
	{
		if (b1)
		{
			float num = shihuishui.GetComponent<Renderer>().material.GetFloat("_HeightMap");
			// Grows by 0.01 per second, so starting from 0 it reaches the 0.0225 cap after 2.25
			// seconds.
			num += Time.deltaTime * 0.01f;
			if (num >= 0.0225f)
			{
				num = 0.0225f;
				b1 = false;
				iTween.MoveTo(dg_fengtai.gameObject, iTween.Hash("path", iTweenPath.GetPath("na2co3hclfanying/dgfengtai5"), "time", 2f, "oncomplete", "djshs2", "oncompletetarget", base.gameObject));
				shiguanfenmo.SetActive(false);
			}
			shihuishui.GetComponent<Renderer>().material.SetFloat("_HeightMap", num);
		}
		if (b2)
		{
			// Emission falls by 5 per second, so from 30 it reaches 0 in 6 seconds. Restoring 30
			// afterwards lets the next activation start at that rate again.
			psshihuishui.emissionRate -= Time.deltaTime * 5f;
			if (psshihuishui.emissionRate <= 0f)
			{
				b2 = false;
				psshihuishui.emissionRate = 30f;
				psshihuishui.gameObject.SetActive(false);
			}
		}
	}

	public void qufenmo()
	{
		iTween.RotateTo(shiguan, iTween.Hash("rotation", new Vector3(0f, 0f, -75f), "time", 1f, "oncomplete", "qfm1", "oncompletetarget", base.gameObject));
	}

	private void qfm1()
	{
		// The rotation and the path move start together, so gaizi turns while it travels; only the
		// move's completion carries the chain on to qfm2.
		iTween.RotateTo(gaizi, new Vector3(180f, 0f, 0f), 2f);
		iTween.MoveTo(gaizi, iTween.Hash("path", iTweenPath.GetPath("chengqingshihuishuitianjiafentairongye/dgfengtai2"), "time", 2f, "oncomplete", "qfm2", "oncompletetarget", base.gameObject));
	}

	private void qfm2()
	{
		yaoshi.SetActive(true);
		// Keeps x and z, and changes only the height, to 0.057.
		iTween.MoveTo(yaoshi, iTween.Hash("position", new Vector3(yaoshi.transform.position.x, 0.057f, yaoshi.transform.position.z), "time", 2f, "oncomplete", "qfm3", "oncompletetarget", base.gameObject));
	}

	private void qfm3()
	{
		yaoshifenmo.SetActive(true);
		iTween.MoveTo(yaoshi, iTween.Hash("position", new Vector3(yaoshi.transform.position.x, 0.152f, yaoshi.transform.position.z), "time", 0.2f, "oncomplete", "qfm4", "oncompletetarget", base.gameObject, "easetype", iTween.EaseType.linear));
	}

	private void qfm4()
	{
		iTween.RotateTo(yaoshi, iTween.Hash("rotation", new Vector3(0f, 180f, 15f), "time", 0.2f, "oncomplete", "qfm5", "oncompletetarget", base.gameObject));
	}

	private void qfm5()
	{
		iTween.MoveTo(yaoshi, iTween.Hash("path", iTweenPath.GetPath("chengqingshihuishuitianjiafentairongye/dgshihuishui2"), "time", 2f, "oncomplete", "qfm6", "oncompletetarget", base.gameObject));
	}

	private void qfm6()
	{
		// Parenting makes yaoshi follow shiguan while shiguan turns back upright in the next
		// tween.
		yaoshi.transform.parent = shiguan.transform;
		iTween.RotateTo(shiguan, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 0.2f, "oncomplete", "qfm7", "oncompletetarget", base.gameObject));
	}

	private void qfm7()
	{
		yaoshifenmo.SetActive(false);
		shiguanfenmo.SetActive(true);
		yaoshi.SetActive(false);
		// Detached before its saved world rotation and position are restored, so shiguan's
		// transform no longer moves it.
		yaoshi.transform.parent = null;
		yaoshi.transform.rotation = ysyaoshiro;
		yaoshi.transform.position = ysyaoshi;
		iTween.RotateTo(gaizi, new Vector3(0f, 0f, 0f), 2f);
		iTween.MoveTo(gaizi, iTween.Hash("path", iTweenPath.GetPath("na2co3hclfanying/gaizi3"), "time", 2f));
		b = true;
	}

	public void quyansuan()
	{
		if (b)
		{
			iTween.MoveTo(dg_fengtai.gameObject, iTween.Hash("path", iTweenPath.GetPath("na2co3hclfanying/dgfengtai4"), "time", 2f, "oncomplete", "djft1", "oncompletetarget", base.gameObject));
		}
	}

	private void djft1()
	{
		psfentai.gameObject.SetActive(true);
		psshihuishui.gameObject.SetActive(true);
		psfentai.Stop();
		psfentai.Play();
		b1 = true;
		// Both flags are set together, so the height change and the emission fade run at the same
		// time in Update.
		b2 = true;
	}
}
