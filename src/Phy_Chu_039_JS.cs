/*
 * Tracks whether two named endpoint objects touch this body inside a fixed window, and turns that
 * into state codes on the linked Jin component. The collision callbacks set i (left) or j (right)
 * to 2, and exit sets them back to 0. Update then copies these flags into Jin.StateL and
 * Jin.StateR. This class never lowers a state value of 2.
 */
using UnityEngine;

public class Phy_Chu_039_JS : MonoBehaviour
{
	public int i;

	public int j;

	public Transform R;

	public Transform L;

	public Phy_chu_039_liu Jin;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Start()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Update()
	{
		// The per-side states are copied only while Jin.IsDaiDian is true.
		if (Jin.IsDaiDian)
		{
			if (j == 2)
			{
				Jin.StateR = 2;
			}
			else if (j == 1)
			{
				if (Jin.StateR != 2)
				{
					Jin.StateR = 1;
				}
			}
			else if (Jin.StateR != 2)
			{
				Jin.StateR = 0;
			}

			if (i == 2)
			{
				Jin.StateL = 2;
			}
			else if (i == 1)
			{
				if (Jin.StateL != 2)
				{
					Jin.StateL = 1;
				}
			}
		}

		// The combined check below runs only when StateL is 2, whether or not IsDaiDian is set.
		// For example, i=2 and j=0 with StateR at 1 sets StateR to 0.
		if (Jin.StateL != 2)
		{
			return;
		}

		if (i == 2 && j == 2)
		{
			Jin.StateR = 2;
		}
		else if ((i == 1 || i == 2) && (j == 1 || j == 2))
		{
			if (Jin.StateR != 2)
			{
				Jin.StateR = 1;
			}
		}
		else if (Jin.StateR != 2)
		{
			Jin.StateR = 0;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnCollisionEnter(Collision collision)
	{
		// A contact counts only while this body's x is strictly between 0.11 and 0.1908.
		// OnCollisionStay repeats these bounds, so the two must be kept in step.
		if (transform.position.x >= 0.1908f)
		{
			return;
		}
		if (transform.position.x <= 0.11f)
		{
			return;
		}

		if (collision.gameObject.name == "Phy_DuanDian_039_JS_L")
		{
			// The contact point must lie strictly between L and R in x, and this body must be
			// below y 0.267.
			if (collision.transform.position.x < R.position.x
				&& collision.transform.position.x > L.position.x
				&& transform.position.y < 0.267f)
			{
				i = 2;
			}
		}

		if (collision.gameObject.name == "Phy_DuanDian_039_JS_R")
		{
			if (collision.transform.position.x < R.position.x
				&& collision.transform.position.x > L.position.x
				&& transform.position.y < 0.267f)
			{
				j = 2;
			}
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnCollisionStay(Collision collision)
	{
		// Repeating the Enter checks every frame lets a contact that began outside the window
		// register once the body moves into it.
		if (transform.position.x >= 0.1908f)
		{
			return;
		}
		if (transform.position.x <= 0.11f)
		{
			return;
		}

		if (collision.gameObject.name == "Phy_DuanDian_039_JS_L")
		{
			if (collision.transform.position.x < R.position.x
				&& collision.transform.position.x > L.position.x
				&& transform.position.y < 0.267f)
			{
				i = 2;
			}
		}

		if (collision.gameObject.name == "Phy_DuanDian_039_JS_R")
		{
			if (collision.transform.position.x < R.position.x
				&& collision.transform.position.x > L.position.x
				&& transform.position.y < 0.267f)
			{
				j = 2;
			}
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnCollisionExit(Collision collision)
	{
		// Exit clears the flag with no position checks.
		if (collision.gameObject.name == "Phy_DuanDian_039_JS_L")
		{
			i = 0;
		}
		if (collision.gameObject.name == "Phy_DuanDian_039_JS_R")
		{
			j = 0;
		}
	}
}
