/*
 * Deletes one bank reconciliation for a checkbook as a single transaction. The links filed under
 * the recon number go first. Then the GP-side and bank-import work rows for the checkbook are
 * removed, and the link IDs they carried are collected before each delete. Those collected links
 * are deleted next, and finally the matching reconciliation master row. The constructor validates
 * its inputs and opens one SQL connection, which every step reuses after CheckSqlConnection
 * reopens it if needed. The instance owns that connection and the connection object passed in, and
 * disposes both.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Transactions;
using System.Reflection;

using EvtaNex.Common.Descriptor;
using EvtaNex.Logging;
using EvtaNex.Shared;

using  EvtaNex.Sql;
using EzBankRec.DataModel.Controllers;

namespace EzBankRec.BAL
{
    public class DeleteRecon : IDisposable
    {
        #region Fields

        private bool disposed;
        private decimal _reconNumber;
        private string _checkbookID;

        private readonly EvtaNex.IConnection _connClass;
        private System.Data.SqlClient.SqlConnection _sqlConn;

        [System.ComponentModel.Description("As records are removed from the bank side and the GP side, this list gets updated so all links can be deleted despite the recon number in the link table.")]
        private List<int> _applicableLinkIDs;

        #endregion


        /// <summary>
        /// Rejects a null connection, an empty checkbook ID and a recon number of zero or less. Any
        /// failure, including one while opening the connection, is logged and rethrown, so no
        /// half-built instance reaches the caller.
        /// </summary>
        public DeleteRecon(EvtaNex.IConnection connClass, string checkbookID, decimal reconNumber)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                if (connClass == null)
                    throw new ArgumentNullException("connClass");

                if (string.IsNullOrEmpty(checkbookID))
                    throw new ArgumentNullException("checkbookID");


                if (reconNumber <= 0)
                    throw new ArgumentOutOfRangeException("reconNumber", string.Format("{0}: {1}", ECR.Common.Descriptor.Messages.ExceptionInvalidReconNumber, reconNumber));


                _reconNumber = reconNumber;
                _checkbookID = checkbookID;
                _connClass = connClass;
                _applicableLinkIDs = new List<int>();
                _sqlConn = SqlHelper.CreateSqlConnection(_connClass, _connClass.Database, true, false);
                // Opens the connection and selects the configured database before Delete runs.
                CheckSqlConnection();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        /// <summary>
        /// Runs the steps in a fixed order. The link IDs must be gathered from the work rows before
        /// those rows are deleted, and they must be deleted only after both sides have contributed
        /// theirs.
        /// </summary>
        public void Delete()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // Complete is reached only if all steps return. An exception leaves the scope
                // uncompleted, so disposing it rolls back every delete made so far. Keep new steps
                // inside this block.
                using (var tsOptions = SqlHelper.BuildTransactionScope(_connClass, TimeSpan.FromSeconds(_connClass.TimeOut)))
                {
                    // Removes the links filed under this recon number before the work rows are
                    // touched.
                    DeleteLinkRecords();
                    DeleteGPBankRecords();
                    DeleteBankImportRecords();
                    // The removed records' links go too, under any recon number not another checkbook's.
                    _applicableLinkIDs.ForEach(l => BankRecTrxMatchingTemp.DeleteLinkID(_connClass, _sqlConn, l, _checkbookID));
                    // Runs last, after all rows and links for the recon are gone.
                    UpdateGPReconRecord();

                    tsOptions.Complete();
                }
                
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "Delete");
                throw;
            }
        }


        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }


        /// <summary>
        /// Merges IDs without duplicates, so each link is deleted only once. For example, a list of
        /// [3, 5] merged with [5, 7] becomes [3, 5, 7].
        /// </summary>
        private void AddLinks(List<int> links)
        {
            foreach (int i in links)
                if (!_applicableLinkIDs.Contains(i))
                    _applicableLinkIDs.Add(i);
        }


        /// <summary>
        /// Either returns true or throws, so the if checks in the delete steps always take their
        /// body. The database is reselected on every call.
        /// </summary>
        private bool CheckSqlConnection()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                if (_sqlConn == null)
                    throw new ApplicationException("SQLConnection is null.");

                if (_sqlConn.State != System.Data.ConnectionState.Open)
                    _sqlConn.Open();

                _sqlConn.ChangeDatabase(_connClass.Database);

                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CheckSqlConnection");
                throw;
            }
        }

        /// <summary>
        /// Filters by checkbook ID alone, since the recon number is not passed. Returns whatever
        /// the Delete call returns.
        /// </summary>
        private int DeleteGPBankRecords()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                int id = 0;

                if (CheckSqlConnection())
                {
                    // Read before the delete below, while the rows still exist to supply their
                    // link IDs.
                    var ids = BankRecTrxsWork.GetLinkIDs(_connClass, _sqlConn, _checkbookID).ToList();
                    AddLinks(ids);
                    id = BankRecTrxsWork.Delete(_connClass, _sqlConn, _checkbookID, true);
                }

                return id;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "DeleteGPBankRecords");
                throw;
            }
        }

        /// <summary>
        /// Mirrors DeleteGPBankRecords for the imported bank rows: the link IDs are collected
        /// first, then the rows for the checkbook are deleted.
        /// </summary>
        private int DeleteBankImportRecords()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                int id = 0;
                if (CheckSqlConnection())
                {
                    var ids = BankRecTrxImportsWork.GetLinkIDs(_connClass, _sqlConn, _checkbookID).ToList();

                    AddLinks(ids);
                    id = BankRecTrxImportsWork.Delete(_connClass, _sqlConn, _checkbookID, true);
                }

                return id;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "DeleteBankImportRecords");
                throw;
            }
        }

        /// <summary>
        /// Keyed only by recon number, not checkbook. The cast to int drops any fraction, so a
        /// recon number of 12.7 is sent as 12.
        /// </summary>
        private int DeleteLinkRecords()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                int id = 0;

                if (CheckSqlConnection())
                {
                    id = BankRecTrxMatchingTemp.Delete(_connClass, _sqlConn, (int)_reconNumber, true);
                }

                return id;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "DeleteLinkRecords");
                throw;
            }
        }

        /// <summary>
        /// Deletes the master row rather than changing it, and only if one of the rows fetched for
        /// this checkbook and recon has Recond equal to 0.
        /// </summary>
        private void UpdateGPReconRecord()
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                CM20500 cm20500Payload = null;
                var reconRecord = CMReconciliationMaster.Get(_connClass, _sqlConn, _checkbookID, _reconNumber);

                // If several rows match, the last one enumerated wins. If none match, the payload
                // stays null and nothing is deleted.
                reconRecord.Where(r => r.Recond == 0).ForEach(r=> cm20500Payload = r);

                if (cm20500Payload != null)
                    CMReconciliationMaster.Delete(_connClass, _sqlConn, cm20500Payload);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "UpdateGPReconRecord");
                throw;
            }
        }




        #region Implement IDisposable

        /// <summary>
        /// Public implementation of Dispose pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls harmless.
            if (disposed)
                return;

            if (disposing)
            {
                _sqlConn?.Close();
                _sqlConn?.Dispose();
                // Also disposes the connection object handed to the constructor, so the caller
                // must not use it after this instance is disposed.
                _connClass?.Dispose();
            }

            disposed = true;
        }

        /// <summary>
        /// Passes false so the finalizer touches no managed objects, leaving the connection to its
        /// own cleanup.
        /// </summary>
        ~DeleteRecon()
        {
            Dispose(false);
        }

        #endregion
    }


}
