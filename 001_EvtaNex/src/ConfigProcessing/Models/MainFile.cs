/*
 * Describes the main input file of an import together with a list of related files. The file
 * settings it assigns (FileName, LayoutName, HasHeader, MakeRecordsUnique,
 * SortRecordsByKeyFieldsFirst, Delimiter) are not declared in this class. The parameterless
 * constructor creates the empty RelatedFiles list, and both other constructors chain to it first,
 * so the list exists before a related file is added. Add validates its input and overwrites the
 * main file's own settings in the same way as the six-argument constructor; it does not append to
 * RelatedFiles. Dispose only sets a flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using EvtaNex.Common.Descriptor;
using EvtaNex.ConfigProcessing.InterFaces;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.ConfigProcessing.Models
{
    public class MainFile : File, IDisposable, IProcessingMainFile
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public MainFile()
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Created here so that the relatedFile constructor and later callers can add
                // entries without a null check.
                this.RelatedFiles = new List<IProcessingFile>();
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        public MainFile(string fileName, string layoutName, bool hasHeader,
            bool recordAreUnique, bool sortRecordFirst, DelimiterTypes delimiter) : this()
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod,
                 MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Null and empty strings both raise ArgumentNullException, which is logged and
                // rethrown.
                if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException(nameof(fileName));
                if (string.IsNullOrEmpty(layoutName)) throw new ArgumentNullException(nameof(layoutName));
                this.FileName = fileName;
                this.LayoutName = layoutName;
                this.HasHeader = hasHeader;
                this.MakeRecordsUnique = recordAreUnique;
                this.SortRecordsByKeyFieldsFirst = sortRecordFirst;
                this.Delimiter = delimiter;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        public MainFile(IProcessingFile relatedFile) : this()
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // A null argument is rejected rather than stored; FileName and the other settings
                // stay unset on this path.
                if (relatedFile == null) throw new ArgumentNullException(nameof(relatedFile));
                this.RelatedFiles.Add(relatedFile);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        #endregion Constructors

        #region Fields
        /// <summary>
        /// Flag: Has Dispose already been called?
        /// </summary>
        [Description("Flag: Has Dispose already been called?")]
        private bool _disposed = false;

        /// <summary>
        /// Replaces the main file's own settings with the given values. For example, calling it
        /// twice with different names keeps only the second file name, and RelatedFiles is left
        /// untouched.
        /// </summary>
        public void Add(string fileName, string layoutName, bool hasHeader,
            bool recordAreUnique, bool sortRecordFirst, DelimiterTypes delimiter)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod,
                 MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Both checks run before any assignment, so a rejected call leaves every existing
                // setting unchanged.
                if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException(nameof(fileName));
                if (string.IsNullOrEmpty(layoutName)) throw new ArgumentNullException(nameof(layoutName));
                this.FileName = fileName;
                this.LayoutName = layoutName;
                this.HasHeader = hasHeader;
                this.MakeRecordsUnique = recordAreUnique;
                this.SortRecordsByKeyFieldsFirst = sortRecordFirst;
                this.Delimiter = delimiter;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the copy shares the same RelatedFiles list, and a related
        /// file added through one object is visible through the other.
        /// </summary>
        public IProcessingMainFile ShallowCopy() => (IProcessingMainFile)this.MemberwiseClone();
        #endregion Fields

        #region Methods
        #region Overrides
        public override string ToString() => Shared.Common.PropertiesToString(this);
        #endregion Overrides

        #region Interface implementations
        /// <summary>
        /// Public implementation of Dispose pattern callable by consumers.
        /// </summary>
        public void Dispose()
        {
            // Runs the protected overload with true, then suppresses finalization so that the
            // finalizer's Dispose(false) never runs afterwards.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return here, so a second Dispose has no further effect.
            if (_disposed)
                return;

            // Only the flag changes; RelatedFiles and the file settings are left as they are.
            this._disposed = true;
        }
        #endregion Interface implementations

        /// <summary>
        /// Finalizer, runs only if Dispose was not called.
        /// </summary>
        ~MainFile()
        {
            Dispose(false);
        }
        #endregion Methods
    }
}
