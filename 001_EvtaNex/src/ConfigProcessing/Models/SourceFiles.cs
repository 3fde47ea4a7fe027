/*
 * Groups the main input file with four folders: source location, error log, failed and processed.
 * The constructor fills every property with its own new instance, so none is null after
 * construction and no two folders share an object. The MainFile created here starts with an empty
 * RelatedFiles list and no file name. Any failure during construction is logged and rethrown.
 */
using System.Reflection;
using EvtaNex.Common.Descriptor;
using EvtaNex.ConfigProcessing.InterFaces;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.ConfigProcessing.Models
{
    /// <summary>
    /// class holding the location of the files to process
    /// </summary>
    public class SourceFiles : IProcessingSourceFiles
    {
        #region Constructors
        /// <summary>
        /// constructor
        /// </summary>
        public SourceFiles()
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod,
                 MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Built through MainFile's parameterless constructor, which also logs its own
                // start line and creates the related-file list.
                this.MainFile = new MainFile();
                this.FolderLocation = new ProcessingFolder();
                this.ErrorLogFolder = new ProcessingFolder();
                this.FailedFolder = new ProcessingFolder();
                this.ProcessedFolder = new ProcessingFolder();
            }
            catch (System.Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }
        #endregion Constructors

        #region Properties
        public IProcessingFolder ErrorLogFolder { get; set; }

        public IProcessingFolder FailedFolder { get; set; }

        public IProcessingFolder FolderLocation { get; set; }

        public IProcessingMainFile MainFile { get; set; }

        /// <summary>
        /// The setters accept any value, including null, and replace the instance that the
        /// constructor built.
        /// </summary>
        public IProcessingFolder ProcessedFolder { get; set; }
        #endregion Properties

        #region Methods
        #region Overrides
        public override string ToString() => Shared.Common.PropertiesToString(this);
        #endregion Overrides
        #endregion Methods
    }
}
