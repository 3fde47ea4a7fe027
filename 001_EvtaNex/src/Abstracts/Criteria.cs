/*
 * Abstract base for criteria objects that carry a connection, configuration data, debug settings
 * and an initialization flag. Construction logs method entry, builds a default Connection, and the
 * overloaded constructor then swaps in a caller-supplied one. Failures in either constructor are
 * logged and rethrown. Clone returns a shallow copy and ToString renders the object's properties.
 */
using System;
using System.Reflection;
using EvtaNex.ConfigProcessing;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.Abstracts
{
    [Serializable]
    public abstract class Criteria : ICriteria, ICloneable
    {
        //Private Fields --------------------------------------

        private string _debugFileName = "c:\\temp\\processLogging.log";

        //Constructors ------------------

        public Criteria()
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                ConnClass = new Connection();
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, ".ctor");
                throw;
            }

        }

        /// <summary>
        /// Chains to the parameterless constructor first, so a default Connection is built and
        /// entry is logged twice before the supplied connection replaces it.
        /// </summary>
        public Criteria(IConnection connClass) : this()
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // A null argument is logged by the catch below and rethrown, so construction
                // fails.
                if (connClass == null)
                    throw new ArgumentNullException(nameof(connClass));
                ConnClass = connClass;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, ".ctor");
                throw;
            }
        }
        
        //object Override Methods--------------------------------
        
        //Returns a shallow copy.
        public object Clone()
        {
            // The copy shares the original's ConnClass and ConfigData references.
            return MemberwiseClone();
        }

        //Converts the properties of the calling object to a string. 
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

 
        //Properties --------------
        public IConfigData ConfigData { get; set; }
        public bool Debug { get; set; }
        public string DebugFileName
        {
            get { return _debugFileName; }
            set { _debugFileName = value; }
        }
        public IConnection ConnClass { get; set; }
        public bool IsInitialized { get; set; }

    }
}
