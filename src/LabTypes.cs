/// <summary>
/// Type names of a moving object's arrows (LabObjectNewton.VectorNewton.strType) and of its
/// variables, as _PanelMovingObjectSetting_S reads them. The arrow types are the strings that its
/// OnApply writes for the same toggles.
/// </summary>
public static class LabTypes
{
    public static readonly string 速度 = StringTable.Instance.Get(21994);
    public static readonly string 速度X = StringTable.Instance.Get(22012);
    public static readonly string 速度Y = StringTable.Instance.Get(22032);
    public static readonly string 速度Z = StringTable.Instance.Get(22052);
    public static readonly string 角速度 = StringTable.Instance.Get(22072);
    public static readonly string 角速度X = StringTable.Instance.Get(22090);
    public static readonly string 角速度Y = StringTable.Instance.Get(22110);
    public static readonly string 角速度Z = StringTable.Instance.Get(22130);
    public static readonly string 万有斥力 = StringTable.Instance.Get(22150);
    public static readonly string 重力 = StringTable.Instance.Get(22172);
    public static readonly string 浮力 = StringTable.Instance.Get(22194);
    public static readonly string 静磁吸力 = StringTable.Instance.Get(22218);
    public static readonly string 静电吸力 = StringTable.Instance.Get(22242);
    public static readonly string 流量阻力 = StringTable.Instance.Get(22266);
    public static readonly string 摩擦冲力 = StringTable.Instance.Get(22292);
    public static readonly string 弹簧拉伸弹力 = StringTable.Instance.Get(22318);
    public static readonly string 万有引力 = StringTable.Instance.Get(22346);
    public static readonly string 碰撞冲力 = StringTable.Instance.Get(22374);

    // Variable type (LabProgram.BL.strType) of a displacement value that carries its unit.
    public const string _位移量值_带单位 = "_位移量值_带单位";
}
