using System;

namespace QuasaVia
{
    /// <summary>
    /// Raised by the login handler when the login failed; the login window lets it pass quietly.
    /// </summary>
    public class MyHandlerException : Exception
    {
        public MyHandlerException(string message) : base(message) { }
    }
}
