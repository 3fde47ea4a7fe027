/*
 * LINQ to SQL extension methods on IConnection for the TWO03503 table, described as the import
 * header master. Every method builds its own CompanyDataClassesDataContext over sqlConn, opens it
 * if needed, switches to connClass.Database and applies the timeout, with 300 seconds when TimeOut
 * is 0. Write is the upsert path. It calls the record-based Exists and Get, each of which opens
 * its own context, and then either attaches the record as a modified version of the stored row or
 * queues an insert before SubmitChanges. Delete clears the whole table.
 */
using System;
using System.Linq;

namespace EzBankRec.DataModel.Controllers
{
    using System.Linq;
    using System.Data;
    using System.Data.SqlClient;
    using EvtaNex;
    using EvtaNex.Sql;
    using System.ComponentModel;
    using System.Collections.Generic;
    using global::EzBankRec.DataModel.Models;

    [Description("Table=TWO03503")]
    public static class TMLImportHeaderMaster
    {
        /// <summary>
        /// Removes every row. WHERE 1=1 has no filter, and the table name comes from nameof, so it
        /// tracks the TWO03503 class name.
        /// </summary>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn)
        {
            using CompanyDataClassesDataContext db = new(sqlConn);
            if (db.Connection.State != ConnectionState.Open)
            {
                db.Connection.Open();
            }
            db.Connection.ChangeDatabase(connClass.Database);

            db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

            try
            {
                string query = $"DELETE {nameof(TWO03503)} WHERE 1=1";
                _ = db.ExecuteCommand(query);
                db.SubmitChanges();
            }
            catch (Exception)
            {
                // Rethrows unchanged. The catch only keeps the original stack trace and adds no
                // handling.
                throw;
            }
        }

        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, TWO03503 record)
        {
            using CompanyDataClassesDataContext db = new(sqlConn);
            if (db.Connection.State != ConnectionState.Open)
            {
                db.Connection.Open();
            }
            db.Connection.ChangeDatabase(connClass.Database);
            db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

            try
            {
                // Matches on DEX_ROW_ID alone, so a new record whose row ID does not match any
                // stored row counts as absent.
                return (from r in db.TWO03503s where r.DEX_ROW_ID == record.DEX_ROW_ID select r).Count() > 0;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, int recordType, string importID)
        {
            using CompanyDataClassesDataContext db = new(sqlConn);
            if (db.Connection.State != ConnectionState.Open)
            {
                db.Connection.Open();
            }
            db.Connection.ChangeDatabase(connClass.Database);
            db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

            try
            {
                // Both sides are upper-cased and trimmed, so an import ID of " abc " matches a
                // stored "ABC" for the same record type.
                return
                    (from r in db.TWO03503s where r.RCRDTYPE == recordType && r.Import_ID.ToUpper().Trim() == importID.ToUpper().Trim() select r).Count() > 0;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Lazy iterator: the query and its context run when the caller enumerates the result. It
        /// yields at most the rows that share the record's DEX_ROW_ID.
        /// </summary>
        public static IEnumerable<TWO03503> Get(this IConnection connClass, SqlConnection sqlConn, TWO03503 record)
        {
            using CompanyDataClassesDataContext db = new(sqlConn);
            if (db.Connection.State != ConnectionState.Open)
            {
                db.Connection.Open();
            }
            db.Connection.ChangeDatabase(connClass.Database);
            db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

            IEnumerable<TWO03503> innerQuery = from r in db.TWO03503s where r.DEX_ROW_ID == record.DEX_ROW_ID select r;

            foreach (var item in innerQuery)
            {
                yield return item;
            }
        }

        public static void Write(this IConnection connClass, SqlConnection sqlConn, TWO03503 record)
        {
            using CompanyDataClassesDataContext db = new(sqlConn);
            if (db.Connection.State != ConnectionState.Open)
            {
                db.Connection.Open();
            }
            db.Connection.ChangeDatabase(connClass.Database);
            db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

            try
            {
                // The existence check uses DEX_ROW_ID, so the update path is taken only for
                // records that already carry a stored row ID.
                if (Exists(connClass, sqlConn, record))
                {
                    IEnumerable<TWO03503> attachedRecords = Get(connClass, sqlConn, record);

                    foreach (TWO03503 rec in attachedRecords)
                    {
                        // Table.Attach(entity, original) treats record as the modified version of
                        // the stored row rec, so SubmitChanges updates only the columns that
                        // differ between them.
                        db.TWO03503s.Attach(record, rec);
                    }
                }
                else
                {
                    // New records are only queued here; nothing reaches the database until
                    // SubmitChanges runs below.
                    db.TWO03503s.InsertOnSubmit(record);
                }

                db.SubmitChanges();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
