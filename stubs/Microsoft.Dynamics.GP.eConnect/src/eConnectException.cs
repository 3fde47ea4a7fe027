// Stand-in for Microsoft.Dynamics.GP.eConnect.eConnectException: the error the eConnect stand-in
// raises when it refuses a document or a request; the message gives the reason.
using System;

namespace Microsoft.Dynamics.GP.eConnect
{
    [Serializable]
    public class eConnectException : Exception
    {
        public eConnectException() { }

        public eConnectException(string message) : base(message) { }

        public eConnectException(string message, Exception innerException) : base(message, innerException) { }
    }
}
