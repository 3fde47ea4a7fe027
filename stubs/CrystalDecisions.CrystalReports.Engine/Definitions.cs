// Plain stand-in for the report engine (CrystalDecisions.CrystalReports.Engine): not a rebuild.
// The parts of a report: its definitions, tables, summary and print settings, and the engine's
// exceptions. Only the members the callers use.
using System;
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.Linq;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>The report's parameters, formulas and record selection formula.</summary>
    public class DataDefinition
    {
        public string RecordSelectionFormula { get; set; } = string.Empty;
        public ParameterFieldDefinitions ParameterFields { get; } = new ParameterFieldDefinitions();
        public FormulaFieldDefinitions FormulaFields { get; } = new FormulaFieldDefinitions();
    }

    public class ParameterFieldDefinition
    {
        public string Name { get; set; }
        public string PromptText { get; set; }
        public ParameterValueKind ValueType { get; set; }
        internal ParameterValues CurrentValues { get; private set; } = new ParameterValues();

        public void ApplyCurrentValues(ParameterValues values)
        {
            CurrentValues = values ?? new ParameterValues();
        }
    }

    public class ParameterFieldDefinitions : Collection<ParameterFieldDefinition>
    {
        /// <summary>The parameter of that name (case is ignored), or null.</summary>
        public ParameterFieldDefinition this[string name] =>
            this.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    public class FormulaFieldDefinition
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class FormulaFieldDefinitions : Collection<FormulaFieldDefinition>
    {
    }

    /// <summary>A table of the report's database and its logon.</summary>
    public class Table
    {
        private TableLogOnInfo _logOnInfo = new TableLogOnInfo();

        public Table(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>A copy of the table's logon; ApplyLogOnInfo makes a change take effect.</summary>
        public TableLogOnInfo LogOnInfo => new TableLogOnInfo { ConnectionInfo = _logOnInfo.ConnectionInfo };

        public void ApplyLogOnInfo(TableLogOnInfo logOnInfo)
        {
            _logOnInfo = logOnInfo ?? throw new ArgumentNullException(nameof(logOnInfo));
        }
    }

    public class Tables : Collection<Table>
    {
    }

    public class Database
    {
        public Tables Tables { get; } = new Tables();
    }

    /// <summary>Reports placed inside a report; the layout file names none.</summary>
    public class Subreports : Collection<ReportDocument>
    {
    }

    public class SummaryInfo
    {
        public string ReportTitle { get; set; } = string.Empty;
    }

    public class PrintOptions
    {
        public PaperOrientation PaperOrientation { get; set; } = PaperOrientation.Portrait;
        public string PrinterName { get; set; } = string.Empty;

        public void CopyTo(PrinterSettings printer, PageSettings page)
        {
            if (!string.IsNullOrEmpty(PrinterName)) printer.PrinterName = PrinterName;
            page.Landscape = PaperOrientation == PaperOrientation.Landscape;
        }

        public void CopyFrom(PrinterSettings printer, PageSettings page)
        {
            PrinterName = printer.PrinterName;
            PaperOrientation = page.Landscape ? PaperOrientation.Landscape : PaperOrientation.Portrait;
        }
    }

    public enum EngineExceptionErrorID
    {
        OutOfRangeValueWouldResultToTruncatedValue
    }

    public class CrystalReportsException : Exception
    {
        public CrystalReportsException(string message) : base(message)
        {
        }
    }

    public class InvalidArgumentException : CrystalReportsException
    {
        public InvalidArgumentException(string message, EngineExceptionErrorID errorID) : base($"{message} ({errorID})")
        {
        }
    }
}
