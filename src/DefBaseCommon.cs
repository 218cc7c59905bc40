// 属性面板行的种类（Lab3D.propertySets 的 strType）
public static class DefBaseCommon
{
    public const string strPropertyTitle = "Title";
    public const string strPropertyName = "Name";
    /// <summary>
    /// These values are capitalised, unlike Lab3D's "double" and "bool" row tags, so a
    /// case-sensitive compare treats them as different kinds.
    /// </summary>
    public const string strPropertyDouble = "Double";
    public const string strPropertyBool = "Bool";
    public const string strPropertySpace = "Space";
    public const string strPropertyDropdown = "Dropdown";
    public const string strPropertyColor = "Color";
}

// Lab3D.iPlayStation 的取值
public enum PlayStation { Stop = 0, Running = 1, Pause = 2 }
