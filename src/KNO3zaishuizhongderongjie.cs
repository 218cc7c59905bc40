/*
 * Simulates a solid dissolving in water whose capacity follows heating. jiare and stopjiare switch
 * Update between raising ml toward 40 and lowering it toward 20, in 0.1 steps every 0.1 s of real
 * time, and Update sizes tang to yan minus the share ml can dissolve. jiayan adds 0.05 to yan and
 * tilts the spoon; the tilt's completion calls jiayan1, which shrinks tang over 3 s and starts the
 * stirring rod. The rod's completions chain through fun for six passes, and only then is another
 * jiayan allowed.
 */
using UnityEngine;

public class KNO3zaishuizhongderongjie : MonoBehaviour
{
	public Transform yaoshao;
	public GameObject daoyan;
	public GameObject huomiao;
	public GameObject tang;
	public GameObject bolibang;
	public Transform yeti;
	/// <summary>
	/// Uniform scale given to tang, the undissolved amount; a negative value means all of it
	/// dissolved, and tang is then scaled to zero.
	/// </summary>
	float rongjie;
	/// <summary>
	/// Starts at 0; climbs to just above 40 while heating and falls back to 20 after heating stops.
	/// </summary>
	float ml;
	float yan;
	/// <summary>
	/// Real time of the last ml step; jiare and stopjiare reset it so the first step comes 0.1 s
	/// later.
	/// </summary>
	float tmpt;
	bool b = false;
	bool bb = false;
	/// <summary>
	/// Blocks a new jiayan until fun ends the sixth rod pass.
	/// </summary>
	bool bjiayan = false;
	int count = 0;

	// Use this for initialization
	void Start ()
	{
		yeti.GetComponent<Renderer> ().material.SetFloat ("_LUIStrength", -0.022f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 fuhao;
		if (b) 
		{
			if (Time.realtimeSinceStartup - tmpt > 0.1f) 
			{
				//增加溶解
				ml += 0.1f;
				tmpt = Time.realtimeSinceStartup;
				//是否饱和
				if (ml > 40) 
				{
					b = false;
				}
			}
			fuhao = Vector3.zero;
			// Example: yan 0.1 and ml 30 give 0.1 - 6 * 0.018 = 0.008.
			rongjie = yan - ml / 5 * 0.018f; 
			if (rongjie >= 0)
			{
				fuhao = new Vector3 (rongjie, rongjie, rongjie);
			}
			tang.transform.localScale = fuhao;
		}
		if (bb) 
		{
			if (Time.realtimeSinceStartup - tmpt > 0.1f) 
			{
				ml -= 0.1f;
				tmpt = Time.realtimeSinceStartup;
				if (ml <= 20) 
				{
					bb = false;
				}
			}
			fuhao = Vector3.zero;
			rongjie = yan - ml / 5 * 0.018f; 
			if (rongjie >= 0)
			{
				fuhao = new Vector3 (rongjie, rongjie, rongjie);
			}
			tang.transform.localScale = fuhao;
		}
	}

	//加盐
	public void jiayan()
	{
		if (bjiayan) 
		{
			return;
		}
		// Refuses more salt once 0.07 or more is left undissolved.
		if (rongjie >= 0.07f)
		{
			return;
		}
		bjiayan = true;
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
		// Animates from v, the previous size or zero, back to the size just set, so tang seems to
		// grow by 0.05.
		iTween.ScaleFrom (tang, iTween.Hash ("scale", v, "time", 0.2f, "easetype", iTween.EaseType.linear, "delay", 0.2f));
		daoyan.SetActive (true);
	}

	void fun()
	{
		// jiayan1 starts the first pass with count at 0, and passes that end with count 1 to 5
		// start another, so six passes run in all.
		count++;
		if (count < 6)
		{
			iTween.MoveTo (bolibang, iTween.Hash ("path", iTweenPath.GetPath ("lubo"), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "fun", "oncompletetarget", base.gameObject));
		}
		else
		{
			bjiayan = false;
		}
	}

	void jiayan1()
	{
		yaoshao.gameObject.SetActive (false);
		daoyan.gameObject.SetActive (false);
		yaoshao.transform.rotation = Quaternion.Euler (0, 180, 0);
		Vector3 scale = Vector3.zero;
		// Target of the 3 s shrink, here with 0.0168 per 5 of ml.
		rongjie = yan - ml / 5 * 0.0168f;
		if (rongjie >= 0) 
		{
			scale = new Vector3 (rongjie, rongjie, rongjie);
		}
		count = 0;      
		iTween.ScaleTo (tang,iTween.Hash("scale",scale,"time",3f,"easetype",iTween.EaseType.linear,"oncomplete","jiayan2","oncompletetarget",base.gameObject));
		iTween.MoveTo(bolibang,iTween.Hash("path",iTweenPath.GetPath("lubo"),"time",0.5f,"oncomplete","fun","oncompletetarget",base.gameObject,"easetype",iTween.EaseType.linear));
	}

	void jiayan2()
	{
	}

	//加热
	public void jiare()
	{
		b = true;
		bb = false;
		huomiao.SetActive (true);
		tmpt = Time.realtimeSinceStartup;
	}


	//停止加热
	public void stopjiare()
	{
		b = false;
		bb = true;
		huomiao.SetActive (false);
		tmpt = Time.realtimeSinceStartup;
	}


}
