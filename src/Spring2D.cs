/*
 * Spring linking two entries of MegaSoft2D.masses by index p1 and p2. Each method adds equal and
 * opposite forces along the line between the two masses, so the pair's net force is zero.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

[System.Serializable]
public class Spring2D  {

	public int p1;
    public int p2;
    public float restLen;
    public float ks;
    public float kd;
	public float len;

	// Seem to get some NaN results with this one sometimes
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void doCalculateSpringForce(MegaSoft2D mod)
	{
		Vector2 delta = mod.masses[p1].pos - mod.masses[p2].pos;
		float dist = delta.magnitude;
		// Coincident masses give no direction, and the division by dist below would fail, so the
		// spring is skipped.
		if (dist == 0.0f)
			return;
		float Spring = (dist - restLen) * ks;
		Vector2 DeltaVel = mod.masses[p1].vel - mod.masses[p2].vel;
		float Damp = Vector2.Dot(DeltaVel, delta) * kd / dist;
		Vector2 final = delta * (1.0f / dist);
		// Example: delta (3,4), dist 5, restLen 4, ks 10 and no relative velocity give Spring 10
		// and final (0.6,0.8) times -10, which is (-6,-8). That force pulls p1 toward p2.
		final *= (-(Spring + Damp));
		mod.masses[p1].force += final;
		mod.masses[p2].force -= final;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void doCalculateSpringForce1(MegaSoft2D mod)
	{
		Vector2 delta = mod.masses[p1].pos - mod.masses[p2].pos;
		if (delta == Vector2.zero)
			return;

		float dist = delta.magnitude;
		delta = delta.normalized;

		Vector2 force = -ks * ((dist - restLen) * delta);

		mod.masses[p1].force += force;
		mod.masses[p2].force -= force;
		// Stores the current length for doCalculateSpringForce2, which damps against it.
		len = dist;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void doCalculateSpringForce2(MegaSoft2D mod)
	{
		Vector2 delta = mod.masses[p1].pos - mod.masses[p2].pos;
		float dist = delta.magnitude;
		if (dist == 0.0f)
			return;
		float Spring = (dist - restLen) * ks;

		// dd is the change in length since len was last written. In this file only
		// doCalculateSpringForce1 writes len, so this damping depends on that method having run
		// earlier.
		float dd = dist - len ;
		float doffd =  dd * kd / dist;

		Vector2 final =  delta * (1.0f / dist);
		final *= -(Spring + doffd);

		mod.masses[p1].force += final;
		mod.masses[p2].force -= final;
	}

}
