/// <summary>
/// Hidden strings keyed by their encoded text. Nothing is decoded: the key comes back as given.
/// </summary>
public static class Base64Decoder
{
    public static string DecryptB64(string key)
    {
        return key;
    }
}
