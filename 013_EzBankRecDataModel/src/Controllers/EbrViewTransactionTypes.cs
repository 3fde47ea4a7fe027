/*
 * Reads rows of the selreRioViewBankRecTrxTypes table: it counts all of them, or yields those
 * matching a transaction type string or an integer transaction type. Each call builds its own data
 * context on the caller's SqlConnection, opens the connection if needed, switches it to
 * connClass.Database and uses a 300-second timeout when TimeOut is 0.
 */
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using EvtaNex;

namespace EzBankRec.DataModel.Controllers
{
    [Description("Table=selreRioViewBankRecTrxTypes")]
    public static class EbrViewTransactionTypes
    {
        #region Extractors

        /// <summary>
        /// Counts every row in the table; there is no filter.
        /// </summary>
        public static int Count(this IConnection connClass, SqlConnection sqlConn)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                var count = db.selreRioViewBankRecTrxTypes.Count();
                return count;
            }
        }

        /// <summary>
        /// Matches TRXTYPESTRING ignoring case and surrounding spaces on both sides. The iterator
        /// runs the query only when the result is enumerated.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<selreRioViewBankRecTrxType> Get(this IConnection connClass, SqlConnection sqlConn, string trxTypeString)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (selreRioViewBankRecTrxType r in db.selreRioViewBankRecTrxTypes.Where(r => r.TRXTYPESTRING.ToUpper().Trim() == trxTypeString.ToUpper().Trim()))
                    yield return r;
            }
        }

        /// <summary>
        /// Looks rows up by the numeric TransactionType, the value that other lookups obtain by
        /// casting a transaction-type enum to int.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<selreRioViewBankRecTrxType> Get(this IConnection connClass, SqlConnection sqlConn, int trxType)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open) db.Connection.Open();

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                foreach (selreRioViewBankRecTrxType r in db.selreRioViewBankRecTrxTypes.Where(r => r.TransactionType == trxType))
                    yield return r;
            }
        }
        #endregion
    }
}
