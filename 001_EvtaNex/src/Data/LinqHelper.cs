/*
 * Keeps an obsolete connection extension that only forwards to SqlHelper.BuildTransactionScope.
 */
using System;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Sql;

namespace EvtaNex.Data
{
    public static class LinqHelper
    {
        [Obsolete("Use EvtaNex.Sql.BuildTransactionScope Instead")]
        public static System.Transactions.TransactionScope CreateTransactionScope(this IConnection connClass)
        {
            return SqlHelper.BuildTransactionScope(connClass);
        }
    }
}
