/*
 * Reads and saves rows of the CM40101 table, keyed either by row id or by transaction type,
 * through LINQ to SQL. Each method prepares its own CompanyDataClassesDataContext over the
 * caller's SqlConnection: it opens the connection if closed, changes to connClass.Database, and
 * applies connClass.TimeOut or 300 seconds. The Get overloads are lazy iterators, while Exists and
 * Write execute at once. Write checks Exists, then either attaches the edited record against the
 * row fetched by Get or queues an insert.
 */
namespace EzBankRec.DataModel.Controllers
{
    using EzBankRec.Common.Descriptor;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Linq;
    using EvtaNex;

    [Description("Table=CM40101")]
    public static class CMTransactionSetup
    {
        /// <summary>
        /// Nothing runs until the result is enumerated; the data context lives until enumeration
        /// finishes or the enumerator is disposed.
        /// </summary>
        public static IEnumerable<CM40101> Get(this IConnection connClass, SqlConnection sqlConn, CM40101 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                // This switches the database of the shared SqlConnection itself, not a copy, so
                // callers see the change afterwards.
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                foreach (CM40101 recs in db.CM40101s.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID))
                    yield return recs;
            }
        }
        /// <summary>
        /// The enum argument is compared by its integer value against the CMTrxType column, and
        /// every row of that type is yielded.
        /// </summary>
        public static IEnumerable<CM40101> Get(this IConnection connClass, SqlConnection sqlConn, CMTrxTypes cmTrxType)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                foreach (CM40101 recs in db.CM40101s.Where(r => r.CMTrxType == (int)cmTrxType))
                    yield return recs;
            }
        }
        /// <summary>
        /// Returns all CM40101 rows lazily; the connection remains busy until iteration stops.
        /// </summary>
        public static IEnumerable<CM40101> Get(this IConnection connClass, SqlConnection sqlConn)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                foreach (CM40101 recs in db.CM40101s)
                    yield return recs;
            }
        }

        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, CM40101 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                try
                {
                    // The count is taken immediately inside the using block; any matching
                    // DEX_ROW_ID makes the result true.
                    return (db.CM40101s.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// This overload is not an extension method and answers whether any setup row exists for
        /// the given transaction type.
        /// </summary>
        public static bool Exists(IConnection connClass, SqlConnection sqlConn, CMTrxTypes cmTrxType)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                try
                {
                    return (db.CM40101s.Where(r => r.CMTrxType == (int)cmTrxType).Count() > 0);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        public static void Write(this IConnection connClass, SqlConnection sqlConn, CM40101 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                try
                {
                    // The existence check decides the path: when a row with this DEX_ROW_ID is
                    // stored, it is updated; otherwise a new row is inserted.
                    if (Exists(connClass, sqlConn, record))
                    {
                        // Get reopens its own context on the same sqlConn to load the stored row,
                        // and that row serves as the original values for Attach.
                        foreach (CM40101 fRecord in connClass.Get(sqlConn, record))
                            db.CM40101s.Attach(record, fRecord);
                    }
                    else
                        db.CM40101s.InsertOnSubmit(record);

                    // This sends the pending update or insert in one call; errors from it are
                    // rethrown to the caller as they are.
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
