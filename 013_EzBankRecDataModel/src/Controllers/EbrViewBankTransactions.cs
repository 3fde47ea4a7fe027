/*
 * Reads the bank transactions view. It counts and lists rows for a checkbook, optionally narrowed
 * to one rule, and can look up or test for rows by DEX_ROW_ID. Each method opens the caller's
 * connection if needed, switches it to connClass.Database and applies connClass.TimeOut, or 300
 * seconds when that is 0, before it runs its query. Count and Exists execute immediately. The Get
 * methods are deferred iterators whose context lives only while the caller enumerates them.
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
    /// Static extension helpers over the selreRioViewBankTransactions view. They follow the same
    /// pattern of a context per call, a database switch and a 300-second default timeout.
    /// </summary>
    [Description("Table=selreRioViewBankTransactions")]
    public static class EbrViewBankTransactions
    {
        /// <summary>
        /// Counts rows whose CheckBookID matches checkBookID after both sides are upper-cased and
        /// trimmed, so "abc " matches "ABC". The query runs at the call.
        /// </summary>
        public static int Count(this IConnection connClass, SqlConnection sqlConn, string checkBookID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                // The connection is opened only if it is not open yet, because ChangeDatabase
                // requires an open connection.
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                return db.selreRioViewBankTransactions.Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()).Count();
            }
        }

        /// <summary>
        /// Only record.DEX_ROW_ID is used and every other field of the passed record is ignored, so
        /// a record that carries just that ID is enough. The result is still a sequence.
        /// </summary>
        public static IEnumerable<selreRioViewBankTransaction> Get(this IConnection connClass, SqlConnection sqlConn, selreRioViewBankTransaction record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                // The lambda captures record, so its DEX_ROW_ID is read when enumeration begins,
                // not when Get is called.
                var results = db.selreRioViewBankTransactions.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID);
                foreach (var item in results)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Yields every transaction for the checkbook, compared after upper-casing and trimming.
        /// Nothing runs until the first MoveNext, and each new enumeration opens a new context and
        /// queries again.
        /// </summary>
        public static IEnumerable<selreRioViewBankTransaction> Get(this IConnection connClass, SqlConnection sqlConn, string checkBookID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                var results = db.selreRioViewBankTransactions.Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim());
                foreach (var item in results)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Narrows the checkbook's rows to those whose RuleID exactly equals ruleID, with the same
        /// deferred execution as Get.
        /// </summary>
        public static IEnumerable<selreRioViewBankTransaction> GetByRule(this IConnection connClass, SqlConnection sqlConn, string checkBookID, Guid ruleID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                var results = db.selreRioViewBankTransactions.Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()
                && r.RuleID == ruleID);
                foreach (var item in results)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Returns true when a row with the record's DEX_ROW_ID exists, found by counting matches.
        /// It runs immediately, and the catch rethrows any query exception unchanged.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, selreRioViewBankTransaction record)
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
                    return db.selreRioViewBankTransactions.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
    }
}
