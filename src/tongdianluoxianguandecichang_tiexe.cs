/*
 * Gives each filing a short random jitter when gomove is set, lasting five frames, then clears
 * gomove.
 */
using UnityEngine;

public class tongdianluoxianguandecichang_tiexe : MonoBehaviour
{
	public bool gomove = false;//磁针回位传来的信息
	public bool canmove;
	private int movecount = 0;//小铁片振动效果
	private float movedistance = 0.00002f;
	// Update is called once per frame
	private void Update()
	{
		if (!gomove)
		{
			return;
		}
		if (!canmove)
		{
			return;
		}
		// Frames 1 to 5 move; on the sixth the counter resets and gomove clears, so the counter
		// only advances while canmove holds.
		movecount++;
		if (movecount > 5)
		{
			gomove = false;
			movecount = 0;
			return;
		}
		// Range(-5, 6) yields -5 to 5, times Random.value and movedistance, so each axis moves at
		// most 0.0001 times deltaTime per frame.
		base.transform.Translate(new Vector3(this.movedistance * Random.Range(-5, 6) * Random.value * Time.deltaTime, 0f, this.movedistance * Random.Range(-5, 6) * Random.value * Time.deltaTime));
	}
	//根据磁场方向运动
	private void OnTriggerEnter(Collider other)
	{
		if (!gomove)
		{
			return;
		}
		if (other.name == "上")
		{
			// Nothing in this class sets canmove back to true.
			canmove = false;
		}
	}
}
