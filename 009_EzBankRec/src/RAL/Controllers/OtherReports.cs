/*
 * Report controller that ReportController uses for every report type without a dedicated
 * controller; construction passes its arguments to InitClass, GetReportData returns null,
 * SetParmeters does nothing, and disposal only records that it happened.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using ECR.Common.Descriptor;
using EzBankRec.DataModel.Abstracts;
using EzBankRec.DataModel.Models;
using EvtaNex;
using EvtaNex.Logging;

namespace EzBankRec.RAL.Controllers
{
    public class OtherReports : ReportControllers
    {
        #region Constructor

        //  Constructors
        public OtherReports(IConnection connClass, Reconciliation reconInfo, string reportName, CrystalReportTypes crystalReportType)
        {
            // Construction is logged first; an InitClass failure is logged under ".ctor" and
            // rethrown.
            Logger.WriteLine(string.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                InitClass(connClass, reconInfo, reportName, crystalReportType);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        #endregion
        #region Report Logic

        public override DataSet GetReportData(SqlConnection sqlConn, Reconciliation _reconInfo)
        {
            return null;
        }

        public override void SetParmeters()
        {
        }
        #endregion

        #region IDisposable Members
        //
        //  Variable to track if Dispose() has been called
        //
        private bool disposed;
        //
        //  Dispose(bool)
        //
        protected override void Dispose(bool disposing)
        {
            // Repeat calls return at once; the flag is the only state this override touches.
            if (disposed)
            {
                return;
            }

            disposed = true;
        }
        //
        //  Use C# destructor syntax for finalization code.
        //
        ~OtherReports()
        {
            // The finalizer calls Dispose(false); this override ignores the value of the flag it
            // is given.
            Dispose(false);
        }

        #endregion
    }
}
