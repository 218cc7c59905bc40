/*
 * Runs a two-stage animation that is chained through iTween completion callbacks named in the
 * "oncomplete" strings. tjshihuishui moves dg_shihuishui along a path; djshs1 then starts
 * psshihuishui, and Update raises the material's "_HeightMap" up to 2.5, moves the object on and
 * lets djshs2 set b2. tjfengtai acts only after b2 is set: it moves dg_fengtai, djft1 starts
 * psfentai, and Update starts a colour tween whose end, djft2, hides the particles and moves
 * dg_fengtai away.
 */
using UnityEngine;

public class chengqingshihuishuitianjiafentairongye : MonoBehaviour {
	public Transform dg_fengtai;

	public Transform dg_shihuishui;

	public Transform shihuishui;

	public ParticleSystem psfentai;

	public ParticleSystem psshihuishui;

	private bool b1;

	private bool b2;

	private bool b3;

	private void Start()
	{
	}

	private void Update()
	{
		if (b1)
		{
			float num = shihuishui.GetComponent<Renderer>().material.GetFloat("_HeightMap");
			// Rises by 0.75 per second, so starting from 0 it reaches the 2.5 cap in about 3.3
			// seconds.
			num += Time.deltaTime * 0.75f;
			if (num >= 2.5f)
			{
				num = 2.5f;
				// Clearing b1 inside this branch makes the next path move and the particle
				// shutdown happen only once.
				b1 = false;
				iTween.MoveTo(dg_shihuishui.gameObject, iTween.Hash("path", iTweenPath.GetPath("chengqingshihuishuitianjiafentairongye/dgshihuishui3"), "time", 2f, "oncomplete", "djshs2", "oncompletetarget", base.gameObject));
				psshihuishui.gameObject.SetActive(false);
			}
			shihuishui.GetComponent<Renderer>().material.SetFloat("_HeightMap", num);
		}
		if (b3)
		{
			iTween.ColorTo(shihuishui.gameObject, iTween.Hash("color", new Color(1f, 0.3f, 0.3f, 0.7f), "time", 3f, "oncomplete", "djft2", "oncompletetarget", base.gameObject));
			// Cleared at once so the colour tween starts a single time instead of every frame.
			b3 = false;
		}
	}

	public void tjshihuishui()
	{
		iTween.MoveTo(dg_shihuishui.gameObject, iTween.Hash("path", iTweenPath.GetPath("chengqingshihuishuitianjiafentairongye/dgshihuishui2"), "time", 2f, "oncomplete", "djshs1", "oncompletetarget", base.gameObject));
	}

	private void djshs1()
	{
		psshihuishui.gameObject.SetActive(true);
		psshihuishui.Stop();
		psshihuishui.Play();
		b1 = true;
	}

	private void djshs2()
	{
		b2 = true;
	}

	public void tjfengtai()
	{
		if (b2)
		{
			iTween.MoveTo(dg_fengtai.gameObject, iTween.Hash("path", iTweenPath.GetPath("chengqingshihuishuitianjiafentairongye/dgfengtai2"), "time", 2f, "oncomplete", "djft1", "oncompletetarget", base.gameObject));
		}
	}

	private void djft1()
	{
		psfentai.gameObject.SetActive(true);
		psfentai.Stop();
		psfentai.Play();
		b3 = true;
	}

	private void djft2()
	{
		psfentai.gameObject.SetActive(false);
		iTween.MoveTo(dg_fengtai.gameObject, iTween.Hash("path", iTweenPath.GetPath("chengqingshihuishuitianjiafentairongye/dgfengtai3"), "time", 2f));
	}
}
