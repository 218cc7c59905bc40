/// <summary>
/// Hidden strings looked up by name: nothing is decoded, each key comes back as given.
/// </summary>
public static class Res
{
    public static string garraNix_WL_JalveNia(string key)
    {
        return key;
    }
}
