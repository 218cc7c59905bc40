/// <summary>
/// k03WYJT22Nt returns its own method name, fixed at compile time.
/// </summary>
public static class Tfq0SBBvKbNES0S0JRL
{
    public static string k03WYJT22Nt()
    {
        return nameof(k03WYJT22Nt);
    }
}
