/// <summary>
/// Adds nothing; EncodedStrings.Instance is StringTable's shared object, whose Get returns ids as
/// text.
/// </summary>
public class EncodedStrings : StringTable
{
}
