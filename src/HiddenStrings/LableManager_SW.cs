/// <summary>
/// A hidden string (a message name): it comes back as its own member name.
/// </summary>
public static class LableManager_SW
{
    public static string _WFEFK41924ll86S5r42B()
    {
        return nameof(_WFEFK41924ll86S5r42B);
    }
}
