using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;

namespace EvtaNex.Sql
{
    public class SqlTableCreator
    {
        /// <summary>
        /// The flag belongs to this instance and decides whether its Create calls put the table
        /// in tempdb.
        /// </summary>
        private bool _tempTable = false;
        private SqlConnection _connection;
        private SqlTransaction _transaction;
        private string _tableName;

        public SqlConnection Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        public SqlTransaction Transaction
        {
            get { return _transaction; }
            set { _transaction = value; }
        }

        public string DestinationTableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public bool TempTable
        {
            get { return _tempTable; }
            set { _tempTable = value; }
        }

        public SqlTableCreator()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlTableCreator"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public SqlTableCreator(SqlConnection connection) : this(connection, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlTableCreator"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        public SqlTableCreator(SqlConnection connection, SqlTransaction transaction)
        {
            _connection = connection;
            _transaction = transaction;
        }

        /// <summary>
        /// Creates the specified schema.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="deleteExisting">if set to <c>true</c> [delete existing].</param>
        public object Create(DataTable schema, bool deleteExisting = true)
        {
            return Create(schema, null, deleteExisting);
        }

        /// <summary>
        /// Creates the specified table name.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="schema">The schema.</param>
        /// <param name="tempTable">if set to <c>true</c> [temporary table].</param>
        /// <param name="deleteExisting">if set to <c>true</c> [delete existing].</param>
        public object Create(string tableName, DataTable schema, bool tempTable=false, bool deleteExisting = true)
        {
            // This writes the instance flag, so it stays in effect for later calls on this
            // instance as well.
            TempTable = tempTable;
            return Create(tableName, schema, null, deleteExisting);
        }

        /// <summary>
        /// Creates the specified schema.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="numKeys">The number keys.</param>
        /// <param name="deleteExisting">if set to <c>true</c> [delete existing].</param>
        public object Create(DataTable schema, int numKeys, bool deleteExisting = true)
        {
            // The first numKeys schema rows become the key, so for example 3 gives keys {0, 1, 2}.
            int[] keys = new int[numKeys];
            for(int i=0;i<numKeys;i++)
            {
                keys[i] = i;
            }
            return Create(schema,keys, deleteExisting);
        }

        /// <summary>
        /// Creates the specified schema.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="primaryKeys">The primary keys.</param>
        /// <param name="deleteExisting">if set to <c>true</c> [delete existing].</param>
        public object Create(DataTable schema, int[] primaryKeys, bool deleteExisting = true)
        {
            // The destination name comes from the schema table's name and is stored, so a later
            // CreateFromDataTable call reuses it.
            _tableName = schema.TableName.Trim();
            // The SQL is built before any existing table is dropped, so a schema that maps to an
            // unsupported type throws without deleting anything.
            string sql = GetCreateSQL(_tableName, schema, primaryKeys, _tempTable);

            // The existence check and the delete run in the creator's transaction, as the create
            // does.
            if (deleteExisting && (SqlHelper.TableExists(_connection, _tableName, _transaction, _tempTable)))
            {
                SqlHelper.TableDelete(_connection, _tableName, _transaction, _tempTable);
            }
            SqlCommand createCommand;
            // A transaction whose Connection is null has already been committed or rolled back, so
            // the command then runs outside it.
            if (_transaction!=null && _transaction.Connection!=null)
                createCommand = new SqlCommand(sql, _connection, _transaction);
            else
                createCommand = new SqlCommand(sql, _connection);


            // For a CREATE TABLE statement this returns -1, because no rows are affected.
            return createCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Creates the specified table name.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="schema">The schema.</param>
        /// <param name="primaryKeys">The primary keys.</param>
        /// <param name="deleteExisting">if set to <c>true</c> [delete existing].</param>
        public object Create(string tableName, DataTable schema, int[] primaryKeys, bool deleteExisting = true)
        {
            _tableName = tableName.Trim();
            string sql = GetCreateSQL(_tableName, schema, primaryKeys, _tempTable);

            if (deleteExisting && (SqlHelper.TableExists(_connection, _tableName, _transaction, _tempTable)))
            {
                SqlHelper.TableDelete(_connection, _tableName, _transaction, _tempTable);
            }
            SqlCommand createCommand;
            if (_transaction != null && _transaction.Connection != null)
                createCommand = new SqlCommand(sql, _connection, _transaction);
            else
                createCommand = new SqlCommand(sql, _connection);


            return createCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Creates from data table.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="deleteExisting">if set to <c>true</c> [delete existing].</param>
        public object CreateFromDataTable(DataTable table, bool deleteExisting = true)
        {
            // This uses whatever name the last Create call or DestinationTableName left in
            // _tableName; it is null if neither was set.
            string sql = GetCreateFromDataTableSQL(_tableName, table);

            if (deleteExisting && (SqlHelper.TableExists(_connection, _tableName, _transaction)))
            {
                SqlHelper.TableDelete(_connection, _tableName, _transaction);
            }
            SqlCommand createCommand;
            if (_transaction != null && _transaction.Connection != null)
                createCommand = new SqlCommand(sql, _connection, _transaction);
            else
                createCommand = new SqlCommand(sql, _connection);


            return createCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Escapes a name for use inside square brackets.
        /// </summary>
        /// <param name="name">The name.</param>
        private static string EscapeName(string name)
        {
            // A closing bracket inside a bracketed identifier has to be doubled, so "a]b" becomes
            // "a]]b".
            return (name ?? string.Empty).Replace("]", "]]");
        }

        /// <summary>
        /// Gets the create SQL.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="schema">The schema.</param>
        /// <param name="primaryKeys">The primary keys.</param>
        public static string GetCreateSQL(string tableName, DataTable schema, int[] primaryKeys)
        {
            return GetCreateSQL(tableName, schema, primaryKeys, false);
        }

        private static string GetCreateSQL(string tableName, DataTable schema, int[] primaryKeys, bool tempTable)
        {
            // The "tempdb.." prefix puts the table in tempdb under the default schema instead of
            // making a "#" temporary table.
            string tables = (tempTable) ? "tempdb.." : string.Empty;

            string sql = "CREATE TABLE " + tables + "[" + EscapeName(tableName) + "] (\n";

            foreach (DataColumn column in schema.Columns)
            {
                sql += "\t[" + EscapeName(column.ColumnName.Trim()) + "] " + SQLGetType(column);
                if (!column.AllowDBNull)
                    sql += " NOT NULL";
                sql += ", \n";
            }

            // This strips the trailing ", \n" left after the last column; a schema with no columns
            // leaves "(" and produces invalid SQL.
            sql = sql.TrimEnd(new char[] { ',', '\n', ' ' }) + "\n";
            string primaryKeySQL = ", CONSTRAINT [PK_" + EscapeName(tableName) + "] PRIMARY KEY CLUSTERED (";
            bool subSQLAdded = (primaryKeys != null && primaryKeys.Length > 0);
            if (subSQLAdded)
            {
                foreach (var keyRow in primaryKeys)
                {
                    // Key indexes select rows of the schema, not its Columns, so this needs a
                    // schema-table layout with a "ColumnName" column; an index past the row count
                    // throws.
                    primaryKeySQL = primaryKeySQL + "[" + EscapeName(schema.Rows[keyRow]["ColumnName"].ToString()) + "], ";
                }
            }
            else
            {
                // With no explicit keys, rows flagged by the IsKey column are used instead, and
                // the constraint is left out when none are flagged.
                var keyNames = String.Join(", ", SqlTableCreator.GetPrimaryKeys(schema).Select(k => "[" + EscapeName(k) + "]"));
                primaryKeySQL += keyNames;
                subSQLAdded = keyNames.Length > 0;
            }
            // The trailing ", " after the last key name is removed before the list is closed.
            primaryKeySQL = primaryKeySQL.TrimEnd(new char[] { ',', ' ', '\n' }) + ")\n";
            if (subSQLAdded)
            {
                sql += primaryKeySQL;
            }
            sql += ")";

            return sql;
        }

        /// <summary>
        /// Gets the create from data table SQL.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="table">The table.</param>
        public static string GetCreateFromDataTableSQL(string tableName, DataTable table)
        {
            string sql = "CREATE TABLE [" + EscapeName(tableName) + "] (\n";
            foreach (DataColumn column in table.Columns)
            {
                sql += "[" + EscapeName(column.ColumnName) + "] " + SQLGetType(column) + ",\n";
            }

            sql = sql.TrimEnd(new char[] { ',', '\n' }) + "\n";

            // The PK constraint follows the last column with no leading comma, and its second ")"
            // also closes the column list.
            if (table.PrimaryKey.Length > 0)
            {
                sql += "CONSTRAINT [PK_" + EscapeName(tableName) + "] PRIMARY KEY CLUSTERED (";
                foreach (DataColumn column in table.PrimaryKey)
                {
                    sql += "[" + EscapeName(column.ColumnName) + "],";
                }
                sql = sql.TrimEnd(new char[] { ',' }) + "))\n";
            }

            // Without a key the column list is still open, so it is closed here.
            if (table.PrimaryKey.Length == 0 && !sql.EndsWith(")")) // Missing ending parenth
                sql += ")";

            return sql;
        }

        /// <summary>
        /// Gets the primary keys.
        /// </summary>
        /// <param name="schema">The schema.</param>
        public static string[] GetPrimaryKeys(DataTable schema)
        {
            var keyList = new List<string>();
            foreach (DataRow r in schema.Rows)
            {
                // A schema without an IsKey column yields no keys; a DBNull IsKey value makes the
                // cast throw.
                if (schema.Columns.Contains("IsKey") && (bool)r["IsKey"])
                {
                    keyList.Add((string)r["ColumnName"].ToString());
                }
            }
            return keyList.ToArray();
        }
        #region Type Resolution Helper Methods
        public static string SQLGetType(object type, int columnSize, int numericPrecision, int numericScale)
        {
            switch (type.ToString())
            {
                case ("System.String"):
                    // MaxLength -1 means unlimited and maps to VARCHAR(255), while lengths over
                    // 8000 become VARCHAR(MAX).
                    return "VARCHAR(" + ((columnSize == -1) ? "255" : (columnSize > 8000 ? "MAX" : columnSize.ToString())) + ")";
                case ("System.Decimal"):
                    // A decimal with any scale becomes DECIMAL with the given precision and scale;
                    // whole numbers need precision above 10 to become BIGINT.
                    if (numericScale > 0)
                        return "DECIMAL(" + numericPrecision + ", " + numericScale + ")";
                    else if (numericPrecision > 10)
                        return "BIGINT";
                    else
                        return "INT";
                case ("System.Double"):
                    return "FLOAT";
                case ("System.Single"):
                    return "REAL";
                case ("System.Int64"):
                    return "BIGINT";
                case ("System.Int16"):
                case ("System.Int32"):
                    return "INT";
                case ("System.DateTime"):
                    return "DATETIME";
                case ("System.Boolean"):
                    return "BIT";
                case ("System.Byte"):
                    return "TINYINT";
                case ("System.Guid"):
                    return "UNIQUEIDENTIFIER";
                default:
                    // Unmapped types such as byte[] or TimeSpan throw, and because callers build
                    // SQL first they fail before touching the database.
                    throw (new System.Exception(type.ToString() + " not implemented."));
            }
        }
        public static string SQLGetType(DataRow schemaRow)
        {
            // Parsing via ToString throws on DBNull, so every one of these schema fields must be
            // filled in.
            return SQLGetType(schemaRow["DataType"],
                int.Parse(schemaRow["ColumnSize"].ToString()),
                int.Parse(schemaRow["NumericPrecision"].ToString()),
                int.Parse(schemaRow["NumericScale"].ToString()));
        }

        public static string SQLGetType(DataColumn column)
        {
            // A fixed precision of 10 and scale of 2 mean every decimal DataColumn maps to DECIMAL(10, 2).
            return SQLGetType(column.DataType, column.MaxLength, 10,2);
        }

        #endregion Type Resolution Helper Methods
    }
}
