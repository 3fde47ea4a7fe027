/*
 * Builds an 800 by 600 window titled Error Log whose report viewer fills it; the internal field
 * reportViewer1 exposes that viewer.
 */
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace EvtaNex.ErrHandler.PAL
{
    /// <summary>
    /// Window holding the report viewer that shows the error log report.
    /// </summary>
    public class DravonixReportViewer : Form
    {
        internal ReportViewer reportViewer1;

        public DravonixReportViewer()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.reportViewer1 = new ReportViewer();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = DockStyle.Fill;
            this.reportViewer1.Name = "reportViewer1";
            // 
            // DravonixReportViewer
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.reportViewer1);
            this.Name = "DravonixReportViewer";
            this.Text = "Error Log";
            this.ResumeLayout(false);
        }
    }
}
