/*
 * Decode forwards to the shared lookup, so id 8 comes back as "8".
 */
namespace ObfuscatedStrings
{
    public static class StringDecoder
    {
        public static string Decode(int id)
        {
            return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
        }
    }
}
