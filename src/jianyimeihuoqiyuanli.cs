/*
 * Turning zxp over starts a water effect. kaishi swaps shui1 for shui2 and moves shiguan. When the
 * 0.2-second rotation ends, fun1 switches on penshui and sets b. Update then raises the _Height
 * value of shui2 until it reaches its cap.
 */
using UnityEngine;

public class jianyimeihuoqiyuanli : MonoBehaviour
{
	public Transform shui1;

	public Transform shui2;

	public Transform shiguan;

	public GameObject zxp;

	public GameObject shengzi;

	public ParticleSystem penshui;

	public float h;

	private bool b;

	public float h1;

	public float h2;

	private void Start()
	{
		shui1.GetComponent<Renderer>().material.SetFloat("_Height", -0.003f);
		shui2.GetComponent<Renderer>().material.SetFloat("_Height", -0.01f);
	}

	private void Update()
	{
		// While shui2 is hidden, its height follows the inspector values, and h2 is kept because
		// it is written last.
		if (!shui2.gameObject.activeSelf)
		{
			shui2.GetComponent<Renderer>().material.SetFloat("_Height", h1);
			shui2.GetComponent<Renderer>().material.SetFloat("_Height", h2);
		}
		if (b)
		{
			float f = shui2.GetComponent<Renderer>().material.GetFloat("_Height");
			f += Time.deltaTime * 0.01f;
			// Starting from -0.01 and rising 0.01 per second, the height reaches 0.015 in 2.5
			// seconds. By then, the startSize of penshui has shrunk by 0.01.
			if (f > 0.015f)
			{
				f = 0.015f;
				b = false;
				penshui.gameObject.SetActive(value: false);
			}
			shui2.GetComponent<Renderer>().material.SetFloat("_Height", f);
			penshui.startSize -= Time.deltaTime * 0.004f;
		}
	}

	public void kaishi()
	{
		iTween.RotateTo(zxp, iTween.Hash("rotation", new Vector3(180f, 0f, 0f), "time", 0.2f, "oncomplete", "fun1", "oncompletetarget", base.gameObject, "looptype", iTween.EaseType.linear));
		shengzi.SetActive(value: false);
		shui1.gameObject.SetActive(value: false);
		shui2.gameObject.SetActive(value: true);
		shiguan.localPosition = new Vector3(0.0087f, -0.0062f, 0f);
	}

	private void fun1()
	{
		b = true;
		penshui.gameObject.SetActive(value: true);
	}
}
