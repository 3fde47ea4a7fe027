/*
 * A concrete ConfigProcessor. Its constructor forwards every argument to the base, and its Read
 * logs the method start, then returns the Xml value.
 */
#region Imports

using System;
using System.Reflection;

using EvtaNex.ConfigProcessing.InterFaces;

#endregion Imports

namespace EvtaNex.ConfigProcessing
{
    //Public interface function class
    public class Processor : ConfigProcessor
    {
        #region Constructor

        public Processor(string configFileNameBase, string client, string version, bool gpAddIn = false) 
            : base(configFileNameBase, client, version, gpAddIn) { }

        #endregion Constructor

        #region Read Data

        public override object Read(object[] args = null)
        {
            Logging.SeriLog.SeriLogLogging.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Xml is returned as is. The args parameter is never used.
                return Xml;
            }
            catch(Exception ex)
            {
                // The exception is logged under the method name, then rethrown with its stack
                // intact.
                Logging.SeriLog.SeriLogLogging.WriteLineException(ex, "Read");
                throw;
            }
        }

        #endregion Read Data
    }
}
