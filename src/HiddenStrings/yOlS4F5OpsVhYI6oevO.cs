/// <summary>
/// EGe7uSbu7SP returns its own method name, so the result never changes.
/// </summary>
public static class yOlS4F5OpsVhYI6oevO
{
    public static string EGe7uSbu7SP()
    {
        return nameof(EGe7uSbu7SP);
    }
}
