// 界面语言表：表不在本项目中，Translate 返回键本身
public static class LabLanguage
{
    /// <summary>
    /// Returns the key unchanged; a null key comes back null.
    /// </summary>
    public static string Translate(string key)
    {
        return key;
    }
}
