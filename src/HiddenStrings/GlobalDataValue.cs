/// <summary>
/// Hidden strings looked up by number (layer names): each key comes back as its number, through
/// the program's string table.
/// </summary>
public static class GlobalDataValue
{
    public static readonly Table tag = new Table();

    public class Table
    {
        public string this[int id]
        {
            get { return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id); }
        }
    }
}
