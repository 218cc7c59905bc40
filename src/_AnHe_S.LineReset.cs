/*
 * Re-fits eight sets of line objects to a frame of CubLine markers. Each set is a five-slot array
 * for one side (top, down, Lift or right), in an _R group and a _C group, and a matching count
 * says how many leading slots are in use. ResetGuangXianTC walks every array up to its count. For
 * each non-null line it sets the line's TCControler begin and end points from the markers' local
 * positions, calls Refresh, and then moves the line's world position onto its side: clamped along
 * the side's axis, pinned on the other axis and set in depth halfway between two markers. The
 * method only reads the counts and arrays and never changes them.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
	/// <summary>
	/// Number of leading TopLine_R slots that ResetGuangXianTC visits. It must be 0 to 5, because a
	/// larger value indexes past the five-slot array and throws IndexOutOfRangeException; zero or a
	/// negative value skips the side.
	/// </summary>
	private int Top_R;

	/// <summary>
	/// Count for DownLine_R, with the same 0 to 5 range as Top_R.
	/// </summary>
	private int Down_R;

	/// <summary>
	/// Count for LiftLine_R, with the same 0 to 5 range as Top_R.
	/// </summary>
	private int Lift_R;

	/// <summary>
	/// Count for RightLine_R, with the same 0 to 5 range as Top_R.
	/// </summary>
	private int Right_R;

	/// <summary>
	/// The _C counts follow the same rule as the _R ones, each bounding the _C array of the same
	/// side.
	/// </summary>
	private int Top_C;

	private int Down_C;

	private int Lift_C;

	private int Right_C;

	/// <summary>
	/// Slots at or past the matching count are ignored even if filled, and null slots below it are
	/// skipped, so the arrays need not be packed.
	/// </summary>
	private GameObject[] TopLine_R = new GameObject[5];

	private GameObject[] DownLine_R = new GameObject[5];

	private GameObject[] LiftLine_R = new GameObject[5];

	private GameObject[] RightLine_R = new GameObject[5];

	/// <summary>
	/// The _C arrays get the same endpoints and clamping as their _R counterparts, except that most
	/// use a different pair of markers for depth and Lift_C lists its endpoints in reverse order.
	/// </summary>
	private GameObject[] TopLine_C = new GameObject[5];

	private GameObject[] DownLine_C = new GameObject[5];

	private GameObject[] LiftLine_C = new GameObject[5];

	private GameObject[] RightLine_C = new GameObject[5];

	/// <summary>
	/// Handles the sides in a fixed order, each independently, so a null slot or an empty side does
	/// not affect the others.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetGuangXianTC()
	{
		for (int a = 0; a < Top_R; a++)
		{
			if (TopLine_R[a] != null)
			{
				// Endpoints use localPosition with z forced to 0. The top edge runs from CubLine_0
				// to CubLine_6's x at CubLine_0's height, so it stays horizontal whatever
				// CubLine_6's height is.
				TopLine_R[a].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
				TopLine_R[a].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
				// Called only after both endpoints are assigned, so Refresh works from the new
				// pair.
				TopLine_R[a].GetComponent<TCControler>().Refresh();
				Vector3 vctTopRowPos = TopLine_R[a].transform.position;
				// Clamps x to the CubLine_0 to CubLine_6 span in world space: with CubLine_0.x =
				// -3 and CubLine_6.x = 3, a line at x = -5 snaps to -3 and one at x = 1 keeps its
				// x.
				if (vctTopRowPos.x < CubLine_0.transform.position.x)
				{
					// Depth is the midpoint of CubLine_0 and CubLine_1: z values 2 and 4 give 3.
					TopLine_R[a].transform.position = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
				}
				else if (vctTopRowPos.x > CubLine_6.transform.position.x)
				{
					// Past the right end, the snapped point takes both x and y from CubLine_6.
					TopLine_R[a].transform.position = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
				}
				else
				{
					// Inside the span only y and depth are re-pinned, so the line keeps its place
					// along the edge.
					TopLine_R[a].transform.position = new Vector3(TopLine_R[a].transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
				}
			}
		}
		// The down edge spans CubLine_2 to CubLine_4 at CubLine_2's height, with depth from
		// CubLine_2 and CubLine_3.
		for (int b = 0; b < Down_R; b++)
		{
			if (DownLine_R[b] != null)
			{
				DownLine_R[b].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
				DownLine_R[b].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
				DownLine_R[b].GetComponent<TCControler>().Refresh();
				Vector3 vctDownRowPos = DownLine_R[b].transform.position;
				if (vctDownRowPos.x < CubLine_2.transform.position.x)
				{
					DownLine_R[b].transform.position = new Vector3(CubLine_2.transform.position.x, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2f);
				}
				else if (vctDownRowPos.x > CubLine_4.transform.position.x)
				{
					// The snap past the right end takes x from CubLine_4 but keeps CubLine_2's
					// height.
					DownLine_R[b].transform.position = new Vector3(CubLine_4.transform.position.x, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2f);
				}
				else
				{
					DownLine_R[b].transform.position = new Vector3(DownLine_R[b].transform.position.x, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2f);
				}
			}
		}
		// The Lift side is vertical: x stays at CubLine_0 and y is clamped between CubLine_2 below
		// and CubLine_0 above.
		for (int c = 0; c < Lift_R; c++)
		{
			if (LiftLine_R[c] != null)
			{
				// Begins at CubLine_2's height and ends at CubLine_0's height, both at CubLine_0's
				// x.
				LiftLine_R[c].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
				LiftLine_R[c].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
				LiftLine_R[c].GetComponent<TCControler>().Refresh();
				Vector3 vctLiftRowPos = LiftLine_R[c].transform.position;
				// With CubLine_0.y = 5 and CubLine_2.y = 1, a line at y = 7 snaps to 5, one at y =
				// 0 snaps to 1, and one at y = 3 is kept.
				if (vctLiftRowPos.y > CubLine_0.transform.position.y)
				{
					LiftLine_R[c].transform.position = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
				}
				else if (vctLiftRowPos.y < CubLine_2.transform.position.y)
				{
					LiftLine_R[c].transform.position = new Vector3(CubLine_0.transform.position.x, CubLine_2.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
				}
				else
				{
					LiftLine_R[c].transform.position = new Vector3(CubLine_0.transform.position.x, LiftLine_R[c].transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
				}
			}
		}
		// The right side is vertical, clamped between CubLine_4's height and CubLine_6's height,
		// with depth from CubLine_4 and CubLine_5.
		for (int d = 0; d < Right_R; d++)
		{
			if (RightLine_R[d] != null)
			{
				RightLine_R[d].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
				RightLine_R[d].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
				RightLine_R[d].GetComponent<TCControler>().Refresh();
				Vector3 vctRightRowPos = RightLine_R[d].transform.position;
				if (vctRightRowPos.y > CubLine_6.transform.position.y)
				{
					// Only the snap above the top takes CubLine_6's x; the other two branches use
					// CubLine_4's x.
					RightLine_R[d].transform.position = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y, (CubLine_4.transform.position.z + CubLine_5.transform.position.z) / 2f);
				}
				else if (vctRightRowPos.y < CubLine_4.transform.position.y)
				{
					RightLine_R[d].transform.position = new Vector3(CubLine_4.transform.position.x, CubLine_4.transform.position.y, (CubLine_4.transform.position.z + CubLine_5.transform.position.z) / 2f);
				}
				else
				{
					RightLine_R[d].transform.position = new Vector3(CubLine_4.transform.position.x, RightLine_R[d].transform.position.y, (CubLine_4.transform.position.z + CubLine_5.transform.position.z) / 2f);
				}
			}
		}
		// Same endpoints and clamping as TopLine_R, but depth comes from CubLine_6 and CubLine_7.
		for (int e = 0; e < Top_C; e++)
		{
			if (TopLine_C[e] != null)
			{
				TopLine_C[e].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
				TopLine_C[e].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
				TopLine_C[e].GetComponent<TCControler>().Refresh();
				Vector3 vctTopColPos = TopLine_C[e].transform.position;
				if (vctTopColPos.x < CubLine_0.transform.position.x)
				{
					TopLine_C[e].transform.position = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
				}
				else if (vctTopColPos.x > CubLine_6.transform.position.x)
				{
					TopLine_C[e].transform.position = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
				}
				else
				{
					TopLine_C[e].transform.position = new Vector3(TopLine_C[e].transform.position.x, CubLine_0.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
				}
			}
		}
		// Same as DownLine_R except for depth, which comes from CubLine_4 and CubLine_5.
		for (int f = 0; f < Down_C; f++)
		{
			if (DownLine_C[f] != null)
			{
				DownLine_C[f].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
				DownLine_C[f].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
				DownLine_C[f].GetComponent<TCControler>().Refresh();
				Vector3 vctDownColPos = DownLine_C[f].transform.position;
				if (vctDownColPos.x < CubLine_2.transform.position.x)
				{
					DownLine_C[f].transform.position = new Vector3(CubLine_2.transform.position.x, CubLine_2.transform.position.y, (CubLine_4.transform.position.z + CubLine_5.transform.position.z) / 2f);
				}
				else if (vctDownColPos.x > CubLine_4.transform.position.x)
				{
					// Here the snap past the right end takes y from CubLine_4 rather than
					// CubLine_2.
					DownLine_C[f].transform.position = new Vector3(CubLine_4.transform.position.x, CubLine_4.transform.position.y, (CubLine_4.transform.position.z + CubLine_5.transform.position.z) / 2f);
				}
				else
				{
					DownLine_C[f].transform.position = new Vector3(DownLine_C[f].transform.position.x, CubLine_2.transform.position.y, (CubLine_4.transform.position.z + CubLine_5.transform.position.z) / 2f);
				}
			}
		}
		// Begins at CubLine_0's height and ends at CubLine_2's, the reverse of LiftLine_R.
		// Positioning, including depth from CubLine_0 and CubLine_1, matches the _R set.
		for (int g = 0; g < Lift_C; g++)
		{
			if (LiftLine_C[g] != null)
			{
				LiftLine_C[g].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
				LiftLine_C[g].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0f);
				LiftLine_C[g].GetComponent<TCControler>().Refresh();
				Vector3 vctLiftColPos = LiftLine_C[g].transform.position;
				if (vctLiftColPos.y > CubLine_0.transform.position.y)
				{
					LiftLine_C[g].transform.position = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
				}
				else if (vctLiftColPos.y < CubLine_2.transform.position.y)
				{
					LiftLine_C[g].transform.position = new Vector3(CubLine_0.transform.position.x, CubLine_2.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
				}
				else
				{
					LiftLine_C[g].transform.position = new Vector3(CubLine_0.transform.position.x, LiftLine_C[g].transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
				}
			}
		}
		// Same endpoints and clamping as RightLine_R, but depth comes from CubLine_6 and
		// CubLine_7.
		for (int h = 0; h < Right_C; h++)
		{
			if (RightLine_C[h] != null)
			{
				RightLine_C[h].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
				RightLine_C[h].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
				RightLine_C[h].GetComponent<TCControler>().Refresh();
				Vector3 vctRightColPos = RightLine_C[h].transform.position;
				if (vctRightColPos.y > CubLine_6.transform.position.y)
				{
					RightLine_C[h].transform.position = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
				}
				else if (vctRightColPos.y < CubLine_4.transform.position.y)
				{
					RightLine_C[h].transform.position = new Vector3(CubLine_4.transform.position.x, CubLine_4.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
				}
				else
				{
					RightLine_C[h].transform.position = new Vector3(CubLine_4.transform.position.x, RightLine_C[h].transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2f);
				}
			}
		}
	}
}
