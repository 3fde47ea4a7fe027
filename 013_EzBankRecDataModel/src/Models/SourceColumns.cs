using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EzBankRec.Common.Descriptor;
using EzBankRec.Common.Interfaces;
using EvtaNex.Logging;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Interface data model for the bank SourceColumns.  This group of objects manages all the
    /// source columns for a particular section of columns.  This object can be created ad hoc
    /// like when pulling in data from a choreography, or it can be configured and passed in 
    /// from the config file.
    /// </summary>
    public class SourceColumns : ISourceColumns
    {
        /// <summary>
        /// Provides access to the encapsulated list of source columns.
        /// </summary>
        [Description("List of columns to concatenate together for the Destination Result")]
        public IList<ISourceColumn> Columns { get; set; }

        /// <summary>
        /// Flag to remove empty ("") columns from the new value string.
        /// </summary>
        public Boolean AllowEmptyString { get; set; }

        /// <summary>
        /// Provides a public settable for the delimiter charactwers that can be 
        /// used to auto-generate the delimited chars.
        /// </summary>
        public string DelimiterChars { get; set; }
        /// <summary>
        /// Ctor
        /// </summary>
        public SourceColumns() : base()
        {
            // With no extra columns the result is just the primary column text. With an empty
            // DelimiterChars the columns are joined with nothing between them.
            this.Columns = new List<ISourceColumn>();
            this.DelimiterChars = String.Empty;
        }

        /// <summary>
        /// Peforms and manages the destination string concatenation based on the passed in params..
        /// </summary>
        /// <param name="data">The source data.</param>
        /// <param name="primaryColumn">The primary column that will never get empty string removal.</param>
        /// <param name="maxLength">The maximum length allowed for the concatentation process.</param>
        /// <returns>The concatenated destination string.</returns>
        public string ToString(string[] data, ISourceColumn primaryColumn, Int32? maxLength = null)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            if (primaryColumn == null)
                throw new ArgumentNullException("primaryColumn");

            // ColumnNumber is used directly as a zero-based index into data, and an index past its
            // end throws. The primary column is processed first and without a delimiter.
            String destResult = primaryColumn.ToString(data[primaryColumn.ColumnNumber], this.DelimiterChars, maxLength, true);

            // The budget left for the other columns is maxLength minus the primary text. For
            // maxLength 30 and a 12-character primary, the other columns share 18 between them.
            Int32? maxLengthForRest = maxLength == null ? (int?)null : maxLength - destResult.Length;
            // Columns are appended in list order.
            foreach (var item in this.Columns)
            {
                String columnData = item.ToString(data[item.ColumnNumber], this.DelimiterChars, maxLengthForRest, false);
                destResult += columnData;
                maxLengthForRest -= columnData.Length;
            }

            return destResult;
        }

        /// <summary>
        /// Prints all the properties by calling into the shared files helper object
        /// </summary>
        /// <returns>A string containing the class's properties and values</returns>
        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
