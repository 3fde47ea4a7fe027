/*
 * Reads, upserts and deletes rows of the TWO_BankTrxImports_HIST table through LINQ to SQL
 * contexts built on a caller-supplied SqlConnection. Each method wraps that connection in its own
 * context, opens it if it is closed, switches to connClass.Database and sets the timeout, so
 * nested calls share one open connection. Write and the record-based Delete first call Exists and
 * Get, which each build a separate context. They then attach the caller's record to their own
 * context against the row Get returned and commit with SubmitChanges. The parameterless Delete
 * bypasses change tracking and sends a delete-all SQL command built from a message template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.ComponentModel;

using EvtaNex;
using EvtaNex.Shared;

using EzBankRec.Common.Descriptor;

namespace EzBankRec.DataModel.Controllers {
    [Description("Table=TWO_BankTrxImports_HIST")]
    public static class BankRecTrxImportsHist {
        /// <summary>
        /// Deletes the row that shares the record's DEX_ROW_ID. When no such row exists, nothing is
        /// queued and SubmitChanges has nothing to send.
        /// </summary>
        public static void Delete(this IConnection connClass,
                SqlConnection sqlConn,
                TWO_BankTrxImports_HIST record) {
            using (CompanyDataClassesDataContext ctx = new CompanyDataClassesDataContext(sqlConn)) {
                if (ctx.Connection.State != System.Data.ConnectionState.Open) {
                    ctx.Connection.Open();
                }
                ctx.Connection.ChangeDatabase(connClass.Database);
                ctx.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                try {
                    // Exists and Get build their own contexts on the same sqlConn. Because this
                    // method has already opened the connection, they skip Open and reuse it.
                    if (Exists(connClass, sqlConn, record)) {
                        foreach (TWO_BankTrxImports_HIST rec in Get(connClass, sqlConn, record)) {
                            // The row read by Get is tracked by Get's own context, so the caller's
                            // record is what gets attached here. That row supplies the original
                            // values LINQ to SQL uses when it builds the DELETE.
                            ctx.TWO_BankTrxImports_HISTs.Attach(record, rec);
                            ctx.TWO_BankTrxImports_HISTs.DeleteOnSubmit(record);
                        }
                    }
                    // SubmitChanges runs after the loop has drained Get, whose reader shares this
                    // connection, and it sends the queued DELETE.
                    ctx.SubmitChanges();

                }
                catch (Exception e) {
                    throw;
                }
            }
        }

        /// <summary>
        /// Removes every row of the table in one SQL statement, without loading or tracking any
        /// rows.
        /// </summary>
        public static void Delete(this IConnection connClass,
                SqlConnection sqlConn) {
            using (CompanyDataClassesDataContext ctx = new CompanyDataClassesDataContext(sqlConn)) {
                if (ctx.Connection.State != System.Data.ConnectionState.Open) {
                    ctx.Connection.Open();
                }
                ctx.Connection.ChangeDatabase(connClass.Database);
                ctx.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                try {
                    // Fills the SqlDeleteAll template with connClass.Database as the first
                    // argument and the Name from the TableAttribute on TWO_BankTrxImports_HIST as
                    // the second. The statement therefore follows the entity's table mapping.
                    string ht = string.Format(EzBankRec.Common.Descriptor.Messages.SqlDeleteAll,
                                               connClass.Database,
                                              EvtaNex.Shared.Common.GetAttributeValue<TableAttribute, string>(typeof(TWO_BankTrxImports_HIST), (ta) => ta.Name));

                    // ExecuteCommand sends the text straight to the server and returns the number
                    // of affected rows.
                    var result = ctx.ExecuteCommand(ht);
                    ctx.SubmitChanges();
                }
                catch (Exception e) {
                    throw;
                }
            }
        }

        /// <summary>
        /// This method is deferred like the other Gets: the query runs on first enumeration, and
        /// the context lives until enumeration ends. Only DEX_ROW_ID of record is used.
        /// </summary>
        public static IEnumerable<TWO_BankTrxImports_HIST> Get(this IConnection connClass,
                SqlConnection sqlConn,
                TWO_BankTrxImports_HIST record) {
            using (CompanyDataClassesDataContext ctx = new CompanyDataClassesDataContext(sqlConn)) {
                if (ctx.Connection.State != System.Data.ConnectionState.Open) {
                    ctx.Connection.Open();
                }
                ctx.Connection.ChangeDatabase(connClass.Database);
                ctx.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                var qry = from r in ctx.TWO_BankTrxImports_HISTs
                          where r.DEX_ROW_ID == record.DEX_ROW_ID
                          select r;

                foreach (var rec in qry)
                    yield return rec;
            }
        }

        public static IEnumerable<TWO_BankTrxImports_HIST> Get(this IConnection connClass,
                SqlConnection sqlConn,
                string checkbook) {
            using (CompanyDataClassesDataContext ctx = new CompanyDataClassesDataContext(sqlConn)) {
                if (ctx.Connection.State != System.Data.ConnectionState.Open) {
                    ctx.Connection.Open();
                }
                ctx.Connection.ChangeDatabase(connClass.Database);
                ctx.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                // Matches the checkbook ignoring case and outer spaces, so a stored "MAIN "
                // matches a requested "main".
                var qry = from r in ctx.TWO_BankTrxImports_HISTs
                          where r.CHEKBKID.ToUpper().Trim() == checkbook.ToUpper().Trim()
                          select r;

                foreach (var rec in qry)
                    yield return rec;
            }
        }

        public static IEnumerable<TWO_BankTrxImports_HIST> Get(this IConnection connClass,
                SqlConnection sqlConn,
                string importID,
                int seqNumber) {
            using (CompanyDataClassesDataContext ctx = new CompanyDataClassesDataContext(sqlConn)) {
                if (ctx.Connection.State != System.Data.ConnectionState.Open) {
                    ctx.Connection.Open();
                }
                ctx.Connection.ChangeDatabase(connClass.Database);
                ctx.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                // Both conditions must hold: Import_ID is compared ignoring case and outer spaces,
                // while SEQNUMBR must match exactly.
                var qry = from r in ctx.TWO_BankTrxImports_HISTs
                          where r.Import_ID.ToUpper().Trim() == importID.ToUpper().Trim() && r.SEQNUMBR == seqNumber
                          select r;

                foreach (var rec in qry)
                    yield return rec;
            }
        }

        /// <summary>
        /// Runs a server-side COUNT on DEX_ROW_ID, and it runs immediately, unlike Get.
        /// </summary>
        public static bool Exists(this IConnection connClass,
                SqlConnection sqlConn,
                TWO_BankTrxImports_HIST record) {
            using (CompanyDataClassesDataContext ctx = new CompanyDataClassesDataContext(sqlConn)) {
                if (ctx.Connection.State != System.Data.ConnectionState.Open) {
                    ctx.Connection.Open();
                }
                ctx.Connection.ChangeDatabase(connClass.Database);
                ctx.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;
                try {
                    var qry = from r in ctx.TWO_BankTrxImports_HISTs
                              where r.DEX_ROW_ID == record.DEX_ROW_ID
                              select r;

                    return (qry.Count() > 0);

                } catch (Exception e) {
                    throw;
                }
            }
        }

        /// <summary>
        /// Upserts keyed on DEX_ROW_ID: an existing row is updated from record, and otherwise
        /// record is inserted.
        /// </summary>
        public static void Write(this IConnection connClass,
                SqlConnection sqlConn,
                TWO_BankTrxImports_HIST record) {
            using (CompanyDataClassesDataContext ctx = new CompanyDataClassesDataContext(sqlConn)) {
                if (ctx.Connection.State != System.Data.ConnectionState.Open) {
                    ctx.Connection.Open();
                }
                ctx.Connection.ChangeDatabase(connClass.Database);
                ctx.CommandTimeout = (connClass.TimeOut == 0) ? 300 : connClass.TimeOut;

                try {
                    if (Exists(connClass, sqlConn, record)) {
                        foreach (TWO_BankTrxImports_HIST rec in Get(connClass, sqlConn, record)) {
                            // Attaching with the stored row as the original marks record as
                            // modified. SubmitChanges then issues an UPDATE for the columns whose
                            // values differ from the stored ones.
                            ctx.TWO_BankTrxImports_HISTs.Attach(record, rec);
                        }
                    }
                    else {
                        ctx.TWO_BankTrxImports_HISTs.InsertOnSubmit(record);
                    }
                    // One SubmitChanges sends either the UPDATE or the INSERT, and any failure is
                    // rethrown unchanged.
                    ctx.SubmitChanges();

                }
                catch (Exception e) {
                    throw;
                }
            }
        }
    }
}
