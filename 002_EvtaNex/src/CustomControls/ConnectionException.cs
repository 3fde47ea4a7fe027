namespace EvtaNex.CustomControls
{
    using System;

    /// <summary>
    /// A sign-in attempt of the login control failed; the inner exception holds the cause.
    /// </summary>
    [Serializable]
    public class ConnectionException : Exception
    {
        public ConnectionException(string message) : base(message)
        {
        }

        public ConnectionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
