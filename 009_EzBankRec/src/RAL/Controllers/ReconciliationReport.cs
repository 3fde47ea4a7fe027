/*
 * Controller for the reconciliation report type: it passes its construction arguments to InitClass
 * and adds only disposal handling on top of ReportControllers.
 */
using System;
using System.Reflection;
using ECR.Common.Descriptor;
using EzBankRec.DataModel.Abstracts;
using EzBankRec.DataModel.Models;
using EvtaNex;
using EvtaNex.Logging;

namespace EzBankRec.RAL.Controllers
{
    public class ReconciliationReport : ReportControllers, IDisposable
    {
        private bool disposed;

        #region Constructor
        //
        //  Constructors
        //
        public ReconciliationReport(IConnection connClass, Reconciliation reconInfo, string reportName, CrystalReportTypes crystalReportType)
        {
            Logger.WriteLine(string.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // A failure in InitClass is logged under ".ctor" and rethrown, so no half-built
                // controller is returned.
                InitClass(connClass, reconInfo, reportName, crystalReportType);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }
        #endregion
        //
        //  IDisposable Implementation
        //
        #region IDisposable Members
        protected override void Dispose(bool disposing)
        {
            // Dispose(bool) only sets the flag; later calls return immediately.
            if (disposed)
            {
                return;
            }

            disposed = true;
        }
        //
        //  Use C# destructor syntax for finalization code.
        //
        ~ReconciliationReport()
        {
            // The finalizer calls Dispose(false), which reaches the same flag check.
            Dispose(false);
        }

        /// <summary>
        /// The explicit interface Dispose forwards to the base class's parameterless Dispose.
        /// </summary>
        void IDisposable.Dispose()
        {
            base.Dispose();
        }
        #endregion
    }
}
