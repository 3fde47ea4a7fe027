/*
 * Builds an account-number mask from segment lengths and separators, for example "###-####". The
 * first overload runs accountFormatSql on one connection switched to the system database and maps
 * each row to AccountFormatResults. The second takes segment lengths from the company connection
 * and the separator from the system connection. Both overloads open any connection that is not
 * already open, drop the trailing separator, log the mask, and log and rethrow any exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;

using EvtaNex.Common;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Sql;

namespace EvtaNex.AccountNumber
{
    public static partial class AccountHelper
    {
        public static String GetAccountFramework(SqlConnection sqlConn, String companyDatabase, String systemDatabase)
        {
            Logger.WriteLine(Messages.LogStartMethod, (MethodBase.GetCurrentMethod().Name), (MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // accountFormatSql receives the system database name as {0} and the company
                // database name as {1}.
                var sqlResult = String.Format(accountFormatSql, systemDatabase, companyDatabase);

                if (sqlConn.State != ConnectionState.Open)
                    sqlConn.Open();

                // The query runs in the system database, so the connection is switched to it
                // before executing.
                if (sqlConn.Database != systemDatabase)
                    sqlConn.ChangeDatabase(systemDatabase);

				var accountFormat = new StringBuilder();
				foreach (var item in SqlHelper.SqlExecuteQuery<AccountFormatResults>(sqlConn, sqlConn.State, systemDatabase, sqlResult, 30))
				{
					accountFormat.Append(new string('#', item.LOFSGMNT));
					accountFormat.Append(item.ACSEGSEP.Trim());
				}
				// Drops the separator appended after the last segment. For example, lengths 3 and
				// 4 with "-" give "###-####-", then "###-####". With no rows, Length is 0 and
				// Remove throws ArgumentOutOfRangeException, which the catch logs and rethrows.
				accountFormat.Remove(accountFormat.Length - 1, 1);
				Logger.WriteLine(accountFollowingSql,
					(accountFormat.ToString()));

				return accountFormat.ToString();
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e, (System.Reflection.MethodBase.GetCurrentMethod().Name));

                // A bare throw rethrows the same exception after logging.
                throw;
            }
        }

        public static String GetAccountFramework(SqlConnection compConn, SqlConnection sysConn)
        {
            Logger.WriteLine(Messages.LogStartMethod, (MethodBase.GetCurrentMethod().Name), (MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
				var systemDatabase = sysConn.Database;
                var companyDatabase = compConn.Database;
                var sql = String.Format(getSystemAccountSql, companyDatabase);
				IEnumerable<object[]> systemResults;
				if (sysConn.State != ConnectionState.Open)
                    sysConn.Open();

                // ToList buffers the system rows once, so the loop's repeated Take(1) reads the
                // list instead of enumerating the query again.
                systemResults = SqlHelper.SqlExecuteQuery(sysConn, sysConn.State, systemDatabase, sql, 30).ToList();

                sql = String.Format(getAccountFormatSql);
                if (compConn.State != ConnectionState.Open)
                    compConn.Open();

                var companyResults = SqlHelper.SqlExecuteQuery(
                    compConn, compConn.State, companyDatabase, sql, 30);

                var output = new StringBuilder();
                foreach (var item in companyResults)
                {
                    // Column 2 of each company row is the segment length, converted through
                    // Shared.Common.ToInt.
                    output.Append(new string('#', Shared.Common.ToInt(item[2].ToString())));
                    // Every segment uses the same separator, taken from column 1 of the first
                    // system row. If the list is empty, SingleOrDefault returns null and the
                    // indexing throws.
                    output.Append((systemResults.Take(1).SingleOrDefault()[1].ToString()).Trim());
                }
                output.Remove(output.Length - 1, 1);
                Logger.WriteLine("Account Format: {0} ", (output.ToString()));

                return output.ToString();
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e,"GetAccountFramework");
                throw;
            }
        }
    }
}
