/*
 * Counts, lists and tests for rows of the rules manager view. Every method prepares the caller's
 * connection the same way: it opens the connection if it is closed, switches it to
 * connClass.Database, and sets the timeout to connClass.TimeOut, or to 300 seconds when that is 0.
 * Count and Exists query at once. Both Get overloads are iterators, so the connection work happens
 * only when enumeration starts.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System;
using System.Data;
using System.Data.SqlClient;
using EvtaNex;
namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// Static extension helpers over the selreRioViewRulesManager view. Rules are looked up either
    /// by their ID Guid or by DEX_ROW_ID.
    /// </summary>
    [Description("Table=selreRioViewRulesManager")]
    public static class EbrViewRulesManager
    {
        /// <summary>
        /// Returns the number of rows whose ID equals ruleID. A result of 0 means no rule has that
        /// ID, and the count is not capped at 1.
        /// </summary>
        public static int Count(this IConnection connClass, SqlConnection sqlConn, Guid ruleID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                // The connection is opened only when it is closed, so a caller's open connection
                // is reused before the database switch.
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                return db.selreRioViewRulesManagers.Where(r => r.ID == ruleID).Count();
            }
        }

        /// <summary>
        /// Matches on record.DEX_ROW_ID only and ignores the rest of the record. That ID is read
        /// when enumeration starts, not at the call.
        /// </summary>
        public static IEnumerable<selreRioViewRulesManager> Get(this IConnection connClass, SqlConnection sqlConn, selreRioViewRulesManager record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                var results = db.selreRioViewRulesManagers.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID);
                foreach (var item in results)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Yields the rows whose ID equals ruleID. Setup is deferred to the first MoveNext, as in
        /// the other overload.
        /// </summary>
        public static IEnumerable<selreRioViewRulesManager> Get(this IConnection connClass, SqlConnection sqlConn, Guid ruleID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                var results = db.selreRioViewRulesManagers.Where(r => r.ID == ruleID);
                foreach (var item in results)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Returns true when a row with the record's DEX_ROW_ID exists, found by counting matches.
        /// Exceptions from the query are rethrown unchanged.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, selreRioViewRulesManager record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                try
                {
                    return db.selreRioViewRulesManagers.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;

                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
    }
}
