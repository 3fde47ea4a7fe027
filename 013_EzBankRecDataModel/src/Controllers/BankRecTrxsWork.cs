using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Linq;
using EvtaNex;
using MSG = EzBankRec.Common.Descriptor.Messages;

namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// Bank reconciliation transactions work file controller.
    /// </summary>
    [System.ComponentModel.Description("Table=TWO_BankTrxRec_WORKs")]
    public static class BankRecTrxsWork
    {
        #region  Counts

        /// <summary>
        /// Returns count of records for supplied reconciliation number and checkbook ID, or zero.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="reconNumber">Reconciliation work series number.</param>
        /// <param name="checkbookID">Checkbook ID</param>
        public static int Count
            (
                this IConnection connClass
                , SqlConnection sqlConn
                , decimal reconNumber, string checkbookID
            )
        {
            int dr;
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                // The connection is opened only when it is not already open, so a caller's open
                // connection is reused. The database switch below stays on sqlConn after this
                // method returns.
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                // A TimeOut of zero means the 300-second default is used, and any other value is
                // used as given.
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                // Both sides are upper-cased and trimmed, so checkbook IDs that differ only in
                // case or in surrounding spaces match.
                dr = (from r in db.TWO_BankTrxRec_WORKs
                      where ((r.CHEKBKID.ToUpper().Trim() == checkbookID.ToUpper().Trim()) && r.RECONUM == reconNumber)
                      select r).Count<TWO_BankTrxRec_WORK>();
            }
            // The count is zero when no row matches both the checkbook and the reconciliation
            // number.
            return dr;
        }

        #endregion

        #region Deletions
        /// <summary>
        /// Deletes the supplied record if it exists.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="record">TWO_BankTrxWork type entity record to delete.</param>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, TWO_BankTrxRec_WORK record)
        {
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                try
                {
                    // Exists and Get each open their own context on the same sqlConn. They run
                    // before this context has tracked anything.
                    if (connClass.Exists(sqlConn, record))
                    {
                        foreach (TWO_BankTrxRec_WORK rec in connClass.Get(sqlConn, record))
                        {
                            // Attach takes record as the current state and rec, read back from the
                            // database by DEX_ROW_ID, as the original. The delete is therefore
                            // built against the stored values.
                            db.TWO_BankTrxRec_WORKs.Attach(record, rec);
                            db.TWO_BankTrxRec_WORKs.DeleteOnSubmit(record);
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
        /// Deletes all of the rows in the TWO_BankTrxRec_WORK for supplied checkbook ID.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="checkbookID">Checkbook ID</param>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, string checkbookID)
        {
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                try
                {
                    // The table name comes from the TableAttribute on TWO_BankTrxRec_WORK, so it
                    // follows the entity mapping. Single quotes in the checkbook ID are doubled so
                    // the value stays one SQL string literal. A null ID becomes an empty string.
                    string sql = string.Format(MSG.SqlDeleteAllParm4, connClass.Database
                        , EvtaNex.Shared.Common.GetAttributeValue<TableAttribute, string>(typeof(TWO_BankTrxRec_WORK), (TableAttribute ta) => ta.Name)
                        , "CHEKBKID", (checkbookID ?? string.Empty).Replace("'", "''"));
                    // ExecuteCommand sends the statement at once, outside change tracking. This
                    // context tracks no entities, so the SubmitChanges that follows has nothing to
                    // send.
                    db.ExecuteCommand(sql, new object[] { });
                    db.SubmitChanges();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Deletes all of the rows in the TWO_BankTrxRec_WORK for supplied checkbook ID.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="checkbookID">Checkbook ID</param>
        /// <param name="returnCount">Parameter determines return parameter type</param>
        public static int Delete(this IConnection connClass, SqlConnection sqlConn, string checkbookID, bool returnCount = true)
        {
            // The count stays zero when the statement affects no rows.
            int dr = 0;
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                try
                {
                    // This builds the same statement as the two-argument Delete, but the column
                    // name comes from MSG.SqlFieldNameCheckBookID.
                    string sql = string.Format(MSG.SqlDeleteAllParm4, connClass.Database
                        , EvtaNex.Shared.Common.GetAttributeValue<TableAttribute, string>(typeof(TWO_BankTrxRec_WORK), (TableAttribute ta) => ta.Name)
                        , MSG.SqlFieldNameCheckBookID, (checkbookID ?? string.Empty).Replace("'", "''"));
                    // ExecuteCommand returns the number of rows the statement affected, and that
                    // number is handed back to the caller.
                    dr = db.ExecuteCommand(sql, new object[] { });
                    db.SubmitChanges();
                }
                catch (Exception)
                {
                    throw;
                }
            }

            return dr;
        }
        #endregion

        #region Getters and Links

        /// <summary>
        /// Returns Single Row in TWO_BankTrxWork based on unique key.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="record">TWO_BankTrxWork record</param>
        public static IEnumerable<TWO_BankTrxRec_WORK> Get(this IConnection connClass, SqlConnection sqlConn, TWO_BankTrxRec_WORK record)
        {
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                // Because of yield, nothing runs when the method is called. The context is
                // created, the database is switched and the query is sent on the first MoveNext.
                // The context lives until enumeration ends or the enumerator is disposed, so
                // callers must finish or dispose it.
                foreach (TWO_BankTrxRec_WORK r in (from r in db.TWO_BankTrxRec_WORKs where r.DEX_ROW_ID == record.DEX_ROW_ID select r))
                    yield return r;
            }
        }
        /// <summary>
        /// Returns all Rows in the TWO_BankTrxRec_WORK table for given checkbook ID. 
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="checkBookID">The unique checkbook ID</param>
        public static IEnumerable<TWO_BankTrxRec_WORK> Get(this IConnection connClass, SqlConnection sqlConn, string checkBookID)
        {
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                // Every row of the checkbook is returned, regardless of reconciliation or
                // statement entry number.
                foreach (TWO_BankTrxRec_WORK r in (from r in db.TWO_BankTrxRec_WORKs
                                                   where r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                                                   select r))
                    yield return r;
            }
        }
        /// <summary>
        /// Returns All Rows in the TWO_BankTrxWork Bank Transactions for specified checkbook ID and bank statement entry series number.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="checkBookID">checkbookID</param>
        /// <param name="cmrecnum">Unique bank-statement-entry-series identification number.</param>
        public static IEnumerable<TWO_BankTrxRec_WORK> Get(this IConnection connClass, SqlConnection sqlConn, string checkBookID, decimal cmrecnum)
        {
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                // The checkbook and statement entry number are matched without a reconciliation
                // filter.
                foreach (TWO_BankTrxRec_WORK r in (from r in db.TWO_BankTrxRec_WORKs
                                                   where ((r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim())
                                                   && (r.CMRECNUM == cmrecnum))
                                                   select r))
                    yield return r;
            }
        }
        /// <summary>
        /// Returns all Rows in the TWO_BankTrxRec_WORK for given reconciliation series number.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="reconNum">Bank Reconciliation series Unique reference number.</param>
        public static IEnumerable<TWO_BankTrxRec_WORK> Get(this IConnection connClass, SqlConnection sqlConn, decimal reconNum)
        {
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                // This overload takes a decimal reconciliation number with no checkbook filter, so
                // it returns rows from every checkbook.
                foreach (TWO_BankTrxRec_WORK r in (from r in db.TWO_BankTrxRec_WORKs where r.RECONUM == reconNum select r))
                    yield return r;
            }
        }
        /// <summary>
        /// Returns All Rows in the TWO_BankTrxWork Bank Transactions for specified work file reconciliation number.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="reconNum">Bank Reconciliation series Unique reference number.</param>
        /// <param name="checkBookID">checkbookID</param>
        public static IEnumerable<TWO_BankTrxRec_WORK> Get(this IConnection connClass, SqlConnection sqlConn, int reconNum, string checkBookID)
        {
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                // The int reconciliation number is compared with RECONUM, so fractional
                // reconciliation numbers can never match this overload.
                foreach (TWO_BankTrxRec_WORK r in (from r in db.TWO_BankTrxRec_WORKs
                                                   where ((r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim())
                                                   && (r.RECONUM == reconNum))
                                                   select r))
                    yield return r;
            }
        }
        /// <summary>
        /// Returns All Rows in the TWO_BankTrxWork Bank Transactions for specified work file reconciliation number.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="reconNum">Bank Reconciliation series Unique reference number.</param>
        /// <param name="checkBookID">checkbookID</param>
        /// <param name="cmrecnum">Unique bank-statement-entry-series identification number.</param>
        public static IEnumerable<TWO_BankTrxRec_WORK> Get(this IConnection connClass, SqlConnection sqlConn, int reconNum, string checkBookID, decimal cmrecnum)
        {
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                // A row must match all three keys, the checkbook, the reconciliation number and
                // the statement entry number, to be returned.
                foreach (TWO_BankTrxRec_WORK r in (from r in db.TWO_BankTrxRec_WORKs
                                                   where ((r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim())
                                                   && (r.RECONUM == reconNum)
                                                   && (r.CMRECNUM == cmrecnum))
                                                   select r))
                    yield return r;
            }
        }

        /// <summary>
        /// Returns All Rows in the TWO_BankTrxWork Bank Transactions for specified work file reconciliation number.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="checkBookID">Checkbook ID</param>
        /// <param name="reconNum">Bank Reconciliation series Unique reference number</param>
        /// <param name="linkID">The master bank transaction Link ID</param>
        public static IEnumerable<TWO_BankTrxRec_WORK> Get(this IConnection connClass, SqlConnection sqlConn, string checkBookID, int reconNum, int linkID)
        {
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                // A row must match the checkbook, the reconciliation number and the link ID at
                // once.
                foreach (TWO_BankTrxRec_WORK r in (from r in db.TWO_BankTrxRec_WORKs
                                                   where ((r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim())
                                                   && (r.RECONUM == reconNum)
                                                   && (r.LinkID == linkID))
                                                   select r))
                    yield return r;
            }
        }

        /// <summary>
        /// Returns All Rows in the TWO_BankTrxRec_WORK table for specified checkbook ID, bank statement entry record number and master transactions Link ID.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="checkBookID">Checkbook ID</param>
        /// <param name="cmrecnum">Unique record number for the Bank Statement Entry table.</param>
        /// <param name="linkID">The master bank transaction Link ID</param>
        public static IEnumerable<TWO_BankTrxRec_WORK> Get
            (
                IConnection connClass
                , SqlConnection sqlConn
                , string checkBookID
                , decimal cmrecnum
                , int linkID
            )
        {
            // This overload is not an extension method, so it must be called through the class
            // name. It filters by checkbook, statement entry number and link ID.
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                foreach (TWO_BankTrxRec_WORK r in (from r in db.TWO_BankTrxRec_WORKs
                                                   where ((r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim())
                                                   && (r.CMRECNUM == cmrecnum)
                                                   && (r.LinkID == linkID))
                                                   select r))
                    yield return r;
            }
        }

        /// <summary>
        /// Gets all master links in the TWO_BankTrxWork Bank Transactions for specified work file reconciliation number.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="reconNum">Bank Reconciliation series Unique reference number.</param>
        /// <param name="checkBookID">checkbookID</param>
        public static IEnumerable<TWO_BankTrxRec_WORK> GetLinks(this IConnection connClass, SqlConnection sqlConn, int reconNum, string checkBookID)
        {
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                // A LinkID of zero is excluded, so only rows that carry a link are returned.
                foreach (TWO_BankTrxRec_WORK r in (from r in db.TWO_BankTrxRec_WORKs
                                                   where ((r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim())
                                                   && (r.RECONUM == reconNum)
                                                   && (r.LinkID != 0))
                                                   select r))
                    yield return r;
            }
        }
        /// <summary>
        /// Gets an IEnumerator of all master Link IDs in the TWO_BankTrxWork Bank Transactions for specified checkbook..
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="checkBookID">checkbookID</param>
        public static IEnumerable<int> GetLinkIDs(this IConnection connClass, SqlConnection sqlConn, string checkBookID)
        {
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                // Only LinkID is projected, and no Distinct is applied. A link shared by several
                // rows is returned once per row.
                foreach (int i in (from r in db.TWO_BankTrxRec_WORKs
                                   where ((r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim())
                                   && (r.LinkID != 0))
                                   select r.LinkID))
                    yield return i;
            }
        }
        /// <summary>
        /// Gets the maximum Bank Statemtent Entry series ID value from the work file, or 16384 when the work file is empty.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        public static decimal Max(this IConnection connClass, SqlConnection sqlConn)
        {
            // This starting value is always replaced by the query result or by 16384.
            decimal dr = 0;
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                // Casting each CMRECNUM to decimal? makes Max return null on an empty table
                // instead of throwing, so 16384 is returned then. The scan covers every checkbook
                // and reconciliation. For example, rows holding 16390 and 16400 give 16400, and no
                // rows give 16384.
                dr = db.TWO_BankTrxRec_WORKs.Select(r => r.CMRECNUM).Max(r => (decimal?)r) ?? 16384m;
            }

            return dr;
        }
        #endregion

        #region Exists and Writes
        /// <summary>
        /// Checks the reconciliation work transactions file and
        /// returns true if the record already exists.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="record">BankRecWorkTrx type entity</param>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, TWO_BankTrxRec_WORK record)
        {
            // The count starts at -1, so the method returns true only when the query actually
            // counted at least one row.
            int dr = -1;
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                try
                {
                    // The row is matched only by DEX_ROW_ID. The checkbook and reconciliation
                    // values on record play no part.
                    dr = ((from r in db.TWO_BankTrxRec_WORKs
                           where r.DEX_ROW_ID == record.DEX_ROW_ID
                           select r).Count<TWO_BankTrxRec_WORK>());
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return dr > 0;

        }

        /// <summary>
        /// Checks the reconciliation work transactions file and
        /// returns true if the record already exists.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        public static bool Exists(IConnection connClass, SqlConnection sqlConn, string checkbookID, int cmrecnum)
        {
            // This method is not an extension, so it must be called as BankRecTrxsWork.Exists.
            // Note that cmrecnum is an int here.
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                try
                {
                    // The Count is sent to the server, and the result is true when at least one
                    // row of the checkbook has this statement entry number.
                    return ((from r in db.TWO_BankTrxRec_WORKs
                             where ((r.CHEKBKID.ToUpper().Trim() == checkbookID.ToUpper().Trim())
                             && (r.CMRECNUM == cmrecnum))
                             select r).Count<TWO_BankTrxRec_WORK>()) > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Returns the unique primary key row id of the inserted or modified record.
        /// </summary>
        /// <param name="connClass">IConnection implementing class.</param>
        /// <param name="sqlConn">sqlConn SqlConnection for database query.</param>
        /// <param name="record">TWO_BankTrxWork type entity</param>
        public static int Write(this IConnection connClass, SqlConnection sqlConn, TWO_BankTrxRec_WORK record)
        {
            int dr = 0;
            using (CompanyDataClassesDataContext db =
                           new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                try
                {
                    // The row is matched only by DEX_ROW_ID, so a record whose DEX_ROW_ID matches
                    // no row is inserted.
                    if (connClass.Exists(sqlConn, record))
                    {
                        foreach (TWO_BankTrxRec_WORK rec in connClass.Get(sqlConn, record))
                        {
                            // record is attached as modified against the stored row rec.
                            // SubmitChanges then issues an update for the columns whose values
                            // differ. The returned ID is the stored row's DEX_ROW_ID.
                            db.TWO_BankTrxRec_WORKs.Attach(record, rec);
                            dr = rec.DEX_ROW_ID;
                        }
                    }
                    else
                    {
                        // For an insert, changes are submitted first so that DEX_ROW_ID holds the
                        // identity assigned by the database when it is read from record.
                        db.TWO_BankTrxRec_WORKs.InsertOnSubmit(record);
                        db.SubmitChanges();
                        dr = record.DEX_ROW_ID;
                    }
                    db.SubmitChanges();
                    return dr;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        #endregion
    }
}
