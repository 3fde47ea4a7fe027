/*
 * Event payload for script execution, carrying a record as a field list, the current field, a
 * calculation, collected exceptions, a string-keyed data bag and a scripting result. The
 * constructor creates all six, so handlers can use them without null checks.
 */
using System;
using System.Collections.Generic;

using EvtaNex.TheMissingLink.Exceptions;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.TheMissingLink.Models;

namespace EvtaNex.TheMissingLink.EventArgz
{
    public class ScriptExecutionArgs : EventArgs, IScriptExecutionArgs
    {
        #region ** Constructor **
        public ScriptExecutionArgs()
        {
            this.Record = new List<IField>();
            this.Field = new Field();  
            this.Calculation = new Calculation();
            // Starts with no inner exceptions; its list is read-only, so errors are recorded by
            // replacing this property.
            this.Exceptions = new AggregateException();
            this.Data = new Dictionary<string, object>();
            this.ScriptingResult = new ScriptingResult();
        } 
        #endregion
        #region ** Properties **
        public IList<IField> Record { get; set; }

        public IField Field { get; set; }

        public ICalculation Calculation { get; set; }

        public AggregateException Exceptions { get; set; }

        public IDictionary<string, object> Data { get; set; }

        public IScriptingResult ScriptingResult { get; set; } 
        #endregion
    }
}
