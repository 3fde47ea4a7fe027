/*
 * Reads the TWO_BankRec_Trx_Types table through a LINQ to SQL context on a caller-supplied
 * SqlConnection, returning either all rows or those with a given CMTrxType. Both methods are lazy
 * iterators. The connection is opened if needed, switched to connClass.Database and given its
 * timeout (300 seconds when TimeOut is 0) only when enumeration starts. The context is disposed
 * when enumeration ends.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.ComponentModel;

using EvtaNex;
using EvtaNex.Shared;

using EzBankRec.Common.Descriptor;

namespace EzBankRec.DataModel.Controllers {
    [Description("Table=TWO_BankRec_Trx_Types")]
    public static class BankRecTrxTypesMaster {
        public static IEnumerable<TWO_BankRec_Trx_Type> Get(this IConnection connClass,
                SqlConnection sqlConn) {
            using (CompanyDataClassesDataContext ctx = new CompanyDataClassesDataContext(sqlConn)) {
                if (ctx.Connection.State != System.Data.ConnectionState.Open) {
                    ctx.Connection.Open();
                }
                ctx.Connection.ChangeDatabase(connClass.Database);
                ctx.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                // Streams every row with no filter, one at a time as the caller enumerates.
                foreach (var rec in ctx.TWO_BankRec_Trx_Types)
                    yield return rec;
            }
        }

        public static IEnumerable<TWO_BankRec_Trx_Type> Get(this IConnection connClass,
                SqlConnection sqlConn,
                short cmTrxType) {
            using (CompanyDataClassesDataContext ctx = new CompanyDataClassesDataContext(sqlConn)) {
                if (ctx.Connection.State != System.Data.ConnectionState.Open) {
                    ctx.Connection.Open();
                }
                ctx.Connection.ChangeDatabase(connClass.Database);
                ctx.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                // Yields each row whose CMTrxType equals the argument exactly, and nothing when no
                // row matches.
                var qry = from r in ctx.TWO_BankRec_Trx_Types
                          where r.CMTrxType == cmTrxType
                          select r;

                foreach (var rec in qry)
                    yield return rec;
            }
        }
    }
}
