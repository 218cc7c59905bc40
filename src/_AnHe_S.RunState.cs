/*
 * Records the object's current transform and the world positions of its marker lines into the
 * shared labObj record, and limits how high a set of marker lines may sit. The snapshot method
 * reads every referenced line each time it runs, so all CubLine objects and the R, R_Star, C and
 * C_End arrays must be assigned with at least five elements. labObj's vector3Dates must hold at
 * least 8 entries and optVector3Dates at least 80.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
	/// <summary>
	/// Overwrites labObj with the current state rather than appending, so only the latest call's
	/// values remain. It makes no checks, so any unassigned line object stops the copy part-way
	/// with an exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		// Position is taken in world space, and the rotation comes from Unity's eulerAngles, which
		// reports each axis in degrees from 0 up to 360.
		labObj.x0 = base.gameObject.transform.position.x;
		labObj.y0 = base.gameObject.transform.position.y;
		labObj.z0 = base.gameObject.transform.position.z;
		labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		labObj.rz0 = base.gameObject.transform.eulerAngles.z;
		// The eight CubLine objects map one-to-one onto slots 0 to 7 in numeric order.
		labObj.vector3Dates[0] = CubLine_0.transform.position;
		labObj.vector3Dates[1] = CubLine_1.transform.position;
		labObj.vector3Dates[2] = CubLine_2.transform.position;
		labObj.vector3Dates[3] = CubLine_3.transform.position;
		labObj.vector3Dates[4] = CubLine_4.transform.position;
		labObj.vector3Dates[5] = CubLine_5.transform.position;
		labObj.vector3Dates[6] = CubLine_6.transform.position;
		labObj.vector3Dates[7] = CubLine_7.transform.position;
		// Slots follow a fixed pattern: groups in the order Top, Down, Lift, Right, ten slots per
		// group, and each element k gives slot group*10 + 2k with its partner in the next slot.
		// For example, RightLine_R[2] is group 3 and element 2, giving 30 + 4 = 34, with
		// RightLine_R_Star[2] at 35.
		labObj.optVector3Dates[0] = TopLine_R[0].transform.position;
		labObj.optVector3Dates[1] = TopLine_R_Star[0].transform.position;
		labObj.optVector3Dates[2] = TopLine_R[1].transform.position;
		labObj.optVector3Dates[3] = TopLine_R_Star[1].transform.position;
		labObj.optVector3Dates[4] = TopLine_R[2].transform.position;
		labObj.optVector3Dates[5] = TopLine_R_Star[2].transform.position;
		labObj.optVector3Dates[6] = TopLine_R[3].transform.position;
		labObj.optVector3Dates[7] = TopLine_R_Star[3].transform.position;
		labObj.optVector3Dates[8] = TopLine_R[4].transform.position;
		labObj.optVector3Dates[9] = TopLine_R_Star[4].transform.position;
		labObj.optVector3Dates[10] = DownLine_R[0].transform.position;
		labObj.optVector3Dates[11] = DownLine_R_Star[0].transform.position;
		labObj.optVector3Dates[12] = DownLine_R[1].transform.position;
		labObj.optVector3Dates[13] = DownLine_R_Star[1].transform.position;
		labObj.optVector3Dates[14] = DownLine_R[2].transform.position;
		labObj.optVector3Dates[15] = DownLine_R_Star[2].transform.position;
		labObj.optVector3Dates[16] = DownLine_R[3].transform.position;
		labObj.optVector3Dates[17] = DownLine_R_Star[3].transform.position;
		labObj.optVector3Dates[18] = DownLine_R[4].transform.position;
		labObj.optVector3Dates[19] = DownLine_R_Star[4].transform.position;
		labObj.optVector3Dates[20] = LiftLine_R[0].transform.position;
		labObj.optVector3Dates[21] = LiftLine_R_Star[0].transform.position;
		labObj.optVector3Dates[22] = LiftLine_R[1].transform.position;
		labObj.optVector3Dates[23] = LiftLine_R_Star[1].transform.position;
		labObj.optVector3Dates[24] = LiftLine_R[2].transform.position;
		labObj.optVector3Dates[25] = LiftLine_R_Star[2].transform.position;
		labObj.optVector3Dates[26] = LiftLine_R[3].transform.position;
		labObj.optVector3Dates[27] = LiftLine_R_Star[3].transform.position;
		labObj.optVector3Dates[28] = LiftLine_R[4].transform.position;
		labObj.optVector3Dates[29] = LiftLine_R_Star[4].transform.position;
		labObj.optVector3Dates[30] = RightLine_R[0].transform.position;
		labObj.optVector3Dates[31] = RightLine_R_Star[0].transform.position;
		labObj.optVector3Dates[32] = RightLine_R[1].transform.position;
		labObj.optVector3Dates[33] = RightLine_R_Star[1].transform.position;
		labObj.optVector3Dates[34] = RightLine_R[2].transform.position;
		labObj.optVector3Dates[35] = RightLine_R_Star[2].transform.position;
		labObj.optVector3Dates[36] = RightLine_R[3].transform.position;
		labObj.optVector3Dates[37] = RightLine_R_Star[3].transform.position;
		labObj.optVector3Dates[38] = RightLine_R[4].transform.position;
		labObj.optVector3Dates[39] = RightLine_R_Star[4].transform.position;
		// The C lines and their End partners use the same pattern, offset by 40. DownLine_C[1] is
		// group 1 of this half, giving 40 + 10 + 2 = 52, with DownLine_C_End[1] at 53.
		labObj.optVector3Dates[40] = TopLine_C[0].transform.position;
		labObj.optVector3Dates[41] = TopLine_C_End[0].transform.position;
		labObj.optVector3Dates[42] = TopLine_C[1].transform.position;
		labObj.optVector3Dates[43] = TopLine_C_End[1].transform.position;
		labObj.optVector3Dates[44] = TopLine_C[2].transform.position;
		labObj.optVector3Dates[45] = TopLine_C_End[2].transform.position;
		labObj.optVector3Dates[46] = TopLine_C[3].transform.position;
		labObj.optVector3Dates[47] = TopLine_C_End[3].transform.position;
		labObj.optVector3Dates[48] = TopLine_C[4].transform.position;
		labObj.optVector3Dates[49] = TopLine_C_End[4].transform.position;
		labObj.optVector3Dates[50] = DownLine_C[0].transform.position;
		labObj.optVector3Dates[51] = DownLine_C_End[0].transform.position;
		labObj.optVector3Dates[52] = DownLine_C[1].transform.position;
		labObj.optVector3Dates[53] = DownLine_C_End[1].transform.position;
		labObj.optVector3Dates[54] = DownLine_C[2].transform.position;
		labObj.optVector3Dates[55] = DownLine_C_End[2].transform.position;
		labObj.optVector3Dates[56] = DownLine_C[3].transform.position;
		labObj.optVector3Dates[57] = DownLine_C_End[3].transform.position;
		labObj.optVector3Dates[58] = DownLine_C[4].transform.position;
		labObj.optVector3Dates[59] = DownLine_C_End[4].transform.position;
		labObj.optVector3Dates[60] = LiftLine_C[0].transform.position;
		labObj.optVector3Dates[61] = LiftLine_C_End[0].transform.position;
		labObj.optVector3Dates[62] = LiftLine_C[1].transform.position;
		labObj.optVector3Dates[63] = LiftLine_C_End[1].transform.position;
		labObj.optVector3Dates[64] = LiftLine_C[2].transform.position;
		labObj.optVector3Dates[65] = LiftLine_C_End[2].transform.position;
		labObj.optVector3Dates[66] = LiftLine_C[3].transform.position;
		labObj.optVector3Dates[67] = LiftLine_C_End[3].transform.position;
		labObj.optVector3Dates[68] = LiftLine_C[4].transform.position;
		labObj.optVector3Dates[69] = LiftLine_C_End[4].transform.position;
		labObj.optVector3Dates[70] = RightLine_C[0].transform.position;
		labObj.optVector3Dates[71] = RightLine_C_End[0].transform.position;
		labObj.optVector3Dates[72] = RightLine_C[1].transform.position;
		labObj.optVector3Dates[73] = RightLine_C_End[1].transform.position;
		labObj.optVector3Dates[74] = RightLine_C[2].transform.position;
		labObj.optVector3Dates[75] = RightLine_C_End[2].transform.position;
		labObj.optVector3Dates[76] = RightLine_C[3].transform.position;
		labObj.optVector3Dates[77] = RightLine_C_End[3].transform.position;
		labObj.optVector3Dates[78] = RightLine_C[4].transform.position;
		labObj.optVector3Dates[79] = RightLine_C_End[4].transform.position;
	}

	/// <summary>
	/// Keeps each of the five LiftLine_R objects from rising above CubLine_0. Lines already at or
	/// below that height are left as they are.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ResetGuangXianPos()
	{
		int num = 0;
		Vector3 vector = new Vector3(0f, 0f, 0f);
		// The bound of 4 is fixed, so LiftLine_R must have at least five elements whatever its
		// actual length.
		for (num = 0; num <= 4; num++)
		{
			vector = LiftLine_R[num].transform.localPosition;
			// Both heights are localPosition values, so they are compared in each object's own
			// parent space rather than in world space.
			if (vector.y > CubLine_0.transform.localPosition.y)
			{
				// When the limit is exceeded, x is kept, y is set to CubLine_0's local y and z is
				// written as 0. For example, a line at (1, 5, 2) with CubLine_0 at local y 3 ends
				// at (1, 3, 0).
				LiftLine_R[num].transform.localPosition = new Vector3(LiftLine_R[num].transform.localPosition.x, CubLine_0.transform.localPosition.y, 0f);
			}
		}
	}
}
