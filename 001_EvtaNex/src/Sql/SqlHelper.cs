/*
 * Static extension helpers for SQL Server over System.Data.SqlClient. They build SqlConnection and
 * IConnection objects from connection strings, open transaction scopes, bulk copy DataTables,
 * check, drop and count tables, read column metadata from the catalog views, compose INSERT column
 * lists, and run queries and non-queries. Most table and metadata helpers pass through
 * SqlExecuteQuery<T>, which opens a closed connection, switches database and maps each row to T by
 * column name or position. The query methods are iterators, so nothing runs until the result is
 * enumerated, and their close and dispose steps run only when enumeration reaches the last row.
 * Callers steer connection lifetime with a ConnectionState argument: passing Closed makes the
 * helper close the connection when done.
 */
using Serilog;
using Serilog.Context;
using Serilog.Core;
using Serilog.Parsing;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Transactions;
using EvtaNex.Attributes;
using EvtaNex.Authentication;
using EvtaNex.Common.Descriptor;
using EvtaNex.Common.Models;
using EvtaNex.Data;
using Connectivity = EvtaNex.Data.Connectivity;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.Sql
{
    /// <summary>
    /// Every member is static, and most are extension methods on SqlConnection, IConnection,
    /// DataTable, strings or column collections.
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// Puts parameters carrying the value in place of its marker, as the statement read the value in its place: a
        /// number outside quotes when it is one, else text. A quoted marker ('$FIELD$') becomes the parameter as a
        /// whole; inside a longer literal the literal is joined around it.
        /// </summary>
        static internal string ReplaceMarkerWithParameter(string stmt, string marker, string value, IList<SqlParameter> parameters)
        {
            // Each pass replaces one occurrence. The next search starts at pos, where the
            // replacement text now begins, so the text before it is not scanned again.
            for (int pos = stmt.IndexOf(marker); pos >= 0; pos = stmt.IndexOf(marker, pos))
            {
                // Names come from the list's current size, so several calls that share one list
                // still get distinct names. For example, a list already holding @p0 and @p1 gives
                // @p2.
                string name = $"@p{parameters.Count}";
                // An odd count of single quotes before the marker means it sits inside a string
                // literal. An escaped quote ('') adds two and keeps the parity. In "WHERE a =
                // 'x$F$'" one quote precedes the marker, so it is inside a literal.
                bool inLiteral = stmt.Take(pos).Count(c => c == '\'') % 2 == 1;
                // The literal is exactly the marker when a quote sits right before it and the next
                // quote comes right after it. pos - 1 is always valid here, because inLiteral
                // needs at least one quote before pos.
                bool quoted = inLiteral && stmt[pos - 1] == '\'' && stmt.IndexOf('\'', pos + marker.Length) == pos + marker.Length;
                // Outside a literal the value is parsed with the invariant culture, allowing only
                // a sign and a decimal point. "-12.5" binds as decimal -12.5, while "1,000" or
                // "1e3" bind as strings. Inside a literal the value is always bound as a string.
                parameters.Add(new SqlParameter(name, !inLiteral && decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decimal number) ? (object)number : value));
                // The quoted case removes the marker plus both quotes from the opening quote
                // onward, so "'$F$'" becomes "@p0". Inside a longer literal, "'ab$F$cd'" becomes
                // "'ab' + @p0 + 'cd'". A bare marker is simply swapped for the name.
                stmt = quoted ? stmt.Remove(pos - 1, marker.Length + 2).Insert(pos - 1, name)
                    : stmt.Remove(pos, marker.Length).Insert(pos, inLiteral ? $"' + {name} + '" : name);
            }
            return stmt;
        }

        static public TransactionScope BuildTransactionScope(this IConnection connClass, TimeSpan? timeout = null)
        {
            // A null timeout means TransactionManager.MaximumTimeout. Reads see only committed
            // data.
            TransactionOptions transactionOptions = new TransactionOptions()
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = timeout == null ? TransactionManager.MaximumTimeout : (TimeSpan)timeout,
            };

            // Required joins an ambient transaction when one exists, otherwise it starts a new
            // one. The caller must call Complete and dispose the scope, or the work is rolled
            // back.
            return new TransactionScope(TransactionScopeOption.Required, transactionOptions);
        }

        /// <summary>
        /// Opens its own connection for one bulk copy and disposes it afterwards. Failures are
        /// logged and rethrown.
        /// </summary>
        public static void BulkInsertDataTable(this DataTable table, string connectionString, string tableName)
        {
            // BulkInsertDataTable
            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    // A new SqlConnection is in the Closed state, so passing conn.State makes the
                    // overload close it again after the copy.
                    table.BulkInsertDataTable(conn, conn.State, tableName);
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, nameof(BulkInsertDataTable));

                throw;
            }
        }

        /// <summary>
        /// Opens the connection if needed, copies every row of the table into tableName, then puts
        /// the connection back into the state the caller passed in. Exceptions are logged and
        /// rethrown after that state is restored.
        /// </summary>
        public static void BulkInsertDataTable(this DataTable table, SqlConnection sqlConn, ConnectionState connectionState, string tableName)
        {
            // BulkInsertDataTable
            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (sqlConn.State != ConnectionState.Open)
                {
                    sqlConn.Open();
                }

                // TableLock takes a bulk update lock on the destination for the copy. FireTriggers
                // makes the destination's insert triggers run.
                SqlBulkCopyOptions sqlBulkCopyOptions = SqlBulkCopyOptions.TableLock | SqlBulkCopyOptions.FireTriggers;
                // No ColumnMappings are added, so DataTable columns map to destination columns by
                // position. The copy is not enlisted in any explicit SqlTransaction.
                SqlBulkCopy bulkCopy = new SqlBulkCopy(sqlConn, sqlBulkCopyOptions, null) { DestinationTableName = tableName };
                bulkCopy.WriteToServer(table);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, nameof(BulkInsertDataTable));

                throw;
            }
            finally 
            {
                // Open means reopen if the copy left it otherwise, and Closed means close it. Any
                // other passed state leaves the connection as it is.
                if (connectionState == ConnectionState.Open && sqlConn.State != ConnectionState.Open)
                {
                    sqlConn.Open();
                }
                else if (connectionState == ConnectionState.Closed && sqlConn.State != ConnectionState.Closed)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Needs a connection that is already open and throws SqlExecutionException otherwise.
        /// Identifiers are bracketed with ] doubled, so database Sales and table "Order]s" give
        /// [Sales].[dbo].[Order]]s].
        /// </summary>
        static public long CountRecordsTable(this SqlConnection sqlConn, string tableName, string schema = "dbo")
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (String.IsNullOrEmpty(tableName))
                {
                    throw new ArgumentNullException(nameof(tableName));
                }

                if (sqlConn == null)
                {
                    throw new ArgumentNullException(nameof(sqlConn));
                }

                if (sqlConn.State != ConnectionState.Open)
                {
                    throw new SqlExecutionException("sqlConn connection state is not open.");
                }

                string query = $"SELECT COUNT(*) FROM [{sqlConn.Database.Replace("]", "]]")}].[{schema.Trim().Replace("]", "]]")}].[{tableName.Trim().Replace("]", "]]")}]";

                // The state passed is Open, so the connection stays open afterwards. long exposes
                // no public properties, so SqlExecuteQuery<T> converts the first column, which is
                // COUNT(*)'s int, to long.
                var results = sqlConn.SqlExecuteQuery<long>(sqlConn.State, sqlConn.Database, query, 30);

                // SingleOrDefault enumerates the iterator, which is what runs the query. The
                // single row gives the count.
                return results.SingleOrDefault<long>();
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, nameof(CountRecordsTable));

                throw;
            }
        }

        /// <summary>
        /// Reads the LINQ to SQL TableAttribute declared on the type itself, ignoring inherited
        /// ones. Returns null when the attribute is absent or has no Name. Every "dbo." is removed,
        /// so "dbo.Orders" gives "Orders".
        /// </summary>
        static public string GetTableNameFromLinqType(this Type linqTableClass)
        {
            TableAttribute[] attribs = (TableAttribute[])linqTableClass.GetCustomAttributes(typeof(TableAttribute), false);

            if (attribs.Length == 0)
            {
                return null;
            }
            else
            {
                return attribs[0].Name?.Replace("dbo.", "");
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside a T-SQL string literal, so O'Brien becomes
        /// O''Brien. Null or empty input throws ArgumentNullException.
        /// </summary>
        static public string SqlFormat(this string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException(nameof(value));
            }

            if (value.IndexOf("'") != -1)
            {
                value = value.Replace("'", "''");
            }

            return value;
        }
        
        /// <summary>
        /// Same result as CountRecordsTable, including its need for an open connection.
        /// </summary>
        static public long TableCountRecords(this SqlConnection sqlConn, string tableName, string schema = "dbo")
        {
            return sqlConn.CountRecordsTable(tableName, schema);
        }

        /// <summary>
        /// Drops the table if it exists and does nothing otherwise. If the connection is closed,
        /// SqlExecuteQuery&lt;T&gt; opens it and closes it again because its state is passed as
        /// Closed. Errors are logged and rethrown.
        /// </summary>
        static public void TableDelete(this SqlConnection sqlConn, string tableName, SqlTransaction transaction = null, bool tempTable = false)
        {
            // TableDelete

            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                string query = string.Empty;
                // Form used inside the OBJECT_ID string literal, with quotes doubled.
                string literalName = tableName.Trim().Replace("'", "''");
                // Form used after DROP TABLE, bracketed with ] doubled. For a tempTable named
                // stage this gives tempdb..[stage], and "#work" gives [#work].
                string quotedName = (tempTable ? "tempdb.." : string.Empty) + "[" + tableName.Trim().Replace("]", "]]") + "]";

                // Names starting with # are local temporary tables, and tempTable names a table
                // made in tempdb. Their object ids live in tempdb, so the lookup is qualified with
                // tempdb.dbo.
                if (tempTable || tableName.StartsWith("#"))
                {
                    query = $"IF OBJECT_ID('tempdb.dbo.{literalName}', 'U') IS NOT NULL DROP TABLE {quotedName}";
                }
                else
                {
                    query = $"IF OBJECT_ID('dbo.{literalName}', 'U') IS NOT NULL DROP TABLE {quotedName}";
                }

                // read only the first record
                var results = sqlConn.SqlExecuteQuery<bool>(sqlConn.State, sqlConn.Database, query, 30, transaction).Take<bool>(1);

                // The DROP returns no rows. Enumerating here is what executes the command, and it
                // lets the iterator reach its close and dispose steps.
                results.SingleOrDefault();
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, nameof(TableDelete));

                throw;
            }
        }

        /// <summary>
        /// The query returns 1 or 0 as one row. The rows are read in full before Take(1), so the
        /// iterator reaches its close step.
        /// </summary>
        static public bool TableExists(this SqlConnection sqlConn, string tableName, SqlTransaction transaction = null, bool tempTable = false)
        {
            string query = string.Empty;
            // Quotes are doubled because the name goes inside OBJECT_ID's string literal.
            string literalName = tableName.Trim().Replace("'", "''");

            // Same tempdb rule as TableDelete. Other tables are looked up only in the dbo schema.
            if (tempTable || tableName.StartsWith("#"))
            {
                query = $"IF OBJECT_ID('tempdb.dbo.{literalName}', 'U') IS NOT NULL select 1 ELSE SELECT 0";
            }
            else
            {
                query = $"IF OBJECT_ID('dbo.{literalName}', 'U') IS NOT NULL select 1 ELSE SELECT 0";
            }

            // read only the first record
            var results = sqlConn.SqlExecuteQuery<bool>(sqlConn.State, sqlConn.Database, query, 30, transaction).ToList().Take<bool>(1);

            // bool has no public properties, so the single int column converts directly: 1 gives
            // true and 0 gives false. An empty result would give false.
            return results.SingleOrDefault();
        }

        /// <summary>
        /// Copies the builder's fields into a new Connection, keeping the password and a full copy
        /// of the connection string as SecureStrings.
        /// </summary>
        [ExtendedDebug(true, false)]
        static public IConnection ToConnection(this SqlConnectionStringBuilder builder, string schema = "dbo", bool useSecureString = false)
        {
            IConnection connCls = new Connection();
            connCls = new Connection()
            {
                ConnStr = builder.ConnectionString,
                Database = builder.InitialCatalog,
                SecuredConnectionString = Security.ConvertToSecureString(builder.ConnectionString),
                Server = builder.DataSource,
                User = builder.UserID,
                Password = Security.ConvertToSecureString(builder.Password),
                Schema = schema
            };

            // The builder's Authentication defaults to NotSpecified, so only a string that sets
            // SqlPassword explicitly goes through Init. Every other method, including
            // ActiveDirectoryIntegrated from the SecureString overload, takes the else branch.
            if (builder.Authentication == SqlAuthenticationMethod.SqlPassword)
            {
                connCls.Init(multipleActiveResultSets: true, useSecureString: false);
            }
            else
            {
                // ConnStr is rebuilt through Connectivity from the secured copy, and the
                // connection is marked initialized without calling Init.
                connCls.ConnStr = Connectivity.CreateUnsecureConnectionString(connCls.SecuredConnectionString);
                connCls.IsInitialized = true;

                // The log line carries identifying fields only; the connection string and password
                // are not written.
                SeriLogLogging.WriteLine($"Database = {connCls.Database ?? String.Empty}, User = {connCls.User ?? String.Empty}, SysDatabase = {connCls.SysDatabase ?? String.Empty}, IsInitialized = {connCls.IsInitialized}, Timeout = {connCls.TimeOut}.");
            }

            return connCls;
        }

        [ExtendedDebug(true, false)]
        static public IConnection ToConnection(this SqlConnection sqlConn, SecureString password, string schema = "dbo", bool useSecureString = false)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(sqlConn.ConnectionString);

            IConnection connCls = new Connection();

            // This branch takes the password from the connection's own string and ignores the
            // password argument. It calls Init with multiple active result sets enabled.
            if (useSecureString)
            {
                connCls = new Connection()
                {
                    ConnStr = sqlConn.ConnectionString,
                    Database = builder.InitialCatalog,
                    SecuredConnectionString = Security.ConvertToSecureString(builder.ConnectionString),
                    Server = builder.DataSource,
                    User = builder.UserID,
                    Password = Security.ConvertToSecureString(builder.Password),
                    Schema = schema
                };

                connCls.Init(multipleActiveResultSets: true, useSecureString);
            }
            else
            {
                // The supplied SecureString password is put into the builder. The secured copy and
                // Password then carry it, while ConnStr keeps the connection's original string.
                builder.Password = Security.ConvertToUnsecureString(password);

                connCls = new Connection()
                {
                    ConnStr = sqlConn.ConnectionString,
                    Database = builder.InitialCatalog,
                    SecuredConnectionString = Security.ConvertToSecureString(builder.ConnectionString),
                    Server = builder.DataSource,
                    User = builder.UserID,
                    Password = Security.ConvertToSecureString(builder.Password),
                    Schema = schema
                };

                // Unlike the other branch, multiple active result sets are off here.
                connCls.Init(multipleActiveResultSets: false, useSecureString: false);
            }

            return connCls;
        }

        [ExtendedDebug(true, false)]
        static public IConnection ToConnection(this SecureString connectionString, string schema = "dbo")
        {
            // ToConnection
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Forcing ActiveDirectoryIntegrated sends the builder overload down its
                // non-SqlPassword branch. Errors are logged and rethrown.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(Security.ConvertToUnsecureString(connectionString));
                builder.Authentication = SqlAuthenticationMethod.ActiveDirectoryIntegrated;

                var conn = builder.ToConnection(schema:schema, useSecureString: false);

                return conn;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, nameof(ToConnection));

                throw;
            }
        }

        /// <summary>
        /// Joins the non-identity column names in brackets, each prefixed with tableAlias plus a
        /// dot when an alias is given. A null column sequence throws.
        /// </summary>
        static public string CreateColumnsString(this IEnumerable<DbColumnInfo> dbColumns, string tableAlias, char delimiter = ',')
        {
            if (dbColumns == null)
            {
                throw new ArgumentNullException(nameof(dbColumns));
            }

            if (String.IsNullOrEmpty(tableAlias))
            {
                tableAlias = String.Empty;
            }
            else
            {
                tableAlias = tableAlias + '.';
            }

            char space = ' ';
            StringBuilder sb = new StringBuilder();

            // The loop covers every element, and identity columns are skipped. For example, with
            // Id (identity), A, B, C and alias t, the result is "t.[A], t.[B], t.[C]".
            for (int i = 0; i < dbColumns.Count(); i++ )
            {
                var column = dbColumns.ElementAt(i);

                if (!column.IsIdentity)
                {
                    sb.Append(tableAlias + "[");
                    sb.Append(column.ColumnName);
                    sb.Append($"]{delimiter}{space}");
                }
            }

            // Drops the trailing delimiter and space. When there are no non-identity columns, the
            // builder is empty and Remove throws ArgumentOutOfRangeException.
            sb.Remove(sb.Length - $"{delimiter}{space}".Length, $"{delimiter}{space}".Length);

            return sb.ToString();
        }

        /// <summary>
        /// Builds only the INSERT head with identity columns left out. Database, schema and table
        /// are trimmed but not bracketed.
        /// </summary>
        static public string CreateInsertColumnStatment(this IEnumerable<DbColumnInfo> dbColumns, 
                                                        string database,
                                                        string tableName,
                                                        string schema = "dbo")
        {
            if (dbColumns == null)
            {
                throw new ArgumentNullException(nameof(dbColumns));
            }

            if (String.IsNullOrEmpty(database))
            {
                throw new ArgumentNullException(nameof(database));
            }

            if (String.IsNullOrEmpty(schema))
            {
                throw new ArgumentNullException(nameof(schema));
            }

            if (String.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException(nameof(tableName));
            }

            // For example, Sales, dbo and Orders with columns Id (identity), A and B give "INSERT
            // INTO Sales.dbo.Orders ([A], [B])".
            string query = $"INSERT INTO {database.Trim()}.{schema.Trim()}.{tableName.Trim()} (";
            query = query + CreateColumnsString(dbColumns, String.Empty, ',') + ")";
            
            query = query.Trim();                    

            if (query[query.Count() - 1] == ',')
            {
                query = query.Substring(0, query.Count() - 1) + ")";
            }

            return query;
        }

        /// <summary>
        /// Only the dictionary's keys are used, as bracketed column names in enumeration order; the
        /// values are ignored. An empty dictionary yields "INSERT INTO db.dbo.t ()".
        /// </summary>
        static public string CreateInsertColumnStatment(this Dictionary<string, string> columns,
                                                        string database,
                                                        string tableName,
                                                        string schema = "dbo")
        {
            if (columns == null)
            {
                throw new ArgumentNullException(nameof(columns));
            }

            if (String.IsNullOrEmpty(database))
            {
                throw new ArgumentNullException(nameof(database));
            }

            if (String.IsNullOrEmpty(schema))
            {
                throw new ArgumentNullException(nameof(schema));
            }

            if (String.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException(nameof(tableName));
            }

            string query = $"INSERT INTO {database.Trim()}.{schema.Trim()}.{tableName.Trim()} (";

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < columns.Count(); i++)
            {
                // Every key but the last gets a ", " separator.
                if (i < columns.Count() - 1)
                {
                    sb.Append("[" + columns.Keys.ElementAt(i) + "], ");
                }
                else
                {
                    sb.Append("[" + columns.Keys.ElementAt(i) + "]");
                }
            }

            return query + sb.ToString() + ")";
        }

        /// <summary>
        /// Reads column metadata for a user table from the catalog, in column_id order. The table
        /// is matched by name only, so equally named tables in other schemas also contribute rows.
        /// </summary>
        public static IEnumerable<DbColumnInfo> GetDBColumnsInfo(this SqlConnection sqlConn, string database, string tablename)
        {
            if (String.IsNullOrEmpty(database))
            {
                throw new ArgumentNullException(nameof(database));
            }

            if (String.IsNullOrEmpty(tablename))
            {
                throw new ArgumentNullException(nameof(tablename));
            }

            // The column aliases match DbColumnInfo's property names, so SqlExecuteQuery<T> maps
            // them by name rather than by position. The name goes through SqlFormat, which doubles
            // quotes and rejects empty input.
            string query = $"select c.name as ColumnName, t.name as DatabaseType, c.max_length as MaxLength, c.precision as Precision, c.scale as Scale, c.is_identity as IsIdentity, c.column_id as ColumnID, c.system_type_id as SystemTypeID from sys.objects o join sys.columns c on o.object_id = c.object_id join sys.types t on c.user_type_id = t.user_type_id where o.name = '{tablename.SqlFormat()}' and o.type = 'U' order by c.column_id";

            // Passing Open opens a closed connection and leaves it open afterwards. ToList reads
            // every row so the iterator finishes.
            var results = sqlConn.SqlExecuteQuery<DbColumnInfo>(ConnectionState.Open, database, query);

            return results.ToList<DbColumnInfo>();
        }

        public static IEnumerable<DbColumnInfo> GetDBKeyColumnsInfo(this SqlConnection sqlConn, string database, string tablename)
        {
            if (String.IsNullOrEmpty(database))
            {
                throw new ArgumentNullException(nameof(database));
            }

            if (String.IsNullOrEmpty(tablename))
            {
                throw new ArgumentNullException(nameof(tablename));
            }

            // Rows come from the table's indexes joined to index_columns by table only, not by
            // index. A column can therefore appear more than once, and columns from every index
            // are included, not just the primary key.
            string query = $"select c2.name as ColumnName, t.name as DatabaseType, c2.max_length as MaxLength, c2.precision as Precision, c2.scale as Scale, c2.is_identity as IsIdentity, c2.column_id as ColumnID, c2.system_type_id as SystemTypeID from sys.objects o join sys.indexes i on o.object_id = i.object_id join sys.index_columns c on i.object_id = c.object_id join sys.columns c2 on c.column_id = c2.column_id and c2.object_id = c.object_id join sys.types t on c2.user_type_id = t.user_type_id where o.name = '{tablename.SqlFormat()}' and o.type = 'U' order by c.column_id";

            var results = sqlConn.SqlExecuteQuery<DbColumnInfo>(ConnectionState.Open, database, query);

            return results.ToList<DbColumnInfo>();
        }

        /// <summary>
        /// Uses whatever database the connection currently points to.
        /// </summary>
        static public IEnumerable<DbColumnInfo> GetTableFields(this SqlConnection sqlConn, string tableName)
        {
            return sqlConn.GetDBColumnsInfo(sqlConn.Database, tableName);
        }

        static public IEnumerable<DbColumnInfo> GetTableKeyFields(this SqlConnection sqlConn, string tableName)
        {
            return sqlConn.GetDBKeyColumnsInfo(sqlConn.Database, tableName);
        }

        /// <summary>
        /// Uses the IConnection's own Database as the initial catalog.
        /// </summary>
        static public SqlConnection CreateSqlConnection(this IConnection connCls, bool multiResultSets = true, bool useSecuredConnectionString = false)
        {
            return connCls.CreateSqlConnection(connCls.Database, multiResultSets, useSecuredConnectionString);
        }

        /// <summary>
        /// Builds an unopened SqlConnection by one of two paths. The secured path parses the stored
        /// connection string. The other path assembles a string from Server, User and Password
        /// through Connectivity. An empty initialDatabase is allowed only on the secured path,
        /// where the string's own catalog is kept.
        /// </summary>
        static public SqlConnection CreateSqlConnection(this IConnection connCls, string initialDatabase, bool multiResultSets = true, bool useSecuredConnectionString = false)
        {
            // CreateSqlConnection
            
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            SqlConnectionStringBuilder sqlConnectionStringBuilder;

            if (String.IsNullOrEmpty(initialDatabase) && !useSecuredConnectionString)
            {
                throw new ArgumentNullException(nameof(initialDatabase));
            }

            // https://stackoverflow.com/questions/548070/what-does-multipleactiveresultsets-true-actually-do-what-are-the-downsides
            if (useSecuredConnectionString)
            {
                sqlConnectionStringBuilder = new SqlConnectionStringBuilder(Security.ConvertToUnsecureString(connCls.SecuredConnectionString));

                // An empty initialDatabase keeps the catalog already in the secured string.
                if (!String.IsNullOrEmpty(initialDatabase))
                {
                    sqlConnectionStringBuilder.InitialCatalog = initialDatabase;
                }

                sqlConnectionStringBuilder.MultipleActiveResultSets = multiResultSets;

                return new SqlConnection(sqlConnectionStringBuilder.ConnectionString);
            }

            SecureString connection = Security.ConvertToSecureString(Connectivity.CreateConnectionString(connCls.Server, connCls.User, connCls.Password, initialDatabase, true));
            connection = Connectivity.ConnectionStringAddPassword(connection, connCls.Password);
            // Only the true case appends text. With false, the string is left exactly as
            // Connectivity produced it.
            connection = multiResultSets ? Security.ConvertToSecureString($"{Security.ConvertToUnsecureString(connection)};MultipleActiveResultSets=true") : connection;

            return new SqlConnection(Security.ConvertToUnsecureString(connection));
        }

        /// <summary>
        /// Same construction as the non-secured path above, except that multiple active result sets
        /// default to off here.
        /// </summary>
        static public SqlConnection CreateSqlConnection(string server, string user, SecureString password, string database, bool multiResultSets = false)
        {
            SecureString connection = Security.ConvertToSecureString(Connectivity.CreateConnectionString(server, user, password, database, true));
            connection = Connectivity.ConnectionStringAddPassword(connection, password);
            connection = multiResultSets ? Security.ConvertToSecureString($"{Security.ConvertToUnsecureString(connection)};MultipleActiveResultSets=true") : connection;

            return new SqlConnection(Security.ConvertToUnsecureString(connection));
        }

        /// <summary>
        /// Opens the connection if needed, runs the command in the given database, then closes and
        /// disposes the caller's connection. The connection cannot be reused after this call. If
        /// ExecuteNonQuery throws, the close and dispose lines are skipped.
        /// </summary>
        static public void SqlExecuteNonQuery(this SqlConnection conn, string database, string query, int timeout = 30)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            conn.ChangeDatabase(database);

            SqlCommand cmdUpd = new SqlCommand(query, conn);
            cmdUpd.CommandTimeout = timeout;
            cmdUpd.ExecuteNonQuery();
            cmdUpd.Dispose();

            // it is necessary to close the connection to release it immediately to the connection pool
            conn.Close();
            conn.Dispose();
        }

        /// <summary>
        /// Opens only a Closed connection and binds the given parameters. Afterwards it closes the
        /// connection only when the caller passes Closed; otherwise it stays open and undisposed.
        /// </summary>
        static public void SqlExecuteNonQuery(this SqlConnection conn, ConnectionState connectionState, string database, string query, int timeout = 30, params SqlParameter[] parameters)
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            conn.ChangeDatabase(database);

            SqlCommand cmdUpd = new SqlCommand(query, conn);
            cmdUpd.CommandTimeout = timeout;
            cmdUpd.Parameters.AddRange(parameters);
            cmdUpd.ExecuteNonQuery();
            cmdUpd.Dispose();

            switch (connectionState)
            {
                case ConnectionState.Closed:
                    conn.Close();
                    break;
            }
        }

        /// <param name="timeout">Gets or sets the wait time before terminating the attempt to execute a command and generating an error.</param>
        static public IEnumerable<string> SqlExecuteQuery(this SqlConnection conn, string database, string query, int timeout = 30)
        {
            // Open connection, if in Closed state
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            // Changing database
            conn.ChangeDatabase(database);

            // Creating query
            SqlCommand cmd = new SqlCommand(query, conn);
            cmd.CommandTimeout = timeout;
            // The command runs on first MoveNext, not when this method is called.
            SqlDataReader dr = cmd.ExecuteReader();

            while (dr.Read())
            {
                for (int i = 0; i < dr.VisibleFieldCount; i++)
                {
                    yield return dr[i].ToString();
                }
            }

            // Stopping enumeration early skips these steps, leaving the reader and connection
            // open.
            dr.Close();
            dr.Dispose();
            cmd.Dispose();

            // it is necessary to close the connection to release it immediately to the connection pool
            conn.Close();
            conn.Dispose();
        }

        /// <param name="timeout">Gets or sets the wait time before terminating the attempt to execute a command and generating an error.</param>
        static public IEnumerable<object[]> SqlExecuteQuery(this SqlConnection conn, ConnectionState connectionState, string database, string query, int timeout = 30, params SqlParameter[] parameters)
        {
            // Open connection, if in Closed state
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            // Changing database
            conn.ChangeDatabase(database);

            // Creating query
            SqlCommand cmd = new SqlCommand(query, conn);
            cmd.CommandTimeout = timeout;
            cmd.Parameters.AddRange(parameters);
            SqlDataReader dr = cmd.ExecuteReader();

            while (dr.Read())
            {
                List<object> objList = new List<object>();

                for (int i = 0; i < dr.VisibleFieldCount; i++)
                {
                    objList.Add(dr[i]);
                }

                // Each row gets its own array, so callers may keep earlier rows while reading on.
                yield return objList.ToArray();
            }
            
            // Reached only when all rows have been enumerated.
            switch (connectionState)
            {
                case ConnectionState.Closed:
                    conn.Close();
                    break;
            }

            dr.Close();
            dr.Dispose();
            cmd.Dispose();
        }

        /// <param name="timeout">Gets or sets the wait time before terminating the attempt to execute a command and generating an error.</param>
        static public IEnumerable<T> SqlExecuteQuery<T>(this SqlConnection conn, ConnectionState connectionState, string database, string query, int timeout = 30, SqlTransaction transaction = null) where T : new()
        {
            // Open connection, if in Closed state
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            // Changing database
            conn.ChangeDatabase(database);

            // Creating query
            SqlCommand cmd;
            SqlDataReader dr;

            try
            {
                // If conn has a pending local transaction, it must be passed here for the command
                // to run.
                cmd = new SqlCommand(query, conn, transaction);
                cmd.CommandTimeout = timeout;
                dr = cmd.ExecuteReader();
            }
            catch (Exception)
            {
                throw;
            }

            // Iterate throw result
            while (dr.Read())
            {
                // Get and object of type T
                T objectItem = new T();

                // Create an array of objects
                object[] dataArray = new object[Math.Max(Math.Max(objectItem.GetType().GetProperties().Count(), 1), dr.VisibleFieldCount)];

                for (int i = 0; i < dr.VisibleFieldCount; i++)
                {
                    dataArray[i] = dr[i];
                }

                int counter = 0;

                // If the implemented connection(class) has properties
                if (objectItem.GetType().GetProperties().Count() != 0)
                {
                    // Find all the columns selected in the command
                    foreach (PropertyInfo propertyInfo in objectItem.GetType().GetProperties())
                    {
                        // Skip columns set with the feature ignore attribute
                        Ignore attribute = propertyInfo.GetCustomAttribute<Ignore>();

                        // Ignored properties still advance counter, so they take up a column slot
                        // in positional mapping. With Id ignored and Name second and unmatched by
                        // name, Name reads column 1.
                        if (attribute != null && attribute.IsIgnored)
                        {
                            counter++;
                            continue;
                        }

                        // Setting the instanciated object of type T with the value in the columns retieved in the result command:
                        // the column named like the property when there is one (SELECT *), else the column at its position.
                        int ordinal = Enumerable.Range(0, dr.VisibleFieldCount).Where(i => string.Equals(dr.GetName(i), propertyInfo.Name, StringComparison.OrdinalIgnoreCase)).DefaultIfEmpty(counter).First();
                        // Convert.ChangeType throws InvalidCastException for a Nullable<> property
                        // type, or for a DBNull value going to a numeric property.
                        propertyInfo.SetValue(objectItem, Convert.ChangeType(dataArray[ordinal], propertyInfo.PropertyType));

                        counter++;
                    }
                }
                else
                {
                    // If the implemented connection(class) has no properties
                    objectItem = (T)Convert.ChangeType(dataArray[counter], objectItem.GetType());
                }

                // Return the object of type T
                yield return objectItem;
            }

            // Closes the connection only when the caller passed Closed, and only once every row
            // has been read.
            switch (connectionState)
            {
                case ConnectionState.Closed:
                    conn.Close();
                    break;
            }

            // Like the close above, this runs only when enumeration reaches the end; stopping
            // early leaves the reader open.
            dr.Close();
            dr.Dispose();
            cmd.Dispose();
        }
    }
}
