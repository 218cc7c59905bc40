/// <summary>
/// The hidden string table reached through an instance; StringStore and EncodedStrings share it.
/// </summary>
public class StringTable
{
    public static readonly StringTable Instance = new StringTable();
    public static readonly StringTable Decoder = Instance;

    public string Get(int id)
    {
        return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
    }
}
