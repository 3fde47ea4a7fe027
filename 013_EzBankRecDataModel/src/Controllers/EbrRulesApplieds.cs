using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

using System.Data;
using System.Windows.Forms;

using EvtaNex;
using EvtaNex.Shared;

using EvtaNex.Common;
using TWO_Auth = EvtaNex.Common;
using EvtaNex.Common.Descriptor;

using System.Data.SqlClient;

using EzBankRec.Common;



namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// The Description attribute names the table this class handles. Every method opens its own
    /// data context on the caller's connection and switches it to connClass.Database before any
    /// query.
    /// </summary>
    [Description("Table=SelreRioRulesApplieds")]
    public static class EbrRulesApplieds
    {
        /// <summary>
        /// Delete a row to the table SelreRioRulesApplieds.
        /// </summary>
        /// <param name="connClass">The connection Interface</param>
        /// <param name="sqlConn">the SQL Connection</param>
        /// <param name="record">the row to delete</param>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, SelreRioRulesApplied record)
        {
            // The context wraps the caller's SqlConnection. If the connection was already open,
            // the context leaves it open when disposed, and the ChangeDatabase call below stays in
            // force for later users of that connection.
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                // Switching database here lets one SqlConnection serve any company database named
                // by connClass. It needs an open connection, so the open check must run first.
                db.Connection.ChangeDatabase(connClass.Database);

                // A TimeOut of zero is read as "not set" and becomes 300 seconds. Any other value,
                // including a negative one, is passed on as is.
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                try
                {
                    // A record whose DEX_ROW_ID matches no row deletes nothing; SubmitChanges then
                    // runs with no pending changes and does not throw.
                    if (EbrRulesApplieds.Exists(connClass, sqlConn, record))
                    {
                        foreach (SelreRioRulesApplied records in EbrRulesApplieds.Get(connClass, sqlConn, record))
                        {
                            // Attach(entity, original) treats the fetched row as the original
                            // state and the passed record as the current one, so SubmitChanges
                            // deletes the row by its stored values. The passed record is attached
                            // once per match; DEX_ROW_ID selects at most one row, so the loop runs
                            // at most once.
                            db.SelreRioRulesApplieds.Attach(record, records);
                            db.SelreRioRulesApplieds.DeleteOnSubmit(record);
                        }
                    }

                    db.SubmitChanges();
                }
                catch (Exception Ex)
                {
                    // The exception is rethrown without change. The catch only keeps the stack
                    // trace; the using block still disposes the context.
                    throw;
                }
            }
        }



        /// <summary>
        /// Delete all rows of a process from the table SelreRioRulesApplieds.
        /// </summary>
        /// <param name="connClass">the connection Interface</param>
        /// <param name="sqlConn">the SQL connection</param>
        /// <param name="processID">the process ID </param>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, Guid processID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                try
                {
                    // The statement text comes from a shared format string with four slots:
                    // database, table name taken from the mapping attribute, column name, and
                    // value. The Guid is formatted into the SQL text, not sent as a parameter.
                    string sSql = string.Format(EzBankRec.Common.Descriptor.Messages.SqlDeleteAllParm4, connClass.Database,
                                                typeof(SelreRioRulesApplied).GetAttributeValue<TableAttribute, string>(ta => ta.Name),
                                                "ProcessID",
                                                processID);

                    // ExecuteCommand runs straight away outside change tracking. SubmitChanges
                    // after it has nothing pending, and an empty process still succeeds with zero
                    // rows removed.
                    db.ExecuteCommand(sSql);

                    db.SubmitChanges();
                }
                catch (Exception Ex)
                {
                    throw;
                }
            }
        }



        /// <summary>
        /// Verify if the rule is already applied for a give check book ID.
        /// This is used when applying rules that only need to be applied once to a check book ID, immediately after the Payment Batch entry.
        /// For example, dupillicate check, check number becomes the description, etc.
        /// 
        /// </summary>
        /// <param name="connClass">the connection Interface</param>
        /// <param name="sqlConn">the sql connection</param>
        /// <param name="checkBookID">the check book ID</param>
        /// <param name="ruleID">the rule ID</param>
        /// <returns>boolean value if found</returns>
        public static Boolean Exists(this IConnection connClass, SqlConnection sqlConn, string checkBookID, Guid ruleID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                try
                {
                    // Checkbook IDs are compared ignoring case and leading or trailing spaces. For
                    // example, stored "CHK1  " matches "chk1". A null checkBookID throws before
                    // the query is sent.
                    return db.SelreRioRulesApplieds
                             .Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                                      && r.RuleID == ruleID)
                             .Count() > 0;
                }
                catch (Exception Ex)
                {
                    throw;
                }
            }
        }



        /// <summary>
        /// Verify if the rule is already applied to a given bank row for a give check book ID.
        /// For example, when Duplicate using the serial number for the same amount.
        /// 
        /// </summary>
        /// <param name="connClass">the connection Interface</param>
        /// <param name="sqlConn">the sql connection</param>
        /// <param name="checkBookID">the check book ID</param>
        /// <param name="ruleID">the rule ID</param>
        /// <param name="bankRowID">the row ID for the bank transaction</param>
        /// <returns>boolean value if found</returns>
        public static Boolean Exists(this IConnection connClass, SqlConnection sqlConn, string checkBookID, Guid ruleID, Int32 bankRowID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                try
                {
                    // This form also narrows to one bank transaction row. The same rule can be
                    // recorded once per bank row, not once per checkbook.
                    return db.SelreRioRulesApplieds
                             .Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                                      && r.RuleID == ruleID 
                                      && r.BankRowID == bankRowID)
                             .Count() > 0;
                }
                catch (Exception Ex)
                {
                    throw;
                }
            }
        }



        /// <summary>
        /// Verify if the rule is already applied to a given bank row for a give check book ID.
        /// For example, when Duplicate using the serial number for the same amount.
        /// </summary>
        /// <param name="connClass">the connection Interface</param>
        /// <param name="sqlConn">the sql connection</param>
        /// <param name="processID">the process ID</param>
        /// <param name="bankRowID">the row ID for the bank transaction</param>
        /// <returns>boolean value if found</returns>
        public static Boolean Exists(this IConnection connClass, SqlConnection sqlConn, Guid processID, Int32 bankRowID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                try
                {
                    // This form ignores checkbook and rule: any rule applied to this bank row in
                    // this run gives true.
                    return db.SelreRioRulesApplieds
                             .Where(r => r.ProcessID == processID
                                      && r.BankRowID == bankRowID)
                             .Count() > 0;
                }
                catch (Exception Ex)
                {
                    throw;
                }
            }
        }



        /// <summary>
        /// Verify if a row exists in the table SelreRioRulesApplieds.
        /// </summary>
        /// <param name="connClass">the connection Interface</param>
        /// <param name="sqlConn">the SQL connection</param>
        /// <param name="record">the row to verify</param>
        /// <returns>boolean value if found</returns>
        public static Boolean Exists(this IConnection connClass, SqlConnection sqlConn, SelreRioRulesApplied record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                try
                {
                    // Only DEX_ROW_ID is compared. A new, unsaved record with the default key of
                    // zero matches no identity-generated row, so Write inserts it.
                    return db.SelreRioRulesApplieds
                             .Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID)
                             .Count() > 0;
                }
                catch (Exception Ex)
                {
                    throw;
                }
            }
        }



        /// <summary>
        /// Get a row from the table SelreRioRulesApplieds.
        /// </summary>
        /// <param name="connClass">the connection Interface</param>
        /// <param name="sqlConn">the SQL connection</param>
        /// <param name="checkBookID">the check book ID</param>
        /// <param name="ruleID">the rule ID</param>
        /// <returns>the row requested</returns>
        public static IEnumerable<SelreRioRulesApplied> Get(this IConnection connClass, SqlConnection sqlConn, string checkBookID, Guid ruleID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                // The iterator runs lazily. The connection is opened and the query sent only when
                // the caller starts enumerating, and the context is disposed when enumeration ends
                // or the enumerator is disposed. Stopping early without disposing keeps the
                // context alive.
                foreach (SelreRioRulesApplied records in db.SelreRioRulesApplieds
                                                          .Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                                                                   && r.RuleID == ruleID))
                {
                    // Rows come from a context that is disposed afterwards, so changes made to
                    // them are not saved unless passed back to Write.
                    yield return records;
                }
            }
        }



        /// <summary>
        /// Get a row from the table SelreRioRulesApplieds.
        /// </summary>
        /// <param name="connClass">the connection Interface</param>
        /// <param name="sqlConn">the SQL connection</param>
        /// <param name="checkBookID">the check book ID</param>
        /// <param name="ruleID">the rule ID</param>
        /// <param name="bankRowID">the ID for the bank transaction row</param>
        /// <returns>the row requested</returns>
        public static IEnumerable<SelreRioRulesApplied> Get(this IConnection connClass, SqlConnection sqlConn, string checkBookID, Guid ruleID, Int32 bankRowID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (SelreRioRulesApplied records in db.SelreRioRulesApplieds
                                                          .Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                                                                   && r.RuleID == ruleID
                                                                   && r.BankRowID == bankRowID))
                {
                    yield return records;
                }
            }
        }



        /// <summary>
        /// Get a row from the table SelreRioRulesApplieds.
        /// </summary>
        /// <param name="connClass">the connection Interface</param>
        /// <param name="sqlConn">the SQL connection</param>
        /// <param name="processID">the process ID </param>
        /// <param name="bankRowID">the ID for the bank transaction row</param>
        /// <returns>the row requested</returns>
        public static IEnumerable<SelreRioRulesApplied> Get(this IConnection connClass, SqlConnection sqlConn, Guid processID, Int32 bankRowID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (SelreRioRulesApplied records in db.SelreRioRulesApplieds
                                                          .Where(r => r.ProcessID == processID
                                                                   && r.BankRowID == bankRowID))
                {
                    yield return records;
                }
            }
        }



        /// <summary>
        /// Get a row from the table SelreRioRulesApplieds.
        /// </summary>
        /// <param name="connClass">the connection Interface</param>
        /// <param name="sqlConn">the SQL connection</param>
        /// <param name="checkBookID">the check book ID</param>
        /// <returns>the row requested</returns>
        public static IEnumerable<SelreRioRulesApplied> Get(this IConnection connClass, SqlConnection sqlConn, string checkBookID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext (sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase (connClass.Database);

                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                // Returns every rule entry recorded for the checkbook, across all rules, bank rows
                // and runs.
                foreach (SelreRioRulesApplied records in db.SelreRioRulesApplieds
                                                          .Where(r => r.CheckBookID.ToUpper().Trim()  == checkBookID.ToUpper().Trim()))
                {
                    yield return records;
                }
            }
        }



        /// <summary>
        /// Get a row from the table SelreRioRulesApplieds.
        /// </summary>
        /// <param name="connClass">the connection Interface</param>
        /// <param name="sqlConn">the SQL connection</param>
        /// <param name="record">the row to get</param>
        /// <returns>the rows requested based on the filter</returns>
        public static IEnumerable<SelreRioRulesApplied> Get(this IConnection connClass, SqlConnection sqlConn, SelreRioRulesApplied record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                // Gives at most one row, since DEX_ROW_ID is the row's identity key.
                foreach (SelreRioRulesApplied records in db.SelreRioRulesApplieds
                                                          .Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID))
                {
                    yield return records;
                }
            }
        }



        /// <summary>
        /// Write a row to the table SelreRioRulesApplieds, This method is an extension method and can be use with an object.
        /// </summary>
        /// <param name="record">the row to write</param>
        /// <param name="connClass">the connection Interface</param>
        /// <param name="sqlConn">the SQL connection</param>
        /// <returns>the unique ID assigned to the row</returns>
        public static Int32 Write(this SelreRioRulesApplied record, IConnection connClass, SqlConnection sqlConn)
        {
            // Argument order is swapped so a record can save itself; behaviour is the same as the
            // overload below.
            return Write(connClass, sqlConn, record);
        }

        

        /// <summary>
        /// Write a row to the table SelreRioRulesApplieds.
        /// </summary>
        /// <param name="connClass">the connection Interface</param>
        /// <param name="sqlConn">the SQL connection</param>
        /// <param name="record">the row to write</param>
        /// <returns>the unique ID assigned to the row</returns>
        public static Int32 Write(this IConnection connClass, SqlConnection sqlConn, SelreRioRulesApplied record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                try
                {
                    // The insert-or-update choice rests only on DEX_ROW_ID. A new record whose
                    // DEX_ROW_ID matches no row is inserted, even if a row with the same
                    // checkbook, rule and bank row already exists.
                    if (EbrRulesApplieds.Exists(connClass, sqlConn, record))
                    {
                        // Get and Exists each open their own data context on the same connection,
                        // so the fetched row is not tracked by this context. That lets it be
                        // attached here as the original values.
                        foreach (SelreRioRulesApplied records in EbrRulesApplieds.Get(connClass, sqlConn, record))
                        {
                            // Attaching with the stored row as the original makes SubmitChanges
                            // send an UPDATE of the changed columns only, keyed on DEX_ROW_ID.
                            db.SelreRioRulesApplieds.Attach(record, records);
                        }
                    }
                    else
                    {
                        db.SelreRioRulesApplieds.InsertOnSubmit(record);
                    }

                    db.SubmitChanges();

                    // After an insert, SubmitChanges writes the identity value the database
                    // assigned back into the record, so the caller gets the new DEX_ROW_ID. After
                    // an update it is the unchanged key.
                    return record.DEX_ROW_ID;
                }
                catch (Exception Ex)
                {
                    throw;
                }
            }
        }
    }
}
