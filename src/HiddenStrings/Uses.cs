/// <summary>
/// UnicodeToUTF8 gives the id as decimal text through the shared lookup, so 15 yields "15".
/// </summary>
public static class Uses
{
    public static string UnicodeToUTF8(int id, int length)
    {
        return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
    }
}
