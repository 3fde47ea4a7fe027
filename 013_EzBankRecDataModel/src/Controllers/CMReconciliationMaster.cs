/*
 * Reads, inserts, updates and deletes rows of the CM20500 table through LINQ to SQL, as extension
 * methods on EvtaNex.IConnection. Every method builds its own CompanyDataClassesDataContext over
 * the caller's SqlConnection, opens that connection if it is not open, switches it to
 * connClass.Database and uses connClass.TimeOut as the command timeout, or 300 seconds when
 * TimeOut is 0. Write and Delete first call Exists and then the DEX_ROW_ID overload of Get, so one
 * call makes several contexts share the same connection in turn. The Get overloads are lazy
 * iterators, so their query runs only when the result is enumerated.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EvtaNex.Logging;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// Static class containing Linq-To-Sql data-access methods for the CM20500 table.
    /// </summary>
    [System.ComponentModel.Description("Table=CM20500")]
    public static class CMReconciliationMaster
    {
        /// <summary>
        /// Deletes the <paramref name="record"/> from the CM20500 table.
        /// </summary>
        /// <param name="connClass">The interface provided by the implementing class.</param>
        /// <param name="sqlConn">The SQL Server connection to use.  MUST *NOT* BE "NULL" - it *WILL* throw an exception.</param>
        /// <param name="record"><see cref="CM20500"/> record to delete.</param>
        /// <returns>(<see langword="int"/>) the number of records affected.</returns>
        /// <exception cref="System.Exception">Rethrows any exception that might occur.</exception>
        public static int Delete(this EvtaNex.IConnection connClass, SqlConnection sqlConn, CM20500 record)
        {
            // Counts one for each stored row that Get returns for the record's DEX_ROW_ID, so the
            // result is 0 when no row matches.
            int countDeleted = 0;
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn)
            {
                CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300
            })
            {
                // The switch of database below needs an open connection, and the connection may
                // already be open from the caller or an earlier call.
                if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
                db.Connection.ChangeDatabase(connClass.Database);

                try
                {
                    // Exists and Get each build their own context on the same connection, so the
                    // lookup runs apart from the context that submits the delete.
                    if (Exists(connClass, sqlConn, record))
                    {
                        foreach (var data in Get(connClass, sqlConn, record))
                        {
                            // Attaches the caller's record as the current state with the stored
                            // row as its original state, which lets the context delete a row it
                            // did not load itself.
                            db.CM20500s.Attach(record, data);
                            // Ready to proceed with the delete.
                            db.CM20500s.DeleteOnSubmit(record);
                            countDeleted++;
                        }

                    }
                    // Runs even when nothing was attached, and then sends no delete.
                    db.SubmitChanges();
                    return countDeleted;
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Searches the <see cref="CM20500"/> table for the <paramref name="record"/> and returns a value indicating their existance.
        /// </summary>
        /// <param name="record">The <see cref="CM20500"/> to search for.</param>
        /// <returns><see langword="true"/> if the record exists and <see langword="false"/> if the record does not exist.</returns>
        /// <exception cref="System.Exception">Rethrows any exception that might occur.</exception>
        public static bool Exists(this EvtaNex.IConnection connClass, SqlConnection sqlConn, CM20500 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn)
            {
                CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300
            })
            {
                if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
                db.Connection.ChangeDatabase(connClass.Database);
                // Sets the same timeout that the initializer already set.
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                try
                {
                    // Matches on DEX_ROW_ID only, so no other field of the record affects the
                    // result.
                    return (from r in db.CM20500s
                            where r.DEX_ROW_ID == record.DEX_ROW_ID
                            select r).Count() > 0;
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns one more than the largest RECONUM in the table, and 1 when the table is empty.
        /// </summary>
        public static decimal GetNextReconNumber(this EvtaNex.IConnection connClass, SqlConnection sqlConn)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                try
                {
                    if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
                    db.Connection.ChangeDatabase(connClass.Database);
                    db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                    // Casting to decimal? makes Max return null on an empty table instead of
                    // throwing, so ?? 0 gives 0 + 1 = 1, while a largest RECONUM of 42 gives 43.
                    return ((from r in db.CM20500s
                             select (decimal?)r.RECONUM).Max() ?? 0) + 1;
                }
                catch (System.Exception ex)
                {
                    // Logs the exception under this method's name before passing it on to the
                    // caller.
                    Logger.WriteLineException(ex, nameof(GetNextReconNumber));
                    throw;
                }
            }
        }
        /// <summary>
        /// Retrieves all the <see cref="CM20500"/> matching the given <paramref name="record"/>.
        /// </summary>
        /// <param name="record">The record containing search criteria.</param>
        /// <returns>(<see cref="IEnumerable{CM20500}"/>) - A colleciton of <see cref="CM20500"/> objects.</returns>
        public static IEnumerable<CM20500> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, CM20500 record)
        {
            // The iterator body runs only when the caller enumerates it, and the context is
            // disposed when enumeration ends or the enumerator is disposed.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn)
            {
                CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300
            })
            {
                if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                // Matches on DEX_ROW_ID alone, so the sequence has at most as many rows as share
                // that row id.
                foreach (var data in
                        from r in db.CM20500s
                        where r.DEX_ROW_ID == record.DEX_ROW_ID
                        select r)
                {
                    yield return data;
                }
            }
        }

        /// <summary>
        /// Returns the rows for one checkbook and reconciliation number, comparing checkbook IDs
        /// without regard to case or outer spaces.
        /// </summary>
        public static IEnumerable<CM20500> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, string checkBookID, decimal reconNumber)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                // Both sides are upper-cased and trimmed, so an argument of " abc " matches a
                // stored "ABC".
                foreach (var data in
                        from r in db.CM20500s
                        where r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                           && r.RECONUM == reconNumber
                        select r)
                {
                    yield return data;
                }
            }
        }

        /// <summary>
        /// Returns every row with this reconciliation number, whatever its checkbook.
        /// </summary>
        public static IEnumerable<CM20500> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, decimal reconNumber)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                foreach (var data in
                        from r in db.CM20500s
                        where r.RECONUM == reconNumber
                        select r)
                {
                    yield return data;
                }
            }
        }

        /// <summary>
        /// Returns the rows of one checkbook whose Recond flag matches reconciled, with checkbook
        /// IDs compared as in the overload above.
        /// </summary>
        public static IEnumerable<CM20500> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, string checkBookID, bool reconciled)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                // The bool is turned into a byte by ToByte so that it can be compared with the
                // byte Recond column.
                foreach (var data in
                        from r in db.CM20500s
                        where r.CHEKBKID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                           && r.Recond == reconciled.ToByte()
                        select r)
                {
                    yield return data;
                }
            }
        }
        /// <summary>
        /// Inserts or updates the <see cref="CM20500"/> data <paramref name="record"/>.
        /// </summary>
        /// <param name="record">The <see cref="CM20500"/> record to write.</param>
        /// <exception cref="System.Exception">Rethrows any exception that might occur.</exception>
        public static void Write(this EvtaNex.IConnection connClass, SqlConnection sqlConn, CM20500 record)
        {
            // Inserts the record when no row has its DEX_ROW_ID, and otherwise updates the stored
            // row with the record's values.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open) { db.Connection.Open(); }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                try
                {
                    // The existence check picks between the update path and the insert path.
                    if (Exists(connClass, sqlConn, record))
                    {
                        foreach (var data in Get(connClass, sqlConn, record))
                        {
                            // Attaching with the stored row as the original state lets
                            // SubmitChanges compare the two and update the columns that differ.
                            db.CM20500s.Attach(record, data);
                        }
                    }
                    else
                    {
                        // A record whose DEX_ROW_ID matches no row is queued as a new row.
                        db.CM20500s.InsertOnSubmit(record);
                    }
                    // Sends the queued insert or update in one submit, and any failure reaches the
                    // caller through the rethrow below.
                    db.SubmitChanges();
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
        }
    }
}
