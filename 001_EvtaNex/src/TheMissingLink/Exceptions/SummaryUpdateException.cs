/*
 * Summary-update error built on AggregateException, offering empty, message and message-plus-inner
 * constructors that pass straight to the base class.
 */
using System;

namespace EvtaNex.TheMissingLink.Exceptions
{
    [Serializable]
    public class SummaryUpdateException : AggregateException
    {
        #region ** Constructor **
        public SummaryUpdateException()
        {

        }

        public SummaryUpdateException(string message) : base(message)
        {

        }
        public SummaryUpdateException(string message, Exception inner) : base(message, inner)
        {

        }
        #endregion
    }
}
