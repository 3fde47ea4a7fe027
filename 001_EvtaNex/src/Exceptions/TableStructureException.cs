/*
 * Exception for a table structure mismatch; callers set ColumnsDiffer, SizesDiffer and
 * OffendingItems after construction, and until then they are false, false and null.
 */
using System;
using System.Collections.Generic;

namespace EvtaNex.Exceptions {
    public class TableStructureException : Exception {
        public bool ColumnsDiffer { get; set; }
        public bool SizesDiffer { get; set; }
        public IEnumerable<object> OffendingItems { get; set; }

        public TableStructureException() {

        }
        public TableStructureException(string message) : base(message) {
        }

        public TableStructureException(string message,Exception innerException): base(message,innerException) {
        }
    }
}
