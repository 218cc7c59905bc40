/// <summary>
/// Changes the object's horizontal scale in small steps: Start schedules two methods, named by
/// strings from a lookup, to repeat every 0.1 seconds, and FangDa and SuoXiao each shift only
/// localScale.x by 0.001, in opposite directions.
/// </summary>
public class FireScale : UnityEngine.MonoBehaviour
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public FireScale()
	{
		mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.jLyZuadzQL1YV();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Start()
	{
		base.InvokeRepeating(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21090), 0f, 0.1f);
		// The 0.01 second start delay staggers this repeating call against the first one instead
		// of starting both together.
		base.InvokeRepeating(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21106), 0.01f, 0.1f);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void FangDa()
	{
		// localScale is a struct returned by value, so a new Vector3 is assigned with y and z
		// carried over unchanged; ten calls raise x by 0.01.
		base.gameObject.transform.localScale = new UnityEngine.Vector3(base.gameObject.transform.localScale.x + 0.001f, base.gameObject.transform.localScale.y, base.gameObject.transform.localScale.z);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void SuoXiao()
	{
		// No lower bound is applied, so enough calls take x to zero and then below it.
		base.gameObject.transform.localScale = new UnityEngine.Vector3(base.gameObject.transform.localScale.x - 0.001f, base.gameObject.transform.localScale.y, base.gameObject.transform.localScale.z);
	}

	internal static bool ReturnsTrue()
	{
		return true;
	}

	internal static bool ReturnsFalse()
	{
		return false;
	}
}
