/// <summary>
/// A hidden string (a layer name): it comes back as its own member name.
/// </summary>
public static class CommonFunction
{
    public static string _W1CxUC7RW_Gfr_N3Rie()
    {
        return nameof(_W1CxUC7RW_Gfr_N3Rie);
    }
}
