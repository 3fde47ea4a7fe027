/*
 * Reads, writes and deletes rows of the SelreRioAdjustmentsApplieds table through LINQ to SQL, as
 * extension methods on IConnection that take a caller-supplied SqlConnection. Every method builds
 * its own CompanyDataClassesDataContext over that connection, opens it if needed, switches it to
 * connClass.Database and sets the command timeout before doing any work. Rows are matched either
 * by DEX_ROW_ID or by a trimmed, case-insensitive CheckBookID, optionally with RuleID. Write and
 * the record-based Delete first call Exists and Get by DEX_ROW_ID, each in its own context, and
 * then attach the caller's record to decide between update, insert or delete. The process-based
 * Delete instead runs a formatted SQL command directly.
 */
using EzBankRec.Common.Descriptor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using EvtaNex;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// Nothing in this class reads this Description text; the queries reach the table through the
    /// context's SelreRioAdjustmentsApplieds table and the entity's TableAttribute.
    /// </summary>
    [Description("Table=SelreRioAdjustmentsApplieds")]
    public static class EbrAdjustmentsApplieds
    {
        /// <summary>
        /// Deletes the stored row whose DEX_ROW_ID equals record.DEX_ROW_ID; if no such row exists,
        /// nothing is deleted and no error is raised.
        /// </summary>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, SelreRioAdjustmentsApplied record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                // The connection may arrive already open from the caller, and SqlConnection.Open
                // throws on an open connection, so it is only opened when needed.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                // ChangeDatabase acts on the caller's SqlConnection object itself, so the
                // connection stays pointed at connClass.Database after this method returns.
                db.Connection.ChangeDatabase(connClass.Database);
                // A TimeOut of 0 means no setting, so the 300-second default applies; for example
                // TimeOut 60 gives 60 seconds, TimeOut 0 gives 300.
                db.CommandTimeout = (connClass.TimeOut != 0)
                    ? connClass.TimeOut
                    : 300;

                try
                {
                    // Exists and Get each create their own data context over the same connection,
                    // so the row loaded by Get is not tracked by db.
                    if (connClass.Exists(sqlConn, record))
                    {
                        foreach (var row in connClass.Get(sqlConn, record))
                        {
                            // Attaching record with the loaded row as its original state makes db
                            // track it, which DeleteOnSubmit requires; deleting an entity that was
                            // never attached throws.
                            db.SelreRioAdjustmentsApplieds.Attach(record, row);
                            db.SelreRioAdjustmentsApplieds.DeleteOnSubmit(record);
                        }
                    }
                    // When no row matched, nothing is pending and SubmitChanges sends no command.
                    db.SubmitChanges();

                    return;
                }
                catch (Exception)
                {

                    // A bare throw rethrows with the original stack trace; the using block still
                    // disposes the context.
                    throw;
                }
            }
        }

        /// <summary>
        /// Removes every row whose ProcessID equals processID in one command, without loading any
        /// rows.
        /// </summary>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, Guid processID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0)
                    ? connClass.TimeOut
                    : 300;

                try
                {
                    //Delete all records of the process
                    var xSql = string.Format(Messages.SqlDeleteAllParm4,
                        connClass.Database,
                        typeof(SelreRioAdjustmentsApplied).GetAttributeValue((TableAttribute ta) => ta.Name),
                        "ProcessID", processID);
                    // ExecuteCommand runs the SQL at once and bypasses change tracking, so the
                    // rows are gone before SubmitChanges is reached.
                    db.ExecuteCommand(xSql);

                    db.SubmitChanges();

                    return;
                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        /// <summary>
        /// Check existance of a record in Table
        /// </summary>
        /// <param name="connClass"></param>
        /// <param name="sqlConn"></param>
        /// <param name="checkBookID"></param>
        /// <param name="ruleID"></param>
        /// <returns></returns>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, string checkBookID, Guid ruleID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0)
                    ? connClass.TimeOut
                    : 300;

                try
                {
                    // Both sides are upper-cased and trimmed, so for example a stored " chk01 "
                    // matches an argument of "CHK01"; RuleID must match exactly.
                    return db.SelreRioAdjustmentsApplieds
                            .Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                                     && r.RuleID == ruleID).Count() > 0;
                }
                catch (Exception)
                {

                    throw;
                }
            }
        }
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, SelreRioAdjustmentsApplied record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0)
                    ? connClass.TimeOut
                    : 300;

                try
                {
                    // Matches on DEX_ROW_ID alone; the record's other fields play no part in the
                    // check.
                    return db.SelreRioAdjustmentsApplieds
                            .Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;
                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        /// <summary>
        /// Being an iterator, nothing here runs until the result is enumerated; the context,
        /// connection setup and query execute on the first MoveNext.
        /// </summary>
        public static IEnumerable<SelreRioAdjustmentsApplied> Get(this IConnection connClass, SqlConnection sqlConn, string checkBookID, Guid ruleID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0)
                    ? connClass.TimeOut
                    : 300;

                var results =
                    (from r in db.SelreRioAdjustmentsApplieds
                     where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                        && r.RuleID == ruleID
                     select r);

                // The yield inside the using keeps the context alive while rows stream out and
                // disposes it when enumeration ends or the enumerator is disposed.
                foreach (var row in results)
                {
                    yield return row;
                }

            }
        }

        /// <summary>
        /// Same trimmed, case-insensitive CheckBookID match as above, but across all RuleIDs.
        /// </summary>
        public static IEnumerable<SelreRioAdjustmentsApplied> Get(this IConnection connClass, SqlConnection sqlConn, string checkBookID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0)
                    ? connClass.TimeOut
                    : 300;

                var results =
                    (from r in db.SelreRioAdjustmentsApplieds
                     where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                     select r);

                foreach (var row in results)
                {
                    yield return row;
                }

            }
        }

        /// <summary>
        /// Enumerate the table with a Key
        /// </summary>
        /// <param name="connClass"></param>
        /// <param name="sqlConn"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        public static IEnumerable<SelreRioAdjustmentsApplied> Get(this IConnection connClass, SqlConnection sqlConn, SelreRioAdjustmentsApplied record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0)
                    ? connClass.TimeOut
                    : 300;

                var results =
                    (from r in db.SelreRioAdjustmentsApplieds
                     where r.DEX_ROW_ID == record.DEX_ROW_ID
                     select r);

                foreach (var row in results)
                {
                    yield return row;
                }
            }
        }


        /// <summary>
        /// Updates the row with the record's DEX_ROW_ID if one exists, otherwise inserts the
        /// record; for example a record with DEX_ROW_ID 42 updates row 42 when present and is
        /// inserted when not.
        /// </summary>
        public static void Write(this IConnection connClass, SqlConnection sqlConn, SelreRioAdjustmentsApplied record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0)
                    ? connClass.TimeOut
                    : 300;

                try
                {
                    if (connClass.Exists(sqlConn, record))
                    {
                        foreach (var row in connClass.Get(sqlConn, record))
                        {
                            // Attach with the stored row as original lets SubmitChanges compare
                            // the two and issue an UPDATE for the columns that differ.
                            db.SelreRioAdjustmentsApplieds.Attach(record, row);
                        }
                    }
                    else
                    {
                        // Queues an INSERT; after SubmitChanges, database-generated values such as
                        // an identity key are written back to record as the entity mapping
                        // defines.
                        db.SelreRioAdjustmentsApplieds.InsertOnSubmit(record);
                    }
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
