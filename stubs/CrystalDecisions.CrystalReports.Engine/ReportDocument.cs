// Plain stand-in for the report engine (CrystalDecisions.CrystalReports.Engine): not a rebuild.
// It renders nothing. A ReportDocument reads a plain text layout from the file it loads, keeps its
// data source, parameters, formulas and selection formula, and an export or print writes them as
// plain text. Only the members the callers use. A path is opened as Windows opens it (trailing blanks
// ignored); using the data of a document that never loaded (or was closed) fails, as in the engine.
//
// Layout file read by Load: one "Key=value" line each, '#' starts a comment, other lines are skipped:
//   Title=<report title>
//   Orientation=Portrait|Landscape
//   Selection=<record selection formula>
//   Table=<name>|<column>|<column>...   a table of the report's database
//   Row=<value>|<value>...              a saved row of the last Table
//   Parameter=<name>|<prompt text>|<StringParameter|NumberParameter|DateParameter|BooleanParameter>
//   Formula=<name>|<formula text>
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.ReportAppServer;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>A report: its layout, its data and the values given to it.</summary>
    public class ReportDocument : IDisposable
    {
        private DataSet _data = new DataSet();
        private bool _dataSourceSet;
        private ReportClientDocumentWrapper _clientDocument;

        public string FileName { get; private set; } = string.Empty;
        public string Name { get; private set; } = string.Empty;
        public bool IsLoaded { get; private set; }
        public DataDefinition DataDefinition { get; private set; } = new DataDefinition();
        public Database Database { get; private set; } = new Database();
        public Subreports Subreports { get; } = new Subreports();
        public SummaryInfo SummaryInfo { get; private set; } = new SummaryInfo();
        public PrintOptions PrintOptions { get; private set; } = new PrintOptions();
        public ExportOptions ExportOptions { get; } = new ExportOptions();
        public ReportClientDocumentWrapper ReportClientDocument => _clientDocument ?? (_clientDocument = new ReportClientDocumentWrapper());

        /// <summary>True when the data source holds at least one row.</summary>
        public bool HasRecords => Loaded()._data.Tables.Cast<DataTable>().Any(t => t.Rows.Count > 0);

        /// <summary>True when the rows come from the layout file rather than from SetDataSource.</summary>
        public bool HasSavedData => !_dataSourceSet && HasRecords;

        /// <summary>Reads the layout file; it must exist.</summary>
        public void Load(string filename)
        {
            filename = filename?.TrimEnd(' ');
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
                throw new CrystalReportsException($"Load report failed: the file {filename} does not exist.");
            DataDefinition = new DataDefinition();
            Database = new Database();
            SummaryInfo = new SummaryInfo();
            PrintOptions = new PrintOptions();
            _data = new DataSet();
            _dataSourceSet = false;
            DataTable last = null;
            foreach (var line in File.ReadAllLines(filename))
            {
                var eq = line.IndexOf('=');
                if (eq <= 0 || line.TrimStart().StartsWith("#")) continue;
                var value = line.Substring(eq + 1);
                var parts = value.Split('|');
                switch (line.Substring(0, eq).Trim())
                {
                    case "Title": SummaryInfo.ReportTitle = value; break;
                    case "Orientation":
                        PrintOptions.PaperOrientation = (PaperOrientation)Enum.Parse(typeof(PaperOrientation), value.Trim(), true);
                        break;
                    case "Selection": DataDefinition.RecordSelectionFormula = value; break;
                    case "Table":
                        Database.Tables.Add(new Table(parts[0]));
                        last = _data.Tables.Add(parts[0]);
                        foreach (var column in parts.Skip(1)) last.Columns.Add(column);
                        break;
                    case "Row":
                        if (last == null) throw new CrystalReportsException($"{filename}: a Row comes before any Table.");
                        last.Rows.Add(parts.Take(last.Columns.Count).Cast<object>().ToArray());
                        break;
                    case "Parameter":
                        DataDefinition.ParameterFields.Add(new ParameterFieldDefinition
                        {
                            Name = parts[0],
                            PromptText = parts.ElementAtOrDefault(1) ?? string.Empty,
                            ValueType = parts.Length > 2
                                ? (ParameterValueKind)Enum.Parse(typeof(ParameterValueKind), parts[2].Trim(), true)
                                : ParameterValueKind.StringParameter
                        });
                        break;
                    case "Formula":
                        DataDefinition.FormulaFields.Add(new FormulaFieldDefinition
                        {
                            Name = parts[0],
                            Text = parts.Length > 1 ? value.Substring(parts[0].Length + 1) : string.Empty
                        });
                        break;
                }
            }
            FileName = filename;
            Name = Path.GetFileNameWithoutExtension(filename);
            IsLoaded = true;
        }

        public void Close()
        {
            IsLoaded = false;
        }

        /// <summary>Gives the report its data; it replaces the rows saved in the layout.</summary>
        public void SetDataSource(DataSet dataSet)
        {
            Loaded()._data = dataSet ?? throw new ArgumentNullException(nameof(dataSet));
            _dataSourceSet = true;
        }

        /// <summary>Sets a parameter's value; names are compared without regard to case.</summary>
        public void SetParameterValue(string name, object val)
        {
            var field = DataDefinition.ParameterFields[name]
                        ?? throw new CrystalReportsException($"Invalid parameter name: {name}");
            field.ApplyCurrentValues(new ParameterValues { new ParameterDiscreteValue { Value = val } });
        }

        /// <summary>Discards the rows saved in the layout; data given by SetDataSource stays.</summary>
        public void Refresh()
        {
            if (!Loaded()._dataSourceSet)
                foreach (DataTable table in _data.Tables) table.Rows.Clear();
        }

        /// <summary>Checks that every table has its data given or a logon naming a server and database.</summary>
        public void VerifyDatabase()
        {
            if (Loaded()._dataSourceSet) return;
            foreach (Table table in Database.Tables)
            {
                var conn = table.LogOnInfo.ConnectionInfo;
                if (string.IsNullOrEmpty(conn?.ServerName) || string.IsNullOrEmpty(conn.DatabaseName))
                    throw new CrystalReportsException($"Database logon failed for table {table.Name}.");
            }
        }

        /// <summary>Writes the report as plain text to the disk file the options name.</summary>
        public void Export(ExportOptions options)
        {
            Loaded();
            var disk = options?.ExportDestinationOptions as DiskFileDestinationOptions;
            if (options.ExportDestinationType != ExportDestinationType.DiskFile || string.IsNullOrEmpty(disk?.DiskFileName))
                throw new CrystalReportsException("Export failed: no disk file destination was given.");
            File.WriteAllText(disk.DiskFileName, ToText("Format: " + options.ExportFormatType));
        }

        /// <summary>Prints the report as a plain text file into the folder the setting CrystalStandInPrintFolder names.</summary>
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            Loaded();
            var folder = Environment.GetEnvironmentVariable("CrystalStandInPrintFolder")
                         ?? ConfigurationManager.AppSettings["CrystalStandInPrintFolder"]
                         ?? Path.Combine(Path.GetTempPath(), "CrystalStandInPrints");
            Directory.CreateDirectory(folder);
            var header = $"Printer: {PrintOptions.PrinterName}; Copies: {nCopies}; Collated: {collated}; Pages: {startPageN}-{endPageN}";
            File.WriteAllText(Path.Combine(folder, $"{Name}-{DateTime.Now:yyyyMMddHHmmssfff}-{Guid.NewGuid():N}.txt"), ToText(header));
        }

        public object Clone() => MemberwiseClone();

        public void Dispose()
        {
            Close();
        }

        private ReportDocument Loaded() => IsLoaded ? this : throw new CrystalReportsException("Load report failed: the report is not loaded.");

        private string ToText(string header)
        {
            var sb = new StringBuilder().AppendLine(header)
                .AppendLine("Report: " + FileName)
                .AppendLine("Title: " + SummaryInfo.ReportTitle)
                .AppendLine("Selection: " + DataDefinition.RecordSelectionFormula);
            foreach (var p in DataDefinition.ParameterFields)
                sb.AppendLine($"Parameter {p.Name} = {string.Join(", ", p.CurrentValues)}");
            foreach (var f in DataDefinition.FormulaFields)
                sb.AppendLine($"Formula {f.Name} = {f.Text}");
            foreach (DataTable table in _data.Tables)
            {
                sb.AppendLine("Table " + table.TableName)
                    .AppendLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in table.Rows)
                    sb.AppendLine(string.Join("\t", row.ItemArray));
            }
            return sb.ToString();
        }
    }
}
