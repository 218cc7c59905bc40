// 按当前语言取场景文字：从Lab3D.languagesDic取，表里没有的键原样返回。
public static class LanguageLoder
{
    public static string GetCurrentLanguageText(string key)
    {
        string text;
        // The out value is used only when the lookup succeeds.
        return Lab3D.languagesDic.TryGetValue(key, out text) ? text : key;
    }
}
