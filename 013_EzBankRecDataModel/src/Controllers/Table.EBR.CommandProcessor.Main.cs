/*
 * Extension methods on IConnection that run the table-valued function
 * dbo.two_ProcessorCommanderMain with a source string, a checkbook ID and three flags. Count runs
 * a COUNT(*) over the function's rows, Get streams the full rows as SqlResultsCommanderMain, and
 * Exists is Count greater than zero. Count and Get both open a data context, switch its connection
 * to connClass.Database and then pass sqlConn and its state to SqlHelper. Because the arguments
 * are spliced into the SQL text, the quote doubling before each statement is required for the
 * string literal to stay intact.
 */
using EzBankRec.Common.Descriptor;
using System;
using EzBankRec.DataModel.Models;
using EzBankRec.DataModel.Abstracts;

namespace EzBankRec.DataModel.Controllers
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using EvtaNex;
    using EvtaNex.Attributes;
    using EvtaNex.Sql;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Linq;
    using EvtaNex.Logging;
    using EvtaNex.Shared;

    [Description("Table=two_CommandProcessorMain")]
    public static class EbrCommandProcessorMain
    {
        public static int Count(this IConnection connClass, SqlConnection sqlConn, string inString, string checkBookID, bool allowQuasiMatches, bool showAllResults, bool handleMultiFifo)
        {
            using CompanyDataClassesDataContext db = new(sqlConn);
            // Opens the context's connection only when it is not already open, so a connection the
            // caller has already opened is reused.
            if (db.Connection.State != ConnectionState.Open)
            {
                db.Connection.Open();
            }
            db.Connection.ChangeDatabase(connClass.Database);

            // A TimeOut of 0 falls back to 300, so an unset timeout gives the context 300 seconds
            // rather than no limit.
            db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

            // Doubles each single quote so the value stays inside its SQL string literal: O'Neil
            // becomes O''Neil. A null input stays null and interpolates as an empty string.
            string safeInString = inString?.Replace("'", "''");
            string safeCheckBookID = checkBookID?.Replace("'", "''");

            string sqlStatement = $"SELECT COUNT(*) FROM dbo.two_ProcessorCommanderMain('{safeInString}', '{safeCheckBookID}', {allowQuasiMatches.ToInt()}, {showAllResults.ToInt()}, {handleMultiFifo.ToInt()})";

            // SingleOrDefault yields 0 if the query returns no row.
            return SqlHelper.SqlExecuteQuery<int>(sqlConn, sqlConn.State, connClass.Database, sqlStatement, connClass.TimeOut).SingleOrDefault();
        }

        /// <summary>
        /// Returns the command processor results for a string and checkbook.
        /// </summary>
        /// <param name="connClass">Object containing connection configuration parameters.</param>
        /// <param name="sqlConn">The SQL connection to use.</param>
        /// <param name="inString">The string to process.</param>
        /// <param name="checkBookID">Checkbook ID to filter on.</param>
        /// <param name="allowQuasiMatches">Whether quasi matches are allowed.</param>
        /// <param name="showAllResults">Whether all results are shown.</param>
        /// <param name="handleMultiFifo">Whether multiple matches are handled first in, first out.</param>
        /// <returns>An iEnumerable reference to the results.</returns>
        [ExtendedDebug]
        public static IEnumerable<Models.SqlResultsCommanderMain> Get(this IConnection connClass, SqlConnection sqlConn, string inString, string checkBookID, bool allowQuasiMatches, bool showAllResults, bool handleMultiFifo)
        {
            using CompanyDataClassesDataContext db = new(sqlConn);
            // Get is an iterator, so this setup, the query and the context disposal run only when
            // the caller enumerates the result, and disposal happens when enumeration finishes or
            // stops.
            if (db.Connection.State != ConnectionState.Open)
            {
                db.Connection.Open();
            }
            db.Connection.ChangeDatabase(connClass.Database);

            db.CommandTimeout = (connClass.TimeOut != 0) ? connClass.TimeOut : 300;

            string safeInString = inString?.Replace("'", "''");
            string safeCheckBookID = checkBookID?.Replace("'", "''");

            string sqlStatement = $"SELECT * FROM dbo.two_ProcessorCommanderMain('{safeInString}', '{safeCheckBookID}',{allowQuasiMatches.ToInt()}, {showAllResults.ToInt()}, {handleMultiFifo.ToInt()})";

            // The query timeout passed here is 30, not connClass.TimeOut as in Count.
            IEnumerable<Models.SqlResultsCommanderMain> results = SqlHelper.SqlExecuteQuery<Models.SqlResultsCommanderMain>(sqlConn, sqlConn.State, connClass.Database, sqlStatement, 30);

            foreach (Models.SqlResultsCommanderMain result in results)
            {
                yield return result;
            }
        }

        /// <summary>
        /// Runs the full count query rather than a cheaper existence test, so its cost is the same
        /// as calling Count.
        /// </summary>
        [ExtendedDebug]
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, string inString, string checkBookID, bool allowQuasiMatches, bool showAllResults, bool handleMultiFifo)
        {
            return connClass.Count(sqlConn, inString, checkBookID, allowQuasiMatches, showAllResults, handleMultiFifo) > 0;
        }
    }
}
