/*
 * kaishi sends shaobei1, nazhu2 and nazhu3 along named iTween paths for one second. When shaobei1
 * arrives, fun1 shows NaCo3 and sets b and b1. Update then runs a chain of flag stages: the
 * _Height of rongye rises in two steps, NaCo3 gives way to HCl, and HCl gives way to qipao.
 * huomiao3 then shrinks and hides, while huomiao1 does the same from the start.
 */
using UnityEngine;

public class meihuodeyuanli : MonoBehaviour
{
	public GameObject shaobei1;

	public GameObject nazhu1;

	public GameObject nazhu2;

	public GameObject nazhu3;

	public GameObject qipao;

	public ParticleSystem huomiao1;

	public ParticleSystem huomiao3;

	public GameObject HCl;

	public GameObject NaCo3;

	public Transform rongye;

	private bool b;

	private bool b1;

	private bool b2;

	private bool b3;

	public float h;

	private void Start()
	{
		rongye.GetComponent<Renderer>().material.SetFloat("_Height", -0.051f);
	}

	private void Update()
	{
		if (b1)
		{
			float f = rongye.GetComponent<Renderer>().material.GetFloat("_Height");
			f += Time.deltaTime * 0.01f;
			// Starting from -0.051 at 0.01 per second, this cap is reached after 1.35 seconds. The
			// next stage adds 0.0125, which takes another 1.25 seconds.
			if (f >= -0.0375f)
			{
				f = -0.0375f;
				b1 = false;
				NaCo3.SetActive(value: false);
				HCl.SetActive(value: true);
				b2 = true;
			}
			rongye.GetComponent<Renderer>().material.SetFloat("_Height", f);
		}
		// This is checked after b1, so this stage begins in the same frame the first one ends.
		if (b2)
		{
			float f2 = rongye.GetComponent<Renderer>().material.GetFloat("_Height");
			f2 += Time.deltaTime * 0.01f;
			if (f2 >= -0.025f)
			{
				f2 = -0.025f;
				b2 = false;
				HCl.SetActive(value: false);
				qipao.SetActive(value: true);
				b3 = true;
			}
			rongye.GetComponent<Renderer>().material.SetFloat("_Height", f2);
		}
		if (b3)
		{
			huomiao3.startSize -= Time.deltaTime * 0.01f;
			if (huomiao3.startSize <= 0.045f)
			{
				huomiao3.gameObject.SetActive(value: false);
				// The size goes back to 0.08 once hidden, so a later run starts from there.
				// Shrinking from 0.08 to 0.045 takes 3.5 seconds.
				huomiao3.startSize = 0.08f;
				b3 = false;
			}
		}
		if (b)
		{
			huomiao1.startSize -= Time.deltaTime * 0.01f;
			if (huomiao1.startSize <= 0.045f)
			{
				huomiao1.gameObject.SetActive(value: false);
				huomiao1.startSize = 0.08f;
				b = false;
			}
		}
	}

	public void kaishi()
	{
		iTween.MoveTo(shaobei1, iTween.Hash("path", iTweenPath.GetPath("a3"), "time", 1, "oncomplete", "fun1", "oncompletetarget", base.gameObject));
		iTween.MoveTo(nazhu2, iTween.Hash("path", iTweenPath.GetPath("a1"), "time", 1));
		iTween.MoveTo(nazhu3, iTween.Hash("path", iTweenPath.GetPath("a2"), "time", 1));
		iTween.RotateTo(shaobei1, new Vector3(0f, 0f, 180f), 1f);
	}

	private void fun1()
	{
		NaCo3.SetActive(value: true);
		b = true;
		b1 = true;
	}
}
