/// <summary>
/// dBNWn3UTIsg returns its own method name as a compile-time string.
/// </summary>
public static class t_dotGUIk5g40Nna
{
    public static string dBNWn3UTIsg()
    {
        return nameof(dBNWn3UTIsg);
    }
}
