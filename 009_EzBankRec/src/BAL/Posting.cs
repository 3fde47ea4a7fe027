/*
 * Posts a bank reconciliation for one checkbook. The constructor loads the checkbook's active
 * reconciliation record (CM20500), and later steps take their RECONUM and CHEKBKID filters from
 * it. PostTrxRecRecords updates matching CM20200 rows, writes CM20501 adjustment rows, copies
 * cleared work rows into TWO_BankTrxRec_HIST under a new version number, and then empties the work
 * rows. PostTrxImportsRecords does the same copy-then-delete for import rows. The history moves
 * and the CM20200 update build their SQL text at run time from the column lists the database
 * reports, and run it on the caller's SqlConnection. Each posting step logs its start, and it logs
 * and rethrows any exception, so a failure stops the sequence at that step.
 */
namespace EzBankRec.BAL;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using DataModel.Controllers;
using EvtaNex;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Sql;

/// <summary>
/// Holds the checkbook, a connection object and the active reconciliation record for one posting
/// run. The public Post methods call private steps in a fixed order, and those steps share the
/// record loaded at construction.
/// </summary>
public class Posting : IDisposable
{
    /// <summary>
    /// Checkbook ID given by the caller. Work-table reads, adjustment lookups and import deletes
    /// filter on it, while the SQL WHERE clauses use _activeReconRecord.CHEKBKID instead.
    /// </summary>
    private readonly string _checkBookID;
    /// <summary>
    /// The object returned by Clone on the caller's connection. It supplies Database, Schema and
    /// TimeOut for every generated statement, and it is passed to each data helper.
    /// </summary>
    private readonly Connection _connection;
    /// <summary>
    /// The connection given at construction. Only GetActiveRecon uses it; every other step uses the
    /// SqlConnection passed to the public method.
    /// </summary>
    private readonly SqlConnection _sqlConnection;

    /// <summary>
    /// The reconciliation record for the checkbook, set once in the constructor. Every step reads
    /// RECONUM from it, and the SQL filters read CHEKBKID from it.
    /// </summary>
    private CM20500 _activeReconRecord;

    /// <summary>
    /// Set by Dispose(bool) so that a repeated call returns early.
    /// </summary>
    private bool disposed;

    /// <summary>
    /// Checks the arguments in this order: checkbook, connection, SqlConnection. An empty checkbook
    /// string also throws ArgumentNullException. It then loads the active reconciliation record, so
    /// a Posting only exists once that lookup has run.
    /// </summary>
    public Posting(IConnection connClass, SqlConnection sqlConn, string checkBookID)
    {
        if (string.IsNullOrEmpty(checkBookID))
        {
            throw new ArgumentNullException(nameof(checkBookID));
        }

        if (connClass == null)
        {
            throw new ArgumentNullException(nameof(connClass));
        }

        if (sqlConn == null)
        {
            throw new ArgumentNullException(nameof(sqlConn));
        }

        _sqlConnection = sqlConn;

        // The double cast requires connClass to be a Connection at run time; any other IConnection
        // implementation throws InvalidCastException here.
        _connection = (Connection)((Connection)connClass).Clone();

        _checkBookID = checkBookID;

        // Runs last because GetActiveRecon needs both _connection and _sqlConnection to be
        // assigned.
        GetActiveRecon(_checkBookID);
    }

    /// <summary>
    /// The chained constructor runs all validation and the recon lookup first, so the
    /// start-of-method log line is written only after those succeed.
    /// </summary>
    public Posting(IConnection connClass, SqlConnection sqlConn, string checkBookID, CancellationToken cancellationToken)
        : this(connClass, sqlConn, checkBookID)
    {
        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
    }

    /// <summary>
    /// Deletes the BankRecTrxMatchingTemp rows for the active RECONUM. The cast to int assumes
    /// RECONUM fits in an int.
    /// </summary>
    public void ClearLinkRecords(SqlConnection sqlConn)
    {
        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            BankRecTrxMatchingTemp.Delete(_connection, sqlConn, (int)_activeReconRecord.RECONUM);
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(ClearLinkRecords));

            throw;
        }

    }

    /// <summary>
    /// Runs the posting of reconciliation transactions as one ordered sequence on sqlConn. The
    /// noteIndexes queue must hold at least one value for each work row with TRXTYPE 101 or higher,
    /// because CreateAdjustments dequeues one per row.
    /// </summary>
    public int PostTrxRecRecords(SqlConnection sqlConn, Queue<decimal> noteIndexes)
    {
        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            int noteDateIndex = default;

            // Runs first, while the work rows still exist. It copies cleared amounts onto the
            // existing CM20200 rows with TRXTYPE below 101.
            UpdateGPCM20200Records(sqlConn);

            // Handles the work rows with TRXTYPE 101 and above, which complement the rows updated
            // above. It writes them as new CM20501 adjustment rows.
            CreateAdjustments(sqlConn, noteIndexes);

            // Must run before DeletePostedRecords, because the history insert selects the work
            // rows with ClrdAmt != 0 that the next call deletes.
            MoveTrxRecToHistory(sqlConn);

            DeletePostedRecords(sqlConn);

            // Removes the remaining ClrdAmt = 0 rows. Together with the previous call, this clears
            // every work row for this RECONUM and checkbook.
            DeleteUnPostedRecords(sqlConn);

            // noteDateIndex is never reassigned after its declaration, so the method returns
            // default(int).
            return noteDateIndex;
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(PostTrxRecRecords));

            throw;
        }

    }

    /// <summary>
    /// Copies import work rows for the checkbook into history, then deletes the import work rows.
    /// Both deletes run only after the copy succeeds.
    /// </summary>
    public void PostTrxImportsRecords(SqlConnection sqlConn)
    {
        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            MoveTrxImportsToHistory(sqlConn);

            // The two deletes differ only in the last argument passed to
            // BankRecTrxImportsWork.Delete: 1 here and 0 in the next call.
            DeleteClearedImportRecords(sqlConn);

            DeleteUnclearedImportRecords(sqlConn);
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(PostTrxImportsRecords));

            throw;
        }
    }

    /// <summary>
    /// The true argument makes any call to this method a compile-time error, so the body can only
    /// be reached through reflection.
    /// </summary>
    [Obsolete("moved to posttohisttables()", true)]
    public void PostToOpenTables(SqlConnection sqlConn)
    {
        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            DeleteUnclearedImportRecords(sqlConn);
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(PostToOpenTables));

            throw;
        }
    }

    /// <summary>
    /// For each work row with TRXTYPE 101 or higher, writes one CM20501 row that uses the
    /// functional currency. The method stops with ApplicationException if CM20200 already holds a
    /// transaction with the same number, date and amount.
    /// </summary>
    private void CreateAdjustments(SqlConnection sqlConn, Queue<decimal> noteIndexes)
    {
        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
        try
        {
            // Distribution sequence numbers start at 16384 and rise by 16384 for each adjustment.
            // Three adjustments get 16384, 32768 and 49152.
            int dstsqnum = 0x4000;
            string curdatestr = String.Empty;
            MC40000 curmaster = null;
            // If several currency master rows come back, ForEach leaves curmaster holding the last
            // one.
            FunctionalCurrencyMaster.Get(_connection, sqlConn).IsEmpty(true, nameof(MC40000)).ForEach(r =>
            {
                curmaster = r;
            });
            foreach (var item in BankRecTrxsWork.Get(_connection, sqlConn, (int)_activeReconRecord.RECONUM, _checkBookID)
                       .Where(r => r.TRXTYPE >= 101))
            {
                CM20200 adjmatch = null;
                // Only the last CM20200 row returned for this checkbook and document number is
                // kept for the duplicate check below.
                CMTransactionsWork.Get(_connection, sqlConn, _checkBookID, item.DOCNUMBR).IsEmpty(false, null)
                    .ForEach(r => adjmatch = r);
                // A match needs all three of these: the transaction number, compared after
                // trimming and upper-casing, the transaction date and the amount. A row that
                // matches only on number does not stop posting.
                if (adjmatch != null && adjmatch.CMTrxNum.ToUpper().Trim() == item.DOCNUMBR.ToUpper().Trim()
                    && adjmatch.TRXDATE == item.TRXDATE && adjmatch.TRXAMNT == item.TRXAMNT)
                {
                    throw new ApplicationException(EzBankRec.Common.Descriptor.Messages.ExceptionAdjustmentsExist);
                }
                // TRXAMNT adds the deposit amount to the transaction amount. For example, 100 and
                // 25 give 125. Each row takes the next value from noteIndexes, so an empty queue
                // throws InvalidOperationException.
                CM20501 cm20501Adj = new CM20501
                {
                    CHEKBKID = item.CHEKBKID,
                    CMRECNUM = 0m,
                    CMTrxNum = item.DOCNUMBR,
                    CMTrxType = item.TRXTYPE,
                    CURNCYID = curmaster.FUNLCURR,
                    CURRNIDX = curmaster.FUNCRIDX,
                    RATETPID = string.Empty,
                    EXGTBLID = string.Empty,
                    DSTINDX = item.ACTINDX,
                    TRXAMNT = item.TRXAMNT + item.DepAmt,
                    POSTED = (byte)0,
                    DistRef = item.DSCRIPTN,
                    TRXDATE = item.TRXDATE,
                    GLPOSTDT = item.TRXDATE,
                    NOTEINDX = noteIndexes.Dequeue(),
                    TIME1 = new DateTime(1900, 1, 1),
                    RTCLCMTD = 0,
                    EXPNDATE = new DateTime(1900, 1, 1),
                    EXCHDATE = new DateTime(1900, 1, 1),
                    DECPLCUR = 0,
                    DENXRATE = 0m,
                    MCTRXSTT = 0,
                    RECONUM = item.RECONUM,
                    DSTSQNUM = dstsqnum
                };
                // Each adjustment is written as soon as it is built, so the rows written before a
                // later duplicate check throws are written before that exception.
                CMReconcileAdustments.Write(_connection, sqlConn, cm20501Adj);
                dstsqnum += 0x4000;
            }
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(CreateAdjustments));

            throw;
        }
    }

    /// <summary>
    /// Sets _activeReconRecord to the last CM20500 row returned for the checkbook. Because the
    /// constructor calls it, it reads through _sqlConnection rather than a parameter.
    /// </summary>
    private void GetActiveRecon(string checkBookID)
    {
        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            // Reset first, so a call that finds no rows leaves the field at its default value
            // rather than a value from an earlier lookup.
            _activeReconRecord = default;

            CMReconciliationMaster.Get(_connection, _sqlConnection, checkBookID, false)
                .IsEmpty(true, nameof(CM20500))
                   .ForEach(r => _activeReconRecord = r);
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(GetActiveRecon));

            throw;
        }
    }

    /// <summary>
    /// Returns the version number for the next history snapshot of the active reconciliation. If
    /// history already has versions, it increments the largest one. Otherwise it returns the seed
    /// built below.
    /// </summary>
    private string GetNextHistoryReconVersion(SqlConnection sqlConn)
    {
        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            // The seed is the ToInt result of a twenty-character string of '0' characters, with
            // "1" appended. It is used only when history has no rows for this RECONUM and
            // checkbook.
            var reconVersion = Common.ToInt(new String('0', 20)).ToString() + 1.ToString();

            // Max compares VersionNumber values by their default ordering, and it returns null
            // when there are no history rows, which the next check handles.
            var lastReconVers = BankRecTrxsHist.Get(_connection, sqlConn, _activeReconRecord.RECONUM,
                _checkBookID).Select(r => r.VersionNumber).Max();
            if (lastReconVers != null)
            {
                reconVersion = lastReconVers.IncrementDecrement(true);
            }

            return reconVersion;
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(GetNextHistoryReconVersion));

            throw;
        }
    }

    /// <summary>
    /// Deletes the work rows of the active reconciliation that have ClrdAmt = 0, which is the same
    /// selection DeleteUnPostedRecords uses.
    /// </summary>
    private void DeleteGPOutstandingRecords(SqlConnection sqlConn)
    {
        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            var sd = BankRecTrxsWork.Get(_connection, sqlConn,
                    (int)_activeReconRecord.RECONUM, _checkBookID)
                .Where(r => r.ClrdAmt == 0m);
            foreach (var work in sd)
            {
                BankRecTrxsWork.Delete(_connection, sqlConn, work);
            }
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(DeleteGPOutstandingRecords));

            throw;
        }
    }

    /// <summary>
    /// Deletes the work rows with a non-zero cleared amount. PostTrxRecRecords calls it only after
    /// MoveTrxRecToHistory has copied those rows.
    /// </summary>
    private void DeletePostedRecords(SqlConnection sqlConn)
    {
        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            var sdr = BankRecTrxsWork.Get(_connection, sqlConn,
                    (int)_activeReconRecord.RECONUM, _checkBookID)
                .Where(r => r.ClrdAmt != 0m);
            foreach (var bankrectrxs in sdr)
            {
                BankRecTrxsWork.Delete(_connection, sqlConn, bankrectrxs);
            }
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(DeletePostedRecords));

            throw;
        }
    }

    /// <summary>
    /// Deletes the work rows with ClrdAmt = 0 for the active RECONUM and checkbook. These rows are
    /// not copied to history.
    /// </summary>
    private void DeleteUnPostedRecords(SqlConnection sqlConn)
    {
        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            var sdr = BankRecTrxsWork.Get(_connection, sqlConn,
                    (int)_activeReconRecord.RECONUM, _checkBookID)
                .Where(r => r.ClrdAmt == 0m);
            foreach (var bankrectrxs in sdr)
            {
                BankRecTrxsWork.Delete(_connection, sqlConn, bankrectrxs);
            }
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(DeleteUnPostedRecords));

            throw;
        }
    }

    /// <summary>
    /// Deletes the import work rows for the checkbook, passing 1 as the last argument. No RECONUM
    /// filter is applied here.
    /// </summary>
    private void DeleteClearedImportRecords(SqlConnection sqlConn)
    {
        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            BankRecTrxImportsWork.Delete(_connection, sqlConn, _checkBookID, 1);
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(DeleteClearedImportRecords));

            throw;
        }
    }

    /// <summary>
    /// Same as DeleteClearedImportRecords, but passes 0 as the last argument.
    /// </summary>
    private void DeleteUnclearedImportRecords(SqlConnection sqlConn)
    {
        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            BankRecTrxImportsWork.Delete(_connection, sqlConn, _checkBookID, 0);
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(DeleteUnclearedImportRecords));

            throw;
        }
    }

    /// <summary>
    /// Runs two statements built from live column metadata. First an UPDATE refreshes the history
    /// rows that already match a cleared work row. Then an INSERT...SELECT copies the cleared work
    /// rows that have no history row yet, and stamps them with the next version number.
    /// </summary>
    private void MoveTrxRecToHistory(SqlConnection sqlConn)
    {
        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            string movetotrxhistquerystr;
            string movefromtrxworksquerystr;

            var tblname = nameof(TWO_BankTrxRec_WORK);
            var histtblname = nameof(TWO_BankTrxRec_HIST);

            // Computed before the insert, so the version comes from the history rows that existed
            // before this run.
            var reconVersion = GetNextHistoryReconVersion(sqlConn);

            var worktblcols = SqlHelper.GetDBColumnsInfo(sqlConn, _connection.Database, tblname);

            var histtblcols = SqlHelper.GetDBColumnsInfo(sqlConn, _connection.Database, histtblname);

            var fldsKey = SqlHelper.GetDBKeyColumnsInfo(sqlConn, _connection.Database, histtblname);

            Dictionary<string, string> updfldsdic = new Dictionary<string, string>();

            // The UPDATE may set only those history columns that are not keys or identity columns
            // and that also exist in the work table. Each dictionary key is the target column and
            // each value is its source column.
            foreach (var item in histtblcols.Where(r => !fldsKey.Select(j => j.ColumnName).Contains(r.ColumnName)))
            {
                if (!item.IsIdentity && worktblcols.Select(r => r.ColumnName).Contains(item.ColumnName))
                {
                    updfldsdic.Add(item.ColumnName, histtblcols.Where(r => r.ColumnName == item.ColumnName).Select(r => r.ColumnName).SingleOrDefault());
                }
            }

            // Add throws ArgumentException if Import_ID is already a non-key, non-identity history
            // column that the work table also has.
            updfldsdic.Add("Import_ID", "Import_ID");

            string sel = String.Empty;

            string updateTrxHistTabStr = String.Empty;

            string joinStr = $" FROM [{_connection.Database.Trim()}].[{_connection.Schema.Trim()}].[{tblname.Trim()}] b1";

            // A LEFT JOIN filtered by IS NOT NULL on b2 keeps only the work rows that already have
            // a history row with the same RECONUM, CMRECNUM and CHEKBKID. Changing nulstr to empty
            // later turns the same join into a search for rows that are not in history yet.
            string left_joinStr = $" LEFT OUTER JOIN [{_connection.Database.Trim()}].[{_connection.Schema.Trim()}].[{histtblname.Trim()}] b2 ON b1.RECONUM = b2.RECONUM and b1.CMRECNUM = b2.CMRECNUM AND b1.CHEKBKID = b2.CHEKBKID";

            string nulstr = $" NOT ";

            // Apostrophes in the checkbook ID are doubled, so the value stays inside its SQL
            // string literal.
            string whereStr = $" WHERE b2.[CMRECNUM] IS {nulstr.Trim()} NULL AND (b1.[CHEKBKID] = '{_activeReconRecord.CHEKBKID.Trim().Replace("'", "''")}' AND b1.[ClrdAmt] != 0)";

            // Dictionary Keys and Values enumerate in matching order, so ElementAt(i) on each side
            // pairs a target column with its source column. The last pair gets no trailing comma.
            StringBuilder fieldsSb = new StringBuilder("UPDATE b2 SET ");

            for (int i = 0; i < updfldsdic.Count(); i++)
            {
                if (i < updfldsdic.Count() - 1)
                {
                    fieldsSb.Append($"[{updfldsdic.Keys.ElementAt(i)}] = b1.[{updfldsdic.Values.ElementAt(i)}], ");
                }
                else
                {
                    fieldsSb.Append($"[{updfldsdic.Keys.ElementAt(i)}] = b1.[{updfldsdic.Values.ElementAt(i)}]");
                }
            }

            updateTrxHistTabStr += fieldsSb.ToString();

            movefromtrxworksquerystr = updateTrxHistTabStr + joinStr + left_joinStr + whereStr;

            Logger.WriteLine($"Update Statement: {movefromtrxworksquerystr}");

            // The update runs before the insert, so it reaches only history rows that existed
            // before this call.
            SqlHelper.SqlExecuteNonQuery(sqlConn, sqlConn.State, _connection.Database, movefromtrxworksquerystr, _connection.TimeOut);

            // With nulstr empty, the filter becomes IS NULL, which selects the cleared work rows
            // of the checkbook that have no matching history row.
            nulstr = string.Empty;
            whereStr = $" WHERE b2.[CMRECNUM] IS {nulstr.Trim()} NULL AND (b1.[CHEKBKID] = '{_activeReconRecord.CHEKBKID.Trim().Replace("'", "''")}' AND b1.[ClrdAmt] != 0)";

            updfldsdic.Clear();

            // The INSERT columns include keys, because new rows need them. Identity columns are
            // still skipped so the database assigns them.
            foreach (var item in histtblcols.Select(r => r))
            {
                if (!item.IsIdentity)
                {
                    if (worktblcols.Select(r => r.ColumnName).Contains(item.ColumnName))
                    {
                        updfldsdic.Add(item.ColumnName, worktblcols.Where(r => r.ColumnName == item.ColumnName).Select(r => r.ColumnName).SingleOrDefault());
                    }
                }
            }

            // The brackets mark this value as a literal rather than a column name. If the work
            // table already has a VersionNumber column, this Add throws ArgumentException.
            updfldsdic.Add("VersionNumber", $"[{reconVersion}]");

            // The SELECT list built below follows the same dictionary order, so each value lands
            // in the column at the same position in this insert.
            movetotrxhistquerystr = SqlHelper.CreateInsertColumnStatment(updfldsdic, _connection.Database, histtblname, _connection.Schema);

            sel = " SELECT ";

            fieldsSb.Clear();

            for (int i = 0; i < updfldsdic.Count(); i++)
            {
                // A value containing '[' is written as a quoted literal with the brackets removed.
                // For example, "[0002]" becomes '0002'. Every other value becomes b1.[column].
                if (updfldsdic.Values.ElementAt(i).IndexOf('[') != -1)
                {
                    fieldsSb.Append($"'{updfldsdic.Values.ElementAt(i).RemoveAll('[').RemoveAll(']')}'");
                }
                else
                {
                    fieldsSb.Append($"b1.[{updfldsdic.Values.ElementAt(i)}]");
                }

                if (i < updfldsdic.Count() - 1)
                {
                    fieldsSb.Append(", ");
                }
            }

            sel += fieldsSb.ToString();

            movetotrxhistquerystr += sel + joinStr + left_joinStr + whereStr;

            Logger.WriteLine($"Insert Statement: {movetotrxhistquerystr}");

            SqlHelper.SqlExecuteNonQuery(sqlConn, sqlConn.State, _connection.Database, movetotrxhistquerystr, _connection.TimeOut);

            Logger.WriteLine("Finished posting to BankRecTrxsHist.");
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(MoveTrxRecToHistory));

            throw;
        }
    }

    /// <summary>
    /// Same two-statement pattern as MoveTrxRecToHistory, applied to the import tables. History
    /// rows match on Import_ID and SEQNUMBR, and new rows receive the active RECONUM instead of a
    /// version number.
    /// </summary>
    private void MoveTrxImportsToHistory(SqlConnection sqlConn)
    {
        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            string movetotrxhistquerystr;
            string movefromtrxworksquerystr;

            var tblname = nameof(TWO_BankTrxImports_WORK);
            var histtblname = nameof(TWO_BankTrxImports_HIST);

            var reconVersion = GetNextHistoryReconVersion(sqlConn).Trim();

            var worktblcols = SqlHelper.GetDBColumnsInfo(sqlConn, _connection.Database, tblname);

            var histtblcols = SqlHelper.GetDBColumnsInfo(sqlConn, _connection.Database, histtblname);

            var fldsKey = SqlHelper.GetDBKeyColumnsInfo(sqlConn, _connection.Database, histtblname);

            Dictionary<string, string> updfldsdic = new Dictionary<string, string>();

            foreach (var item in histtblcols.Where(r => !fldsKey.Select(j => j.ColumnName).Contains(r.ColumnName)))
            {
                if (!item.IsIdentity && worktblcols.Select(r => r.ColumnName).Contains(item.ColumnName))
                {
                    updfldsdic.Add(item.ColumnName, histtblcols.Where(r => r.ColumnName == item.ColumnName).Select(r => r.ColumnName).SingleOrDefault());
                }
            }

            string sel = string.Empty;

            string updateTrxImportsHistTabStr = string.Empty;

            string joinStr = $" FROM [{_connection.Database.Trim()}].[{_connection.Schema.Trim()}].[{tblname.Trim()}] b1";

            string left_joinStr = $" LEFT OUTER JOIN [{_connection.Database.Trim()}].[{_connection.Schema.Trim()}].[{histtblname.Trim()}] b2 ON b1.Import_ID = b2.Import_ID and b1.SEQNUMBR = b2.SEQNUMBR";

            string nulstr = $" NOT ";

            // The update touches only the history rows whose work row has a non-zero ReconStat for
            // the checkbook.
            string whereStr = $" WHERE b2.[Import_ID] IS {nulstr.Trim()} NULL AND (b1.[CHEKBKID] = '{_activeReconRecord.CHEKBKID.Trim().Replace("'", "''")}' AND b1.[ReconStat] != 0)";

            StringBuilder fieldsSb = new StringBuilder("UPDATE b2 SET ");

            for (int i = 0; i < updfldsdic.Count(); i++)
            {
                if (i < updfldsdic.Count() - 1)
                {
                    fieldsSb.Append($"[{updfldsdic.Keys.ElementAt(i)}] = b1.[{updfldsdic.Values.ElementAt(i)}], ");
                }
                else
                {
                    fieldsSb.Append($"[{updfldsdic.Keys.ElementAt(i)}] = b1.[{updfldsdic.Values.ElementAt(i)}]");
                }
            }

            updateTrxImportsHistTabStr += fieldsSb.ToString();

            movefromtrxworksquerystr = updateTrxImportsHistTabStr + joinStr + left_joinStr + whereStr;

            Logger.WriteLine($"Update Statement: {movefromtrxworksquerystr}");

            SqlHelper.SqlExecuteNonQuery(sqlConn, sqlConn.State, _connection.Database, movefromtrxworksquerystr, _connection.TimeOut);

            nulstr = string.Empty;

            // This filter has no ReconStat condition. Every import work row of this checkbook whose
            // Import_ID/SEQNUMBR pair is missing from history is copied.
            whereStr = $" WHERE b2.[Import_ID] IS {nulstr.Trim()} NULL AND b1.[CHEKBKID] = @CHEKBKID";

            updfldsdic.Clear();
            foreach (var item in histtblcols.Select(r => r))
            {
                if (!item.IsIdentity)
                {
                    if (worktblcols.Select(r => r.ColumnName).Contains(item.ColumnName))
                    {
                        updfldsdic.Add(item.ColumnName, worktblcols.Where(r => r.ColumnName == item.ColumnName).Select(r => r.ColumnName).SingleOrDefault());
                    }
                }
            }

            // RECONUM is added last and without brackets. The SELECT loop checks for a literal
            // only at the last position, so this entry must stay last. If the work table already
            // has a RECONUM column, this Add throws ArgumentException.
            updfldsdic.Add("RECONUM", String.Format("{0}", _activeReconRecord.RECONUM));

            movetotrxhistquerystr = SqlHelper.CreateInsertColumnStatment(updfldsdic, _connection.Database, histtblname, _connection.Schema);

            sel = " SELECT ";

            fieldsSb.Clear();

            // Every entry before the last one is written as b1.[column]. The last entry is written
            // as a quoted literal when it has no '['. For example, RECONUM 12 becomes '12'.
            for (int i = 0; i < updfldsdic.Count(); i++)
            {
                if (i < updfldsdic.Count() - 1)
                {
                    fieldsSb.Append($"b1.[{updfldsdic.Values.ElementAt(i)}], ");
                }
                else if (updfldsdic.Values.ElementAt(i).IndexOf('[') == -1)
                {
                    fieldsSb.Append($"'{updfldsdic.Values.ElementAt(i)}'");
                }
                else
                {
                    fieldsSb.Append($"b1.[{updfldsdic.Values.ElementAt(i)}]");
                }
            }

            sel += fieldsSb.ToString();

            movetotrxhistquerystr += sel + joinStr + left_joinStr + whereStr;

            Logger.WriteLine($"Insert Statement: {movetotrxhistquerystr}");

            // The checkbook ID is passed as the @CHEKBKID parameter that the insert filter refers
            // to.
            SqlHelper.SqlExecuteNonQuery(sqlConn, sqlConn.State, _connection.Database, movetotrxhistquerystr, _connection.TimeOut, new SqlParameter("@CHEKBKID", _activeReconRecord.CHEKBKID.Trim()));
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(MoveTrxImportsToHistory));

            throw;
        }
    }

    /// <summary>
    /// Updates the existing CM20200 rows that match a cleared work row with TRXTYPE below 101 for
    /// the active reconciliation. It sets Recond to 0, RECONUM to the active number and clearedate
    /// to the cut-off date, and copies ClrdAmt from the work row.
    /// </summary>
    private void UpdateGPCM20200Records(SqlConnection sqlConn)
    {
        Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            string updatecm20200Str;

            var tblname = nameof(TWO_BankTrxRec_WORK);
            var cm20200tblname = nameof(CM20200);

            var reconVersion = GetNextHistoryReconVersion(sqlConn).Trim();

            var updfldsdic = new Dictionary<string, string>();

            // Plain values become quoted literals in BuildUpdateFields.
            updfldsdic.Add("Recond", "0");
            updfldsdic.Add("RECONUM", String.Format("{0}", _activeReconRecord.RECONUM));

            updfldsdic.Add("clearedate", String.Format("{0}", _activeReconRecord.CUTOFDAT));

            // The bracketed value makes BuildUpdateFields write t1.[ClrdAmt], so the column is
            // copied from the work row rather than set to a literal.
            updfldsdic.Add("ClrdAmt", "[ClrdAmt]");

            string updatecm20200TabStr = string.Empty;

            string joinStr = $" FROM [{_connection.Database.Trim()}].[{_connection.Schema.Trim()}].[{tblname.Trim()}] t1";

            // The IS NOT NULL filter on t2 limits the update to the CM20200 rows that share
            // CHEKBKID and CMRECNUM with a work row. It cannot create new rows.
            string left_joinStr = $" LEFT OUTER JOIN [{_connection.Database.Trim()}].[{_connection.Schema.Trim()}].[{cm20200tblname.Trim()}] t2 ON t1.CHEKBKID = t2.CHEKBKID and t1.CMRECNUM = t2.CMRECNUM";

            string nulstr = $" NOT ";

            // TRXTYPE below 101 is the complement of the CreateAdjustments filter, so each cleared
            // work row is either applied here or becomes an adjustment.
            string whereStr = $" WHERE t2.CMRECNUM IS {nulstr.Trim()} NULL AND (t1.[CHEKBKID] = '{_activeReconRecord.CHEKBKID.Trim().Replace("'", "''")}' AND t1.[RECONUM] = {_activeReconRecord.RECONUM.ToString()} AND t1.TRXTYPE < {101.ToString()} AND t1.ClrdAmt != 0)";

            updatecm20200TabStr += BuildUpdateFields(updfldsdic, "UPDATE t2 SET ");

            updatecm20200Str = updatecm20200TabStr + joinStr + left_joinStr + whereStr;

            Logger.WriteLine($"Update Statement: {updatecm20200Str}");

            SqlHelper.SqlExecuteNonQuery(sqlConn, sqlConn.State, _connection.Database, updatecm20200Str, _connection.TimeOut);
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, "UpdateGPCM20200Records");

            throw;
        }
    }

    /// <summary>
    /// Appends "[key] = value" pairs to initialStatment, separated by commas. The caller's source
    /// table must use the alias t1. For example, it returns "UPDATE t2 SET [Recond] = '0',
    /// [ClrdAmt] = t1.[ClrdAmt]".
    /// </summary>
    private static string BuildUpdateFields(Dictionary<string, string> fieldsDic, string initialStatment)
    {
        Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            StringBuilder fieldsSb = new StringBuilder(initialStatment);

            for (int i = 0; i < fieldsDic.Count(); i++)
            {
                if (fieldsDic.Values.ElementAt(i).IndexOf('[') == -1)
                {
                    fieldsSb.Append($"[{fieldsDic.Keys.ElementAt(i)}] = '{fieldsDic.Values.ElementAt(i)}'");
                }
                else
                {
                    // The value is appended directly after "t1.", so it must carry its own
                    // brackets, as "[ClrdAmt]" does.
                    fieldsSb.Append($"[{fieldsDic.Keys.ElementAt(i)}] = t1.{fieldsDic.Values.ElementAt(i)}");
                }

                if (i < fieldsDic.Count() - 1)
                {
                    fieldsSb.Append(", ");
                }
            }

            return fieldsSb.ToString();
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(BuildUpdateFields));

            throw;
        }
    }

    /// <summary>
    /// Standard dispose pattern. Only the disposed flag changes; the SqlConnection passed in is not
    /// closed here, so the caller keeps ownership of it.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        // Suppress finalization.
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposed)
        {
            return;
        }

        disposed = true;
    }

    /// <summary>
    /// The finalizer calls the same routine with false; it only runs if Dispose was not called,
    /// because Dispose suppresses finalization.
    /// </summary>
    ~Posting()
    {
        Dispose(false);
    }

    /// <summary>
    /// Formats the object's properties through Common.PropertiesToString.
    /// </summary>
    public override string ToString()
    {
        return Common.PropertiesToString(this);
    }
}
