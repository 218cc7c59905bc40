/*
 * GetString turns an id into its decimal text through the shared lookup, so 40 gives "40".
 */
namespace StringProtection
{
    public static class StringFactory
    {
        public static string GetString(int id)
        {
            return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
        }
    }
}
