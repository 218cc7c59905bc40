/*
 * Adds an empty subclass; its inherited static lookup turns ids into decimal text.
 */
namespace JLSGUbWRWlHBPFk832
{
    public class RandomStr : sIUofD4GjFdvBpIyHZ
    {
    }
}
