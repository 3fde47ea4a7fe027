/*
 * Reads, counts, inserts, updates and deletes rows of the SY01200 mapping through LINQ to SQL, as
 * extension methods on IConnection that share the caller's SqlConnection. Each method builds its
 * own CompanyDataDataContext and opens the connection if needed. It switches that connection to
 * connClass.Database and sets a command timeout, which defaults to 300 seconds when
 * connClass.TimeOut is 0. Lookups either match one row by DEX_ROW_ID or filter company-type rows
 * by company ID and address code, ignoring case and surrounding blanks. Write and Delete call
 * Exists and Get first, and these open further contexts on the same connection. One Delete
 * overload runs a formatted SQL command through ExecuteCommand instead of using change tracking.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Linq;
using EvtaNex;
using EvtaNex.Shared;

namespace QuasaVia.DAL.Controllers
{
    [Description("Table=SY01200")]
    public static class InetAddressMaster
    {
        /// <summary>
        /// Returns how many address rows exist for the given address code under the given company
        /// ID.
        /// </summary>
        public static int Count(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, String addressCode, String interid)
        {
            using (CompanyDataDataContext db = new CompanyDataDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                // CommandTimeout is in seconds. A TimeOut of 0 gives 300 seconds, and a TimeOut of
                // 60 gives 60. The value applies only to this context; the nested Exists and Get
                // calls set their own.
                db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

                // Only rows whose Master_Type equals MasterTypeCompany are counted. Master_ID and
                // ADRSCODE are each compared uppercased and trimmed, so "main " under company
                // "two" matches a stored "MAIN" under "TWO".
                return (from r in db.SY01200s
                        where r.Master_Type == Descriptor.Messages.MasterTypeCompany &&
                              r.Master_ID.Trim().ToUpper() == interid.ToUpper().Trim() &&
                              r.ADRSCODE.ToUpper().Trim() == addressCode.ToUpper().Trim()
                        select r).Count();
            }
        }

        /// <summary>Deletes the specified record.</summary>
        /// <param name="connClass">Database connection object.</param>
        /// <param name="record">Record to be deleted from database.</param>
        public static void Delete(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, SY01200 record)
        {
            using (CompanyDataDataContext db = new CompanyDataDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                // This controller uses connClass.Database rather than SysDatabase, and the switch
                // stays in effect on the caller's connection after return.
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

                try
                {
                    // Exists and Get run before anything is queued here, each on its own context
                    // over the same connection.
                    if (InetAddressMaster.Exists(connClass, sqlConn, record))
                    {
                        foreach (var result in InetAddressMaster.Get(connClass, sqlConn, record))
                        {
                            // Attaching with the stored row as original values lets DeleteOnSubmit
                            // target that row. Rows are matched by DEX_ROW_ID alone.
                            db.SY01200s.Attach(record, result);
                            db.SY01200s.DeleteOnSubmit(record);
                        }
                    }
                    // If no row matched, nothing is pending and SubmitChanges sends no delete, so
                    // a missing row is not an error.
                    db.SubmitChanges();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Takes no record and no filter; the command it runs is built only from the database name
        /// and the table name.
        /// </summary>
        public static void Delete(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn)
        {
            using (CompanyDataDataContext db = new CompanyDataDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

                try
                {
                    // The format receives the database name as argument 0 and, as argument 1, the
                    // Name read from SY01200's TableAttribute. No record key, company ID or master
                    // type is passed.
                    String sqlCommand = String.Format(EvtaNex.Common.Descriptor.Messages.SqlDeleteAll,
                                                                connClass.Database,
                                                                typeof(SY01200).GetAttributeValue((TableAttribute ta) => ta.Name)
                                                     );

                    // ExecuteCommand sends the text straight to the server, so it runs without
                    // change tracking and needs no SubmitChanges.
                    db.ExecuteCommand(sqlCommand);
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
        public static IEnumerable<SY01200> Get(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, SY01200 record)
        {
            // As an iterator, nothing here runs, not even opening the connection, until the caller
            // enumerates. The context is disposed when enumeration finishes or the enumerator is
            // disposed.
            using (CompanyDataDataContext db = new CompanyDataDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

                // Only DEX_ROW_ID is compared; the record's other fields are ignored.
                var x = from r in db.SY01200s
                        where r.DEX_ROW_ID == record.DEX_ROW_ID
                        select r;

                foreach (var result in x)
                {
                    yield return result;
                }
            }
        }

        /// <summary>Gets the address records of the specified company.</summary>
        /// <param name="connClass">Database connection object.</param>
        /// <param name="addressCode">Address code to be get from database.</param>
        /// <param name="interid">Company ID the address belongs to.</param>
        public static IEnumerable<SY01200> Get(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, String addressCode, String interid)
        {
            using (CompanyDataDataContext db = new CompanyDataDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

                // Applies the same filter as Count, so the number of rows yielded equals what
                // Count returns for the same arguments at that moment.
                var x = from r in db.SY01200s
                        where r.Master_Type == Descriptor.Messages.MasterTypeCompany &&
                              r.Master_ID.Trim().ToUpper() == interid.ToUpper().Trim() &&
                              r.ADRSCODE.ToUpper().Trim() == addressCode.ToUpper().Trim()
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
        public static bool Exists(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, SY01200 record)
        {
            using (CompanyDataDataContext db = new CompanyDataDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

                try
                {
                    // Count() > 0 has the server count the matches instead of loading the rows.
                    return (from r in db.SY01200s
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
        public static void Write(this IConnection connClass, System.Data.SqlClient.SqlConnection sqlConn, SY01200 record)
        {
            using (CompanyDataDataContext db = new CompanyDataDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? 300 : connClass.TimeOut);

                try
                {
                    if (InetAddressMaster.Exists(connClass, sqlConn, record))
                    {
                        foreach (var result in InetAddressMaster.Get(connClass, sqlConn, record))
                        {
                            // With the stored row as the original, SubmitChanges sends an update
                            // only for the columns where record differs from it.
                            db.SY01200s.Attach(record, result);
                        }
                    }
                    else
                    {
                        // When no row has record's DEX_ROW_ID, record is queued for insertion, and
                        // SubmitChanges then inserts it.
                        db.SY01200s.InsertOnSubmit(record);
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
