namespace mVjiDBJbRPt2wl7USA
{
    /// <summary>
    /// Set-up calls that the string hiding placed in constructors. With nothing hidden to set up,
    /// they do nothing.
    /// </summary>
    public static class UNrqlvEiaD5r6WCLZt
    {
        public static void k9qw721zOAsP6()
        {
        }

        public static void imaUyeAzGScqL()
        {
        }

        public static void jLyZuadzQL1YV()
        {
        }
    }
}
