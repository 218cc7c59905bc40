/// <summary>
/// CeB90yIdhy3W9 returns its own method name as the string.
/// </summary>
public static class P6past0UdgEekv7wADz
{
    public static string CeB90yIdhy3W9()
    {
        return nameof(CeB90yIdhy3W9);
    }
}
