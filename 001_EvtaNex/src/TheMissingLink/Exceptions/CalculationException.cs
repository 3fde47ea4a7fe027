/*
 * Calculation error built on AggregateException with the usual three constructors; the
 * inner-exception form makes that exception the aggregate's single inner exception.
 */
using System;

using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.TheMissingLink.Exceptions
{
    [Serializable]
    public class CalculationException : AggregateException
    {
        #region ** Constructor **
        public CalculationException()
        {

        }

        public CalculationException(string message) : base(message)
        {

        }
        public CalculationException(string message, Exception inner) : base(message, inner)
        {

        }
        #endregion
    }
}
