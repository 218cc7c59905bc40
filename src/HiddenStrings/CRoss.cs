/// <summary>
/// SayHello gives the id as decimal text, so 12 yields "12".
/// </summary>
public static class CRoss
{
    public static string SayHello(int id)
    {
        return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
    }
}
