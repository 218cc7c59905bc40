/// <summary>
/// Decrypt forwards to the shared lookup and returns the id's decimal text.
/// </summary>
public static class StringDecryptor
{
    public static string Decrypt(int id)
    {
        return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
    }
}
