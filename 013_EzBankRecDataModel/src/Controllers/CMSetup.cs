/*
 * Reads and saves rows of the CM40100 table through LINQ to SQL, mostly as extension methods on
 * IConnection. Every method wraps the caller's SqlConnection in a new
 * CompanyDataClassesDataContext. It opens the connection if needed, switches it to
 * connClass.Database and sets the command timeout before querying. Write relies on Exists and Get
 * to decide between updating a stored row and inserting a new one.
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

    [Description("Table=CM40100")]
    public static class CMSetup
    {
        /// <summary>
        /// This is an iterator, so opening, switching the database and querying happen only when
        /// the caller starts enumerating. The context is disposed when enumeration ends. Only
        /// record.DEX_ROW_ID is used for the match.
        /// </summary>
        public static IEnumerable<CM40100> Get(this IConnection connClass, SqlConnection sqlConn, CM40100 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                // ChangeDatabase acts on the caller's SqlConnection, so the connection stays on
                // connClass.Database after the method returns.
                db.Connection.ChangeDatabase(connClass.Database);
                // The timeout is in seconds: a TimeOut of 0 falls back to 300, and a TimeOut of 60
                // stays 60.
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                foreach (CM40100 recs in db.CM40100s.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID))
                    yield return recs;
            }
        }
        /// <summary>
        /// Uses the same deferred pattern, filtered on CMRECNUM; it yields nothing when no row
        /// carries that number.
        /// </summary>
        public static IEnumerable<CM40100> Get(this IConnection connClass, SqlConnection sqlConn, int cmRecNum)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                foreach (CM40100 recs in db.CM40100s.Where(r => r.CMRECNUM == cmRecNum))
                    yield return recs;
            }
        }
        /// <summary>
        /// Streams the whole table, pulling rows from the database as the caller iterates.
        /// </summary>
        public static IEnumerable<CM40100> Get(this IConnection connClass, SqlConnection sqlConn)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                foreach (CM40100 recs in db.CM40100s)
                    yield return recs;
            }
        }

        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, CM40100 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                try
                {
                    // Count runs at once, before the context is disposed; one or more rows with
                    // the same DEX_ROW_ID give true.
                    return (db.CM40100s.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Has no this modifier, so it is called as CMSetup.Exists(...) rather than as an
        /// extension.
        /// </summary>
        public static bool Exists(IConnection connClass, SqlConnection sqlConn, int cmRecNum)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                try
                {
                    return (db.CM40100s.Where(r => r.CMRECNUM == cmRecNum).Count() > 0);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        public static void Write(this IConnection connClass, SqlConnection sqlConn, CM40100 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

                try
                {
                    // Exists and Get each build their own context on the same sqlConn while this
                    // one is still open.
                    if (Exists(connClass, sqlConn, record))
                    {
                        foreach (CM40100 fRecord in connClass.Get(sqlConn, record))
                            db.CM40100s.Attach(record, fRecord);
                    }
                    else
                        db.CM40100s.InsertOnSubmit(record);

                    // Nothing reaches the database before this call; a failure here propagates to
                    // the caller unchanged.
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
