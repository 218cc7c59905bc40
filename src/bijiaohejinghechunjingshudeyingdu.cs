/*
 * Four public methods each replay one short marker animation. Each puts its marker at a fixed
 * start point, shows it, hides its paired jinshu object, and slides it along x with iTween. The
 * matching fun callback then hides the marker and shows the jinshu object again. huangtongketong
 * and yinlvhualv also show a huahen object, and nothing here hides it. Update moves cvydot1 and
 * cuydot2 onto dot2 and dot3 every frame.
 */
using UnityEngine;

public class bijiaohejinghechunjingshudeyingdu : MonoBehaviour
{
	public Transform cvydot1;

	public Transform cuydot2;

	public GameObject dot1;

	public GameObject dot2;

	public GameObject dot3;

	public GameObject dot4;

	public GameObject huahen1;

	public GameObject huahen2;

	public GameObject jinshu1;

	public GameObject jinshu2;

	public GameObject jinshu3;

	public GameObject jinshu4;

	private void Start()
	{
	}

	private void Update()
	{
		// This runs every frame whether or not dot2 and dot3 are active, so both transforms stay
		// at the markers' last positions after the moves end.
		cvydot1.position = dot2.transform.position;
		cuydot2.position = dot3.transform.position;
	}

	public void tongkehuangtong()
	{
		// Setting the start point on each call lets the animation replay from the same place. The
		// tween then adds 0.05 on x over 2 seconds, which is 0.025 units per second.
		dot1.transform.position = new Vector3(-0.3542132f, 0.006f, 0f);
		dot1.SetActive(value: true);
		jinshu2.SetActive(value: false);
		// When the move ends, iTween calls fun1 by name on this object, so the string must match
		// the method name.
		iTween.MoveTo(dot1, iTween.Hash("position", new Vector3(-0.3042132f, 0.006f, 0f), "time", 2f, "oncomplete", "fun1", "oncompletetarget", base.gameObject, "looptype", iTween.EaseType.linear));
	}

	private void fun1()
	{
		dot1.SetActive(value: false);
		jinshu2.SetActive(value: true);
	}

	public void huangtongketong()
	{
		dot2.transform.position = new Vector3(-0.173f, 0.006f, 0f);
		dot2.SetActive(value: true);
		jinshu1.SetActive(value: false);
		huahen1.SetActive(value: true);
		iTween.MoveTo(dot2, iTween.Hash("position", new Vector3(-0.122999996f, 0.006f, 0f), "time", 2f, "oncomplete", "fun2", "oncompletetarget", base.gameObject, "looptype", iTween.EaseType.linear));
	}

	private void fun2()
	{
		dot2.SetActive(value: false);
		jinshu1.SetActive(value: true);
	}

	public void yinlvhualv()
	{
		dot3.transform.position = new Vector3(0.1226f, 0.006f, 0f);
		dot3.SetActive(value: true);
		jinshu4.SetActive(value: false);
		huahen2.SetActive(value: true);
		iTween.MoveTo(dot3, iTween.Hash("position", new Vector3(0.1726f, 0.006f, 0f), "time", 2f, "oncomplete", "fun3", "oncompletetarget", base.gameObject, "looptype", iTween.EaseType.linear));
	}

	private void fun3()
	{
		dot3.SetActive(value: false);
		jinshu4.SetActive(value: true);
	}

	public void lvhuayinlv()
	{
		dot4.transform.position = new Vector3(0.3094f, 0.006f, 0f);
		dot4.SetActive(value: true);
		jinshu3.SetActive(value: false);
		iTween.MoveTo(dot4, iTween.Hash("position", new Vector3(0.3594f, 0.006f, 0f), "time", 2f, "oncomplete", "fun4", "oncompletetarget", base.gameObject, "looptype", iTween.EaseType.linear));
	}

	private void fun4()
	{
		dot4.SetActive(value: false);
		jinshu3.SetActive(value: true);
	}
}
