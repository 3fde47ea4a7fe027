/*
 * Checks for and reads rows of the TWO04900 table in connClass.Database through IConnection
 * extension methods. Each method wraps the caller's SqlConnection in a new data context, opens it
 * unless already open and switches its database first. The connection stays on that database
 * afterwards. Get is a lazy iterator whose work starts only when enumerated.
 */
namespace ECR.DataModel.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Linq;
    using EvtaNex;

    [Description("TWO04900")]
    public static class CrystalReportsSetup
    {
        /// <summary>
        /// Reports whether the row with SETUPKEY 1 is present; other setup keys are not considered.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                try
                {
                    return db.TWO04900s.Where(r =>
                        r.SETUPKEY == 1).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Matches a TWO04900 row whose DEX_ROW_ID equals that of the given TWO04905 record; no
        /// other column is compared.
        /// </summary>
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, TWO04905 record)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                try
                {
                    return db.TWO04900s.Where(r =>
                        r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Yields the rows for one setup key; the parameterless Exists checks the same thing for
        /// key 1 only.
        /// </summary>
        public static IEnumerable<TWO04900> Get(this IConnection connClass, SqlConnection sqlConn, int setupKey)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                foreach (var item in db.TWO04900s.Where(r =>
                    r.SETUPKEY == setupKey))
                {
                    yield return item;
                }
            }
        }
    }
}
