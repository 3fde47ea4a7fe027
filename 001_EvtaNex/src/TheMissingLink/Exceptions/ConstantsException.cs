/*
 * Exception for constants, derived straight from Exception rather than AggregateException, with
 * only the standard empty, message and message-plus-inner constructors.
 */
using System;

namespace EvtaNex.TheMissingLink.Exceptions
{
    [Serializable]
    public class ConstantsException : Exception 
    {
        #region ** Constructor **
        public ConstantsException()
        {

        }

        public ConstantsException(string message) : base(message)
        {

        }
        public ConstantsException(string message, Exception inner) : base(message, inner)
        {

        }
        #endregion
    }
}
