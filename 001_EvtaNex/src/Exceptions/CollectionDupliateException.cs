/*
 * Declares a serializable exception that adds no data of its own beyond the base message and inner
 * exception.
 */
using System;

namespace EvtaNex.Exceptions
{
    [Serializable]
    public class CollectionDupliateException : Exception
    {
        public CollectionDupliateException() { }
        public CollectionDupliateException(string message) : base(message) { }
        public CollectionDupliateException(string message, Exception inner) : base(message, inner) { }
    }
}
