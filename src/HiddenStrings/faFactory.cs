/*
 * StringEncryption hands the id to the shared lookup and returns its decimal text.
 */
namespace FaFactory
{
    public static class faFactory
    {
        public static string StringEncryption(int id)
        {
            return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
        }
    }
}
