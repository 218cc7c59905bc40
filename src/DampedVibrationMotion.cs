/*
 * Animates a value that overshoots and swings back around a balance point within a range.
 * ResetTarget must run first to clamp start and balance and set the first turning point; Move,
 * called each frame, then advances Current by Time.deltaTime.
 */
using UnityEngine;

public class DampedVibrationMotion
{
	public float Balance { get; private set; }
	public float Current { get; private set; }
	public float RangeMin { get; private set; }
	public float RangeMax { get; private set; }
	public float K { get; private set; }
	public float Speed { get; private set; }
	private float sta;
	private float dst;

	public void SetRange(float a, float b)
	{
		RangeMin = Mathf.Min(a, b);
		RangeMax = Mathf.Max(a, b);
	}
	public bool IsStable()
	{
		return Balance == Current;
	}
	
	/// <summary>
	/// K is held in 0..1 and sets how much each swing shrinks.
	/// </summary>
	public void SetK(float k)
	{
		if(k <= 0)
		{
			k = 0;
		}else if(k > 1)
		{
			k = 1;
		}
		K = k;
	}
	public void ResetTarget(float cur, float bal)
	{
		if(cur < RangeMin)
		{
			cur = RangeMin;
		}
		else if(cur > RangeMax)
		{
			cur = RangeMax;
		}
		if(bal < RangeMin)
		{
			bal = RangeMin;
		}
		else if(bal > RangeMax)
		{
			bal = RangeMax;
		}
		Current = cur;
		Balance = bal;
		sta = Current;
		float dstTmp;
		// The turning point overshoots Balance by (1 - K) of the gap: cur 0, bal 10, K 0.5 gives
		// dst 15.
		dstTmp = Current + (Balance - Current) * (2 - K);
		if(dstTmp < RangeMin)
		{
			dst = RangeMin;
		}
		else if(dstTmp > RangeMax)
		{
			dst = RangeMax;
		}
		else
		{
			dst = dstTmp;
		}
	}
	
	public float Move()
	{
		// A turning point lying on a range edge skips swinging and just eases Current toward
		// Balance.
		if(dst == RangeMax || dst == RangeMin)
		{
			Current += (Balance - Current) * (2 - K) / 2 * 100 * Time.deltaTime;
			if(Current > RangeMax)
			{
				Current = RangeMax;
			}
			else if(Current < RangeMin)
			{
				Current = RangeMin;
			}
			return Current;
		}
		if(sta < dst)
		{
			if(Current < Balance)
			{
				// Speeds up away from sta until Balance is passed, then slows toward dst; the 0.05
				// keeps the step non-zero at either end.
				Current += (Current - sta + 0.05f) * Speed * 100 * Time.deltaTime;
			}
			else
			{
				Current += (dst - Current + 0.05f) * Speed * 100 * Time.deltaTime;
			}
			if(Current >= dst)
			{
				Current = dst;
				sta = Current;
				dst = Current + (Balance - Current) * (2 - K);
			}
		}
		else if(sta > dst)
		{
			if(Current > Balance)
			{
				Current += -(sta - Current + 0.05f) * Speed * 100 * Time.deltaTime;
			}
			else
			{
				Current += -(Current - dst + 0.05f) * Speed * 100 * Time.deltaTime;
			}
			if(Current <= dst)
			{
				Current = dst;
				sta = Current;
				dst = Current + (Balance - Current) * (2 - K);
			}
		}
		// Once a swing is under 0.001, snap exactly to Balance so the equality test in IsStable
		// holds.
		if(Mathf.Abs(dst - sta) < 0.001)
		{
			Current = Balance;
			sta = Balance;
			dst = Balance;
		}
		return Current;
	}
}
