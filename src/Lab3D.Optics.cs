// Lab3D 中光学部分用到的成员
public static partial class Lab3D
{
    /// <summary>
    /// 变换控制的种类，取值与 TranslateControl.type 相同：0=平面 1=平面且限定最小最大 2=直线 3=线段内
    /// </summary>
    public static class TransformType
    {
        public const int Position = 1; //在平面内移动，限定在 min 与 max 之间
    }
}
