/*
 * Reads TWO_Window_Settings_MSTR rows for a given form, window, field and user, after opening the
 * supplied connection if needed and switching it to connClass.Database. Results are yielded
 * lazily, so the context lives from the first enumeration until enumeration ends.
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
    [Description("TWO_Window_Settings_MSTR")]
    public static class WindowSettingsMaster
    {
        /// <summary>
        /// When user is omitted, only rows whose trimmed USERID equals the trimmed default value
        /// are returned.
        /// </summary>
        public static IEnumerable<TWO_Window_Settings_MSTR> Get(
            this IConnection connClass,
            SqlConnection sqlConn,
            string form,
            string window,
            string field,
            string user = ""
            )
        {
            using (var db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);

                // All four filters must match, and each one compares upper-cased, trimmed values
                // on both sides, so "Main " and "MAIN" are treated as equal.
                var recordList = from r in db.TWO_Window_Settings_MSTRs
                                 where
                                 (r.FORMNAME.ToUpper().Trim() == form.ToUpper().Trim()) &&
                                 (r.WINNAME.ToUpper().Trim() == window.ToUpper().Trim()) &&
                                 (r.FIELDNAM.ToUpper().Trim() == field.ToUpper().Trim()) &&
                                 (r.USERID.ToUpper().Trim() == user.ToUpper().Trim())
                                 select r;

                foreach (var record in recordList)
                {
                    yield return record;
                }
            }
        }
    }
}
