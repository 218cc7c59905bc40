/// <summary>
/// Lab3D.mouseState 的取值：0 未按下，2 弹起，3 拖动后弹起（与 2D 面板弹出菜单的判断一致）。
/// </summary>
public static class MouseState
{
    public const int mouseIDNone = 0;
    public const int mouseIDUp = 2;
    public const int mouseIDMove = 3;
}
