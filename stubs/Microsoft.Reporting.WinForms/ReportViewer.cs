// Plain stand-in for the report viewer control (Microsoft.Reporting.WinForms): not a rebuild.
// It holds the report name and data sources it is given and renders nothing.
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode
    {
        Local
    }

    /// <summary>A named data source of a report.</summary>
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }

    /// <summary>Report processed on this machine: embedded report name and its data sources.</summary>
    public class LocalReport
    {
        public string ReportEmbeddedResource { get; set; }
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();
    }

    /// <summary>Viewer control; an empty area on its window.</summary>
    public class ReportViewer : UserControl
    {
        public ProcessingMode ProcessingMode { get; set; }
        public LocalReport LocalReport { get; } = new LocalReport();

        /// <summary>Renders the report; the stand-in has no renderer, so nothing is drawn.</summary>
        public void RefreshReport()
        {
        }
    }
}
