/*
 * Reads a delimited text file with TextFieldParser and turns each row into a fresh list of layout
 * fields built from a schema. Consecutive rows that share the same key-field values are yielded
 * together as one group. Callers set SourceFileName and Delimiter, call Open, then enumerate
 * ReadLines; records queued with Add are yielded after the file's groups by the three-argument
 * overload. UpdateCalculations and UpdateSummaryFields then fill calculated fields: SQL formulas
 * have their $-delimited markers turned into parameters, and SUM summaries total a field across a
 * group. Grouping state and the image of the previously calculated record live in instance fields,
 * so one instance serves one pass over one file.
 */
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.EventArgz;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.Sql;

namespace EvtaNex.Abstracts
{
	using Common = EvtaNex.Shared.Common;

	public class LayoutReader : IDisposable, IComparer, ILayoutReader
	{
		#region Private Fields
		/// <summary>
		/// Not being used yet, but for future memeory management.
		/// </summary>
		[Description("Not being used yet, but for future memeory management.")]
		private long _blockSize;
		/// <summary>
		/// To be added to the _data yielded out in the readlines.  Could be used for override to supliment data like
		/// intercompany entries.
		/// </summary>
		[Description("To be added to the _data yielded out in the readlines.  Could be used for override to supliment data like intercompany entries.")]
		private IList<List<IList<ILayout>>> _additionalData = new List<List<IList<ILayout>>>();
		/// <summary>
		/// Set only by the criteria constructor; the parameterless constructor leaves it null.
		/// </summary>
		private ICriteria _criteria;
		/// <summary>
		/// Pipe-joined key values of the row being grouped, ordered by KeyFieldOrder; key fields
		/// "A100" (order 1) and "7" (order 2) give "A100|7".
		/// </summary>
		private string _currentKeyField = string.Empty;
		private string[] _currentRow = Array.Empty<string>();
		/// <summary>
		/// Flag:  Has Dispose already been called?
		/// </summary>
		[Description("Flag: Has Dispose already been called?")]
		private bool _disposed = false;
		/// <summary>
		/// The group being built; it is replaced by a new list right after each yield, so a group
		/// already handed to the caller is not modified afterwards.
		/// </summary>
		private IList<IList<ILayout>> _data = new List<IList<ILayout>>();
		/// <summary>
		/// True until ReadLines reads its first row. Nothing resets it, so the header row is
		/// skipped at most once per instance, even if Open is called again.
		/// </summary>
		private bool _firstPass = true;
		private FileStream _fileStream;
		/// <summary>
		/// Key of the previous row; while it is empty no row has been grouped yet, so the first row
		/// adopts its own key and starts the first group.
		/// </summary>
		private string _lastKeyField = string.Empty;
		/// <summary>
		/// Holds what Common.CloneLayout returned for the last record passed through
		/// UpdateCalculations; UpdateLastRecordFields resolves $LastRecord. tokens against it.
		/// </summary>
		private IList<ILayout> _lastRecordImage;
		/// <summary>
		/// Perhaps in the future, I'll whip this into a memory stream for faster parsing.
		/// </summary>
		[Description("Perhaps in the future, I'll whip this into a memory stream for faster parsing.")]
		private MemoryStream _memoryStream;
		/// <summary>
		/// Created by Open and read by ReadLines, so Open must run before enumeration starts.
		/// </summary>
		private TextFieldParser _parser;
		/// <summary>
		/// Used for sorts and what not.
		/// </summary>
		[Description("Used for sorts and what not.")]
		private IList<IList<ILayout>> _tempData = new List<IList<ILayout>>();
		#endregion Private Fields

		#region Public Events
		/// <summary>
		/// Raised once per row read by ReadLines, before the row is grouped, with the raw field
		/// array as sender.
		/// </summary>
		public event EventHandler<ReaderEventArgs> RecordRead;


		#endregion Public Events

		#region Public Constructors
		/// <summary>
		/// Constructor to create a LayoutReader for a specific file.
		/// </summary>
		/// <param name="blockSize">Optional blocksize (defaults to double the physical sector size 4096 bytes).</param>
		public LayoutReader(long blockSize = 4096)
		{
			// Open later uses this as the FileStream buffer size after a cast to int, so it must
			// fit in an int.
			_blockSize = blockSize;
		}

		/// <summary>
		/// Constructor to create a LayoutReader for a specific file.
		/// </summary>
		/// <param name="criteria">Class to define the various properties.</param>
		/// <param name="blockSize">Optional blocksize (defaults to double the physical sector size 4096 bytes).</param>
		/// <exception cref="ArgumentNullException"></exception>
		public LayoutReader(ICriteria criteria, long blockSize = 4096) : this(blockSize)
		{
			// Open the Reader class.
			SeriLogLogging.WriteLine($"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				if (criteria == null)
				{
					throw new ArgumentNullException(nameof(criteria));
				}

				_criteria = criteria;
				_blockSize = blockSize;
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, ".ctor");
				throw;
			}
		}
		#endregion Public Constructors

		#region Public Properties
		/// <summary>
		/// Public exposure of data added to the _data yielded out in the readlines.  Use Add(item) to add to
		/// AdditonalData.  Could be used for override to supliment data like intercompany entries.
		/// </summary>
		[Description("Public exposure of data added to the _data yielded out in the readlines.  Use Add(item) to add to AdditonalData.  Could be used for override to supliment data like intercompany entries.")]
		public IList<List<IList<ILayout>>> AdditionalData { get => _additionalData; set => _additionalData = value; }
		/// <summary>
		/// The field array most recently read by ReadLines, or an empty array before any read.
		/// </summary>
		public string[] CurrentRow => _currentRow;
		public char Delimiter { get; set; }
		public bool EndOfStream { get; set; }
		public IList<ILayout> LastRecordImage => _lastRecordImage;
		/// <summary>
		/// Each read runs PeekNext, which logs and throws when no memory stream has been set.
		/// </summary>
		public byte Peek => PeekNext();
		public string SourceFileName { get; set; }



		#endregion Public Properties

		#region Public Methods
		public virtual void Add(IList<ILayout> item)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				// Each item becomes a one-record group, so it is yielded as its own group after
				// the file's groups.
				_additionalData.Add(new List<IList<ILayout>> { item });
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, nameof(Add));
				throw;
			}
		}

		public virtual void Clear()
		{
			// clears out the memory used by the object.
			SeriLogLogging.WriteLine($"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				// Leaves _tempData and the streams alone; Close, by contrast, clears the working
				// lists but keeps _additionalData.
				_data.Clear();
				_additionalData.Clear();
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, nameof(Clear));
				throw;
			}
		}
		/// <summary>
		/// Close the parser and release memory.
		/// </summary>
		public virtual void Close()
		{
			// Close the file and release memory.
			SeriLogLogging.WriteLine($"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				_memoryStream?.Close();

				_fileStream?.Close();

				_parser?.Close();
				_data.Clear();
				_tempData.Clear();
			}
			catch (Exception ex)
			{
				// Errors are logged and passed to StandardErrorMessage instead of being rethrown.
				SeriLogLogging.WriteLineException(ex, nameof(Close));
				Common.StandardErrorMessage(ex, false);
			}
		}

		/// <summary>
		/// Open the source file for processing.
		/// </summary>
		public virtual void Open()
		{
			// Open the file stream.
			SeriLogLogging.WriteLine($"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				int bufferSize = (int)_blockSize;
				// Read access with FileShare.Read lets other readers open the same file at the
				// same time.
				_fileStream = new FileStream(SourceFileName, FileMode.Open, FileAccess.Read, FileShare.Read, bufferSize);

				// Quoted fields may contain the delimiter, and surrounding whitespace is trimmed
				// from every field.
				_parser = new TextFieldParser(_fileStream) { Delimiters = new[] { Delimiter.ToString() }, HasFieldsEnclosedInQuotes = true, TrimWhiteSpace = true };
			}
			catch (Exception ex)
			{
				// On failure the exception is logged and reported but not rethrown, so _parser can
				// stay null and a later ReadLines then fails.
				SeriLogLogging.WriteLineException(ex, nameof(Open));
				Common.StandardErrorMessage(ex, false);
			}
		}

		/// <summary>
		/// Method yeildReads through the lines in a file and yields a new set when keyfields change.
		/// </summary>
		/// <param name="layoutSchema">The datamodel for the file.</param>
		/// <param name="excludeHeaderRow">Boolean value for the headerrow.</param>
		/// <returns></returns>
		public virtual IEnumerable<IList<IList<ILayout>>> ReadLines(ILayoutSchema layoutSchema, bool excludeHeaderRow = true)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

			// Enumeration is lazy: rows are read only as the caller pulls groups, and the parser
			// position and grouping fields persist between pulls.
			while (!_parser.EndOfData)
			{
				_currentRow = _parser.ReadFields();

				// A row must have at least one value per Regular schema field; extra columns are
				// accepted and later dropped by PopulateDataModel.
				if (_currentRow.Count() < layoutSchema.HeaderLayouts.Where(r => r.FieldType == FieldTypes.Regular).Count())
				{
					throw new Exception("The field layout of the file being processed does not match the file layout in the config file.  Check the delimiter.");
				}

				if (_firstPass)
				{
					_firstPass = false;

					// The header row has already passed the field-count check; when it is
					// excluded, the next row replaces it before any record is built.
					if (excludeHeaderRow)
					{
						_currentRow = _parser.ReadFields();
					}
				}

				// Recast _data Element for the Current Record.
				List<ILayout> @trecord = PopulateDataModel(_currentRow, layoutSchema).HeaderLayouts;

				string delimiter = "|";
				// This key feeds only the event; grouping below builds its own key from the
				// KeyField values.
				string key = Common.GetKey(new List<IList<ILayout>> { @trecord }, delimiter);

				// Send an event to update a user interface or something like that.  This can be left null to avoid it.
				if (RecordRead is EventHandler<ReaderEventArgs> handler)
				{
					// The raw row is the sender, and its fields also become the content of the
					// data element.
					handler(_currentRow, new ReaderEventArgs
					{
						ControlField = key,
						Status = StatusTypes.ReadStarted,
						Data = new XElement(Messages.TagsData, _currentRow)
					});
				}

				// First row: seed the previous key with the row's own key so the row joins the
				// first group instead of causing an empty group to be yielded.
				if (string.IsNullOrEmpty(_lastKeyField))
				{
					_lastKeyField = string.Join("|", trecord.Where(r => r.KeyField).OrderBy(r => r.KeyFieldOrder).Select(r => r.Value.ToString()));
				}

				_currentKeyField = string.Join("|", trecord.Where(r => r.KeyField).OrderBy(r => r.KeyFieldOrder).Select(r => r.Value.ToString()));
				// The last row must flush here, because the loop ends and no later key change
				// would yield the group. If its key differs, the previous group goes out first and
				// the last row is then yielded alone.
				if (_parser.EndOfData)
				{
					if (_lastKeyField != _currentKeyField)
					{
						yield return _data;
						_data = new List<IList<ILayout>>();
					}

					_data.Add(trecord);
					yield return _data;
					_data = new List<IList<ILayout>>();
				}
				else if (_lastKeyField == _currentKeyField)
				{
					// Same key as the previous row, so the record joins the current group.
					_data.Add(trecord);
				}
				else
				{
					// Key changed: the finished group goes out and the record starts a new one.
					// Keys A, A, B, B, C give groups [A,A], [B,B] and [C].
					yield return _data;
					_data = new List<IList<ILayout>>();
					_data.Add(trecord);
				}

				// Stored after any yield so that the next row is compared with this row's key.
				_lastKeyField = string.Join("|", trecord.Where(r => r.KeyField).OrderBy(r => r.KeyFieldOrder).Select(r => r.Value.ToString()));
			}
		}

		/// <summary>
		/// Yeild the records.
		/// </summary>
		/// <param name="layoutSchema"></param>
		/// <param name="yieldAdditionalData"></param>
		/// <param name="excludeHeaderRow"></param>
		/// <returns></returns>
		public virtual IEnumerable<IList<IList<ILayout>>> ReadLines(ILayoutSchema layoutSchema, bool yieldAdditionalData = true, bool excludeHeaderRow = true)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

			// Both overloads accept (schema, bool); C# overload resolution picks the two-parameter
			// method because it needs no default argument filled in, so this runs the grouping
			// reader rather than recursing.
			foreach (IList<IList<ILayout>> record in ReadLines(layoutSchema, excludeHeaderRow))
			{
				yield return record;
			}

			// With yieldAdditionalData false, only the file's groups are returned.
			if (!yieldAdditionalData) yield break;

			// Queued groups follow only once the file has been read to the end.
			foreach (List<IList<ILayout>> record in _additionalData)
			{
				yield return record;
			}
		}

		public virtual void Remove(IList<IList<IList<ILayout>>> data, IList<IList<IList<ILayout>>> items)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				// IList.Remove drops only the first entry matched by Equals and does nothing when
				// the item is absent.
				foreach (IList<IList<ILayout>> item in items)
				{
					data.Remove(item);
				}
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, nameof(Remove));
				throw;
			}
		}

		/// <summary>
		/// Return Object as string
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return Common.PropertiesToString(this);
		}

		[ExtendedDebug(true, false)]
		public virtual void TranslateMappings(IList<IList<ILayout>> dataRecord, Dictionary<string, string> mappings, int fieldNumber)
		{

			SeriLogLogging.WriteLine($"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				// Common.GetValue picks the field by fieldNumber, and its text form is the lookup
				// key.
				string @field = Common.GetValue(dataRecord, fieldNumber).ToString();
				// Values with no entry stay unchanged; mappings {"01": "East"} turn a field value
				// "01" into "East".
				if (mappings.TryGetValue(@field, out string checkFunctionalityFrist))
				{
					Common.SetValue(dataRecord, fieldNumber, checkFunctionalityFrist);
				}
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, nameof(TranslateMappings));
				throw;
			}
		}

		public virtual void UpdateCalculations(IList<IList<ILayout>> dataSet, SqlConnection sqlconn, bool useMultiResultSets = false, bool useSecurConnectionString = false)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				// Records are processed in order, and each record's image is stored after its
				// formulas run, so a $LastRecord. token in the next record's formula sees this
				// record's calculated values.
				foreach (IList<ILayout> record in dataSet)
				{
					// Summary fields are left to UpdateSummaryFields; fields whose Calculations
					// list is null or empty are skipped.
					foreach (ILayout field in record.Where(r => r.FieldType != FieldTypes.Summary && r.Calculations != null && r.Calculations?.Count != 0))
					{
						foreach (Calculation calculation in field.Calculations)
						{
							switch (calculation.Formula.FormulaType)
							{
								// Only SQL formulas do work here; the other formula types fall
								// through with no effect.
								case FormulaTypes.Sql:
									HandleSqlFormula(record, field, calculation, sqlconn);
									break;
								case FormulaTypes.CSharp:
									break;
								case FormulaTypes.VisualBasic:
									break;
								default:
									break;
							}
						}
					}

					// The image is taken even for records without calculations, so it always
					// reflects the record just processed.
					UpdateLastRecordImage(record);
				}

			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, nameof(UpdateCalculations));
				throw;
			}
		}

		public virtual void UpdateSummaryFields(List<List<ILayout>> dataSet)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				// Only the group's last record supplies the calculation and the summary field.
				List<ILayout> record = dataSet.Last();
				IEnumerable<List<ICalculation>> calcs = record.Select(r => r.Calculations);


				if (calcs == null)
					throw new ArgumentException("the calculation is missing its setup information.");
				if (calcs.Count() == 0)
					throw new ArgumentException("the calculation is missing its setup information.");


				// Uses the Calculations list of the record's last field; SingleOrDefault throws
				// InvalidOperationException when that list holds more than one calculation.
				ICalculation calculation = calcs.Last().SingleOrDefault();
				// Likewise, the record may carry at most one Summary field.
				ILayout field = record.Where(r => r.FieldType == FieldTypes.Summary).SingleOrDefault();

				// Only Linq formulas are evaluated for summaries; the other types do nothing.
				switch (calculation.Formula.FormulaType)
				{
					case FormulaTypes.Linq:
						HandleLinqOperation(dataSet, record, field, calculation);
						break;
					case FormulaTypes.Sql:
						break;
					case FormulaTypes.CSharp:
						break;
					case FormulaTypes.VisualBasic:
						break;
					default:
						break;
				}

			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, nameof(UpdateSummaryFields));
				throw;
			}
		}
		#endregion Public Methods

		#region Explicit Interfaces
		int IComparer.Compare(object x, object y)
		{
			// Both arguments must be record groups; any other type makes the cast throw
			// InvalidCastException.
			IList<IList<ILayout>> compX = (IList<IList<ILayout>>)x;
			IList<IList<ILayout>> compY = (IList<IList<ILayout>>)y;

			// Key values of every record in the group are joined in list order, not by
			// KeyFieldOrder, and null values count as empty text.
			string lstrKeyX = string.Join("|", compX.SelectMany(r => r).Where(r => r.KeyField).Select(r => r.Value?.ToString() ?? string.Empty).ToArray());
			string lstrKeyY = string.Join("|", compY.SelectMany(r => r).Where(r => r.KeyField).Select(r => r.Value?.ToString() ?? string.Empty).ToArray());

			// string.CompareTo compares with the current culture, so the order can differ from an
			// ordinal sort of the same keys.
			return lstrKeyX.CompareTo(lstrKeyY);
		}
		#endregion Explicit Interfaces

		#region Internal Methods
		public virtual ILayoutSchema PopulateDataModel(string[] currentRow, ILayoutSchema layout)
		{
			// A new schema object of the same concrete type as the template receives the row's
			// fields.
			ILayoutSchema payload = (ILayoutSchema)Common.GetInstance(layout.GetType());

			payload.HeaderLayouts = new List<ILayout>();
			try
			{
				// Columns pair with schema entries by position. With 5 columns and 4 Regular
				// fields, entries 0 to 3 take columns 0 to 3 and the fifth column is dropped. For
				// this reason the Regular fields are expected to lead the schema.
				for (long counter = 0; counter <= Math.Min((long)currentRow.Length, layout.HeaderLayouts.Where(r => r.FieldType == FieldTypes.Regular).Count()) - 1; counter++)
				{
					string data = currentRow[counter];
					Type payLoadDataType = typeof(string);
					// A schema field without a DataType is treated as string.
					payLoadDataType = layout.HeaderLayouts[(int)counter].DataType ?? typeof(string);
					ILayout ldata = (ILayout)Common.GetInstance(layout.HeaderLayouts[(int)counter].GetType());
					ldata.FieldName = layout.HeaderLayouts[(int)counter].FieldName ?? string.Empty;
					ldata.DataType = payLoadDataType;
					ldata.StartPos = layout.HeaderLayouts[(int)counter].StartPos;
					ldata.FieldLength = layout.HeaderLayouts[(int)counter].FieldLength;
					// The raw text is stored as is; no conversion to DataType happens here.
					ldata.Value = data ?? string.Empty;
					ldata.EconField = layout.HeaderLayouts[(int)counter].EconField ?? string.Empty;
					ldata.KeyField = layout.HeaderLayouts[(int)counter].KeyField;
					ldata.KeyFieldOrder = layout.HeaderLayouts[(int)counter].KeyFieldOrder;
					ldata.FieldType = layout.HeaderLayouts[(int)counter].FieldType;
					ldata.MappingField = layout.HeaderLayouts[(int)counter].MappingField ?? string.Empty;
					ldata.Calculations = layout.HeaderLayouts[(int)counter].Calculations;
					ldata.UpdateGpObject = layout.HeaderLayouts[(int)counter].UpdateGpObject;
					ldata.SourceSet = layout.HeaderLayouts[(int)counter].SourceSet ?? string.Empty;
					payload.HeaderLayouts.Add(ldata);
				}

				// Second pass: schema fields not yet present by name, such as those past the
				// Regular count, are added with the schema's value or, failing that, the default
				// from Common.GetDefault for their DataType.
				foreach (ILayout fld in layout.HeaderLayouts)
				{
					// Matching is by name, so a schema field that shares a name with an earlier
					// one is not added twice.
					if (!payload.HeaderLayouts.Select(r => r.FieldName).Contains(fld.FieldName))
					{
						Type payLoadDataType = typeof(string);
						payLoadDataType = fld.DataType ?? typeof(string);
						ILayout ldata = (ILayout)Common.GetInstance(fld.GetType());
						ldata.FieldName = fld.FieldName ?? string.Empty;
						ldata.DataType = payLoadDataType;
						ldata.StartPos = fld.StartPos;
						ldata.FieldLength = fld.FieldLength;
						ldata.Value = fld.Value ?? Common.GetDefault(payLoadDataType);
						ldata.EconField = fld.EconField ?? string.Empty;
						ldata.KeyField = fld.KeyField;
						ldata.KeyFieldOrder = fld.KeyFieldOrder;
						ldata.FieldType = fld.FieldType;
						ldata.MappingField = fld.MappingField ?? string.Empty;
						ldata.Calculations = fld.Calculations;
						ldata.UpdateGpObject = fld.UpdateGpObject;
						ldata.SourceSet = fld.SourceSet ?? string.Empty;
						payload.HeaderLayouts.Add(ldata);
					}
				}

			}
			catch (Exception ex)
			{
				// Errors are logged and reported but not rethrown, so the caller gets whatever
				// fields were built before the failure.
				SeriLogLogging.WriteLineException(ex, nameof(PopulateDataModel));
				Common.StandardErrorMessage(ex, false);
			}
			return payload.ShallowCopy();
		}

		#endregion Internal Methods

		#region Private Methods
		/// <summary>
		/// Yields each token enclosed by the marker, markers included: "a = $X$ and b = $Y$" with
		/// '$' yields "$X$" and then "$Y$". The search resumes after each closing marker, so text
		/// between tokens is skipped, and markers are expected in pairs.
		/// </summary>
		private IEnumerable<string> GetOtherFields(string value, char encapsulateChar)
		{
			int startIndex = 0, endPos = 0;

			Common.IndexOfAny(value, "$", "$", null);

			while (value.IndexOf(encapsulateChar, startIndex) >= 0)
			{
				startIndex = value.IndexOf(encapsulateChar, startIndex);
				endPos = value.IndexOf(encapsulateChar, startIndex + 1);

				yield return value.Substring(startIndex, endPos - startIndex + 1);

				startIndex = Math.Min(value.Length, endPos + 1);
			}
		}

		private void HandleLinqOperation(List<List<ILayout>> dataSet, List<ILayout> record, ILayout field, ICalculation calculation)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				char delimiter = '$';
				string requestStatement = calculation.Formula.Value;
				// $value$ is replaced by the summary field's current value first, so "value" is
				// not collected as a field name below.
				requestStatement = requestStatement.Replace(string.Concat(delimiter, "value", delimiter), field.Value.ToString());
				// The function name is the text before the first '('; "SUM($AMOUNT$)" gives "SUM",
				// with AMOUNT as the field to total.
				string method = Common.SubString(requestStatement, 0, requestStatement.IndexOf('('));
				List<string> otherFieldNames = new List<string>();

				// Each token loses its '$' markers before it is stored as a field name.
				Common.ForEach(GetOtherFields(requestStatement, delimiter), r => otherFieldNames.Add(Common.RemoveAll(r, delimiter)));

				// Only SUM is handled, and the comparison uses ToUpper so "sum" also matches;
				// other function names leave the data unchanged.
				if (method.ToUpper() == "SUM")
				{
					// Only the first named field is summed, with each value converted by
					// ToDecimal. AMOUNT values 10 and 2.5 across two records total 12.5.
					decimal summaryFieldValue = 0;
					foreach (List<ILayout> fld in dataSet)
					{
						var fields = fld.Where(r => r.FieldName == otherFieldNames.First());
						foreach (ILayout item in fields)
						{
							summaryFieldValue += item.Value.ToString().ToDecimal();
						}
					}

					foreach (List<ILayout> fld in dataSet)
					{
						// Every record's Summary field with this name receives the total, not only
						// the last record's.
						var fields = fld.Where(r => r.FieldType == FieldTypes.Summary && r.FieldName == field.FieldName);
						foreach (ILayout item in fields)
						{
							item.Value = summaryFieldValue;
						}
					}
				}
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, nameof(HandleLinqOperation));
				throw;
			}
		}

		private void HandleSqlFormula(IList<ILayout> record, ILayout field, ICalculation calculation, SqlConnection sqlConn)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			// The starting state decides in finally whether the connection is closed: one opened
			// here is closed again, while one the caller had open stays open.
			ConnectionState connectionState = sqlConn.State;
			try
			{
				char delimiter = '$';
				// Builds the prefix "$LastRecord." that marks a reference to a field of the
				// previous record.
				string lastRecordMarker = $"{delimiter}{"LastRecord"}.";
				if (sqlConn.State != ConnectionState.Open)
				{
					sqlConn.Open();
				}

				sqlConn.ChangeDatabase(sqlConn.Database);
				string requestStatement = calculation.Formula.Value;
				List<SqlParameter> parameters = new List<SqlParameter>();
				// Markers are resolved in this order: $value$ with the field's value (empty text
				// when null), then $LastRecord. tokens, then plain field tokens. Each stage passes
				// the marker, its value and the shared parameters list to
				// SqlHelper.ReplaceMarkerWithParameter. Resolving $LastRecord. tokens before plain
				// tokens keeps the last stage from treating them as current-record field names.
				requestStatement = SqlHelper.ReplaceMarkerWithParameter(requestStatement, string.Concat(delimiter, "value", delimiter), Common.IsNull(field.Value, string.Empty).ToString(), parameters);
				requestStatement = UpdateLastRecordFields(record, delimiter, lastRecordMarker, requestStatement, parameters);
				// This method just puts parameters carrying the values into place when a {field} is encapsulated.  Other fields will be NUll and
				// not a field for the Calc value.
				requestStatement = UpdateOtherFields(record, delimiter, requestStatement, parameters);
				object[][] resultSet = SqlHelper.SqlExecuteQuery(sqlConn, connectionState, sqlConn.Database, requestStatement, 30, parameters.ToArray()).ToArray();

				foreach (ILayout fld in record.Where(r => r.FieldName.ToUpper().Trim() == calculation.MappingField.ToUpper().Trim()))
				{
					// The first value of the flattened result goes into each field whose name
					// matches the calculation's MappingField, ignoring case and surrounding
					// spaces. A result of [[42]] stores 42, and an empty result keeps the field's
					// current value.
					fld.Value = resultSet.SelectMany(subResult => subResult).DefaultIfEmpty(fld.Value).First();
				}

			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, nameof(HandleSqlFormula));
				throw;
			}
			finally
			{
				if (connectionState != ConnectionState.Open) sqlConn.Close();
			}
		}

		private byte PeekNext()
		{

			SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				if (_memoryStream == null)
				{
					throw new ArgumentNullException(nameof(_memoryStream));
				}

				if (_memoryStream.Length > 0)
				{
					long streamPosition = _memoryStream.Position;
					// At the end of the stream, 0x04 is returned in place of a byte.
					if (streamPosition == _memoryStream.Length)
					{
						return 0x04;
					}

					int inx = _memoryStream.ReadByte();
					// The position is restored so the peek does not consume the byte.
					_memoryStream.Position = streamPosition;

					// we dont include EOT char (0x04) at the end, 
					// so we return EOT (0x04)
					if (inx == 0x04)
					{
						return 0x04;
					}

					return (byte)inx;
				}
				// An empty stream also gives 0x04.
				return 0x04;
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, nameof(PeekNext));
				throw;
			}
		}

		private string UpdateLastRecordFields(IList<ILayout> record, char marker, string lastRecordMarker, string stmt, IList<SqlParameter> parameters)
		{
			// This function is to handle fields within a dataModel that is self referential for calculations.
			//
			// UPDATE TWRXP00100 SET ALPHANAM=
			// (SELECT $lastrecord.CMPNYNAM$
			// FROM
			// (SELECT ALPHANAM AS CMPNYNAM,LOCATNNM,JRNENTRY,SQLSTMNT FROM TWRXP00100
			// WHERE LOCATNNM = @ARG0) AS "lastrecord")
			// WHERE lOCATNNM=$LOCAT$ and JRNENTRY = $JNT$ and SQLSTMNT = $SQLSTMNT$
			string payload = stmt;
			if (payload.IndexOf(marker) != -1)
			{
				// Only tokens starting with "$LastRecord." are handled, and this prefix check is
				// case-sensitive.
				foreach (string otherField in GetOtherFields(payload, marker).Where(r => r.StartsWith(lastRecordMarker)))
				{
					int start = otherField.IndexOf('.');
					if (otherField.IndexOf(marker, start) >= 0)
					{
						// The field name lies between the '.' and the closing marker. In
						// "$LastRecord.CMPNYNAM$", '.' is at 11 and '$' at 20, which gives the 8
						// characters "CMPNYNAM".
						string lastRecordField = Common.SubString(otherField, start + 1, otherField.IndexOf(marker, start) - (start + 1));
						IEnumerable<ILayout> matchingFields = record.Where(r => r.FieldName == lastRecordField);
						if (_lastRecordImage is null)
						{
							// If there is no last record, which would be the first time through, the only value
							// avaliable is the value of the current field, since this record is now the last read record.
							payload = SqlHelper.ReplaceMarkerWithParameter(payload, otherField, matchingFields.Select(r => r.Value).SingleOrDefault().ToString(), parameters);
						}
						else
						{
							// Later records use the stored image of the record that
							// UpdateCalculations processed just before this one.
							Object localValue = _lastRecordImage.Where(flds => flds.FieldName == lastRecordField).Select(f => f.Value).SingleOrDefault();
							payload = SqlHelper.ReplaceMarkerWithParameter(payload, otherField, localValue.ToString(), parameters);
						}
					}
				}
			}
			return payload;
		}

		[ExtendedDebug(true, false)]
		private void UpdateLastRecordImage(IList<ILayout> record)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				if (_lastRecordImage is null) { _lastRecordImage = new List<ILayout>(); }
				_lastRecordImage = Common.CloneLayout(record);
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, nameof(UpdateLastRecordImage));
				throw;
			}

		}

		/// <summary>
		/// This function is NOT to handle fields within a datamodel.  This function is to handle fields encapsulated by
		/// delimiters.  Another record may be needed to populate calculated data.
		/// </summary>
		/// <param name="record"></param>
		/// <param name="marker"></param>
		/// <param name="stmt"></param>
		/// <returns></returns>
		private string UpdateOtherFields(IList<ILayout> record, char marker, string stmt, IList<SqlParameter> parameters)
		{
			//EXAMPLE SELECT ALPHANAM FROM STG.P_TWRLL00100 WHERE RCRDTYPE = $RCRDTYPE$ AND TKTNMBER = $TKTNMBER$ AND SQLINSTALLDATE = $SQLINSTALLDATE$
			if (stmt.IndexOf(marker) != -1)
			{
				foreach (string otherField in GetOtherFields(stmt, marker))
				{
					// The markers are stripped to get the field name, which is matched against the
					// record's names ignoring case and surrounding spaces; SingleOrDefault throws
					// if two fields share that name.
					string variable = otherField.Replace(marker.ToString(), string.Empty);
					Object value = record.Where(r => r.FieldName.ToUpper().Trim() == variable.ToUpper().Trim())
						.Select(r => r.Value).SingleOrDefault();

					// if the$ field is not null, the value will be populate otherwise it will be null and the
					// sql command.execute will not select any records
					if (value != null)
					{
						// A token whose field is missing or null stays in the statement as
						// written.
						stmt = SqlHelper.ReplaceMarkerWithParameter(stmt, otherField, value.ToString(), parameters);
					}
				}
			}

			return stmt;
		}
		#endregion Private Methods

		#region Dispose Modlue
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// A second call returns at once.
			if (_disposed)
			{
				return;
			}

			// Managed members are released only on an explicit Dispose; from the finalizer only
			// the flag is set. Afterwards _data and _tempData are null, so Clear and ReadLines
			// throw on a disposed instance.
			if (disposing)
			{
				_parser?.Dispose();
				_fileStream?.Dispose();
				_memoryStream?.Dispose();
				_lastRecordImage = null;
				_data = null;
				_tempData = null;
			}

			_disposed = true;
		}

		~LayoutReader()
		{
			// Runs without managed cleanup, because the objects it would release may already have
			// been finalized.
			Dispose(false);
		}
		#endregion Dispose Modlue
	}
}
