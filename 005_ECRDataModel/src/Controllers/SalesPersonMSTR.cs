/*
 * Checks for and fetches RM00301 rows by SLPRSNID in connClass.Database. Each method opens the
 * caller's connection inside a new data context unless already open and switches its database
 * before querying. Get defers all of that until it is enumerated.
 */
namespace ECR.DataModel.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Linq;
    using EvtaNex;

    [Description("RM00301")]
    public static class SalesPersonMSTR
    {
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, string salesPersonID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                try
                {
                    db.Connection.ChangeDatabase(connClass.Database);
                    db.Connection.ChangeDatabase(connClass.Database);

                    // The ID is upper-cased and trimmed on both sides, so " jd" finds "JD"; a
                    // count above zero means at least one match.
                    return db.RM00301s.Where(r =>
                        r.SLPRSNID.ToUpper().Trim() == salesPersonID.ToUpper().Trim()).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public static IEnumerable<RM00301> Get(this IConnection connClass, SqlConnection sqlConn, string salesPersonID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                // Yields each matching row while the context is still open; the context is
                // disposed when the caller's loop ends.
                foreach (var item in db.RM00301s.Where(r =>
                    r.SLPRSNID.ToUpper().Trim() == salesPersonID.ToUpper().Trim()))
                {
                    yield return item;
                }
            }
        }
    }
}
