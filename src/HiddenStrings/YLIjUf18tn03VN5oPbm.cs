/// <summary>
/// qpPp7K2sCea returns the string of its own method name.
/// </summary>
public static class YLIjUf18tn03VN5oPbm
{
    public static string qpPp7K2sCea()
    {
        return nameof(qpPp7K2sCea);
    }
}
