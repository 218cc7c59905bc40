/// <summary>
/// FunGetX passes the id to the shared lookup, which returns it as decimal text.
/// </summary>
public static class aofd
{
    public static string FunGetX(int id)
    {
        return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
    }
}
