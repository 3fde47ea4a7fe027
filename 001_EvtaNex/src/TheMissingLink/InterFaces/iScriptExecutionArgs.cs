/*
 * Contract for what a script run is handed and fills in: a read-only data dictionary, calculation,
 * field, record, collected exceptions and result.
 */
using System;
using System.Collections.Generic;

namespace EvtaNex.TheMissingLink.InterFaces {
    public interface IScriptExecutionArgs {
        IDictionary<string, object> Data { get; }
        ICalculation Calculation { get; set; }
        AggregateException Exceptions { get; set; }
        IField Field { get; set; }
        IList<IField> Record { get; set; }
        IScriptingResult ScriptingResult { get; set; }
    }
}
