/// <summary>
/// Get turns an id into decimal text through the shared lookup, and subclasses reuse it statically.
/// </summary>
public class StringHelper
{
    public static string Get(int id)
    {
        return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
    }
}
