/*
 * Import-script error that records which script type failed and, for some constructors, the
 * processing bundles involved. Six constructors combine a message, bundles and an inner exception;
 * each sets ScriptType, and Bundles stays null when the chosen constructor takes none. As an
 * AggregateException, an inner exception that is passed in becomes its single InnerExceptions
 * entry.
 */
using System;
using System.Collections.Generic;

using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.Exceptions;

using DescriptorEnums = EvtaNex.Common.Descriptor;

namespace EvtaNex.TheMissingLink.Exceptions
{
    [Serializable]
    public class ImportScriptException : AggregateException
    {
        #region ** Constructor **
        public ImportScriptException(DescriptorEnums.ScriptTypes scriptType)
        {
            ScriptType = scriptType;
        }

        /// <summary>
        /// Bundles keeps the caller's enumerable reference rather than a copy, so later changes to
        /// that source show through this property.
        /// </summary>
        public ImportScriptException(DescriptorEnums.ScriptTypes scriptType, IEnumerable<IProcessingBundle> bundles)
        {
            ScriptType = scriptType;
            Bundles = bundles;
        }

        public ImportScriptException(DescriptorEnums.ScriptTypes scriptType, string message) : base(message)
        {
            ScriptType = scriptType;
        }

        public ImportScriptException(DescriptorEnums.ScriptTypes scriptType, string message, IEnumerable<IProcessingBundle> bundles) : base(message)
        {
            ScriptType = scriptType;

            Bundles = bundles;
        }

        public ImportScriptException(DescriptorEnums.ScriptTypes scriptType, string message, Exception inner) : base(message, inner)
        {
            ScriptType = scriptType;
        }

        public ImportScriptException(DescriptorEnums.ScriptTypes scriptType, string message, IEnumerable<IProcessingBundle> bundles, Exception inner) : base(message, inner)
        {
            ScriptType = scriptType;
            Bundles = bundles;
        }
        #endregion

        #region ** Properties **
        public IEnumerable<IProcessingBundle> Bundles { get; set; }

        public DescriptorEnums.ScriptTypes ScriptType { get; set; }
        #endregion
    }
}
