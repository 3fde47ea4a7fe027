/*
 * Reads, inserts, updates and deletes rows of the SY01500 mapping through LINQ to SQL, as
 * extension methods on IConnection that share the caller's SqlConnection. Every method builds its
 * own CompanyDataDataContext over that connection, opens it if needed and switches it to
 * connClass.SysDatabase before touching the table. Write and Delete first call Exists and then
 * Get, each of which opens a further context on the same connection. The stored row found by
 * DEX_ROW_ID serves as the original values for attaching the caller's record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvtaNex;

namespace QuasaVia.DAL.Controllers
{
    [Description("Table=SY01500")]
    public static class CompanyMaster
    {
        /// <summary>Deletes the specified record.</summary>
        /// <param name="connClass">Database connection object.</param>
        /// <param name="record">Record to be deleted from database.</param>
        public static void Delete(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, SY01500 record)
        {
            // The context lives only for this call; disposing it at the end of the using block
            // drops its change tracking, so nothing attached here carries over to later calls.
            using (CompanyDataDataContext db = new CompanyDataDataContext(sqlConn))
            {
                // ChangeDatabase requires an open connection, so the connection is opened first;
                // if the caller's connection is already open, it is used as it is.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                // The switch is made on the caller's connection, so after this method returns,
                // later commands on sqlConn also run against SysDatabase until something changes
                // it again.
                db.Connection.ChangeDatabase(connClass.SysDatabase);

                try
                {
                    // Exists and Get each run their own query on the same connection before
                    // anything is queued here, and each switches the connection to SysDatabase
                    // again.
                    if (CompanyMaster.Exists(connClass, sqlConn, record))
                    {
                        foreach (var result in CompanyMaster.Get(connClass, sqlConn, record))
                        {
                            // Attach(record, result) registers the caller's record with the stored
                            // row as its original values, which lets DeleteOnSubmit target that
                            // row; rows are matched by DEX_ROW_ID alone.
                            db.SY01500s.Attach(record, result);
                            db.SY01500s.DeleteOnSubmit(record);
                        }
                    }
                    // If no row matched, nothing is pending and SubmitChanges sends no delete, so
                    // a missing row does not raise an error.
                    db.SubmitChanges();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>Gets the specified record.</summary>
        /// <param name="connClass">Database connection object.</param>
        /// <param name="record">Record to be get from database.</param>
        public static IEnumerable<SY01500> Get(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, SY01500 record)
        {
            // As an iterator, this method does not create the context, open the connection or run
            // the query until the caller enumerates. The context is disposed when enumeration
            // finishes or the enumerator is disposed.
            using (CompanyDataDataContext db = new CompanyDataDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.SysDatabase);

                // Only DEX_ROW_ID is compared, so the other fields of record have no effect on
                // which rows come back.
                var x = from r in db.SY01500s
                        where r.DEX_ROW_ID == record.DEX_ROW_ID
                        select r;

                foreach (var result in x)
                {
                    yield return result;
                }
            }
        }

        /// <summary>Gets the records of the specified company.</summary>
        /// <param name="connClass">Database connection object.</param>
        /// <param name="interID">Company ID to be get from database.</param>
        public static IEnumerable<SY01500> Get(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, String interID)
        {
            using (CompanyDataDataContext db = new CompanyDataDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.SysDatabase);

                // Both sides are uppercased and trimmed, so an interID of " two " matches a stored
                // "TWO  ".
                var x = from r in db.SY01500s
                        where r.INTERID.ToUpper().Trim() == interID.ToUpper().Trim()
                        select r;

                foreach (var result in x)
                {
                    yield return result;
                }
            }
        }

        /// <summary>Existses the specified record.</summary>
        /// <param name="connClass">Database connection object.</param>
        /// <param name="record">Record to be get from database.</param>
        public static bool Exists(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, SY01500 record)
        {
            using (CompanyDataDataContext db = new CompanyDataDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.SysDatabase);

                try
                {
                    // Count() > 0 has the server count the matching rows instead of loading them.
                    return (from r in db.SY01500s
                            where r.DEX_ROW_ID == record.DEX_ROW_ID
                            select r).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>Writes the specified record.</summary>
        /// <param name="connClass">Database connection object.</param>
        /// <param name="record">Record to be written into database.</param>
        public static void Write(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, SY01500 record)
        {
            using (CompanyDataDataContext db = new CompanyDataDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.SysDatabase);

                try
                {
                    if (CompanyMaster.Exists(connClass, sqlConn, record))
                    {
                        foreach (var result in CompanyMaster.Get(connClass, sqlConn, record))
                        {
                            // With the stored row as the original, SubmitChanges updates only the
                            // columns where record differs; if no column differs, no update is
                            // sent.
                            db.SY01500s.Attach(record, result);
                        }
                    }
                    else
                    {
                        // When no row carries record's DEX_ROW_ID, record is queued as a new row.
                        db.SY01500s.InsertOnSubmit(record);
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
}
