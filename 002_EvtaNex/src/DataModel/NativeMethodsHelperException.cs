using System;

namespace EvtaNex.DataModel
{
    /// <summary>
    /// Thrown by NativeMethodsHelper when a native call fails and errors are raised as exceptions.
    /// </summary>
    [Serializable]
    public class NativeMethodsHelperException : Exception
    {
        public NativeMethodsHelperException(string message) : base(message)
        {
        }

        public NativeMethodsHelperException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
