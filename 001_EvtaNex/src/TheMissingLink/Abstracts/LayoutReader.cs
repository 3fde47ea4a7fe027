/*
 * Reads a delimited text file with a TextFieldParser and yields bundles of consecutive rows that
 * share the same key-field values. Each row is mapped onto a layout schema by PopulateDataModel,
 * which fills in running increments and adds layout fields the row does not supply. A bundle can
 * then be processed by TranslateMappings, UpdateConstants, UpdateCalculations and
 * UpdateSummaryFields. UpdateCalculations runs SQL and C#/VB formulas after replacing $-delimited
 * markers with record values. Set SourceFileName and Delimiter, then call Open, then enumerate
 * ReadLines. The instance keeps state across calls: the first-pass flag, the running increment,
 * the last key and the last record image.
 */
using MSVB = Microsoft.VisualBasic;
using SectionDataBundle = System.Collections.Generic.IList<System.Collections.Generic.IList<EvtaNex.TheMissingLink.InterFaces.IField>>;
using SectionRecord = System.Collections.Generic.IList<EvtaNex.TheMissingLink.InterFaces.IField>;

namespace EvtaNex.TheMissingLink.Abstracts
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Data.SqlClient;
	using System.Linq;
	using System.IO;
	using System.Reflection;
	using System.Xml.Linq;
	using Attributes;
	using EventArgz;
	using InterFaces;
	using Common.Descriptor;
	using Exceptions;
	using Logging.SeriLog;
	using Models;
	using Shared;
	using Sql;

	/// <inheritdoc cref="IComparer" />
	public abstract class LayoutReader : IDisposable, IComparer, ILayoutReader
	{
		[Description("Used for sorts and what not.")]
		private IList<IList<ILayout>> _tempData = new List<IList<ILayout>>();
		[Description("As a bundle is processed, it's docType is removed from the stack")]
		protected Queue<Dictionary<ILayout, EconnectImportTypes>> _econnectDocTypeFromConfig = new Queue<Dictionary<ILayout, EconnectImportTypes>>();
		[Description("As a bundle is processed, it's node is removed from the stack")]
		protected Queue<Dictionary<ILayout, string>> _econnectNodeFromConfig = new Queue<Dictionary<ILayout, string>>();
		[Description("As a bundle is processed, it's node is removed from the stack")]
		protected Queue<Dictionary<ILayout, string>> _econnectParentNodeFromConfig = new Queue<Dictionary<ILayout, string>>();
		/// <summary>
		/// Cast to Int32 in Open and passed as the FileStream buffer size; the constructors default
		/// it to 4096.
		/// </summary>
		[Description("Not being used yet, but for future memory management.")]
		private Int64 _blockSize;

		protected IConfigData _configData;
		protected IProcessingBundle _currentBundle;
		protected ICompany _currentCompany;
		protected string _currentFileName;
		/// <summary>
		/// Key of the row just read: the Value strings of its KeyField fields, ordered by
		/// KeyFieldOrder and joined with "|".
		/// </summary>
		private string _currentKeyField = string.Empty;
		private string[] _currentRow = new string[] { };
		protected IImportType _currentImportType;
		protected ILayout _currentLayout;
		protected IProcessingFolders _currentProcessingFolders;
		protected IProcessingBundle _currentRelatedBundle;
		protected ILayout _currentRelatedLayout;
		/// <summary>
		/// Bundle being accumulated by ReadLines. It is replaced with a new list after every yield,
		/// so later rows are never added to a bundle a consumer already holds.
		/// </summary>
		private SectionDataBundle _data = new List<SectionRecord>();
		[Description("Flag: Has Dispose already been called?")]
		private bool _disposed;
		private System.IO.FileStream _fileStream;
		[Description("Perhaps in the future, I'll whip this into a memory stream for faster parsing.")]
		private System.IO.MemoryStream _memoryStream;
		/// <summary>
		/// Cleared after the first row, so a header row is skipped at most once per instance,
		/// however many times ReadLines is enumerated.
		/// </summary>
		private bool _firstPass = true;
		/// <summary>
		/// Copy of the last record finished by UpdateCalculations; null until the first record
		/// completes. $LastRecord.X$ markers read from it.
		/// </summary>
		private IList<IField> _lastRecordImage;
		/// <summary>
		/// Key of the previous row; ReadLines compares it with _currentKeyField to decide where one
		/// bundle ends.
		/// </summary>
		private string _lastKeyField = string.Empty;
		/// <summary>
		/// Running counter shared by every row and every field with a positive Increment. Example:
		/// two fields with Increment 1 get 1 and 2 on the first row, then 3 and 4 on the second.
		/// </summary>
		protected int _incrementValue;
		/// <summary>
		/// Created by Open over _fileStream; ReadLines pulls rows from it.
		/// </summary>
		private Microsoft.VisualBasic.FileIO.TextFieldParser _parser;

		[Description("To be added to the _data yielded out in the readlines.  Could be used for override to supliment data like intercompany entries.")]
		private IList<IList<IList<IField>>>  _additionalData = new List<IList<IList<IField>>>();

		/// <summary>
		/// Raised once for each row read, with the raw string array as sender.
		/// </summary>
		public event EventHandler<ReaderEventArgs> RecordRead;
		/// <summary>
		/// Raised by HandleDotNetCode; the handler runs the script and puts its outcome in the
		/// args' ScriptingResult.
		/// </summary>
		[Description("Used to pass to scripting code in the Processing Class for consistancty and customization overrides.")]
		public event EventHandler<IScriptExecutionArgs> ScriptExecutionCall;


		#region Properties

		[Description("Public exposure of data added to the _data yielded out in the readlines.  Use Add(item) to add to AdditonalData.  Could be used for override to suppliment data like intercompany entries.")]
		public IList<IList<IList<IField>>> AdditionalData
		{
			get { return _additionalData; }
			// Replaces the whole list, so bundles added earlier through Add are dropped.
			set { _additionalData = value; }
		}

		// the current row of file data.
		public string[] CurrentRow => _currentRow;

		public char Delimiter { get; set; }

		public bool EndOfStream { get; set; }

		public IList<IField> LastRecordImage => _lastRecordImage;

		/// <summary>
		/// Delegates to PeekNext; see there for the value returned at the end of data.
		/// </summary>
		public byte Peek => PeekNext();

		public string SourceFileName { get; set; }
		#endregion
		#region Constructors
		/// <summary>
		/// Init only writes a log line; no other state is prepared here.
		/// </summary>
		public LayoutReader(Int64 blockSize = 4096)
		{
			_blockSize = blockSize;
			Init();
		}

		/// <summary>
		/// Chains to the other constructor first, so Init runs before the null check. A null
		/// configData is logged and rethrown as ArgumentNullException.
		/// </summary>
		public LayoutReader(IConfigData configData, Int64 blockSize = 4096) : this(blockSize)
		{
			SeriLogLogging.WriteLine(
				$@"{DateTime.Now:MM/dd/yyyy HH:mm:ss}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				if (configData == null)
				{
					throw new ArgumentNullException(nameof(configData));
				}

				_configData = configData;
				_blockSize = blockSize;
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, ".ctor");
				throw;
			}
		}
		#endregion

		#region Methods
		public void Init()
		{
			SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
		}

		/// <summary>
		/// Wraps the record in a new single-record bundle. A later ReadLines call with
		/// yieldAdditionalData true yields it as its own bundle.
		/// </summary>
		[ExtendedDebug(true, false)]
		public virtual void Add(IList<IField> item)
		{
			SeriLogLogging.WriteLine(
				$@"{DateTime.Now:MM/dd/yyyy HH:mm:ss}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				_additionalData.Add(new List<IList<IField>>() { item });
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, "Add");
				throw;
			}
		}
		/// <summary>
		/// Empties the pending bundle and the added bundles only; _firstPass, the key fields, the
		/// increment counter and the last record image keep their values.
		/// </summary>
		[ExtendedDebug(true, false)]
		public virtual void Clear()
		{
			SeriLogLogging.WriteLine(
				$@"{DateTime.Now:MM/dd/yyyy HH:mm:ss}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				_data.Clear();
				_additionalData.Clear();
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, "Clear");
				throw;
			}
		}

		/// <summary>
		/// Failures are logged and passed to StandardErrorMessage instead of rethrown. Close does
		/// not set _disposed, so Dispose still releases the parser and streams afterwards.
		/// </summary>
		[ExtendedDebug(true, false)]
		public virtual void Close()
		{
			SeriLogLogging.WriteLine(
				$@"{DateTime.Now:MM/dd/yyyy HH:mm:ss}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			// disposing of this object forcefully.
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
				SeriLogLogging.WriteLineException(ex, "Close");
				Common.StandardErrorMessage(ex, false);
			}
		}

		/// <summary>
		/// Works on a clone of the calculation with markers filled as text, then raises
		/// ScriptExecutionCall. When the scripting result has no error and holds a DataKeyResult
		/// entry, that value is written back. A nested IScriptingResult is unwrapped one level, and
		/// if the nested result lacks the key nothing is written. The value is converted to
		/// field.DataType. It goes into the field with the same FieldName, or into the field named
		/// by MappingField, compared case-insensitively and trimmed. If more than one field
		/// matches, SingleOrDefault throws.
		/// </summary>
		[ExtendedDebug(true, false)]
		public virtual void HandleDotNetCode(SectionRecord record, IField field, ICalculation calculation)
		{
			SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				// Replace PK markers with values.  PK: Primary Key from previous or another section.  
				// They are replaced in a copy, so the layout's formula keeps its markers for the next record.
				calculation = (ICalculation)calculation.Clone();
				calculation.Formula.Value = UpdateFieldMarkers(record, field, calculation);

				IScriptExecutionArgs scriptExecutionArgs = new ScriptExecutionArgs
				{
					Record = record,
					Field = field,
					Calculation = calculation
				};
				// Gives the script the whole current bundle as well as the single record.
				scriptExecutionArgs.Data.Add(Messages.DataKeyBundles, _currentBundle);
				ScriptExecutionCall?.Invoke(_currentRow, scriptExecutionArgs);

				// process data results of csharp/VB script.
				//		Data keys: resultTypeName, Result.  result:  DataSet, DataTable, string, int, etc
				if (scriptExecutionArgs.ScriptingResult.ScriptingErrorType == ScriptingErrorTypes.None)
				{
					if (scriptExecutionArgs.ScriptingResult.Data.TryGetValue(Messages.DataKeyResult, out var result))
					{
						if (result is IScriptingResult)
						{
							if (((IScriptingResult)result).Data.TryGetValue(Messages.DataKeyResult, out var x))
							{
								result = x;
							}
							else
							{
								return;
							}
						}
						// mapping fields contain alternate names for the fields to allow for "writebacks" to the parent object.
						if (string.IsNullOrEmpty(calculation.MappingField))
							record.Where(r => r.FieldName == field.FieldName).SingleOrDefault().Value = Convert.ChangeType(result, field.DataType);
						else
							record.Where(r => r.FieldName.ToUpper().Trim() == calculation.MappingField.ToUpper().Trim()).SingleOrDefault().Value = Convert.ChangeType(result, field.DataType);

					}
				}

			}
			catch (ImportScriptException ex)
			{
				SeriLogLogging.WriteLineException(ex, "HandleDotNetCode");
				// Attaches the failing bundle before rethrowing. UpdateCalculations lets
				// ImportScriptException pass unchanged, so callers still see which bundle failed.
				ex.Bundles = new List<IProcessingBundle> { _currentBundle };

				throw;
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, "HandleDotNetCode");
				throw;
			}
		}

		/// <summary>
		/// Handles only SUM. The method name is the text before the first '(', and the first
		/// $-delimited name is the field to total. Every row's value for that field is added up
		/// with Common.ToDecimal, then the total is written back into that field in every row.
		/// Example: "SUM($Amount$)" over rows with Amount 10 and 2.5 sets both to 12.5. $value$ is
		/// replaced before the names are collected, so it is never taken as a field name. A formula
		/// with no $name$ pair makes fieldNames[0] throw.
		/// </summary>
		[ExtendedDebug(true, false)]
		public virtual void HandleLinqOperation(SectionDataBundle dataSet, SectionRecord record, IField field, ICalculation calculation)
		{
			SeriLogLogging.WriteLine(
				$@"{DateTime.Now:MM/dd/yyyy HH:mm:ss}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				var marker = '$';
				var lastRecordMarker = $"{marker}LastRecord.";
				string stmt = calculation.Formula.Value;
				// handle method field
				stmt = stmt.Replace($"{marker}value{marker}", field.Value.ToString() ?? "");
				// if needed, update fields referred to in the stmt.
				var method = Common.SubString(stmt, 0, stmt.IndexOf('('));
				List<string> fieldNames = new List<string>();
				Common.ForEach(GetOtherFields(stmt, marker), r => fieldNames.Add(Common.RemoveAll(r, marker)));

				dataSet.Select(r => r);
				var returnValue = new object();

				// insert the value into the record.
				switch (method.ToUpper())
				{
					case "SUM":
					{
						decimal sum = 0;
						foreach (var row in dataSet)
						{
							foreach (var x in row.Where(r => r.FieldName == fieldNames[0]))
							{
								var s = x.Value.ToString();
								sum += Common.ToDecimal(s);
							}
						}

						foreach (var row in dataSet)
						{
							foreach (var x in row.Where(r => r.FieldName == fieldNames[0]))
							{
								x.Value = sum;
							}
						}

						break;
					}
				}
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, "HandleLinqOperation");
				throw;
			}
		}

		/// <summary>
		/// Opens the connection only if it is not already open. Markers are turned into
		/// SqlParameters rather than text, and the statement runs through SqlHelper. The first
		/// value of the flattened result is written into every field whose name matches
		/// MappingField, compared case-insensitively and trimmed. An empty result makes First
		/// throw, and UpdateCalculations wraps that as a CalculationException.
		/// </summary>
		[ExtendedDebug(true, false)]
		public virtual void HandleSqlFormula(SectionRecord record, IField field, ICalculation calculation, SqlConnection sqlConn)
		{
			SeriLogLogging.WriteLine(
				$@"{DateTime.Now:MM/dd/yyyy HH:mm:ss}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			// The state is captured before opening so that the finally block restores it: a
			// connection the caller left open stays open.
			var sqlExistingConnState = sqlConn.State;
			try
			{
				if (sqlConn.State != ConnectionState.Open)
				{
					sqlConn.Open();
				}

				sqlConn.ChangeDatabase(sqlConn.Database);

				// Replace PK markers with parameters carrying the values.  PK: Primary Key from previous or another section.  
				var parameters = new List<SqlParameter>();
				// The parameters list is filled as markers are replaced, then passed to the query.
				var stmt = UpdateFieldMarkers(record, field, calculation, parameters);

				var result = SqlHelper.SqlExecuteQuery(sqlConn, sqlExistingConnState, sqlConn.Database, stmt, 30, parameters.ToArray()).ToArray();

				foreach (var f in record.Where(r => r.FieldName.ToUpper().Trim() == calculation.MappingField.ToUpper().Trim()))
				{
					f.Value = result.SelectMany(r => r).First();
				}

			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, "HandleSqlFormula");
				throw;
			}
			finally
			{
				if (sqlExistingConnState != ConnectionState.Open)
				{
					// if the connetion was not open initially, close it.
					sqlConn.Close();
				}
			}
		}

		/// <summary>
		/// Opens SourceFileName read-only while other readers may share it. Fields are split on
		/// Delimiter, may be quoted, and are trimmed. Failures are reported and not rethrown, which
		/// leaves _parser unset, and ReadLines then fails on its first access.
		/// </summary>
		public virtual void Open()
		{
			SeriLogLogging.WriteLine(
				$@"{DateTime.Now:MM/dd/yyyy HH:mm:ss}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				var blockSize = (Int32)_blockSize;
				_fileStream = new System.IO.FileStream(SourceFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read, blockSize);
				_parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(_fileStream);

				_parser.Delimiters = new string[] { $"{Delimiter}" };
				_parser.HasFieldsEnclosedInQuotes = true;
				_parser.TrimWhiteSpace = true;
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, "Open");
				Common.StandardErrorMessage(ex, false);
			}
		}

		/// <summary>
		/// Builds a new field list in two passes. The first pass pairs row values by position with
		/// the first N layout fields, where N is the smaller of the row length and the number of
		/// Regular fields. That assumes the Regular fields lead the layout. The second pass appends
		/// every layout field whose name was not added yet, using its layout Value or the type
		/// default. Example: row ["A","5"] with layout Id, Qty (Regular) and Status gives Id "A",
		/// Qty "5" and Status at its default. Row values stay strings; only DataType is set. Errors
		/// are reported and the partly built list is returned.
		/// </summary>
		[ExtendedDebug(true, false)]
		public virtual ILayoutSchema PopulateDataModel(string[] currentRow, ILayoutSchema layout)
		{
			ILayoutSchema returnLayout = new LayoutSchema();

			returnLayout.HeaderLayout = new List<IField>();

			try
			{
				for (int i = 0;
					 i < Math.Min(currentRow.Length, layout.HeaderLayout.Where(r => r.FieldType == FieldTypes.Regular).Count());
					 i++)

				{
					// get the value that was read from the text file
					var value = currentRow[i];

					Type type = typeof(string);
					type = layout.HeaderLayout[i].DataType ?? typeof(String);

					IField returnField =
						(IField)Common.GetInstance(layout.HeaderLayout[i].GetType());

					returnField.FieldName = layout.HeaderLayout[i].FieldName ?? string.Empty;
					returnField.DataType = type;
					returnField.StartPos = layout.HeaderLayout[i].StartPos;
					returnField.FieldLength = layout.HeaderLayout[i].FieldLength;
					if (layout.HeaderLayout[i].Increment > 0)
					{
						// this value is ready for another batch of read from the input text file.
						_incrementValue += layout.HeaderLayout[i].Increment;
						// A field with an Increment ignores the file value and takes the counter
						// instead, converted to the field type and stored as text.
						value = Convert.ChangeType(_incrementValue, type).ToString();
					}

					returnField.Value = value ?? string.Empty;
					returnField.EconField = layout.HeaderLayout[i].EconField ?? string.Empty;
					returnField.KeyField = layout.HeaderLayout[i].KeyField;
					returnField.KeyFieldOrder = layout.HeaderLayout[i].KeyFieldOrder;
					returnField.FieldType = layout.HeaderLayout[i].FieldType;
					returnField.MappingField = layout.HeaderLayout[i].MappingField ?? string.Empty;

					// give it some calculations.  Let's have some fun.  This should be in Service.
					returnField.Calculations = layout.HeaderLayout[i].Calculations;
					returnField.ParentCannotOverrideValue = layout.HeaderLayout[i].ParentCannotOverrideValue;
					returnField.SourceSet = layout.HeaderLayout[i].SourceSet ?? string.Empty;
					returnField.Constant = layout.HeaderLayout[i].Constant;
					// add defaults or fields not expected to be in the current row.
					returnField.Increment = layout.HeaderLayout[i].Increment;
					returnField.Translations = layout.HeaderLayout[i].Translations;
					returnLayout.HeaderLayout.Add(returnField);
				}

				// add fields to return layout that are not already a component
				foreach (IField layoutField in layout.HeaderLayout)
				{
					// Compared by name, so a layout name that appears twice is added only once.
					if (!returnLayout.HeaderLayout.Select(r => r.FieldName).Contains(layoutField.FieldName))
					{
						Type fieldType = typeof(String);
						fieldType = layoutField.DataType ?? typeof(String);

						IField returnField =
							(IField)Common.GetInstance(layoutField.GetType());

						returnField.FieldName = layoutField.FieldName ?? string.Empty;
						returnField.DataType = fieldType;
						if (layoutField.Increment > 0)
						{
							// this value is ready for another batch of read from the input text file.
							_incrementValue += layoutField.Increment;
							// Here the counter is written into the schema's own field before it is
							// copied, so the caller's layout keeps the last value assigned.
							layoutField.Value = Convert.ChangeType(_incrementValue, fieldType);
						}

						returnField.StartPos = layoutField.StartPos;
						returnField.FieldLength = layoutField.FieldLength;
						returnField.Value = layoutField.Value ?? Common.GetDefault(fieldType);
						returnField.EconField = layoutField.EconField ?? String.Empty;
						returnField.KeyField = layoutField.KeyField;
						returnField.KeyFieldOrder = layoutField.KeyFieldOrder;
						returnField.FieldType = layoutField.FieldType;
						returnField.MappingField = layoutField.MappingField ?? string.Empty;

						// give it some calculations.  Let's have some fun.
						returnField.Calculations = layoutField.Calculations;
						returnField.ParentCannotOverrideValue = layoutField.ParentCannotOverrideValue;
						returnField.SourceSet = layoutField.SourceSet ?? string.Empty;
						returnField.Constant = layoutField.Constant;
						returnField.Increment = layoutField.Increment;
						returnField.Translations = layoutField.Translations;

						returnLayout.HeaderLayout.Add(returnField);
					}

				}
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, "PopulateDataModel");
				Common.StandardErrorMessage(ex, false);
			}

			// Callers get a shallow copy, so the field objects themselves are shared with
			// returnLayout.
			return returnLayout.ShallowCopy();
		}
		/// <summary>
		/// A lazy iterator; nothing is read until it is enumerated, and Open must have run.
		/// Consecutive rows with equal keys are grouped, and a bundle is yielded when the key
		/// changes or the data ends. Example: keys A, A, B give [r1, r2] and then [r3]. If the
		/// layout has no key fields every key is empty, so the whole file becomes one bundle.
		/// </summary>
		[ExtendedDebug(true, false)]
		// read a file and populate a data set read to go to econnect
		public virtual IEnumerable<SectionDataBundle> ReadLines(ILayoutSchema layoutSchema, bool excludeHeaderRow = true)
		{
			SeriLogLogging.WriteLine(
				$@"{DateTime.Now:MM/dd/yyyy HH:mm:ss}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

			while (!_parser.EndOfData)
			{
				_currentRow = _parser.ReadFields();

				var regularFields = layoutSchema.HeaderLayout.Where(r => r.FieldType == FieldTypes.Regular);

				// Rejects rows with fewer values than there are Regular fields; extra values are
				// allowed and ignored. With the header excluded, this check runs on the header
				// row, not on the data row read in its place.
				if (_currentRow.Count() < layoutSchema.HeaderLayout.Where(r =>
					 r.FieldType == FieldTypes.Regular).Count())
				{
					throw new Exception($"The field layout of the file being processed does not match the file layout in the config file.  Check the delimiter.");
				}

				if (_firstPass)
				{
					_firstPass = false;
					if (excludeHeaderRow)
					{
						_currentRow = _parser.ReadFields();
					}
				}
				IList<IField> record = PopulateDataModel(_currentRow, layoutSchema).HeaderLayout;
				IList<SectionRecord> records = new List<SectionRecord>() { record };
				
				var key ="|";
				var controlField = Common.GetKey(records[0], key);

				// event handler notifing viewers of current record.
				EventHandler<ReaderEventArgs> handler = RecordRead;
				// Raised before grouping, with the raw row wrapped in an XElement as the event
				// data.
				handler?.Invoke(_currentRow, new ReaderEventArgs
				{
					ControlField = controlField,
					Data = new XElement(Messages.TagsData, _currentRow),
					Status = StatusTypes.ReadStarted
				});

				// set last key just once
				if (string.IsNullOrEmpty(_lastKeyField))
					_lastKeyField = string.Join("|", record.Where(r => r.KeyField == true).OrderBy(r => r.KeyFieldOrder).Select(r => r.Value.ToString()));

				// set current key 
				_currentKeyField = string.Join("|", record.Where(r => r.KeyField == true).OrderBy(r => r.KeyFieldOrder).Select(r => r.Value.ToString()));
				// At the last row the remaining bundle must be flushed, because the loop ends
				// here. If the key changed, the earlier group goes out first and the last row is
				// yielded alone.
				if (_parser.EndOfData)
				{
					// process last transaction.  
					if (_lastKeyField != _currentKeyField)
					{
						yield return _data;
						_data = new List<SectionRecord>();
					}

					_data.Add(record);
					yield return _data;
					_data = new List<SectionRecord>();
				}
				else
				{
					if (_lastKeyField == _currentKeyField)
					{
						_data.Add(record);
					}
					else
					{
						// The finished group is yielded before the new row starts the next one.
						yield return _data;
						_data = new List<SectionRecord>();
						_data.Add(record);
					}

				}
				// Recomputed after every row, so grouping always compares with the row just
				// before.
				_lastKeyField = string.Join("|", record.Where(r => r.KeyField).OrderBy(r => r.KeyFieldOrder).Select(r => r.Value.ToString()));
			}
		}
		/// <summary>
		/// A call with one bool argument binds to the two-parameter overload, which treats that
		/// bool as excludeHeaderRow. Both bools are needed to reach this one. Added bundles are
		/// yielded after the file's bundles but stay in _additionalData, so they come out again on
		/// the next enumeration unless Clear runs.
		/// </summary>
		[ExtendedDebug(true, false)]
		// public - call to read text file and return data bundles
		public virtual IEnumerable<SectionDataBundle> ReadLines(ILayoutSchema layoutSchema, bool yieldAdditionalData = true, bool excludeHeaderRow = true)
		{
			SeriLogLogging.WriteLine(
				$@"{DateTime.Now:MM/dd/yyyy HH:mm:ss}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

			foreach (var k in ReadLines(layoutSchema, excludeHeaderRow))
			{
				yield return k;
			}

			if (!yieldAdditionalData) yield break;

			// return added data, if any.  The overrides can be used to add additional data.
			foreach (var i in _additionalData)
			{
				yield return i;
			}
		}

		/// <summary>
		/// Each item is removed once through IList.Remove; items not found are ignored.
		/// </summary>
		[ExtendedDebug(true, false)]
		public virtual void Remove(IList<SectionDataBundle> data, IList<SectionDataBundle> items)
		{
			SeriLogLogging.WriteLine(
				$@"{DateTime.Now:MM/dd/yyyy HH:mm:ss}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				foreach (var item in items)
				{
					data.Remove(item);
				}
			}
			catch (Exception ex)
			{ SeriLogLogging.WriteLineException(ex, "Remove"); throw; }
		}

        public override string ToString()
		{
			return Common.PropertiesToString(this);
		}

		/// <inheritdoc cref="ILayoutSchema" />
		[ExtendedDebug(true, false)]
		public virtual void TranslateMappings(SectionDataBundle dataBundle)
		{
			SeriLogLogging.WriteLine(
				$@"{DateTime.Now:MM/dd/yyyy HH:mm:ss}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			ITranslation currentTranslation = null;
			try
			{
				foreach (var row in dataBundle)
				{
					Dictionary<string, string> availableMapData = new Dictionary<string, string>();
					foreach (var field in row)
					{
						if (field.Translations.Count() != 0)
						{
							Common.ForEach(field.Translations, r =>
								field.Value = (new Func<object, ITranslation, object>((original, translation) =>
								{
									currentTranslation = translation;

									return original.Equals(translation.Original) ? translation.NewValue : original;
								}))(field.Value, r));
						}
					}
				}
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, "TranslateMappings");
				throw new TranslationException($"{ex.Message}\r\n\r\nTranslation:" + (currentTranslation ?? new Translation("UnKnown", "UnKnown")).Original + " to " + (currentTranslation ?? new Translation("UnKnown", "UnKnown")).NewValue);
			}
		}

		/// <summary>
		/// For each record, runs every calculation of each non-Summary field in order. Sql goes to
		/// HandleSqlFormula, CSharp and VisualBasic go to HandleDotNetCode, and Linq throws. After
		/// each record, a copy is stored as the last record image. On the first record
		/// $LastRecord.X$ reads the record itself; after that it reads the previous record's values
		/// after its calculations ran, even across bundles and calls.
		/// </summary>
		[ExtendedDebug(true, false)]
		public virtual void UpdateCalculations(SectionDataBundle dataSet, SqlConnection sqlconn, bool useMultiResultSets = false, bool useSecurConnectionString = false)
		{
			SeriLogLogging.WriteLine(
				$@"{DateTime.Now:MM/dd/yyyy HH:mm:ss}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			IField currentField = null;
			ICalculation currentCalculation = null;


			try
			{
				foreach (var record in dataSet)
				{

					// we only want to do calculations on fields... is this redundant?
					foreach (var field in record.Where(r => r.FieldType != FieldTypes.Summary &&
						 r.Calculations != null && r.Calculations?.Count() != 0))
					{
						currentField = field;
						foreach (var calculation in field.Calculations)
						{
							currentCalculation = calculation;

							switch (calculation.Formula.FormulaType)
							{
								case FormulaTypes.Sql:
									HandleSqlFormula(record, field, calculation, sqlconn);
									break;

								case FormulaTypes.CSharp:
									HandleDotNetCode(record, field, calculation);
									break;

								case FormulaTypes.VisualBasic:
									HandleDotNetCode(record, field, calculation);
									break;

								case FormulaTypes.Linq:
									throw new NotImplementedException($"Linq opertions not supported yet.");
							}
						}
					}

					UpdateLastRecordImage(record);
				}
			}
			catch (ImportScriptException)
			{
				// Script errors pass through unchanged so their Bundles stay attached; everything
				// else is wrapped with the field and calculation being processed.
				throw;
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, "UpdateCalculations");
				throw new CalculationException($"{ex.Message}\r\n\r\nField: {(currentField ?? new Field(){FieldName = "UnKnown"}).FieldName}, Calculation: {(currentCalculation ?? new Calculation() { Formula = new Formula { Value = "UnKnown" } }).Formula}.", ex);
			}
		}

		/// <inheritdoc cref="ILayoutSchema" />
		[ExtendedDebug(true, false)]
		public virtual void UpdateConstants(SectionDataBundle dataBundle)
		{
			SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			IField field = new Field();
			try
			{
				foreach (var row in dataBundle)
				{
					foreach (var item in row)
					{
						if (!string.IsNullOrEmpty(item.Constant))
						{
							item.Value = Convert.ChangeType(item.Constant, item.DataType);
						}
					}
				}
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, "UpdateConstants");
				throw new ConstantsException($"{ex.Message}\r\n\r\nConstant for field:{field} with value of: {field.Value}");
			}
		}
		/// <summary>
		/// Sum fields found in the stack of additional data.
		/// </summary>
		[ExtendedDebug(true, false)]
		public virtual void UpdateSummaryFields(SectionDataBundle dataSet)
		{
			SeriLogLogging.WriteLine(
				$@"{DateTime.Now:MM/dd/yyyy HH:mm:ss}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			ICalculation currentCalculation = null;
			try
			{
				var record = dataSet.Last();
				// once all the data is built and all the calculations have finished, sum up any fields.
				var calcs = record.Where(r => r.FieldType == FieldTypes.Summary).Select(r => r.Calculations);

				if (calcs.Where(r => r != null).Count() == 0)
					return;

				if (calcs == null)
				{
					throw new ArgumentException("the calculation is missing its setup information.");
				}

				if (calcs.Count() == 0)
				{
					throw new ArgumentException("the calculation is missing its setup information.");
				}

				ICalculation timeToCountStuff = calcs.Last().SingleOrDefault();
				// field in section to put in the value.
				var totalField = record.Where(r => r.FieldType == FieldTypes.Summary).SingleOrDefault();

				switch (timeToCountStuff.Formula.FormulaType)
				{
					case FormulaTypes.Linq:
						HandleLinqOperation(dataSet, record, totalField, timeToCountStuff);
						break;

					case FormulaTypes.Sql:
						break;

					case FormulaTypes.CSharp:
						break;

					case FormulaTypes.VisualBasic:
						break;

				}
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, "UpdateSummaryFields");
				throw new SummaryUpdateException($"{ex.Message}\r\n\r\nSummary Calculation:" + (currentCalculation ?? new Calculation { Formula = new Formula { Value = "UnKnown" } }).Formula.Value);
			}
		}

		[ExtendedDebug(true, false)]
		// handle replacement of value place holders in a formula with the associated value in a record or field
		// (with parameters carrying the values when a parameter list is given, as for SQL)
		private string UpdateFieldMarkers(SectionRecord record, IField field, ICalculation calculation, IList<SqlParameter> parameters = null)  // handleFieldMarker
		{
			SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			var marker = '$';
			var lastRecordMarker = $"{marker}LastRecord.";
			string stmt = calculation.Formula.Value;
			stmt = ReplaceMarker(stmt, $"{marker}value{marker}", field.Value?.ToString() ?? string.Empty, parameters);
			// if needed, update fields referred to in the stmt.
			stmt = UpdateLastRecordFields(record, marker, lastRecordMarker, stmt, parameters);
			stmt = UpdateOtherFields(record, marker, stmt, parameters);
			return stmt;
		}

		/// <inheritdoc cref="ILayoutSchema" />
		int IComparer.Compare(object x, object y)
		{
			// x and y are both SectionDataBundles, which is a list of lists.

			var sectionA = (SectionDataBundle)x;
			var sectionB = (SectionDataBundle)y;

			// The key is built from every record in the bundle, in record order and not sorted by
			// KeyFieldOrder, then compared with culture-sensitive String.CompareTo. Example:
			// bundles keyed "A|1" and "B|0" compare as negative.
			var s1 = string.Join("|", sectionA.SelectMany(r => r).Where(r => r.KeyField).Select(r => r.Value?.ToString() ?? string.Empty).ToArray());
			var s2 = string.Join("|", sectionB.SelectMany(r => r).Where(r => r.KeyField).Select(r => r.Value?.ToString() ?? string.Empty).ToArray());

			return s1.CompareTo(s2);
		}

		/// <summary>
		/// This method will be used to identify fields marked with control characters.  
		/// This allows for runtime building of formula/functions
		/// </summary>
		/// <param name="value"></param>
		/// <param name="encapsulateChar"></param>
		/// <returns></returns>
		[ExtendedDebug(true, false)]
		private IEnumerable<string> GetOtherFields(string value, char encapsulateChar)
		{
			// Pairs markers one after the other and yields each span including both markers.
			// Example: "SUM($Amt$)+$Tax$" yields "$Amt$" then "$Tax$". An unpaired last marker
			// ends the scan.
			var startPos = 0;
			var endPos = 0;

			Common.IndexOfAny(value, "$", "$");
			while (value.IndexOf(encapsulateChar, startPos)>=0)
			{
				startPos = value.IndexOf(encapsulateChar, startPos);
				endPos = value.IndexOf(encapsulateChar, startPos+1);
				if (endPos < 0)
				{
					yield break;
				}
				yield return value.Substring(startPos, endPos - startPos + 1);
				// Keeps startPos at most value.Length, where IndexOf finds nothing and the loop
				// ends.
				startPos = Math.Min(value.Length, endPos + 1);
			}
		}

		/// <summary>
		/// Returns the next byte without moving the position. Returns 4 both for an empty stream
		/// and at the end. Throws when no memory stream is set.
		/// </summary>
		[ExtendedDebug(true, false)]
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
					var current = _memoryStream.Position;

					if (current == _memoryStream.Length)
					{
						return 4;
					}

					var nb = _memoryStream.ReadByte();
					_memoryStream.Position = current;

					return (byte)nb;
				}

				return 4;
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, "PeekNext");
				throw;
			}
		}

		[ExtendedDebug(true, false)]
		// handle replacement of value place holders in a formula with the associated value in a record or field
		private string UpdateLastRecordFields(SectionRecord record, char marker, string lastRecordMarker, string stmt, IList<SqlParameter> parameters)  // handleFieldMarker
		{
			// update last record data.
			var newStmt = stmt;
			if (newStmt.IndexOf(marker) != -1)
			{
				foreach (var item in GetOtherFields(newStmt, marker).Where(r => r.StartsWith(lastRecordMarker)))
				{
					var startPos = item.IndexOf('.');
					if (item.IndexOf(marker, startPos) >= 0)
					{
						var fld = Common.SubString(item, startPos + 1, (item.IndexOf(marker, startPos) - (startPos + 1)));
						var x = record.Where(r => r.FieldName == fld);
						// if this is the first time through, it's going to be a null object.
						if (_lastRecordImage == null)
						{
							// just take the value out of the passed in record
							newStmt = ReplaceMarker(newStmt, item, x.Select(r => r.Value).SingleOrDefault().ToString(), parameters);
						}
						else
						{
							// otherwise use the data from a previous record image.
							var newdata = _lastRecordImage.Where(flds => flds.FieldName == fld).Select(f => f.Value).SingleOrDefault();
							newStmt = ReplaceMarker(newStmt, item, newdata.ToString(), parameters);
						}
					}
				}
			}
			return newStmt;
		}

		[ExtendedDebug(true, false)]
		// Trick the code checker out with a function to compartmentalize the loop
		private void UpdateLastRecordImage(SectionRecord record)
		{
			SeriLogLogging.WriteLine(
				$@"{DateTime.Now:MM/dd/yyyy HH:mm:ss}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				if (_lastRecordImage == null)
				{
					_lastRecordImage = new List<IField>();
				}

				_lastRecordImage = Common.CloneLayout(record);
			}
			catch (Exception ex)
			{
				SeriLogLogging.WriteLineException(ex, "UpdateLastRecordImage");
				throw;
			}
		}

		// update any other fields.
		[ExtendedDebug(true, false)]
		// handle replacement of value place holders in a formula with the associated value in a record or field
		private string UpdateOtherFields(SectionRecord record, char marker, string stmt, IList<SqlParameter> parameters)
		{
			if (stmt.IndexOf(marker) != -1)
			{
				foreach (var item in GetOtherFields(stmt, marker))
				{
					var variable = item.Replace(marker.ToString(), string.Empty);
					var val = record.Where(r => r.FieldName.ToUpper().Trim() == variable.ToUpper().Trim())
								 .Select(r => r.Value).SingleOrDefault();
					if (val != null)
					{
						stmt = ReplaceMarker(stmt, item, val.ToString(), parameters);
					}
				}
			}
			return stmt;
		}

		[ExtendedDebug(true, false)]
		// put a value in place of its marker: as text, or, when a parameter list is given, as parameters carrying it
		private string ReplaceMarker(string stmt, string item, string value, IList<SqlParameter> parameters)
		{
			if (parameters == null)
			{
				return stmt.Replace(item, value);
			}

			return SqlHelper.ReplaceMarkerWithParameter(stmt, item, value, parameters);
		}
		#endregion
		#region IDisposable Support

		/// <summary>
		/// Suppresses finalization because the managed resources are already released here.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only a call with disposing true touches the parser, streams and lists; the finalizer
		/// path just sets the flag. Afterwards _data is null, so Clear and ReadLines fail.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (_disposed)
			{
				return;
			}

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

		/// <summary>
		/// Finalizer path: passes false, so no managed objects are touched.
		/// </summary>
		~LayoutReader()
		{
			Dispose(false);
		}
		#endregion
	}
}
