// Small types the electric devices name but the project does not hold, written from their callers.

//菜单项状态（LabMenu.iMenuState）：2=可用
public enum MenuState
{
    输入 = 2,
    参数弹窗 = 2
}

//PropertySet.strType 的取值
public static class PropertySetType
{
    public const string _String = "string";
    public const string _Double = "double";
    public const string _Bool = "bool";
}

//PropertySet.strType 的取值
public static class enumAttribute
{
    public const string strString = "string";
    public const string strFloat = "float";
    public const string strBool = "bool";
}

//数字电流表的显示单位
public enum UnitType
{
    A,
    mA,
    uA
}
