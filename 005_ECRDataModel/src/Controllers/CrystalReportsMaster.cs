/*
 * Reads and writes rows of TWO04905 through IConnection extension methods, each on a fresh data
 * context over the caller's SqlConnection that is opened when needed and switched to
 * connClass.Database. Rows are found either by DEX_ROW_ID alone or by combinations of EmailCardID,
 * RPRTNAME, EmailDictionaryID, Crystal_Report_Type and Default_Report, with text keys matched
 * regardless of case and surrounding spaces. Write and the single-record Delete first call Exists
 * and Get by DEX_ROW_ID, each opening its own context on the same connection, then queue the
 * change on their outer context and submit it. The Get overloads are lazy iterators.
 */
namespace ECR.DataModel.Controllers
{
    using ECR.Common.Descriptor;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Linq;
    using EvtaNex;
    using EvtaNex.Shared;

    [Description("TWO04905")]
    public static class CrystalReportsMaster
    {
        /// <summary>
        /// Removes every row of TWO04905 in connClass.Database with one raw DELETE statement; no
        /// filter is applied.
        /// </summary>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                try
                {
                    // The database name is trimmed and each "]" doubled so it stays inside its
                    // brackets, e.g. "Co]A " becomes [Co]]A]; the table name comes from the
                    // TWO04905 type, and the empty part between the dots means the default schema.
                    string sql = string.Format("DELETE [{0}]..[{1}]", connClass.Database.Trim().Replace("]", "]]"), typeof(TWO04905).Name);

                    // ExecuteCommand sends the statement at once, outside the context's change
                    // tracking.
                    db.ExecuteCommand(sql);
                    db.SubmitChanges();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes the row whose DEX_ROW_ID equals record.DEX_ROW_ID; when no such row exists
        /// nothing is queued and the submit sends no command.
        /// </summary>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, TWO04905 record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                try
                {
                    // Exists and Get each run on their own context over the same connection; the
                    // outer context only tracks the record being deleted.
                    if (Exists(connClass, sqlConn, record))
                    {
                        foreach (var item in Get(connClass, sqlConn, record))
                        {
                            // Attach registers record with the freshly read row as its original
                            // state, which the context needs before it can delete an entity it did
                            // not load itself.
                            db.TWO04905s.Attach(record, item);

                            db.TWO04905s.DeleteOnSubmit(record);
                        }
                    }

                    db.SubmitChanges();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Checks by DEX_ROW_ID only; every other column of record is ignored.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, TWO04905 record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                try
                {
                    return db.TWO04905s.Where(r =>
                         r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Matches on card ID, report name and dictionary ID whatever the report type; text keys
        /// are upper-cased and trimmed on both sides, so " inv " finds "INV".
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, string controlID, string reportName, int dictID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                try
                {
                    return db.TWO04905s.Where(r =>
                        r.EmailCardID.ToUpper().Trim() == controlID.ToUpper().Trim() &&
                        r.RPRTNAME.ToUpper().Trim() == reportName.ToUpper().Trim() &&
                        r.EmailDictionaryID == dictID).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Same as the previous overload with Crystal_Report_Type also required; the enum is cast
        /// to short, so its numeric value is what gets compared.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, string controlID, CrystalReportTypes reportType, string reportName, int dictID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                try
                {
                    return db.TWO04905s.Where(r =>
                        r.EmailCardID.ToUpper().Trim() == controlID.ToUpper().Trim() &&
                        r.Crystal_Report_Type == (short)reportType &&
                        r.RPRTNAME.ToUpper().Trim() == reportName.ToUpper().Trim() &&
                        r.EmailDictionaryID == dictID).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Looks for a row of the given type and card whose Default_Report equals defaultReport
        /// after ToByte conversion; the report name plays no part here.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, string controlID, CrystalReportTypes reportType, int dictID, bool defaultReport)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                try
                {
                    return db.TWO04905s.Where(r =>
                        r.EmailDictionaryID == dictID &&
                        r.Crystal_Report_Type == (short)reportType &&
                        r.EmailCardID.ToUpper().Trim() == controlID.ToUpper().Trim() &&
                        r.Default_Report == defaultReport.ToByte()).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Lazy iterator: no connection is opened and no database switched until the caller
        /// enumerates, and the context is disposed when enumeration ends. Yields the row with
        /// record's DEX_ROW_ID and is what Delete and Write use to fetch the stored row.
        /// </summary>
        public static IEnumerable<TWO04905> Get(this IConnection connClass, SqlConnection sqlConn, TWO04905 record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                foreach (var item in db.TWO04905s.Where(r =>
                    r.DEX_ROW_ID == record.DEX_ROW_ID))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Yields every row for one dictionary ID; an ID with no rows gives an empty sequence.
        /// </summary>
        public static IEnumerable<TWO04905> Get(this IConnection connClass, SqlConnection sqlConn, int dictID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                foreach (var item in db.TWO04905s.Where(r =>
                    r.EmailDictionaryID == dictID))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Uses the same four-part predicate as the matching Exists overload, so both give
        /// consistent answers for the same arguments.
        /// </summary>
        public static IEnumerable<TWO04905> Get(this IConnection connClass, SqlConnection sqlConn, string controlID, CrystalReportTypes reportType, string reportName, int dictID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                foreach (var item in db.TWO04905s.Where(r =>
                    r.EmailCardID.ToUpper().Trim() == controlID.ToUpper().Trim() &&
                    r.Crystal_Report_Type == (short)reportType &&
                    r.RPRTNAME.ToUpper().Trim() == reportName.ToUpper().Trim() &&
                    r.EmailDictionaryID == dictID))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Same predicate as the defaultReport Exists overload, yielding the rows instead of
        /// counting them.
        /// </summary>
        public static IEnumerable<TWO04905> Get(this IConnection connClass, SqlConnection sqlConn, string controlID, CrystalReportTypes reportType, int dictID, bool defaultReport)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                foreach (var item in db.TWO04905s.Where(r =>
                    r.EmailDictionaryID == dictID &&
                    r.Crystal_Report_Type == (short)reportType &&
                    r.EmailCardID.ToUpper().Trim() == controlID.ToUpper().Trim() &&
                    r.Default_Report == defaultReport.ToByte()))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Matches type, report name and dictionary ID across all card IDs, so several rows can
        /// come back.
        /// </summary>
        public static IEnumerable<TWO04905> Get(this IConnection connClass, SqlConnection sqlConn, CrystalReportTypes reportType, string reportName, int dictID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                foreach (var item in db.TWO04905s.Where(r =>
                    r.Crystal_Report_Type == (short)reportType &&
                    r.RPRTNAME.ToUpper().Trim() == reportName.ToUpper().Trim() &&
                    r.EmailDictionaryID == dictID))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Matches only report name and dictionary ID, across every card and report type.
        /// </summary>
        public static IEnumerable<TWO04905> Get(this IConnection connClass, SqlConnection sqlConn, string reportName, int dictID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                foreach (var item in db.TWO04905s.Where(r =>
                    r.RPRTNAME.ToUpper().Trim() == reportName.ToUpper().Trim() &&
                    r.EmailDictionaryID == dictID))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Declared without this, so it is called as CrystalReportsMaster.Get(...) rather than on
        /// an IConnection value.
        /// </summary>
        public static IEnumerable<TWO04905> Get(IConnection connClass, SqlConnection sqlConn, string controlID, string reportName, int dictID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                foreach (var item in db.TWO04905s.Where(r =>
                    r.EmailCardID.ToUpper().Trim() == controlID.ToUpper().Trim() &&
                    r.RPRTNAME.ToUpper().Trim() == reportName.ToUpper().Trim() &&
                    r.EmailDictionaryID == dictID))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Upserts record keyed on DEX_ROW_ID: an existing row gets the record's values written
        /// over it, otherwise the record is inserted.
        /// </summary>
        public static void Write(this IConnection connClass, SqlConnection sqlConn, TWO04905 record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                try
                {
                    if (Exists(connClass, sqlConn, record))
                    {
                        foreach (var item in Get(connClass, sqlConn, record))
                        {
                            // Attaching with the stored row as original lets the context compare
                            // each column and send an UPDATE for those that differ.
                            db.TWO04905s.Attach(record, item);
                        }
                    }
                    else
                    {
                        // A record whose DEX_ROW_ID matches no row is queued as a new INSERT.
                        db.TWO04905s.InsertOnSubmit(record);
                    }

                    // One SubmitChanges sends the queued INSERT or UPDATE; a database error
                    // surfaces here and the catch rethrows it unchanged.
                    db.SubmitChanges();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
    }
}
