/// <summary>
/// Adds nothing; StringStore.Instance is StringTable's shared object, and its Get returns ids as
/// text.
/// </summary>
public class StringStore : StringTable
{
}
