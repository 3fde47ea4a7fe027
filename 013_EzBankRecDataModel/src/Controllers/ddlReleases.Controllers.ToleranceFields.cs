/*
 * Reads, writes and deletes rows of the tolerance field table through LINQ to SQL, as extension
 * methods on IConnection that also take a SqlConnection supplied by the caller. Every method
 * builds its own data context over that one connection, opens it if needed, switches it to
 * connClass.Database and sets a command timeout before touching data. Write and the single-record
 * Delete first call Exists and then the DEX_ROW_ID overload of Get, each of which opens a further
 * context on the same connection, to find the stored row the caller's record is attached against.
 * Both Get overloads are lazy iterators, so their query runs only when the result is enumerated.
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
    using EzBankRec.Common.Descriptor;


    [Description("Table=TWO_Tolerance_Fields")]
    public static class BankToleranceFields
    {
        /// <summary>
        /// Deletes the specified record.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL conn.</param>
        /// <param name="record">The record.</param>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, TWO_Tolerance_Field record)
        {
            // The context wraps the caller's connection, so the database switch below still holds
            // on that connection after this method returns.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // A connection that is already open is reused as it is and not reopened.
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                // A TimeOut of 0 falls back to 300 seconds; for example TimeOut 45 gives 45 and
                // TimeOut 0 gives 300.
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                try
                {
                    // When no row carries the record's DEX_ROW_ID nothing is attached or deleted,
                    // and the SubmitChanges below has no changes to send.
                    if (Exists(connClass, sqlConn, record))
                    {
                        foreach (var rec in Get(connClass, sqlConn, record))
                        {
                            // Attaching with the stored row as original state makes the caller's
                            // object tracked by this context, which DeleteOnSubmit requires; LINQ
                            // to SQL will not delete an object that has not been attached.
                            db.TWO_Tolerance_Fields.Attach(record, rec);
                            db.TWO_Tolerance_Fields.DeleteOnSubmit(record);
                        }
                    }

                    db.SubmitChanges();
                }
                catch
                { throw; }
            }
        }

        /// <summary>
        /// Removes every row of the table with one command instead of loading and deleting rows one
        /// at a time.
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
                    // The command text is the shared SqlDeleteAll format filled with the database
                    // name and the table name read from the TableAttribute mapping of
                    // TWO_Tolerance_Field, so it follows any change to that mapping.
                    string cmd = string.Format(EzBankRec.Common.Descriptor.Messages.SqlDeleteAll
                        , connClass.Database
                        , EvtaNex.Shared.Common.GetAttributeValue(typeof(TWO_Tolerance_Field), (TableAttribute x) => x.Name));

                    // ExecuteCommand runs the statement immediately; no object is tracked in this
                    // context, so the SubmitChanges that follows sends nothing.
                    db.ExecuteCommand(cmd);
                    db.SubmitChanges();
                }
                catch
                { throw; }
            }
        }

        /// <summary>
        /// True when at least one row has the record's DEX_ROW_ID; only that column is compared, so
        /// the record's other fields play no part.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, TWO_Tolerance_Field record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                try
                {
                    return db.TWO_Tolerance_Fields.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;
                }
                catch
                { throw; }
            }
        }

        /// <summary>
        /// Writes the specified record.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL conn.</param>
        /// <param name="record">The record.</param>
        public static void Write(this IConnection connClass, SqlConnection sqlConn, TWO_Tolerance_Field record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                try
                {
                    // A record whose DEX_ROW_ID is already stored is attached against the stored
                    // row, so SubmitChanges updates the columns that differ from it; any other
                    // record is queued for insert.
                    if (Exists(connClass, sqlConn, record))
                    {
                        foreach (var rec in Get(connClass, sqlConn, record))
                            db.TWO_Tolerance_Fields.Attach(record, rec);
                    }
                    else
                        db.TWO_Tolerance_Fields.InsertOnSubmit(record);

                    // The update or insert is sent here, and any failure is rethrown unchanged to
                    // the caller.
                    db.SubmitChanges();
                }
                catch
                { throw; }
            }
        }

        /// <summary>
        /// Gets the specified record.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL conn.</param>
        /// <param name="record">The record.</param>
        /// <returns>TWO_Tolerance_Field.</returns>
        public static IEnumerable<TWO_Tolerance_Field> Get(this IConnection connClass, SqlConnection sqlConn, TWO_Tolerance_Field record)
        {
            // Because this method yields, none of this block runs until the caller enumerates the
            // result, and the context is disposed when enumeration finishes or the enumerator is
            // disposed.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                var recs = from r in db.TWO_Tolerance_Fields
                           where r.DEX_ROW_ID == record.DEX_ROW_ID
                           select r;

                foreach (var rec in recs)
                    yield return rec;
            }
        }

        /// <summary>
        /// Gets the records for the specified import, type and record type.
        /// </summary>
        /// <param name="connClass">The connection class.</param>
        /// <param name="sqlConn">The SQL conn.</param>
        /// <param name="importID">The import identifier.</param>
        /// <param name="type">The type.</param>
        /// <param name="recorType">Type of the record.</param>
        /// <returns>TWO_Tolerance_Field.</returns>
        public static IEnumerable<TWO_Tolerance_Field> Get(this IConnection connClass, SqlConnection sqlConn, string importID, string type, int recorType)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                    db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;

                // Import ID and transaction type are compared in upper case with surrounding
                // spaces trimmed on both sides, so an importID of " imp1 " matches a stored
                // "IMP1"; the record type must match exactly.
                var recs = from r in db.TWO_Tolerance_Fields
                           where (r.Import_ID.ToUpper().Trim() == importID.ToUpper().Trim())
                               && (r.TRXTYPESTRING.ToUpper().Trim() == type.ToUpper().Trim()
                               && r.RCRDTYPE == recorType)
                           select r;

                foreach (var rec in recs)
                    yield return rec;
            }
        }
    }
}
