/*
 * Exception for validation failures with an optional Tables list that no constructor sets, so it
 * is null unless the thrower assigns it.
 */
using System;
using System.Collections.Generic;

namespace EvtaNex.Exceptions {
    public class ValidationDefaultException : Exception {
        public IEnumerable<string> Tables { get; set; }
        public ValidationDefaultException() {
        }
        public ValidationDefaultException(string message) : base(message) {
        }

        public ValidationDefaultException(string message,Exception innerException): base(message,innerException) {
        }
    }
}
