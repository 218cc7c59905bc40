/*
 * Tells whether a transform is hi itself or sits beneath it, by walking up parent links until it
 * finds a match or passes the root.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public static class TransformExt
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool BeToHi(this Transform sub, Transform hi)
	{
		if (sub == null)
		{
			return false;
		}
		if (sub == hi)
		{
			return true;
		}
		return BeToHi(sub.transform.parent, hi);
	}
}
