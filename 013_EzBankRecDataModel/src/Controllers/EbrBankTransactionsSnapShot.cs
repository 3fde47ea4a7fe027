/*
 * Provides LINQ to SQL read, count, existence, upsert and delete helpers for a bank transaction
 * snapshot table and three reporting views, mostly as extension methods on an IConnection. Every
 * method builds its own CompanyDataClassesDataContext over the caller's SqlConnection, opens it if
 * closed, switches it to connClass.Database and sets a command timeout before querying. The Get
 * methods are iterators, so that setup and the query run only when the caller starts enumerating,
 * and the context lives until enumeration ends or the enumerator is disposed. The record-based
 * Write and Delete first call Exists and Get, each on a separate context over the same connection,
 * then attach the caller's record against the fetched row and submit. Checkbook IDs are matched
 * after upper-casing and trimming both sides.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using EzBankRec.Common.Descriptor;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// Data access for snapshot rows keyed by DEX_ROW_ID, with lookups by checkbook, process ID and
    /// process status.
    /// </summary>
    [Description("Table=SelreRioBankTrxSnapShots")]
    public static class EbrBankTransactionsSnapShot
    {
        /// <summary>
        /// Deletes the stored row whose DEX_ROW_ID matches record; when no such row exists, nothing
        /// is attached and the submit has nothing to send.
        /// </summary>
        public static void Delete(this EvtaNex.IConnection connClass, SqlConnection sqlConn, SelreRioBankTrxSnapShot record)
        {
            using (CompanyDataClassesDataContext cdc = new CompanyDataClassesDataContext(sqlConn))
            {
                // Opening only when not already open lets callers pass either an open or a closed
                // connection; ChangeDatabase needs the open state, and its database switch stays
                // on the caller's connection after this method returns.
                if (cdc.Connection.State != ConnectionState.Open) cdc.Connection.Open();
                cdc.Connection.ChangeDatabase(connClass.Database);
                // A TimeOut of 0 falls back to 300 seconds; for example TimeOut 60 gives a
                // 60-second command timeout, while 0 gives 300.
                cdc.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                try
                {
                    // The lookups run on their own data contexts, so record is not yet tracked by
                    // cdc, which Attach requires.
                    if (EbrBankTransactionsSnapShot.Exists(connClass, sqlConn, record))
                    {
                        foreach (var rd in EbrBankTransactionsSnapShot.Get(connClass, sqlConn, record))
                        {
                            // Attaching with the fetched row as the original state lets LINQ to
                            // SQL build the DELETE from those stored values rather than from the
                            // caller's possibly edited copy; DeleteOnSubmit then marks the
                            // now-tracked record for removal.
                            cdc.SelreRioBankTrxSnapShots.Attach(record, rd);
                            cdc.SelreRioBankTrxSnapShots.DeleteOnSubmit(record);
                        }
                    }
                    // SubmitChanges sends the queued deletion inside its own transaction.
                    cdc.SubmitChanges();
                }
                catch (System.Exception) { throw; }
            }
        }

        /// <summary>
        /// Removes every snapshot row carrying the given ProcessID with one raw SQL command instead
        /// of loading the rows first.
        /// </summary>
        public static void Delete(this EvtaNex.IConnection connClass, SqlConnection sqlConn, Guid processID)
        {
            using (CompanyDataClassesDataContext cdc = new CompanyDataClassesDataContext(sqlConn))
            {
                if (cdc.Connection.State != ConnectionState.Open) cdc.Connection.Open();
                cdc.Connection.ChangeDatabase(connClass.Database);
                cdc.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                try
                {
                    // The table name is read from the TableAttribute on SelreRioBankTrxSnapShot,
                    // so the statement follows the entity mapping; the format template receives
                    // the database, that table name, the column name "ProcessID" and the Guid text
                    // as its four arguments.
                    string sql = String.Format(Messages.SqlDeleteAllParm4, connClass.Database, EvtaNex.Shared.Common.GetAttributeValue<TableAttribute, string>(typeof(SelreRioBankTrxSnapShot), (ta) => ta.Name), "ProcessID", processID);
                    // ExecuteCommand runs the statement at once, outside the change tracker.
                    cdc.ExecuteCommand(sql);
                    cdc.SubmitChanges();
                }
                catch (System.Exception) { throw; }
            }
        }

        /// <summary>
        /// Returns the rows sharing record's DEX_ROW_ID; Delete and Write use it to fetch the
        /// stored original before attaching.
        /// </summary>
        public static IEnumerable<SelreRioBankTrxSnapShot> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, SelreRioBankTrxSnapShot record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                // Because of yield return, rows stream one at a time from an open data reader, so
                // the connection stays in use until the caller finishes or abandons the
                // enumeration.
                foreach (SelreRioBankTrxSnapShot rd in db.SelreRioBankTrxSnapShots.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID))
                    yield return rd;
            }
        }

        /// <summary>
        /// Returns all snapshot rows for a checkbook; for example "  chk01 " matches a stored
        /// "CHK01" because both sides are upper-cased and trimmed.
        /// </summary>
        public static IEnumerable<SelreRioBankTrxSnapShot> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, String checkBookID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                foreach (SelreRioBankTrxSnapShot rd in db.SelreRioBankTrxSnapShots.Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()))
                    yield return rd;
            }
        }

        /// <summary>
        /// Narrows the checkbook lookup to the rows of one process run identified by processID.
        /// </summary>
        public static IEnumerable<SelreRioBankTrxSnapShot> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, string checkBookID, Guid processID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                foreach (SelreRioBankTrxSnapShot rd in db.SelreRioBankTrxSnapShots.Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() && r.ProcessID == processID))
                    yield return rd;
            }
        }

        /// <summary>
        /// Filters by checkbook and status; the enum is cast to short to match the ProcessStatus
        /// column, so a status whose underlying value is 2 matches rows with ProcessStatus 2.
        /// </summary>
        public static IEnumerable<SelreRioBankTrxSnapShot> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, String checkBookID, ProcessStatusTypes status)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                foreach (SelreRioBankTrxSnapShot rd in db.SelreRioBankTrxSnapShots.Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                    && r.ProcessStatus == (short)status))
                    yield return rd;
            }
        }

        /// <summary>
        /// Checks for a row with record's DEX_ROW_ID; Count() &gt; 0 is translated into a
        /// server-side count, so no rows are loaded.
        /// </summary>
        public static bool Exists(this EvtaNex.IConnection connClass, SqlConnection sqlConn, SelreRioBankTrxSnapShot record)
        {
            using (CompanyDataClassesDataContext cdc = new CompanyDataClassesDataContext(sqlConn))
            {
                if (cdc.Connection.State != ConnectionState.Open) cdc.Connection.Open();
                cdc.Connection.ChangeDatabase(connClass.Database);
                cdc.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                try { return cdc.SelreRioBankTrxSnapShots.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0; }
                catch (System.Exception) { throw; }
            }
        }
        /// <summary>
        /// Unlike the record overload this is not an extension method, so it must be called as
        /// EbrBankTransactionsSnapShot.Exists(...); true when the checkbook has at least one row in
        /// the given status.
        /// </summary>
        public static bool Exists(EvtaNex.IConnection connClass, SqlConnection sqlConn, String checkbookID, ProcessStatusTypes status)
        {
            using (CompanyDataClassesDataContext cdc = new CompanyDataClassesDataContext(sqlConn))
            {
                if (cdc.Connection.State != ConnectionState.Open) cdc.Connection.Open();
                cdc.Connection.ChangeDatabase(connClass.Database);
                cdc.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                try { return cdc.SelreRioBankTrxSnapShots.Where(r => r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim() && r.ProcessStatus == (short)status).Count() > 0; }
                catch (System.Exception) { throw; }
            }
        }

        /// <summary>
        /// Tests whether a given process run already holds the row whose SEQNUMBR equals
        /// originalRowID for this checkbook; also callable only through the class name.
        /// </summary>
        public static bool Exists(EvtaNex.IConnection connClass, SqlConnection sqlConn, String checkBookID, Guid processID, int originalRowID)
        {
            using (CompanyDataClassesDataContext cdc = new CompanyDataClassesDataContext(sqlConn))
            {
                if (cdc.Connection.State != ConnectionState.Open) cdc.Connection.Open();
                cdc.Connection.ChangeDatabase(connClass.Database);
                cdc.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                try { return cdc.SelreRioBankTrxSnapShots.Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                    && r.ProcessID == processID && r.SEQNUMBR == originalRowID).Count() > 0; }
                catch (System.Exception) { throw; }
            }
        }

        /// <summary>
        /// Inserts record when no stored row has its DEX_ROW_ID, otherwise updates the stored row
        /// to record's values, both in a single SubmitChanges.
        /// </summary>
        public static void Write(this EvtaNex.IConnection connClass, SqlConnection sqlConn, SelreRioBankTrxSnapShot record)
        {
            using (CompanyDataClassesDataContext cdc = new CompanyDataClassesDataContext(sqlConn))
            {
                if (cdc.Connection.State != ConnectionState.Open) cdc.Connection.Open();
                cdc.Connection.ChangeDatabase(connClass.Database);
                cdc.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                try
                {
                    // On the update path Attach compares record with the fetched original so only
                    // changed columns are written; the else branch queues an INSERT instead.
                    if (EbrBankTransactionsSnapShot.Exists(connClass, sqlConn, record))
                    {
                        foreach (var rd in EbrBankTransactionsSnapShot.Get(connClass, sqlConn, record))
                            cdc.SelreRioBankTrxSnapShots.Attach(record, rd);
                    }
                    else cdc.SelreRioBankTrxSnapShots.InsertOnSubmit(record);
                    cdc.SubmitChanges();
                }
                catch (System.Exception) { throw; }
            }
        }
    }

    /// <summary>
    /// Read-only access to the view joining applied rules with bank data, filtered by applied rule
    /// ID or by checkbook.
    /// </summary>
    [Description("Table=selreRioViewAppliedRulesAndBankData")]
    public static class EbrViewAppliedRulesToBankData
    {
        /// <summary>
        /// Counts view rows for one applied rule; the database does the counting and only the
        /// number comes back.
        /// </summary>
        public static int Count(this EvtaNex.IConnection connClass, SqlConnection sqlConn, Guid guid)
        {
            using (CompanyDataClassesDataContext cdc = new CompanyDataClassesDataContext(sqlConn))
            {
                if (cdc.Connection.State != ConnectionState.Open) cdc.Connection.Open();
                cdc.Connection.ChangeDatabase(connClass.Database);
                cdc.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                return cdc.selreRioViewAppliedRulesAndBankDatas.Where(r => r.AppliedRuleID == guid).Count();
            }
        }

        /// <summary>
        /// Streams every view row produced by the applied rule with this ID.
        /// </summary>
        public static IEnumerable<selreRioViewAppliedRulesAndBankData> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, Guid guid)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                foreach (selreRioViewAppliedRulesAndBankData record in db.selreRioViewAppliedRulesAndBankDatas.Where(r => r.AppliedRuleID == guid))
                    yield return record;
            }
        }

        /// <summary>
        /// Streams view rows for a checkbook, matched regardless of letter case and surrounding
        /// spaces.
        /// </summary>
        public static IEnumerable<selreRioViewAppliedRulesAndBankData> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, String checkBookID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                foreach (selreRioViewAppliedRulesAndBankData record in db.selreRioViewAppliedRulesAndBankDatas.Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()))
                    yield return record;
            }
        }
    }

    /// <summary>
    /// Read access to the view of rules applied to native strings, where a row is identified by the
    /// pair of SEQNUMBR and checkbook ID.
    /// </summary>
    [Description("Table=two_vw_ebrRulesAppliedToNativeString")]
    public static class EbrViewAppliedToNativeString
    {
        public static int Count(this EvtaNex.IConnection connClass, SqlConnection sqlConn, String checkbookID)
        {
            using (CompanyDataClassesDataContext cdc = new CompanyDataClassesDataContext(sqlConn))
            {
                if (cdc.Connection.State != ConnectionState.Open) cdc.Connection.Open();
                cdc.Connection.ChangeDatabase(connClass.Database);
                cdc.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                return cdc.two_vw_ebrRulesAppliedToNativeStrings.Where(r => r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim()).Count();
            }
        }

        /// <summary>
        /// Finds view rows matching both record's SEQNUMBR and its checkbook; SEQNUMBR alone is not
        /// used as a key here.
        /// </summary>
        public static IEnumerable<two_vw_ebrRulesAppliedToNativeString> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, two_vw_ebrRulesAppliedToNativeString record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                foreach (two_vw_ebrRulesAppliedToNativeString rd in db.two_vw_ebrRulesAppliedToNativeStrings.Where(r => r.SEQNUMBR == record.SEQNUMBR && r.CheckBookID.ToUpper().Trim() == record.CheckBookID.ToUpper().Trim()))
                    yield return rd;
            }
        }

        /// <summary>
        /// Streams all native-string view rows for the checkbook, using the same trimmed,
        /// upper-cased comparison.
        /// </summary>
        public static IEnumerable<two_vw_ebrRulesAppliedToNativeString> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, String checkbookID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                foreach (two_vw_ebrRulesAppliedToNativeString rd in db.two_vw_ebrRulesAppliedToNativeStrings.Where(r => r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim()))
                    yield return rd;
            }
        }

        /// <summary>
        /// True when the view holds at least one row with record's SEQNUMBR and checkbook ID, the
        /// same pair that Get uses.
        /// </summary>
        public static bool Exists(this EvtaNex.IConnection connClass, SqlConnection sqlConn, two_vw_ebrRulesAppliedToNativeString record)
        {
            using (CompanyDataClassesDataContext cdc = new CompanyDataClassesDataContext(sqlConn))
            {
                if (cdc.Connection.State != ConnectionState.Open) cdc.Connection.Open();
                cdc.Connection.ChangeDatabase(connClass.Database);
                cdc.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                try { return cdc.two_vw_ebrRulesAppliedToNativeStrings.Where(r => r.SEQNUMBR == record.SEQNUMBR && r.CheckBookID.ToUpper().Trim() == record.CheckBookID.ToUpper().Trim()).Count() > 0; }
                catch (System.Exception) { throw; }
            }
        }
    }

    /// <summary>
    /// Same pattern as the native string class, over the view of rules applied to preprocessed
    /// strings.
    /// </summary>
    [Description("Table=two_vw_ebrRulesAppliedToPreProcessedStrings")]
    public static class EbrViewAppliedToPreProcessor
    {
        /// <summary>
        /// Returns how many preprocessed-string view rows belong to the checkbook, counted on the
        /// server.
        /// </summary>
        public static int Count(this EvtaNex.IConnection connClass, SqlConnection sqlConn, String checkbookID)
        {
            using (CompanyDataClassesDataContext cdc = new CompanyDataClassesDataContext(sqlConn))
            {
                if (cdc.Connection.State != ConnectionState.Open) cdc.Connection.Open();
                cdc.Connection.ChangeDatabase(connClass.Database);
                cdc.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                return cdc.two_vw_ebrRulesAppliedToPreProcessedStrings.Where(r => r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim()).Count();
            }
        }

        /// <summary>
        /// Matches on SEQNUMBR together with the trimmed, upper-cased checkbook ID of record.
        /// </summary>
        public static IEnumerable<two_vw_ebrRulesAppliedToPreProcessedString> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, two_vw_ebrRulesAppliedToPreProcessedString record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                foreach (two_vw_ebrRulesAppliedToPreProcessedString rd in db.two_vw_ebrRulesAppliedToPreProcessedStrings.Where(r => r.SEQNUMBR == record.SEQNUMBR && r.CheckBookID.ToUpper().Trim() == record.CheckBookID.ToUpper().Trim()))
                    yield return rd;
            }
        }

        /// <summary>
        /// Streams all preprocessed-string view rows for the checkbook.
        /// </summary>
        public static IEnumerable<two_vw_ebrRulesAppliedToPreProcessedString> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, String checkbookID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                foreach (two_vw_ebrRulesAppliedToPreProcessedString rd in db.two_vw_ebrRulesAppliedToPreProcessedStrings.Where(r => r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim()))
                    yield return rd;
            }
        }

        /// <summary>
        /// Existence check on the same SEQNUMBR and checkbook pair as the record-based Get, true
        /// when the server-side count for that pair is above zero.
        /// </summary>
        public static bool Exists(this EvtaNex.IConnection connClass, SqlConnection sqlConn, two_vw_ebrRulesAppliedToPreProcessedString record)
        {
            using (CompanyDataClassesDataContext cdc = new CompanyDataClassesDataContext(sqlConn))
            {
                if (cdc.Connection.State != ConnectionState.Open) cdc.Connection.Open();
                cdc.Connection.ChangeDatabase(connClass.Database);
                cdc.CommandTimeout = (connClass.TimeOut != 0 ? connClass.TimeOut : 300);
                try { return cdc.two_vw_ebrRulesAppliedToPreProcessedStrings.Where(r => r.SEQNUMBR == record.SEQNUMBR && r.CheckBookID.ToUpper().Trim() == record.CheckBookID.ToUpper().Trim()).Count() > 0; }
                catch (System.Exception) { throw; }
            }
        }
    }
}
