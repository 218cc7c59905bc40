/*
 * Runs one drag-and-drop step with a stoppered flask and a beaker over a bubbling particle effect.
 * The static flags ishot and IsFire are shared by every instance; collisions with an object named
 * "Funnel" switch ishot, and Update ramps the emission up or down from it. The stopper can only be
 * swapped out once bubbling has stopped; after the swap, this object can be dropped to reveal
 * shaoping1. click restores the original drag bounds.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_chu_001_b1 : MonoBehaviour
{
	public static bool ishot;
	public static bool IsFire;
	public Transform pingsai1;

	public Transform pingsai2;

	public Transform shaoping1;

	private bool iscollide;

	public ParticleSystem qipao;

	public Text txt;

	private float rt;

	public GameObject shuiqi;

	private TCControler tc;

	private bool isFirstFrameDown;

	private Vector3 ysps1;

	private Vector3 ys;

	private Vector3 min;

	private Vector3 max;

	static phy_chu_001_b1()
	{
		ishot = true;
		IsFire = true;
	}

	private void Start()
	{
		ishot = true;
		IsFire = true;
		// Ramp step per second is one fifth of the initial rate. For example, 30 gives 6/s, so the
		// rate climbs from 0 back to 30 in 5 s.
		rt = qipao.emissionRate / 5f;
		ysps1 = pingsai1.position;
		tc = GetComponent<TCControler>();
		// Copies the drag bounds so click can restore them after Update narrows them.
		min = new Vector3(tc.min.x, tc.min.y, tc.min.z);
		max = new Vector3(tc.max.x, tc.max.y, tc.max.z);
		ys = base.transform.position;
	}

	private void Update()
	{
		// isFirstFrameDown makes the message clear once per change of mouseState from 0 to 1, not
		// every frame.
		if (Lab3D.mouseState == 1 && isFirstFrameDown)
		{
			TiShiCtrl.instance.SetGmeMessageFalse();
			isFirstFrameDown = false;
		}
		if (Lab3D.mouseState == 0)
		{
			isFirstFrameDown = true;
		}
		if (ishot)
		{
			qipao.emissionRate += Time.deltaTime * rt;
			if (qipao.emissionRate > 150f)
			{
				qipao.emissionRate = 150f;
			}
		}
		else
		{
			qipao.emissionRate -= Time.deltaTime * rt;
			if (qipao.emissionRate <= 0f)
			{
				qipao.emissionRate = 0f;
			}
		}
		// The exact 0 comparison holds because the ramp-down below clamps the rate to 0.
		if (iscollide && qipao.emissionRate == 0f && pingsai1.position.y > 0.1f)
		{
			if (Lab3D.mouseState == 0)
			{
				pingsai1.gameObject.SetActive(value: false);
				pingsai1.position = ysps1;
				pingsai2.gameObject.SetActive(value: true);
				// Limits dragging on x to between the current position and 0.3.
				tc.min.x = base.transform.position.x;
				tc.max.x = 0.3f;
				tc.Refresh();
				shuiqi.SetActive(value: false);
			}
		}
		else if (Vector3.Distance(ysps1, pingsai1.position) > 0.02f && Lab3D.mouseState == 0 && qipao.emissionRate > 0f)
		{
			pingsai1.position = ysps1 + new Vector3(0f, 0.01f, 0f);
			TiShiCtrl.instance.TiShiMessageSet(Lab3D.languagesDic["Please rinse the beakers with water multiple times."]);
		}
		if (pingsai2.gameObject.activeSelf && base.transform.position.x > 0.15f && base.transform.position.y > 0.1f && Lab3D.mouseState == 0)
		{
			base.gameObject.SetActive(value: false);
			base.transform.position = ys;
			shaoping1.gameObject.SetActive(value: true);
		}
		if (Lab3D.mouseState == 1)
		{
			txt.text = string.Empty;
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.transform == pingsai1)
		{
			iscollide = true;
		}
		// Heating only resumes while IsFire is set, but leaving the funnel always stops it.
		if (collision.collider.name == "Funnel" && IsFire)
		{
			ishot = true;
		}
	}

	private void OnCollisionExit(Collision collision)
	{
		if (collision.collider.transform == pingsai1)
		{
			iscollide = false;
		}
		if (collision.collider.name == "Funnel")
		{
			ishot = false;
		}
	}

	public void click()
	{
		// Undoes the x-bound narrowing and lets the stopper swap trigger again.
		tc.min.x = min.x;
		tc.max.x = max.x;
		tc.Refresh();
		iscollide = false;
		shuiqi.SetActive(value: true);
	}
}
