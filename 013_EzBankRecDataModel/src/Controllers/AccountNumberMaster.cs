/*
 * Reads general ledger account rows from the GL00100 table through LINQ to SQL, as methods on
 * IConnection that work over a caller-supplied SqlConnection. Each method builds its own
 * CompanyDataClassesDataContext on that connection, opens it only if it is closed, switches it to
 * connClass.Database and sets the command timeout before querying, so the shared connection stays
 * on that database afterwards. The Get overloads are iterators, so this setup and the query run
 * only when the result is enumerated, and the context is disposed when enumeration ends.
 */
using EzBankRec.DataModel.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using EvtaNex;
using EvtaNex.Logging;

namespace EzBankRec.DataModel.Controllers
{
    [System.ComponentModel.Description("Table=GL00100")]
    public static class AccountNumberMaster
    {
        /// <summary>
        /// Command timeout in seconds, used whenever connClass.TimeOut is 0: a TimeOut of 0 gives
        /// 300, while a TimeOut of 60 stays 60.
        /// </summary>
        private const int DEFAULT_CONNECTION_TIMEOUT = 300;

        /// <summary>
        /// Only record.DEX_ROW_ID is used as the key, so its other fields are ignored, and nothing
        /// is yielded when no row matches.
        /// </summary>
        public static IEnumerable<GL00100> Get(this IConnection connClass, SqlConnection sqlConn, GL00100 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                // Changes the database of the shared SqlConnection itself, not just of this
                // context, so later users of sqlConn see the change too.
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? DEFAULT_CONNECTION_TIMEOUT : connClass.TimeOut);

                foreach (var v in db.GL00100s.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID))
                {
                    yield return v;
                }
            }
        }


        /// <summary>
        /// Yields every GL00100 row whose ACTINDX equals accountIndex, or nothing when none does.
        /// </summary>
        public static IEnumerable<GL00100> Get(this IConnection connClass, SqlConnection sqlConn, int accountIndex)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? DEFAULT_CONNECTION_TIMEOUT : connClass.TimeOut);

                foreach (var v in db.GL00100s.Where(r => r.ACTINDX == accountIndex))
                {
                    yield return v;
                }
            }
        }

        /// <summary>
        /// Builds one AccountNumber for each GL00100 row with the GL00105 record's ACTINDX. The
        /// description and the five segments are trimmed, e.g. "100  " becomes "100", but
        /// AccountNumberString comes from the GL00105 record's ACTNUMST, not from the row.
        /// </summary>
        public static IEnumerable<AccountNumber> Get(this IConnection connClass, SqlConnection sqlConn, GL00105 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? DEFAULT_CONNECTION_TIMEOUT : connClass.TimeOut);

                foreach (var v in db.GL00100s.Where(r => r.ACTINDX == record.ACTINDX))
                {
                    AccountNumber ac = new AccountNumber()
                    {
                        AccountDescription = v.ACTDESCR.Trim(),
                        AccountIndex = v.ACTINDX,
                        AccountSegment = new string[] {
                                                        v.ACTNUMBR_1.Trim(), v.ACTNUMBR_2.Trim(), v.ACTNUMBR_3.Trim(), v.ACTNUMBR_4.Trim(), v.ACTNUMBR_5.Trim()
                                                      },
                        AccountNumberString = record.ACTNUMST.Trim(),
                    };
                    yield return ac;
                }
            }
        }

        /// <summary>
        /// Count() &gt; 0 becomes a single COUNT query, so no rows are loaded; the catch rethrows
        /// with the original stack trace.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, GL00100 record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? DEFAULT_CONNECTION_TIMEOUT : connClass.TimeOut);

                try
                {
                    return (from r in db.GL00100s
                            where r.DEX_ROW_ID == record.DEX_ROW_ID
                            select r.ACTINDX).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Declared without this, so it is called as a plain static method; it returns true when
        /// any row has that ACTINDX.
        /// </summary>
        public static bool Exists(IConnection connClass, SqlConnection sqlConn, int accountIndex)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? DEFAULT_CONNECTION_TIMEOUT : connClass.TimeOut);

                try
                {
                    return (from r in db.GL00100s
                            where r.ACTINDX == accountIndex
                            select r.ACTINDX).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }

        }

        /// <summary>
        /// Sends sqlStmt unchanged through ExecuteQuery, which fills each AccountSelectResults
        /// member from the result column of the same name.
        /// </summary>
        public static IEnumerable<AccountSelectResults> Get(this IConnection connClass, SqlConnection sqlConn, string sqlStmt)
        {
            // Because this line sits inside an iterator, it is logged at first enumeration, not
            // when Get is called.
            Logger.WriteLine(EzBankRec.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = (connClass.TimeOut == 0 ? DEFAULT_CONNECTION_TIMEOUT : connClass.TimeOut);

                foreach (var v in db.ExecuteQuery<AccountSelectResults>(sqlStmt))
                {
                    yield return v;
                }
            }
        }
    }
}
