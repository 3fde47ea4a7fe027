namespace EvtaNex.ErrHandler
{
    /// <summary>
    /// Error texts other parts show through this library.
    /// </summary>
    public static class Messages
    {
        public const string NullRef = "A required value was not set (null reference).";
        public const string Invalid2 = "Invalid parameter value.";
    }
}
