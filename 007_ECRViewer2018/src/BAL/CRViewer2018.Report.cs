using CrystalDecisions.CrystalReports.Engine;
using EvtaNex.SMTP;

namespace ECRViewer2018.BAL
{
    public partial class CRViewer2018
    {
        #region Report objects

        /// <summary>
        ///     The underlying Crystal report object.
        /// </summary>
        public ReportDocument ReportDocument { get; set; }

        /// <summary>
        ///     The report file the viewer was given (CrystalReportSource).
        /// </summary>
        public object ReportSource => CrystalReportSource;

        /// <summary>
        ///     Mail server settings handed to the viewer for its e-mail menu.
        /// </summary>
        public Smtp SMTP { get; set; }

        #endregion
    }
}
