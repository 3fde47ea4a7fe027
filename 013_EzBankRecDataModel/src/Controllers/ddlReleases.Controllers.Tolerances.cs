/*
 * Reads, writes and deletes rows of the tolerance master table with LINQ to SQL, exposed as
 * IConnection extension methods that share one caller-supplied SqlConnection. Each call opens the
 * connection if it is closed, moves it to connClass.Database and creates its own data context for
 * the duration of the call. Rows are identified by DEX_ROW_ID: Write and the single-record Delete
 * ask Exists whether that ID is stored, then take the stored row from Get to serve as the original
 * state when attaching the caller's object. A second Get looks rows up by transaction type, and a
 * parameterless Delete clears the whole table with one SQL command.
 */
namespace EzBankRec.DataModel.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq;
    using System.Data.SqlClient;
    using EvtaNex;
    using System.Data;


    [Description("Table=TWO_Tolerances_MSTR")]
    public static class BankToleranceMaster
    {
        /// <summary>
        /// Deletes the stored row that shares the record's DEX_ROW_ID; an ID that is not stored
        /// leaves the table unchanged and raises no error.
        /// </summary>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, TWO_Tolerances_MSTR record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                // The command timeout is connClass.TimeOut seconds, or 300 when that value is 0.
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                try
                {
                    // Exists and Get each open their own context on the same connection, so they
                    // see the row as it is stored, independent of this context.
                    if (Exists(connClass, sqlConn, record))
                    {
                        foreach (var rec in Get(connClass, sqlConn, record))
                        {
                            // The caller's object is attached with the stored row as its original
                            // values, which lets this context issue the delete against it.
                            db.TWO_Tolerances_MSTRs.Attach(record, rec);
                            db.TWO_Tolerances_MSTRs.DeleteOnSubmit(record);
                        }
                    }

                    // Sends the queued delete, if there is one, to the database.
                    db.SubmitChanges();
                }
                catch
                { throw; }
            }
        }

        /// <summary>
        /// Clears every row of the tolerance master table; the table name is taken from the
        /// TableAttribute mapping of TWO_Tolerances_MSTR rather than written here.
        /// </summary>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                try
                {
                    string cmd = string.Format(EzBankRec.Common.Descriptor.Messages.SqlDeleteAll
                        , connClass.Database
                        , EvtaNex.Shared.Common.GetAttributeValue(typeof(TWO_Tolerances_MSTR), (TableAttribute x) => x.Name));

                    // The delete runs here without going through change tracking, so nothing
                    // remains for SubmitChanges to send.
                    db.ExecuteCommand(cmd);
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
        /// <returns>TWO_Tolerances_MSTR.</returns>
        public static IEnumerable<TWO_Tolerances_MSTR> Get(this IConnection connClass, SqlConnection sqlConn, TWO_Tolerances_MSTR record)
        {
            // Deferred iterator: the connection setup and the query both run only when the caller
            // enumerates the result, and the context lives until that enumeration ends.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                var recs = from r in db.TWO_Tolerances_MSTRs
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
        /// <param name="typeString">The type string.</param>
        /// <returns>TWO_Tolerances_MSTR.</returns>
        public static IEnumerable<TWO_Tolerances_MSTR> Get(this IConnection connClass, SqlConnection sqlConn, string typeString)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                // The type string is upper-cased and trimmed on both sides before comparing, so "
                // deposit" and "DEPOSIT " select the same rows; all matching rows are yielded.
                var recs = from r in db.TWO_Tolerances_MSTRs
                           where r.TRXTYPESTRING.ToUpper().Trim() == typeString.ToUpper().Trim()
                           select r;

                foreach (var rec in recs)
                    yield return rec;
            }
        }

        /// <summary>
        /// Answers whether any stored row has the record's DEX_ROW_ID, by counting matches on that
        /// single column.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, TWO_Tolerances_MSTR record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                try
                {
                    return db.TWO_Tolerances_MSTRs.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;
                }
                catch
                { throw; }
            }
        }


        /// <summary>
        /// Writes the specified data class.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL connection.</param>
        /// <param name="record">The record.</param>
        public static void Write(this IConnection connClass, SqlConnection sqlConn, TWO_Tolerances_MSTR record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                try
                {
                    // An existing ID leads to an update of the columns that differ from the stored
                    // row; an unknown ID leads to an insert of the whole record.
                    if (Exists(connClass, sqlConn, record))
                    {
                        foreach (var rec in Get(connClass, sqlConn, record))
                            db.TWO_Tolerances_MSTRs.Attach(record, rec);
                    }
                    else
                        db.TWO_Tolerances_MSTRs.InsertOnSubmit(record);

                    // The update or insert is committed here, and an error is rethrown to the
                    // caller as it was raised.
                    db.SubmitChanges();
                }
                catch
                { throw; }
            }
        }
    }
}
