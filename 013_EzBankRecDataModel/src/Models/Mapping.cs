/*
 * Maps one destination field to a primary source column plus optional extra columns, and
 * ToString(record, ...) builds the field's text from an input record that has already been split
 * into fields. The primary column's text comes first, and depending on the primary column's
 * ConcatenateInstructions, the extra columns' text is appended in list order. Column numbers are
 * 1-based positions in the record array.
 */
using EzBankRec.Common.Descriptor;
using EzBankRec.Common.Interfaces;
using System;
using System.ComponentModel;
using System.Linq;
using EvtaNex.Logging;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    public class Mapping
    {
        [Obsolete("Phasing Out over time.")]
        public int SourceColumn { get { return this.PrimaryColumn.ColumnNumber; } set { this.PrimaryColumn.ColumnNumber = value; } }

        [Description("Replaces SourceColumn if not null")]
        public ISourceColumn PrimaryColumn { get { return _primaryColumn; } set { _primaryColumn = value; } }

        [Description("Allows you to concatenate multiple column.")]
        public ISourceColumns SourceColumns { get; set; }

        public FieldTypes DestColumn { get; set; }

        private ISourceColumn _primaryColumn = new SourceColumn();

        public Mapping()
        {
            this.DestColumn = FieldTypes.NoAssignment;
            this.SourceColumns = new SourceColumns();
        }

        public virtual string ToString(string[] record, Int32? maxLength = null, bool primaryField = false)
        {
            try
            {
                // max tracks the remaining length allowance. For example, with maxLength 30 and a
                // primary value of 12 characters, 18 is passed to the first extra column, and each
                // appended piece lowers it further. A null maxLength stays null throughout.
                Int32? max = maxLength;
                string value = String.Empty;
                // ColumnNumber is 1-based, so column 1 reads record[0]. A ColumnNumber of 0, or
                // one larger than the record's length, throws IndexOutOfRangeException, which is
                // logged and rethrown below.
                value = this.PrimaryColumn?.ToString(record[this.PrimaryColumn.ColumnNumber - 1], this.SourceColumns.DelimiterChars, max, primaryField) ?? record[this.PrimaryColumn.ColumnNumber - 1];

                max -= value.Length;

                if (this.SourceColumns?.Columns?.Count() != 0)
                {
                    bool primaryWillIncluded = false;
                    switch (this.PrimaryColumn.ConcatenateInstructions)
                    {
                        case ConcatenateInstructionTypes.DoesNotConcatenate: primaryWillIncluded = false; break;
                        case ConcatenateInstructionTypes.AlwaysConcatenate: primaryWillIncluded = true; break;
                        case ConcatenateInstructionTypes.NonSpaceConcatenation: if (String.IsNullOrEmpty(value)) { primaryWillIncluded = true; } break;
                        default: primaryWillIncluded = true; break;
                    }

                    if (primaryWillIncluded)
                    {
                        foreach (ISourceColumn sourceColumn in this.SourceColumns.Columns)
                        {
                            string additionText = sourceColumn.ToString(record[sourceColumn.ColumnNumber - 1], this.SourceColumns.DelimiterChars, max, false);
                            value += additionText;
                            max -= additionText.Length;
                        }
                    }
                }

                return value;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "ToString");
                throw;
            }
        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
