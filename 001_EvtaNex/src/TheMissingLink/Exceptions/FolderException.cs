/*
 * Folder error built on AggregateException; the parameterless constructor leaves the inner
 * exception list empty, and the inner-exception one holds just that exception.
 */
using System;


namespace EvtaNex.TheMissingLink.Exceptions
{
    [Serializable]
    public class FolderException : AggregateException      
    {
        #region ** Constructor **
        public FolderException()
        {

        }

        public FolderException(string message) : base(message)
        {

        }
        public FolderException(string message, Exception inner) : base(message, inner)
        {

        }
        #endregion
    }
}
