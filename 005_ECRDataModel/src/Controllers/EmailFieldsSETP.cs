/*
 * Looks up rows of SY04907 by email series, document, field dictionary ID and field name. Unlike
 * the company-table lookups, it uses the Dynamics data context and switches the caller's
 * connection to connClass.SysDatabase. The connection is left on that database after a call.
 * Exists counts matches; Get streams them lazily.
 */
namespace ECR.DataModel.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Linq;
    using EvtaNex;

    [Description("SY04907")]
    public static class EmailFieldsSETP
    {
        public static bool Exists(this IConnection connClass, SqlConnection sqlConn, int seriesID, int documentID, int dicID, string variable)
        {

            using (var db = new DynamicsDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                try
                {
                    db.Connection.ChangeDatabase(connClass.SysDatabase);

                    // Numeric keys must match exactly while the field name is compared upper-cased
                    // and trimmed, so "custname " matches "CUSTNAME".
                    return db.SY04907s.Where(r =>
                        r.EmailSeriesID == seriesID &&
                        r.EmailDocumentID == documentID &&
                        r.Field_DictID == dicID &&
                        r.FIELDNAM.ToUpper().Trim() == variable.ToUpper().Trim()).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Runs nothing until enumerated; the context is disposed when the loop ends or the
        /// enumerator is disposed.
        /// </summary>
        public static IEnumerable<SY04907> Get(this IConnection connClass, SqlConnection sqlConn, int seriesID, int documentID, int dicID, string variable)
        {
            using (var db = new DynamicsDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.SysDatabase);

                foreach (var item in db.SY04907s.Where(r =>
                    r.EmailSeriesID == seriesID &&
                    r.EmailDocumentID == documentID &&
                    r.Field_DictID == dicID &&
                    r.FIELDNAM.ToUpper().Trim() == variable.ToUpper().Trim()))
                {
                    yield return item;
                }
            }
        }
    }
}
