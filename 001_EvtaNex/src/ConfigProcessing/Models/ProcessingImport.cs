using System;
using System.ComponentModel;
using System.Reflection;
using EvtaNex.Common.Descriptor;
using EvtaNex.ConfigProcessing.InterFaces;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.ConfigProcessing.Models
{
    /// <summary>
    /// One named import with its active flag and eConnect import type.
    /// </summary>
    public class ProcessingImport : IProcessingImport, IDisposable
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public ProcessingImport()
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="active"></param>
        public ProcessingImport(string name, bool active, EconnectImportTypes instructionType) :
            this()
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod,
                 MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Empty names are rejected like null, with ArgumentNullException.
                if (string.IsNullOrEmpty(name)) throw new ArgumentNullException(nameof(name));
                this.Name = name;
                this.Active = active;
                // InstructionType has only a getter, so this constructor is the only place it is
                // set, and the default constructor leaves it at the enum's default value.
                // ImportType is a separate property and is not set here.
                this.InstructionType = instructionType;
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
        /// indicates if the import is active
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// type of econnect import to process
        /// </summary>
        public EconnectImportTypes ImportType { get; set; }

        /// <summary>
        /// uses the ImportType attribute
        /// </summary>
        public EconnectImportTypes InstructionType { get; }

        /// <summary>
        /// name of the import
        /// </summary>
        public string Name { get; set; }
        #endregion Fields

        #region Methods
        #region Interface implementations
        /// <summary>
        /// Public implementation of Dispose pattern callable by consumers.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running Dispose(false) after an explicit Dispose.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Later calls return early, so repeating Dispose has no further effect.
            if (_disposed)
                return;

            this._disposed = true;
        }

        #endregion Interface implementations

        /// <summary>
        /// Use C# destructor syntax for finalization code.
        /// This destructor will run only if the Dispose method
        /// does not get called.
        /// </summary>
        ~ProcessingImport()
        {
            // Runs only if Dispose was never called.
            Dispose(false);
        }

        #region Overrides
        public override string ToString() => Shared.Common.PropertiesToString(this);
        #endregion Overrides
        #endregion Methods
    }
}
