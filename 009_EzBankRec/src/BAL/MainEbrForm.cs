/*
 * Runs a bank reconciliation session for one checkbook over a single SQL connection that is opened
 * in the constructor and closed on dispose. ChangeCheckbookID switches the current checkbook,
 * refuses one whose recon is in progress, and reserves it with the date 1900-01-01.
 * ReserveBankRecon reserves with a real cutoff date and then runs CleanUpOldData. Cleanup gathers
 * candidate recon numbers, keeps those that are closed or have no recon record, and inside one
 * transaction scope unlinks their matching rows and deletes their GP work rows. Each call makes
 * its own DataManager over the shared connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.DAL;
using EzBankRec.DataModel.Models;
using EvtaNex;
using EvtaNex.Common.Descriptor;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Sql;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace EzBankRec.BAL
{
    public class MainEbrForm : IDisposable
    {
        /// <summary>
        /// The current checkbook, set by the constructor and ChangeCheckbookID;
        /// RemoveGoldenRuleGPTrx reads it when deleting work rows of removed links.
        /// </summary>
        private string _checkbookID;
        private readonly IConnection _connClass;
        /// <summary>
        /// Created once in the constructor and passed to every DataManager; only Dispose closes it.
        /// </summary>
        private SqlConnection _sqlConn;
        /// <summary>
        /// Recon number that ChangeCheckbookID looked up, or zero when the lookup raised
        /// DataSetEmptyException.
        /// </summary>
        private decimal _reconNumber;

        #region Constructors
        /// <summary>
        /// A null connection, or a null or empty checkbook ID, throws ArgumentNullException; every
        /// failure is logged and rethrown unchanged.
        /// </summary>
        public MainEbrForm(IConnection connClass, string checkbookID)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (connClass == null) throw new ArgumentNullException(nameof(connClass));
                if (String.IsNullOrEmpty(checkbookID)) throw new ArgumentNullException(nameof(checkbookID));
                _checkbookID = checkbookID;
                _connClass = connClass;
               _sqlConn = SqlHelper.CreateSqlConnection(_connClass, _connClass.Database);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The field is overwritten before any check, so the new checkbook ID stays current even if
        /// the in-progress check throws.
        /// </summary>
        public Reconciliation ChangeCheckbookID(string checkbookID)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (string.IsNullOrEmpty(checkbookID)) throw new ArgumentNullException(nameof(checkbookID));
                _checkbookID = checkbookID;
                using (var dm = new DataManager(_connClass, _sqlConn))
                {
                    try
                    {
                        // If this call throws, the catch below sets _reconNumber to zero and
                        // checks that number.
                        _reconNumber = dm.GetCheckBookRecon(_checkbookID);
                        // Throws before anything is reserved, so an in-progress recon is left
                        // untouched.
                        if (dm.ReconIsInProgress(_checkbookID, _reconNumber))
                            throw new Exception(ECR.Common.Descriptor.Messages.ExceptionReconInProgress);
                        // Read before ReserveRecon, so the returned info is the state before this
                        // reservation; the reservation's own result is discarded.
                        var r = dm.GetReconInfo(_checkbookID);
                        dm.ReserveRecon(_checkbookID, new DateTime(1900, 01, 01));

                        return r;
                    }
                    catch (DataSetEmptyException)
                    {
                        _reconNumber = 0;
                        if (dm.ReconIsInProgress(_checkbookID, _reconNumber))
                            throw new Exception(ECR.Common.Descriptor.Messages.ExceptionReconInProgress);
                        var r = dm.GetReconInfo(_checkbookID);
                        dm.ReserveRecon(_checkbookID, new DateTime(1900, 01, 01));
                        return r;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "ChangeCheckbookID");
                throw;
            }
        }

        /// <summary>
        /// Returns the first record for the current checkbook and the given number; when none
        /// exists, First throws and the error is logged by both catch blocks before it reaches the
        /// caller.
        /// </summary>
        public virtual CM20500 GetReconRecord(decimal reconNumber)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                using (var dm = new DataManager(_connClass, _sqlConn))
                {
                    try
                    {
                        return dm.GetCheckBookRecon(_checkbookID, reconNumber).ToList().First();
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineException(ex, "GetReconRecord");
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetReconRecord");
                throw;
            }
        }

        /// <summary>
        /// Reserve the checkbook ID for use by the main-reconciliation user.
        /// </summary>
        /// <param name="checkbookID"></param>
        /// <param name="cutoffDate"></param> 
        /// <returns></returns>
        public virtual Reconciliation ReserveBankRecon(string checkbookID, DateTime cutoffDate)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                using (var dm = new DataManager(_connClass, _sqlConn))
                {
                    Reconciliation retRecord;
                    // This first reservation only supplies the recon number that cleanup checks.
                    retRecord = dm.ReserveRecon(checkbookID, cutoffDate);

                    // CleanUpOldData returns false when that recon number was closed or missing,
                    // and its data was then cleared. In that case the recon is reserved again and
                    // the second result is returned.
                    if (!CleanUpOldData(checkbookID, retRecord.ReconNumber))
                    {
                        retRecord = dm.ReserveRecon(checkbookID, cutoffDate);
                    }

                    return retRecord;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "ReserveBankRecon");
                throw;
            }
        }

        #endregion
        #region Cleanup old data
        /// <summary>
        /// Returns true only when reconNumber is neither marked reconciled nor missing from the
        /// recon table.
        /// </summary>
        public bool CleanUpOldData(string checkbookID, decimal reconNumber)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var retVal = false;
                // Every delete and rewrite below happens inside this scope. If any step throws
                // before Complete, the whole cleanup is rolled back. The DataManager's connection
                // is closed after the scope ends: Mono refuses to close it inside a completed scope.
                using (var dm = new DataManager(_connClass, _sqlConn))
                {
                    using (var scope = SqlHelper.BuildTransactionScope(_connClass))
                    {
                        try
                        {
                            var reconNumbers = dm.GetGPBankTrxsReconNumbers(checkbookID).ToList();
                            var tmp = dm.GetTrxMatchingTemp().ToList();
                            // The given number goes first; Except drops repeats, so each number is
                            // checked once. Example: reconNumber 5, GP numbers [3,5], temp numbers
                            // [3,7] gives [5,3,7].
                            var list = new List<decimal>() { reconNumber };
                            list.AddRange(reconNumbers.Except(list));
                            list.AddRange(tmp.Except(list));

                            var closedRecons = (List<Tuple<string, decimal>>) GetListOfClosedRecons(dm, list);

                            // A missing recon is listed as closed too, so it also leaves retVal
                            // false.
                            if (!closedRecons.Select(r => r.Item2).Contains(reconNumber))
                            {
                                retVal = true;
                            }

                            // Links are removed before GP rows because the GP step needs to know
                            // which links were actually deleted.
                            var linksRemoved = RemoveGoldenRuleLinks(dm, closedRecons);
                            RemoveGoldenRuleGPTrx(dm, closedRecons, linksRemoved);

                            // Reached only after both removal steps succeed.
                            scope.Complete();
                            return retVal;
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteLineException(ex, "CleanUpOldData");
                            throw;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CleanUpOldData");
                throw;
            }
        }
        /// <summary>
        /// Deletes GP work rows first by each closed recon number, then by the GP sequence number
        /// of each deleted link.
        /// </summary>
        private List<Tuple<string, decimal>> RemoveGoldenRuleGPTrx(DataManager dm, List<Tuple<string, decimal>> closedRecons,List<TWO_BankTrxMatching_TEMP> linksRemoved)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var retRecord = new List<Tuple<string, decimal>>();

                closedRecons.ForEach(r => DeleteGPTrxsWorkRecord(dm,r));
                // Null entries are the links that DeleteLinkRecord kept. The GP sequence number of
                // each deleted link is the CM record number of its GP work rows.
                linksRemoved.Where(r => r != null).ToList().ForEach(r => dm.DeleteGPTrxsWork(_checkbookID, r.GPSequenceNumber));

                return retRecord;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "RemoveGoldenRuleGPTrx");
                throw;
            }
        }

        /// <summary>
        /// Deletes GP work rows for a bare recon number, logging and rethrowing failures.
        /// </summary>
        private void DeleteGPTrxsWorkRecord(DataManager dm, decimal reconNumber)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                    dm.DeleteGPTrxsWork(reconNumber);
            }
            catch(Exception ex)
            {
                Logger.WriteLineException(ex, "DeleteGPTrxsWorkRecord");
                throw;
            }
        }

        /// <summary>
        /// Uses only the recon number in Item2; the checkbook in Item1 plays no part in the delete.
        /// </summary>
        private void DeleteGPTrxsWorkRecord(DataManager dm, Tuple<string, decimal> chkBk_cmRecon)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                    dm.DeleteGPTrxsWork(chkBk_cmRecon.Item2);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "DeleteGPTrxsWorkRecord");
                throw;
            }
        }

        /// <summary>
        /// Collects DeleteLinkRecord's result for every temp matching row of every closed recon,
        /// nulls included. Item1 is passed as the checkbook, so an entry for a missing recon passes
        /// "MISSING_RECONUM".
        /// </summary>
        private List<TWO_BankTrxMatching_TEMP> RemoveGoldenRuleLinks(DataManager dm, IList<Tuple<string, decimal>> closedRecons)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var removedLinks = new List<TWO_BankTrxMatching_TEMP>();
                foreach (var reconNumber in closedRecons)
                {
                    dm.GetTrxMatchingTemp(reconNumber.Item2).ToList().ForEach(r => removedLinks.Add(DeleteLinkRecord(dm, reconNumber.Item1, r)));
                }

                return removedLinks;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "RemoveGoldenRuleLinks");
                throw;
            }
        }

        /// <summary>
        /// Resets and rewrites the GP and bank work rows of this link that belong to checkbookID.
        /// Rows of another checkbook stay unchanged but keep the link from being deleted. Returns
        /// the record when it was deleted, otherwise null. A link with no work rows at all still
        /// counts as fully matched and is deleted.
        /// </summary>
        private TWO_BankTrxMatching_TEMP DeleteLinkRecord(DataManager dm, string checkbookID, TWO_BankTrxMatching_TEMP record)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var allCheckbookIDMatch = true;
                foreach (var r in dm.GetGPBankTrxsWork(checkbookID, record.GPSequenceNumber, record.LinkID).ToList())
                {
                    // Ordinal comparison, so checkbook IDs that differ only in case count as
                    // different.
                    if (EvtaNex.Shared.Common.CompareStrings(r.CHEKBKID, checkbookID, CompareMethodTypes.Ordinal))
                    {
                        Linking.ResetGPLinkFields(r);
                        dm.WriteGPTrxsRecWork(r);
                    }
                    else
                    {
                        allCheckbookIDMatch = false;
                    }
                }

                foreach (var r in dm.GetBankImportsWorkByLink(checkbookID, record.BankSequenceNumber, record.LinkID).ToList())
                {
                    if (EvtaNex.Shared.Common.CompareStrings(r.CHEKBKID, checkbookID, CompareMethodTypes.Ordinal))
                    {
                        Linking.ResetBankLinkFields(r);
                        dm.WriteBankImportsWork(r);
                    }
                    else
                    {
                        allCheckbookIDMatch = false;
                    }
                }

                if (allCheckbookIDMatch)
                {
                    dm.DeleteTrxMatchingTemp(record);
                    return record;
                }

                return null;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "DeleteLinkRecord");
                throw;
            }
        }

        #endregion
        /// <summary>
        /// For each number, adds one (checkbook, recon) pair per record whose Recond is 1. A number
        /// with no record at all is added with "MISSING_RECONUM" so it is treated as closed.
        /// Records are looked up by number alone, so a number reconciled on two checkbooks yields
        /// two pairs. Example: [5,7] where 5 has one record with Recond 1 and 7 has none gives
        /// [(its checkbook,5), ("MISSING_RECONUM",7)].
        /// </summary>
        private static IList<Tuple<string, decimal>> GetListOfClosedRecons(DataManager dm, IList<decimal> checkIfClosed)
        {
            var closedRecons = new List<Tuple<string, decimal>>();
            foreach (var reconNumber in checkIfClosed)
            {
                var noRecond = true;
                foreach (var r in dm.GetCheckBookRecon(reconNumber))
                {
                    if (r.Recond == 1)
                    {
                        closedRecons.Add(new Tuple<string, decimal>(r.CHEKBKID, r.RECONUM));
                    }

                    noRecond = false;
                }

                // Open records only clear the flag, so a number whose records all have Recond
                // other than 1 adds nothing.
                if (noRecond) closedRecons.Add(new Tuple<string, decimal>("MISSING_RECONUM", reconNumber));
            }

            return closedRecons;
        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        #region IDisposable

        /// <summary>
        /// Makes repeated Dispose calls do nothing after the first.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// The finalizer is suppressed because the connection has just been released here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path touches the connection; from the finalizer, the managed
        /// SqlConnection is not used, it only marks the object disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed) return;
            if (disposing)
            {
                _sqlConn?.Close();
                _sqlConn?.Dispose();
            }

            disposed = true;

        }
        /// <summary>
        /// Calls Dispose(false), which only sets the flag.
        /// </summary>
        ~MainEbrForm() 
        {
            Dispose(false);
        }
        #endregion
    }
}
