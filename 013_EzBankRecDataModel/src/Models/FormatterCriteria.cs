using System;
using System.Collections.Generic;
using EzBankRec.Common.Descriptor;

namespace EzBankRec.DataModel.Models
{
	/// <summary>
	/// Holds the criteria for a file being analized
	/// </summary>
	public class FormatterCriteria
	{
		/// <value>
		/// Property representing if headers are included in the file
		/// </value>
		public bool IgnoreHeaderRow { get; set; }
		/// <value>
		/// Property representing the type of delimiter
		/// </value>
		public ImportFileTypes Delimiter { get; set; }
		/// <value>
		/// Property representing th ename of the format
		/// </value>
		public string FormatName { get; set; }
		/// <value>
		/// Property representing the path to the file to previw
		/// </value>
		public string FileFormat { get; set; }
		/// <value>
		/// Property representing the number of columns to analize. If 0 then the entire file
		/// </value>
		public int LinesToRead { get; set; }
		/// <value>
		/// Property representing the number of exact line to read, used when column pattern is single
		/// </value>
		public int ExactLine { get; set; }
		/// <value>
		/// Property representing the type of pattern to look at
		/// </value>
		public ImportPatternTypes PatternType { get; set; }
		/// <value>
		/// Property representing the string to search for
		/// </value>
		public string StringToSearchFor { get; set; }
		/// <value>
		/// Property representing the names of the columns
		/// </value>
		public Dictionary<short, string> ColumnNames { get; set; }
		/// <value>
		/// Property representing the types of the columns
		/// </value>
		public Dictionary<short, Type> ColumnTypes { get; set; }

		/// <summary>
		/// Default Constructor
		/// </summary>
		public FormatterCriteria(
            string formatName
            , string fileFormat
            , ImportFileTypes delimiter = ImportFileTypes.Txt)
		{
			// The header row is read as data unless a caller sets this.
			this.IgnoreHeaderRow = false;
			this.Delimiter = delimiter;
			this.FormatName = formatName;
			this.FileFormat = fileFormat;
			// By default only one line is read, even though the LinesToRead comment says 0 means
			// the whole file; callers must change it to analyse more.
			this.LinesToRead = 1;
			// Single pattern goes with ExactLine, which keeps its default of 0 unless a caller
			// sets it.
			this.PatternType = ImportPatternTypes.Single;
			// The default search string is "*", and StringToSearchFor is not null unless a caller
			// sets it so.
			this.StringToSearchFor = "*";
			// Both dictionaries start empty rather than null and are keyed by column index, so
			// callers can add to them straight away.
			this.ColumnNames = new Dictionary<short, string>();
			this.ColumnTypes = new Dictionary<short, Type>();
		} // End of FormatterCriteria

		/// <summary>
		/// Override to string
		/// </summary>
		public override string ToString()
		{
			return EvtaNex.Shared.Common.PropertiesToString(this);
		} // End of ToString
	}
}
