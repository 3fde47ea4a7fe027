/*
 * Reads SOP10100 rows that match the given batch source, batch number and customer number, after
 * opening the supplied connection if needed and switching it to connClass.Database. Rows are
 * yielded lazily, so the query runs only when the result is enumerated, and the context is
 * disposed when enumeration finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EvtaNex;

namespace ECR.DataModel.Controllers
{
    [Description("SOP1O1OO")]
    public static class SopTransactionsOpen
    {
        public static IEnumerable<SOP10100> Get(
            this IConnection connClass,
            SqlConnection sqlConn,
            string batchSource,
            string batchNumber,
            string customerNumber)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                // All three filters must match, and each ignores case and leading or trailing
                // spaces on both sides; for example "cust01 " matches a stored "CUST01".
                var recordList = from r in db.SOP10100s
                                 where
                                     (r.BCHSOURC.ToUpper().Trim() == batchSource.ToUpper().Trim()) &&
                                     (r.BACHNUMB.ToUpper().Trim() == batchNumber.ToUpper().Trim()) &&
                                     (r.CUSTNMBR.ToUpper().Trim() == customerNumber.ToUpper().Trim())
                                 select r;

                foreach (var record in recordList)
                {
                    yield return record;
                }
            }
        }
    }
}
