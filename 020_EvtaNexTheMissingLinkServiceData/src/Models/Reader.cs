/*
 * Defines a reader type derived from LayoutReader that only stores configuration data and declares
 * two events. It is marked Obsolete with error set to true, so any code that references it fails
 * to compile. The parameterless constructor passes 4096 to the base class. The config constructor
 * chains to it and then rejects a null config. Nothing here raises either event.
 */
using System;
using System.Reflection;


using EvtaNex.Common.Descriptor;
using EvtaNex.EventArgz;
using EvtaNex.TheMissingLink.Extensions;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.TheMissingLink.Models;

namespace EvtaNex.TheMissingLink.Service.DataModel.Models
{
    [Obsolete("Use the reader in the Utility module", true)]
    public class Reader : EvtaNex.TheMissingLink.Abstracts.LayoutReader
    {
        #region members
        /// <summary>
        /// Configuration data
        /// </summary>
        private IConfigData _configData;
        #endregion

        #region Events

        /// <summary>
        /// Event handler for the NotifyFileMovement event
        /// </summary>
        public event EventHandler<FileMoveEventArgs> NotifyFileMovement;

        /// <summary>
        /// Occurs on completion of data row processing
        /// </summary>
        public event EventHandler<IProcessingEventArgs> ProcessingCompleted;

        #endregion

        public Reader() : base(4096L)
        {

        } // .ctor

        public Reader(IConfigData configData) : this()
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // A null config throws ArgumentNullException, which the catch below logs and
                // rethrows, so no instance is created.
                if (configData == null)
                {
                    throw new ArgumentNullException(nameof(configData));
                }
                _configData = configData;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);
                throw;
            }

        } // .ctor

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

    }  // class Reader

}
