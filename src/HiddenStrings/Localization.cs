/*
 * Exposes a static Instance whose GetValue returns the id as decimal text, so 3 gives "3".
 */
namespace Cydebex
{
    public class Localization
    {
        public static readonly Localization Instance = new Localization();

        public string GetValue(int id)
        {
            return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
        }
    }
}
