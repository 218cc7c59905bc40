// 器件箱面板名（RunNewton_S 用 using static 引入）
public static class LabCustomTransQJX
{
    public static class QJXConst
    {
        public const string QJXPanelNewtonCommonUI = "NewtonCommonUIPanel";   //力学通用界面面板
    }
}
