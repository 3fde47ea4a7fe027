using CrystalDecisions.CrystalReports.Engine;

namespace ECRViewer2018.PAL
{
    public partial class frmViewerEmail
    {
        /// <summary>Store behind ReportSource.</summary>
        private ReportDocument _reportSource;
    }
}
