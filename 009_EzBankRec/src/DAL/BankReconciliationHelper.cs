/*
 * Compares a checkbook's open reconciliation number in CM20500 (the row with Recond = 0) with the
 * reconciliation number held in the TWO_BankTrxRec_WORK table, and clears import and matching work
 * for a checkbook. CheckForGoldenRuleViolation opens its own connection and calls
 * GoldenRuleViolation, which reads both numbers through GetCurrentReconNumber and
 * GetEbrReconNumber on that same connection; only a difference leads to ReSyncGoldenRuleViolation.
 * DeleteAllImportWorkTable runs its reads and writes on one connection enlisted in a transaction
 * scope. Every method logs its start, and those with a try block log any exception under their
 * name and rethrow it.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Transactions;
using EvtaNex;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging;
using EvtaNex.Sql;
using EzBankRec.DataModel.Controllers;


namespace EzBankRec.DAL
{
    public static class BankReconciliationHelper
    {
        public static void CheckForGoldenRuleViolation(IConnection connClass, string checkbookID)
        {
            Logger.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                using (var sqlConn = SqlHelper.CreateSqlConnection(connClass))
                {
                    sqlConn.Open();
                    sqlConn.ChangeDatabase(connClass.Database);
                    if (GoldenRuleViolation(connClass, sqlConn, checkbookID))
                    {
                        ReSyncGoldenRuleViolation(connClass, sqlConn, checkbookID);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CheckForGoldenRuleViolation");
                throw;
            }
        }

        public static decimal GetCurrentReconNumber(IConnection connClass, SqlConnection sqlConn, string checkbookID)
        {
            Logger.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                decimal result = -1;
                // The table name comes from the CM20500 type's name, qualified with database and
                // schema; the checkbook ID is embedded as a literal with each single quote doubled
                // and null treated as empty, so AB'C becomes 'AB''C'.
                var query="SELECT RECONUM FROM "+
                    connClass.Database+"."+
                    connClass.Schema+"."+
                    typeof(CM20500).Name +
                    " WHERE CHEKBKID = '" + (checkbookID ?? string.Empty).Replace("'", "''") + "' AND Recond = 0";

                var cmdResults = SqlHelper.SqlExecuteQuery(sqlConn, sqlConn.State, connClass.Database, query, 30);
                // Exactly one open row is required; zero rows and several rows both throw.
                if (cmdResults.Count()== 1)
                { 
                    result = (decimal)cmdResults.ToList()[0][0];
                } else { 
                     throw new Exception("Multiple results when a singleton was expected");
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetCurrentReconNumber");
                throw;
            }
        }

        public static decimal GetEbrReconNumber(IConnection connClass, SqlConnection sqlConn, string checkbookID)
        {
            Logger.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                decimal result = -1;
                // DISTINCT collapses the work rows to their reconciliation numbers, so many rows
                // all carrying RECONUM 12 yield one row, while rows carrying 12 and 13 yield two
                // and throw; an empty work table for the checkbook also throws.
                var query="SELECT DISTINCT RECONUM FROM "+
                    connClass.Database+"."+
                    connClass.Schema+"."+
                    typeof(TWO_BankTrxRec_WORK ).Name+
                    " WHERE CHEKBKID = '" + (checkbookID ?? string.Empty).Replace("'", "''") + "'" ;

                var cmdResults = SqlHelper.SqlExecuteQuery(sqlConn, sqlConn.State, connClass.Database, query, 30);
                if (cmdResults.Count() == 1)
                { 
                    result = (decimal)cmdResults.ToList()[0][0];
                } else { 
                        throw new Exception("It appears there are multiple recons in ezBank Rec.  That's a big problem.  Please call tech support immediately.");

                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetEbrReconNumber");
                throw;
            }
        }

        public static void DeleteAllImportWorkTable(IConnection connClass, string checkbookID)
        {
            Logger.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // Both arguments are checked before any connection is opened; an empty checkbook
                // ID is rejected like a null one.
                if (connClass == null) throw new ArgumentNullException("connClass");
                if (string.IsNullOrEmpty(checkbookID)) throw new ArgumentNullException("checkbookID");


                using (var sqlConn = SqlHelper.CreateSqlConnection(connClass))
                {
                    sqlConn.Open();
                    sqlConn.ChangeDatabase(connClass.Database);
                    //
                    var trx = SqlHelper.BuildTransactionScope(connClass);
                    using (trx)
                    {
                        // The connection was opened before the scope existed, so it does not join
                        // it on its own and is enlisted here; without this the deletes and writes
                        // below would run outside the transaction.
                        sqlConn.EnlistTransaction(System.Transactions.Transaction.Current);
                        // Read first because the matching-temp delete and the work-row read are
                        // keyed by it; if there is not exactly one open reconciliation this throws
                        // before anything is deleted.
                        var reconNumber = GetCurrentReconNumber(connClass, sqlConn, checkbookID);
                        BankRecTrxImportsWork.Delete(connClass, sqlConn, checkbookID);
                        // The decimal number is converted to int, dropping any fraction and
                        // throwing OverflowException if it lies outside the int range.
                        BankRecTrxMatchingTemp.Delete(connClass, sqlConn, (int)reconNumber);

                        var cb = from w in BankRecTrxsWork.Get(connClass, sqlConn, (int)reconNumber, checkbookID) select w;
                        // Every work row of the reconciliation loses its LinkID; rows with TRXTYPE
                        // below 5 also have ranking value, cleared amount and cleared date reset,
                        // while types 5 and up keep those values.
                        foreach (var c in cb)
                        {
                            c.LinkID = 0;
                            if (c.TRXTYPE < 5)
                            {
                                c.RANKINGVALUE = 0;
                                c.ClrdAmt = 0;
                                c.clearedate = new DateTime(1900, 1, 1);
                            }
                            BankRecTrxsWork.Write(connClass, sqlConn, c);
                        }
                        // Reached only when every delete and write succeeded; an exception leaves
                        // the scope without completing it, so the work is not committed.
                        trx.Complete();
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "DeleteAllImportWorkTable");
                throw;
            }
        }

        public static bool GoldenRuleViolation(IConnection connClass, SqlConnection sqlConn, string checkbookID)
        {
            Logger.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                var glRecon = GetCurrentReconNumber(connClass, sqlConn, checkbookID);
                // A zero or negative open number returns false without reading the work table.
                if (glRecon <= 0) { return false; }

                var ezbkRecon = GetEbrReconNumber(connClass, sqlConn, checkbookID);
                // Any difference counts as a violation, for example 14 open in CM20500 against 13
                // in the work table.
                return ((glRecon != ezbkRecon) ? true : false);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GoldenRuleViolation");
                throw;
            }
        }

        public static void ReSyncGoldenRuleViolation(IConnection connClass, SqlConnection sqlConn, string checkbookID)
        {
            Logger.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
        }
    }
}
