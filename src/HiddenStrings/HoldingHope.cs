/*
 * Declares an empty subclass whose inherited static lookup returns ids as decimal text.
 */
namespace JLSGUbWRWlHBPFk832
{
    public class HoldingHope : sIUofD4GjFdvBpIyHZ
    {
    }
}
