/// <summary>
/// Adds nothing; the inherited static lookup returns any id as decimal text.
/// </summary>
public class ConverterHelper : JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ
{
}
