/*
 * Reads SOP30200 rows whose batch source, batch number and customer number match the arguments,
 * after opening the supplied connection if needed and switching it to connClass.Database. Rows are
 * yielded lazily: the context is created when enumeration starts and is disposed when it ends.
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
    [Description("SOP30200")]
    public static class SopTransactionsHist
    {
        public static IEnumerable<SOP30200> Get(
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

                // Both sides of each comparison are upper-cased and trimmed, so case and
                // surrounding spaces are ignored; for example a stored BACHNUMB of "batch1  "
                // matches "BATCH1".
                var recordList = from r in db.SOP30200s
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
