using EzBankRec.Common.Descriptor;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Implements the main object to be used when describing a file to be imported
    /// </summary>
    public class FileFormat
    {
        /// <value>
		/// Property representing the name of the format
		/// </value>
		public string Name { get; set; }

        /// <value>
		/// Property representing the type of the file
		/// </value>
		public ImportFileTypes FileType { get; set; }

        /// <value>
		/// Property representing the mappings to apply to the file columns
		/// </value>
		public ImportMappings ImportMappings { get; set; }

        /// <value>
		/// Property representing the header in the file
		/// </value>
		public bool HeaderIncluded { get; set; }

        /// <summary>
		/// Default Constructor
		/// </summary>
	    public FileFormat()
        {
            // ImportMappings is created up front so a new format never has a null mappings object
            // unless a caller sets one.
            ImportMappings = new ImportMappings();
        }

        /// <summary>
		/// Override to string
		/// </summary>
		public override string ToString()
        {
            // The text comes from the object's public properties, so adding a property changes the
            // output.
            return EvtaNex.Shared.Common.PropertiesToString(this);
        } // End of ToString
    }
}
