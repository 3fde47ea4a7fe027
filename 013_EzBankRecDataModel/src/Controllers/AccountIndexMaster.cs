/*
 * Looks up rows of the GL00105 table through a LINQ to SQL data context built on a SqlConnection
 * the caller supplies. Get streams the matching rows, and Exists answers whether any match. Rows
 * can be matched by DEX_ROW_ID, by an account number string or by ACTINDX. Every method first
 * wraps the caller's connection in a new context, opens it only if it is closed, switches it to
 * the database named by the IConnection and sets the command timeout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.ComponentModel;

using EvtaNex;
using EvtaNex.Shared;

using EzBankRec.Common.Descriptor;

namespace EzBankRec.DataModel.Controllers {
    [Description("Table=GL00105")]
    public static class AccountIndexMaster {
        /// <summary>
        /// None of this iterator's body runs until the result is first enumerated, so opening, the
        /// database switch and the query all happen then. The context is disposed when enumeration
        /// ends or the enumerator is disposed. Only DEX_ROW_ID of the passed record is read.
        /// </summary>
        public static IEnumerable<GL00105> Get(this IConnection connClass,
                SqlConnection sqlConn,
                GL00105 record) {
            using (CompanyDataClassesDataContext ctx = new CompanyDataClassesDataContext(sqlConn)) {
                // Opens only a connection that is not already open, because calling Open on an
                // open SqlConnection throws. A connection opened by an enclosing call is reused as
                // is.
                if (ctx.Connection.State != System.Data.ConnectionState.Open) {
                    ctx.Connection.Open();
                }
                // Queries then run against the database named by connClass rather than the
                // connection's initial database.
                ctx.Connection.ChangeDatabase(connClass.Database);
                // A TimeOut of 0 falls back to 300 seconds, while a TimeOut of 60 stays 60.
                ctx.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                var qry = from r in ctx.GL00105s
                          where r.DEX_ROW_ID == record.DEX_ROW_ID
                          select r;

                foreach (var rec in qry)
                    yield return rec;
            }
        }

        public static IEnumerable<GL00105> Get(this IConnection connClass,
                SqlConnection sqlConn,
                string accountNumber) {
            using (CompanyDataClassesDataContext ctx = new CompanyDataClassesDataContext(sqlConn)) {
                if (ctx.Connection.State != System.Data.ConnectionState.Open) {
                    ctx.Connection.Open();
                }
                ctx.Connection.ChangeDatabase(connClass.Database);
                ctx.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                // Both sides are uppercased and trimmed, so the match ignores case and leading or
                // trailing spaces: a stored "abc  " matches a requested " ABC".
                var qry = from r in ctx.GL00105s
                          where r.ACTNUMST.ToUpper().Trim() == accountNumber.ToUpper().Trim()
                          select r;

                foreach (var rec in qry)
                    yield return rec;
            }
        }

        public static IEnumerable<GL00105> Get(this IConnection connClass,
                SqlConnection sqlConn,
                int accountIndex) {

            using (CompanyDataClassesDataContext ctx = new CompanyDataClassesDataContext(sqlConn)) {
                if (ctx.Connection.State != System.Data.ConnectionState.Open) {
                    ctx.Connection.Open();
                }
                ctx.Connection.ChangeDatabase(connClass.Database);
                ctx.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                var qry = from r in ctx.GL00105s
                          where r.ACTINDX == accountIndex
                          select r;

                foreach (var rec in qry)
                    yield return rec;
            }
        }

        /// <summary>
        /// Count() runs as a COUNT on the server, so no rows are loaded, and it returns true for
        /// one or more rows with that DEX_ROW_ID. Unlike Get, this runs as soon as it is called.
        /// </summary>
        public static bool Exists(this IConnection connClass,
                SqlConnection sqlConn,
                GL00105 record) {
            using (CompanyDataClassesDataContext ctx = new CompanyDataClassesDataContext(sqlConn)) {
                if (ctx.Connection.State != System.Data.ConnectionState.Open) {
                    ctx.Connection.Open();
                }
                ctx.Connection.ChangeDatabase(connClass.Database);
                ctx.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;
                try {
                    var qry = from r in ctx.GL00105s
                              where r.DEX_ROW_ID == record.DEX_ROW_ID
                              select r;

                    return (qry.Count() > 0);

                } catch (Exception e) {
                    // A bare throw keeps the original stack trace, and the using block still
                    // disposes the context.
                    throw;
                }
            }
        }

        /// <summary>
        /// This overload has no this modifier, so it is called as AccountIndexMaster.Exists(...)
        /// rather than as an extension on IConnection. It uses the same case- and space-insensitive
        /// account match as the string Get.
        /// </summary>
        public static bool Exists(IConnection connClass,
                SqlConnection sqlConn,
                string accountNumber) {
            using (CompanyDataClassesDataContext ctx = new CompanyDataClassesDataContext(sqlConn)) {
                if (ctx.Connection.State != System.Data.ConnectionState.Open) {
                    ctx.Connection.Open();
                }
                ctx.Connection.ChangeDatabase(connClass.Database);
                ctx.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;
                try {
                    var qry = from r in ctx.GL00105s
                              where r.ACTNUMST.ToUpper().Trim() == accountNumber.ToUpper().Trim()
                              select r;

                    return (qry.Count() > 0);

                } catch (Exception e) {
                    throw;
                }
            }
        }

        /// <summary>
        /// Matches ACTINDX exactly and also has no this modifier.
        /// </summary>
        public static bool Exists(IConnection connClass,
                SqlConnection sqlConn,
                int accountIndex) {
            using (CompanyDataClassesDataContext ctx = new CompanyDataClassesDataContext(sqlConn)) {
                if (ctx.Connection.State != System.Data.ConnectionState.Open) {
                    ctx.Connection.Open();
                }
                ctx.Connection.ChangeDatabase(connClass.Database);
                ctx.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;
                try {
                    var qry = from r in ctx.GL00105s
                              where r.ACTINDX == accountIndex
                              select r;

                    return (qry.Count() > 0);

                } catch (Exception e) {
                    throw;
                }
            }
        }
    }
}
