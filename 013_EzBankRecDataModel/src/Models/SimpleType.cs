namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Interface data model for the bank simpletype
    /// </summary>
    public class SimpleType
    {
        /// <summary>
        /// Peovides access to the simpletype's negatives mask, if 
        /// these values are discovered the new result string does
        /// not need to have its sign swapped.
        /// </summary>
        public string Negatives { get; set; }

        /// <summary>
        /// Provides access to the initial bank parsing source column
        /// ordinal ref
        /// </summary>
        public int SourceColumn { get; set; }

        /// <summary>
        /// Prints all the properties by calling into the shared files helper object
        /// </summary>
        /// <returns>A string containing the class's properties and values</returns>
        public override string ToString()
        {
            // No constructor sets anything, so Negatives stays null and SourceColumn stays 0 until
            // they are configured, and the printed text shows those defaults.
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
