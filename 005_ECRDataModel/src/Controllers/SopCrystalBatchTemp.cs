/*
 * Provides operations on the TWO_SOP_CrystalBatch table: clear it, delete one row, test for a row,
 * read rows, and insert or update a row. Each method is an extension on IConnection that wraps the
 * given SqlConnection in a new CompanyDataClassesDataContext, opens it if needed and switches to
 * connClass.Database. Rows are matched only by DEX_ROW_ID. The single-record Delete and Write
 * first call Exists and then Get, each of which builds its own context on the same connection, and
 * only then queue work on their own context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EvtaNex;

namespace ECR.DataModel.Controllers
{
    [Description("TWO_SOP_CrystalBatch")]
    public static class SopCrystalBatchTemp
    {
        /// <summary>
        /// Clears the whole table with one raw DELETE that has no WHERE clause, using the entity
        /// class name as the table name.
        /// </summary>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn)
        {
            using (var conn = new CompanyDataClassesDataContext(sqlConn))
            {
                // Opens the connection only when it is not already open, so an open connection
                // from the caller is reused as it is.
                if (conn.Connection.State != ConnectionState.Open)
                {
                    conn.Connection.Open();
                }

                // Switches to the company database before any query so that the context reads the
                // tables of connClass.Database.
                conn.Connection.ChangeDatabase(connClass.Database);

                try
                {
                    // The database name is trimmed and each closing bracket is doubled so the name
                    // stays inside the [..] quoting; for example "A]B " becomes [A]]B].
                    var query = string.Format("DELETE [{0}]..[{1}]",
                        connClass.Database.Trim().Replace("]", "]]"),
                        typeof(TWO_SOP_CrystalBatch).Name);

                    // ExecuteCommand sends the statement at once, so the context has no tracked
                    // changes for the following SubmitChanges to send.
                    conn.ExecuteCommand(query);

                    conn.SubmitChanges();
                }
                catch (Exception)
                {
                    throw;
                }

            }
        }

        /// <summary>
        /// Deletes the stored row whose DEX_ROW_ID matches record; when no row matches,
        /// SubmitChanges runs with nothing queued and nothing is removed.
        /// </summary>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, TWO_SOP_CrystalBatch record)
        {
            using (var conn = new CompanyDataClassesDataContext(sqlConn))
            {
                if (conn.Connection.State != ConnectionState.Open)
                {
                    conn.Connection.Open();
                }

                conn.Connection.ChangeDatabase(connClass.Database);

                try
                {
                    if (connClass.Exists(sqlConn, record))
                    {
                        var recordList = from r in connClass.Get(sqlConn, record)
                                         select r;

                        foreach (var foundRecord in recordList)
                        {
                            // Attach registers record as the current entity, with the freshly
                            // loaded row as its original values, so this context tracks it and
                            // DeleteOnSubmit can queue its delete.
                            conn.TWO_SOP_CrystalBatches.Attach(record, foundRecord);
                            conn.TWO_SOP_CrystalBatches.DeleteOnSubmit(record);
                        }
                    }

                    conn.SubmitChanges();
                }
                catch (Exception)
                {

                    throw;
                }

            }
        }

        /// <summary>
        /// Returns true when at least one row has record's DEX_ROW_ID; the other fields of record
        /// are ignored.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, TWO_SOP_CrystalBatch record)
        {
            using (var conn = new CompanyDataClassesDataContext(sqlConn))
            {
                if (conn.Connection.State != ConnectionState.Open)
                {
                    conn.Connection.Open();
                }

                conn.Connection.ChangeDatabase(connClass.Database);

                try
                {
                    // Selecting a constant and counting lets the server return a count rather than
                    // whole rows.
                    return (from r in conn.TWO_SOP_CrystalBatches
                            where (r.DEX_ROW_ID == record.DEX_ROW_ID)
                            select 1).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }

            }
        }

        /// <summary>
        /// As an iterator, this method does nothing until the result is enumerated; the context
        /// then lives until enumeration ends or the enumerator is disposed.
        /// </summary>
        public static IEnumerable<TWO_SOP_CrystalBatch> Get(this IConnection connClass, SqlConnection sqlConn,
            TWO_SOP_CrystalBatch record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                var recordList = from r in db.TWO_SOP_CrystalBatches
                                 where
                                     (r.DEX_ROW_ID == record.DEX_ROW_ID)
                                 select r;

                foreach (var foundRecord in recordList)
                {
                    yield return foundRecord;
                }
            }
        }

        /// <summary>
        /// Inserts record, or updates the stored row that has the same DEX_ROW_ID.
        /// </summary>
        public static void Write(this IConnection connClass, SqlConnection sqlConn, TWO_SOP_CrystalBatch record)
        {
            using (var conn = new CompanyDataClassesDataContext(sqlConn))
            {
                if (conn.Connection.State != ConnectionState.Open)
                {
                    conn.Connection.Open();
                }

                conn.Connection.ChangeDatabase(connClass.Database);

                try
                {
                    if (connClass.Exists(sqlConn, record))
                    {
                        var recordList = from foundRecord in connClass.Get(sqlConn, record)
                                         select foundRecord;

                        foreach (var foundRecord in recordList)
                        {
                            // Attaching record against the stored row as its original values lets
                            // SubmitChanges compare the two and update the columns that differ.
                            conn.TWO_SOP_CrystalBatches.Attach(record, foundRecord);
                        }
                    }
                    else
                    {
                        // No row has this DEX_ROW_ID, so the record is queued as a new row.
                        conn.TWO_SOP_CrystalBatches.InsertOnSubmit(record);
                    }

                    conn.SubmitChanges();
                }
                catch (Exception)
                {

                    throw;
                }

            }
        }
    }
}
