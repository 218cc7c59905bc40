/// <summary>
/// Hidden strings used as a table by the list items (TextTongBuShiYanName_S): each holds its own
/// name, as the other string-hiding classes do.
/// </summary>
public static partial class Phy_Chu_Labs
{
	public static string[] sDescribe = { "sDescribe0", "sDescribe1", "sDescribe2", "sDescribe3" };
}
