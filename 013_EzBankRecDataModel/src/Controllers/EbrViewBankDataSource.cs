/*
 * Reads rows of the bank data source view for one checkbook. Results can be narrowed by process
 * status, rule, pre-processor Guid or post-processor Guid, and the file also offers count and
 * existence checks. Every method wraps the caller's SqlConnection in a new data context, opens the
 * connection if needed, moves it to connClass.Database and sets the command timeout before it
 * queries. Count and Exists run their query at once. The Get methods are iterators, so none of
 * that setup or querying happens until the caller starts enumerating, and the context is disposed
 * when enumeration ends.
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
     /// Static extension helpers over the selreRioViewBankDataSource view. Each call builds its own
     /// data context on the caller's connection and switches that connection to connClass.Database,
     /// so the connection stays pointed at that database after the call returns.
     /// </summary>
     [Description("Table=selreRioViewBankDataSource")]
    public static class EbrViewBankDataSource
    {
        /// <summary>
        /// Returns how many view rows have a CheckBookID equal to checkbookID once both sides are
        /// upper-cased and trimmed, so " chk1 " and "CHK1" count the same rows. The query runs
        /// immediately.
        /// </summary>
        public static int Count(this IConnection connClass, SqlConnection sqlConn, string checkbookID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                // The connection is opened only when it is not already open, so a connection the
                // caller opened is reused as it is. ChangeDatabase below needs an open connection.
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                // A TimeOut of 0 is treated as unset and falls back to 300 seconds: TimeOut 60
                // gives 60, and TimeOut 0 gives 300.
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                return db.selreRioViewBankDataSources.Where(r => r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim()).Count();
            }
        }
        /// <summary>
        /// Yields the checkbook's rows whose ProcessStatus equals the integer value of
        /// processStatusType. Because this is an iterator, a bad connection or database name
        /// surfaces on the first MoveNext rather than at the call, and enumerating twice runs the
        /// setup and the query twice.
        /// </summary>
        public static IEnumerable<selreRioViewBankDataSource> Get(this IConnection connClass, SqlConnection sqlConn, string checkbookID, EzBankRec.Common.Descriptor.ProcessStatusTypes processStatusType)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                var results = db.selreRioViewBankDataSources.Where(r => r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim() && r.ProcessStatus == (int)processStatusType);
                // Rows are streamed while the context is alive. If the caller stops enumerating
                // early, disposing the enumerator still runs the using block and disposes the
                // context.
                foreach (var record in results)
                {
                    yield return record;
                }
            }
        }

        /// <summary>
        /// Uses the same checkbook comparison combined with an exact RuleID match, and is deferred
        /// in the same way.
        /// </summary>
        public static IEnumerable<selreRioViewBankDataSource> Get(this IConnection connClass, SqlConnection sqlConn, string checkbookID, Guid ruleID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                var results = db.selreRioViewBankDataSources.Where(r => r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim() && r.RuleID == ruleID);
                foreach (var record in results)
                {
                    yield return record;
                }
            }
        }

        /// <summary>
        /// Yields the checkbook's rows whose PreProcessorStringID equals preProcessorID, deferred
        /// like the other Get methods.
        /// </summary>
        public static IEnumerable<selreRioViewBankDataSource> GetPreID(this IConnection connClass, SqlConnection sqlConn, string checkbookID, Guid preProcessorID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                var results = db.selreRioViewBankDataSources.Where(r => r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim() && r.PreProcessorStringID == preProcessorID);
                foreach (var record in results)
                {
                    yield return record;
                }
            }
        }

        /// <summary>
        /// Mirrors GetPreID but matches PostProcessorStringID instead.
        /// </summary>
        public static IEnumerable<selreRioViewBankDataSource> GetPostID(this IConnection connClass, SqlConnection sqlConn, string checkbookID, Guid postProcessorID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                var results = db.selreRioViewBankDataSources.Where(r => r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim() && r.PostProcessorStringID == postProcessorID);
                foreach (var record in results)
                {
                    yield return record;
                }
            }
        }

        /// <summary>
        /// Returns true when at least one row matches the checkbook under the same upper-case and
        /// trim comparison as Count. It counts every matching row instead of stopping at the first.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, string checkbookID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut != 0 ? connClass.TimeOut : 300;
                // The catch rethrows with a bare throw, so any query exception reaches the caller
                // unchanged, with its original stack trace.
                try
                {
                    return db.selreRioViewBankDataSources.Where(r => r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim()).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
    }
}
