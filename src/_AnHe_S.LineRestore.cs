/*
 * Moves the line objects of eight groups, and the object paired with each line, to positions
 * stored in labObj.optVector3Dates, then has each line component refresh itself. The array is read
 * as eight blocks of ten entries, one block per group: Top, Down, Lift and Right for the _R lines,
 * then the same order for the _C lines. Each line takes two consecutive entries.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void SetLine()
	{
		// A count above five skips the whole group, since its block only holds five pairs. A count
		// of zero or less runs no passes.
		if (Top_R <= 5)
		{
			for (int i = 0; i < Top_R; i++)
			{
				TopLine_R[i].transform.position = labObj.optVector3Dates[i * 2];
				TopLine_R_Star[i].transform.position = labObj.optVector3Dates[i * 2 + 1];
				// The refresh runs after both objects of the pair have moved, so any positions it
				// reads are the restored ones.
				TopLine_R[i].GetComponent<AnHeLine_R>().SetGuangXianAndCollid();
			}
		}

		if (Down_R <= 5)
		{
			for (int i = 0; i < Down_R; i++)
			{
				// Example: with Down_R of 3, the last pass (i = 2) reads entries 14 and 15.
				DownLine_R[i].transform.position = labObj.optVector3Dates[10 + i * 2];
				DownLine_R_Star[i].transform.position = labObj.optVector3Dates[10 + i * 2 + 1];
				DownLine_R[i].GetComponent<AnHeLine_R>().SetGuangXianAndCollid();
			}
		}

		if (Lift_R <= 5)
		{
			for (int i = 0; i < Lift_R; i++)
			{
				LiftLine_R[i].transform.position = labObj.optVector3Dates[20 + i * 2];
				LiftLine_R_Star[i].transform.position = labObj.optVector3Dates[20 + i * 2 + 1];
				LiftLine_R[i].GetComponent<AnHeLine_R>().SetGuangXianAndCollid();
			}
		}

		if (Right_R <= 5)
		{
			for (int i = 0; i < Right_R; i++)
			{
				RightLine_R[i].transform.position = labObj.optVector3Dates[30 + i * 2];
				RightLine_R_Star[i].transform.position = labObj.optVector3Dates[30 + i * 2 + 1];
				RightLine_R[i].GetComponent<AnHeLine_R>().SetGuangXianAndCollid();
			}
		}

		if (Top_C <= 5)
		{
			for (int i = 0; i < Top_C; i++)
			{
				// The _C groups start at entry 40. They pair each line with an _End object instead
				// of a _Star one and refresh through AnHeLine_C.
				TopLine_C[i].transform.position = labObj.optVector3Dates[40 + i * 2];
				TopLine_C_End[i].transform.position = labObj.optVector3Dates[40 + i * 2 + 1];
				TopLine_C[i].GetComponent<AnHeLine_C>().SetGuangXianAndCollid();
			}
		}

		if (Down_C <= 5)
		{
			for (int i = 0; i < Down_C; i++)
			{
				DownLine_C[i].transform.position = labObj.optVector3Dates[50 + i * 2];
				DownLine_C_End[i].transform.position = labObj.optVector3Dates[50 + i * 2 + 1];
				DownLine_C[i].GetComponent<AnHeLine_C>().SetGuangXianAndCollid();
			}
		}

		if (Lift_C <= 5)
		{
			for (int i = 0; i < Lift_C; i++)
			{
				LiftLine_C[i].transform.position = labObj.optVector3Dates[60 + i * 2];
				LiftLine_C_End[i].transform.position = labObj.optVector3Dates[60 + i * 2 + 1];
				LiftLine_C[i].GetComponent<AnHeLine_C>().SetGuangXianAndCollid();
			}
		}

		if (Right_C <= 5)
		{
			for (int i = 0; i < Right_C; i++)
			{
				RightLine_C[i].transform.position = labObj.optVector3Dates[70 + i * 2];
				RightLine_C_End[i].transform.position = labObj.optVector3Dates[70 + i * 2 + 1];
				RightLine_C[i].GetComponent<AnHeLine_C>().SetGuangXianAndCollid();
			}
		}
	}
}
