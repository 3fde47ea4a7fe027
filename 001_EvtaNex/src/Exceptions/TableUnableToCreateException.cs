/*
 * Exception for failed table creation; the parameterless constructor supplies the fixed message
 * "Unable to Create tables", and the Tables property stays null unless assigned.
 */
using System;
using System.Collections.Generic;

namespace EvtaNex.Exceptions {
    public class TableUnableToCreateException : Exception {
        public IEnumerable<string> Tables { get; set; }
        public TableUnableToCreateException() : base("Unable to Create tables"){
        }
        public TableUnableToCreateException(string message) : base(message) {
        }

        public TableUnableToCreateException(string message,Exception innerException): base(message,innerException) {
        }
    }
}
