/*
 * Translation error built on AggregateException; its three constructors add nothing and forward
 * the message and inner exception to the base class.
 */
using System;

namespace EvtaNex.TheMissingLink.Exceptions
{
    [Serializable]
    public class TranslationException : AggregateException
    {
        #region ** Constructor **
        public TranslationException()
        {

        }

        public TranslationException(string message) : base(message)
        {

        }
        public TranslationException(string message, Exception inner) : base(message, inner)
        {

        }
        #endregion
    }
}
