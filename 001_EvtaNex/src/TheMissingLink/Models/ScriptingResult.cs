namespace EvtaNex.TheMissingLink.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using Exceptions;
    using EvtaNex.Exceptions;

    using Logging.SeriLog;

    using Shared;

    using TheMissingLink.InterFaces;

    using Common.Descriptor;

    /// <summary>
    /// The base class for Scripting Results.
    /// </summary>
    public class ScriptingResult : IScriptingResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptingResult"/> class.
        /// </summary>
        public ScriptingResult()
        {
            // Data starts empty rather than null, so callers and Clone can enumerate or add to it
            // at once.
            this.Data = new Dictionary<string, object>();
            this.ErrorMessage = string.Empty;
            // A new result starts with no error and an empty message, so it reads as a success
            // until a script sets these.
            this.ScriptingErrorType = ScriptingErrorTypes.None;
        }

        #region IScriptingResult

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>Type: IDictionary string, Object <br />
        /// The data.</value>
        [Description("Keys: Values for return data.")]
        public IDictionary<string, object> Data
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the scripting error.
        /// </summary>
        /// <value>The type of the scripting error.</value>
        public ScriptingErrorTypes ScriptingErrorType
        {
            get;
            set;
        }
        #endregion


        #region ICloneable
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            try
            {
                //Create an instance of the desired object.
                IScriptingResult dstObj = (IScriptingResult)Common.GetInstance(this.GetType());

                //Shallow copy the results.
                dstObj.ScriptingErrorType = this.ScriptingErrorType;
                dstObj.ErrorMessage = this.ErrorMessage;

                // Keys are copied one by one into the clone's own dictionary; the stored values
                // stay shared, and a duplicate key already in the new dictionary would make Add
                // throw.
                foreach (KeyValuePair<string, object> values in this.Data)
                {
                    dstObj.Data.Add(values.Key, values.Value);
                }

                return dstObj;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);

                // The original exception is logged above because the CloneException thrown here
                // carries no inner exception.
                throw new CloneException();
            }
        }
        #endregion

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
