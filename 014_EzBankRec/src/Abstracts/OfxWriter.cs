using EzBankRec.DataModel.Models;
using System;
using System.Reflection;
using System.Xml.Linq;
using EvtaNex;
using EvtaNex.Exceptions;
using EvtaNex.Logging;

namespace EzBankRec.Abstracts
{
    /// <summary>
    /// Abstract Class <see cref="OfxWriter"/> serving as base for OFX Reader, made up basically of exposed XML blocks
    /// </summary>
    public abstract partial class OfxWriter : IDisposable
    {
        #region Data Fields
        /// <summary>Raised when Writing the Current Processing Status of the import has been completed</summary>
        public static event EventHandler<ProgressEventArgs> ProgressEvent;

        /// <summary>
        /// Supplies the process ID for this checkbook's import before any existing-data check is
        /// made.
        /// </summary>
        public abstract Guid GetProcessID(IConnection connClass, string checkbookID);

        /// <summary>
        /// Write treats Guid.Empty as a cancel. Any other value, which may differ from processID,
        /// is used for the import.
        /// </summary>
        public abstract Guid CheckForExistingData(IConnection connClass, string checkBook, Guid processID);

        private bool disposed = false;
        #endregion

        #region Construstors and Public Methods
        public OfxWriter()
        {
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Used to handle the bulk loading and sorting out of the class for a mismatching writer and file format
        /// </summary>
        /// <param name="filename">The filename to process</param>
        /// <returns>The number of potential rows processed</returns>
        public virtual int Write(IConnection connClass, string filename, string checkBook, XElement xmlData, ImportMappings importMappings)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                Logger.WriteLine(importMappings.ToString());

                // The ID must exist before the existing-data check, which receives it and may
                // replace it.
                Guid processID = GetProcessID(connClass, checkBook);

                processID = CheckForExistingData(connClass, checkBook, processID);

                // Guid.Empty stops the import before CreateTableData runs, so nothing is written.
                if (processID == Guid.Empty)
                    throw new CancelledByUserException();

                int i = 0;

                i = CreateTableData(connClass, filename, checkBook, xmlData, importMappings, processID, i);

                return i;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "Write");
                throw;
            }
        }
        #endregion

        #region Overloaded Methods Defaults
        public override string ToString() => EvtaNex.Shared.Common.PropertiesToString(this);
        #endregion

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The class holds no resources, so this only records that Dispose has run.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;
            disposed = true;
        }

        ~OfxWriter()
        {
            Dispose(false);
        }
        #endregion
    }
}
