using System;
using System.Collections.Generic;
using System.Linq;
using EzBankRec.Common.Descriptor;
using EzBankRec.Common.Interfaces;
using EvtaNex.Logging;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Interface data model for a single bank source column.  Defines how the
    /// value of one column is trimmed, cut and delimited before it is added to
    /// the destination result.
    /// </summary>
    public class SourceColumn : ISourceColumn
    {
        /// <summary>
        /// Provides access to the ordinal of the source column.
        /// </summary>
        public int ColumnNumber { get; set; }

        /// <summary>
        /// Provides access to the concatenation instructions.
        /// </summary>
        public ConcatenateInstructionTypes ConcatenateInstructions { get; set; }

        /// <summary>
        /// Indicates if the column value is trimmed.
        /// </summary>
        public Boolean TrimField { get; set; }

        /// <summary>
        /// Indicates if an empty column value is processed.
        /// </summary>
        public Boolean AllowEmptyString { get; set; }

        /// <summary>
        /// Provides access to the one based substring start position, -1 if not used.
        /// </summary>
        public int SubStringStartPosition { get; set; }

        /// <summary>
        /// Provides access to the one based substring end position, -1 if not used.
        /// </summary>
        public int SubStringEndPosition { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public SourceColumn() : base()
        {
            // Both positions at -1 turn substring cutting off. Trimming is on, empty values are
            // skipped, and the value is appended.
            this.SubStringEndPosition = -1;
            this.SubStringStartPosition = -1;
            this.AllowEmptyString = false;
            this.TrimField = true;
            this.ConcatenateInstructions = ConcatenateInstructionTypes.Append;
        }

        /// <summary>
        /// Prints all the properties by calling into the shared files helper object
        /// </summary>
        /// <returns>A string containing the class's properties and values</returns>
        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        /// <summary>
        /// Applies the column settings to the passed in value.
        /// </summary>
        /// <param name="value">The column value.</param>
        /// <param name="delimitedChars">The string to put in front of the column value.</param>
        /// <param name="maxLength">The maximum length allowed for the result.</param>
        /// <param name="primaryField">Indicates if the column is the primary column, which gets no delimiter.</param>
        /// <returns>The processed column value.</returns>
        public string ToString(string value, string delimitedChars, Int32? maxLength = null, bool primaryField = false)
        {
            // Positions must be -1 or more and end must not be below start. This means start 3
            // with end -1 throws, so a start cannot be set without an end. Start -1 with end 5
            // passes but cuts nothing.
            if (value == null)
                throw new ArgumentNullException("value");
            if (maxLength.HasValue && maxLength.Value < 0)
                throw new ArgumentOutOfRangeException(String.Format(Messages.ExceptionArgumentOutOfRange, "maxLength") + " >= 0");
            if (this.SubStringStartPosition < -1)
                throw new ArgumentOutOfRangeException(String.Format(Messages.ExceptionArgumentOutOfRange, "SubStringStartPosition") + " >= -1");
            if (this.SubStringEndPosition < -1)
                throw new ArgumentOutOfRangeException(String.Format(Messages.ExceptionArgumentOutOfRange, "SubStringEndPosition") + " >= -1");
            if (this.SubStringEndPosition < this.SubStringStartPosition)
                throw new ArgumentOutOfRangeException(String.Format("{0} >= {1}: {2}",
                    String.Format(Messages.ExceptionArgumentOutOfRange, "SubStringEndPosition"),
                    "SubStringStartPosition",
                    this.SubStringStartPosition));

            // Trimming only affects result. The empty check below tests the untrimmed value.
            String result = this.TrimField ? value.Trim() : value;

            // When empty values are not allowed, a null-or-whitespace value is returned exactly as
            // passed in, with no trim, cut or delimiter.
            if (!this.AllowEmptyString && String.IsNullOrWhiteSpace(value))
                return value;

            try
            {
                // Positions are one-based and inclusive. For start 2 and end 4 on "ABCDEF",
                // startIndex is 1 and endIndex is min(6, 4) = 4, giving "BCD". An end of 10 clamps
                // to the length 6, giving "BCDEF".
                int startIndex = this.SubStringStartPosition != -1 ? this.SubStringStartPosition - 1 : this.SubStringStartPosition;
                int endIndex = this.SubStringEndPosition != -1 ? this.SubStringEndPosition - 1 : this.SubStringEndPosition;
                endIndex = Math.Min(result.Length, endIndex + 1);

                if (startIndex >= 0 && endIndex >= 0)
                    result = result.Substring(startIndex, endIndex - startIndex);
            }
            catch (Exception ex)
            {
                // A start past the end of the value makes Substring throw. The failure is logged
                // and the value is kept as it was after trimming.
                Logger.WriteLineException(ex, "The substring parms were attempted to be applied to the value: [" + result + "], but resulted in an exception of " + ex.Message + ".  The " + (this.TrimField ? "trimmed " : String.Empty) + "original value was retured.");
            }

            // Room for the delimiter is reserved only when the value does not fit beside it. With
            // maxLength 10 and ", ", an 8-character value reserves 0. A 12-character value
            // reserves 2, is cut to 8, and ends as 10 with the delimiter.
            int delimiterLength;
            if (primaryField)
                delimiterLength = 0;
            else
                delimiterLength = result.Length <= maxLength.GetValueOrDefault(0) - delimitedChars.Length ? 0 : delimitedChars.Length;

            if (maxLength.HasValue)
                result = result.Substring(0, Math.Max(0, Math.Min(result.Length, maxLength.Value) - delimiterLength));

            // The primary column never gets the delimiter. Other columns get it as a prefix, which
            // separates them from the text before them, when it fits in maxLength.
            if (!String.IsNullOrEmpty(delimitedChars) && !primaryField && (!maxLength.HasValue || maxLength.Value >= delimitedChars.Length))
                result = delimitedChars + result;

            return result;
        }
    }
}
