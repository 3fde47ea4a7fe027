/*
 * Finds SY04901 rows by EmailMessageID in connClass.Database through IConnection extension
 * methods. Each call wraps the caller's SqlConnection in its own data context, opens it unless
 * already open and switches its database, leaving the connection on that database.
 */
namespace ECR.DataModel.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Linq;
    using EvtaNex;

    [Description("SY04901")]
    public static class EmailMessagesSETP
    {
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, string setupID)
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

                    // The ID is matched regardless of case and surrounding spaces, so "inv " finds
                    // "INV".
                    return db.SY04901s.Where(r =>
                        r.EmailMessageID.ToUpper().Trim() == setupID.ToUpper().Trim()).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Lazy: opening, switching and querying happen on first enumeration, and the context is
        /// disposed when enumeration finishes.
        /// </summary>
        public static IEnumerable<SY04901> Get(this IConnection connClass, SqlConnection sqlConn, string setupID)
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                foreach (var item in db.SY04901s.Where(r =>
                    r.EmailMessageID.ToUpper().Trim() == setupID.ToUpper().Trim()))
                {
                    yield return item;
                }
            }
        }
    }
}
