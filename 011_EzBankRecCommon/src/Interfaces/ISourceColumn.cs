/*
 * Contracts for turning delimited input fields into text. ISourceColumns holds the column list and
 * delimiter characters and formats a whole row from a string array and a primary column. Each
 * ISourceColumn formats one value using its column number, trim, substring positions, empty-string
 * allowance and concatenation setting.
 */
using System.Collections.Generic;

using EzBankRec.Common.Descriptor;

using EvtaNex.Common.InterFaces;

namespace EzBankRec.Common.Interfaces
{
    public interface ISourceColumn
    {
        bool AllowEmptyString { get; set; }
        int ColumnNumber { get; set; }
        ConcatenateInstructionTypes ConcatenateInstructions { get; set; }
        int SubStringEndPosition { get; set; }
        int SubStringStartPosition { get; set; }
        bool TrimField { get; set; }

        string ToString(string value, string delimitedChars, int? maxLength = null, bool primaryField = false);
    }
}

namespace EzBankRec.Common.Interfaces
{
    public interface ISourceColumns
    {
        IList<ISourceColumn> Columns { get; set; }

        string DelimiterChars { get; set; }

        string ToString(string[] data, ISourceColumn primaryColumn, int? maxLength = null);
    }
}
