/*
 * Reads, writes and deletes rows of the SelreRioSnapShotRules table through LINQ to SQL, as static
 * methods over a caller-supplied SqlConnection. Each method builds its own
 * CompanyDataClassesDataContext over that connection, opens it if it is closed, switches it to
 * connClass.Database and sets the command timeout, using 300 seconds when connClass.TimeOut is 0.
 * Rows are found by DEX_ROW_ID, by CheckBookID, or by RuleID together with CheckBookID;
 * CheckBookID is compared after upper-casing and trimming both sides. Write and both record-based
 * Delete overloads call Exists and Get by DEX_ROW_ID in separate contexts, then attach the
 * caller's record to db to drive an update, insert or delete. The process-based Delete executes a
 * formatted SQL statement directly.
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
    /// No code in this class reads this Description text; the queries go through the context's
    /// SelreRioSnapShotRules table and the entity's TableAttribute.
    /// </summary>
    [Description("Table=SelreRioSnapShotRules")]
    public static class EbrCurrentRules
    {
        /// <summary>
        /// Extension on the record itself, so it can be called as record.Delete(connClass,
        /// sqlConn); the body matches the connClass-first overload below.
        /// </summary>
        public static int Delete(this SelreRioSnapShotRule record, IConnection connClass, SqlConnection sqlConn)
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
                    // Existence and the loaded row both come from DEX_ROW_ID, each fetched in a
                    // separate context over the same connection.
                    if (connClass.Exists(sqlConn, record))
                    {
                        foreach (var row in connClass.Get(sqlConn, record))
                        {
                            // The entity must be attached to db before DeleteOnSubmit will accept
                            // it; the loaded row supplies its original values.
                            db.SelreRioSnapShotRules.Attach(record, row);
                            db.SelreRioSnapShotRules.DeleteOnSubmit(record);
                        }
                    }
                    db.SubmitChanges();

                    // Returns the caller's DEX_ROW_ID unchanged, whether or not a matching row
                    // existed and was deleted, so the result does not confirm a deletion.
                    return (record.DEX_ROW_ID);
                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        /// <summary>
        /// Same behaviour as the record-first overload, reachable as connClass.Delete(sqlConn,
        /// record).
        /// </summary>
        public static int Delete(this IConnection connClass, SqlConnection sqlConn, SelreRioSnapShotRule record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                // A TimeOut of 0 selects the 300-second default; any other value, for example 45,
                // is used as given in seconds.
                db.CommandTimeout = (connClass.TimeOut != 0)
                    ? connClass.TimeOut
                    : 300;

                try
                {
                    if (connClass.Exists(sqlConn, record))
                    {
                        foreach (var row in connClass.Get(sqlConn, record))
                        {
                            db.SelreRioSnapShotRules.Attach(record, row);
                            db.SelreRioSnapShotRules.DeleteOnSubmit(record);
                        }
                    }
                    db.SubmitChanges();

                    return (record.DEX_ROW_ID);
                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        /// <summary>
        /// Removes all rows whose ProcessID equals processID with one SQL command, without loading
        /// them into the context.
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
                        typeof(SelreRioSnapShotRule).GetAttributeValue((TableAttribute ta) => ta.Name),
                        "ProcessID", processID);
                    // The SQL is built from Messages.SqlDeleteAllParm4 with four arguments: the
                    // database name, the table name read from the entity's TableAttribute, the
                    // column name ProcessID and the Guid; ExecuteCommand runs it immediately.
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
        /// Enumerate the table with a Key
        /// </summary>
        /// <param name="connClass"></param>
        /// <param name="sqlConn"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        public static IEnumerable<SelreRioSnapShotRule> Get(this IConnection connClass, SqlConnection sqlConn, SelreRioSnapShotRule record)
        {
            // Because this is an iterator, the connection setup and query only run when the caller
            // starts enumerating.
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

                // Filters on DEX_ROW_ID alone; only the key of record is read.
                var results =
                    (from r in db.SelreRioSnapShotRules
                     where r.DEX_ROW_ID == record.DEX_ROW_ID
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
        /// <param name="id"></param>
        /// <param name="checkBookID"></param>
        /// <returns></returns>
        public static IEnumerable<SelreRioSnapShotRule> Get(this IConnection connClass, SqlConnection sqlConn, Guid id, string checkBookID)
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

                // A row must match both the RuleID exactly and the CheckBookID after upper-casing
                // and trimming.
                var results =
                    (from r in db.SelreRioSnapShotRules
                     where r.RuleID == id
                        && r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                     select r);

                // Rows are yielded while the context is still open; the using block disposes it
                // once enumeration finishes or the enumerator is disposed early.
                foreach (var row in results)
                {
                    yield return row;
                }
            }
        }

        public static IEnumerable<SelreRioSnapShotRule> Get(this IConnection connClass, SqlConnection sqlConn, string checkBookID)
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

                // Returns every rule row for the checkbook regardless of RuleID, for example both
                // " abc" and "ABC " when the argument is "Abc".
                var results =
                    (from r in db.SelreRioSnapShotRules
                     where r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                     select r);

                foreach (var row in results)
                {
                    yield return row;
                }
            }
        }

        /// <summary>
        /// Check existance of a record in Table
        /// </summary>
        /// <param name="connClass"></param>
        /// <param name="sqlConn"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, SelreRioSnapShotRule record)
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
                    // Count() > 0 makes the database count the matching rows and reports true for
                    // one or more.
                    return db.SelreRioSnapShotRules
                        .Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;
                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        /// <summary>
        /// This overload has no this modifier, so it is not an extension method and must be called
        /// as EbrCurrentRules.Exists(connClass, sqlConn, id, checkBookID).
        /// </summary>
        public static bool Exists(IConnection connClass, SqlConnection sqlConn, Guid id, string checkBookID)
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
                    // For example id matching and a stored CheckBookID of "main " with an argument
                    // of " MAIN" returns true; a different RuleID returns false.
                    return db.SelreRioSnapShotRules
                        .Where(r => r.RuleID == id
                                 && r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()).Count() > 0;
                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        /// <summary>
        /// Create, Update a record in Table with connection to a database
        /// </summary>
        /// <param name="connClass"></param>
        /// <param name="sqlConn"></param>
        /// <param name="record">Record to Write</param>
        public static void Write(this IConnection connClass, SqlConnection sqlConn, SelreRioSnapShotRule record)
        {
            // Decides between update and insert by DEX_ROW_ID only: a key found in the table
            // updates that row, an unknown key inserts record as a new row.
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
                            // Attaching record with the stored row as original lets SubmitChanges
                            // send an UPDATE for the columns whose values differ.
                            db.SelreRioSnapShotRules.Attach(record, row);
                        }
                    }
                    else
                    {
                        // Queues the record for INSERT; nothing is written until SubmitChanges
                        // below.
                        db.SelreRioSnapShotRules.InsertOnSubmit(record);
                    }
                    // Sends the single pending update or insert; a failure propagates to the
                    // caller through the rethrow below.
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
