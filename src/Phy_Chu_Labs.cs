public static partial class Phy_Chu_Labs
{
	/// <summary>
	/// Lab keys, one per slot. Slot i here lines up with slot i in strLabName, strLabNode and
	/// isDemo, so the four arrays together form one table of 107 labs. The size 107 is fixed when
	/// the class loads, and init fills every slot from 0 to 106. Adding a lab means enlarging all
	/// four arrays together and raising labCount in init to match. Lookups compare a caller's
	/// string with these entries using ordinal string equality, so a key must match exactly,
	/// including case.
	/// </summary>
	public static string[] strUnityNO = new string[107];

	/// <summary>
	/// Display names, parallel to strUnityNO. Every reader in this class drops the first three
	/// characters with Substring(3, Length - 3) before returning a name. Callers therefore never
	/// see the three leading characters of a stored name. A stored name shorter than three
	/// characters would make those readers throw ArgumentOutOfRangeException.
	/// </summary>
	public static string[] strLabName = new string[107];

	/// <summary>
	/// Node value for each lab, parallel to strUnityNO. Many slots reuse the same node string:
	/// slots 0 and 1 share one, and slots 2 through 7 share another. One node value therefore
	/// stands for a group of neighbouring labs rather than for a single lab.
	/// </summary>
	public static string[] strLabNode = new string[107];

	/// <summary>
	/// Per-lab flag, parallel to strUnityNO. It starts all false because bool arrays default to
	/// false. init switches on exactly twenty slots and never sets any slot back to false.
	/// </summary>
	public static bool[] isDemo = new bool[107];

	/// <summary>
	/// Number of filled table slots, used as the loop bound by SceneNameToLabName and
	/// SceneNameToIndex. It stays 0 until init runs. Before that, those two methods find nothing
	/// and return string.Empty and -1, even for a key that init would add.
	/// </summary>
	public static int labCount = 0;

	private static string target = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23532);

	private static string source = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23576);

	/// <summary>
	/// Static, so a value stored here persists across Unity scene loads until it is overwritten. It
	/// starts as string.Empty rather than null, so comparing against it needs no null check.
	/// </summary>
	public static string currentNode = string.Empty;

	/// <summary>
	/// Same lifetime and starting value as currentNode: static, persists across scene loads, and
	/// begins as string.Empty.
	/// </summary>
	public static string currentScene = string.Empty;

	/// <summary>
	/// Starts at 1f. Being static, it keeps the last value stored, so a value written before one
	/// scene is left is still there after another scene loads.
	/// </summary>
	public static float ScrollbarVerticalValue = 1f;

	/// <summary>
	/// Starts false. Being static, once set it stays set across scene loads until it is assigned
	/// again.
	/// </summary>
	public static bool isPassNetFailed = false;

	/// <summary>
	/// Maps a lab key to its display name by linear scan and returns the first matching slot's name
	/// minus its three leading characters. Example: after init, "phy_chu_097" sits in slot 5, so
	/// the call returns strLabName[5] from its fourth character on. Unlike SceneNameToLabName, it
	/// logs an error on a miss, and it scans the whole array length rather than stopping at
	/// labCount.
	/// </summary>
	public static string GetLabNameFromUnityNO(string unityNO)
	{
		// The bound is strUnityNO.Length (107), not labCount, so this scan runs even before init.
		// At that point every slot is null, so a non-null key matches none of them and the method
		// falls through to the error log.
		for (int i = 0; i < strUnityNO.Length; i++)
		{
			// Ordinal equality, and the first match wins. If two slots ever held the same key,
			// this method could never return the later one.
			if (strUnityNO[i] == unityNO)
			{
				// Substring(3, Length - 3) keeps everything from index 3 to the end. A stored name
				// of 10 characters yields its last 7 characters, and one of exactly 3 characters
				// yields string.Empty.
				return strLabName[i].Substring(3, strLabName[i].Length - 3);
			}
		}
		// Reached only when no slot matches. The logged message is the string from
		// AiVF0Wc6T(14726) followed by the requested key, so the failing key appears in the Unity
		// console.
		UnityEngine.Debug.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14726) + unityNO);
		// On a miss, callers get string.Empty rather than null, so they must test for an empty
		// result to detect an unknown key.
		return string.Empty;
	}

	/// <summary>
	/// Fills all 107 slots of the four parallel arrays, sets labCount, and marks the flagged labs
	/// in isDemo. It must run before SceneNameToLabName or SceneNameToIndex can find anything.
	/// Calling it again writes the same values into the same slots, so repeated calls leave the
	/// same table. Most keys, names and nodes come from AiVF0Wc6T with a numeric argument; a few
	/// keys are written as plain literals.
	/// </summary>
	public static void init()
	{
		// Each lab takes three consecutive assignments at the same index: key, display name, node.
		// The node argument repeats across neighbouring slots where labs share a node; for
		// example, slots 0 and 1 both use 14812.
		strUnityNO[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14760);
		strLabName[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14786);
		strLabNode[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14812);
		strUnityNO[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14896);
		strLabName[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14922);
		strLabNode[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14812);
		strUnityNO[2] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14946);
		strLabName[2] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14972);
		strLabNode[2] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15002);
		strUnityNO[3] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15080);
		strLabName[3] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15106);
		strLabNode[3] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15002);
		strUnityNO[4] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15130);
		strLabName[4] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15156);
		strLabNode[4] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15002);
		// Key written as a literal. It must match, character for character, the string callers
		// pass in, because every lookup uses ordinal equality.
		strUnityNO[5] = "phy_chu_097";
		strLabName[5] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15184);
		strLabNode[5] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15002);
		strUnityNO[6] = "phy_chu_011";
		strLabName[6] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15216);
		strLabNode[6] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15002);
		strUnityNO[7] = "phy_chu_010";
		strLabName[7] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15234);
		strLabNode[7] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15002);
		strUnityNO[8] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15258);
		strLabName[8] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15284);
		strLabNode[8] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15310);
		strUnityNO[9] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15410);
		strLabName[9] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15436);
		strLabNode[9] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15310);
		strUnityNO[10] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15458);
		strLabName[10] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15484);
		strLabNode[10] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15508);
		strUnityNO[11] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15614);
		strLabName[11] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15640);
		strLabNode[11] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15660);
		strUnityNO[12] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15724);
		strLabName[12] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15750);
		strLabNode[12] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15660);
		strUnityNO[13] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15790);
		strLabName[13] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15816);
		strLabNode[13] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15842);
		strUnityNO[14] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15910);
		strLabName[14] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15936);
		strLabNode[14] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15842);
		strUnityNO[15] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15964);
		strLabName[15] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15990);
		strLabNode[15] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16008);
		strUnityNO[16] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16076);
		strLabName[16] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16102);
		strLabNode[16] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16008);
		strUnityNO[17] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16120);
		strLabName[17] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16146);
		strLabNode[17] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16008);
		strUnityNO[18] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16168);
		strLabName[18] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16194);
		strLabNode[18] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16008);
		strUnityNO[19] = "phy_chu_036";
		strLabName[19] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16212);
		strLabNode[19] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16236);
		strUnityNO[20] = "phy_chu_086";
		strLabName[20] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16304);
		strLabNode[20] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16236);
		strUnityNO[21] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16334);
		strLabName[21] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16360);
		strLabNode[21] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16384);
		strUnityNO[22] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3780);
		strLabName[22] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16440);
		strLabNode[22] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16384);
		strUnityNO[23] = "phy_chu_016";
		strLabName[23] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16458);
		strLabNode[23] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16482);
		strUnityNO[24] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16534);
		strLabName[24] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16560);
		strLabNode[24] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16482);
		strUnityNO[25] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16582);
		strLabName[25] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16608);
		strLabNode[25] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16634);
		strUnityNO[26] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16688);
		strLabName[26] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16714);
		strLabNode[26] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16634);
		strUnityNO[27] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16744);
		strLabName[27] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16770);
		strLabNode[27] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16798);
		strUnityNO[28] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16850);
		strLabName[28] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16876);
		strLabNode[28] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16798);
		strUnityNO[29] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16902);
		strLabName[29] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16928);
		strLabNode[29] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16798);
		strUnityNO[30] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16962);
		strLabName[30] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16988);
		strLabNode[30] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17002);
		strUnityNO[31] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17054);
		strLabName[31] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17080);
		strLabNode[31] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17002);
		strUnityNO[32] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17108);
		strLabName[32] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17134);
		strLabNode[32] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17158);
		strUnityNO[33] = "phy_chu_023";
		strLabName[33] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17214);
		strLabNode[33] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17158);
		strUnityNO[34] = "phy_chu_026";
		strLabName[34] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17254);
		strLabNode[34] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17158);
		strUnityNO[35] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17284);
		strLabName[35] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17310);
		strLabNode[35] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17334);
		strUnityNO[36] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17390);
		strLabName[36] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17416);
		strLabNode[36] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17334);
		strUnityNO[37] = "phy_chu_030";
		strLabName[37] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17440);
		strLabNode[37] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17334);
		strUnityNO[38] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17462);
		strLabName[38] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17488);
		strLabNode[38] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17508);
		strUnityNO[39] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17576);
		strLabName[39] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17602);
		strLabNode[39] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17650);
		strUnityNO[40] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17708);
		strLabName[40] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17734);
		strLabNode[40] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17758);
		strUnityNO[41] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17828);
		strLabName[41] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17854);
		strLabNode[41] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17758);
		strUnityNO[42] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17876);
		strLabName[42] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17902);
		strLabNode[42] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17930);
		strUnityNO[43] = "phy_chu_090";
		strLabName[43] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17992);
		strLabNode[43] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17930);
		strUnityNO[44] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18020);
		strLabName[44] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18046);
		strLabNode[44] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18074);
		strUnityNO[45] = "phy_chu_062";
		strLabName[45] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18136);
		strLabNode[45] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18158);
		strUnityNO[46] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18212);
		strLabName[46] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18238);
		strLabNode[46] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18262);
		strUnityNO[47] = "phy_chu_063";
		strLabName[47] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18318);
		strLabNode[47] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18348);
		strUnityNO[48] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18412);
		strLabName[48] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18438);
		strLabNode[48] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18348);
		strUnityNO[49] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18458);
		strLabName[49] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18484);
		strLabNode[49] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18512);
		strUnityNO[50] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18572);
		strLabName[50] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18598);
		strLabNode[50] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18636);
		strUnityNO[51] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18694);
		strLabName[51] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18720);
		strLabNode[51] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18754);
		strUnityNO[52] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18818);
		strLabName[52] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18844);
		strLabNode[52] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18754);
		strUnityNO[53] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18872);
		strLabName[53] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18898);
		strLabNode[53] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18920);
		strUnityNO[54] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18982);
		strLabName[54] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19008);
		strLabNode[54] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18920);
		strUnityNO[55] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19040);
		strLabName[55] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19066);
		strLabNode[55] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18920);
		strUnityNO[56] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19090);
		strLabName[56] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19116);
		strLabNode[56] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19156);
		strUnityNO[57] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19224);
		strLabName[57] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19250);
		strLabNode[57] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19276);
		strUnityNO[58] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19350);
		strLabName[58] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19376);
		strLabNode[58] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19276);
		strUnityNO[59] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19404);
		strLabName[59] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19430);
		strLabNode[59] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19276);
		strUnityNO[60] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19454);
		strLabName[60] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19480);
		strLabNode[60] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19512);
		strUnityNO[61] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19570);
		strLabName[61] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19596);
		strLabNode[61] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19616);
		strUnityNO[62] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19680);
		strLabName[62] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19706);
		strLabNode[62] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19512);
		strUnityNO[63] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19726);
		strLabName[63] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19752);
		strLabNode[63] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19780);
		strUnityNO[64] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19836);
		strLabName[64] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19862);
		strLabNode[64] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19886);
		// Slot 66 is written before slot 65. The order does not matter because each assignment
		// targets its own index. Together the block still writes every slot from 0 to 106, leaving
		// none unassigned.
		strUnityNO[66] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19946);
		strLabName[66] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19972);
		strLabNode[66] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19886);
		strUnityNO[65] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19996);
		strLabName[65] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20022);
		strLabNode[65] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19886);
		strUnityNO[67] = "phy_chu_076";
		strLabName[67] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20056);
		strLabNode[67] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19886);
		strUnityNO[68] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20092);
		strLabName[68] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20118);
		strLabNode[68] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20148);
		strUnityNO[69] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20202);
		strLabName[69] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20228);
		strLabNode[69] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20148);
		strUnityNO[70] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20262);
		strLabName[70] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20288);
		strLabNode[70] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20314);
		strUnityNO[71] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20368);
		strLabName[71] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20394);
		strLabNode[71] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20426);
		strUnityNO[72] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20482);
		strLabName[72] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20508);
		strLabNode[72] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20426);
		strUnityNO[73] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20544);
		strLabName[73] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20570);
		strLabNode[73] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20588);
		strUnityNO[74] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20658);
		strLabName[74] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20684);
		strLabNode[74] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20588);
		strUnityNO[75] = "phy_chu_038";
		strLabName[75] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20710);
		strLabNode[75] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20588);
		strUnityNO[76] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20746);
		strLabName[76] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20772);
		strLabNode[76] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20588);
		strUnityNO[77] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20806);
		strLabName[77] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20832);
		strLabNode[77] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20866);
		strUnityNO[78] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20938);
		strLabName[78] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20964);
		strLabNode[78] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20986);
		strUnityNO[79] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21056);
		strLabName[79] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21082);
		strLabNode[79] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21118);
		strUnityNO[80] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21186);
		strLabName[80] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21212);
		strLabNode[80] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21234);
		strUnityNO[81] = "phy_chu_041";
		strLabName[81] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21300);
		strLabNode[81] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21354);
		strUnityNO[82] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21422);
		strLabName[82] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21448);
		strLabNode[82] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21482);
		strUnityNO[83] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21550);
		strLabName[83] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21576);
		strLabNode[83] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21482);
		strUnityNO[84] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21602);
		strLabName[84] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21628);
		strLabNode[84] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21482);
		strUnityNO[85] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21662);
		strLabName[85] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21688);
		strLabNode[85] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21714);
		strUnityNO[86] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21792);
		strLabName[86] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21818);
		strLabNode[86] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21844);
		strUnityNO[87] = "phy_chu_046";
		strLabName[87] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21898);
		strLabNode[87] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21844);
		strUnityNO[88] = "phy_chu_047";
		strLabName[88] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21926);
		strLabNode[88] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21844);
		strUnityNO[89] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21954);
		strLabName[89] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21980);
		strLabNode[89] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22014);
		strUnityNO[90] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22070);
		strLabName[90] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22096);
		strLabNode[90] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22014);
		strUnityNO[91] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22132);
		strLabName[91] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22158);
		strLabNode[91] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22014);
		strUnityNO[92] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22196);
		strLabName[92] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22222);
		strLabNode[92] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22014);
		strUnityNO[93] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22260);
		strLabName[93] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22286);
		strLabNode[93] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22308);
		strUnityNO[94] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22364);
		strLabName[94] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22390);
		strLabNode[94] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22414);
		strUnityNO[95] = "phy_chu_052";
		strLabName[95] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22482);
		strLabNode[95] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22414);
		strUnityNO[96] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22506);
		strLabName[96] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22532);
		strLabNode[96] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22554);
		strUnityNO[97] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22610);
		strLabName[97] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22636);
		strLabNode[97] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22554);
		strUnityNO[98] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22662);
		strLabName[98] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22688);
		strLabNode[98] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22554);
		strUnityNO[99] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22704);
		strLabName[99] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22730);
		strLabNode[99] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22764);
		strUnityNO[100] = "phy_chu_057";
		strLabName[100] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22820);
		strLabNode[100] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22854);
		strUnityNO[101] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22910);
		strLabName[101] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22936);
		strLabNode[101] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22854);
		strUnityNO[102] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22964);
		strLabName[102] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22990);
		strLabNode[102] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22854);
		strUnityNO[103] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23014);
		strLabName[103] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23040);
		strLabNode[103] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23068);
		strUnityNO[104] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23132);
		strLabName[104] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23158);
		strLabNode[104] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23182);
		strUnityNO[105] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23248);
		strLabName[105] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23274);
		strLabNode[105] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23292);
		// Last slot, index 106, the highest valid index of the 107-element arrays. Its node
		// argument 19512 is the same one used by slots 60 and 62, so this lab joins that node
		// group even though it sits at the end of the table.
		strUnityNO[106] = "phy_chu_112";
		strLabName[106] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23358);
		strLabNode[106] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19512);
		// Set only after every slot is filled, and equal to the array length. If a slot is added
		// to the arrays, this number must rise with it, or the scene lookups will never reach the
		// new slot.
		labCount = 107;
		// Twenty slots are marked: 1, 22, 27, 30, 31, 34, 38, 43, 51, 53, 69, 70, 76, 88, 90, 93,
		// 96, 97, 98 and 106, with slot 69 set last. These numbers are table slots, not the
		// numbers inside the keys. Moving a lab's assignments to another index above would leave
		// its flag on whatever lab now occupies the old slot.
		isDemo[1] = true;
		isDemo[22] = true;
		isDemo[27] = true;
		isDemo[30] = true;
		isDemo[31] = true;
		isDemo[34] = true;
		isDemo[38] = true;
		isDemo[43] = true;
		isDemo[51] = true;
		isDemo[53] = true;
		isDemo[70] = true;
		isDemo[76] = true;
		isDemo[88] = true;
		isDemo[90] = true;
		isDemo[93] = true;
		isDemo[96] = true;
		isDemo[97] = true;
		isDemo[98] = true;
		isDemo[106] = true;
		isDemo[69] = true;
	}

	/// <summary>
	/// After init, gives the same result as GetLabNameFromUnityNO, but it is bounded by labCount
	/// and stays silent on a miss. It returns string.Empty both when the name is unknown and when
	/// init has not yet run.
	/// </summary>
	public static string SceneNameToLabName(string strSceneName)
	{
		// With labCount still 0 before init, the loop body never executes and the method goes
		// straight to the empty return.
		for (int i = 0; i < labCount; i++)
		{
			if (strUnityNO[i] == strSceneName)
			{
				// Same trimming as GetLabNameFromUnityNO: the first three characters of the stored
				// name are dropped, so a 10-character stored name comes back as 7 characters.
				return strLabName[i].Substring(3, strLabName[i].Length - 3);
			}
		}
		// No slot below labCount matched. Returning string.Empty rather than null lets callers use
		// the result directly as text, but they must check for it to tell a miss from a hit.
		return string.Empty;
	}

	/// <summary>
	/// Returns the table slot for a key, usable as an index into strLabName, strLabNode and isDemo.
	/// Example: after init, "phy_chu_112" returns 106, and isDemo[106] is true.
	/// </summary>
	public static int SceneNameToIndex(string strSceneName)
	{
		// Bounded by labCount like SceneNameToLabName, so before init every key, valid or not,
		// yields -1.
		for (int i = 0; i < labCount; i++)
		{
			// Ordinal equality with the first match winning, so the returned index is the lowest
			// slot holding this exact key.
			if (strUnityNO[i] == strSceneName)
			{
				return i;
			}
		}
		// -1 means either no slot holds the key or init has not run. Indexing any of the parallel
		// arrays with it throws IndexOutOfRangeException, so callers must check for -1 before
		// using the result.
		return -1;
	}
}
