using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using EvtaNex;
using EvtaNex.Exceptions;

namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// EzBankRec DataModel version of the Datasotre to DataContext class, providing access to the CompanyDataClassesDataContext for connectivity to
    /// the database defined and controlled by the application specific concrete instance of the EzBankRec IConnection interface as defined in
    /// EvtaNex.EzBankRec.Shared.Console project. Each LINQ style data base callis encapsulated by its own method providing for
    /// reusability and maintainability of the code.
    /// Table=SelreRioDataEditorCommandsMaster
    /// </summary>
    [System.ComponentModel.Description("Table=SelreRioDataEditorCommandsMaster")]
    public static class EbrPreCommandsMaster
    {

        /// <summary>
        /// Deletes the record from the table SelreRioDataEditorCommandsMaster that passed into the method.
        /// </summary>
        /// <param name="connClass">The abstracted connection object to request.</param>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="record">A single SelreRioDataEditorCommandsMaster record to be deleted.</param>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, SelreRioDataEditorCommandsMaster record)
        {
            // Each call builds its own data context on the caller's connection. The caller keeps
            // ownership of that connection.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                // The connection is opened here only when it is not already open, so an open
                // connection can be passed in and reused across calls.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                // The session is switched to the configured company database before any query
                // runs. Without this, commands go to whichever database the connection last
                // pointed at.
                db.Connection.ChangeDatabase(connClass.Database);
                // A configured timeout of 0 means "not set" and falls back to 300 seconds. Any
                // other value, including a negative one, is passed through as it stands.
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                try
                {
                    // Exists and Get each open their own context on the same connection and switch
                    // it to the same database again. If no row matches DEX_ROW_ID, nothing is
                    // queued and SubmitChanges has nothing to send.
                    if (Exists(connClass, sqlConn, record))
                    {
                        // Get is a lazy iterator. Its query only runs when this loop enumerates
                        // it, while this context is still alive.
                        var deleteList = Get(connClass, sqlConn, record);
                        foreach (var item in deleteList)
                        {
                            db.SelreRioDataEditorCommandsMasters.Attach(record, item);
                            db.SelreRioDataEditorCommandsMasters.DeleteOnSubmit(record);
                        }
                    }
                    // Pending deletes reach the database only here, so an exception before this
                    // line leaves the table unchanged.
                    db.SubmitChanges();
                }
                catch (Exception)
                {
                    // A bare throw keeps the original stack trace for the caller.
                    throw; // the CRUD functions if desired will handle the Exceptions instead
                }
            }
        }

        /// <summary>
        /// Deletes the record from the table SelreRioDataEditorCommandsMaster that passed into the method.
        /// </summary>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="record">A single SelreRioDataEditorCommandsMaster record to be deleted.</param>
        public static void Delete(this SqlConnection sqlConn, SelreRioDataEditorCommandsMaster record)
        {
            // This overload never calls ChangeDatabase or sets CommandTimeout. It works against
            // whatever database the connection is already on, with the context's default timeout.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                try
                {
                    // Uses the overloads that take no connection class, so the existence check and
                    // the lookup also stay on the connection's current database.
                    if (Exists(sqlConn, record))
                    {
                        var deleteList = Get(sqlConn, record);
                        foreach (var item in deleteList)
                        {
                            db.SelreRioDataEditorCommandsMasters.Attach(record, item);
                            db.SelreRioDataEditorCommandsMasters.DeleteOnSubmit(record);
                        }
                    }
                    // Pending deletes are sent only here.
                    db.SubmitChanges();
                }
                catch (Exception)
                {
                    throw; // the CRUD functions if desired will handle the Exceptions instead
                }
            }
        }

        /// <summary>
        /// Deletes the record from the table SelreRioDataEditorCommandsMaster that passed into the method.
        /// </summary>
        /// <param name="connClass">The abstracted connection object to request.</param>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="preProcessID">A guild value of the PreProcessID to use in the SQL DELETE command.</param>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, Guid preProcessID)
        {
            // This delete does not load any rows. It sends one SQL statement that removes every
            // row with this PreProcessID.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                try
                {
                    // The table name comes from the LINQ to SQL TableAttribute on the mapped
                    // class, so the statement follows the mapping rather than a hard-coded name.
                    // The Guid is written in its default hyphenated form inside quotes.
                    string sqlCmd = (string.Format(Messages.SqlDeleteAll, connClass.Database, EvtaNex.Shared.Common.GetAttributeValue(typeof(SelreRioDataEditorCommandsMaster), (System.Data.Linq.Mapping.TableAttribute ta) => ta.Name))) + string.Format(" WHERE [PreProcessID] = '{0}'", preProcessID);
                    // ExecuteCommand runs straight away against the database. It does not wait for
                    // SubmitChanges.
                    db.ExecuteCommand(sqlCmd, new object[] { });
                    // The context tracks no changes here, so this call sends nothing further.
                    db.SubmitChanges();
                }
                catch (Exception)
                {
                    throw; // the CRUD functions if desired will handle the Exceptions instead
                }
            }
        }

        /// <summary>
        /// Deletes the record from the table SelreRioDataEditorCommandsMaster that passed into the method.
        /// </summary>
        /// <param name="connClass">The abstracted connection object to request.</param>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="preProcessID">A guild value of the PreProcessID to use in the SQL DELETE command.</param>
        /// <param name="sourceStringID">A guild value of the SourceString record ID to use in the SQL DELETE command.</param>
        public static void Delete(this IConnection connClass, SqlConnection sqlConn, Guid preProcessID, Guid sourceStringID)
        {
            // This delete is narrower than the single-key one. It only removes rows that match
            // both PreProcessID and SourceStringID.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                try
                {
                    // The two conditions are joined with AND. Passing Guid.Empty for either key
                    // matches only rows that store that exact value.
                    string sqlCmd = (string.Format(Messages.SqlDeleteAll, connClass.Database, EvtaNex.Shared.Common.GetAttributeValue(typeof(SelreRioDataEditorCommandsMaster), (System.Data.Linq.Mapping.TableAttribute ta) => ta.Name))) + string.Format(" WHERE [PreProcessID] = '{0}'", preProcessID) + string.Format(" AND [SourceStringID] = '{0}'", sourceStringID);
                    // The delete takes effect on this call. The following SubmitChanges has
                    // nothing tracked to send.
                    db.ExecuteCommand(sqlCmd, new object[] { });
                    db.SubmitChanges();
                }
                catch (Exception)
                {
                    throw; // the CRUD functions if desired will handle the Exceptions instead
                }
            }
        }

        /// <summary>
        /// Gets the list of SelreRioDataEditorCommandsMaster records from the table based its primary key.
        /// </summary>
        /// <param name="connClass">The abstracted connection object to request.</param>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="record">A precreated SelreRioDataEditorCommandsMaster record with a vaild primary key value(s).</param>
        /// <returns>A filled list of SelreRioDataEditorCommandsMaster records matching the key provided.</returns>
        public static IEnumerable<SelreRioDataEditorCommandsMaster> Get(this IConnection connClass, SqlConnection sqlConn, SelreRioDataEditorCommandsMaster record)
        {
            // This is a deferred iterator. No connection is opened, no database is switched and no
            // query is sent until the caller starts enumerating. The context is disposed when
            // enumeration finishes or the enumerator is disposed.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                // Matches on DEX_ROW_ID only. Every other field of the passed record is ignored.
                var query = from r in db.SelreRioDataEditorCommandsMasters
                            where r.DEX_ROW_ID == record.DEX_ROW_ID
                            select r;
                // Rows are streamed from an open reader. The caller must finish enumerating before
                // it closes or reuses the connection for another reader.
                foreach (var r in query)
                    yield return r;
            }
        }

        /// <summary>
        /// Gets the list of SelreRioDataEditorCommandsMaster records from the table based its primary key.
        /// </summary>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="record">A precreated SelreRioDataEditorCommandsMaster record with a vaild primary key value(s).</param>
        /// <returns>A filled list of SelreRioDataEditorCommandsMaster records matching the key provided.</returns>
        public static IEnumerable<SelreRioDataEditorCommandsMaster> Get(this SqlConnection sqlConn, SelreRioDataEditorCommandsMaster record)
        {
            // This is a deferred iterator like the overload above, but it neither switches
            // database nor sets a timeout.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                var query = from r in db.SelreRioDataEditorCommandsMasters
                            where r.DEX_ROW_ID == record.DEX_ROW_ID
                            select r;
                foreach (var r in query)
                    yield return r;
            }
        }

        /// <summary>
        /// Gets the list of SelreRioDataEditorCommandsMaster records from the table based its primary key.
        /// </summary>
        /// <param name="connClass">The abstracted connection object to request.</param>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="preProcessID">A Guid value of the PreProcessID to use as the primary key.</param>
        /// <returns>A filled list of SelreRioDataEditorCommandsMaster records matching the key provided.</returns>
        public static IEnumerable<SelreRioDataEditorCommandsMaster> Get(this IConnection connClass, SqlConnection sqlConn, Guid preProcessID)
        {
            // This is a deferred iterator. If no rows carry this PreProcessID, the result is an
            // empty sequence, not null.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                // One PreProcessID can own several rows, and all of them are returned in database
                // order.
                var query = from r in db.SelreRioDataEditorCommandsMasters
                            where r.PreProcessID == preProcessID
                            select r;
                foreach (var r in query)
                    yield return r;
            }
        }

        /// <summary>
        /// Gets the list of SelreRioDataEditorCommandsMaster records from the table based its primary key.
        /// </summary>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="preProcessID">A Guid value of the PreProcessID to use as the primary key.</param>
        /// <returns>A filled list of SelreRioDataEditorCommandsMaster records matching the key provided.</returns>
        public static IEnumerable<SelreRioDataEditorCommandsMaster> Get(this SqlConnection sqlConn, Guid preProcessID)
        {
            // This is a deferred iterator on the connection's current database with the default
            // timeout.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                var query = from r in db.SelreRioDataEditorCommandsMasters
                            where r.PreProcessID == preProcessID
                            select r;
                foreach (var r in query)
                    yield return r;
            }
        }

        /// <summary>
        /// Gets the list of SelreRioDataEditorCommandsMaster records from the table based its primary key.
        /// </summary>
        /// <param name="connClass">The abstracted connection object to request.</param>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="sourceString">The SourceString record to use to get the EnDataEditoerCommandMaster references.</param>
        /// <returns>A filled list of SelreRioDataEditorCommandsMaster records matching the key provided.</returns>
        public static IEnumerable<SelreRioDataEditorCommandsMaster> Get(this IConnection connClass, SqlConnection sqlConn, SourceString sourceString)
        {
            // Only sourceString.ID is read. The sequence is empty when no command rows reference
            // that source string.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                // Rows come back unsorted, so callers that depend on Sequence order must sort them
                // themselves.
                var query = from r in db.SelreRioDataEditorCommandsMasters
                            where r.SourceStringID == sourceString.ID
                            select r;
                foreach (var r in query)
                    yield return r;
            }
        }

        /// <summary>
        /// Gets the list of SelreRioDataEditorCommandsMaster records from the table based its primary key.
        /// </summary>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="sourceString">The SourceString record to use to get the EnDataEditoerCommandMaster references.</param>
        /// <returns>A filled list of SelreRioDataEditorCommandsMaster records matching the key provided.</returns>
        public static IEnumerable<SelreRioDataEditorCommandsMaster> Get(this SqlConnection sqlConn, SourceString sourceString)
        {
            // This is the same source-string lookup without the database switch or timeout
            // setting.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                var query = from r in db.SelreRioDataEditorCommandsMasters
                            where r.SourceStringID == sourceString.ID
                            select r;
                foreach (var r in query)
                    yield return r;
            }
        }

        /// <summary>
        /// Gets a series of records from the SelreRioDataEditorCommandMaster table of the database that are encompassed by the
        /// range of starting position to maximum length.
        /// </summary>
        /// <param name="connClass">The abstracted connection object to request.</param>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="startPos">An integer value representing the starting position of the range.</param>
        /// <param name="maxlength">An integer value representing the maximum length used to construct the eding position of the range.</param>
        /// <returns>a list of SelreRioDataEditorCommandsMaster records meeting the provided range condition.</returns>
        public static IEnumerable<SelreRioDataEditorCommandsMaster> Get(this IConnection connClass, SqlConnection sqlConn, int startPos, int maxlength)
        {
            // This is a deferred iterator in two stages. It first finds command sets whose range
            // lies inside the window, then returns every row of each set.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                // Grouping by (PreProcessID, StartPosition, EndPosition) yields one key per
                // distinct range. The filter keeps ranges that start at or after startPos and end
                // at or before maxlength. For example, with startPos 0 and maxlength 20, a range
                // of 5..15 is kept but 5..25 is dropped.
                var query1 = from r in db.SelreRioDataEditorCommandsMasters
                             group r by new { r.PreProcessID, r.StartPosition, r.EndPosition } into r
                             where r.Key.StartPosition >= startPos && r.Key.EndPosition <= maxlength
                             select r.Key.PreProcessID;

                // A PreProcessID with two different qualifying ranges appears twice here. Its rows
                // are then yielded once per appearance.
                foreach (var preProcessID in query1.AsEnumerable())
                {
                    // All rows of the set are returned, including any whose own range falls
                    // outside the window. They come back ordered by Sequence.
                    var query2 = from r in db.SelreRioDataEditorCommandsMasters
                                 where r.PreProcessID == preProcessID
                                 orderby r.Sequence
                                 select r;
                    foreach (var r in query2)
                        yield return r;
                }
            }
        }

        /// <summary>
        /// Gets a series of records from the SelreRioDataEditorCommandMaster table of the database that are encompassed by the
        /// range of starting position to maximum length.
        /// </summary>
        /// <param name="connClass">The abstracted connection object to request.</param>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="startPos">An integer value representing the starting position of the range.</param>
        /// <param name="maxlength">An integer value representing the maximum length used to construct the eding position of the range.</param>
        /// <returns>a list of Guids mapping to the PreProcessIDs in the list of matching records.</returns>
        public static IEnumerable<Guid> Get(this SqlConnection sqlConn, IConnection connClass, int startPos, int maxlength)
        {
            // This returns only the qualifying PreProcessIDs, with the same range filter and the
            // same possible repeats as the overload above. The connection comes first in the
            // parameter list so that this extension on SqlConnection does not clash with the other
            // overload.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                // For example, startPos 10 with maxlength 50 keeps a range of 10..50, because both
                // bounds are inclusive. It drops a range of 9..40.
                var query = from r in db.SelreRioDataEditorCommandsMasters
                            group r by new { r.PreProcessID, r.StartPosition, r.EndPosition } into r
                            where r.Key.StartPosition >= startPos && r.Key.EndPosition <= maxlength
                            select r.Key.PreProcessID;
                foreach (var r in query)
                    yield return r;
            }
        }

        /// <summary>
        /// Get a pre-processing FilterCache record for a specified incoming string and result string pair of Guid primary keys.
        /// </summary>
        /// <param name="connClass">The abstracted connection object to request.</param>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="incommingStringID">The Guid primary key of the incomming string record.</param>
        /// <param name="resultStringID">The Guid primary key of the result string record.</param>
        /// <returns>A filled list of records meeting the primary key condition provided. If none is found, then and empty list is returned.</returns>
        public static IEnumerable<SelreRioFilterCache> Get(IConnection connClass, SqlConnection sqlConn, Guid incommingStringID, Guid resultStringID)
        {
            // This is not an extension method, so it must be called as EbrPreCommandsMaster.Get.
            // It reads the filter cache table, not the commands table.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                // Both Guids must match. The result is empty when no cached pair exists.
                var query = from r in db.SelreRioFilterCaches
                            where r.IncommingStringID == incommingStringID && r.ResultStringID == resultStringID
                            select r;
                foreach (var r in query)
                    yield return r;
            }
        }

        /// <summary>
        /// Gets all the associated Pre-Processing run-time commands based on the incomming editor command record.
        /// </summary>
        /// <param name="connClass">The interfaced connection class to obtain the database connection information.</param>
        /// <param name="sqlConn">The established connection to the intended database.</param>
        /// <param name="command">The Editory run-time command container.</param>
        /// <returns>A filled list of records based on the incomming editor command record, else an empty list if not found.</returns>
        public static IEnumerable<SelreRioDataEditorCommandsMaster> Get(this IConnection connClass, SqlConnection sqlConn, EditorCommand command)
        {
            // The rows selected depend on command.SelectOption. Each option after the primary ones
            // adds one more key to the filter.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                // An unrecognised option throws OutOfRangeException, but only once enumeration
                // reaches this switch, because the method is an iterator.
                switch (command.SelectOption)
                {
                    case DataCommandSelectTypes.PrimaryInput:
                    case DataCommandSelectTypes.PrimaryResult:
                        {
                            // Both primary options filter on SourceStringID only. PrimaryInput
                            // compares it with command.PreProcessID, while PrimaryResult compares
                            // it with command.SourceStringID.
                            var query = from r in db.SelreRioDataEditorCommandsMasters
                                        where r.SourceStringID == (command.SelectOption == DataCommandSelectTypes.PrimaryInput ? command.PreProcessID : command.SourceStringID)
                                        select r;
                            foreach (var r in query) yield return r;
                            break;
                        }
                    case DataCommandSelectTypes.Input:
                        {
                            // Input narrows the lookup to rows matching both SourceStringID and
                            // PreProcessID.
                            var query = from r in db.SelreRioDataEditorCommandsMasters
                                        where r.SourceStringID == command.SourceStringID
                                        where r.PreProcessID == command.PreProcessID
                                        select r;
                            foreach (var r in query) yield return r;
                            break;
                        }
                    case DataCommandSelectTypes.Result:
                        {
                            // Result also matches Sequence, so at most the rows at that one step
                            // are returned.
                            var query = from r in db.SelreRioDataEditorCommandsMasters
                                        where r.SourceStringID == command.SourceStringID
                                        where r.PreProcessID == command.PreProcessID
                                        where r.Sequence == command.Sequence
                                        select r;
                            foreach (var r in query) yield return r;
                            break;
                        }
                    default: throw new OutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Check the database to determine if a paricular Pre-Processing Commands exists or not.
        /// </summary>
        /// <param name="connClass">The abstracted connection object to request.</param>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="record">The class load with key values indicating the Pre-Processing Commands to consider.</param>
        /// <returns>If present then true, else false.</returns>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, SelreRioDataEditorCommandsMaster record)
        {
            // Returns true when any row has the record's DEX_ROW_ID. Other fields are not
            // compared.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                try
                {
                    // Count() > 0 is translated into a SQL COUNT, so no rows are loaded.
                    return db.SelreRioDataEditorCommandsMasters.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;
                }
                catch (Exception)
                {
                    throw; // the CRUD functions if desired will handle the Exceptions instead
                }
            }
        }

        /// <summary>
        /// Check the database to determine if a paricular Pre-Processing Commands exists or not.
        /// </summary>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="record">The class load with key values indicating the Pre-Processing Commands to consider.</param>
        /// <returns>If present then true, else false.</returns>
        public static bool Exists(this SqlConnection sqlConn, SelreRioDataEditorCommandsMaster record)
        {
            // This is the same check on the connection's current database without a timeout
            // setting.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                try
                {
                    return db.SelreRioDataEditorCommandsMasters.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;
                }
                catch (Exception)
                {
                    throw; // the CRUD functions if desired will handle the Exceptions instead
                }
            }
        }

        /// <summary>
        /// Check the database to determine if a paricular Pre-Processing Commands exists or not.
        /// </summary>
        /// <param name="connClass">The abstracted connection object to request.</param>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="preProcessID">The Guid PreProcessID value belonging to the Pre-Processing Commands record to be found.</param>
        /// <returns>If present then true, else false.</returns>
        public static bool Exists(IConnection connClass, SqlConnection sqlConn, Guid preProcessID)
        {
            // This is not an extension method. It is true if at least one row exists for this
            // PreProcessID.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                try
                {
                    return db.SelreRioDataEditorCommandsMasters.Where(r => r.PreProcessID == preProcessID).Count() > 0;
                }
                catch (Exception)
                {
                    throw; // the CRUD functions if desired will handle the Exceptions instead
                }
            }
        }

        /// <summary>
        /// Determine if a pre-processing FilterCache record exist for a specific incoming string and result string pair of Guid primary keys.
        /// </summary>
        /// <param name="connClass">The abstracted connection object to request.</param>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="incommingStringID">The Guid primary key of the incomming string record.</param>
        /// <param name="resultStringID">The Guid primary key of the result string record.</param>
        /// <returns>If present then true, else false.</returns>
        public static bool Exists(IConnection connClass, SqlConnection sqlConn, Guid incommingStringID, Guid resultStringID)
        {
            // This is not an extension method, and it checks the filter cache table. Both Guids
            // must match.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                try
                {
                    return db.SelreRioFilterCaches.Where(r => r.IncommingStringID == incommingStringID && r.ResultStringID == resultStringID).Count() > 0;
                }
                catch (Exception)
                {
                    throw; // the CRUD functions if desired will handle the Exceptions instead
                }
            }
        }

        /// <summary>
        /// Determine if any Pre-Processing run-time commands exist for the incomming editor command record.
        /// </summary>
        /// <param name="connClass">The interfaced connection class to obtain the database connection information.</param>
        /// <param name="sqlConn">The established connection to the intended database.</param>
        /// <param name="command">The Editory run-time command container.</param>
        /// <returns>If present then true, else false.</returns>
        public static bool Exists(IConnection connClass, SqlConnection sqlConn, EditorCommand command)
        {
            // This mirrors the option rules of the EditorCommand Get overload. The one difference
            // is the unrecognised option, which returns false here instead of throwing.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                try
                {
                    switch (command.SelectOption)
                    {
                        case DataCommandSelectTypes.PrimaryInput:
                        case DataCommandSelectTypes.PrimaryResult:
                            {
                                // As in Get, PrimaryInput compares SourceStringID with
                                // command.PreProcessID, and PrimaryResult compares it with
                                // command.SourceStringID.
                                return db.SelreRioDataEditorCommandsMasters.Where(r => r.SourceStringID == (command.SelectOption == DataCommandSelectTypes.PrimaryInput ? command.PreProcessID : command.SourceStringID)).Count() > 0;
                            }
                        case DataCommandSelectTypes.Input:
                            {
                                return db.SelreRioDataEditorCommandsMasters.Where(r => r.SourceStringID == command.SourceStringID && r.PreProcessID == command.PreProcessID).Count() > 0;
                            }
                        case DataCommandSelectTypes.Result:
                            {
                                return db.SelreRioDataEditorCommandsMasters.Where(r => r.SourceStringID == command.SourceStringID && r.PreProcessID == command.PreProcessID && r.Sequence == command.Sequence).Count() > 0;
                            }
                        // An unlisted SelectOption reports false rather than raising an exception.
                        default: return false;
                    }
                }
                catch (Exception)
                {
                    throw; // the CRUD functions if desired will handle the Exceptions instead
                }
            }
        }

        /// <summary>
        /// Write the Pre-Processing Commands information back to the database.
        /// </summary>
        /// <param name="connClass">The abstracted connection object to request.</param>
        /// <param name="sqlConn">The SQL data connection object to use.</param>
        /// <param name="record">The Pre-Processing Commands class element to write to the database.</param>
        public static void Write(this IConnection connClass, SqlConnection sqlConn, SelreRioDataEditorCommandsMaster record)
        {
            // This is an upsert keyed on DEX_ROW_ID. If a matching row exists, the record is
            // attached as the new state. Otherwise it is inserted.
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                    db.Connection.Open();
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;
                try
                {
                    // The existence check runs in its own context before this context queues
                    // anything.
                    if (Exists(connClass, sqlConn, record))
                    {
                        // Get is lazy, so its query runs while the loop below enumerates it.
                        var updList = Get(connClass, sqlConn, record);
                        foreach (var item in updList)
                            db.SelreRioDataEditorCommandsMasters.Attach(record, item);
                    }
                    else db.SelreRioDataEditorCommandsMasters.InsertOnSubmit(record);
                    // The insert or update reaches the database only here. A failure leaves
                    // nothing written from this call.
                    db.SubmitChanges();
                }
                catch (Exception)
                {
                    // A bare throw keeps the original stack trace for the caller.
                    throw; // the CRUD functions if desired will handle the Exceptions instead
                }
            }
        }
    }
}
