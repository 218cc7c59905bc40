/// <summary>
/// Maps integer states to display labels and back for three switch kinds, DZ, SZ and BoDuan; BoDuan
/// labels are indexed by state in BoDuanDangWei. Unmatched text falls back to a default state.
/// </summary>
public static class ElecDevKaiGuanHelper
{
	private static string[] BoDuanDangWei = new string[]
	{
		"0",
		"1",
		"2",
		"3",
		"微机保护",
		"解除微机联锁"
	};
	#region Stata text
	public static string GetStateTextDZ(int state)
	{
		switch(state)
		{
			case 0:
				return "断开";
			case 1:
			return "合闸";
			default:
			return "合闸";
		}
	}

	public static string[] GetStateTextDZ()
	{
		return new string[]{"断开", "合闸"};
	}

	/// <summary>
	/// Any text other than the first label, including null, maps to state 1.
	/// </summary>
	public static int GetStateDZ(string str)
	{
		if(str == "断开")
		{
			return 0;
		}else if(str == "合闸")
		{
			return 1;
		}else if(str == null)
		{
			return 1;
		}
		else
		{
			return 1;
		}
	}

	public static string GetStateTextSZ(int state)
	{
		switch(state)
		{
			case 0:
				return "吸合";
			case 1:
			return "断开";
			case 2:
			return "手动合闸";
			case 3:
			return "手动跳闸";
			default:
			return "断开";
		}
	}

	public static string[] GetStateTextSZ()
	{
		return new string[]{"吸合", "断开", "手动合闸", "手动跳闸"};
	}

	public static int GetStateSZ(string str)
	{
		if(str == "吸合")
		{
			return 0;
		}else if(str == "断开")
		{
			return 1;
		}else if(str == "手动合闸")
		{
			return 2;
		}else if(str == "手动跳闸")
		{
			return 3;
		}
		else if(str == null)
		{
			return 1;
		}
		else
		{
			return 1;
		}
	}
	
	public static string GetStateTextBoDuan(int state)
	{
		// Out-of-range states are clamped to 0..5 so the table index stays valid.
		if(state < 0)
		{
			state = 0;
		}
		else if(state > 5)
		{
			state = 5;
		}
		return BoDuanDangWei[state];
	}

	public static string[] GetStateTextBoDuan()
	{
		// Returns the static table itself, so a caller writing into it changes every later lookup.
		return BoDuanDangWei;
	}

	public static int GetStateBoDuan(string str)
	{
		int i = 0;
		for(i = 0; i < BoDuanDangWei.Length; i++)
		{
			if(str == BoDuanDangWei[i])
			{
				break;
			}
		}
		// The loop ran to the end without a match, so unknown or null text gives state 0.
		if(i == BoDuanDangWei.Length)
		{
			return 0;
		}
		else
		{
			return i;
		}
	}
	#endregion
}
