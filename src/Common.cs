// 绳子物体名的前缀：1号绳子一端固定，2号绳子两端都是物体
public static class Common
{
    /// <summary>
    /// Both prefixes begin with "_ShengZi" and differ only in the digit.
    /// </summary>
    public const string strShengName1 = "_ShengZi1_";
    public const string strShengName2 = "_ShengZi2_";
}
