/*
 * Reads, inserts, updates and deletes rows of the SelreRioBankTransactions table through a LINQ to
 * SQL data context, as static extension methods on an EvtaNex connection object. Each method
 * builds its own CompanyDataClassesDataContext over the caller's SqlConnection, opens the
 * connection if needed, switches it to connClass.Database and sets the command timeout. The Get
 * overloads filter by row id, checkbook, description, transaction type, process id, status or
 * sequence number. Write and the record-based Delete first call Exists and then Get on the same
 * connection, each in a separate context, before submitting through their own context.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using EvtaNex.Shared;
using EzBankRec.DataModel.Models;
using System.ComponentModel;

namespace EzBankRec.DataModel.Controllers
{
    /// <summary>
    /// The Description attribute carries the backing table name as metadata on the class.
    /// </summary>
    [Description("Table=SelreRioBankTransactions")]
    public static class EbrBankTransactionsWork
    {
        /// <summary>
        /// Deletes the stored row whose DEX_ROW_ID matches the record. If no such row exists,
        /// nothing is marked and the submit has no work to do.
        /// </summary>
        public static void Delete(this EvtaNex.IConnection connClass, SqlConnection sqlConn, SelreRioBankTransaction record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                // The caller may pass a connection that is already open, so it is opened only when
                // closed.
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                // ChangeDatabase acts on the shared SqlConnection itself, so the connection stays
                // on this database after the method returns.
                db.Connection.ChangeDatabase(connClass.Database);
                // CommandTimeout is in seconds, and a TimeOut of 0 means the 300-second default.
                // For example, TimeOut 0 gives 300 and TimeOut 45 gives 45.
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                try
                {
                    // Exists runs a separate count query in its own context. Get then loads the
                    // current row so that it can act as the original values for Attach.
                    if (connClass.Exists(sqlConn, record))
                    {
                        foreach (SelreRioBankTransaction rec in connClass.Get(sqlConn, record))
                        {
                            // Attach(record, rec) treats the passed record as the current entity
                            // and the loaded row as its original state. DeleteOnSubmit then needs
                            // the record to be tracked by this context.
                            db.SelreRioBankTransactions.Attach(record, rec);
                            db.SelreRioBankTransactions.DeleteOnSubmit(record);
                        }
                    }
                    // SubmitChanges issues the DELETE for every marked entity. When nothing was
                    // marked, it sends no statement.
                    db.SubmitChanges();
                }
                catch (Exception)
                {
                    // The bare throw rethrows with the original stack trace, after the using block
                    // has disposed the context.
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes every row with the given ProcessID in a single command, without loading any
        /// entities.
        /// </summary>
        public static void Delete(this EvtaNex.IConnection connClass, SqlConnection sqlConn, Guid processID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }

                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;

                try
                {
                    // The SQL text comes from the SqlDeleteAllParm4 format with four arguments:
                    // the database name, the table name read from the entity's LINQ
                    // TableAttribute, the column name ProcessID and the guid.
                    string query = string.Format(EzBankRec.Common.Descriptor.Messages.SqlDeleteAllParm4, connClass.Database, (typeof(SelreRioBankTransaction)).GetAttributeValue((System.Data.Linq.Mapping.TableAttribute ta) => ta.Name), "ProcessID", processID);
                    db.ExecuteCommand(query);
                    // ExecuteCommand has already run the delete, and this context tracks no
                    // changes, so SubmitChanges sends nothing further.
                    db.SubmitChanges();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// An iterator, so the context is created and the connection opened only when enumeration
        /// starts. Both are disposed when the enumeration finishes or the enumerator is disposed.
        /// </summary>
        public static IEnumerable<SelreRioBankTransaction> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, SelreRioBankTransaction record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                foreach (SelreRioBankTransaction rec in db.SelreRioBankTransactions.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID))
                {
                    yield return rec;
                }
            }
        }

        public static IEnumerable<SelreRioBankTransaction> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, string checkBookID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                // Both sides are upper-cased and trimmed, so the translated SQL matches checkbook
                // ids regardless of case and surrounding spaces. For example, " chk01 " matches a
                // stored "CHK01".
                foreach (SelreRioBankTransaction rec in db.SelreRioBankTransactions.Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim()))
                {
                    yield return rec;
                }
            }
        }

        public static IEnumerable<SelreRioBankTransaction> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, string checkBookID, SourceString sourceString)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                // The description is only trimmed, not upper-cased, so whether case matters
                // depends on the column's database collation. The match value comes from
                // sourceString.Value.
                foreach (SelreRioBankTransaction rec in db.SelreRioBankTransactions.Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() && r.Descripton.Trim() == sourceString.Value.Trim()))
                {
                    yield return rec;
                }
            }
        }

        public static IEnumerable<SelreRioBankTransaction> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, string checkBookID, string sourceString, string trxType)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                // Adds a transaction type filter that, like the checkbook filter, ignores case and
                // surrounding spaces. The description is compared trimmed, as in the SourceString
                // overload.
                foreach (SelreRioBankTransaction rec in db.SelreRioBankTransactions.Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() && r.Descripton.Trim() == sourceString.Trim() && r.TransType.Trim().ToUpper() == trxType.ToUpper().Trim()))
                {
                    yield return rec;
                }
            }
        }

        public static IEnumerable<SelreRioBankTransaction> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, string checkBookID, Guid processID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                // Returns the rows of one checkbook that belong to a single process run,
                // identified by its guid.
                foreach (SelreRioBankTransaction rec in db.SelreRioBankTransactions.Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() && r.ProcessID == processID))
                {
                    yield return rec;
                }
            }
        }

        public static IEnumerable<SelreRioBankTransaction> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, string checkBookID, EzBankRec.Common.Descriptor.ProcessStatusTypes status)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                // The enum is cast to short to match the type of the ProcessStatus column in the
                // query.
                foreach (SelreRioBankTransaction rec in db.SelreRioBankTransactions.Where(r => r.CheckBookID.ToUpper().Trim() == checkBookID.ToUpper().Trim() && r.ProcessStatus == (short)status))
                {
                    yield return rec;
                }
            }
        }

        public static IEnumerable<SelreRioBankTransaction> Get(this EvtaNex.IConnection connClass, SqlConnection sqlConn, Guid processID, int bankRowID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                // SEQNUMBR is compared with bankRowID, so a process id and sequence number
                // together select the rows.
                foreach (SelreRioBankTransaction rec in db.SelreRioBankTransactions.Where(r => r.ProcessID == processID && r.SEQNUMBR == bankRowID))
                {
                    yield return rec;
                }
            }
        }

        /// <summary>
        /// Count() &gt; 0 is translated into a COUNT query, so no rows are loaded into memory.
        /// </summary>
        public static bool Exists(this EvtaNex.IConnection connClass, SqlConnection sqlConn, SelreRioBankTransaction record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                try
                {
                    return db.SelreRioBankTransactions.Where(r => r.DEX_ROW_ID == record.DEX_ROW_ID).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// This overload has no this modifier, so it is not an extension method and must be called
        /// as EbrBankTransactionsWork.Exists(...).
        /// </summary>
        public static bool Exists(EvtaNex.IConnection connClass, SqlConnection sqlConn, Guid processID, int bankRowID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                try
                {
                    return db.SelreRioBankTransactions.Where(r => r.ProcessID == processID && r.SEQNUMBR == bankRowID).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Also not an extension method. It uses the same case- and space-insensitive checkbook
        /// comparison as the Get overloads, together with the numeric status value.
        /// </summary>
        public static bool Exists(EvtaNex.IConnection connClass, SqlConnection sqlConn, string checkbookID, EzBankRec.Common.Descriptor.ProcessStatusTypes status)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                try
                {
                    return db.SelreRioBankTransactions.Where(r => r.CheckBookID.ToUpper().Trim() == checkbookID.ToUpper().Trim() && r.ProcessStatus == (short)status).Count() > 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the highest SEQNUMBR for a process, or 0 when the process has no rows.
        /// </summary>
        public static int Max(this EvtaNex.IConnection connClass, SqlConnection sqlConn, Guid processID)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                // Casting to int? makes an empty set give null, because SQL MAX returns NULL, and
                // GetValueOrDefault turns that into 0. Without the cast, LINQ to SQL throws on the
                // null result. For example, rows numbered 1, 2 and 5 give 5, and no rows give 0.
                return db.SelreRioBankTransactions.Where(r => r.ProcessID == processID).Select(r => r.SEQNUMBR).Max(r => (int?)r).GetValueOrDefault();
            }
        }

        /// <summary>
        /// Stores the record keyed on DEX_ROW_ID: an existing row is updated, otherwise the record
        /// is inserted.
        /// </summary>
        public static void Write(this EvtaNex.IConnection connClass, SqlConnection sqlConn, SelreRioBankTransaction record)
        {
            using (CompanyDataClassesDataContext db = new CompanyDataClassesDataContext(sqlConn))
            {
                if (db.Connection.State != System.Data.ConnectionState.Open)
                {
                    db.Connection.Open();
                }
                db.Connection.ChangeDatabase(connClass.Database);
                db.CommandTimeout = connClass.TimeOut == 0 ? 300 : connClass.TimeOut;
                try
                {
                    if (connClass.Exists(sqlConn, record))
                    {
                        foreach (SelreRioBankTransaction rec in connClass.Get(sqlConn, record))
                        {
                            // Attaching against the loaded row as original lets SubmitChanges
                            // compare the two and send an UPDATE for the columns that differ.
                            db.SelreRioBankTransactions.Attach(record, rec);
                        }
                    }
                    else
                        db.SelreRioBankTransactions.InsertOnSubmit(record);

                    // A single SubmitChanges sends either the UPDATE from the attached record or
                    // the INSERT.
                    db.SubmitChanges();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
    }
}
