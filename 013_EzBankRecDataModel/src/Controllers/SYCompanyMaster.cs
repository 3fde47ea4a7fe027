/*
 * Looks up and writes SY01500 rows in the system database named by connClass.SysDatabase, finding
 * them by DEX_ROW_ID, CMPANYID or INTERID through LINQ to SQL contexts built on the caller's
 * connection. Write takes the same Exists, then Get, then Attach path as the company-table
 * controllers, and inserts when no row matches. GetNextNoteIndex uses raw SQL instead: it reads
 * the NOTEINDX counter and writes it back one higher.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using EvtaNex;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging;
using EvtaNex.Sql;
using System.ComponentModel;

namespace EzBankRec.DataModel.Controllers
{
	[Description("Table=SY01500")]
	public static class SYCompanyMaster
	{
		public static bool Exists(this IConnection connClass, SqlConnection sqlConn, SY01500 record)
		{
			using (var db = new DynamicsDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != System.Data.ConnectionState.Open)
					db.Connection.Open();

				// No CommandTimeout is set here, so the context's default applies rather than
				// connClass.TimeOut.
				db.Connection.ChangeDatabase(connClass.SysDatabase);
				try
				{
					return db.SY01500s.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;
				}
				catch
				{
					throw;
				}
			}
		}

		public static IEnumerable<SY01500> Get(this IConnection connClass, SqlConnection sqlConn, SY01500 record)
		{
			using (var db = new DynamicsDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != System.Data.ConnectionState.Open)
					db.Connection.Open();

				db.Connection.ChangeDatabase(connClass.SysDatabase);

				foreach (var rec in db.SY01500s.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID))
					yield return rec;
			}
		}

		public static IEnumerable<SY01500> Get(this IConnection connClass, SqlConnection sqlConn, int companyID)
		{
			using (var db = new DynamicsDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != System.Data.ConnectionState.Open)
					db.Connection.Open();

				db.Connection.ChangeDatabase(connClass.SysDatabase);

				foreach (var rec in db.SY01500s.Where(r => r.CMPANYID == companyID))
					yield return rec;
			}
		}

		public static IEnumerable<SY01500> Get(this IConnection connClass, SqlConnection sqlConn, string interID)
		{
			using (var db = new DynamicsDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != System.Data.ConnectionState.Open)
					db.Connection.Open();

				db.Connection.ChangeDatabase(connClass.SysDatabase);

				foreach (var rec in db.SY01500s.Where(r => r.INTERID == interID))
					yield return rec;
			}
		}

        public static long GetNextNoteIndex(this IConnection connClass, SqlConnection sqlConn, string interID)
        {
            // Logs the method name and declaring type on entry.
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType));

            try
            {
                var noteIndex = 0L;
                // The row is chosen by INTERID equal to connClass.Database. EscapeIdentifier and
                // EscapeLiteral keep the two names inside the bracketed identifier and the quoted
                // literal.
                var sql = string.Concat("SELECT NOTEINDX FROM [", EscapeIdentifier(connClass.SysDatabase), "].[dbo].[SY01500] WHERE INTERID = '", EscapeLiteral(connClass.Database), "'");
                // With no matching row SingleOrDefault gives 0, and the UPDATE that follows then
                // changes no row.
                noteIndex = SqlHelper.SqlExecuteQuery<int>(sqlConn, sqlConn.State, connClass.SysDatabase, sql, 30).SingleOrDefault();
                // The value read is returned and the stored counter becomes one higher: reading 41
                // returns 41 and leaves 42 in NOTEINDX.
                sql = string.Format("UPDATE s SET NOTEINDX = {0} FROM [{1}].[dbo].[SY01500] s WHERE s.INTERID = '{2}'", noteIndex + 1, EscapeIdentifier(connClass.SysDatabase), EscapeLiteral(connClass.Database));
                SqlHelper.SqlExecuteNonQuery(sqlConn, sqlConn.State, connClass.SysDatabase, sql, 30);

                return noteIndex;
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e, MethodBase.GetCurrentMethod().Name);
                // The exception is logged and then rethrown unchanged.
                throw;
            }
        }

        /// <summary>
        /// Doubles every closing bracket, so a]b becomes a]]b inside [ ]; null becomes an empty
        /// string.
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            return (value ?? string.Empty).Replace("]", "]]");
        }

        /// <summary>
        /// Doubles every single quote, so a'b becomes a''b inside a quoted literal; null becomes an
        /// empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

		public static void Write(this IConnection connClass, SqlConnection sqlConn, SY01500 record)
		{
			using (var db = new DynamicsDataClassesDataContext(sqlConn))
			{
				if (db.Connection.State != System.Data.ConnectionState.Open)
					db.Connection.Open();

				db.Connection.ChangeDatabase(connClass.SysDatabase);
				try
				{
                    // Exists and Get run on their own contexts over the same connection; the
                    // record is then attached here as a modified version of the stored row, or
                    // queued for insert when none matches.
                    if (Exists(connClass, sqlConn, record))
                    {
                        foreach (var rec in Get(connClass, sqlConn, record))
                        {
                            db.SY01500s.Attach(record, rec);
                        }
                    }
                    else
                        db.SY01500s.InsertOnSubmit(record);

					db.SubmitChanges();
				}
				catch
				{
					throw;
				}
			}
		}
	}
}
