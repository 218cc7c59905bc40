/*
 * Keeps a box outline of eight corner cubes consistent when one of them is dragged, then pulls the
 * attached line markers back onto the moved edges. CubFollow picks the moved corner by comparing
 * obj.name with this object's name plus a suffix, copies that corner's local x and y onto the
 * cubes sharing its edges, and leaves each cube's z alone. It then calls one of four helpers that
 * walk the _R and _C line lists for the two edges touching that corner. Those helpers read world
 * positions, so they must run after the local corner writes above them in the same branch.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _AnHe_S : MonoBehaviour
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void CubFollow()
	{
		// Only the first branch whose name matches runs; if none matches, no cube or line moves.
		// The cubes pair up as 0 with 1, 2 with 3, 4 with 5 and 6 with 7, each pair sharing x and
		// y; cubes 0 to 3 share x, cubes 4 to 7 share x, cubes 0, 1, 6 and 7 share y, and cubes 2
		// to 5 share y.
		if (obj.name == base.gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13950))
		{
			// Cube 1 takes both coordinates of cube 0, cubes 2 and 3 take only its x, and cubes 6
			// and 7 take only its y, so the outline stays axis-aligned in local x and y.
			Vector3 corner = CubLine_0.transform.localPosition;
			SetLocalXY(CubLine_1.transform, corner.x, corner.y);
			SetLocalXY(CubLine_2.transform, corner.x, CubLine_2.transform.localPosition.y);
			SetLocalXY(CubLine_3.transform, corner.x, CubLine_3.transform.localPosition.y);
			SetLocalXY(CubLine_6.transform, CubLine_6.transform.localPosition.x, corner.y);
			SetLocalXY(CubLine_7.transform, CubLine_7.transform.localPosition.x, corner.y);
			FollowTopAndLiftLines();
		}
		else if (obj.name == base.gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13972))
		{
			Vector3 corner = CubLine_1.transform.localPosition;
			SetLocalXY(CubLine_0.transform, corner.x, corner.y);
			SetLocalXY(CubLine_2.transform, corner.x, CubLine_2.transform.localPosition.y);
			SetLocalXY(CubLine_3.transform, corner.x, CubLine_3.transform.localPosition.y);
			SetLocalXY(CubLine_6.transform, CubLine_6.transform.localPosition.x, corner.y);
			SetLocalXY(CubLine_7.transform, CubLine_7.transform.localPosition.x, corner.y);
			FollowTopAndLiftLines();
		}
		else if (obj.name == base.gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13994))
		{
			Vector3 corner = CubLine_2.transform.localPosition;
			SetLocalXY(CubLine_0.transform, corner.x, CubLine_0.transform.localPosition.y);
			SetLocalXY(CubLine_1.transform, corner.x, CubLine_1.transform.localPosition.y);
			SetLocalXY(CubLine_3.transform, corner.x, corner.y);
			SetLocalXY(CubLine_4.transform, CubLine_4.transform.localPosition.x, corner.y);
			SetLocalXY(CubLine_5.transform, CubLine_5.transform.localPosition.x, corner.y);
			FollowDownAndLiftLines();
		}
		else if (obj.name == base.gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14016))
		{
			Vector3 corner = CubLine_3.transform.localPosition;
			SetLocalXY(CubLine_0.transform, corner.x, CubLine_0.transform.localPosition.y);
			SetLocalXY(CubLine_1.transform, corner.x, CubLine_1.transform.localPosition.y);
			SetLocalXY(CubLine_2.transform, corner.x, corner.y);
			SetLocalXY(CubLine_4.transform, CubLine_4.transform.localPosition.x, corner.y);
			SetLocalXY(CubLine_5.transform, CubLine_5.transform.localPosition.x, corner.y);
			FollowDownAndLiftLines();
		}
		else if (obj.name == base.gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14038))
		{
			// Moving cube 4 or 5 shifts the shared height of cubes 2 and 3 and the shared x of
			// cubes 6 and 7.
			Vector3 corner = CubLine_4.transform.localPosition;
			SetLocalXY(CubLine_2.transform, CubLine_2.transform.localPosition.x, corner.y);
			SetLocalXY(CubLine_3.transform, CubLine_3.transform.localPosition.x, corner.y);
			SetLocalXY(CubLine_5.transform, corner.x, corner.y);
			SetLocalXY(CubLine_6.transform, corner.x, CubLine_6.transform.localPosition.y);
			SetLocalXY(CubLine_7.transform, corner.x, CubLine_7.transform.localPosition.y);
			FollowDownAndRightLines();
		}
		else if (obj.name == base.gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14060))
		{
			Vector3 corner = CubLine_5.transform.localPosition;
			SetLocalXY(CubLine_2.transform, CubLine_2.transform.localPosition.x, corner.y);
			SetLocalXY(CubLine_3.transform, CubLine_3.transform.localPosition.x, corner.y);
			SetLocalXY(CubLine_4.transform, corner.x, corner.y);
			SetLocalXY(CubLine_6.transform, corner.x, CubLine_6.transform.localPosition.y);
			SetLocalXY(CubLine_7.transform, corner.x, CubLine_7.transform.localPosition.y);
			FollowDownAndRightLines();
		}
		else if (obj.name == base.gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14082))
		{
			Vector3 corner = CubLine_6.transform.localPosition;
			SetLocalXY(CubLine_0.transform, CubLine_0.transform.localPosition.x, corner.y);
			SetLocalXY(CubLine_1.transform, CubLine_1.transform.localPosition.x, corner.y);
			SetLocalXY(CubLine_4.transform, corner.x, CubLine_4.transform.localPosition.y);
			SetLocalXY(CubLine_5.transform, corner.x, CubLine_5.transform.localPosition.y);
			SetLocalXY(CubLine_7.transform, corner.x, corner.y);
			FollowTopAndRightLines();
		}
		else if (obj.name == base.gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14104))
		{
			Vector3 corner = CubLine_7.transform.localPosition;
			SetLocalXY(CubLine_0.transform, CubLine_0.transform.localPosition.x, corner.y);
			SetLocalXY(CubLine_1.transform, CubLine_1.transform.localPosition.x, corner.y);
			SetLocalXY(CubLine_4.transform, corner.x, CubLine_4.transform.localPosition.y);
			SetLocalXY(CubLine_5.transform, corner.x, CubLine_5.transform.localPosition.y);
			SetLocalXY(CubLine_6.transform, corner.x, corner.y);
			FollowTopAndRightLines();
		}
	}

	/// <summary>
	/// Writes x and y in local space and keeps the existing z, so the depth of each cube in a pair
	/// is never changed here.
	/// </summary>
	private void SetLocalXY(Transform cube, float x, float y)
	{
		Vector3 localPosition = cube.localPosition;
		cube.localPosition = new Vector3(x, y, localPosition.z);
	}

	private void FollowTopAndLiftLines()
	{
		// Top_R and the other counts, not the array lengths, bound each loop, so a count must not
		// exceed its array's length; null slots are skipped.
		for (int i = 0; i < Top_R; i++)
		{
			if (TopLine_R[i] != null)
			{
				FollowTopLine(TopLine_R[i].transform);
			}
		}
		for (int i = 0; i < Lift_R; i++)
		{
			if (LiftLine_R[i] != null)
			{
				FollowLiftLine(LiftLine_R[i].transform);
			}
		}
		for (int i = 0; i < Top_C; i++)
		{
			if (TopLine_C[i] != null)
			{
				FollowTopLine(TopLine_C[i].transform);
			}
		}
		for (int i = 0; i < Lift_C; i++)
		{
			if (LiftLine_C[i] != null)
			{
				FollowLiftLine(LiftLine_C[i].transform);
			}
		}
	}

	private void FollowDownAndLiftLines()
	{
		for (int i = 0; i < Down_R; i++)
		{
			if (DownLine_R[i] != null)
			{
				// The R list passes false and the C list passes true, which only changes the
				// height used when a line is clamped past the right end.
				FollowDownLine(DownLine_R[i].transform, CubLine_2.transform, CubLine_3.transform, false);
			}
		}
		for (int i = 0; i < Lift_R; i++)
		{
			if (LiftLine_R[i] != null)
			{
				FollowLiftLine(LiftLine_R[i].transform);
			}
		}
		for (int i = 0; i < Down_C; i++)
		{
			if (DownLine_C[i] != null)
			{
				FollowDownLine(DownLine_C[i].transform, CubLine_2.transform, CubLine_3.transform, true);
			}
		}
		for (int i = 0; i < Lift_C; i++)
		{
			if (LiftLine_C[i] != null)
			{
				FollowLiftLine(LiftLine_C[i].transform);
			}
		}
	}

	private void FollowDownAndRightLines()
	{
		for (int i = 0; i < Down_R; i++)
		{
			if (DownLine_R[i] != null)
			{
				FollowDownLine(DownLine_R[i].transform, CubLine_4.transform, CubLine_5.transform, false);
			}
		}
		for (int i = 0; i < Right_R; i++)
		{
			if (RightLine_R[i] != null)
			{
				FollowRightLine(RightLine_R[i].transform);
			}
		}
		for (int i = 0; i < Down_C; i++)
		{
			if (DownLine_C[i] != null)
			{
				FollowDownLine(DownLine_C[i].transform, CubLine_4.transform, CubLine_5.transform, true);
			}
		}
		for (int i = 0; i < Right_C; i++)
		{
			if (RightLine_C[i] != null)
			{
				FollowRightLine(RightLine_C[i].transform);
			}
		}
	}

	private void FollowTopAndRightLines()
	{
		for (int i = 0; i < Top_R; i++)
		{
			if (TopLine_R[i] != null)
			{
				FollowTopLine(TopLine_R[i].transform);
			}
		}
		for (int i = 0; i < Right_R; i++)
		{
			if (RightLine_R[i] != null)
			{
				FollowRightLine(RightLine_R[i].transform);
			}
		}
		for (int i = 0; i < Top_C; i++)
		{
			if (TopLine_C[i] != null)
			{
				FollowTopLine(TopLine_C[i].transform);
			}
		}
		for (int i = 0; i < Right_C; i++)
		{
			if (RightLine_C[i] != null)
			{
				FollowRightLine(RightLine_C[i].transform);
			}
		}
	}

	/// <summary>
	/// Clamps a line's world x to the span from CubLine_0 to CubLine_6, sets it to CubLine_0's
	/// height, and places it midway in z between cubes 0 and 1. For example, with cube 0 at (0, 5,
	/// 1), cube 1 at z 3 and cube 6 at (10, 5, 1), a line at x -2 goes to (0, 5, 2), one at x 4
	/// goes to (4, 5, 2), and one at x 12 goes to (10, 5, 2); only the right clamp takes cube 6's
	/// y.
	/// </summary>
	private void FollowTopLine(Transform line)
	{
		Vector3 left = CubLine_0.transform.position;
		Vector3 right = CubLine_6.transform.position;
		float z = (left.z + CubLine_1.transform.position.z) / 2f;
		Vector3 position = line.position;
		if (position.x < left.x)
		{
			line.position = new Vector3(left.x, left.y, z);
		}
		else if (position.x > right.x)
		{
			line.position = new Vector3(right.x, right.y, z);
		}
		else
		{
			line.position = new Vector3(position.x, left.y, z);
		}
	}

	/// <summary>
	/// Clamps world y between cube 2 below and cube 0 above, and in every branch sets x to cube 0's
	/// x, so the line slides only along that vertical edge.
	/// </summary>
	private void FollowLiftLine(Transform line)
	{
		Vector3 top = CubLine_0.transform.position;
		Vector3 bottom = CubLine_2.transform.position;
		float z = (top.z + CubLine_1.transform.position.z) / 2f;
		Vector3 position = line.position;
		if (position.y > top.y)
		{
			line.position = new Vector3(top.x, top.y, z);
		}
		else if (position.y < bottom.y)
		{
			line.position = new Vector3(top.x, bottom.y, z);
		}
		else
		{
			line.position = new Vector3(top.x, position.y, z);
		}
	}

	/// <summary>
	/// Clamps x between cube 2 and cube 4 with the height taken from cube 2. The z is the midpoint
	/// of the front and back transforms the caller passes, which are cubes 2 and 3 or cubes 4 and 5
	/// depending on which corner moved.
	/// </summary>
	private void FollowDownLine(Transform line, Transform front, Transform back, bool useRightCornerHeight)
	{
		Vector3 left = CubLine_2.transform.position;
		Vector3 right = CubLine_4.transform.position;
		float z = (front.position.z + back.position.z) / 2f;
		Vector3 position = line.position;
		if (position.x < left.x)
		{
			line.position = new Vector3(left.x, left.y, z);
		}
		else if (position.x > right.x)
		{
			// Past the right end, the height comes from cube 4 only when useRightCornerHeight is
			// true; otherwise cube 2's height is kept.
			line.position = new Vector3(right.x, useRightCornerHeight ? right.y : left.y, z);
		}
		else
		{
			line.position = new Vector3(position.x, left.y, z);
		}
	}

	/// <summary>
	/// Clamps y between cube 4 below and cube 6 above and takes x from cube 4 in the lower and
	/// middle cases; z is the midpoint of cubes 4 and 5. For example, a line at y 3 between a
	/// bottom of 0 and a top of 8 keeps y 3 at cube 4's x.
	/// </summary>
	private void FollowRightLine(Transform line)
	{
		Vector3 bottom = CubLine_4.transform.position;
		Vector3 top = CubLine_6.transform.position;
		float z = (bottom.z + CubLine_5.transform.position.z) / 2f;
		Vector3 position = line.position;
		if (position.y > top.y)
		{
			line.position = new Vector3(top.x, top.y, z);
		}
		else if (position.y < bottom.y)
		{
			line.position = new Vector3(bottom.x, bottom.y, z);
		}
		else
		{
			line.position = new Vector3(bottom.x, position.y, z);
		}
	}
}
