/*
 * Describes a file processed alongside a main file. It carries the same settings that MainFile
 * assigns (file name, layout, header, uniqueness, sort-first flag and delimiter) but has no list
 * of its own. The parameterless constructor does nothing and logs nothing, leaving every setting
 * at its default. The six-argument constructor checks both names and then assigns all six values.
 * Dispose and the finalizer only manage a flag.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.ConfigProcessing.Models
{
    public class RelatedFile : File, IDisposable
    {
        #region Constructors
        /// <summary>
        /// Leaves FileName and LayoutName null, so instances made this way skip the name checks.
        /// </summary>
        public RelatedFile()
        {
        }
        public RelatedFile(string fileName, string layoutName, bool hasHeader,
            bool recordAreUnique, bool sortRecordFirst, DelimiterTypes delimiter) : this()
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod,
                 MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Null and empty strings both throw ArgumentNullException; the catch logs the
                // exception and rethrows it.
                if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException(nameof(fileName));
                if (string.IsNullOrEmpty(layoutName)) throw new ArgumentNullException(nameof(layoutName));
                this.FileName = fileName;
                this.LayoutName = layoutName;
                this.HasHeader = hasHeader;
                this.MakeRecordsUnique = recordAreUnique;
                this.SortRecordsByKeyFieldsFirst = sortRecordFirst;
                // Stored as the DelimiterTypes enum, unlike Instruction, which keeps the delimiter
                // as an int.
                this.Delimiter = delimiter;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }
        #endregion Constructors

        #region Methods
        #region Overrides
        public override string ToString() => Shared.Common.PropertiesToString(this);
        #endregion Overrides

        #region Protected implementation of Dispose pattern.
        /// <summary>
        /// Flag: Has Dispose already been called?
        /// </summary>
        [Description("Has Dispose already been called?\u00A0")]
        private bool disposed = false;

        /// <summary>
        /// Public implementation of Dispose pattern callable by consumers.
        /// </summary>
        public void Dispose()
        {
            // Passes true, then suppresses finalization so that Dispose(false) is not run later by
            // the finalizer.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // A second call returns here and has no effect.
            if (disposed)
                return;

            disposed = true;
        }
        #endregion Protected implementation of Dispose pattern.

        /// <summary>
        ///  Use C# destructor syntax for finalization code.
        ///This destructor will run only if the Dispose method
        ///does not get called.
        /// </summary>
        ~RelatedFile()
        {
            Dispose(false);
        }
        #endregion Methods
    }
}
