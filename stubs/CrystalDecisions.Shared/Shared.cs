// Plain stand-in for the report engine's shared types (CrystalDecisions.Shared): not a rebuild.
// Holds connection, logon, export and parameter value settings as plain data; only the members
// the callers use.
using System.Collections.ObjectModel;

namespace CrystalDecisions.Shared
{
    public enum ConnectionInfoType
    {
        SQL = 1
    }

    /// <summary>Database logon a report's tables use.</summary>
    public class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public bool AllowCustomConnection { get; set; }
        public bool IntegratedSecurity { get; set; }
        public ConnectionInfoType Type { get; set; }
    }

    /// <summary>Logon of one table.</summary>
    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();
    }

    public enum PaperOrientation
    {
        Portrait = 1,
        Landscape = 2
    }

    /// <summary>Kind of value a report parameter takes.</summary>
    public enum ParameterValueKind
    {
        StringParameter,
        NumberParameter,
        DateParameter,
        BooleanParameter
    }

    /// <summary>One value of a parameter.</summary>
    public abstract class ParameterValue
    {
    }

    /// <summary>A single (not ranged) parameter value.</summary>
    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }

        public override string ToString() => Value?.ToString() ?? string.Empty;
    }

    /// <summary>The values given to a parameter.</summary>
    public class ParameterValues : Collection<ParameterValue>
    {
    }

    public enum ExportDestinationType
    {
        DiskFile = 1
    }

    /// <summary>The format an export writes. The stand-in writes plain text for every format.</summary>
    public enum ExportFormatType
    {
        CrystalReport = 1,
        Excel,
        ExcelRecord,
        PortableDocFormat,
        EditableRTF,
        Text,
        WordForWindows,
        Xml,
        TabSeperatedText,
        CharacterSeparatedValues
    }

    /// <summary>File an export writes to.</summary>
    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    /// <summary>Options of an export format.</summary>
    public class ExportFormatOptions
    {
    }

    /// <summary>Options of the text formats.</summary>
    public class TextFormatOptions : ExportFormatOptions
    {
        public int CharactersPerInch { get; set; }
        public int LinesPerPage { get; set; }
    }

    /// <summary>Where and in which format a report is exported.</summary>
    public class ExportOptions
    {
        public object ExportDestinationOptions { get; set; }
        public ExportFormatOptions ExportFormatOptions { get; set; }
        public ExportFormatType ExportFormatType { get; set; }
        public ExportDestinationType ExportDestinationType { get; set; }

        public static DiskFileDestinationOptions CreateDiskFileDestinationOptions() => new DiskFileDestinationOptions();
        public static ExportFormatOptions CreatePdfRtfWordFormatOptions() => new ExportFormatOptions();
        public static ExportFormatOptions CreatePdfFormatOptions() => new ExportFormatOptions();
        public static ExportFormatOptions CreateExcelFormatOptions() => new ExportFormatOptions();
        public static ExportFormatOptions CreateEditableRTFExportFormatOptions() => new ExportFormatOptions();
        public static ExportFormatOptions CreateXmlExportFormatOptions() => new ExportFormatOptions();
        public static ExportFormatOptions CreateCharacterSeparatedValuesFormatOptions() => new ExportFormatOptions();
        public static TextFormatOptions CreateTextFormatOptions() => new TextFormatOptions();
    }
}
