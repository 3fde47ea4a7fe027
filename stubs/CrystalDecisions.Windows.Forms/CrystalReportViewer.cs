// Plain stand-in for the report viewer control (CrystalDecisions.Windows.Forms): not a rebuild.
// A blank control that holds the report it is given; a refresh raises ReportRefresh and hands the
// viewer's selection formula to the report. Only the members the callers use.
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class ViewerEventArgs : EventArgs
    {
    }

    /// <summary>Viewer control; an empty area on its window.</summary>
    public class CrystalReportViewer : UserControl
    {
        public object ReportSource { get; set; }
        public string SelectionFormula { get; set; } = string.Empty;
        public bool ReuseParameterValuesOnRefresh { get; set; }
        public int ActiveViewIndex { get; set; }

        public event EventHandler<ViewerEventArgs> ReportRefresh;

        /// <summary>Refreshes the report; the stand-in has no renderer, so nothing is drawn.</summary>
        public void RefreshReport()
        {
            ReportRefresh?.Invoke(this, new ViewerEventArgs());
            if (ReportSource is ReportDocument report && !string.IsNullOrEmpty(SelectionFormula))
                report.DataDefinition.RecordSelectionFormula = SelectionFormula;
        }
    }
}
