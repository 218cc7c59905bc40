/// <summary>
/// Hidden strings of the electrics hot areas: the table is not in the project, so
/// UiChineseOrEnglish gives back the key it is given, and each named line holds its own name.
/// </summary>
public static class ZipUtils
{
    public static string UiChineseOrEnglish(string key)
    {
        return key;
    }
}

public static class BuguyUI
{
    public static class InfoPanelLines
    {
        public const string ClickHotArea = nameof(ClickHotArea);
    }
}
