/*
 * Reads and writes rows of the CM20501 table through LINQ to SQL, as methods on IConnection that
 * work over a caller-supplied SqlConnection. Each method creates its own
 * CompanyDataClassesDataContext on that connection, opens it if it is closed, switches to
 * connClass.Database and sets the timeout, which is 300 seconds when TimeOut is 0. Rows are found
 * either by DEX_ROW_ID or by reconciliation number plus a checkbook ID compared without regard to
 * case or surrounding spaces. Write calls Exists and Get by DEX_ROW_ID to decide between update
 * and insert, while Max reports the highest DSTSQNUM for a checkbook and reconciliation.
 */
using EzBankRec.DataModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using EvtaNex;

namespace EzBankRec.DataModel.Controllers
{
    using Models;

    [System.ComponentModel.Description("Table=CM20501")]
    public static class CMReconcileAdustments
    {
        private const int DEFAULT_CONNECTION_TIMEOUT = 300;

        /// <summary>
        /// Keyed only on record.DEX_ROW_ID; Write reads the stored row through this overload to
        /// serve as the original values for an update.
        /// </summary>
        public static IEnumerable<CM20501> Get(this IConnection connClass, SqlConnection sqlConn, CM20501 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? DEFAULT_CONNECTION_TIMEOUT : connClass.TimeOut);

                foreach (var v in db.CM20501s.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID))
                {
                    yield return v;
                }
            }
        }

        /// <summary>
        /// The checkbook comparison upper-cases and trims both sides, so " first " matches a stored
        /// "FIRST  ", while RECONUM must match exactly.
        /// </summary>
        public static IEnumerable<CM20501> Get(this IConnection connClass, SqlConnection sqlConn, string checkbookID, int reconNumber)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? DEFAULT_CONNECTION_TIMEOUT : connClass.TimeOut);

                foreach (var v in db.CM20501s.Where(r => r.RECONUM == reconNumber && r.CHEKBKID.ToUpper().Trim() == checkbookID.ToUpper().Trim()))
                {
                    yield return v;
                }
            }
        }

        /// <summary>
        /// Casting each DSTSQNUM to int? makes Max return null instead of throwing when no row
        /// matches, and ?? then supplies 16384. For example, rows holding 100 and 250 give 250, and
        /// no rows give 16384.
        /// </summary>
        public static int Max(this IConnection connClass, SqlConnection sqlConn, string checkbookID, int reconNumber)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? DEFAULT_CONNECTION_TIMEOUT : connClass.TimeOut);

                return (db.CM20501s.
                        Where(r => r.RECONUM == (decimal)reconNumber && r.CHEKBKID.ToUpper().Trim() == checkbookID.ToUpper().Trim()).
                        Select(r => r.DSTSQNUM).Max(r => r as int?) ?? 16384);
            }
        }

        /// <summary>
        /// Runs a single COUNT query on DEX_ROW_ID, and Write uses the answer to choose an update
        /// over an insert.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, CM20501 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? DEFAULT_CONNECTION_TIMEOUT : connClass.TimeOut);

                try
                {
                    return (from r in db.CM20501s
                            where r.DEX_ROW_ID == record.DEX_ROW_ID
                            select r.RECONUM).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Declared without this, so it is called as a plain static method; it uses the same match
        /// rules as the Get by checkbook and reconciliation number.
        /// </summary>
        public static bool Exists(IConnection connClass, SqlConnection sqlConn, string checkbookID, int reconNumber)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? DEFAULT_CONNECTION_TIMEOUT : connClass.TimeOut);

                try
                {
                    return (from r in db.CM20501s
                            where r.RECONUM == reconNumber && r.CHEKBKID.ToUpper().Trim() == checkbookID.ToUpper().Trim()
                            select r.RECONUM).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public static void Write(this IConnection connClass, SqlConnection sqlConn, CM20501 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? DEFAULT_CONNECTION_TIMEOUT : connClass.TimeOut);

                try
                {
                    // Exists and Get each open a separate data context on the same sqlConn while
                    // this one stays open, and Get is fully enumerated before SubmitChanges.
                    if (Exists(connClass, sqlConn, record))
                    {
                        foreach (var v in Get(connClass, sqlConn, record))
                        {
                            // Attach(record, v) tracks record as modified with the stored row v as
                            // its original state, so SubmitChanges writes an UPDATE built from the
                            // differences between them.
                            db.CM20501s.Attach(record, v);
                        }
                    }
                    else
                    {
                        // No stored row has this DEX_ROW_ID, so the record is queued for insertion
                        // as a new row.
                        db.CM20501s.InsertOnSubmit(record);
                    }

                    // Nothing reaches the database before this call, and the catch below only
                    // rethrows.
                    db.SubmitChanges();
                    return;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
    }
}
