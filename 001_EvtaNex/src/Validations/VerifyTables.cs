/*
 * Checks and repairs a set of SQL Server objects described by TableCheckerTable entries, which a
 * derived class supplies through LoadTablesList, called from both constructors. CheckTables walks
 * every entry and collects missing tables, schema mismatches and missing permissions, then reports
 * only the first non-empty group, either by throwing or by returning false. CreateTables and
 * AlterTables act on entries flagged Create or Alter and recheck each table afterwards.
 * ApplyPermissions makes sure the roles exist, then issues GRANTs for the entries it is given;
 * GetAggregateOffenders can build that list from the AggregateException thrown by CheckTables.
 * Every method wraps the caller's SqlConnection in a LINQ to SQL DataContext and changes its
 * current database per entry, so the connection is left on the last database used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.Common.Models;
using EvtaNex.Exceptions;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;


namespace EvtaNex.Validations
{
    /// <summary>
    /// Derived classes must implement LoadTablesList. It runs from the base constructors, so it
    /// runs before any derived constructor body and cannot rely on fields that the derived
    /// constructor sets.
    /// </summary>
    public abstract class VerifyTables : IDisposable
    {
        /// <summary>
        /// Set by Dispose(bool) so that a second call, including one from the finalizer, returns at
        /// once.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Assigned only by the two-argument constructor, and only after the empty check has
        /// passed.
        /// </summary>
        public string Database { get; set; }

        /// <summary>
        /// Passed to Shared.Common.CreateTable and AlterTable whenever a table is built or changed
        /// from an embedded script.
        /// </summary>
        public string SysDatabase { get; set; }

        /// <summary>
        /// Each entry's Table holds either a mapped LINQ Type or a plain string name. An entry's
        /// own Database, when set, takes the place of the connection wrapper's database.
        /// </summary>
        public List<TableCheckerTable> Tables { get; set; }

        /// <summary>
        /// Fills Tables. Both constructors call it, so every entry must be in place before any
        /// check or create method runs.
        /// </summary>
        public abstract void LoadTablesList();

        [ExtendedDebug(true, false)]
        public VerifyTables()
        {
            // Tables is created before LoadTablesList runs, so the derived implementation can add
            // entries to it rather than replace it.
            Tables = new List<TableCheckerTable>();

            LoadTablesList();
        }

        /// <summary>
        /// Invokes LoadTablesList to set up table information 
        /// </summary>
        /// <param name="database">User database</param>
        /// <param name="sysDatabase">Global database</param>
        [ExtendedDebug(true, false)]
        public VerifyTables(string database, string sysDatabase)
        {

            // Logs entry to the method, using the method and declaring type names taken from
            // reflection.
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // An empty string is rejected the same way as null, with ArgumentNullException.
                if (string.IsNullOrEmpty(database))
                    throw new ArgumentNullException("database");

                if (string.IsNullOrEmpty(sysDatabase))
                    throw new ArgumentNullException("sysDatabase");

                Database = database;
                SysDatabase = sysDatabase;

                // Called after both names are stored, so LoadTablesList can read them. This
                // constructor does not create Tables, so LoadTablesList must assign it here.
                LoadTablesList();
            }

            catch (Exception ex)
            {
                // Logs and rethrows with a bare throw, which keeps the original stack trace.
                SeriLogLogging.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        /// <summary>
        /// Only entries flagged Alter that have an AlterScript are processed. A missing table stops
        /// the run with TableMissingException. A TableStructureException on the first schema check
        /// runs the alter script. A second check then turns any remaining mismatch into
        /// TableUnableToCreateException. A clean first check skips the script entirely.
        /// </summary>
        [ExtendedDebug(true, false)]
        public virtual void AlterTables(IConnection connClass, SqlConnection sqlConn)
        {


            try
            {
                // An open connection is reused as is, and the method never closes it, so the
                // caller keeps ownership.
                if (sqlConn.State != ConnectionState.Open)
                    sqlConn.Open();

                sqlConn.ChangeDatabase(connClass.Database);

                // The terminator set starts from DoNotUse, GetAll expands it to every flag, and
                // the Go bit is cleared. CreateTables clears Go the same way, while
                // ApplyPermissions keeps it.
                var exectutionTerminators = SqlExectutionTerminators.DoNotUse;
                exectutionTerminators = Shared.Common.GetAll(exectutionTerminators);
                exectutionTerminators &= ~SqlExectutionTerminators.Go;

                using (var dc = new DataContext(sqlConn))
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();

                    // Tables.Where is lazy, so entries are filtered as the loop advances.
                    foreach (TableCheckerTable tbl in Tables.Where(r => r.CRUD == TableOperationTypes.Alter && r.AlterScript != null))
                    {
                        // A table without its own Database runs against connClass.Database.
                        if (!string.IsNullOrEmpty(tbl.Database))
                        {
                            dc.Connection.ChangeDatabase(tbl.Database);
                        }
                        else
                        {
                            dc.Connection.ChangeDatabase(connClass.Database);
                        }

                        // Alter assumes the table already exists. Creating it is left to
                        // CreateTables.
                        if (!Shared.Common.TableExists(tbl, dc))
                        {
                            // Should exist
                            throw new TableMissingException() { Tables = new List<string> { ((Type)tbl.Table).Name } };
                        }

                        try
                        {
                            // Always do for a DataContext class
                            if (tbl.Table.GetType() != typeof(string))
                            {
                                // The cast is valid because Table was just shown not to be a
                                // string.
                                Shared.Common.CheckTableSchema((Type)tbl.Table, dc, sqlConn);
                            }
                            else
                            {
                                // This plain Exception is not a TableStructureException, so the
                                // catch below lets it pass to the outer handler, which rethrows
                                // it.
                                throw new Exception("You can only check the structure of DataContext Tables at this time.");
                            }
                        }

                        // One of two exceptions that can be caught, missing a column or 
                        // Declared data types are different and the database type cannot be implicitly converted
                        catch (TableStructureException)
                        {
                            // Alter the table
                            Shared.Common.AlterTable(dc, tbl.AlterScript.TargetAssembly, tbl.AlterScript.ResourceNameSpace,
                                tbl.AlterScript.ResourceFolder, tbl.AlterScript.ResourceName, SysDatabase, exectutionTerminators);
                        }
                        // Didn't get the expected results from the Alter, since it just executes the
                        // Script without complaint or error no matter what, we will run our check again, but
                        // if we get an error this time we will stop processing entirely and throw it back up

                        try
                        {
                            // Always do for a DataContext class
                            if (tbl.Table.GetType() != typeof(string))
                            {
                                // The same check runs again after the script. A script that ran
                                // but left the schema unchanged surfaces here as
                                // TableStructureException.
                                Shared.Common.CheckTableSchema((Type)tbl.Table, dc, sqlConn);
                                // If no error here, we are continuing under the assumption
                                // that the table is created and the db structure is expected
                            }
                            else
                            {
                                throw new Exception("You can only check the structure of DataContext Tables at this time.");
                            }
                        }
                        catch (TableStructureException tsex)
                        {
                            // Wraps the structure error and names the table by its Type, so this
                            // path assumes a Type entry.
                            throw new TableUnableToCreateException(tsex.Message, tsex) { Tables = new List<string> { ((Type)tbl.Table).Name } };
                        }
                    }
                }
            }

            catch (Exception ex)
            {

                // Logs and rethrows unchanged, keeping the exception type for the caller.
                Shared.Common.DebugWriteLineException(ex);

                throw;
            }
        }


        /// <summary>
        /// Generates permission entries based upon given offense list
        /// </summary>
        /// <param name="connClass">Connection wrapper</param>
        /// <param name="sqlConn">Connection</param>
        [ExtendedDebug(true, false)]
        public virtual void ApplyPermissions(IConnection connClass, SqlConnection sqlConn, IList<Tuple<object, string>> offendingItems, bool useResource = true)
        {
            // First ensures that every (database, access group) role used by any entry in Tables
            // exists. Then it grants rights only on the entries that appear in offendingItems.
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            // Declared outside the try so the catch can prefix the error with the table being
            // processed. It stays empty if the failure happens before the grant loop.
            var tblName = string.Empty;
            try
            {
                if (sqlConn.State != ConnectionState.Open)
                    sqlConn.Open();

                sqlConn.ChangeDatabase(connClass.Database);

                var exectutionTerminators = SqlExectutionTerminators.DoNotUse;
                exectutionTerminators = Shared.Common.GetAll(exectutionTerminators);

                // Each Item1 is cast to TableCheckerTable, so any other type throws
                // InvalidCastException here. GetAggregateOffenders fills Item1 with entries from
                // the list it is given, so passing it Tables gives entries that match here.
                var items = offendingItems.Select(o => (TableCheckerTable)o.Item1);

                using (var dc = new DataContext(sqlConn))
                {
                    // Checking for Roles
                    var offenses = (from t in Tables
                                    from g in t.AccessGroup.Distinct()
                                    select new Tuple<string, string>(string.IsNullOrEmpty(t.Database) ? connClass.Database : t.Database, g)).Distinct();

                    // Roles come from every entry, not just the offenders. Duplicates are removed
                    // by pair, so two tables in database A sharing the group Readers give one
                    // check.
                    foreach (var offense in offenses)
                    {
                        // IsRole matches only roles that have members, so CreateRole may also be
                        // called for an empty role that already exists. Its IF NOT EXISTS guard
                        // makes that call do nothing.
                        if (!IsRole(offense.Item1, offense.Item2, dc))
                        {
                            CreateRole(offense.Item1, offense.Item2, dc);
                        }
                    }

                    // Alter the permissions
                    foreach (TableCheckerTable tbl in Tables.Where(r => items.Contains(r)))
                    {
                        // The grant uses the entry's Name as the SQL object.
                        tblName = tbl.Name;

                        // There is no else branch here, because ApplyRole switches to the resolved
                        // database itself before granting.
                        if (!string.IsNullOrEmpty(tbl.Database))
                        {
                            dc.Connection.ChangeDatabase(tbl.Database);
                        }
                        foreach (var accessGroup in tbl.AccessGroup)
                        {
                            // AccessRights is shared across all of the entry's groups, so every
                            // group receives the same GRANT.
                            ApplyRole(string.IsNullOrEmpty(tbl.Database) ? connClass.Database : tbl.Database, tblName, accessGroup, dc, tbl.AccessRights);
                        }
                    }
                }// data context dc
            }

            catch (Exception ex)
            {
                // Callers receive a plain Exception whose message starts with the table name. The
                // original exception, with its type, is kept as InnerException.
                var newEx = new Exception($"{tblName} - {ex.Message}", ex);
                Shared.Common.DebugWriteLineException(newEx);
                throw newEx;
            }
        }

        /// <summary>
        /// Builds one GRANT statement from the access flags. Example: Select and Insert on
        /// dbo.Orders for role Readers gives GRANT SELECT, INSERT ON dbo.Orders to [Readers].
        /// Rights always appear in the order Select, Update, Delete, Insert, Execute, whatever
        /// order the flags were set in.
        /// </summary>
        [ExtendedDebug(true, false)]
        public virtual void ApplyRole(string database, string sqlObject, string role, DataContext dc, TableAccessTypes accessTypes)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // All three strings must be non-empty and dc non-null. Empty strings raise
                // ArgumentNullException as well.
                if (string.IsNullOrEmpty(sqlObject))
                    throw new ArgumentNullException("sqlObject");

                if (string.IsNullOrEmpty(database))
                    throw new ArgumentNullException("database");

                if (string.IsNullOrEmpty(role))
                    throw new ArgumentNullException("role");

                if (dc == null)
                    throw new ArgumentNullException("dc");

                // Switches the database first so the object name resolves in the intended
                // database.
                dc.Connection.ChangeDatabase(database);

                var sb = new System.Text.StringBuilder("GRANT");
                if (accessTypes.HasFlag(TableAccessTypes.Select))
                {
                    // Each right is written as its enum name in upper case, followed by a comma.
                    sb.Append(" " + TableAccessTypes.Select.ToString().ToUpper() + ",");
                }

                if (accessTypes.HasFlag(TableAccessTypes.Update))
                {
                    sb.Append(" " + TableAccessTypes.Update.ToString().ToUpper() + ",");
                }

                if (accessTypes.HasFlag(TableAccessTypes.Delete))
                {
                    sb.Append(" " + TableAccessTypes.Delete.ToString().ToUpper() + ",");
                }

                if (accessTypes.HasFlag(TableAccessTypes.Insert))
                {
                    sb.Append(" " + TableAccessTypes.Insert.ToString().ToUpper() + ",");
                }

                if (accessTypes.HasFlag(TableAccessTypes.Execute))
                {
                    sb.Append(" " + TableAccessTypes.Execute.ToString().ToUpper() + ",");
                }

                // Removes the final character, the trailing comma after the last right.
                sb.Remove(sb.Length - 1, 1);
                // The object name is trimmed and inserted as given. The role name is trimmed,
                // wrapped in brackets, and any ] inside it is doubled so it stays within the
                // brackets.
                sb.Append(" ON " + sqlObject.Trim() + " to [" + role.Trim().Replace("]", "]]") + "]");

                dc.ExecuteCommand(sb.ToString());

            }

            catch (Exception ex)
            {
                // Logs with the method name and rethrows.
                SeriLogLogging.WriteLineException(ex, "ApplyRole");
                throw;
            }
        }

        /// <summary>
        /// Attempts to run the type's GetTableStructure() method to compare table structure expected versus what has the result of a table structure query
        /// </summary>
        /// <param name="connClass">Wrapper holding the database the tables should reside in</param>
        /// <param name="sqlConn">Connection</param>
        /// <returns></returns>

        [ExtendedDebug(true, false)]
        public virtual bool CheckTables(IConnection connClass, SqlConnection sqlConn, bool checkStructure = true, bool throwError = true)
        {
            // Returns true only when every table exists and no schema or permission problem was
            // found. With throwError false, any problem returns false instead of throwing.
            try
            {

                if (connClass == null)
                    throw new ArgumentNullException("connClass");

                // An empty database name also raises ArgumentNullException, with the parameter
                // name Database.
                if (String.IsNullOrEmpty(connClass.Database))
                    throw new ArgumentNullException("Database");


                if (sqlConn == null)
                    throw new ArgumentNullException("sqlConn");

                if (sqlConn.State != ConnectionState.Open)
                {
                    sqlConn.Open();
                }

                // Sets the default database. Entries without their own Database switch back to it
                // inside the loop.
                sqlConn.ChangeDatabase(connClass.Database);

                using (var dc = new DataContext(sqlConn))
                {

                    // Holds names of missing tables, messages from schema mismatches, and
                    // per-object permission failures.
                    var missingTables = new List<string>();
                    var convertTables = new List<string>();

                    var offendingItems = new List<IPermissionErrors>();
                    foreach (var tbl in Tables)
                    {
                        if (!string.IsNullOrEmpty(tbl.Database))
                        {
                            dc.Connection.ChangeDatabase(tbl.Database);
                        }
                        else
                        {
                            dc.Connection.ChangeDatabase(connClass.Database);
                        }

                        // A missing table is recorded and no further checks run on it.
                        if (!Shared.Common.TableExists(tbl, dc))
                        {
                            missingTables.Add(EvtaNex.Shared.TableChecker.Common.Name(tbl));
                            continue;
                        }

                        // Only user tables not marked IgnoreTableStructureRequest get the schema
                        // check, and only when checkStructure is true. String-named entries skip
                        // the schema check but still get the permission check below.
                        if (checkStructure && tbl.SqlObjectType == SqlObjectType.UserTable && !tbl.IgnoreTableStructureRequest)
                        {
                            // Always do for a LINQ class
                            if (tbl.Table.GetType() != typeof(string))
                            {
                                try
                                {
                                    Shared.Common.CheckTableSchema((Type)tbl.Table, dc, sqlConn);
                                }
                                // One of two exceptions that can be caught, missing a column or            
                                catch (TableStructureException TSex)
                                {

                                    // Only the exception message is kept. It becomes one line of
                                    // the combined message built later.
                                    convertTables.Add(TSex.Message);
                                }
                            }

                            try
                            {
                                List<TablePermissionsException> ex = null;
                                // Returns false when a permission is missing and fills ex with the
                                // details, which are stored together with the object's name.
                                var results = Shared.Common.TablePermsExists(tbl, dc, out ex);

                                if (!results)
                                {
                                    IPermissionErrors pe = new PermissionErrors()
                                    {
                                        SqlObject = Shared.TableChecker.Common.Name(tbl),
                                        Errors = ex
                                    };

                                    offendingItems.Add(pe);
                                }

                                // Skips the permission block below, which would otherwise check
                                // this table a second time.
                                continue;
                            }
                            catch (TablePermissionsException Pex)
                            {
                                SeriLogLogging.WriteLineException(Pex, "CheckTables");
                                throw;
                            }
                        }

                        // Reached by entries that are not user tables or that ignore the structure
                        // request. When checkStructure is false, no permission check runs for any
                        // entry.
                        if (checkStructure)
                        {
                            try
                            {
                                List<TablePermissionsException> ex = null;
                                var results = Shared.Common.TablePermsExists(tbl, dc, out ex);

                                if (!results)
                                {
                                    IPermissionErrors pe = new PermissionErrors()
                                    {
                                        SqlObject = Shared.TableChecker.Common.Name(tbl),
                                        Errors = ex
                                    };

                                    offendingItems.Add(pe);
                                }
                            }
                            catch (TablePermissionsException Pex)
                            {
                                SeriLogLogging.WriteLineException(Pex, "CheckTables");
                                throw;
                            }
                        }

                    } // end foreach
                    // Something went wrong, throw an appropriate exception

                    if (missingTables.Count() != 0)
                    {

                        // Only the first non-empty group is reported: missing tables, then schema
                        // mismatches, then permissions. One missing table and one table lacking
                        // grants together produce only the TableMissingException.
                        if (throwError)
                            throw new TableMissingException(string.Format(Messages.TablesNeedToBeCreatedParm1, string.Join("\r\n", missingTables)))
                            {
                                Tables = missingTables
                            };

                        // Returned only when throwError is false.
                        return false;
                    }

                    if (convertTables.Count() != 0)
                    {
                        if (throwError)
                            throw new TableStructureException(string.Format(Messages.TablesNeedToBeConvertedParm1, string.Join("\r\n", convertTables)))
                            {
                                // The exception carries the collected messages, not table names.
                                OffendingItems = convertTables
                            };

                        return false;
                    }

                    if (offendingItems.Count() != 0)
                    {
                        if (throwError)
                        {

                            var exceptions = new List<Exception>();
                            // Flattens every permission error into its offending pairs. Each pair
                            // becomes a TablePermissionsException, and these form the
                            // InnerExceptions that GetAggregateOffenders reads.
                            offendingItems.SelectMany(r => r.Errors).SelectMany(r => r.OffendingItems).ForEach(r => exceptions.Add(new TablePermissionsException(r.Item1, r.Item2)));

                            // The message lists each PermissionErrors entry through its ToString.
                            throw new AggregateException(string.Format(Messages.TablesNeedPermissionsCreatedParm1, string.Join("\r\n", offendingItems.Select(p => p.ToString()))), exceptions);
                        }

                        return false;
                    }



                    // Reached only when all three lists are empty.
                    return true;

                } // end DataContext
            }
            catch (Exception ex)
            {
                // Argument errors and the reporting exceptions above are also logged here before
                // being rethrown.
                SeriLogLogging.WriteLineException(ex, "CheckTables");
                throw;
            }
        }

        /// <summary>
        /// Creates a database role unless sysusers already shows a SQL role with that name.
        /// </summary>
        [ExtendedDebug(true, false)]
        public virtual void CreateRole(string database, string role, DataContext dc)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                if (string.IsNullOrEmpty(database))
                    throw new ArgumentNullException("database");

                if (string.IsNullOrEmpty(role))
                    throw new ArgumentNullException("role");

                if (dc == null)
                    throw new ArgumentNullException("dc");

                // {0} is a placeholder that DataContext.ExecuteCommand turns into a query
                // parameter, so the role name is sent as a value and not spliced into the text.
                var stmt = "IF NOT EXISTS (SELECT NAME FROM sysusers\r\n"
                             + "WHERE NAME = {0} AND issqlrole = 1)\r\n"
                             + "EXEC Sp_addrole {0} \r\n";

                // The role is created in the given database, which is also left as the
                // connection's current database.
                dc.Connection.ChangeDatabase(database);

                dc.ExecuteCommand(stmt, role);

            }

            catch (Exception ex)
            {

                // Logs with the method name and rethrows.
                SeriLogLogging.WriteLineException(ex, "CreateRole");
                throw;
            }
        }

        /// <summary>
        /// Creates the tables flagged for creation
        /// </summary>
        /// <param name="connClass">Wrapper holding connection string name used to locate the connection in the config file</param>
        [ExtendedDebug(true, false)]
        public virtual void CreateTables(IConnection connClass, SqlConnection sqlConn, bool useResource = true)
        {

            // Ensures roles first, then processes only entries flagged Create. Each table is built
            // from its embedded script or from its mapped Type, and a final existence check
            // follows.
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            // Kept outside the try so the catch can name the table that was being processed.
            string tblName = string.Empty;
            try
            {
                if (sqlConn.State != ConnectionState.Open)
                    sqlConn.Open();

                sqlConn.ChangeDatabase(connClass.Database);

                var exectutionTerminators = SqlExectutionTerminators.DoNotUse;
                exectutionTerminators = Shared.Common.GetAll(exectutionTerminators);
                // Go is dropped from the terminator set, matching AlterTables.
                exectutionTerminators &= ~SqlExectutionTerminators.Go;

                using (var dc = new DataContext(sqlConn))
                {
                    // All roles are ensured before any table is created, so every group in
                    // AccessGroup already exists when creation runs.
                    var offenses = (from t in Tables
                                    from g in t.AccessGroup.Distinct()
                                    select new Tuple<string, string>(string.IsNullOrEmpty(t.Database) ? connClass.Database : t.Database, g)).Distinct();

                    foreach (var offense in offenses)
                    {
                        if (!IsRole(offense.Item1, offense.Item2, dc))
                        {
                            CreateRole(offense.Item1, offense.Item2, dc);
                        }
                    }



                    foreach (TableCheckerTable tbl in Tables.Where(r => r.CRUD == TableOperationTypes.Create))
                    {
                        // A string entry is its own table name. For a Type entry, the name is read
                        // from the LINQ mapping.
                        if (tbl.Table.GetType() == typeof(string))
                        {
                            tblName = (string)tbl.Table;
                        }
                        else
                        {
                            tblName = Sql.SqlHelper.GetTableNameFromLinqType((Type)tbl.Table);
                        }


                        if (!string.IsNullOrEmpty(tbl.Database))
                        {
                            dc.Connection.ChangeDatabase(tbl.Database);
                        }
                        else
                        {
                            dc.Connection.ChangeDatabase(connClass.Database);
                        }
                        // With useResource set, an entry that has an EmbeddedResource is always
                        // built from that script. An entry without one falls back to its mapped
                        // Type. A string entry without a script is not created at all, only
                        // checked below.
                        if (useResource && tbl.EmbeddedResource != null)
                        {
                            if (!Shared.Common.TableExists(tbl, dc))
                            {
                                // Runs only when the table is absent, so an existing table is
                                // never rebuilt.
                                Shared.Common.CreateTable(dc, tbl.EmbeddedResource.TargetAssembly, tbl.EmbeddedResource.ResourceNameSpace,
                                    tbl.EmbeddedResource.ResourceFolder, tbl.EmbeddedResource.ResourceName, SysDatabase, exectutionTerminators);
                            }

                        }

                        else if (tbl.Table.GetType() != typeof(string))
                        {
                            if (!Shared.Common.TableExists(tbl, dc))
                            {
                                // Try creating the table
                                Shared.Common.CreateTable(dc, (Type)tbl.Table, tbl.AccessGroup, tbl.AccessRights);
                            }

                        }


                        // We will check for the table one last time, on any error, something is very wrong
                        try
                        {
                            // This check runs for every Create entry, whichever branch ran or was
                            // skipped above.
                            if (!Shared.Common.TableExists(tbl, dc))
                            {
                                // Something went wrong
                                throw new TableMissingException() { Tables = new List<string> { ((Type)tbl.Table)?.Name } };
                            }
                        }
                        catch (TableMissingException tme)// Reset the exception to be TableUnableToCreate
                        {
                            // Changes the missing-table error into TableUnableToCreateException
                            // and keeps its table list. This catch exists only to change the
                            // exception type.
                            throw new TableUnableToCreateException() { Tables = tme.Tables };

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // As in ApplyPermissions, the caller receives a plain Exception prefixed with the
                // table name, with the original kept as inner.
                var newEx = new Exception($"{tblName} - {ex.Message}", ex);
                Shared.Common.DebugWriteLineException(newEx);
                throw newEx;
            }
        }

        /// <summary>
        /// Turns the AggregateException from CheckTables into (entry, detail) pairs. Every inner
        /// exception must be a TablePermissionsException, and every Item1 must be a
        /// TableCheckerTable, or a cast fails.
        /// </summary>
        [ExtendedDebug(true, false)]
        public virtual IEnumerable<Tuple<object, string>> GetAggregateOffenders(List<TableCheckerTable> tables, AggregateException aex)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                var returnCollection = new List<Tuple<object, string>>();

                // Each element is one exception's full list of offending pairs.
                var exceptionOffenses = (from e in aex.InnerExceptions
                                         select ((TablePermissionsException)e).OffendingItems).ToList();

                // Lazy sequence of every pair's Item1 as text. It is used only to choose which
                // exceptions to visit.
                var tableNames = from r in exceptionOffenses
                                 from e in r
                                 select e.Item1.ToString();


                foreach (var table in tableNames.Distinct())
                {

                    // For each distinct name, only the first exception that contains it is used.
                    foreach (var offense in exceptionOffenses.Where(r => (from e in r
                                                                          select e.Item1.ToString())
                                                                        .ToList().Contains(table)).Take(1))
                    {
                        // Example: pairs (A,"x"), (A,"y"), (B,"z") give the names A and B. The
                        // inner loop then keeps only the first pair per name, so the result is
                        // (A,"x") and (B,"z"), and "y" is not kept.
                        var offenseTables = offense.Select(r => ((TableCheckerTable)r.Item1).Name).Distinct();

                        foreach (var tableName in offenseTables)
                        {
                            foreach (var tblName in offense.Where(r => ((TableCheckerTable)r.Item1).Name == tableName).Take(1))
                            {
                                // The offending entry is swapped for the first entry in tables
                                // with the same Name. A name with no match adds nothing.
                                foreach (var realTable in tables.Where(r => r.Name == ((TableCheckerTable)tblName.Item1).Name).Take(1))
                                {
                                    returnCollection.Add(new Tuple<object, string>(realTable, tblName.Item2));
                                }
                            }

                        }
                    }
                }

                // When two names pick the same exception in the outer loop, that exception's pairs
                // are added again, so the result can hold duplicates.
                return returnCollection;

            }

            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "GetAggregateOffenders");

                throw;
            }

        }

        /// <summary>
        /// Checks for the role by querying role membership in the given database.
        /// </summary>
        [ExtendedDebug(true, false)]
        public virtual bool IsRole(string database, string role, DataContext dc)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (string.IsNullOrEmpty(database))
                    throw new ArgumentNullException("database");

                if (string.IsNullOrEmpty(role))
                    throw new ArgumentNullException("role");

                if (dc == null)
                    throw new ArgumentNullException("dc");

                // The join runs through database_role_members, so a role with no members returns
                // no rows, and this method reports false for it.
                var stmt = "select dp.name principle, rp.name [Role] \r\n" +
                                "from [sys].[database_role_members] drm\r\n" +
                                "inner join [sys].[database_principals] rp on rp.principal_id = drm.role_principal_id\r\n" +
                                "inner join [sys].[database_principals] dp on dp.principal_id = drm.member_principal_id\r\n" +
                                "where rp.name = {0}";

                // Runs in the given database and leaves the connection there.
                dc.Connection.ChangeDatabase(database);

                // The role is passed as a parameter through {0}. Rows map to ResultsSqlRole, which
                // must expose a Role property.
                var results = dc.ExecuteQuery<ResultsSqlRole>(stmt, role).ToList();
                var rresults = results.Select(r => r.Role).Distinct().ToList();
                // Returns true when some returned row has the exact role name.
                if (!rresults.Contains(role))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Logs with the method name and rethrows.
                SeriLogLogging.WriteLineException(ex, "IsRole");
                throw;
            }
        }

        public void Dispose()
          {
            // Suppressing finalization afterwards stops the finalizer from running Dispose again.
            Dispose(true);
            GC.SuppressFinalize(this);
          }

        /// <summary>
        /// Only drops the reference to Tables. No connection or DataContext is held by this object.
        /// Derived classes can override this method to release their own state.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            Tables = null;

            disposed = true;
        }

        ~VerifyTables()
        {
            // Runs only if Dispose was never called. The disposed flag makes a repeat call
            // harmless.
            Dispose(false);
        }
    }
}
