/*
 * Processing error that carries a required error category typed as plain Enum, so any enum value
 * fits; the Description attributes name the enum meant for it. The message and inner-exception
 * overloads pass those on to AggregateException.
 */
using System;
using System.ComponentModel;

using TheMissingLinkEnums = EvtaNex.Common.Descriptor;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.TheMissingLink.Exceptions
{
    [Serializable]
    public class ProcessingException : AggregateException
    {
        #region ** Constructor **

        [Description("errorType = TheMissingLink.Service.Common.Descriptor.ProcessingErrorTypes")]
        public ProcessingException(Enum errorType)
        {
            ErrorType = errorType;
        }

        [Description("errorType = TheMissingLink.Service.Common.Descriptor.ProcessingErrorTypes")]
        public ProcessingException(string message, Enum errorType) : base(message)
        {
            ErrorType = errorType;
        }

        [Description("errorType = TheMissingLink.Service.Common.Descriptor.ProcessingErrorTypes")]
        public ProcessingException(string message, Enum errorType, Exception inner) : base(message, inner)
        {
            ErrorType = errorType;
        }
        #endregion

        #region ** Properties **
        /// <summary>
        /// Nothing limits the enum type, so comparing against one enum's values only holds after
        /// checking ErrorType's runtime type.
        /// </summary>
        [Description("TheMissingLink.Service.Common.Descriptor.ProcessingErrorTypes")]
        public Enum ErrorType { get; set; }

        #endregion
    }
}
