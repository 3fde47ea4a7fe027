/*
 * Static extension methods read and write CM20200 rows through a LINQ to SQL DataContext built
 * over the caller's SqlConnection. Each method repeats the same setup: open the connection if
 * needed, switch it to connClass.Database and set the command timeout, then run one query. The Get
 * overloads are iterators, so that setup and the query run only when the caller enumerates, and
 * the context is disposed when enumeration ends. Write combines Exists and the record-based Get to
 * choose between updating and inserting. Max supplies the highest reconciliation number, and
 * ActiveRecon counts rows with raw SQL.
 */
using EzBankRec.Common.Descriptor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;

namespace EzBankRec.DataModel.Controllers
{
    [Description("Table=CM20200")]
    public static class CMTransactionsWork
    {
        /// <summary>
        /// Answers whether a reconciliation number has any row for the checkbook with a nonzero
        /// cleared amount, using a raw COUNT(*) rather than the mapped table. The trimmed checkbook
        /// ID is passed as the {0} parameter of ExecuteQuery, while reconNumber is written into the
        /// SQL text as its string form.
        /// </summary>
        public static bool ActiveRecon(this EvtaNex.IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, string checkBookID, decimal reconNumber, bool excludeVoids = false)
        {

            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                // The caller's connection may already be open, and opening an open SqlConnection
                // throws, so it is opened only when it is not.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {//If condition
                    db.Connection.Open();
                }

                // Points the connection at the company database named by connClass before any
                // query runs; the switch stays in effect on sqlConn while it remains open.
                db.Connection.ChangeDatabase(connClass.Database);

                // A TimeOut of 0 counts as unset and falls back to 300 seconds; a TimeOut of 60
                // gives 60.
                db.CommandTimeout = (connClass.TimeOut == default) ? 300 : connClass.TimeOut;

                try
                {

                    // The table name is qualified with the trimmed database name in brackets, then
                    // the name from CM20200's TableAttribute, and aliased t1 for the WHERE
                    // clauses.
                    string sql = "SELECT COUNT(*) FROM [" + (connClass.Database.Trim()) + "]";
                    sql += "." + EvtaNex.Shared.Common.GetAttributeValue<System.Data.Linq.Mapping.TableAttribute, string>(typeof(CM20200), ta => ta.Name) + " t1";

                    sql += " WHERE t1." + Messages.SqlFieldNameCheckBookID + " = {0}";
                    sql += @" AND t1." +  Messages.SqlFieldNameReconNum + " = " + reconNumber;
                    sql += @" AND t1." + Messages.SqlFieldClrdAmt + " != 0";
                    if (excludeVoids)
                    {
                        // This branch runs only when excludeVoids is true, so the value compared
                        // with the voided column is always ToInt(false).
                        sql += string.Format(" AND t1.{0} = {1}  ", Messages.SqlFieldVoided, EvtaNex.Shared.Common.ToInt(!excludeVoids));
                    }
                    // ExecuteQuery maps the single COUNT(*) column to int, and summing the
                    // sequence turns that one-row result into a number, so any matching row makes
                    // the method return true.
                    if (System.Linq.Enumerable.Sum(db.ExecuteQuery<int>(sql, checkBookID.Trim()), r => ((int)r)) > 0)
                    {//If condition
                        return true;
                    }

                    return false;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public static bool Exists(this EvtaNex.IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, CM20200 @record)
        {

            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {//If condition
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = (connClass.TimeOut == default) ? 300 : connClass.TimeOut;

                try
                {

                    // Existence is decided by DEX_ROW_ID alone, and other fields of the record are
                    // not compared. Count > 0 is translated to SQL, so no rows are loaded.
                    return System.Linq.Queryable.Count(from r in db.CM20200s where r.DEX_ROW_ID == @record.DEX_ROW_ID select r) > 0;

                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// As an iterator, none of this runs until the first MoveNext. The DataContext is then
        /// disposed when enumeration completes or the enumerator is disposed.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<CM20200> Get(this EvtaNex.IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, CM20200 @record)
        {

            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {//If condition
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = (connClass.TimeOut == default) ? 300 : connClass.TimeOut;

                foreach (var item in from r in db.CM20200s where r.DEX_ROW_ID == @record.DEX_ROW_ID select r)
                {
                    yield return item;
                }
                
            }
        }

        /// <summary>
        /// Yields every non-voided row whose Recond equals reconciledState, across all checkbooks.
        /// </summary>
        public static IEnumerable<CM20200> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn,
            short reconciledState)
        {

            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {//If condition
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = (connClass.TimeOut == default) ? 300 : connClass.TimeOut;           

                foreach (var item in from r in db.CM20200s where r.Recond == reconciledState && r.VOIDED == 0 select r)
                {
                    yield return item;
                }

            }

        }

        public static IEnumerable<CM20200> Get(this EvtaNex.IConnection connClass, 
            SqlConnection sqlConn, string checkBookID, DateTime startDate, DateTime endDate, short reconciledState)
        {

            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {//If condition
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = (connClass.TimeOut == default) ? 300 : connClass.TimeOut;

                // The checkbook comparison trims and upper-cases both sides, so " chk1" matches
                // "CHK1 ". Both date bounds are inclusive and include the time of day, so an
                // endDate at midnight excludes rows stamped later that same day.
                foreach (var item in from r in db.CM20200s where r.VOIDED == 0 && r.Recond == reconciledState 
                                     && (r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                                        && r.TRXDATE >= startDate && r.TRXDATE <= endDate) select r)
                {
                    yield return item;
                }
            }

        }

        /// <summary>
        /// Yields all non-voided rows of one checkbook, matched after trimming and upper-casing
        /// both IDs.
        /// </summary>
        public static IEnumerable<CM20200> Get(this EvtaNex.IConnection connClass, 
                SqlConnection sqlConn, string checkBookID)
        {

            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {//If condition
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = (connClass.TimeOut == default) ? 300 : connClass.TimeOut;

                foreach (var item in from r in db.CM20200s where r.VOIDED == 0 && r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim() select r)
                {
                    yield return item;
                }
            }

        }


        /// <summary>
        /// Yields the non-voided rows of one checkbook that are tied to reconciliation number
        /// cmrecnum.
        /// </summary>
        public static IEnumerable<CM20200> Get(this EvtaNex.IConnection connClass,
            SqlConnection sqlConn, string checkBookID, decimal cmrecnum)
        {

            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {//If condition
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = (connClass.TimeOut == default) ? 300 : connClass.TimeOut;

                foreach (var item in from r in db.CM20200s where r.CMRECNUM == cmrecnum && r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                                     && r.VOIDED == 0 select r)
                {
                    yield return item;
                }
                    
                
            }
        }

        public static IEnumerable<CM20200> Get(this EvtaNex.IConnection connClass,
            SqlConnection sqlConn, string checkBookID, string documentNumber)
        {

            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {//If condition
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = (connClass.TimeOut == default) ? 300 : connClass.TimeOut;

                // Document number and checkbook are both matched case-insensitively after
                // trimming. More than one row can be yielded, since only these two fields and
                // VOIDED filter the rows.
                foreach (var item in from r in db.CM20200s where r.CMTrxNum.ToUpper().Trim() == documentNumber.ToUpper().Trim()
                                     && r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim() 
                                      && r.VOIDED == 0
                                     select r)
                {
                    yield return item;
                }
                
            }
        }

        /// <summary>
        /// Both checkbook and reconNum are ignored; the result is the same table-wide maximum that
        /// the two-argument overload returns.
        /// </summary>
        [Obsolete("Please change to the Max(connClass, sqlConn) as the checkbook and reconum are not part of primary key.")]
        public static decimal Max(this EvtaNex.IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, string checkBoookID, int reconNum)
        {

            return Max(connClass, sqlConn);
        }

        public static decimal Max(this EvtaNex.IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn)
        {

            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {//If condition
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = (connClass.TimeOut == default) ? 300 : connClass.TimeOut;

                // find the last reconnumber from the table
                var mRet = System.Linq.Queryable.Max(from r in db.CM20200s select (decimal?)r.CMRECNUM);

                // The cast to decimal? makes Max yield null on an empty table instead of throwing,
                // and 16384 is returned in that case. Otherwise the result is the largest CMRECNUM
                // over all checkbooks.
                return mRet.HasValue ? mRet.Value : 16384;
            }
        }

        /// <summary>
        /// Saves the record as an update when a row with its DEX_ROW_ID exists, and as an insert
        /// otherwise.
        /// </summary>
        public static void Write(this EvtaNex.IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, CM20200 @record)
        {

            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {//If condition
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = (connClass.TimeOut == default) ? 300 : connClass.TimeOut;

                try
                {
                    // Exists and Get each build their own DataContext over the same sqlConn, so
                    // this lookup runs apart from db. db tracks only what is attached or inserted
                    // below.
                    if (Exists(connClass, sqlConn, @record))
                    {
                        foreach (var item in Get(connClass, sqlConn, @record))
                        {
                            // Attaching with the fetched row as the original state marks the
                            // record as modified, so SubmitChanges updates the columns that differ
                            // from the stored row.
                            db.CM20200s.Attach(@record, item);
                        }
                    }
                    else
                    {
                        // No row has this DEX_ROW_ID, so the record is queued as a new row.
                        db.CM20200s.InsertOnSubmit(@record);
                    }

                    // Sends the pending update or insert; nothing reaches the database before this
                    // call.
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
