/*
 * Serializable out-of-range exception that carries only a caller message and an optional inner
 * exception; the parameterless constructor keeps the base default message.
 */
using System;

namespace EvtaNex.Exceptions {
    [Serializable()]
    public class OutOfRangeException : Exception {
        public OutOfRangeException() {
        }

        public OutOfRangeException(string message) : base(message) {

        }
        public OutOfRangeException(string message,
           Exception inner) : base(message, inner) {
        }
    }

}
