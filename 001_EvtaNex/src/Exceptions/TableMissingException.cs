/*
 * Exception for missing tables; no constructor sets the Tables list, so it stays null unless the
 * thrower assigns it.
 */
using System;
using System.Collections.Generic;

namespace EvtaNex.Exceptions {
    public class TableMissingException : Exception {
        public IEnumerable<string> Tables { get; set; }
        public TableMissingException() {

        }
        public TableMissingException(string message) : base(message) {
        }

        public TableMissingException(string message, Exception innerException) : base(message, innerException) {
        }
    }
}
