/// <summary>
/// Hidden strings used as named members: each holds its own name.
/// </summary>
public static class StaticString
{
    public const string STATIC = nameof(STATIC);
    public const string SETTING_DIALOG2 = nameof(SETTING_DIALOG2);
}
