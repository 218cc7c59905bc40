/// <summary>
/// Adds nothing; EncryptedStrings.Get(id) is StringHelper's lookup, returning the id's decimal
/// text.
/// </summary>
public class EncryptedStrings : StringHelper
{
}
