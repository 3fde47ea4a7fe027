/*
 * Clears a checkbook's reconciliation working data and announces reconciliation and snapshot
 * removal through two static events. A checkbook ID is first resolved to a process ID by
 * GetProcessID; the Guid overload of RemoveRelatedData then deletes that process's rows from five
 * tables inside one transaction scope and raises SnapShot_Removed. The constructor raises
 * CheckBook_Reconciled, validates its arguments, initializes the connection and stores the
 * resolved process ID. Every public member logs its entry, and any exception is logged and
 * rethrown unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Transactions;
using EvtaNex.Data;
using EvtaNex.Logging;
using EvtaNex.Sql;

namespace EzBankRec.DataModel.Models
{
    public class ReconciliationHandler : IDisposable
    {
        #region Privates...
        private EvtaNex.IConnection _connClass;
        private string _checkBookID;

        /// <summary>
        /// Guid.Empty here means no matching transaction row was found for the checkbook.
        /// </summary>
        private Guid processID;


        #region IDisposable Support...
        // Flag: Has Dispose already been called?
        private bool disposed = false;


        #endregion




        #endregion

        #region Events...
        /// <summary>
        /// Static, so subscribers receive events raised by every instance and by the static methods
        /// alike.
        /// </summary>
        public static event EventHandler<SnapShotRemovedEventArgs> SnapShot_Removed;
        public static event EventHandler<CheckbookReconciledEventArgs> CheckBook_Reconciled;
        #endregion


        #region Construction and Destruction...
        public ReconciliationHandler(EvtaNex.IConnection connClass, string checkBookID)
        {
            Logger.WriteLine(Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);


            try
            {
                // Raised before the argument checks, so subscribers are notified even when the
                // constructor then throws.
                CheckBook_Reconciled?.Invoke(this, new CheckbookReconciledEventArgs { CheckbookID = checkBookID });

                if (connClass == null) throw new ArgumentNullException(nameof(connClass));
                // An empty string is rejected the same way as null.
                if (string.IsNullOrEmpty(checkBookID)) throw new ArgumentNullException("checkBook");
                _checkBookID = checkBookID.Trim();

                _connClass = connClass;
                _connClass.Init(false, false);
                // The untrimmed ID is passed here, which still matches because GetProcessID trims
                // and upper-cases both sides.
                processID = ReconciliationHandler.GetProcessID(connClass, checkBookID);



                if (processID == default(Guid)) return;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex, ".ctor");
                // The bare throw keeps the original stack trace after logging.
                throw;
            }
        }

        // For setup by non instance based classes...
        public static void SetupReconcileEvent(object sender, string checkBookID)
        {
            Logger.WriteLine(Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // The sender is whatever the caller passes, since there is no instance here.
                CheckBook_Reconciled?.Invoke(sender, new CheckbookReconciledEventArgs { CheckbookID = checkBookID });
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex, nameof(SetupReconcileEvent));
                throw;
            }
        }


        // For Setup when not instance based...
        public static void RemoveRelatedData(EvtaNex.IConnection connClass, string checkBookID)
        {
            Logger.WriteLine(Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                Guid processID = ReconciliationHandler.GetProcessID(connClass, checkBookID);
                // When no row matches the checkbook, nothing is deleted and SnapShot_Removed is
                // not raised.
                if (processID != default(Guid)) ReconciliationHandler.RemoveRelatedData(connClass, processID);
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex, nameof(RemoveRelatedData));
                throw;
            }

        }

        // For Setup when not instance based...
        public static void RemoveRelatedData(EvtaNex.IConnection connClass, Guid processID)
        {
            Logger.WriteLine(Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // An empty ID skips the deletes, but SnapShot_Removed below still fires.
                if (processID != default(Guid))
                {
                    using (SqlConnection conn = SqlHelper.CreateSqlConnection(connClass, true, false))
                    {
                        // The deletes run inside this scope; they are committed only if Complete
                        // is reached, and an exception before it rolls back the enlisted work on
                        // dispose.
                        TransactionScope scope = SqlHelper.BuildTransactionScope(connClass);
                        using (scope)
                        {
                            EzBankRec.DataModel.Controllers.EbrAdjustmentsApplieds.Delete(connClass, conn, processID);
                            EzBankRec.DataModel.Controllers.EbrRulesApplieds.Delete(connClass, conn, processID);
                            EzBankRec.DataModel.Controllers.EbrCurrentRules.Delete(connClass, conn, processID);
                            EzBankRec.DataModel.Controllers.EbrBankTransactionsSnapShot.Delete(connClass, conn, processID);
                            EzBankRec.DataModel.Controllers.EbrBankTransactionsWork.Delete(connClass, conn, processID);

                            // Reached only when all five deletes returned without throwing.
                            scope.Complete();

                        }
                    }
                }

                // The sender is a fresh object rather than any handler instance.
                SnapShot_Removed?.Invoke(new object(), new SnapShotRemovedEventArgs { ProcessID = processID });
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex, nameof(RemoveRelatedData));
                throw;
            }

        }






        #region IDisposable Support...
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return here. Disposal only sets the flag; the stored connection
            // object is not touched.
            if (disposed) return;

            disposed = true;
        }


        ~ReconciliationHandler()
        {
            // The finalizer passes false and reaches the same flag-only logic.
            Dispose(false);
        }
        #endregion
        #endregion





        #region HelperMethods...
        /// <summary>
        /// Returns the ProcessID of one matching SelreRioBankTransactions row, or Guid.Empty when
        /// none match. Matching ignores case and surrounding spaces, so " chk01" matches "CHK01".
        /// </summary>
        private static Guid GetProcessID(EvtaNex.IConnection connClass, string checkbookID)
        {
            Logger.WriteLine(Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                Guid localProcessID = new Guid();

                using (SqlConnection conn = SqlHelper.CreateSqlConnection(connClass, true, false))
                {
                    using (var dc = new Controllers.CompanyDataClassesDataContext(conn))
                    {
                        // Runs a count query first and a second query to fetch the row, so there
                        // are two round trips when a match exists.
                        if (dc.SelreRioBankTransactions.Where(r => r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim()).Count() > 0)
                        {
                            // With several matching rows, Take(1) without ordering means which
                            // row's ProcessID is returned is not determined by this code.
                            localProcessID = dc.SelreRioBankTransactions.Where(r => r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim()).Take(1).SingleOrDefault().ProcessID;
                        }
                    }
                }

                return localProcessID;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.Logger.WriteLineException(ex, nameof(GetProcessID));
                throw;
            }
        }


        #endregion



    }
}
