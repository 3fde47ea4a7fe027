/*
 * Looks up rows of the SY01200 table by master type, master ID and address code through
 * IConnection extension methods. Each call wraps the caller's SqlConnection in a new data context,
 * opens it unless already open and switches it to connClass.Database. The connection therefore
 * stays on that database after the call. Exists counts matches; Get streams them.
 */
namespace ECR.DataModel.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Linq;
    using EvtaNex;

    [Description("SY01200")]
    public static class CoInetAddressMSTR
    {
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, string masterType, string masterID, string addressCode)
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

                    // All three keys are upper-cased and trimmed on both sides, so "cust1 "
                    // matches "CUST1"; a count above zero means at least one row matched.
                    return db.SY01200s.Where(r =>
                        r.Master_Type.ToUpper().Trim() == masterType.ToUpper().Trim() &&
                        r.Master_ID.ToUpper().Trim() == masterID.ToUpper().Trim() &&
                        r.ADRSCODE.ToUpper().Trim() == addressCode.ToUpper().Trim()).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// An iterator: the context is created, the connection opened and the database switched
        /// only when the caller starts enumerating, and the context is disposed once enumeration
        /// ends or the enumerator is disposed.
        /// </summary>
        public static IEnumerable<SY01200> Get(this IConnection connClass, SqlConnection sqlConn, string masterType, string masterID, string addressCode)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                foreach (var item in db.SY01200s.Where(r =>
                   r.Master_Type.ToUpper().Trim() == masterType.ToUpper().Trim() &&
                       r.Master_ID.ToUpper().Trim() == masterID.ToUpper().Trim() &&
                       r.ADRSCODE.ToUpper().Trim() == addressCode.ToUpper().Trim()))
                {
                    yield return item;
                }
            }
        }
    }
}
