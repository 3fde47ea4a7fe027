/*
 * Reads, writes and deletes checkbook master rows in table CM00100 through LINQ to SQL, as
 * extension methods on IConnection over one SqlConnection passed in by the caller. Each method
 * opens that connection if needed, points it at connClass.Database, applies the timeout and
 * queries through a data context of its own. Write and Delete depend on Exists and on the
 * DEX_ROW_ID overload of Get to find the stored row, while the other Get overload looks checkbooks
 * up by their ID. Exists and Write have no try block, so an exception in them reaches the caller
 * directly.
 */
namespace EzBankRec.DataModel.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Linq;
    using System.Data.SqlClient;
    using EvtaNex;
    using System.Data;
    using EzBankRec.Common.Descriptor;


    [Description("Table=CM00100")]
    public static class CMCheckbookMaster
    {
        /// <summary>
        /// Deletes the stored row whose DEX_ROW_ID matches the record; with no such row the call
        /// completes without changing anything.
        /// </summary>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, CM00100 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                try
                {
                    if (Exists(connClass, sqlConn, record))
                    {
                        foreach (var rec in Get(connClass, sqlConn, record))
                        {
                            // Attaching against the stored row puts the caller's object under this
                            // context's tracking, so DeleteOnSubmit can mark it for removal.
                            db.CM00100s.Attach(record, rec);
                            db.CM00100s.DeleteOnSubmit(record);
                        }
                    }

                    db.SubmitChanges();
                }
                catch
                { throw; }
            }
        }

        /// <summary>
        /// Gets the specified data class.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL connection.</param>
        /// <param name="record">The record.</param>
        /// <returns>CM00100.</returns>
        public static IEnumerable<CM00100> Get(this IConnection connClass, SqlConnection sqlConn, CM00100 record)
        {
            // As an iterator this does no work until enumerated; the stored rows come back one at
            // a time while the context stays open.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                var recs = from r in db.CM00100s
                           where r.DEX_ROW_ID == record.DEX_ROW_ID
                           select r;

                foreach (var rec in recs)
                    yield return rec;
            }
        }

        /// <summary>
        /// Gets the specified data class.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL connection.</param>
        /// <param name="checkbookID">The checkbook ID.</param>
        /// <returns>CM00100.</returns>
        public static IEnumerable<CM00100> Get(this IConnection connClass, SqlConnection sqlConn, string checkbookID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                // Checkbook IDs are compared in upper case with surrounding spaces trimmed, so "
                // first " matches a stored "FIRST".
                var recs = from r in db.CM00100s
                           where r.CHEKBKID.ToUpper().Trim() == checkbookID.ToUpper().Trim()
                           select r;

                foreach (var rec in recs)
                    yield return rec;
            }
        }

        /// <summary>
        /// Only DEX_ROW_ID is compared; true when one or more rows carry it.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, CM00100 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                return db.CM00100s.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;
            }
        }

        /// <summary>
        /// Writes the specified data class.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL connection.</param>
        /// <param name="record">The record.</param>
        public static void Write(this IConnection connClass, SqlConnection sqlConn, CM00100 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                // A stored ID makes SubmitChanges update the columns that differ from the stored
                // row; otherwise the record is inserted as a new row.
                if (Exists(connClass, sqlConn, record))
                {
                    foreach (var rec in Get(connClass, sqlConn, record))
                        db.CM00100s.Attach(record, rec);
                }
                else
                    db.CM00100s.InsertOnSubmit(record);

                // Errors from the update or insert are not caught here and surface to the caller
                // as thrown.
                db.SubmitChanges();
            }
        }


    }
}
