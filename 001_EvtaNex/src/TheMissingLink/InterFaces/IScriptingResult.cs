/*
 * Contract for the outcome of running a script: a keyed data dictionary for returned values, plus
 * an error message and error type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.TheMissingLink.InterFaces {
    public interface IScriptingResult : ICloneable {
        [Description("Keys: Values for return data.")]
        IDictionary<string, object> Data { get; set; }
        string ErrorMessage { get; set; }
        ScriptingErrorTypes ScriptingErrorType { get; set; }
    }
}
