/*
 * Provides extension methods on DataContext, Type and TableCheckerTable that create tables, grant
 * access to them, run embedded SQL scripts and check that a mapped class still matches its
 * database table. Script text goes through LoadSqlStatements, which reads the resource and splits
 * it on the chosen terminators. Its system-database overload also puts that database name in place
 * of the marker, and then AlterTable or CreateTable runs each statement in order. Creating a table
 * from a mapped class first asks TableExists, builds the CREATE TABLE text from the LINQ to SQL
 * mapping, then grants rights to one or more groups. CheckTableSchema compares the
 * attribute-derived columns from GetColumnsInfo with the database columns from SqlHelper and
 * throws TableStructureException at the first difference, while ComparePerms reports permission
 * gaps through its out list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using EvtaNex.Attributes;
using EvtaNex.Common;
using EvtaNex.Common.Models;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Sql;
using EvtaNex.Validations;
using Descriptor = EvtaNex.Common.Descriptor;



namespace EvtaNex.Shared
{
    /// <summary>
    /// Shared code file (Common Code)
    /// </summary>
    public static partial class Common
    {
        /// <summary>
        /// Runs each statement of the embedded script, with the system database substituted for its
        /// marker, in script order through ExecuteCommand. The first failing statement ends the
        /// loop and is rethrown unchanged. Statements already run stay applied, since nothing here
        /// opens a transaction.
        /// </summary>
        public static void AlterTable(this DataContext dc, Assembly assm, string resourceNamespace, string resourceFolder, string resourceName, string systemDatabase,
                                SqlExectutionTerminators terminators = SqlExectutionTerminators.EndOfLineAndGo | SqlExectutionTerminators.EndOfLineAndGO | SqlExectutionTerminators.EndOfLineAndgo | SqlExectutionTerminators.EndOfLineAndgO | SqlExectutionTerminators.SemiColon)
        {
            try
            {
                foreach (string stmt in LoadSqlStatements(assm, resourceName, resourceNamespace, resourceFolder, systemDatabase, terminators))
                    dc.ExecuteCommand(stmt);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns true only when no check throws, because every mismatch is reported as a
        /// TableStructureException rather than a false result. Names are compared upper-cased and
        /// trimmed, so "OrderId " in the class matches "ORDERID" in the table.
        /// </summary>
        [ExtendedDebug(true, false)]
        public static bool CheckTableSchema(this Type linqTableClass, DataContext dc, SqlConnection sqlConn)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            SeriLogLogging.WriteLine("Table: " + linqTableClass.Name);
            // The column lookup uses the table name from the mapping and the connection's current
            // database.
            IEnumerable<DbColumnInfo> dbCols = GetDBColumnsInfo(sqlConn, linqTableClass, dc);
            // cols is a lazy iterator, so each enumeration below reruns the reflection and its log
            // lines.
            IEnumerable<ColumnInfo> cols = GetColumnsInfo(linqTableClass);
            // Database columns with no mapped counterpart are checked first; OffendingItems holds
            // those names upper-cased and trimmed.
            if (dbCols.Select(r => r.ColumnName.ToUpper().Trim()).Except(cols.Select(r => r.ColumnName.ToUpper().Trim())).Count() != 0)
                throw new TableStructureException(GetTableName(linqTableClass)) { ColumnsDiffer = true, OffendingItems = dbCols.Select(r => r.ColumnName.ToUpper().Trim()).Except(cols.Select(r => r.ColumnName.ToUpper().Trim())) };

            // Then the reverse check runs: mapped columns that the table lacks.
            if (cols.Select(r => r.ColumnName.ToUpper().Trim()).Except(dbCols.Select(r => r.ColumnName.ToUpper().Trim())).Count() != 0)
                throw new TableStructureException(GetTableName(linqTableClass)) { ColumnsDiffer = true, OffendingItems = cols.Select(r => r.ColumnName.ToUpper().Trim()).Except(dbCols.Select(r => r.ColumnName.ToUpper().Trim())) };



            List<object> columnsTooLong = new List<object>();
            // get columns sizes.
            foreach (DbColumnInfo item in dbCols)
            {
                // Only columns whose database type reads STRING, in any case, get a length check.
                if (item.DatabaseType.ToUpper().Trim() != "STRING")
                    continue;

                // After both name checks every database column has a mapped counterpart with the
                // same trimmed upper-case name; SingleOrDefault throws if two mapped properties
                // share that name.
                ColumnInfo found = cols.Where(r => r.ColumnName.ToUpper().Trim() == item.ColumnName.ToUpper().Trim()).Select(r => r).SingleOrDefault();
                string digits = string.Empty;

                // Every character that IsNumeric accepts is kept in order, so "NVarChar(50) NOT
                // NULL" gives "50"; a null DbType gives no digits.
                foreach (char c in found.DatabaseType ?? string.Empty)
                    if (IsNumeric(c.ToString())) digits += c.ToString();

                // A DbType with no length, such as "NVarChar(MAX)", yields no digits, so that
                // column is not size-checked.
                if (digits == string.Empty)
                    continue;

                int size2 = ToInt(digits);
                // For example, a database MaxLength of 100 against DbType "NVarChar(50)" compares
                // 100 with 50 and throws at once, so only the first size mismatch is ever
                // reported.
                if (item.MaxLength != size2)
                {
                    columnsTooLong.Add(GetTableName(linqTableClass));
                    throw new TableStructureException(GetTableName(linqTableClass)) { ColumnsDiffer = false, SizesDiffer = true, OffendingItems = columnsTooLong };
                }
            }

            if (columnsTooLong.Count() != 0)
            {
                throw new TableStructureException(GetTableName(linqTableClass)) { ColumnsDiffer = false, SizesDiffer = true, OffendingItems = columnsTooLong };
            }

            return true;
        }
        /// <summary>
        /// Compare a list of SQL permissions with requested table privileges.
        /// </summary>
        /// <param name="tbl"></param>
        /// <param name="perms"></param>
        /// <param name="violations"></param>
        /// <returns></returns>
        public static bool ComparePerms(this TableCheckerTable tbl, IList<ResultsSqlPerms> perms, out List<TablePermissionsException> violations)
        {
            // A flags value's ToString joins names with ", ", so Select|Insert gives "Select,
            // Insert", which becomes ["SELECT", "INSERT"] for comparison with the upper-cased
            // Action values.
            List<string> reqSqlRights = tbl.AccessRights.ToString().Split(new string[] { ", " }, StringSplitOptions.None)
                                                        .Select(v => ((TableAccessTypes)Enum.Parse(typeof(TableAccessTypes), v))
                                                                                                          .ToString().ToUpper()).ToList();

            // Starts empty, so a table whose groups all pass and all appear as grantees returns
            // true with an empty list.
            violations = new List<TablePermissionsException>();

            foreach (string group in tbl.AccessGroup)
            {
                // A group passes when the actions granted to it include every required right; for
                // example, SELECT granted against a requirement of SELECT and INSERT fails with
                // INSERT as the violation.
                if (ContainsAllItems(perms.Where(p => CompareStrings(p.Grantee, group, Descriptor.CompareMethodTypes.Standard)).Select(p => p.Action.ToUpper()), reqSqlRights) == false)
                {
                    // Each failing group replaces the whole list, so it keeps only the required
                    // rights that group lacks.
                    violations = reqSqlRights.Except(perms.Where(p => CompareStrings(p.Grantee, group, Descriptor.CompareMethodTypes.Standard)).Select(p => p.Action.ToUpper())).Select(r => new TablePermissionsException("Access Right violation", tbl, r)).ToList();
                }
            }

            // This second check looks at grantee names across all permissions. When any access
            // group is missing, the list is replaced again with one "Access Group violation" per
            // missing group. Here Except uses default ordinal string equality rather than
            // CompareStrings.
            if (ContainsAllItems(perms.Select(p => p.Grantee).Distinct(), tbl.AccessGroup) == false)
            {
                violations = tbl.AccessGroup.Select(p => p).Except(perms.Select(p => p.Grantee)).Select(r => new TablePermissionsException("Access Group violation", tbl, r)).ToList();
            }

            // The result is false exactly when the list left by the last failing check is
            // non-empty.
            if (violations.Count() != 0)
                return false;

            return true;
        }
        /// <summary>
        /// Create a table in the DB.
        /// Ensure the context you pass has complete privileges
        /// </summary>
        /// <param name="tempDc"></param>
        /// <param name="linqTableClass"></param>
        /// <param name="tableAccessRights"></param>
        /// <param name="accessGroup"></param>
        public static void CreateTable(this DataContext tempDc, Type linqTableClass, TableAccessTypes tableAccessRights = TableAccessTypes.Select, string accessGroup = "DYNGRP")
        {
            // Nothing happens when an object with the mapped name already exists, and in that case
            // no grant is made either.
            if (linqTableClass.TableExists(tempDc) == false)
            {
                MetaTable mt = tempDc.Mapping.GetTable(linqTableClass);
                string tryToLoadInDll = "System.Data.Linq.SqlClient.SqlBuilder";
                Type type = typeof(DataContext).Assembly.GetType(tryToLoadInDll);
                // Obtains the CREATE TABLE text by reflection from a non-public static method of
                // LINQ to SQL's internal SqlBuilder, passing the table's MetaTable.
                string tblCreate = type.InvokeMember("GetCreateTableCommand",
                                                     BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.NonPublic,
                                                     null, null, new object[] { mt }).ToString();
                tempDc.ExecuteCommand(tblCreate);

                // Rights are granted only after a fresh create.
                GrantTableAccess(tempDc, linqTableClass, tableAccessRights, accessGroup);
            }
        }

        public static void CreateTable(this DataContext tempDc, Type linqTableClass, IList<string> accessGroups, TableAccessTypes tableAccessRights = TableAccessTypes.Select)
        {
            // The first group goes to the single-group overload, which creates the table. When
            // the table was created here, each later group is granted the same rights, in list
            // order.
            bool tableExisted = linqTableClass.TableExists(tempDc);
            foreach (string accessGroup in accessGroups)
            {
                // When the table existed beforehand, every group goes to the single-group
                // overload, which then neither creates nor grants.
                if (tableExisted == false && linqTableClass.TableExists(tempDc))
                    GrantTableAccess(tempDc, linqTableClass, tableAccessRights, accessGroup);
                else
                    CreateTable(tempDc, linqTableClass, tableAccessRights, accessGroup);
            }
        }

        private static void GrantTableAccess(DataContext tempDc, Type linqTableClass, TableAccessTypes tableAccessRights, string accessGroup)
        {
            MetaTable mt = tempDc.Mapping.GetTable(linqTableClass);
            // For example, Select|Insert on table Orders and group Sales builds "GRANT SELECT,
            // INSERT," then drops the comma and ends as "GRANT SELECT, INSERT on Orders to
            // [Sales]".
            StringBuilder grantRight = new StringBuilder("GRANT");
            if (tableAccessRights.HasFlag(TableAccessTypes.Select))
                grantRight.Append(" " + TableAccessTypes.Select.ToString().ToUpper() + ",");
            if (tableAccessRights.HasFlag(TableAccessTypes.Update))
                grantRight.Append(" " + TableAccessTypes.Update.ToString().ToUpper() + ",");
            if (tableAccessRights.HasFlag(TableAccessTypes.Delete))
                grantRight.Append(" " + TableAccessTypes.Delete.ToString().ToUpper() + ",");
            if (tableAccessRights.HasFlag(TableAccessTypes.Insert))
                grantRight.Append(" " + TableAccessTypes.Insert.ToString().ToUpper() + ",");
            // Drops the trailing comma left by the last appended right.
            grantRight.Remove(grantRight.Length - 1, 1);
            // The group is bracket-quoted with any ']' doubled, so the name a]b becomes [a]]b].
            grantRight.Append(" on " + mt.TableName.Trim() + " to [" + accessGroup.Trim().Replace("]", "]]") + "]");

            tempDc.ExecuteCommand(grantRight.ToString());
        }

        /// <summary>
        /// Execute a SQL command using a SQL file within the code
        /// ---
        /// NOTE: The order of the Namespace is important as this is used to load the file.
        /// 
        /// NOTE: Make sure your SQL file is set as an embedded resource.
        /// </summary>
        /// <param name="resourceName"></param>
        /// <param name="resourceNamespace"></param>
        /// <param name="resourceFolder"></param>
        public static void CreateTable(this DataContext dc, Assembly assm, string resourceNamespace, string resourceFolder, string resourceName,
                                SqlExectutionTerminators terminators = SqlExectutionTerminators.EndOfLineAndGo | SqlExectutionTerminators.EndOfLineAndGO | SqlExectutionTerminators.EndOfLineAndgo | SqlExectutionTerminators.EndOfLineAndgO | SqlExectutionTerminators.SemiColon)
        {
            // Statements run in script order; the first failing one stops the rest and is rethrown
            // unchanged, and earlier ones stay applied.
            try
            {
                foreach (string stmt in LoadSqlStatements(assm, resourceName, resourceNamespace, resourceFolder, terminators))
                    dc.ExecuteCommand(stmt);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void CreateTable(this DataContext dc, Assembly assm, string resourceNamespace, string resourceFolder, string resourceName, string systemDatabase,
                                SqlExectutionTerminators terminators = SqlExectutionTerminators.EndOfLineAndGo | SqlExectutionTerminators.EndOfLineAndGO | SqlExectutionTerminators.EndOfLineAndgo | SqlExectutionTerminators.EndOfLineAndgO | SqlExectutionTerminators.SemiColon)
        {
            try
            {
                // Same as the overload above, except that every statement has the system-database
                // marker replaced before it runs.
                foreach (string stmt in LoadSqlStatements(assm, resourceName, resourceNamespace, resourceFolder, systemDatabase, terminators))
                    dc.ExecuteCommand(stmt);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Get the values of an Enum with the Flags attribute
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static SqlExectutionTerminators GetAll(this SqlExectutionTerminators enumType)
        {
            // Starts from DoNotUse and ORs in every value the enum defines, so the result carries
            // every defined flag; enumType's own value is used only for its type.
            SqlExectutionTerminators all = SqlExectutionTerminators.DoNotUse;
            foreach (SqlExectutionTerminators val in Enum.GetValues(enumType.GetType()))
                all |= val;
            int i = (int)all & ~0;
            all = (SqlExectutionTerminators)i;
            return (SqlExectutionTerminators)i;
        }

        /// <summary>
        /// Return the columns
        /// </summary>
        /// <param name="linqTableClass"></param>
        /// <returns></returns>
        [ExtendedDebug(true, false)]
        public static IEnumerable<ColumnInfo> GetColumnsInfo(Type linqTableClass)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            SeriLogLogging.WriteLine("Table: " + linqTableClass.Name);
            string dbTypeArgName = "DbType";
            string fldPrimaryName = "Storage";
            string fldSecondaryName = "Name";

            List<string> fldArgnames = new List<string> { fldPrimaryName, fldSecondaryName };


            // GetProperties with no binding flags returns public properties only, so
            // ColumnAttribute on fields or non-public properties is never seen.
            foreach (var fld in linqTableClass.GetProperties())
            {
                // A Column attribute counts only when it sets Storage or Name; one that sets
                // neither, for example only DbType, is skipped.
                foreach (var attr in fld.GetCustomAttributesData().Cast<CustomAttributeData>().Where(r => r.AttributeType == typeof(ColumnAttribute))
                                                                           .Where(a => a.NamedArguments.Select(n => n.MemberName).Intersect(fldArgnames).Any()))
                {
                    // A Name argument wins over the property name, so [Column(Name="cust_id")] on
                    // CustomerId yields "cust_id".
                    string columnName = attr.NamedArguments.Where(r => r.MemberName == fldSecondaryName).Count() != 0 ?
                                        attr.NamedArguments.Where(r => r.MemberName == fldSecondaryName).SingleOrDefault().TypedValue.Value.ToString() : fld.Name;

                    // This is null when DbType is not set, which later makes CheckTableSchema skip
                    // the size check for that column.
                    string dbType = attr.NamedArguments.Where(r => r.MemberName == dbTypeArgName).Select(r => r.TypedValue.Value.ToString()).SingleOrDefault();
                    yield return new ColumnInfo { ColumnName = columnName, DatabaseType = dbType };
                }
            }
        }

        /// <summary>
        /// Return the database columns of the table mapped by the given LINQ table class
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="linqTableClass"></param>
        /// <returns></returns>
        [Obsolete("Use EvtaNex.Shared.Common.GetDBColumnsInfo(SqlConnection sqlConn, string database, string tablename) Instead.")]
        public static IEnumerable<DbColumnInfo> GetDBColumnsInfo(SqlConnection sqlConn, Type linqTableClass, DataContext dc)
        {
            // The table name comes from the LINQ mapping, and the database is the connection's
            // current one.
            string table = linqTableClass.GetTableName();
            return GetDBColumnsInfo(sqlConn, sqlConn.Database, table);
        }

        /// <summary>
        /// ✘ OBSOLETE ✘ --- Use EvtaNex.Sql.GetDBColumnsInfo() for future code.
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="database"></param>
        /// <param name="tablename"></param>
        /// <returns></returns>
        [Obsolete("Use EvtaNex.Sql.GetDBColumnsInfo() for future code.", false)]
        public static IEnumerable<DbColumnInfo> GetDBColumnsInfo(SqlConnection sqlConn, string database, string tablename)
        {
            return SqlHelper.GetDBColumnsInfo(sqlConn, database, tablename);
        }

        /// <summary>
        /// Get the DB Table name for a given LinqDataTable class
        /// </summary>
        /// <param name="linqTableClass"></param>
        /// <returns></returns>
        [Obsolete("Use EvtaNex.Sql.SqlHelper.GetTableNameFromLinqType() instead")]
        public static string GetTableName(this Type linqTableClass)
        {
            return SqlHelper.GetTableNameFromLinqType(linqTableClass);
        }
        /// <summary>
        /// Load SQL statements from an external SQL file (embedded)
        /// </summary>
        /// <param name="assm"></param>
        /// <param name="resouceName"></param>
        /// <param name="assemblyNamespace"></param>
        /// <param name="resourceFolder"></param>
        /// <param name="terminators"></param>
        /// <returns></returns>
        public static string[] LoadSqlStatements(Assembly assm, string resouceName, string assemblyNamespace, string resourceFolder,
                                                SqlExectutionTerminators terminators = SqlExectutionTerminators.EndOfLineAndGo | SqlExectutionTerminators.EndOfLineAndGO | SqlExectutionTerminators.EndOfLineAndgo | SqlExectutionTerminators.EndOfLineAndgO | SqlExectutionTerminators.SemiColon)
        {
            Trace.WriteLine(string.Format("Using assembly {0} in {1}", assm.FullName, MethodBase.GetCurrentMethod().Name));
            string sql = string.Empty;

            // Manifest resource names join namespace, folder and file with dots, so "MyApp",
            // "Scripts" and "Create.sql" give "MyApp.Scripts.Create.sql"; a different order or
            // case finds no stream.
            string resource = string.Format("{0}.{1}.{2}", assemblyNamespace, resourceFolder, resouceName);
            using (Stream stream = assm.GetManifestResourceStream(resource))
            {
                // A missing resource leaves sql empty, and that empty text is still handed to
                // Split without any error being raised here.
                if (stream != null)
                {
                    using (var reader = new StreamReader(stream))
                    {
                        sql = reader.ReadToEnd();
                    }
                }
            }

            // convert the inputted terminators to an array of strings for the verification in Split.
            List<string> selectedTerminators = new List<string>();

            // Each enum value whose flag is set in terminators adds its description text as one
            // separator. The default enables four case variants of end-of-line GO plus the
            // semicolon.
            foreach (SqlExectutionTerminators item in Enum.GetValues(terminators.GetType()))
                if (((SqlExectutionTerminators)terminators).HasFlag(item))
                    selectedTerminators.Add(GetEnumDescription(item));

            return Split(sql, selectedTerminators.ToArray());
        }

        public static string[] LoadSqlStatements(Assembly assm, string resouceName, string assemblyNamespace, string resourceFolder, string systemDatabase,
                                                              SqlExectutionTerminators terminators = SqlExectutionTerminators.EndOfLineAndGo | SqlExectutionTerminators.EndOfLineAndGO | SqlExectutionTerminators.EndOfLineAndgo | SqlExectutionTerminators.EndOfLineAndgO | SqlExectutionTerminators.SemiColon)
        {
            Trace.WriteLine(string.Format("Using assembly {0} in {1}", assm.FullName, MethodBase.GetCurrentMethod().Name));

            string[] sqlStatements = LoadSqlStatements(assm, resouceName, assemblyNamespace, resourceFolder, terminators);

            for (int i = 0; i < sqlStatements.Count(); i++)
            {
                // Every occurrence of the marker in every statement is replaced after splitting,
                // so the substituted name cannot change where statements are split.
                sqlStatements[i] = sqlStatements[i].Replace(_systemDatabaseMarker, systemDatabase);
            }

            return sqlStatements;
        }
        /// <summary>
        /// Verify whether the object being examined is a Table or View
        /// TableExists()DEPRECATED
        /// </summary>
        /// <param name="linqTableClass"></param>
        /// <param name="dc"></param>
        /// <returns></returns>
        [Obsolete("Consider using the extension with the TableCheckerTable parm.", false)]
        public static bool TableExists(this Type linqTableClass, DataContext dc)
        {
            // Wraps the type in a TableCheckerTable whose SqlObjectType keeps its default value,
            // and that value selects the OBJECT_ID type code.
            return TableExists(new TableCheckerTable { Table = linqTableClass }, dc);
        }

        /// <summary>
        /// Verify whether the object being examined is a Table or View
        /// </summary>
        /// <param name="sqlObject"></param>
        /// <param name="dc"></param>
        /// <returns></returns>
        [ExtendedDebug(true, false)]
        public static bool TableExists(this TableCheckerTable sqlObject, DataContext dc)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (sqlObject == null)
                    throw new ArgumentNullException(nameof(sqlObject));

                if (dc == null)
                    throw new ArgumentNullException(nameof(dc));
                SeriLogLogging.WriteLine(sqlObject.ToString());

                string tableName = string.Empty;
                SqlObjectType objType = sqlObject.SqlObjectType;
                // Table holds either a name string, used as it is, or a mapped Type, whose name
                // comes from the mapping. Any other object fails the Type cast, and a null Table
                // throws from GetType; both are logged and rethrown below.
                if (sqlObject.Table.GetType() == typeof(string))
                {
                    tableName = (string)sqlObject.Table;
                }
                else
                {
                    tableName = ((Type)sqlObject.Table).GetTableName();
                }

                // ExecuteQuery turns {0} and {1} into SQL parameters. OBJECT_ID returns NULL when
                // no object of that type code has the name, and the query then yields false.
                return dc.ExecuteQuery<bool>(
                    @"IF OBJECT_ID({0}, {1}) IS NOT NULL SELECT CAST(1 AS BIT) ELSE SELECT CAST(0 AS BIT)", tableName, GetEnumDescription(objType)).First();
            }
            catch (Exception ex)
            {
                // Every exception, including the argument checks above, is logged with this
                // method's name and rethrown unchanged.
                SeriLogLogging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
    }
}
