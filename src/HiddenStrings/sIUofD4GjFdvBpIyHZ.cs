namespace JLSGUbWRWlHBPFk832
{
    /// <summary>
    /// The program's hidden string table. Its table and keys are not in the project, and by the
    /// owner's rule nothing is decoded: each key comes back as its number, a stable, distinct name.
    /// The other string classes forward here.
    /// </summary>
    public class sIUofD4GjFdvBpIyHZ
    {
        public static string AiVF0Wc6T(int id)
        {
            return id.ToString();
        }
    }
}
