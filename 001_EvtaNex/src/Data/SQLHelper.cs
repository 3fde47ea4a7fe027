/*
 * Runs a query against a named database as SqlConnection extension methods. The overloads come
 * with and without a ConnectionState argument, and in forms that return nothing or return rows.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Sql;

namespace EvtaNex.Data
{
    /// <summary>
    /// Kept so older callers still compile. Every member only forwards to EvtaNex.Sql.SqlHelper.
    /// </summary>
    [Obsolete("Use EvtaNex.Sql.SqlHelper.")]
    public static class SQLHelper
    {

        [Obsolete("Use EvtaNex.Sql.SqlHelper.")]
        public static void SqlExecuteNonQuery(this SqlConnection conn, string database, string query)
        {
            SqlHelper.SqlExecuteNonQuery(conn, database, query);
        }

        [Obsolete("Use EvtaNex.Sql.SqlHelper.")]
        public static void SqlExecuteNonQuery(this SqlConnection conn, System.Data.ConnectionState connectionState, string database, string query)
        {
            SqlHelper.SqlExecuteNonQuery(conn, connectionState, database, query);
        }

        [Obsolete("Use EvtaNex.Sql.SqlHelper.")]
        public static IEnumerable<string> SqlExecuteQuery(this SqlConnection conn, string database, string query)
        {
            // The sequence is returned exactly as SqlHelper produces it, so when rows are read and
            // when the connection is used are decided there.
            return SqlHelper.SqlExecuteQuery(conn, database, query);
        }

        [Obsolete("Use EvtaNex.Sql.SqlHelper.")]
        public static IEnumerable<System.Object[]> SqlExecuteQuery(this SqlConnection conn, System.Data.ConnectionState connectionState, string database, string query)
        {
            // This overload yields each row as an array of raw column values instead of strings.
            return SqlHelper.SqlExecuteQuery(conn, connectionState, database, query);
        }
    }
}
