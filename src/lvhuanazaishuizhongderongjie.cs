/*
 * Animates adding salt to water and stirring, with the water poured in first. jiashui runs once:
 * it adds 15 to ml and shows the beaker. Update then polls every frame until shaobeishui carries
 * the tag water, meanwhile tagging it OverRL and raising the liquid's _LUIStrength toward -0.007.
 * Once the tag is water, it hides the beaker and calls jiayan1 directly, which shrinks tang to yan
 * minus ml/5*0.018 and runs six rod passes.
 */
using UnityEngine;

public class lvhuanazaishuizhongderongjie : MonoBehaviour
{
	public Transform yaoshao;
	public GameObject daoyan;
	public GameObject daoshui;
	public GameObject shaobei;
	public GameObject shaobeishui;
	public GameObject tang;
	public GameObject bolibang;
	public Transform yeti;
	float rongjie;
	float ml;
	float yan;
	/// <summary>
	/// b keeps Update polling for the water tag; bb makes jiashui a one-time call.
	/// </summary>
	bool b = false;
	bool bb = false;
	int count = 0;

	// Use this for initialization
	void Start ()
	{
		yeti.GetComponent<Renderer> ().material.SetFloat ("_LUIStrength", -0.022f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!b) 
		{
			return;
		}
		//倒入水
		if (shaobeishui.CompareTag ("water")) 
		{
			shaobei.SetActive (false);
			daoshui.SetActive (false);
			jiayan1 ();
			Debug.Log (b);
			b = false;
		}
		else 
		{
			// Until the tag reads water, it is set to OverRL on every polling frame.
			shaobeishui.tag = "OverRL";
			// Example: starting at -0.022 and rising by 0.01 per second, it reaches the -0.007 cap
			// after 1.5 s.
			float fuhao = yeti.GetComponent<Renderer> ().material.GetFloat ("_LUIStrength") + Time.deltaTime * 0.01f;
			if (fuhao > -0.007f)
			{
				fuhao = -0.007f;
			}
			yeti.GetComponent<Renderer> ().material.SetFloat ("_LUIStrength", fuhao);
		}
	}

	public void jiayan()
	{
		// The only guard here is the 0.07 limit; no flag blocks a second call during the
		// animation.
		if (rongjie >= 0.07f)
		{
			return;
		}
		yaoshao.gameObject.SetActive (true);
		tang.SetActive (true);
		iTween.RotateTo (yaoshao.gameObject, iTween.Hash ("rotation", new Vector3 (90, 180, 0), "time", 1f, "oncomplete", "jiayan1", "oncompletetarget", base.gameObject));
		Vector3 v = Vector3.zero;
		yan += 0.05f;
		if (rongjie > 0)
		{
			v = new Vector3 (rongjie, rongjie, rongjie);
			tang.transform.localScale = new Vector3 (rongjie + 0.05f, rongjie + 0.05f, rongjie + 0.05f);
		} 
		else 
		{
			tang.transform.localScale = new Vector3 (0.05f, 0.05f, 0.05f);
		}
		iTween.ScaleFrom (tang, iTween.Hash ("scale", v, "time", 0.2f, "easetype", iTween.EaseType.linear, "delay", 0.2f));
		daoyan.SetActive (true);
	}

	void fun()
	{
		count++;
		// After the sixth pass the chain simply stops; nothing is reset.
		if (count < 6)
		{
			iTween.MoveTo (bolibang, iTween.Hash ("path", iTweenPath.GetPath ("lubo"), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "fun", "oncompletetarget", base.gameObject));
		}
	}

	void jiayan1()
	{
		yaoshao.gameObject.SetActive (false);
		daoyan.gameObject.SetActive (false);
		yaoshao.transform.rotation = Quaternion.Euler (0, 180, 0);
		Vector3 scale = Vector3.zero;
		// With ml at 15 this is yan - 0.054, so a single 0.05 helping dissolves fully and tang is
		// scaled to zero.
		rongjie = yan - ml / 5 * 0.018f;
		if (rongjie >= 0) 
		{
			scale = new Vector3 (rongjie, rongjie, rongjie);
		}
		count = 0;
		iTween.ScaleTo (tang, iTween.Hash ("scale", scale, "time", 3f, "easetype", iTween.EaseType.linear, "oncomplete", "jiayan2", "oncompletetarget", base.gameObject));
		iTween.MoveTo (bolibang, iTween.Hash ("path", iTweenPath.GetPath ("lubo"), "time", 0.5f, "oncomplete", "fun", "oncompletetarget", base.gameObject, "easetype", iTween.EaseType.linear));
	}

	void jiayan2()
	{
	}

	//水加到烧杯
	public void jiashui()
	{
		if (bb) 
		{
			return;
		}
		shaobei.SetActive (true);
		daoshui.SetActive (true);
		b = true;
		bb = true;
		// ml changes only here, and bb stops repeats, so it stays at 15.
		ml = ml + 15;
	}
}
