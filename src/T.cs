// 光学物体的类型名与属性面板行的种类（_F_S 用）
public static class T
{
    public const string TYPE_Optics = "Optics";
    /// <summary>
    /// Each PS_ value equals its own suffix, e.g. PS_Line is "Line".
    /// </summary>
    public const string PS_Title = "Title";
    public const string PS_Choose = "Choose";
    public const string PS_Line = "Line";
    public const string PS_Number = "Number";
}
