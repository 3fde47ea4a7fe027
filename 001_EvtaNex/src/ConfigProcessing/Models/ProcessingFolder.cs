/*
 * Holds one folder path as FolderLocation and prints it through PropertiesToString. SourceFiles
 * creates a separate instance for each of its source, error log, failed and processed folders.
 */
using EvtaNex.ConfigProcessing.InterFaces;

namespace EvtaNex.ConfigProcessing.Models
{
    /// <summary>
    /// class containing the config info for a folder
    /// </summary>
    public class ProcessingFolder : IProcessingFolder
    {
        #region Constructors
        /// <summary>
        /// constructor
        /// </summary>
        public ProcessingFolder()
        {
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// No validation is done here; the value stays null until it is set.
        /// </summary>
        public string FolderLocation { get; set; }
        #endregion Properties

        #region Methods
        #region Overrides
        public override string ToString() => Shared.Common.PropertiesToString(this);
        #endregion Overrides
        #endregion Methods
    }
}
